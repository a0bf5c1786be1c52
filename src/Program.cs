/*
 * Keeps to a single running instance using a named mutex plus a restart flag in saved settings.
 * The first instance runs the main form and may load the file named by the first argument. A later
 * instance passes its argument, or a show request, to existing windows by broadcast and then
 * exits.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia {
  static class Program {
    static Mutex appMutex = new Mutex(true, "com.LorsarenAcoustics.ProfileCreator");

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args) {
      // ORs in TLS 1.1 and 1.2 so protocols that are already enabled stay on.
      ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
      try
      {
        var dpsProcesses = Process.GetProcessesByName("Lorsaren DPS");
        if (dpsProcesses.Length > 0)
        {
          // Any failure here is swallowed so startup continues.
          Process.Start("lorsaren-dps://quit");
        }
      }
      catch (Exception)
      {
      }
      
      bool ownsMutex = false;
      // A restart skips the mutex test; short-circuiting leaves ownsMutex false, so no release
      // happens at exit.
      if (Settings.Default.IsRestarting || (ownsMutex = appMutex.WaitOne(TimeSpan.Zero, true)))
      {
        Settings.Default.IsRestarting = false;
        // Clearing and saving the flag makes the next launch test the mutex again.
        Settings.Default.Save();
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        var form = new fMainForm();
        if (args.Count() > 0)
        {
          form.FileToLoad = args[0];
        }
        Application.Run(form);
        if (ownsMutex)
        {
          appMutex.ReleaseMutex();
        }
      } 
      else
      {
        if (args.Count() > 0)
        {
          int cbStrBuffer = Encoding.Default.GetBytes(args[0]).Length;
          var cds = new NativeMethods.COPYDATASTRUCT();
          cds.dwData = new IntPtr(100);
          cds.lpData = args[0];
          // The +1 covers the null terminator; for example, "a.txt" gives 5 bytes, so cbData is 6.
          cds.cbData = cbStrBuffer + 1;
          // SendMessage to the broadcast handle blocks while top-level windows process the copy.
          NativeMethods.SendMessage(new IntPtr(NativeMethods.HWND_BROADCAST), NativeMethods.WM_COPYDATA, new IntPtr(100), ref cds);
        } 
        else
        {
          // With no file argument, this asks running windows to show themselves; PostMessage
          // returns without waiting.
          NativeMethods.PostMessage(new IntPtr(NativeMethods.HWND_BROADCAST), NativeMethods.WM_SHOW_PROFILECREATOR, IntPtr.Zero, IntPtr.Zero);
        }
      }
    }
  }
}
