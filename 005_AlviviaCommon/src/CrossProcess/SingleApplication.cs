/*
 * Reports whether a named global mutex built from an executable's file name already exists, e.g.
 * Global\app.exe for any path ending in app.exe.
 */
using System.IO;
using System.Threading;

namespace Alvivia.Common.CrossProcess
{
   public class SingleApplication
   {
      public SingleApplication()
      {

      }

      public static bool IsAlreadyRunning(string appName)
      {
         // we assume app is the string returned by Assemmbly.GetExecutingAssembly().Location
         var app = new System.IO.FileInfo(appName);
         string nameMutex = app.Name;
         bool result;
         // result is false when the mutex already exists; the static field keeps this process's
         // mutex alive for later checks.
         mutex = new Mutex(true, @"Global\" + nameMutex, out result);
         if (result)
            mutex.ReleaseMutex();
         return !result;
      }

      static Mutex mutex;
   }
}
