/*
 * Writes Windows event log records from the last CollectDays days into a tab-separated text file.
 * Create expands the parameter as a path, then Execute stores the configuration and category and
 * builds a default output path. It then picks a reader by OS major version: an XPath query against
 * one named log, one query per matching app setting for the custom category, or a backward walk
 * over classic EventLog entries on older systems. The query methods and the per-record writers
 * share _diagnosticConfiguration and _OutputFilePath, so Execute must set both before any writer
 * runs.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Security.Principal;
using System.Security;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Xml;

namespace FenneTix
{
/**
 * Export Event Logs into a file base on days parameter
 */
public class EventLogExportManager
{
      /// <summary>
      /// Does three jobs: it is the category name that turns on custom mode in Execute, the key
      /// prefix for app settings in QueryCustomEventLog, and the last argument to
      /// assembleOutFilePaths for custom output files.
      /// </summary>
      public const string _CustomEventLogCategory = "CustomEventLog";
      /// <summary>
      /// Passed as the path of each custom EventLogQuery; the log actually read is named in the
      /// Select Path of the XML query.
      /// </summary>
      const string _ApplicationsAndServicesLogs = "Applications and Services Logs";
      DiagnosticConfiguration _diagnosticConfiguration;
      string _Parameter;
      string _EventCategory;
      /// <summary>
      /// Set by Execute and then replaced once per custom log before writing; both LogInformation
      /// overloads open whatever path it holds at the moment they are called.
      /// </summary>
      string _OutputFilePath;

     /**
       * Query Active Event log
       */
      private void QueryActiveLog()
      {
           _diagnosticConfiguration.AppendInfo("Querying Event log: " + _EventCategory);
           // Cast to ulong before multiplying so the product cannot overflow int, e.g. 7 days
           // gives 7 * 86,400,000 = 604,800,000 ms for timediff.
           ulong lookBackMilliseconds = ((ulong)_diagnosticConfiguration.CollectDays) * 24 * 60 * 60 * 1000;
           // Escaping keeps quotes, ampersands or angle brackets in the category name from
           // breaking the XML attribute values.
           string escapedCategory = SecurityElement.Escape(_EventCategory);
           // Level <= 4 keeps critical, error, warning and informational events and drops verbose
           // ones (level 5). The < has to be written as &lt; inside the XML.
           string querystring = @"<QueryList>" + 
                     "  <Query Id=\"0\" Path=\"" + escapedCategory + @"""" + ">" + 
                     "    <Select Path=\"" + escapedCategory + "\">" + 
                     "        *[System[(Level &lt;=4) and" +
                     @"        TimeCreated[timediff(@SystemTime) &lt;= " + lookBackMilliseconds + "]]]" + 
                     @"    </Select>" + 
                     @"  </Query>" + 
                     @"</QueryList>";

           // Passing 0 as the cap below means every matching record is written.
           EventLogQuery query = new EventLogQuery(_EventCategory, PathType.LogName,  querystring);
           using (EventLogReader logReader = new EventLogReader(query))
           {
               int EventCount = LogInformation(logReader, 0);
               _diagnosticConfiguration.AppendInfo("Completed :" + _EventCategory + " event log. Collected records:" + EventCount);
           }
      }
      /**
       * Query Custom Event Log
       */
      private void QueryCustomEventLog()
      {
           // Each custom log uses the same lookback window as QueryActiveLog.
           ulong lookBackMilliseconds = ((ulong)_diagnosticConfiguration.CollectDays) * 24 * 60 * 60 * 1000;
           // Only keys that begin with the custom prefix are used, e.g. key "CustomEventLog1" with
           // value "Microsoft-Windows-Foo/Operational,500" reads that log with a cap of 500.
           for(int iSource = 0; iSource < _diagnosticConfiguration.AppSettings.Count; iSource ++)
           {
                if(_diagnosticConfiguration.AppSettings.GetKey(iSource).StartsWith(_CustomEventLogCategory))
                {
                    StringBuilder  logMatchStr = new StringBuilder();
                    // Only the first value stored for the key is used; text before the first comma
                    // is the log name and the optional second part is the record cap.
                    string[] logData = _diagnosticConfiguration.AppSettings.GetValues(iSource)[0].Split(new char[] {','});
                    string logCategory = logData[0];
                    int MaxEntriesToCollect = 0;
                    if(logData.Length > 1)
                    {
                        MaxEntriesToCollect = System.Int32.Parse(logData[1]);
                    }

                    _diagnosticConfiguration.AppendInfo("Querying Custom Event log: " + logCategory + ". Maximum # of records to collect = " + MaxEntriesToCollect);
                    logMatchStr.Append("<QueryList>");
                    logMatchStr.Append("  <Query Id=\"0\" Path=\"" + _CustomEventLogCategory + @"""" + ">");
                    // The Select Path is the real log name; the Query Path holds the category
                    // constant rather than the log.
                    logMatchStr.Append("    <Select Path=\"" + SecurityElement.Escape(logCategory) + "\">");
                    logMatchStr.Append("        *[System[(Level &lt;=4) and");
                    logMatchStr.Append(@"        TimeCreated[timediff(@SystemTime) &lt;= " + lookBackMilliseconds + "]]]");
                    logMatchStr.Append(@"    </Select>");
                    logMatchStr.Append(@"  </Query>");
                    logMatchStr.Append(@"</QueryList>");

                    try
                    {

                       EventLogQuery query = new EventLogQuery(_ApplicationsAndServicesLogs, PathType.LogName,  logMatchStr.ToString());
                       // With a cap, reading runs newest first so the latest N records are the
                       // ones kept; without one, reading runs oldest first.
                       if(MaxEntriesToCollect > 0)
                       {// We should search logs in reversed direction
                           query.ReverseDirection = true;
                       }
                       EventLogReader logReader = new EventLogReader(query);
                       int EventCount = 0;
                       // Each custom log gets its own output file, and the shared field is updated
                       // so LogInformation writes there.
                       _OutputFilePath = FormatCustomEventOutputFilePath(logCategory);
                       // Example: a cap of 500 with 2000 matching records reads the newest 500,
                       // reverses them, and writes them oldest to newest.
                       if(query.ReverseDirection)
                       {
                            List<EventRecord> eventList = new List<EventRecord>();
                            // Read the latest N events
                            int nFoundLogEntries = 0;
                            EventRecord  eventInstance = logReader.ReadEvent();
                            while (eventInstance != null) 
                            {   
                                nFoundLogEntries ++;
                                eventList.Add(eventInstance);
                                // This branch runs only when ReverseDirection was set, so the cap
                                // is always positive here.
                                if(MaxEntriesToCollect > 0)
                                {
                                    if(nFoundLogEntries >= MaxEntriesToCollect)
                                    {
                                        break;
                                    }
                                }
                                eventInstance = logReader.ReadEvent();
                             }
                             // Reverse the order to be in the right order
                             eventList.Reverse();
                             // The list overload applies no cap because the list is already
                             // capped; the count can fall below the list length when some records
                             // fail to write.
                             EventCount = LogInformation(eventList);
                             if(MaxEntriesToCollect > 0)
                             {
                                 if(EventCount >= MaxEntriesToCollect)
                                 {
                                     _diagnosticConfiguration.AppendInfo("Stopping event log collection as configured maximum number of " + MaxEntriesToCollect +  " records are collected");
                                 }
                             }
                       }
                       else
                       { // Normal direction
                            EventCount = LogInformation(logReader, MaxEntriesToCollect);
                       }
                       // A file holding only the header row is removed, so only logs that yielded
                       // records leave an output file.
                       if(EventCount == 0)
                       {
                           File.Delete(_OutputFilePath);
                       }
                       logReader.Dispose();
                        _diagnosticConfiguration.AppendInfo("Completed Custom Event log: " + logCategory + ". Collected records:" + EventCount);
                    }
                    catch(Exception ex)
                    {
                        // Any failure, such as a missing log, a rejected query or a file error, is
                        // recorded, and the loop moves on to the next setting.
                        _diagnosticConfiguration.AppendError("Ignoring:" + logCategory + ". EventLogNotFoundException:" + ex.Message);
                    }
                }
           }
      }

      /**
       * Log Event Details including event data
       */
      private int LogInformation(EventLogReader logReader, int MaxEntriesToCollect)
      {
          // Returns the number of records whose full line was written; records LogEventItem
          // rejects neither count nor use up the cap.
          int EventCount = 0;
          // Create truncates any existing file, so no old bytes remain after the new content.
          using (FileStream outstream = File.Open(_OutputFilePath, FileMode.Create))
          {
              // Output is written as UTF-16 (Encoding.Unicode).
              using (StreamWriter sw = new StreamWriter(outstream, Encoding.Unicode))
              {
                   // The eight header columns match the eight fields LogEventItem writes on each
                   // line.
                   sw.WriteLine("Level\tDate and Time\tSource\tEvent ID\tTask\tDescription\tEventData\tEventBinaryData");
                   for (EventRecord eventInstance = logReader.ReadEvent(); eventInstance != null; eventInstance = logReader.ReadEvent()) 
                   {                    
                        bool LogEvent = LogEventItem(sw, eventInstance);
                        if(LogEvent)
                        {
                           EventCount ++;
                           // A progress message is logged every 2000 written records, e.g. at
                           // 2000, 4000 and so on.
                           if((EventCount % 2000) == 0)
                           { // insert some progress message for large event collection
                              _diagnosticConfiguration.AppendInfo("Written " + EventCount + " Event log entries");
                           }
                           if(MaxEntriesToCollect > 0)
                           {
                              if(EventCount >= MaxEntriesToCollect)
                              {
                                  _diagnosticConfiguration.AppendInfo("Stopping event log collection as configured maximum number of " + MaxEntriesToCollect +  " records are collected");
                                  // Leaving the loop here stops reading, so no later records are
                                  // fetched.
                                  break;
                              }
                           }
                        }
                        // Each record is disposed after it has been written.
                        eventInstance.Dispose();
                   }
              }
          }
          return EventCount;
      }
      /// <summary>
      /// Writes an already-read list in order with the same header and counting as the reader
      /// overload, but with no cap, and disposes each record.
      /// </summary>
      private int LogInformation(List<EventRecord> eventList)
      {
          int EventCount = 0;
          using (FileStream outstream = File.Open(_OutputFilePath, FileMode.Create))
          {
              using (StreamWriter sw = new StreamWriter(outstream, Encoding.Unicode))
              {
                   sw.WriteLine("Level\tDate and Time\tSource\tEvent ID\tTask\tDescription\tEventData\tEventBinaryData");
                   for (int i = 0; i < eventList.Count ; i++) 
                   {            
                        bool LogEvent = LogEventItem(sw, eventList[i]);
                        if(LogEvent)
                        {
                           EventCount ++;
                           if((EventCount % 2000) == 0)
                           { // insert some progress message for large event collection
                              _diagnosticConfiguration.AppendInfo("Written " + EventCount + " Event log entries");
                           }
                        }
                        eventList[i].Dispose();
                   }
              }
          }
          return EventCount;
      }
      /**
       * Log each Vista/2008 Event
       */
      private bool LogEventItem(StreamWriter sw, EventRecord eventInstance)
      {
          // Returns true only when the whole line, including its newline, was written without an
          // exception escaping to the outer catch.
          bool loggedEvent = false;
          try
          {
              // Each property is read in its own try, and a failure becomes "None", so one
              // unreadable property does not drop the whole row.
              string SomeData = null;
              try
              {
                    SomeData = eventInstance.LevelDisplayName;
              }
              catch(Exception)
              {
                    SomeData = "None";
              }
                        
              sw.Write(SomeData);
              sw.Write("\t");
                        
              try
              {
                 SomeData = eventInstance.TimeCreated.ToString();
              }
              catch(Exception)
              {
                 SomeData = "None";
              }

              sw.Write(SomeData);
              sw.Write("\t");
                        
              try
              {
                 SomeData = eventInstance.ProviderName;
              }
              catch(Exception)
              {
                 SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");
                        
              // Id is not guarded; an exception here goes to the outer catch and the record is
              // reported as not logged.
              sw.Write(eventInstance.Id);
              sw.Write("\t");
                        
              try
              {
                    SomeData = eventInstance.TaskDisplayName;
              }
              catch(Exception)
              {
                    SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");

              try
              {
                    // CR, LF and tab are replaced with spaces so each record stays on one line and
                    // its columns stay aligned.
                    SomeData = eventInstance.FormatDescription();
                    SomeData = SomeData.Replace('\r', ' ');
                    SomeData = SomeData.Replace('\n', ' ');
                    SomeData = SomeData.Replace('\t', ' ');
              }
              catch(Exception)
              {
                    SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");

              // Retrieve DATA elements
              StringBuilder DataConent = new StringBuilder();
              StringBuilder BinaryDataConent = new StringBuilder();

              try
              {
                  // The event's XML is parsed to collect its Data and Binary element text for the
                  // last two columns.
                  using(XmlReader reader = XmlReader.Create(new StringReader(eventInstance.ToXml())))
                  {
                     reader.MoveToContent();
                     // Reading then continues forward from this position through the rest of the
                     // document.
                     reader.ReadToDescendant("EventData");
                            
                     while (reader.Read()) 
                     {
                         if(reader.NodeType != XmlNodeType.EndElement)
                         {
                             if(reader.IsEmptyElement == false)
                             {
                                 // Each Data element becomes "name:value" when it has an
                                 // attribute, and entries are joined with ';', e.g. Name="Port"
                                 // with text 80 followed by an unnamed 1 gives "Port:80;1".
                                 if(String.Compare(reader.Name, "Data") == 0)
                                 {
                                       if(DataConent.Length > 0)
                                       {
                                            DataConent.Append(";");
                                       }
                                       if(reader.AttributeCount > 0)
                                       {
                                          DataConent.Append(reader[0].Trim());
                                          DataConent.Append(":");
                                       }
                                       // ReadString moves the reader past the element text, so the
                                       // Binary check below looks at the node reached afterwards.
                                       DataConent.Append(reader.ReadString().Trim());
                                 }
                             }
                         }
                         if(reader.NodeType != XmlNodeType.EndElement)
                         {
                             if(reader.IsEmptyElement == false)
                             {
                                 if(String.Compare(reader.Name, "Binary") == 0)
                                 {
                                       if(BinaryDataConent.Length > 0)
                                       {
                                            BinaryDataConent.Append(";");
                                       }
                                       BinaryDataConent.Append(reader.ReadString().Trim());
                                 }
                             }
                         }
                     }
                  }
              // Separator characters, quotes and commas are turned into spaces so the column
              // cannot split or shift the row.
              DataConent = DataConent.Replace('\r', ' ');
              DataConent = DataConent.Replace('\n', ' ');
              DataConent = DataConent.Replace('\t', ' ');
              DataConent = DataConent.Replace('"', ' ');
              DataConent = DataConent.Replace(',', ' ');
                    
             BinaryDataConent = BinaryDataConent.Replace('\r', ' ');
             BinaryDataConent = BinaryDataConent.Replace('\n', ' ');
             BinaryDataConent = BinaryDataConent.Replace('\t', ' ');
             BinaryDataConent = BinaryDataConent.Replace('"', ' ');
             BinaryDataConent =  BinaryDataConent.Replace(',', ' ');
                    
               }
              catch(Exception)
              {
              }

              // These columns are written even when XML parsing failed, holding whatever was
              // collected before the failure, possibly nothing.
              sw.Write(DataConent.ToString());
              sw.Write("\t");                
              sw.Write(BinaryDataConent.ToString());
              sw.WriteLine();
              loggedEvent = true;
          }
          catch(Exception)
          { // Ignore event item
          }
          return loggedEvent;
      }

      /// <summary>
      /// Walks the classic Entries collection from the last index down and stops at the first entry
      /// written before the cutoff, so it depends on entries being stored in write order.
      /// </summary>
      private void QueryActiveLogWindows2003()
      {
          EventLog eventlog = new EventLog();
          eventlog.Log = _EventCategory;           

          // CreateText overwrites any existing file at the path.
          using (StreamWriter outfile = File.CreateText(_OutputFilePath))
          {
              outfile.WriteLine("Level\tDate and Time\tSource\tEvent ID\tCategory\tDescription");         
              // The cutoff is CollectDays * 24 hours before the current local time.
              System.DateTime dateback = System.DateTime.Now.Subtract(new System.TimeSpan(_diagnosticConfiguration.CollectDays* 24 , 0 , 0));
              // write from the latest one!
              for (int lateEntrycount = eventlog.Entries.Count - 1; lateEntrycount >= 0; lateEntrycount--)
              {
                   EventLogEntry eventInstance = eventlog.Entries[lateEntrycount];
                   DateTime writeTime = eventInstance.TimeWritten;
                   // The walk ends at the first older entry; any later-indexed entries have
                   // already been written.
                   if(DateTime.Compare(writeTime, dateback) < 0)
                   {
                         break;
                   }
                   LogInformationWindows2003(outfile, eventInstance);
              }
             
          }
      }
     /**
       * Log each Windows 2003 event
       */
      private void LogInformationWindows2003(StreamWriter sw, EventLogEntry eventInstance)
      {
          try
          {

              string SomeData = null;
              try
              {
                  SomeData = eventInstance.EntryType.ToString();
              }
              catch(Exception)
              {
                    SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");
              try
              {
                  SomeData = eventInstance.TimeWritten.ToString();
              }
              catch(Exception)
              {
                  SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");
              try
              {
                  SomeData = eventInstance.Source;
              }
              catch(Exception)
              {
                    SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");
              // Get the MessageId
              long eventid = eventInstance.InstanceId &0xffff;

              sw.Write(eventid);
              sw.Write("\t");
              try
              {

                    // A CategoryNumber of 0 or less is written as "None" instead of the Category
                    // text.
                    if (eventInstance.CategoryNumber > 0 ) 
                    {
                        SomeData = eventInstance.Category;
                    }
                    else
                    {
                        SomeData = "None";
                    }
              }
              catch(Exception)
              {
                    SomeData = "None";
              }

              sw.Write(SomeData);
              sw.Write("\t");
              try
              {
                    SomeData = eventInstance.Message;
                    SomeData = SomeData.Replace('\r', ' ');
                    SomeData = SomeData.Replace('\n', ' ');
                    SomeData = SomeData.Replace('\t', ' ');
              }
              catch(Exception)
              {
                    SomeData = "None";
              }
              sw.Write(SomeData);
              sw.Write("\t");

              // The last field is followed by a tab before the newline, so each line ends with an
              // empty trailing column.
              sw.WriteLine(); 
                    
          }
          catch(Exception)
          { // Ignore event item
          }
      }
      /// <summary>
      /// Builds the output path for one custom log from its name and the time window.
      /// </summary>
      private string FormatCustomEventOutputFilePath(string customlogCategory)
      {
          // Get current date
          System.DateTime backupdate = System.DateTime.Now;
          System.DateTime dateback = backupdate.Subtract(new System.TimeSpan(_diagnosticConfiguration.CollectDays * 24 , 0 , 0));
          // The "hh" format is a 12-hour clock, so 13:05 and 01:05 on the same day both produce
          // ...0105.
          string startTime = dateback.ToString("yyyyMMddhhmm").Replace(" ", "");
          string endTime = backupdate.ToString("yyyyMMddhhmm").Replace(" ", "");;

          // The "Microsoft-Windows-" prefix is dropped and characters not allowed in file names
          // are removed before the name is used.
          customlogCategory = customlogCategory.Replace("Microsoft-Windows-", "");
          customlogCategory = DiagnosticConfiguration.stripInvalidFileNameChars(customlogCategory);

          string backupfileName = "EventLog-"   + customlogCategory + "-" + startTime + "-TO-" + endTime;

          // Passing the custom category as the last argument, then taking element 0, gives the
          // output path used for this log.
          string[] outFilePaths = _diagnosticConfiguration.assembleOutFilePaths(backupfileName, true, _CustomEventLogCategory);
          return outFilePaths[0];
      }

      /// <summary>
      /// Trims the parameter, builds the default output file name from it and the window, then
      /// calls exactly one query method for the category and OS.
      /// </summary>
      public void Execute(DiagnosticConfiguration diagnosticConfiguration, string Parameter)
      {
          _diagnosticConfiguration = diagnosticConfiguration;
          _Parameter = Parameter.Trim();
          _EventCategory = _Parameter;
               // Get current date
          System.DateTime backupdate = System.DateTime.Now;
          System.DateTime dateback = backupdate.Subtract(new System.TimeSpan(_diagnosticConfiguration.CollectDays * 24 , 0 , 0));
          string startTime = dateback.ToString("yyyyMMddhhmm").Replace(" ", "");
          string endTime = backupdate.ToString("yyyyMMddhhmm").Replace(" ", "");;

          // Here the category goes into the file name as it stands; only the custom path removes
          // invalid file name characters.
          string backupfileName = "EventLog-"   + _EventCategory + "-" + startTime + "-TO-" + endTime;


          string[] outFilePaths = diagnosticConfiguration.assembleOutFilePaths(backupfileName, true, null);
          // This default path is used by the single-log queries; custom mode replaces it for each
          // log it reads.
          _OutputFilePath =  outFilePaths[0];

          // Major version 6 and above selects the EventLogReader path; lower versions use the
          // classic EventLog API.
          if(System.Environment.OSVersion.Version.Major >= 6)
          {// Vista or above
              // The comparison is exact and case-sensitive, so only the literal "CustomEventLog"
              // starts custom mode.
              if(String.Compare(_EventCategory, _CustomEventLogCategory) == 0)
              {
                  this.QueryCustomEventLog();
                  return;
              }
              else
              { // System Event log
                  this.QueryActiveLog();
                  return;
              }
          }
          else
          { // 2003 or below
              this.QueryActiveLogWindows2003();
          }
      }

      public static void Create(DiagnosticConfiguration diagnosticConfiguration,string  Parameter)
      {
            EventLogExportManager eventLogExportManager = new EventLogExportManager();
            // Path expansion happens here, before Execute trims the parameter.
            Parameter = diagnosticConfiguration.ExpandDirPath(Parameter);
            eventLogExportManager.Execute(diagnosticConfiguration, Parameter);
      }
  }
}
