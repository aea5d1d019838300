/*
 * Shares one 64-bit rebalance word between processes through a named memory map in the Global
 * namespace. The controller creates or opens the map read-write and may update it; other processes
 * open an existing map read-only and can only read. Setup failures are logged and leave the
 * accessor null, so CanRead and CanWrite report false and both Try methods return false.
 */
using Alvivia.Common.Logging;
using System;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace Alvivia.Common.CrossProcess
{
    public sealed class CrossProcessNcsRebalance : IDisposable
    {
      public static string NcsRebalanceCounterSharedMemoryName = @"Global\NcsRebalanceCounter";
      object _lock = new object();
      MemoryMappedFile _mmf;
      MemoryMappedViewAccessor _mmfAccessor;

      public CrossProcessNcsRebalance(bool controller)
      {
         try
         {
            // make this function thread safe
            lock (_lock)
            {
               // 64 bits: the high 32 bits flag a rebalance, the low 32 bits hold the counter
               if (controller)
               {
                  _mmf = MemoryMappedFile.CreateOrOpen(mapName: NcsRebalanceCounterSharedMemoryName, capacity: sizeof(UInt64), access: MemoryMappedFileAccess.ReadWrite);
                  _mmfAccessor = _mmf.CreateViewAccessor(offset: 0, size: sizeof(UInt64), access: MemoryMappedFileAccess.ReadWrite);
               }
               else
               {
                  // Throws if no controller has created the map yet; the catch below logs it and
                  // this instance stays unable to read.
                  _mmf = MemoryMappedFile.OpenExisting(NcsRebalanceCounterSharedMemoryName, desiredAccessRights: MemoryMappedFileRights.Read);
                  _mmfAccessor = _mmf.CreateViewAccessor(offset: 0, size: sizeof(UInt64), access: MemoryMappedFileAccess.Read);
               }
            }
         }
         catch(System.Exception ex)
         {
            Log.Error(ex);
         }
      }

      public void Dispose()
      {
         if (_mmf != null)
         {
            _mmf.Dispose();
            _mmf = null;
         }
      }

      public Boolean CanRead { get { return (_mmfAccessor != null && _mmfAccessor.CanRead == true); } }
      public Boolean CanWrite { get { return (_mmfAccessor != null && _mmfAccessor.CanWrite == true); } }

      public Boolean TryReadRebalanceCounter(out bool inRebalance, out uint counter)
      {
         Boolean success = false;
         inRebalance = false;
         counter = 0;
         try
         {
            // make this function thread safe
            lock (_lock)
            {
               if (CanRead == true)
               {
                  UInt64 mmapValue = _mmfAccessor.ReadUInt64(position: 0);
                  // E.g. 0x0000000100000005 gives inRebalance true and counter 5; any non-zero
                  // high half counts as rebalancing.
                  inRebalance = ((((mmapValue >> 32) & 0x00000000FFFFFFFF) == 0) ? false : true);
                  // The cast binds before the mask, so the value is truncated to its low 32 bits
                  // and the mask leaves it unchanged.
                  counter = (UInt32)mmapValue & 0x00000000FFFFFFFF;
                  success = true;
               }
               else
               {
                  Log.Error("Unable to retrieve rebalance counter, CanRead={0}", CanRead);
               }
            }

         }
         catch (System.Exception ex)
         {
            Log.Error(ex);
         }

         return (success);
      }

      public Boolean TryUpdateRebalanceCounter(Boolean inRebalance, Boolean incrementCounter)
      {
         Boolean success = false;
         try
         {
            // make this function thread safe
            lock (_lock)
            {
               if (CanWrite == true)
               {
                  // The nested lock succeeds because Monitor locks are re-entrant on the same
                  // thread; the stored flag is discarded and replaced by inRebalance.
                  if (TryReadRebalanceCounter(out _, out UInt32 counter) == true)
                  {
                     if (incrementCounter == true)
                     {
                        // In the default unchecked context 0xFFFFFFFF wraps to 0.
                        counter++;
                     }
                     // inRebalance true with counter 6 stores 0x0000000100000006; false stores
                     // just 6.
                     UInt64 mmapValue = ((UInt64)(inRebalance ? 0x0000000100000000 : 0x0000000000000000)) + counter;
                     _mmfAccessor.Write(position: 0, value: mmapValue);
                     success = true;
                  }
               }
               else
               {
                  Log.Error("Unable to update rebalance counter, CanWrite={0}", CanWrite);
               }
            }
         }
         catch (System.Exception ex)
         {
            Log.Error(ex);
         }

         return (success);
      }

    }
}
