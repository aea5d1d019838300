using System.Windows;

using Alvivia.Common.Logging;

namespace Alvivia.SetupManager
{
    /// <summary>
    /// Reports an error to the user and to the log.
    /// </summary>
    public static class ErrorManager
    {
        public static void Write(string message, string caption)
        {
            Log.Error(message);
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
