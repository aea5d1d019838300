/*
 * Delivers a finished ZIP file either to an FTP server or into a directory. Both methods print
 * progress and outcome to the console and pass any caught exception to the
 * DiagnosticConfiguration's AppendError. Exceptions inside the transfer code are caught, so the
 * bool result is the only signal the caller gets.
 */
using System;
using System.IO;
using System.Net;

namespace FenneTix
{
	/// <summary>
	/// Upload logic to the support FTP site.
	/// </summary>
	public class FTPHelper
	{
		public static bool FTPUpload(DiagnosticConfiguration diagnosticConfiguration, string server, string targetFolder
			, string filePath, string username, string password, bool isActive)
		{
			bool isOk = false;

			try
			{
				FileInfo fileInfo = new FileInfo(filePath);
				Console.WriteLine("Uploading ZIP file:'{0}' with size:{1}KB to:{2} ...", filePath, fileInfo.Length / 1024
					, server);
				// The target is the server, folder and the file's own name joined with slashes
				// after the ftp scheme.
				string ftpPath = string.Format("ftp://{0}/{1}/{2}", server, targetFolder, fileInfo.Name);
				FtpWebRequest ftpRequest = (FtpWebRequest)FtpWebRequest.Create(ftpPath);
				ftpRequest.Credentials = new NetworkCredential(username, password);
				ftpRequest.Method = WebRequestMethods.Ftp.UploadFile;
				ftpRequest.UseBinary = true;
				ftpRequest.KeepAlive = false;
				// isActive turns on active-mode FTP; otherwise passive mode is used and the client
				// opens the data connection.
				ftpRequest.UsePassive = !isActive;
				using (BinaryWriter wr = new BinaryWriter(ftpRequest.GetRequestStream()))
				{
					using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					{
						using (BufferedStream bufferedStream = new BufferedStream(fileStream))
						{
							int bytesRead = 0;
							long totalBytes = 0;
							// The file is sent in chunks of up to 256 KB; a 600 KB file is read as
							// 256, 256 and 88 KB, and progress shows 256, 512 then 600 KB.
							byte[] buffer = new byte[256 * 1024]; // 256KB buffer

							while ((bytesRead = bufferedStream.Read(buffer, 0, buffer.Length)) > 0)
							{
								wr.Write(buffer, 0, bytesRead);
								totalBytes += bytesRead;

								// The leading carriage return moves the cursor to the start of the
								// line, so each update overwrites the previous one.
								Console.Write("\rUploaded [{0} KB/{1} KB]...", totalBytes / 1024, fileInfo.Length / 1024);
								Console.Write("\rUploaded [{0} KB/{1} KB]...", totalBytes / 1024, fileInfo.Length / 1024);
							}
							wr.Flush();
							Console.WriteLine();
						}
					}
				}

				// Reached only after the writer and both streams are disposed without an
				// exception.
				isOk = true;
				Console.WriteLine("Successfully Uploaded ZIP file:{0}", fileInfo.Name);
			}
			catch (Exception ex)
			{
				Console.WriteLine("Could not upload the file:'" + filePath + "' to host:" + server +
					"\nIf you have Windows firewall or proxy, it needs to allow outbound FTP traffic for upload to work." +
					"\nError:" + ex.Message + "\nPlease refer to Vendor KB article KB-000048 or contact Vendor Support.");

				diagnosticConfiguration.AppendError(ex);
			}
			return isOk;
		}

		public static bool CopyFile(DiagnosticConfiguration diagnosticConfiguration, string sourceFile
			, string destinationDir
			, string destinationSubDir
			)
		{
			bool isOk = false;

			try
			{
				if (!Directory.Exists(destinationDir))
				{
					Console.WriteLine("Directory does not exist:{0} ...", destinationDir);
					// A missing destination returns false without calling AppendError, unlike the
					// failures caught below.
					return false;
				}
				string outputSubdirPath = System.IO.Path.Combine(destinationDir, destinationSubDir);
				if (!Directory.Exists(outputSubdirPath))
				{
					Directory.CreateDirectory(outputSubdirPath);
				}

				FileInfo fileInfo = new FileInfo(sourceFile);
				Console.WriteLine("Copying ZIP file:'{0}' with size:{1}KB to:{2} ...", sourceFile, fileInfo.Length / 1024, outputSubdirPath);
				string filepath = System.IO.Path.Combine(outputSubdirPath, fileInfo.Name);
				// An existing file with the same name in the subdirectory is overwritten.
				File.Copy(sourceFile, filepath, true);

				isOk = true;
				Console.WriteLine("Successfully Copied ZIP file:{0}", fileInfo.Name);

			}
			catch (Exception ex)
			{
				Console.WriteLine("Could not copy the file:'" + sourceFile + "' to directory:" + destinationDir +
					"\nError:" + ex.Message);

				diagnosticConfiguration.AppendError(ex);
			}
			return isOk;
		}
	}
}
