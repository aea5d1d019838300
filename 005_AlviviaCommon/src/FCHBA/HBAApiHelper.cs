/*
 * Builds and serves a map from SCSI target serial numbers to Fibre Channel paths, using the HBA
 * native API. RefreshFCTargetMappings loads the library and walks every adapter and port. For each
 * port, GetFCTargetMappingV2 reads the target mapping table and asks each target for its serial
 * number through a page 0x80 SCSI inquiry in GetSerialNoByHBAScsiInquiryV2. Mappings that have a
 * serial are grouped in serialPathMap, and those without one go to residualMappings.
 * GetTargetMappings and GetResidualMappings only read these two collections, so they return
 * nothing until a refresh has run.
 */
namespace Alvivia.Common.FCHBA
{
  using Alvivia.Common.Logging;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Runtime.InteropServices;
  using System.Text;

  public class HBAApiHelper
  {
    /// <summary>
    /// Keys are target serial numbers, compared case-insensitively. Each key maps to every path
    /// found to that target, one FCMapping per initiator port and LUN entry, so a multipath target
    /// collects several entries.
    /// </summary>
    private Dictionary<string, List<FCMapping>> serialPathMap = new Dictionary<string, List<FCMapping>>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Holds mappings whose inquiry failed or returned no serial, so they cannot be keyed.
    /// RefreshFCTargetMappings empties it, but CleanHBAInfo does not.
    /// </summary>
    private List<FCMapping> residualMappings = new List<FCMapping>();
    
    #region Windows HBA Native API's

    /// <summary>
    /// Converts the Byte array of WWN or WWPN to string format
    /// </summary>
    /// <param name="WWN">byte array</param>
    /// <returns>string : WWN or WWPN</returns>
    public string WWNToString(byte[] WWN)
    {
      // Each byte becomes two upper-case hex digits followed by a colon, and the final colon is
      // trimmed, so {0x10, 0x00, 0xAB} gives "10:00:AB" and an empty array gives an empty string.
      StringBuilder str = new StringBuilder();
      foreach (byte w in WWN)
      {
        str.AppendFormat("{0:X2}", w);
        str.Append(":");
      }
      string wwn = str.ToString();
      wwn = wwn.TrimEnd(':');
      return wwn;
    }

    /// <summary>
    /// HBA_ScsiInquiryV2 method is used to get the serial number for the target, using internal SCSI command.
    /// </summary>
    /// <param name="SerialNo">Output serial no of the device</param>
    /// <returns>return zero after successful execution</returns>
    private UInt32 GetSerialNoByHBAScsiInquiryV2(UInt32 handle, HBAApi.HBA_WWN sourceWWPN, HBAApi.HBA_WWN targetWWPN,
        UInt64 FcpLun, out string SerialNo)
    {
      // Starts non-zero so that, if an exception is thrown before the native call, the caller
      // still sees a failure.
      UInt32 ret = 1;
      IntPtr responseBuffer = IntPtr.Zero;
      UInt32 respBufferSize = 255;
      byte inqRespSenseBuf = 0;
      IntPtr cdb = IntPtr.Zero;
      UInt32 cdbLen = 255;
      SerialNo = string.Empty;
      try
      {
        // Both buffers are 255 bytes, and their sizes go to the native call by ref, so the library
        // may update them.
        responseBuffer = Marshal.AllocHGlobal((int)respBufferSize);
        cdb = Marshal.AllocHGlobal((int)cdbLen);

        //SCSI INQUIRY
        //CDB[0]=Operation code (12h)
        //CDB[1]=EVPD
        //CDB[2]=Page Code : 80h
        ret = HBAApi.NativeMethods.HBA_ScsiInquiryV2(handle, sourceWWPN, targetWWPN, FcpLun, 0x1, 0x80, responseBuffer,
            ref respBufferSize, ref inqRespSenseBuf, cdb, ref cdbLen);

        // Only the first 36 bytes of the response are copied, so the serial is read from bytes 4
        // to 35. This is why the length is capped at 32.
        byte[] responseBytes = new byte[255];
        if (ret == 0)
        {
          Marshal.Copy(responseBuffer, responseBytes, 0, 36);
          // Byte 1 of an inquiry VPD response holds the page code, so a value other than 0x80
          // means the device answered a different page. In that case SerialNo stays empty even
          // though ret is 0.
          if (responseBytes[1] == 0x80)
          {
            // Takes as many bytes from offset 4 as the page length byte gives, at most 32, and the
            // result is lower-cased to match the keys used elsewhere.
            SerialNo = Encoding.ASCII.GetString(responseBytes, 4, Math.Min((int)responseBytes[3], 32)); //Retrieve serial no of the source object
            SerialNo = SerialNo.ToLower();
          }
          else
          {
            if (responseBytes.Length >= 2)
            {
              Log.Error("HBA_ScsiInquiry failed response contents at offset 0=0x{0} and at offset 1=0x{1}", responseBytes[0].ToString("X"), responseBytes[1].ToString("X"));
            }
            Log.Error("HBA_ScsiInquiry failed response is not a page 80 response, scsistatus={0}, sourceWWPN={1}, targetWWPN={2}",
               inqRespSenseBuf,
                WWNToString(sourceWWPN.wwn), WWNToString(targetWWPN.wwn)); 
          }
        }
        else
        {
          Log.Error("HBA_ScsiInquiry failed with error={0}, scsistatus={1}", ret, inqRespSenseBuf);
        }
      }
      catch (Exception exp)
      {
        Log.Error("HBA_ScsiInquiry failed with Exception:{0}", exp);
      }
      finally
      {
        // The finally block runs on both success and exception paths, so neither unmanaged buffer
        // outlives the call.
        Marshal.FreeHGlobal(responseBuffer);
        Marshal.FreeHGlobal(cdb);
        responseBuffer = IntPtr.Zero;
        cdb = IntPtr.Zero;
      }
      return ret;
    }

    /// <summary>
    /// Uses a two-call pattern. The first call only learns the number of entries; the second reads
    /// them into a buffer sized from that count. The method returns the status of the last serial
    /// inquiry, or the mapping call's status when no entries are read.
    /// </summary>
    private UInt32 GetFCTargetMappingV2(UInt32 handle, HBAApi.HBA_WWN sourceWWPN, HBAApi.HBA_WWN sourceWWNN, string adapterName)
    {
      UInt32 ret = 1;
      HBAApi.HBA_FCPTargetMappingV2.getInstance();
      IntPtr mapping = IntPtr.Zero;
      IntPtr mappingTemp = IntPtr.Zero;
      IntPtr fcpScsiEntryBufferField = IntPtr.Zero;
      try
      {
        Log.Information("Enter GetFCPTargetMappingV2");
        //the first four bytes are for integer representing number of entries
        fcpScsiEntryBufferField = Marshal.AllocHGlobal(4 + Marshal.SizeOf(HBAApi.HBA_FcpScsiEntryV2.getInstance()) * 8);
        Marshal.WriteInt32(fcpScsiEntryBufferField, 1);
        ret = HBAApi.NativeMethods.HBA_GetFcpTargetMappingV2(handle, sourceWWPN, fcpScsiEntryBufferField);
        // The count is read whatever the first call returned; a zero count skips the second pass
        // entirely.
        Int32 fcMappingSize = Marshal.ReadInt32(fcpScsiEntryBufferField);
        Marshal.FreeHGlobal(fcpScsiEntryBufferField);
        fcpScsiEntryBufferField = IntPtr.Zero;

        if (fcMappingSize != 0)
        {
          // For example, a count of 3 allocates 16 bytes plus three entry sizes. The count is
          // written into the header again before the second call.
          mapping = Marshal.AllocHGlobal(16 + Marshal.SizeOf(HBAApi.HBA_FcpScsiEntryV2.getInstance()) * fcMappingSize);             //second call with actual mapping size buffer.
          Marshal.WriteInt32(mapping, fcMappingSize);
          Log.Information("Calling HBA_GetFcpTargetMappingV2 for adapter={0}", adapterName);
          ret = HBAApi.NativeMethods.HBA_GetFcpTargetMappingV2(handle, sourceWWPN, mapping);
          Log.Information("HBA_GetFcpTargetMappingV2 returned with status={0}", ret);
          if (ret == 0)
          {
            Int32 mappActual = Marshal.ReadInt32(mapping);
            // Keeps the original base address, because mapping is advanced past the header and
            // across the entries. The finally block frees this saved address.
            mappingTemp = new IntPtr(mapping.ToInt64());
            // Entries begin 8 bytes after the start of the buffer.
            mapping = IntPtr.Add(mapping, 8);
            Log.Information("Number of mappings={0} for adapter={1}", mappActual, adapterName);
            for (UInt32 j = 0; j < mappActual; j++)
            {
              IntPtr outPutCpy = new IntPtr(mapping.ToInt64());
              HBAApi.HBA_FcpScsiEntryV2 entry = HBAApi.HBA_FcpScsiEntryV2.getInstance();
              entry = (HBAApi.HBA_FcpScsiEntryV2)Marshal.PtrToStructure(outPutCpy, typeof(HBAApi.HBA_FcpScsiEntryV2));

              // Advances to the next entry by the managed size of the structure, so entries are
              // walked one after another in the buffer.
              mapping = outPutCpy + Marshal.SizeOf(entry);
              string targetSerialNo;
              // ret is overwritten here for every entry, so after the loop it reflects only the
              // last target's inquiry.
              ret = GetSerialNoByHBAScsiInquiryV2(handle, sourceWWPN, entry.FcpId.PortWWN, entry.FcpId.FcpLun, out targetSerialNo);

              FCMapping mappingToAdd = new FCMapping();
              mappingToAdd.InitiatorAdapterName = adapterName;
              mappingToAdd.ScsiBusNumber = entry.ScsiId.ScsiBusNumber;
              mappingToAdd.ScsiOSLun = entry.ScsiId.ScsiOSLun;
              mappingToAdd.ScsiTargetNumber = entry.ScsiId.ScsiTargetNumber;
              mappingToAdd.InitiatorNodeWWN = WWNToString(sourceWWNN.wwn);
              mappingToAdd.InitiatorPortWWN = WWNToString(sourceWWPN.wwn);
              mappingToAdd.TargetNodeWWN = WWNToString(entry.FcpId.NodeWWN.wwn);
              mappingToAdd.TargetPortWWN = WWNToString(entry.FcpId.PortWWN.wwn);
              // A mapping is keyed only when the inquiry succeeded and produced text. Otherwise it
              // is kept as residual, so no path is dropped.
              if (ret == 0 && !string.IsNullOrEmpty(targetSerialNo))
              {
                List<FCMapping> mappingList;
                // The first path for a serial creates the list, and later paths for the same
                // serial (from other ports or adapters) are appended to it.
                if (!serialPathMap.TryGetValue(targetSerialNo, out mappingList))
                {
                  mappingList = new List<FCMapping>();
                  mappingList.Add(mappingToAdd);
                  serialPathMap[targetSerialNo] = mappingList;
                }
                else
                {
                  mappingList.Add(mappingToAdd);
                }
              }
              else
              {
                this.residualMappings.Add(mappingToAdd);
                Log.Warning("Invalid mapping found with no Serial number, mappingIndex={0}, InitiatorWWPN={1}, TargetWWPN={2}, adapter={3}, scsiBusNumber={4}, scsiOSLun={5}, scsiTargetNumber={6}",
                    j, WWNToString(sourceWWNN.wwn), WWNToString(entry.FcpId.PortWWN.wwn), adapterName, entry.ScsiId.ScsiBusNumber,
                    entry.ScsiId.ScsiOSLun, entry.ScsiId.ScsiTargetNumber);
              }
            }
          }
          else
          {
            Log.Information("HBA_GetFcpTargetMappingV2 failed with status={0}", ret);
          }
        }
        else
        {
          Log.Information("GetFCPMapping returned invalid mappingSize={0}", fcMappingSize);
        }
      }
      catch (Exception exception)
      {
        Log.Error("Exception:{0}", exception);
      }
      finally
      {
        // Checked against IntPtr.Zero because mappingTemp is set only after a successful second
        // call. The entry-count buffer is freed early on the normal path and reset to Zero, which
        // prevents a second free here.
        if (mappingTemp != IntPtr.Zero)
        {
          Marshal.FreeHGlobal(mappingTemp);
          mappingTemp = IntPtr.Zero;
        }
        if (fcpScsiEntryBufferField != IntPtr.Zero)
        {
          Marshal.FreeHGlobal(fcpScsiEntryBufferField);
          fcpScsiEntryBufferField = IntPtr.Zero;
        }
      }
      Log.Information("Exit GetFCPTargetMappingV2");
      return ret;
    }

    /// <summary>
    /// Method to Refresh Windows Host Fibre Channel redirection mapping
    /// </summary>
    /// <returns>Always False</returns>
    public bool RefreshFCTargetMappings()
    {
      uint status;
      uint totalAdapters;

      UInt32 adapterHandle = 0;
      HBAApi.HBA_ADAPTERATTRIBUTES adapterAttributes;
      HBAApi.HBA_PORTATTRIBUTES portAttributes;
      IntPtr adapterAttrPtr = IntPtr.Zero;
      IntPtr portAttrPtr = IntPtr.Zero;
      bool HBALibraryLoaded = false;

      try
      {
        // Both collections are emptied first, so after the call they describe only what this
        // refresh finds. If the library fails to load, they stay empty.
        this.serialPathMap.Clear();
        this.residualMappings.Clear();
        Log.Information("Enter RefreshFCTargetMapping");
        status = HBAApi.NativeMethods.HBA_LoadLibrary();
        if (status == 0)
        {
          HBALibraryLoaded = true;

          totalAdapters = HBAApi.NativeMethods.HBA_GetNumberOfAdapters();
          Log.Information("Total number of adapters={0}", totalAdapters);

          for (uint adapterIndex = 0; adapterIndex < totalAdapters; adapterIndex++)
          {
            byte[] AdapterName = new byte[256];
            // The name buffer has one byte more than the 256 bytes copied back. The same pointer
            // is then passed to HBA_OpenAdapter, so it is freed only at the end of each iteration.
            IntPtr ofstlpECString = Marshal.AllocHGlobal(256 + 1);
            status = HBAApi.NativeMethods.HBA_GetAdapterName(adapterIndex, ofstlpECString);
            Marshal.Copy(ofstlpECString, AdapterName, 0, 256);

            if (status == 0)
            {
              string adapterName = System.Text.Encoding.UTF8.GetString(AdapterName);
              // Cuts the decoded name at its first NUL. For example, a 256-character decode whose
              // first NUL is at index 12 becomes Substring(0, 256 - 244), which is the first 12
              // characters.
              adapterName = adapterName.Substring(0, adapterName.Length - (adapterName.Length - adapterName.IndexOf('\0')));
              Log.Information("Adapter name for adapterIndex={0} is {1}", adapterIndex, adapterName);
              adapterHandle = HBAApi.NativeMethods.HBA_OpenAdapter(ofstlpECString);

              if (adapterHandle != 0)
              {
                adapterAttributes = HBAApi.HBA_ADAPTERATTRIBUTES.getInstance();
                adapterAttrPtr = Marshal.AllocHGlobal(Marshal.SizeOf(adapterAttributes));
                status = HBAApi.NativeMethods.HBA_GetAdapterAttributes(adapterHandle, adapterAttrPtr);
                if (status == 0)
                {
                  adapterAttributes = (HBAApi.HBA_ADAPTERATTRIBUTES)Marshal.PtrToStructure(adapterAttrPtr, typeof(HBAApi.HBA_ADAPTERATTRIBUTES));
                  Log.Information("Total ports={0}, on adapter={1}", adapterAttributes.NumberOfPorts, adapterName);
                  // Get port index 'i' from 0 to no. of ports in adapter and then get port attributes for all ports in the adapter
                  for (uint portIndex = 0; portIndex < adapterAttributes.NumberOfPorts; portIndex++)
                  {
                    portAttributes = HBAApi.HBA_PORTATTRIBUTES.getInstance();
                    // Each port gets a fresh buffer, freed at the end of the same iteration.
                    portAttrPtr = Marshal.AllocHGlobal((Marshal.SizeOf(portAttributes) * 2));
                    status = HBAApi.NativeMethods.HBA_GetAdapterPortAttributes(adapterHandle, portIndex, portAttrPtr);

                    if (status == 0)
                    {
                      portAttributes = (HBAApi.HBA_PORTATTRIBUTES)Marshal.PtrToStructure(portAttrPtr, typeof(HBAApi.HBA_PORTATTRIBUTES));
                      // Mappings for this port are added into the shared collections, so results
                      // from all adapters and ports build up together.
                      status = GetFCTargetMappingV2(adapterHandle, portAttributes.PortWWN, portAttributes.NodeWWN, adapterName);
                      if (status != 0)
                      {
                        Log.Error("GetFCPTargetMappingV2 failed with error={0}", status);
                      }
                    }
                    else
                    {
                      Log.Error("Failed to get port attribute for adapter={0}, port index={1}, status={2}", adapterName, portIndex, status);
                    }
                    // Pointers are reset to Zero after each free, so the finally block does not
                    // free them a second time.
                    Marshal.FreeHGlobal(portAttrPtr);
                    portAttrPtr = IntPtr.Zero;
                  }
                }
                else
                {
                  Log.Error("Failed to get Adapter attribute for adapter={0} error={1}", adapterName, status);
                }

                Marshal.FreeHGlobal(adapterAttrPtr);
                adapterAttrPtr = IntPtr.Zero;
              }
              else
              {
                Log.Error("Failed to get handle to the adapter={0} error={1}", adapterName, status);
              }
            }
            else
            {
              Log.Error("Failed to GetAdapterName for index={0} error={1}", adapterIndex, status);
            }
            Marshal.FreeHGlobal(ofstlpECString);
            ofstlpECString = IntPtr.Zero;
          }
        }
        else
        {
          Log.Error("Failed to Load HBA Library in InitializeHBAInfo. Error:{0}", status);
        }
      }
      catch (Exception exp)
      {
        Log.Error("InitializeHBAInfo failed with Exception:{0}", exp);
      }
      finally
      {
        // The library is freed only when it was loaded. The attribute pointers are freed again
        // here in case an exception left an allocation from the middle of a loop.
        if (HBALibraryLoaded)
        {
          HBAApi.NativeMethods.HBA_FreeLibrary();
        }
        Marshal.FreeHGlobal(adapterAttrPtr);
        Marshal.FreeHGlobal(portAttrPtr);
        adapterAttrPtr = IntPtr.Zero;
        portAttrPtr = IntPtr.Zero;
      }
      Log.Information("Exit RefreshFCPMapping");
      return false;
    }

    public void GetTargetMappings(string SerialNumber, out List<FCMapping> mappings)
    {
      mappings = new List<FCMapping>();
      try
      {
        // Keys are matched ignoring case. The list handed back is the same instance held in
        // serialPathMap, so changes to it show in later lookups. An unknown serial yields a new
        // empty list.
        if (!this.serialPathMap.TryGetValue(SerialNumber, out mappings))
        {
          Log.Error("GetTargetMappings FCMapping not found for SerialNo={0}", SerialNumber);
          mappings = new List<FCMapping>();
        }
      }
      catch (Exception exception)
      {
        Log.Error("GetTargetMappings failed to get FCMappings for SerialNo={0} with exception={1}", SerialNumber, exception);
      }
    }

    public void GetResidualMappings(List<string> discoveredSNo, out List<FCMapping> mappings)
    {
      mappings = new List<FCMapping>();
      try
      {
        List<string> serialNoOfTargets = new List<string>(this.serialPathMap.Keys);
        // Except uses default string equality, so discovered serials must exactly match the stored
        // lower-case keys. For example, keys {a, b, c} with discovered {b} leave a and c. A null
        // argument throws, is caught, and leaves mappings with whatever was added before the
        // throw.
        List<string> difference = serialNoOfTargets.Except(discoveredSNo).ToList();
        foreach (string sNo in difference)
        {
          Log.Information("GetResidualMappings Left over mappings found for serialno={0}", sNo);
          mappings.AddRange(this.serialPathMap[sNo]);
        }
        // Mappings that never had a serial are always appended after the left-over keyed mappings.
        mappings.AddRange(this.residualMappings);
      }
      catch (Exception exp)
      {
        Log.Error("Exception occured in GetResidualMappings, exeption={0}", exp);
      }
    }

    public void CleanHBAInfo()
    {
      // Only the serial map is cleared; residualMappings keeps its entries until the next refresh.
      this.serialPathMap.Clear();
    }

    #endregion Windows HBA Native API's

  }
}
