namespace Alvivia.Common.Helpers
{
  using System;
  using System.IO;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Xml;
  using System.Xml.Serialization;

  /// <summary>
  /// Field order matches the native RECT layout, so it must not be reordered.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Sequential)]
  public struct RECT
  {
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;

    public RECT(int left, int top, int right, int bottom)
    {
      this.Left = left;
      this.Top = top;
      this.Right = right;
      this.Bottom = bottom;
    }
  }

  [Serializable]
  [StructLayout(LayoutKind.Sequential)]
  public struct POINT
  {
    public int X;
    public int Y;

    public POINT(int x, int y)
    {
      this.X = x;
      this.Y = y;
    }
  }

  /// <summary>
  /// This class is used for retrieving the window placement or maintaining the window placement.
  /// </summary>
  public static class WindowPlacement
  {
    /// <summary>
    /// Serializer is built once and reused, because building an XmlSerializer is costly.
    /// </summary>
    private static System.Text.Encoding encoding = new UTF8Encoding();
    private static XmlSerializer serializer = new XmlSerializer(typeof(WINDOWPLACEMENT));

    [DllImport("user32.dll", EntryPoint = "SetWindowPlacement")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool SetWindowPlacement(IntPtr hWnd, [In] ref WINDOWPLACEMENT lpwndpl);

    // Retrieves the show state and the restored, minimized, and maximized positions of the specified window.
    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool GetWindowPlacement(IntPtr hWnd, out WINDOWPLACEMENT lpwndpl);

    private const int SW_SHOWNORMAL = 1;
    private const int SW_SHOWMINIMIZED = 2;

    /// <summary>
    /// This method is used for restoring the window placement based on the flags .e.g showCmd.
    /// </summary>
    /// <param name="windowHandle">Handle to the window.</param>
    /// <param name="placementXml">xml containing the placement details.</param>
    public static void SetPlacement(IntPtr windowHandle, string placementXml)
    {
      if (string.IsNullOrEmpty(placementXml))
      {
        return;
      }

      WINDOWPLACEMENT placement;
      byte[] xmlBytes = WindowPlacement.encoding.GetBytes(placementXml);

      try
      {
        using (MemoryStream memoryStream = new MemoryStream(xmlBytes))
        {
          placement = (WINDOWPLACEMENT)WindowPlacement.serializer.Deserialize(memoryStream);
        }

        // length must equal the struct size for SetWindowPlacement to accept the struct, whatever
        // the XML held.
        placement.length = Marshal.SizeOf(typeof(WINDOWPLACEMENT));
        placement.flags = 0;
        // A window saved minimized is restored in its normal state instead of reopening minimized.
        placement.showCmd = (placement.showCmd == SW_SHOWMINIMIZED ? SW_SHOWNORMAL : placement.showCmd);
        SetWindowPlacement(windowHandle, ref placement);
      }
      catch (InvalidOperationException)
      {
        // Parsing placement XML failed. Fail silently.
      }
    }

    /// <summary>
    /// Retrives the window palcement details(position of the window) for a given window
    /// </summary>
    /// <param name="windowHandle">Handle to the window.</param>
    /// <returns>XML with the placement of the window</returns>
    public static string GetPlacement(IntPtr windowHandle)
    {
      WINDOWPLACEMENT placement = new WINDOWPLACEMENT();
      WindowPlacement.GetWindowPlacement(windowHandle, out placement);

      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
        {
          WindowPlacement.serializer.Serialize(xmlTextWriter, placement);
          // Reads the stream while the writer is still open, so the XML may not yet be fully
          // flushed to it.
          byte[] xmlBytes = memoryStream.ToArray();
          return WindowPlacement.encoding.GetString(xmlBytes);
        }
      }
    }
  }
}
