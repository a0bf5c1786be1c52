/*
 * Win32 interop for signalling an already running instance: broadcast posting and sending, a
 * registered message id, and the WM_COPYDATA payload layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelraTia {
  class NativeMethods {
    public const int HWND_BROADCAST = 0xffff;
    public const int WM_COPYDATA = 0x4A;
    [DllImport("user32")]
    public static extern bool PostMessage(
        IntPtr hwnd,
        int msg,
        IntPtr wparam,
        IntPtr lparam);

    [DllImport("user32")]
    public static extern bool SendMessage(
      IntPtr hwnd,
      int msg,
      IntPtr wparam,
      ref COPYDATASTRUCT lparam);

    [DllImport("user32")]
    public static extern int RegisterWindowMessage(string message);

    /// <summary>
    /// Registered at type initialization; any process that registers the same string gets the same
    /// id, so separate instances agree on it.
    /// </summary>
    public static readonly int WM_SHOW_PROFILECREATOR = RegisterWindowMessage("WM_SHOW_PROFILECREATOR");
    public struct COPYDATASTRUCT {
      public IntPtr dwData;
      public int cbData;
      /// <summary>
      /// Marshaled as a null-terminated ANSI string, so cbData must count the trailing null.
      /// </summary>
      [MarshalAs(UnmanagedType.LPStr)]
      public string lpData;
    }
  }
}
