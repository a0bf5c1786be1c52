using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace WelraTia.Tests
{
    static class TestUtil
    {
        /// <summary>A field of a window or control, as its designer part declares it.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Calls the control's own handler (OnClick, OnKeyDown, ...), as the message loop does for the event.</summary>
        public static void Send(Control c, string handler, object args)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { args });
        }

        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T found = (c is T && match((T)c)) ? (T)c : Find(c, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs act on the first visible form that is not one of those open now, once it appears
        /// (a modal dialog shown by the code under test).
        /// </summary>
        public static System.Windows.Forms.Timer WhenDialogOpens(Action<Form> act)
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                if (dialog != null)
                {
                    timer.Stop();
                    act(dialog);
                }
            };
            timer.Start();
            return timer;
        }
    }

    /// <summary>
    /// A stand-in board of stubs/ started from beside the tests for one test and stopped when disposed.
    /// A serial board is ready once its /dev/ttyUSB link exists, the Jacinto 6 board once its port accepts.
    /// </summary>
    sealed class TestBoard : IDisposable
    {
        readonly Process fProcess;
        readonly string fArg;

        public TestBoard(string program, string arg)
        {
            fArg = arg;
            RemoveLink();
            fProcess = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, program), arg)
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            fProcess.ErrorDataReceived += (s, e) => Log += e.Data + "\n";
            fProcess.BeginErrorReadLine();
            for (int i = 0; i < 50 && !Ready(arg); i++)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>What the board wrote to stderr so far.</summary>
        public string Log { get; private set; } = "";

        static bool Ready(string arg)
        {
            if (arg.StartsWith("/dev/"))
            {
                return File.Exists(arg);
            }
            try
            {
                using (new TcpClient("127.0.0.1", int.Parse(arg)))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (!fProcess.HasExited)
            {
                fProcess.Kill();
                fProcess.WaitForExit();
            }
            RemoveLink();
        }

        /// <summary>A killed serial board leaves its port link behind, which would look ready to the next board.</summary>
        void RemoveLink()
        {
            if (fArg.StartsWith("/dev/"))
            {
                File.Delete(fArg);
            }
        }
    }
}
