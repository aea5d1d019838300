using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Alvivia.Common.Exceptions;
using Alvivia.Common.Logging;
using System.Collections.Generic;
using Alvivia.Common.CSV;

namespace Alvivia.Common.CHAP
{
   /// <summary>
   /// Factory class to return CHAP MAnager instance.
   /// </summary>
   public static class CHAPManagerFactory
   {
      /// <summary>
      /// Created lazily on the first Get and then shared by every caller; it always uses the
      /// default file path because null is passed.
      /// </summary>
      private static ICHAPManager s_CHAPManager = null;
      private static object _lock = new object();
      /// <summary>
      /// Return an instance of CHAPManager
      /// </summary>
      public static ICHAPManager Get()
      {
         // Locking keeps two threads from each building their own manager and then holding
         // separate caches of the same file.
         lock (_lock)
         {
            if (s_CHAPManager == null)
            {
               s_CHAPManager = new CHAPManager(null);
            }

            return s_CHAPManager;
         }
      }

   } // class CHAPManagerFactory

   /// <summary>
   /// Class that manages CHAP configuration
   /// </summary>
   class CHAPManager : ICHAPManager
   {
      /// <summary>
      /// The environment variable is expanded in the constructor, so the same literal resolves per
      /// machine.
      /// </summary>
      static string DEFAULT_CHAP_DIR_PATH = @"%ProgramData%\PelreRix";
      static string DEFAULT_CHAP_FILE_NAME =  "AlviviaIQNSettings.csv";
      static object _lock = new object();
      private string _FilePath = null;
      private string _FileDirPath = null;
      private FileInfo _lastLoadedFileInfo = null;

      // The dictionary that stores CHAP settings
      SortedDictionary<string, CHAPRecord> _Targets = new SortedDictionary<string, CHAPRecord>();

      /// <summary>
      /// Initializes a new instance of the CHAPManager class.
      /// </summary>
      /// <param name="FilePath">Path to CSV file containing the CHAP settings</param>
      public CHAPManager(string FilePath)
      {
         if (FilePath != null)
         {
            _FilePath = FilePath;
         }

         // Use default CHAP config file path if no path is provided
         if (_FilePath == null)
         {
            _FilePath = Path.Combine(DEFAULT_CHAP_DIR_PATH, DEFAULT_CHAP_FILE_NAME);
         }

         // Expansion also applies to a caller-supplied path, so it may contain variables such as
         // %ProgramData%.
         _FilePath = Environment.ExpandEnvironmentVariables(_FilePath);

         _FileDirPath = Path.GetDirectoryName(_FilePath);

         // The directory is created up front because _saveToFile writes its temp file there before
         // moving it into place.
         if (!Directory.Exists(_FileDirPath))
         {
            Directory.CreateDirectory(_FileDirPath);
         }
      }

      public void Write(string IQN, string UserName, string Password)
      {
         // Passing an IQN with an empty user name and an empty password is treated as a request to
         // delete that IQN's entry.
         if (IQN != null && string.IsNullOrEmpty(UserName) && string.IsNullOrEmpty(Password))
         {
            Delete(IQN);
            return;
         }

         byte[] UserNamePwdEncrypted;
         int ReturnCode = CHAPEncryptionHelper.EncryptCHAPUser(UserName, Password, out UserNamePwdEncrypted);

         if (ReturnCode != 0)
         {
            string Msg = string.Format("CHAPManager write failed with Win32 error:{0} to encrypt CHAP user name and password for IQN:{1}", ReturnCode, IQN);
            Log.Error(Msg);
            throw new NWTException(Msg);
         }

         CHAPRecord chapRecord;
         // Keys are lower-cased, so IQNs that differ only in case map to one entry; Key keeps the
         // caller's spelling.
         string hashkey = IQN.ToLower();
         chapRecord = new CHAPRecord();
         chapRecord.Key = IQN;
         chapRecord.UserNamePwdEncrypted = UserNamePwdEncrypted;
         lock (_lock)
         {
            // Reloading before the update keeps changes another process wrote since the last load,
            // which the save would otherwise overwrite.
            _loadFile(force: false);   // Load if first time or if the file was modified, add
            _Targets[hashkey] = chapRecord;     // add/update
            _saveToFile(_Targets);
         }
      }

      public void Delete(string IQN)
      {
         bool Returncode;
         lock (_lock)
         {
            _loadFile(force: false);   // Load if first time or if the file was modified, delete
            // Remove is case-insensitive through the lower-cased key. The file is only rewritten
            // when an entry was actually removed.
            Returncode = _Targets.Remove(IQN.ToLower());
            if (Returncode)
            {
               _saveToFile(_Targets);
            }
         }
      }

      public bool Read(string IQN, out string UserName, out string Password)
      {
         bool Returncode = false;
         lock (_lock)
         {
            _loadFile(force: false);   // Load if first time or if the file was modified, read
            CHAPRecord chapRecord;
            string hashkey = IQN.ToLower();
            if (_Targets.TryGetValue(hashkey, out chapRecord))
            {
               int ReturnCode = CHAPEncryptionHelper.DecryptCHAPUser(chapRecord.UserNamePwdEncrypted, out UserName, out Password);
               if (ReturnCode != 0)
               {
                  string Msg = string.Format("CHAPManager Read Decrypt failed with Win32 error:{0} to encrypt CHAP user name and password for IQN:{1}", ReturnCode, IQN);
                  Log.Error(Msg);
                  throw new NWTException(Msg);
               }

               Returncode = true;
            }
            else
            {
               // A missing IQN yields empty strings rather than null, and the method returns
               // false.
               UserName = string.Empty;
               Password = string.Empty;
            }
         }

         return Returncode;
      }

      public void Cleanup(ICollection<string> retainIQNs)
      {
         // A null or empty retain list returns without removing anything, so an empty list never
         // wipes the file.
         if (retainIQNs == null || retainIQNs.Count == 0)
         {
            // No IQN entries to check for. Simply return, nothing to do.
            return;
         }
         lock (_lock)
         {
            _loadFile(force: false);   // Load if first time or if the file was modified, cleanup
            if (_Targets.Count == 0)
            {
               return;
            }

            // Despite its name, this collects the entries that are kept, and it is what gets
            // saved.
            var IQNsToRemove = new SortedDictionary<string, CHAPRecord>();
            int numIQNsToRemove = 0;
            foreach (var entry in _Targets)
            {
               bool  retain = false;
               foreach (var iqnString in retainIQNs)
               {
                  // The comparison ignores case, matching the lower-cased keys.
                  if (string.Compare(entry.Key, iqnString, true) == 0)
                  {
                     retain = true;
                     break;
                  }
               }

               if (retain)
               {
                  IQNsToRemove.Add(entry.Key, entry.Value);
               }
               else
               {
                  numIQNsToRemove ++;
                  string dbgMsg = string.Format("IQN is no longer present. Removing IQN:{0}", entry.Key);
                  Log.Information(dbgMsg);
               }
            }

            if (numIQNsToRemove > 0)
            {
               // The file is only rewritten when at least one entry was dropped.
               _saveToFile(IQNsToRemove);
               // Reload to get values saved on disk and avoid stale status.
               _loadFile(force: true);
            }
         }
      } // Cleanup

      public string GetFilePath()
      {
         return _FilePath;
      }

      /// <summary>
      /// Returns a Dictionary mapping targets with chap enteries.
      /// </summary>
      public Dictionary<string, bool> GetTargetsWithChapEntries()
      {
         Dictionary<string, bool> targetWithChap = new Dictionary<string, bool>();
         lock (_lock)
         {
            _loadFile(force: false);
            foreach(var t in _Targets)
            {
               targetWithChap.Add(t.Key, true);
            }
         }
         return targetWithChap;
      }

      void _loadFile(bool force)
      {
         FileInfo finfo = null;
         // The timestamp check is skipped while the cache is empty, so an empty cache always
         // rereads the file.
         if (force == false && _Targets.Count != 0)
         {
            // Stat the file and return if it is not modified since last load
            finfo = FileModified(_FilePath, _lastLoadedFileInfo);
            if (finfo != null)
            {
               // Need to load file as it is modified or first time
               _lastLoadedFileInfo = finfo;
            }
            else
            {
               return;
            }
         }

         // If the file does not exist just return. Without file we don't have any CHAP information
         if (!File.Exists(_FilePath))
         {
            return;
         }

         // Collect the non-empty rows of the CSV, skipping comment lines
         List<CsvRow> commentLinesAndNonemptyRows = new List<CsvRow>();

         // Sharing ReadWrite and Delete lets another process replace the file through its move
         // while this read is open.
         var fileStream = new System.IO.FileStream(_FilePath, System.IO.FileMode.Open,System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite | System.IO.FileShare.Delete);

         using (CsvFileReader csvReader = new CsvFileReader(fileStream, Encoding.UTF8, ',')
               )
         {
            CsvRow row = new CsvRow();
            while (csvReader.ReadRow(row))
            {
               // Rows whose first cell is empty, and header or comment lines starting with '#',
               // are skipped.
               if (row[0].Length > 0 && row[0][0] != '#')
               {
                  commentLinesAndNonemptyRows.Add(row);
                  // A fresh row object is needed after each kept row because ReadRow fills the
                  // instance it is given.
                  row = new CsvRow();
               }
            }
         } // using File

         // De-dup and have the latest entry win
         _Targets.Clear();

         // Walking backwards lets the last occurrence of a duplicate IQN win; earlier duplicates
         // are ignored by TryGetValue.
         for (int row = commentLinesAndNonemptyRows.Count - 1; row >= 0; row--)
         {
            CsvRow c = commentLinesAndNonemptyRows[row];

            CHAPRecord chapRecord;
            string hashkey = c[0].ToLower();
            if (!_Targets.TryGetValue(hashkey, out chapRecord))     // add
            {
               chapRecord = new CHAPRecord();
               chapRecord.Key = c[0];
               // The blob column holds lower-case hex, two characters per byte, as written by
               // ByteArrayToString.
               chapRecord.UserNamePwdEncrypted = _hexStringToBinary(c[1]);
               _Targets.Add(hashkey, chapRecord);
            }  
         }

         // The stat is taken after reading so the next call can skip reloading an unchanged file.
         _lastLoadedFileInfo = FileModified(_FilePath, null);
      } // _loadFile



      void _saveToFile(SortedDictionary<string, CHAPRecord> targets)
      {
         // Save current CHAP information to a temp file and then move it to our intended configuration file
         string tempFilename = Path.Combine(_FileDirPath, Guid.NewGuid().ToString() + ".tmp");
         CsvFileWriter csw = new CsvFileWriter(tempFilename);
         try
         {
            CsvRow r;

            r = new CsvRow();
            r.Add("#IQN");
            r.Add("Blob");
            // The header row records the assembly version that wrote the file; the loader skips it
            // because it begins with '#'.
            r.Add("Ver=" + ProductVersion);
            csw.WriteRow(r);

            foreach (var entry in targets)
            {
               r = new CsvRow();
               r.Add(entry.Key);
               r.Add(ByteArrayToString(entry.Value.UserNamePwdEncrypted));
               csw.WriteRow(r);
            }
         }
         finally
         {
            if (csw != null)
            {
               csw.Dispose();
               csw = null;
            }
         }

         // Use the move to reduce window where a reader might see a truncated file

         // Save the existing configuration file with a PREV extension to ease support recoveries
         if (File.Exists(_FilePath))
         {
            // The previous file is kept as a .prev copy; any older .prev is deleted first because
            // File.Move will not overwrite.
            string oldConfigurartionFilePath = _FilePath + ".prev";
            if (File.Exists(oldConfigurartionFilePath))
            {
               File.Delete(oldConfigurartionFilePath);
            }
            File.Move(_FilePath, oldConfigurartionFilePath);
         }

         // Between the two moves the config path is briefly absent, and a concurrent load treats
         // that as no CHAP data.
         File.Move(tempFilename, _FilePath);

         // Update the information of last saved or loaded file
         _lastLoadedFileInfo = FileModified(_FilePath, null);
      } // saveToFile

      static string ProductVersion
      {
         get
         {
             return Assembly.GetExecutingAssembly().GetName().Version.ToString();
         }
      }

      static byte[] _hexStringToBinary(string hexstring)
      {
         // This takes every even offset and parses two hex digits from there, so "0aff" gives
         // {0x0A, 0xFF}. An odd length throws on the last substring.
         return Enumerable.Range(0, hexstring.Length)
                          .Where(x => x % 2 == 0)
                          .Select(x => Convert.ToByte(hexstring.Substring(x, 2), 16))
                          .ToArray();
      }

      static string ByteArrayToString(byte[] barray)
      {
         StringBuilder result = new StringBuilder(barray.Length * 2);

         foreach (byte b in barray)
         {
            // Each byte becomes two lower-case hex digits, with a leading zero where needed: 0x0A
            // gives "0a".
            result.AppendFormat("{0:x2}", b);
         }

         return result.ToString();
      }

      /// <summary>
      /// Returns the file info if the file has been added, removed or modified since the last processed file info was cached.
      /// Caller should cache the returned file info upon a non-null return.
      /// 
      /// Limitation: This will not detect a file overwrite where another file is written with the exact same size
      ///     and last modified timestamp in UTC.
      /// </summary>
      /// <param name="filePath"></param>
      /// <param name="finfo"></param>
      static FileInfo FileModified(string filePath, FileInfo finfo)
      {
         // Stat the input file path now: a FileInfo reads the file on first use, so a cached one would
         // otherwise report the file as it is at the comparison and never see another process's change
         var inputFInfo = new FileInfo(filePath);
         inputFInfo.Refresh();

         // If the last known file info is NULL, always return the latest file info
         if (finfo == null || !inputFInfo.Exists)
         {
            // A missing file returns its FileInfo too, so a deleted file counts as changed.
            return inputFInfo;
         }

         // Detect modification by size and timestamp
         if (inputFInfo.Length != finfo.Length || (inputFInfo.LastWriteTimeUtc != finfo.LastWriteTimeUtc))
         {
            return inputFInfo;
         }

         // Otherwise the file hasn't been modified at all
         return null;
      }

   }  // class CHAPManager

   /// <summary>
   /// Holds one IQN and its encrypted user name and password blob; the hash key is kept separately
   /// in the dictionary.
   /// </summary>
   class CHAPRecord
   {
      string _Key;
      byte[] _UserNamePwdEncrypted;

      public string Key
      {
         get { return _Key; }
         set { _Key = value; }
      }

      public byte[] UserNamePwdEncrypted
      {
         get { return _UserNamePwdEncrypted; }
         set { _UserNamePwdEncrypted = value; }
      }

      public bool isEmpty()
      {
         return string.IsNullOrEmpty(_Key) || _UserNamePwdEncrypted == null || _UserNamePwdEncrypted.Length == 0;
      }
   } // CHAPRecord class
} // namespace
