/*
 * Overrides the WindowsDisk stubs with WMI-backed disk operations. Each call passes the disk's
 * SerialNumber to a new WMIDiskHelper built on WMIHostNode. The read queries retry up to
 * max_retry_count attempts and pause sleepInMs after each failure, except GetDiskNumber, which
 * does not pause. After the last failed attempt the exception is rethrown.
 * GetPartitonNumberForDisk builds on GetPartitionStyle, and the retry limits come from the
 * protected fields inherited from WindowsDisk.
 */
using System;
using System.Threading;
using Alvivia.Common.Helpers;
using Alvivia.Common.Logging;

namespace Alvivia.WinStorageMgmt
{
    // Methods in this class will be extended or overridden from WindowsDisk class
    // to support implementation of operations on win2012 or above OS
    public class Win2k12Disk : WindowsDisk
    {
        public override void OnlineDisk(DiskParamBase paramsObj)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
            diskHelper.OnlineDisk(paramsObj.SerialNumber);
        }

        public override void OfflineDisk(DiskParamBase paramsObj)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
            diskHelper.OfflineDisk(paramsObj.SerialNumber);
        }

        public override uint GetNumberOfPatitionsOnDisk(DiskParamBase paramsObj)
        {
            uint numberOfPartitions = 0;
            // With the defaults of 10 attempts and 1000 ms, a disk that never answers costs about
            // 10 seconds before the last error is rethrown. If max_retry_count is 0 or less, the
            // loop is skipped and 0 is returned.
            for (int count = 1; count <= max_retry_count; count++)
            {
                try
                {
                    WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
                    numberOfPartitions = diskHelper.GetNumberOfPatitionsOnDisk(paramsObj.SerialNumber);
                }
                catch (Exception e)
                {
                    Log.Information(string.Format(e.Message + "with retry count = {0}", count));
                    Thread.Sleep(sleepInMs);
                    // The pause above also runs before the final rethrow.
                    if (count == max_retry_count)
                    {
                        throw;
                    }
                    continue;
                }
                // Reached only when the query succeeds; it ends the retry loop.
                break;
            }
            return numberOfPartitions;
        }

        public override void SetReadonlyFlag(DiskParamBase paramsObj)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
            diskHelper.SetReadOnlyFlag(paramsObj.SerialNumber);
        }

        public override void ClearReadOnlyFlag(DiskParamBase paramsObj)
        {
            WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
            diskHelper.ClearReadOnlyFlag(paramsObj.SerialNumber);
        }

        public override ushort GetPartitionStyle(DiskParamBase paramsObj)
        {
            // Returned unchanged only if the loop never runs, because every failing path rethrows
            // on the last attempt.
            ushort partitionStyle = 0;
            for (int count = 1; count <= max_retry_count; count++)
            {
                try
                {
                    WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
                    partitionStyle = diskHelper.GetPartitionStyle(paramsObj.SerialNumber);
                }
                catch (Exception e)
                {
                    Log.Information(string.Format(e.Message + "with retry count = {0}", count));
                    Thread.Sleep(sleepInMs);
                    if (count == max_retry_count)
                    {
                        throw;
                    }
                    continue;
                }
                break;
            }
            return partitionStyle;
        }

        /// <summary>
        /// The loop runs count = 1 to max_retry_count, and the last failure is rethrown.
        /// There is also no sleep between attempts.
        /// </summary>
        public override string GetDiskNumber(DiskParamBase paramsObj)
        {
            string diskNumber = string.Empty;
            for (int count = 1; count <= max_retry_count; count++)
            {
                try
                {
                    WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
                    diskNumber = diskHelper.GetDiskNumber(paramsObj.SerialNumber);
                }
                catch (Exception e)
                {
                    Log.Information(string.Format(e.Message + "with retry count = {0}", count));
                    if (count == max_retry_count)
                    {
                        throw;
                    }
                    continue;
                }
                break;
            }
            return diskNumber;
        }

        /// <summary>
        /// Unlike GetDiskNumber, the counter starts at 0, so up to max_retry_count + 1 queries run
        /// (11 with the defaults). Every attempt first sleeps sleepInMs, so even a first-try
        /// success takes about one second.
        /// </summary>
        public string GetDiskNumberFromSerialNumber(DiskParamBase paramsObj)
        {
            string diskNumber = string.Empty;
            for (int count = 0; count <= max_retry_count; count++)
            {
                try
                {
                    WMIDiskHelper diskHelper = new WMIDiskHelper(paramsObj.WMIHostNode);
                    Thread.Sleep(sleepInMs);
                    diskNumber = diskHelper.GetDiskNumber(paramsObj.SerialNumber);
                }
                catch (Exception e)
                {
                    Log.Information(string.Format(e.Message + "with retry count = {0}", count));
                    // A failed attempt sleeps here and again before the next query, which is about
                    // two seconds per retry with the defaults.
                    Thread.Sleep(sleepInMs);
                    if (count == max_retry_count)
                    {
                        throw;
                    }
                    continue;
                }
                break;
            }
            return diskNumber;
        }

        /// <summary>
        /// Example: a GPT disk (style 2) gives "2", an MBR disk (style 1) gives "1", and any other
        /// style value gives "0". The style query carries GetPartitionStyle's retries and may throw
        /// after them.
        /// </summary>
        public string GetPartitonNumberForDisk(DiskParamBase diskparamObj)
        {
            ushort partitionStyle = this.GetPartitionStyle(diskparamObj);
            uint partitionNum = 0;
            if (partitionStyle == (ushort) PartitionStyle.Gpt)
            {
                partitionNum = 2;
            }
            else if (partitionStyle == (ushort) PartitionStyle.Mbr)
            {
                partitionNum = 1;
            }
            return partitionNum.ToString();
        }
    }
}
