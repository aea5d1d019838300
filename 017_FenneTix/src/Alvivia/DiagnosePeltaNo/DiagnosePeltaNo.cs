/*
 * Runs PeltaNo diagnostic queries through WindowsBridge, choosing one by which option is set in a
 * parsed UserConfiguration. ProcessIfOption checks the options in a fixed priority order and acts
 * only on the first one that is set. Each test method records DateTime.Now before its bridge call,
 * then reports the results, the elapsed milliseconds and the returned IscsiError. The combined
 * listing takes each claimed volume's serial number and passes it to the path-list and bin-map
 * calls, then lists management IP info. WriteLog sends that listing either to Log and ConsoleLog
 * or to a caller-supplied StreamWriter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.IO;

using Alvivia.Common.Logging;
using FenneTix;
using FenneTix.Configuration;
using Alvivia.Common.iSCSI;

namespace Alvivia.DiagnosePeltaNo
{
   /// <summary>
   /// Has only static methods and no fields, so no state carries from one call to the next; results
   /// go only to logs, the console or a writer.
   /// </summary>
   class DiagnosePeltaNo
   {
      /// <summary>
      /// Returns true when a recognised option was handled and false when none was set. An
      /// exception thrown while handling an option is logged and swallowed, and found stays true,
      /// so the caller still treats the option as consumed.
      /// </summary>
      public static bool ProcessIfOption(UserConfiguration userConfiguration)
      {
         bool found = true;

         try
         {
            // Trace settings take precedence over every other option. DsmFunctionMask is parsed as
            // bare hex digits, so "1F" gives 31, while a "0x" prefix, a null or invalid text
            // throws and is caught below.
            if (userConfiguration.DsmEnableTrace.HasValue)
            {
               TestNDSMSetTraceParms(userConfiguration.DsmEnableTrace.Value, UInt64.Parse(userConfiguration.DsmFunctionMask,
                  System.Globalization.NumberStyles.HexNumber));
            }
            else if (!String.IsNullOrEmpty(userConfiguration.GetTargetArrayCount))
            {
               TestGetNDSMTargetArrayCount(userConfiguration.GetTargetArrayCount);
            }
            else if (!String.IsNullOrEmpty(userConfiguration.GetMPIOPathList))
            {
               TestNDSMGetMPIOPathList(userConfiguration.GetMPIOPathList);
            }
            else if (!String.IsNullOrEmpty(userConfiguration.GetArrayBinMapInfo))
            {
               TestNDSMGetArrayBinMapInfo(userConfiguration.GetArrayBinMapInfo);
            }
            else if (userConfiguration.IsGetPeltaNoClaimedVolumes)
            {
               TestNDSMGetPeltaNoClaimedVolumes();
            }
            else if (userConfiguration.IsNDSMListAllInfo || userConfiguration.IsNDSM) //when -ndsm is passed, lib is asking to call all above calls in listAllInfo
            {
               // With a collection path, File.CreateText creates or overwrites that file, and the
               // using block disposes the writer even if the listing throws. Without a path,
               // output goes to the log and console.
               if (!String.IsNullOrEmpty(userConfiguration.NDSMInfoCollectionPath))
               {
                  using (StreamWriter sw = File.CreateText(userConfiguration.NDSMInfoCollectionPath))
                  {
                     TestNDSMListAllInfo(sw);
                  }
               }
               else
                  TestNDSMListAllInfo();
            }
            else  //Didn't find expected option
            {
               found = false;
            }
         }
         catch (Exception ex)
         {
            // The exception is reported three times: in full through Log.Error, then as its
            // message on the console and in the information log.
            Log.Error(ex);
            ConsoleLog.WriteLine(String.Format("Exception! Msg={0}", ex.Message));
            Log.Information(@"Exception! Msg={0}", ex.Message);
         }

         return found;
      }//end-ProcessIfOption 

      //--- SetTraceParms
      public static int TestNDSMSetTraceParms(bool enableTraceArg, UInt64 functionMaskArg)
      {
         int retCode;
         DateTime startTime = DateTime.Now;
         Log.Information(@"SetTraceParms, StatTime={0}. Enabled:{1}, functionMask0x:{2:X}", startTime.ToLongTimeString(), enableTraceArg, functionMaskArg);
         ConsoleLog.WriteLine(String.Format("NDSMSetTraceParms, StatTime={0}. Enabled:{1}, functionMask0x:{2:X}", startTime.ToLongTimeString(), enableTraceArg, functionMaskArg));
         WindowsBridge.EnableTrace enableTrace;
         WindowsBridge.TraceMask functionMask;

         // Maps the bool onto the enum values 1 and 0.
         enableTrace = enableTraceArg ? (WindowsBridge.EnableTrace)1 : (WindowsBridge.EnableTrace)0;
         // The cast through int keeps only the low 32 bits of the mask in an unchecked context, so
         // 0x100000001 becomes 1.
         functionMask = (WindowsBridge.TraceMask)(int)functionMaskArg;
         retCode = WindowsBridge.SetTraceParms(enableTrace, functionMask);

         // TimeSpan.Milliseconds is only the millisecond component (0 to 999), so a call taking
         // 1.25 s logs 250.
         TimeSpan timeSpent = DateTime.Now - startTime;
         Log.Information(@"SetTraceParms, ElapsedTime={0}ms. RetCode:{1}", timeSpent.Milliseconds, retCode);
         ConsoleLog.WriteLine(String.Format("SetTraceParms, ElapsedTime={0}ms RetCode:{1}", timeSpent.Milliseconds, retCode));
         return retCode;
      }//end-TestNDSMSetTraceParms

      //--- GetTargetArrayCount
      public static int TestGetNDSMTargetArrayCount(string arrayslno)
      {
         DateTime startTime = DateTime.Now;
         Log.Information(@"NDSMTargetArrayCount, StatTime={0}, s/n:{1}", startTime.ToLongTimeString(), arrayslno);
         ConsoleLog.WriteLine(String.Format("GetNDSMTargetArrayCount, StatTime={0}", startTime.ToLongTimeString()));
         int arrayCount = 0;
         WindowsBridge.Array_Mode arrayMode;
         WindowsBridge.Target_Type targetType;
         string arrayVersion = "";

         // The out values are logged whatever error code comes back. The method returns 0 in every
         // case, so the outcome is visible only in the output.
         WindowsBridge.IscsiError iscsiErr = WindowsBridge.GetTargetArrayCount(arrayslno, out arrayCount, out arrayMode, out targetType, out arrayVersion);

         TimeSpan timeSpent = DateTime.Now - startTime;
         Log.Information(@"NDSMTargetArrayCount, ElapsedTime={0}ms. arrayCount:{1}, Array_Mode:{2}, Target_Type:{3}, ArrayVersion:{4}, iscsiErr:{5}", timeSpent.Milliseconds, arrayCount, arrayMode.ToString(), targetType.ToString(), arrayVersion, iscsiErr);
         ConsoleLog.WriteLine(String.Format("NDSMTargetArrayCount, ElapsedTime={0}ms. arrayCount:{1}, Array_Mode:{2}, Target_Type:{3}, ArrayVersion:{4}, iscsiErr:{5}", timeSpent.Milliseconds, arrayCount, arrayMode.ToString(), targetType.ToString(), arrayVersion, iscsiErr));
         return 0;
      }//end-TestGetNDSMTargetArrayCount

      //--- GetMPIOPathList
      public static int TestNDSMGetMPIOPathList(string arrayslno)
      {
         DateTime startTime = DateTime.Now;
         Log.Information(@"NDSMGetMPIOPathList, StatTime={0}, s/n:{1}", startTime.ToLongTimeString(), arrayslno);
         ConsoleLog.WriteLine(String.Format("NDSMGetMPIOPathList, StatTime={0}", startTime.ToLongTimeString()));
         List<WindowsBridge.MPIOPathInfo> listofpathinfo;
         List<WindowsBridge.MPIOPathStats> PathStats;

         // The path count is printed before iscsiErr is looked at, and the error code appears only
         // in the closing line.
         WindowsBridge.IscsiError iscsiErr = WindowsBridge.GetMPIOPathList(arrayslno, out listofpathinfo, out PathStats);
         Log.Information(@"# of Paths returned for Volume {0}, s/n:{1}", listofpathinfo.Count, arrayslno);
         ConsoleLog.WriteLine(String.Format(@"# of Paths returned for Volume {0}, s/n:{1}", listofpathinfo.Count, arrayslno));
         int c = 0;
         foreach (WindowsBridge.MPIOPathInfo e in listofpathinfo)
         {
            Log.Information(@"{0}, {1}", c, e.ToString());
            ConsoleLog.WriteLine(String.Format("{0}, {1}", c, e.ToString()));
            c++;
         }
         // Statistics are printed only when at least one path was listed, and their index restarts
         // at 0.
         if (c > 0)
         {
            c = 0;
            Log.Information(@"======== Statistics =========");
            ConsoleLog.WriteLine("======== Statistics =========");
            foreach (WindowsBridge.MPIOPathStats p in PathStats)
            {
               Log.Information(@"{0}, {1}", c, p.ToString());
               ConsoleLog.WriteLine(String.Format("{0}, {1}", c, p.ToString()));
               c++;
            }
         }

         TimeSpan timeSpent = DateTime.Now - startTime;
         Log.Information(@"NDSMGetMPIOPathList, ElapsedTime={0}ms. PathListCount:{1}, iscsiErr:{2}", timeSpent.Milliseconds, listofpathinfo.Count, iscsiErr);
         ConsoleLog.WriteLine(String.Format("NDSMGetMPIOPathList, ElapsedTime={0}ms. PathListCount:{1}, iscsiErr:{2}", timeSpent.Milliseconds, listofpathinfo.Count, iscsiErr));
         return 0;
      }//end-TestNDSMGetMPIOPathList

      //--- NDSMGetArrayBinMapInfo
      public static int TestNDSMGetArrayBinMapInfo(string arrayslno)
      {
         DateTime startTime = DateTime.Now;
         Log.Information(@"NDSMGetArrayBinMapInfo, StatTime={0}, s/n:{1}", startTime.ToLongTimeString(), arrayslno);
         ConsoleLog.WriteLine(String.Format("NDSMGetArrayBinMapInfo, StatTime={0}", startTime.ToLongTimeString()));

         WindowsBridge.ArrayBinMapInfo arrayBinmapInfo;
         WindowsBridge.IscsiError iscsiErr = WindowsBridge.GetArrayBinmapInfo(arrayslno, out arrayBinmapInfo);
         // The bin map is printed only on SUCCESS; any other code shows up only in the closing
         // line.
         if (iscsiErr == WindowsBridge.IscsiError.SUCCESS)
         {
            Log.Information(arrayBinmapInfo.ToString());
            ConsoleLog.WriteLine(string.Format(arrayBinmapInfo.ToString()));
         }

         TimeSpan timeSpent = DateTime.Now - startTime;
         Log.Information(@"NDSMGetArrayBinMapInfo, ElapsedTime={0}ms., iscsiErr:{1}", timeSpent.Milliseconds, iscsiErr);
         ConsoleLog.WriteLine(String.Format("NDSMGetArrayBinMapInfo, ElapsedTime={0}ms.,iscsiErr:{1}", timeSpent.Milliseconds, iscsiErr));
         return 0;
      }//end-NDSMGetArrayBinMapInfo

      //--- GetPeltaNoClaimedVolumes
      static int TestNDSMGetPeltaNoClaimedVolumes()
      {
         DateTime startTime = DateTime.Now;
         Log.Information(@"NDSMGetPeltaNoClaimedVolumes, StatTime={0}", startTime.ToLongTimeString());
         // This method writes through Console.WriteLine rather than ConsoleLog and numbers the
         // volumes from 1.
         Console.WriteLine(@"NDSMGetPeltaNoClaimedVolumes, StatTime={0}", startTime.ToLongTimeString());
         List<WindowsBridge.PeltaNoVolumeInfo> listofClaimedVol;
         WindowsBridge.IscsiError iscsiErr = WindowsBridge.GetPeltaNoClaimedVolumes(out listofClaimedVol);
         Log.Information(@"# of connected Volumes that are claimed by PeltaNo {0}", listofClaimedVol.Count);
         Console.WriteLine(@"# of connected Volumes that are claimed by PeltaNo {0}", listofClaimedVol.Count);
         int c = 1;
         foreach (WindowsBridge.PeltaNoVolumeInfo e in listofClaimedVol)
         {
            Log.Information(@"{0}, {1}", c, e.ToString());
            Console.WriteLine(@"{0}, {1}", c, e.ToString());
            c++;
         }

         TimeSpan timeSpent = DateTime.Now - startTime;
         Log.Information(@"NDSMGetPeltaNoClaimedVolumes, ElapsedTime={0}ms., iscsiErr:{1}", timeSpent.Milliseconds, iscsiErr);
         Console.WriteLine(@"NDSMGetPeltaNoClaimedVolumes, ElapsedTime={0}ms.,iscsiErr:{1}", timeSpent.Milliseconds, iscsiErr);
         return 0;
      }//end-TestNDSMGetPeltaNoClaimedVolumes(

      /// <summary>
      /// A null writer sends every line to the log and console. Otherwise every line goes only to
      /// the writer, which the caller owns and disposes.
      /// </summary>
      static private int TestNDSMListAllInfo(StreamWriter sw = null)
      {
         DateTime startTime = DateTime.Now;

         WriteLog(String.Format("NDSMListAllInfo, StatTime={0}", startTime.ToLongTimeString()), sw);

         // call GetPeltaNoClaimedVolumes
         List<WindowsBridge.PeltaNoVolumeInfo> listofConnectedClaimedVol;
         WindowsBridge.IscsiError iscsiErr = WindowsBridge.GetPeltaNoClaimedVolumes(out listofConnectedClaimedVol);
         // If volume enumeration fails, the per-volume sections are skipped, but management IP
         // info is still listed afterwards.
         if (iscsiErr != WindowsBridge.IscsiError.SUCCESS)
         {
            WriteLog(String.Format(@"ERROR GetPeltaNoClaimedVolumes {0}", iscsiErr), sw);
         }
         else
         {
            // The value is used only in the message text below; the loops in this method do not
            // check it.
            uint maxEnumNoOfVolumes = 512;
            WriteLog(String.Format(@"# of connected Volumes that are claimed by PeltaNo {0}. Capped at {1} connected volumes.", listofConnectedClaimedVol.Count, maxEnumNoOfVolumes), sw);
            int c = 1;
            foreach (WindowsBridge.PeltaNoVolumeInfo e in listofConnectedClaimedVol)
            {
               WriteLog(String.Format(@"{0},{1}", c, e.ToString()), sw);
               c++;
            }
            WriteLog("", sw);

            //for each volume in list, call GetMPIOPathList
            c = 1;
            // Each volume's output sits between a BEGINVOL line and an ENDVOL line that carry the
            // same 1-based index and volume text. Its paths, statistics and bin map are nested in
            // their own BEGIN and END markers.
            foreach (WindowsBridge.PeltaNoVolumeInfo vol in listofConnectedClaimedVol)
            {
               WriteLog(String.Format(@"BEGINVOL,{0},{1}", c, vol.ToString()), sw);

               // call GetMPIOPathList
               List<WindowsBridge.MPIOPathInfo> listofpathinfo;
               List<WindowsBridge.MPIOPathStats> PathStats;
               // iscsiErr is reused for each call, so after the loop it holds the code from the
               // last call made.
               iscsiErr = WindowsBridge.GetMPIOPathList(vol.SerialNo, out listofpathinfo, out PathStats);
               // When the path list fails, that volume's statistics and bin map are skipped too,
               // but ENDVOL is still written.
               if (iscsiErr != WindowsBridge.IscsiError.SUCCESS)
               {
                  WriteLog(String.Format(@"ERROR GetMPIOPathList {0}", iscsiErr), sw);
               }
               else
               {
                  WriteLog(String.Format(@"BEGINPATHS # of Paths returned={0} for Volume={1}", listofpathinfo.Count, vol.SerialNo), sw);
                  int cPath = 0;
                  foreach (WindowsBridge.MPIOPathInfo pathInfo in listofpathinfo)
                  {
                     WriteLog(String.Format(@" {0}, {1}", cPath, pathInfo.ToString()), sw);
                     cPath++;
                  }
                  // The embedded newline plus WriteLine leaves a blank line after the marker.
                  WriteLog("ENDPATHS\n", sw);

                  if (cPath > 0)
                  {
                     cPath = 0;
                     WriteLog(String.Format(@"BEGINPATHSTATS for Volume={0}", vol.SerialNo), sw);
                     foreach (WindowsBridge.MPIOPathStats p in PathStats)
                     {
                        WriteLog(String.Format(@"{0}, {1}", cPath, p.ToString()), sw);
                        cPath++;
                     }
                  }
                  // ENDPATHSTATS is written even when no BEGINPATHSTATS came before it because the
                  // path list was empty.
                  WriteLog("ENDPATHSTATS\n", sw);

                  //for connected volume, call GetArrayBinmapInfo
                  WriteLog(String.Format(@"BEGINBINMAP for Volume={0}", vol.SerialNo), sw);
                  WindowsBridge.ArrayBinMapInfo arrayBinmapInfo;
                  // The bin map is requested only for volumes whose path list succeeded.
                  iscsiErr = WindowsBridge.GetArrayBinmapInfo(vol.SerialNo, out arrayBinmapInfo);
                  if (iscsiErr != WindowsBridge.IscsiError.SUCCESS)
                  {
                     WriteLog(String.Format(@"ERROR GetArrayBinmapInfo {0}, s/n={1}", iscsiErr, vol.SerialNo), sw);
                  }
                  else
                  {
                     WriteLog(String.Format(arrayBinmapInfo.ToString()), sw);
                  }
                  WriteLog("ENDBINMAP\n", sw);
               }
               WriteLog(String.Format(@"ENDVOL,{0}, {1}", c, vol.ToString()), sw);
               WriteLog("", sw);
               c++;
            }
         }

         //call GetPeltaNoGroupManagementIPInfo
         WriteLog(String.Format(@"Enumerating Management IP Info"), sw);
         List<WindowsBridge.PeltaNoGroupManagementIPInfo> listofPeltaNoGroupManagementIPInfo;
         // This overwrites iscsiErr, so the closing ElapsedTime line reports only this call's code
         // and not earlier failures.
         iscsiErr = WindowsBridge.GetPeltaNoGroupManagementIPInfo(out listofPeltaNoGroupManagementIPInfo);
         WriteLog(String.Format(@"# of management IP info returned by PeltaNo {0}, iscsiErr={1} ", listofPeltaNoGroupManagementIPInfo.Count, iscsiErr), sw);
         int cIP = 1;
         foreach (WindowsBridge.PeltaNoGroupManagementIPInfo e in listofPeltaNoGroupManagementIPInfo)
         {
            WriteLog(String.Format(@"{0}, {1}", cIP, e.ToString()), sw);
            cIP++;
         }

         TimeSpan timeSpent = DateTime.Now - startTime;
         WriteLog(String.Format(@"NDSMListAllInfo, ElapsedTime={0}ms., iscsiErr:{1}", timeSpent.Milliseconds, iscsiErr), sw);
         return 0;
      }//end-TestNDSMListAllInfo

      /// <summary>
      /// Routes one line either to the log and the console, or only to the writer; the two never
      /// both receive it.
      /// </summary>
      static void WriteLog(string msg, StreamWriter sw)
      {
         if (sw == null)
         {
            Log.Information(msg);
            ConsoleLog.WriteLine(msg);
         }
         else
         {
            sw.WriteLine(msg);
         }
      }

   }//end-DiagnosePeltaNo
}//end-Alvivia.DiagnosePeltaNo namespace
