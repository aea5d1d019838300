using System;
using RestSharp;

namespace PelreRix.WS.V1
{
    public partial class VolumeObjectSet
    {
        /// <summary>
        /// Helper function to replace volume size and size related attributes
        /// for source volume with destination volume
        /// </summary>
        /// <param name="volume">destination volume</param>
        /// <param name="sourceVolume">source volume</param>
        /// <param name="newSize">new size for destination volume</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public Volume AdjustSizeParams(Volume volume, Volume sourceVolume, long newSize)
        {
            // Synchronized locks on this instance, so calls to this and DestroyObject on the same
            // set never overlap. Volume is changed in place and returned as the same object;
            // sourceVolume is only read.
            volume.Size = newSize;
            volume.Limit = sourceVolume.Limit;
            volume.Reserve = sourceVolume.Reserve;
            volume.WarnLevel = sourceVolume.WarnLevel;
            volume.SnapLimit = sourceVolume.SnapLimit;
            volume.SnapReserve = sourceVolume.SnapReserve;
            volume.SnapWarnLevel = sourceVolume.SnapWarnLevel;
            return volume;
        }

        /// <summary>
        ///  Pre-requisites for deleting a volume are to set it offline
        ///  and to remove it from its volume collection
        /// </summary>
        /// <param name="volId">volume ID to be forcefully deleted</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public void DestroyObject(string volId)
        {
            // A new Volume is used so that none of the existing volume's other settings are copied
            // into the update.
            Volume destroyVol = new Volume();
            destroyVol.Online = false;
            destroyVol.VolcollId = String.Empty;
            // This must run before the delete. If it throws, DeleteObject is never reached and the
            // volume stays in place.
            this.ForceUpdateObject(destroyVol, volId);
            this.DeleteObject(volId);
        }
    }
}
