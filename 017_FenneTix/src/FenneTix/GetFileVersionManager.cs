/*
 * Writes the version details of one file as a line appended to the shared FileVersion output, or
 * appends an error line naming the file to the error file. Environment variables in the path are
 * expanded before the version lookup.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Security.Principal;
using System.Security;
using System.Diagnostics;

namespace FenneTix
{
/**
 * Append the version information of a file to the output file
 */
public class GetFileVersionManager
{

      public static void Create(DiagnosticConfiguration diagnosticConfiguration,string  Parameter)
      {
             
            Parameter = diagnosticConfiguration.ExpandDirPath(Parameter);

            // Element 0 receives version lines and element 1 receives error lines.
            string[] outFilePaths = diagnosticConfiguration.assembleOutFilePaths("FileVersion", false, null);
            string filePath = Parameter.Trim();

            try
            {                                     
                filePath = System.Environment.ExpandEnvironmentVariables(filePath);
                System.Diagnostics.FileVersionInfo versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(filePath);
                
                File.AppendAllText(outFilePaths[0], FormatVersion(versionInfo) + "\r\n");


            }
            catch(System.IO.FileNotFoundException)
            {
                 // A missing file gets its own message; any other failure records the exception
                 // text.
                 File.AppendAllText(outFilePaths[1], "Error getting file version:" + filePath + ". File Not found\r\n");
            }
            catch(System.Exception exp)
            {
                 File.AppendAllText(outFilePaths[1], "Error getting file version:" + filePath + ". Error:" + exp.Message + "\r\n");
            }
      }

       private static string FormatVersion(FileVersionInfo versionInfo)
       {
          string newVersion = versionInfo.ToString();
          if(versionInfo.FileVersion != null)
          {
             Version version = new  Version(versionInfo.FileMajorPart, versionInfo.FileMinorPart, versionInfo.FileBuildPart, versionInfo.FilePrivatePart);
             newVersion = newVersion.Replace(versionInfo.FileVersion, version.ToString());
          }
          if(versionInfo.ProductVersion != null)
          {
             Version version = new  Version(versionInfo.ProductMajorPart, versionInfo.ProductMinorPart, versionInfo.ProductBuildPart, versionInfo.ProductPrivatePart);
             newVersion = newVersion.Replace(versionInfo.ProductVersion, version.ToString());
          }
         return newVersion;
       }
  }
}
