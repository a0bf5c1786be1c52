using System;
using System.Threading;
using System.Windows.Forms;
using WelraTia.Properties;
using Xunit;

namespace WelraTia.Tests
{
    // Needs DISPLAY (Xvfb) and j6board beside the tests; ports 5101 (board) and 5102 (nothing listening).
    public class Jacinto6Tests
    {
        static GlobalState State
        {
            get { return GlobalState.Instance; }
        }

        /// <summary>
        /// Platform > Jacinto 6 as DevicesMgr joins it: the dialog gets the port and OK (or Cancel);
        /// whenBox answers a message box that follows.
        /// </summary>
        static int Connect(string port, bool ok = true, Action<Form> whenBox = null)
        {
            // The second watcher is started inside the first callback, so it only watches once the
            // port dialog is up. The finally disposes it even if ConfigureDevice throws. The ?.
            // covers both a missing whenBox and a dialog that never opened.
            System.Windows.Forms.Timer box = null;
            try
            {
                using (TestUtil.WhenDialogOpens(d =>
                {
                    box = whenBox == null ? null : TestUtil.WhenDialogOpens(whenBox);
                    d.Controls.Find("fPortText", true)[0].Text = port;
                    (ok ? d.AcceptButton : d.CancelButton).PerformClick();
                }))
                {
                    // Returns ConfigureDevice's status. The tests expect 0 when connected and 1
                    // for both Cancel and a port with no server.
                    return DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeJacinto6, "");
                }
            }
            finally
            {
                box?.Dispose();
            }
        }

        static void WithSettings(Action act)
        {
            // The port is saved and restored along with the other settings, even though
            // WithSettings itself does not set it.
            string ip = Settings.Default.Jacinto6IP;
            int port = Settings.Default.Jacinto6Port;
            bool auto = Settings.Default.AutoUpdateJ6;
            Settings.Default.Jacinto6IP = "127.0.0.1";
            Settings.Default.AutoUpdateJ6 = true;
            State.SelectedPresetIdx = 1;
            try
            {
                act();
            }
            finally
            {
                DevicesMgr.StopMeterHandling();
                DevicesMgr.ConfigureDevice(DevicesMgr.DeviceTypes.DeviceTypeNone, "");
                Settings.Default.Jacinto6IP = ip;
                Settings.Default.Jacinto6Port = port;
                Settings.Default.AutoUpdateJ6 = auto;
                // Save makes the restored values persistent, not just held in memory.
                Settings.Default.Save();
            }
        }

        [Fact]
        public void BoardTakesBlocksAndDelaysAndAnswersStatusAndMeters()
        {
            WithSettings(() =>
            {
                using (var board = new TestBoard("j6board", "5101"))
                {
                    Assert.Equal(0, Connect("5101"));
                    // The first status request fills the parameters from the board: threshold
                    // index 84 and A's saved input gain index 80.
                    Jacinto6Manager.Instance.GetJ6DpsStatus();
                    Assert.Equal(84, State.CurParamData.Thresh1Idx); // the board boots at -10 dB
                    Assert.Equal(80, State.Saved1ParamData.InputGainIdx);

                    // The input gain slider's calls; the board's answer then brings it into preset A's saved copy.
                    State.CurParamData.InputGainIdx = 90;
                    DevicesMgr.SetGlobalInputGain(State.CurParamData.InputGainFloatVal);
                    Jacinto6Manager.Instance.GetJ6DpsStatus();
                    Assert.Equal(90, State.Saved1ParamData.InputGainIdx);

                    float gr = 0;
                    // Keeps the largest gain reduction seen. The loop polls every 100 ms and gives
                    // up after 40 rounds, about 4 s, once a nonzero value arrives.
                    DevicesMgr.MetersEventHandler meters = (s, e) => gr = Math.Max(gr, e.Compressor1GR);
                    DevicesMgr.MetersEvent += meters;
                    DevicesMgr.StartMeterHandling();
                    for (int i = 0; i < 40 && gr == 0; i++)
                    {
                        Thread.Sleep(100);
                    }
                    DevicesMgr.StopMeterHandling();
                    DevicesMgr.MetersEvent -= meters;
                    Assert.True(gr > 0);

                    // A delay set in Mixers and Delays reaches the board, in tenths.
                    DevicesMgr.SetDelay(3, 1.4f);
                    // The board logs changes asynchronously, so the log is polled for up to 2 s
                    // until it shows the delay going from 0 to 14.
                    for (int i = 0; i < 20 && !board.Log.Contains("preset2.delayB 0 -> 14"); i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Contains("preset2.delayB 0 -> 14", board.Log);
                }
            });
        }

        [Fact]
        public void CancelOrNoServerLeavesItDisconnected()
        {
            WithSettings(() =>
            {
                // With Cancel, the status is 1 and no message box is expected, so no whenBox is
                // passed.
                Assert.Equal(1, Connect("5102", false));

                string caption = null;
                var status = DevicesMgr.ConnStatus.ConnStatusNormal;
                Jacinto6Manager.ConnStatusHandler onStatus = (s, e) => status = e.Status;
                Jacinto6Manager.ConnStatusUpdate += onStatus;
                // With OK and nothing listening, an "Error" box must appear and the last
                // ConnStatusUpdate must report ConnStatusError. The device type must also be left
                // as None.
                Assert.Equal(1, Connect("5102", true, box => { caption = box.Text; box.Close(); }));
                Jacinto6Manager.ConnStatusUpdate -= onStatus;
                Assert.Equal("Error", caption);
                Assert.Equal(DevicesMgr.ConnStatus.ConnStatusError, status);
                Assert.Equal(DevicesMgr.DeviceTypes.DeviceTypeNone, DevicesMgr.CurrentDeviceType);
            });
        }
    }
}
