/*
 * Starts the registration dialog on an STA thread and lets only one instance run at a time, using
 * a named mutex that is shared across processes.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace GroupRegistration
{
    static class Program
    {        
      
        [STAThread]
        static void Main()
        {
            string title = "DRARORO Storage Host Diagnostics Registration Tool";
            
            // Waits up to two seconds for another holder to release the mutex; on timeout it warns
            // and returns without showing the form.
            if (mutex.WaitOne(TimeSpan.FromSeconds(2), false) == false)
            {
                MessageBox.Show("There is already an instance of the \"DRARORO Storage Host Diagnostics Registration Tool\" running.\n\nMultiple instances are not supported.", title,MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            { 
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmGroupRegistation());
            }
            finally
            {
                // Released in finally so that the name becomes free even if the form throws.
                mutex.ReleaseMutex();
            }
        }

        private static Mutex mutex = new Mutex(false, "some-unique-id");
    }
}
