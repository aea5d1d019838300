/*
 * Holds the state of one diagnostic collection run: an output folder, an error and an info log
 * inside it, settings taken from an app-settings collection, and a growing list of file paths to
 * package. The collecting methods keep only files written within CollectDays days unless forced,
 * so UpdateConfigFromAppSettings needs to run first; while CollectDays is still 0 the cutoff is
 * the current moment. Outside the constructors, failures are recorded through AppendError and
 * AppendInfo rather than thrown. Install and log directories are resolved from the registry with
 * fallbacks and cached per instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;

namespace FenneTix
{
	/// <summary>
	/// Holds the diagnostic collection settings, the output directory and the error and info logs.
	/// </summary>
	public class DiagnosticConfiguration
	{
		#region "Private Class Properties"
		/// <summary>
		/// Cached result of GetLogDirPath: null means not looked up yet, while an empty string is a
		/// cached failure.
		/// </summary>
		string _LogDirPath;
		/// <summary>
		/// Same caching rule, used by GetInstallDirRoot.
		/// </summary>
		String _InstallRootDir;
		/// <summary>
		/// Guards only _errorText; the log writers are used outside this lock.
		/// </summary>
		private object _lock = new object();
		private StringBuilder _errorText = new StringBuilder();
		/// <summary>
		/// Paths gathered for packaging; nothing removes duplicates, and GetAddedFilesToPackage
		/// hands out this same list.
		/// </summary>
		private List<string> _AddFilesToPackageList = new List<string>();
		/// <summary>
		/// Null before a constructor opens it and after Close; AppendError and AppendInfo test for
		/// null, so the text side keeps working.
		/// </summary>
		private StreamWriter _supportErrorFileStream;
		private StreamWriter _supportInfoFileStream;
		#endregion

		public DiagnosticConfiguration(string filenamePrefix)
		{
			try
			{
				FilenamePrefix = filenamePrefix;
				// Major version 6 and later take GetTempPath directly; older systems read TEMP and
				// fall back to GetTempPath when it is unset or empty.
				if (System.Environment.OSVersion.Version.Major >= 6)
				{
					SourceDirectoryName = System.IO.Path.GetTempPath();
				}
				else
				{
					string Programtemp = System.Environment.GetEnvironmentVariable("TEMP");
					if (String.IsNullOrEmpty(Programtemp))
					{
						Programtemp = System.IO.Path.GetTempPath();
					}
					SourceDirectoryName = Programtemp;
				}

				// Create temp folder for us
				SourceDirectoryName = System.IO.Path.Combine(SourceDirectoryName, FilenamePrefix + DateTime.Now.ToString("yyyyMMddhhmmss"));

				// The folder name is the prefix plus yyyyMMddhhmmss with a 12-hour hour, so runs
				// at 02:30:15 and 14:30:15 on one day share a folder, and an existing folder is
				// reused.
				if (!Directory.Exists(SourceDirectoryName))
				{
					Directory.CreateDirectory(SourceDirectoryName);
				}
				// File.CreateText truncates an existing file, so a reused folder loses its earlier
				// log content.
				_supportErrorFileStream = File.CreateText(System.IO.Path.Combine(SourceDirectoryName, ConfigurationSupport._supportErrorFilename));
				_supportInfoFileStream = File.CreateText(System.IO.Path.Combine(SourceDirectoryName, ConfigurationSupport._supportInfoFilename));

			}
			catch (Exception e)
			{
				// A failure before the streams open is recorded only in _errorText; the rethrow
				// still hands it to the caller.
				AppendError(e);
				throw;
			}

		}
		/// <summary>
		/// Uses the given directory as the output folder; FilenamePrefix stays null on this path.
		/// </summary>
		public DiagnosticConfiguration(string HostLogDirPath, string ZipFileName)
		{
			try
			{
				SourceDirectoryName = HostLogDirPath;
				if (!Directory.Exists(SourceDirectoryName))
				{
					Directory.CreateDirectory(SourceDirectoryName);
				}
				_supportErrorFileStream = File.CreateText(System.IO.Path.Combine(SourceDirectoryName, ConfigurationSupport._supportErrorFilename));
				_supportInfoFileStream = File.CreateText(System.IO.Path.Combine(SourceDirectoryName, ConfigurationSupport._supportInfoFilename));

			}
			catch (Exception e)
			{
				AppendError(e);
				throw;
			}

		}
		#region "Directories"
		/// <summary>
		/// File name prefix for all files.
		/// </summary>
		public string FilenamePrefix { get;private set; }

		/// <summary>
		/// Directory path where the collected files are written.
		/// </summary>
		public string SourceDirectoryName { get; set; }

		/// <summary>
		/// This is the registry export directory.
		/// </summary>
		public string SourceRegistryDirectoryName { get;private set; }

		/// <summary>
		/// Configuration keyvalue pairs for diagnostic
		/// </summary>
		public NameValueCollection AppSettings { get; set; }

    public ZalleTor.NimbleConfiguration NimbleConfiguration { get; private set; }

		#endregion

		#region "Support Functions"
		public void ClearError()
		{
			lock (_lock)
			{
				// Setting Length to 0 empties the builder but keeps its buffer.
				_errorText.Length = 0;
			}
		}

		public string ErrorText
		{
			get
			{
				string str;

				// Thread safety...
				lock (_lock)
				{
					// Copying inside the lock gives a consistent snapshot while other threads
					// append.
					str = _errorText.ToString();
				}

				return str;
			}
		}

		public bool IsError
		{
			get
			{
				bool error;

				// Thread safety...
				lock (_lock)
				{
					error = _errorText.Length > 0;
				}
				return error;
			}
		}

		/// <summary>
		/// Append error to both the _supportErrorFileStream and the StringBuilder for subsequent printing.
		/// </summary>
		/// <param name="ex"></param>
		public void AppendError(Exception ex)
		{
			AppendError(ex.ToString());
		}
		public void AppendError(string ex)
		{
			// Log _supportErrorFilename
			if (this._supportErrorFileStream != null)
			{
				// The file line is written and flushed first, outside _lock; only the append to
				// _errorText is locked.
				this._supportErrorFileStream.WriteLine(DateTime.Now + ":" + ex.ToString());
				this._supportErrorFileStream.Flush();
			}

			// Thread safety...
			lock (_lock)
			{
				_errorText.AppendLine(ex);
			}
		}

		public void AppendInfo(string message)
		{
			// Log _supportInfoFilename
			if (this._supportInfoFileStream != null)
			{
				// Each line is flushed at once, so the info log on disk is current after every
				// call.
				this._supportInfoFileStream.WriteLine(DateTime.Now + ":" + message);
				this._supportInfoFileStream.Flush();
			}
		}

		public void Close()
		{
			// close error file stream
			if (this._supportErrorFileStream != null)
			{
				this._supportErrorFileStream.Close();
				this._supportErrorFileStream = null;
			}

			// close info file stream
			if (this._supportInfoFileStream != null)
			{
				this._supportInfoFileStream.Close();
				this._supportInfoFileStream = null;
			}
			// ClearError also discards the collected text, so ErrorText needs to be read before
			// Close.
			ClearError();
		}

		public static bool ParseBoolValue(string val)
		{
			// The compare is case-sensitive after trimming: " Yes " gives true, while "yes",
			// "TRUE" and any other text give false.
			val = val.Trim();
			if (!String.IsNullOrEmpty(val))
			{
				if (String.Compare(val, "1", false) == 0 || string.Compare(val, "True", false) == 0 || string.Compare(val, "Yes", false) == 0)
				{
					return true;
				}
			}
			return false;
		}

		#endregion

		#region "Properties to be initialize with values from the diagnostic configuration, some from registry settings, some from app.config"

		public bool IncludeSystemInfo { get; set; }
		public bool IncludePerformanceInfo { get; set; }
		/// <summary>
		/// Age window in days; files count when written at or after now minus CollectDays * 24
		/// hours.
		/// </summary>
		public int CollectDays { get; set; }
		public string NimbleFTPSite { get; set; }
		public string NimbleFTPFolder { get; set; }
		public string NimbleFTPUser { get; set; }
		public string NimbleFTPPassword { get; set; }
		public string NimbleCaseNumber { get; set; }
		public string NimbleSupportEmail { get; set; }
		public string DestinationZipFilePath { get; set; }
		public bool? UploadFileToNimbleFTP { get; set; }
		public int IncludeKernelDumpFileMaxSizeMB { get; set; }
		public string UploadToCustomDir { get; set; }
		// Running MPCLAIM can stall the connection to the array for upto 2 minutes, use with caution.
		public bool? RunMPCLAIM { get; set; }
		public int TypePerfSampleIntervalSec { get; set; }
		public int TypePerfSampleCount { get; set; }
		public int MaxExecutableWaitTimeMinutes { get; set; }

		#endregion
		/// <summary>
		/// Replace illegal characters in log file with '-'
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static string stripInvalidFileNameChars(string fileName)
		{
			// Each character other than a letter, digit, '-', '_' or '.' becomes '-', and the
			// length is kept, so "SQL Server:log" becomes "SQL-Server-log".
			char[] fileNameArray = fileName.ToCharArray();
			for (int i = 0; i < fileNameArray.Length; ++i)
			{
				if (!Char.IsLetterOrDigit(fileNameArray[i]) && fileNameArray[i] != '-' && fileNameArray[i] != '_' && fileNameArray[i] != '.')
				{
					fileNameArray[i] = '-';
				}
			}
			return new string(fileNameArray);
		}

		/// <param name="baseName"></param>
		/// <param name="rotate">This will always return a new non existing file if set to true</param>
		/// <param name="subDirName">This will use a sub dir in the main sub dir</param>
		/// <returns></returns>
		public string[] assembleOutFilePaths(string baseName, bool rotate = true, string subDirName = null)
		{
			// Remove any directory path
			int desc = baseName.LastIndexOf("\\");
			// The path is cut only at a backslash after position 0: "C:\Tools\run me.exe" becomes
			// "run me.exe", then "run-me.exe.log" and "run-me.exe-err.log" below.
			if (desc > 0 && baseName.Length > desc)
			{
				baseName = baseName.Substring(desc + 1, baseName.Length - (desc + 1));
				baseName = baseName.Trim();
			}

			// Assemble file names
			string name = stripInvalidFileNameChars(baseName);
			string logName = name + ".log";
			string errName = name + "-err.log";

			// Create subfolder if has been supplied
			string targetOutputDir = SourceDirectoryName;
			if (!string.IsNullOrEmpty(subDirName))
			{
				targetOutputDir = System.IO.Path.Combine(SourceDirectoryName, subDirName);
			}

			// Create folder if doesn't exist
			if (!Directory.Exists(targetOutputDir))
			{
				// Creates the optional subfolder, or the output folder itself if it has been
				// removed.
				Directory.CreateDirectory(targetOutputDir);
			}

			// Assemble outfile paths
			var outFilePath = System.IO.Path.Combine(targetOutputDir, logName);
			var outErrFilePath = System.IO.Path.Combine(targetOutputDir, errName);

			// Rotate new out file paths if requested
			if (rotate)
			{
				// Only the .log path is tested. When x.log exists the pair becomes x-1.log and
				// x-1-err.log, then x-2, and so on until a free .log name turns up; the -err name
				// is never checked.
				for (int i = 1; i < int.MaxValue; ++i)
				{
					if (!File.Exists(outFilePath))
					{
						break;
					}
					logName = name + "-" + i + ".log";
					errName = name + "-" + i + "-err.log";
					outFilePath = System.IO.Path.Combine(targetOutputDir, logName);
					outErrFilePath = System.IO.Path.Combine(targetOutputDir, errName);
				}
			}
			// Index 0 is the output log path and index 1 the error log path.
			return new string[] { outFilePath, outErrFilePath };
		}

		/// <summary>
		/// Expand the output dir path and also replace any registered install path.
		/// </summary>
		/// <param name="str">Path string that may contain ##NimbleInstallDir## or ##OutputDirPath##</param>
		/// <returns></returns>
		/// <remarks>This prevent the need for hard coding any directory structures so that we can get info
		/// from a dir where the services has been installed to.</remarks>
		public string ExpandDirPath(string str)
		{

			// ##OutputDirPath## is replaced first; when no install root is found,
			// ##NimbleInstallDir## becomes an empty string.
			string expStr = str.Replace("##OutputDirPath##", SourceDirectoryName);
			expStr = expStr.Replace("##NimbleInstallDir##", GetInstallDirRoot());
			return expStr;
		}

		public static string QuotePath(string path)
		{
			// Only a non-empty path that contains a space and does not start with a quote is
			// wrapped: C:\Program Files\x gains quotes, while C:\x comes back unchanged.
			if (!string.IsNullOrEmpty(path))
				if (path.Contains(" "))
					if (path[0] != '"')
					{
						return "\"" + path + "\"";
					}
			return path;
		}
		public bool CheckAndAddKernelMemoryDump()
		{
			bool found = false;
			try
			{
				using (Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine)
				{
					using (Microsoft.Win32.RegistryKey subkey = localKey.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\CrashControl"))
					{
						if (subkey != null)
						{
							// DumpFile can hold environment variables, which are expanded before
							// the existence check.
							string DumpFilePath = (String)subkey.GetValue("DumpFile");
							if (!String.IsNullOrEmpty(DumpFilePath))
							{
								string dumpFilePath = Environment.ExpandEnvironmentVariables(DumpFilePath);
								if (File.Exists(dumpFilePath))
								{
									FileInfo kernelDumpFileInfo = new FileInfo(dumpFilePath);
									DateTime lastWriteTimeKernelDumpFile = File.GetLastWriteTime(kernelDumpFileInfo.FullName);
									// The cutoff is CollectDays * 24 hours before now; with 5
									// days, a dump written 6 days ago is skipped without an info
									// line.
									DateTime filterDate = DateTime.Now.Subtract(new TimeSpan(CollectDays * 24, 0, 0));
									if (DateTime.Compare(lastWriteTimeKernelDumpFile, filterDate) >= 0)
									{
										// Size is taken in whole megabytes by integer division, so
										// a 2024.9 MB file counts as 2024 and passes a limit of
										// 2024.
										if ((kernelDumpFileInfo.Length / (1024 * 1024)) <= IncludeKernelDumpFileMaxSizeMB)
										{
											_AddFilesToPackageList.Add(dumpFilePath);
											// found tracks only the main dump; the minidumps added
											// below never set it.
											found = true;
										}
										else
										{
											AppendInfo("Excluding kernel dump file:'" + dumpFilePath + "' due it its size being above MB:" + IncludeKernelDumpFileMaxSizeMB);
										}
									}
								}
								else
								{
									AppendInfo("No kernel dump file found:" + dumpFilePath);
								}

							}

							// Important to capture Mini dumps too
							string minidumpDirPath = (String)subkey.GetValue("MinidumpDir");
							if (!String.IsNullOrEmpty(minidumpDirPath))
							{
								string dumpFilePath = Environment.ExpandEnvironmentVariables(minidumpDirPath);
								if (Directory.Exists(dumpFilePath))
								{
									// Minidumps come from the top level of the folder only, with
									// the CollectDays filter applied.
									List<string> fileList = GetFilteredFilesFromDirectory(dumpFilePath, "*.*", false, false);
									_AddFilesToPackageList.AddRange(fileList);
									AppendInfo("Added " + fileList.Count + " kernel mini dump directory from:" + dumpFilePath);
								}
								else
								{
									AppendInfo("No kernel mini dump directory found:" + dumpFilePath);
								}
							}
						}
					}

				}
			}
			catch (Exception ex)
			{
				// Any registry or file error ends the method here, and found keeps the value it
				// had reached.
				AppendError("Error CheckAndAddKernelMemoryDump");
				AppendError(ex);
			}
			return found;
		}
		public List<string> AddFileToPackage(string filePath, bool force = false)
		{
			List<string> fileList = new List<string>();
			try
			{
				// The file-name part is passed to GetFiles as a search pattern, so it can be a
				// wildcard such as *.log; force skips the age filter.
				string eFilePath = Environment.ExpandEnvironmentVariables(filePath);
				var dir = Path.GetDirectoryName(eFilePath);
				if (Directory.Exists(dir))
				{
					fileList = GetFilteredFilesFromDirectory(dir, Path.GetFileName(eFilePath), false, force);
					_AddFilesToPackageList.AddRange(fileList);
				}
				else
				{
					AppendInfo("Skipping. Directory:'" + dir + "' does not exist for file path:" + filePath);
				}
			}
			catch (Exception ex)
			{
				AppendError("Error AddFileToPackage:" + filePath);
				AppendError(ex);
			}
			// Holds only the paths added by this call, and stays empty when an exception comes
			// before the search.
			return fileList;
		}
		public List<string> GetAddedFilesToPackage()
		{
			// The caller gets the internal list itself, so changing it changes what is packaged.
			return _AddFilesToPackageList;
		}
		public List<string> GetFilteredFilesFromDirectory(string dirPath, string pattern, bool recurse, bool force)
		{
			var fileList = new List<string>();
			// Expanding here lets callers pass paths such as %windir%\Minidump.
			dirPath = Environment.ExpandEnvironmentVariables(dirPath);
			DirectoryInfo downloadsDirectory = new DirectoryInfo(dirPath);
			WalkDirectoryTree(downloadsDirectory, pattern, recurse, force, fileList);
			return fileList;
		}

		/// <summary>
		/// Recursively walk dir
		/// </summary>
		/// <param name="root"></param>
		void WalkDirectoryTree(DirectoryInfo root, string pattern, bool recurse, bool force, List<string> outList)
		{
			System.IO.FileInfo[] files = null;

			// First, process all the files directly under this folder
			try
			{
				// A listing failure is logged and the walk goes on, so one unreadable folder does
				// not stop the rest.
				files = root.GetFiles(pattern);
			}
			// This is thrown if even one of the files requires permissions greater
			// than the application provides.
			catch (UnauthorizedAccessException e)
			{
				AppendError("Error GetFiles in Directory:" + root.FullName);
				AppendError(e);
			}
			catch (DirectoryNotFoundException e)
			{
				AppendError("Error GetFiles Directory:" + root.FullName);
				AppendError(e);
			}
			catch (Exception e)
			{
				AppendError("Error GetFiles Directory:" + root.FullName);
				AppendError(e);
			}

			// Filter by last write time within the collect days
			if (files != null)
			{
				foreach (System.IO.FileInfo fi in files)
				{
					if (force)
					{
						outList.Add(fi.FullName);
					}
					else
					{
						var lastWriteTime = File.GetLastWriteTime(fi.FullName);
						// Same rule as the kernel dump: a file is kept when its last write time is
						// at or after now minus CollectDays days.
						DateTime filterDate = DateTime.Now.Subtract(new TimeSpan(CollectDays * 24, 0, 0));
						if (DateTime.Compare(lastWriteTime, filterDate) >= 0)
						{
							outList.Add(fi.FullName);
						}
					}
				}
			}

			// Now find all the subdirectories under this directory.
			if (recurse)
			{
				DirectoryInfo[] subDirs = null;
				try
				{
					subDirs = root.GetDirectories();
				}
				catch (UnauthorizedAccessException e)
				{
					AppendError("Error GetDirectories in Directory:" + root.FullName);
					AppendError(e);
				}
				catch (DirectoryNotFoundException e)
				{
					AppendError("Error GetDirectories Directory:" + root.FullName);
					AppendError(e);
				}
				catch (Exception e)
				{
					AppendError("Error GetDirectories Directory:" + root.FullName);
					AppendError(e);
				}

				if (subDirs != null)
				{
					// Depth-first: each subdirectory's files follow its parent's in outList.
					foreach (DirectoryInfo dirInfo in subDirs)
					{
						// Resursive call for each subdirectory.
						WalkDirectoryTree(dirInfo, pattern, recurse, force, outList);
					}
				}
			}
		}
		/// <summary>
		/// FenneTixExeName is computed once when the type initializes, so assigning
		/// FenneTixExePrefix later does not change it.
		/// </summary>
		public static String FenneTixExePrefix = "FenneTix";
		public static String FenneTixExeName = FenneTixExePrefix + ".exe";

		public void UpdateConfigFromAppSettings(NameValueCollection appSettings)
		{
			this.AppSettings = appSettings;

			string def_collectDays = "5";
			string def_ftp_ftpSite = "ftp.vendor.example";
			string def_ftp_ftpFolder = "upload";
			string def_nimbleSupportEmail = "support@vendor.example";
			string def_ftp_ftpUser = "anonymous";
			string def_ftp_ftpPassword = "nwtlogupload@vendor.example";

			string def_IncludeKernelDumpFileMaxSizeMB = "2024";

			// A missing key falls back to the local default; a present but non-numeric value makes
			// int.Parse throw FormatException, and the update stops partway.
			this.CollectDays = int.Parse(appSettings["CollectDays"] != null ? appSettings["CollectDays"] : def_collectDays);
			this.NimbleFTPSite = @appSettings["NimbleFTPSite"] != null ? appSettings["NimbleFTPSite"] : def_ftp_ftpSite;
			this.NimbleFTPFolder = @appSettings["NimbleFTPFolder"] != null ? appSettings["NimbleFTPFolder"] : def_ftp_ftpFolder;
			this.NimbleSupportEmail = @appSettings["NimbleSupportEmail"] != null ? appSettings["NimbleSupportEmail"] : def_nimbleSupportEmail;
			this.NimbleFTPUser =
				@appSettings["NimbleFTPUser"] != null ? appSettings["NimbleFTPUser"] : def_ftp_ftpUser;
			this.NimbleFTPPassword =
				@appSettings["NimbleFTPPassword"] != null ? appSettings["NimbleFTPPassword"] : def_ftp_ftpPassword;
			// A UploadToCustomDir value assigned before this call wins over the app setting.
			if (string.IsNullOrEmpty(this.UploadToCustomDir))
			{
				this.UploadToCustomDir = !String.IsNullOrEmpty(appSettings["UploadToCustomDir"]) ? @appSettings["UploadToCustomDir"] : String.Empty;
			}
			this.IncludeKernelDumpFileMaxSizeMB = int.Parse(appSettings["IncludeKernelDumpFileMaxSizeMB"] != null ? appSettings["IncludeKernelDumpFileMaxSizeMB"] : def_IncludeKernelDumpFileMaxSizeMB);

			string Def_TypePerfSampleIntervalSec = "30";
			string Def_TypePerfSampleCount = "10";
			this.TypePerfSampleIntervalSec = int.Parse(appSettings["TypePerfSampleIntervalSec"] != null
				? appSettings["TypePerfSampleIntervalSec"]
				: Def_TypePerfSampleIntervalSec);
			this.TypePerfSampleCount = int.Parse(appSettings["TypePerfSampleCount"] != null
				? appSettings["TypePerfSampleCount"]
				: Def_TypePerfSampleCount);
			// Zero or negative values fall back to the defaults, so a TypePerfSampleCount of "-1"
			// becomes 10; CollectDays and IncludeKernelDumpFileMaxSizeMB get no such check.
			if (this.TypePerfSampleIntervalSec <= 0)
			{
				this.TypePerfSampleIntervalSec = int.Parse(Def_TypePerfSampleIntervalSec);
			}
			if (this.TypePerfSampleCount <= 0)
			{
				this.TypePerfSampleCount = int.Parse(Def_TypePerfSampleCount);
			}

			// Executable wait time
			string Def_MaxExecutableWaitTimeMinutes = "5";
			MaxExecutableWaitTimeMinutes = int.Parse(appSettings["MaxExecutableWaitTimeMinutes"] != null
				? appSettings["MaxExecutableWaitTimeMinutes"]
				: Def_MaxExecutableWaitTimeMinutes);
			if (MaxExecutableWaitTimeMinutes <= 0)
			{
				this.MaxExecutableWaitTimeMinutes = int.Parse(Def_MaxExecutableWaitTimeMinutes);
			}
		}

		public void CleanupSourceDirectory()
		{
			try
			{
				string tempDestinationFileDir = this.SourceDirectoryName;
				if (Directory.Exists(tempDestinationFileDir))
				{
					// Deletes the whole output folder, logs included, and ignores failures; the
					// open log writers hold their files, so Close is needed first for those to go.
					Directory.Delete(tempDestinationFileDir, true);
				}
			}
			catch { }
		}
		public void AppendTimingInfo(string methodName, DateTime start)
		{
			DateTime end = DateTime.Now;
			var ts = end - start;
			// A start 1.5 seconds ago logs "name: 1,500.00 ms", with separators set by the current
			// culture.
			AppendInfo(string.Format("{0}: {1:N} ms", methodName, ts.TotalMilliseconds));
		}
		public void CreateRegistryExportSubDir()
		{
			try
			{
				// The property is set before the directory is created, so it holds the path even
				// when creation fails and only the error is logged.
				this.SourceRegistryDirectoryName = System.IO.Path.Combine(this.SourceDirectoryName, "Registry");
				if (!Directory.Exists(this.SourceRegistryDirectoryName))
				{
					Directory.CreateDirectory(this.SourceRegistryDirectoryName);
				}
			}
			catch (Exception ex)
			{
				AppendError(ex);
			}
		}

		/// <summary>
		/// Try get the installation dir path from registry, otherwise default to
		/// the normal %PROGRAMFILES% location.
		/// </summary>
		/// <returns></returns>
		public string GetInstallDirRoot()
		{
			// Any earlier result, including an empty string, is reused, so the registry and disk
			// are consulted once per instance.
			if (_InstallRootDir != null)
			{
				return _InstallRootDir;
			}

			try
			{
				string configRegistryKeyString = "SOFTWARE\\\\PelreRix\\\\Configuration";
				string pathKeyName = "PATH";

				using (Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine)
				{
					using (Microsoft.Win32.RegistryKey subkey = localKey.OpenSubKey(configRegistryKeyString))
					{
						if (subkey != null)
						{
							_InstallRootDir = (string)subkey.GetValue(pathKeyName);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// The registry value is used only if it names an existing directory; otherwise the
			// PelreRix folder under %ProgramFiles% is tried, and if that is missing too the result
			// is empty.
			if (!string.IsNullOrEmpty(_InstallRootDir) && Directory.Exists(_InstallRootDir))
			{
				return _InstallRootDir;
			}
			_InstallRootDir = Environment.ExpandEnvironmentVariables("%ProgramFiles%\\PelreRix");
			if (Directory.Exists(_InstallRootDir))
			{
				return _InstallRootDir;
			}
			_InstallRootDir = string.Empty;
			return _InstallRootDir;
		}
		public string GetLogDirPath()
		{
			if (_LogDirPath != null)
			{
				return _LogDirPath;
			}

			// Primary attempt => Get actual registry dir path
			string configRegistryKeyString = "SOFTWARE\\\\PelreRix\\\\Configuration";
			string subkeyLogsString = "Logs";

			try
			{
				using (Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine)
				{
					using (Microsoft.Win32.RegistryKey subkey = localKey.OpenSubKey(configRegistryKeyString))
					{
						if (subkey != null)
						{
							_LogDirPath = (string)subkey.GetValue(subkeyLogsString);
						}
					}
				}
			}
			catch (Exception)
			{
			}
			// Three candidates in order: the registry Logs value, %ProgramData%\PelreRix\Logs,
			// then Logs under the install root; the first that exists wins.
			if (!string.IsNullOrEmpty(_LogDirPath) && Directory.Exists(_LogDirPath))
			{
				return _LogDirPath;
			}
			_LogDirPath = Environment.ExpandEnvironmentVariables(@"%ProgramData%\PelreRix\Logs");
			if (Directory.Exists(_LogDirPath))
			{
				return _LogDirPath;
			}
			// With an empty install root, Combine yields the relative path "Logs", resolved
			// against the current directory.
			_LogDirPath = System.IO.Path.Combine(GetInstallDirRoot(), subkeyLogsString);
			if (Directory.Exists(_LogDirPath))
			{
				return _LogDirPath;
			}
			_LogDirPath = string.Empty;
			return _LogDirPath;
		}
		public void AddMSSQLLogDirPaths()
		{
			var pathsMSSQLServerLogDirs = GetMSSQLLogDirPaths();
			foreach (var path in pathsMSSQLServerLogDirs)
			{
				// Adds only ERROR*.* files at the top of each folder that fall inside the
				// CollectDays window.
				List<string> fileList = GetFilteredFilesFromDirectory(path, "ERROR*.*", false, false);
				_AddFilesToPackageList.AddRange(fileList);
			}
		}
		public List<string> GetMSSQLLogDirPaths()
		{
			List<string> pathsMSSQLServerLogDirs = new List<string>();

			string subkeyMicrosoftSQLServerString = "SOFTWARE\\Microsoft\\Microsoft SQL Server";
			try
			{
				using (Microsoft.Win32.RegistryKey localKey = Microsoft.Win32.Registry.LocalMachine)
				{
					using (Microsoft.Win32.RegistryKey subkeyMicrosoftSQLServer = localKey.OpenSubKey(subkeyMicrosoftSQLServerString))
					{
						if (subkeyMicrosoftSQLServer == null)
						{
							AppendInfo("No MSSQL Server installation detected on this machine");
						}
						else
						{
							string instanceNameSubkeySqlString = @"Instance Names\SQL";
							using (Microsoft.Win32.RegistryKey subkeySqlInstanceName = subkeyMicrosoftSQLServer.OpenSubKey(instanceNameSubkeySqlString))
							{
								if (subkeySqlInstanceName != null)
								{
									// Each value under Instance Names\SQL holds one instance's
									// registry name, which builds that instance's Parameters key
									// path.
									string[] propertyKeyNames = subkeySqlInstanceName.GetValueNames();
									foreach (string propertyKeyName in propertyKeyNames)
									{
										string instanceName = (string)subkeySqlInstanceName.GetValue(propertyKeyName);
										string instanceNameParametersKeyName = subkeyMicrosoftSQLServerString + "\\" + instanceName + @"\MSSQLServer\Parameters";
										var paramSubkey = localKey.OpenSubKey(instanceNameParametersKeyName);
										try
										{
											if (paramSubkey != null)
											{
												string[] names = paramSubkey.GetValueNames();
												foreach (string name in names)
												{
													object value = paramSubkey.GetValue(name);
													// Only string values are examined; a startup
													// parameter that starts with -e names the error log
													// file.
													if (value.GetType() == typeof(string))
													{
														var valueStr = (string)value;
														valueStr = valueStr.Trim();
														if (valueStr.StartsWith("-e"))
														{
															// "-eC:\SQL\Log\ERRORLOG" becomes
															// "c:\sql\log\errorlog" and then the directory
															// "c:\sql\log"; lowercasing plus the
															// case-insensitive compare below keeps each folder
															// once.
															var logPathStr = valueStr.Substring(2).ToLower();
															logPathStr = new FileInfo(logPathStr).DirectoryName;
															if (Directory.Exists(logPathStr))
															{
																bool excludePath = false;
																foreach (var path in pathsMSSQLServerLogDirs)
																{
																	if (string.Compare(path, logPathStr, true) == 0)
																	{
																		excludePath = true;
																		break;
																	}
																}
																if (!excludePath)
																{
																	pathsMSSQLServerLogDirs.Add(logPathStr);
																}
															}
														}
													}
												}
											}
										}
										finally
										{
											// This key is opened without a using block, so it is
											// disposed here after each instance.
											if (paramSubkey != null)
											{
												paramSubkey.Dispose();
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception ends the scan, but directories found before it are still returned.
				AppendError(ex);
			}
			return pathsMSSQLServerLogDirs;
		}
	}
}
