/*
 * Connects DevicesMgr to the ARM board, both over a serial path served by an armboard process and
 * through the Daltaza bridge. Each connection is checked for a version at least MinVersionStr and
 * for an input gain index that reads back unchanged. InputGainReadBack does the setting and
 * reading, taking the state-reading method of the connection under test. The last test freezes the
 * board process with signal 19 and expects an error box, an Error status, no device and a closed
 * port, all within 10 seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;
using Types = WelraTia.DevicesMgr.DeviceTypes;

namespace WelraTia.Tests
{
    // The ARM board on a serial port (the armboard stand-in) and through the Daltaza bridge (its
    // library stand-in), joined as fMainForm joins them: connect, read the state, set, read back.
    public class SerialArmTests
    {
        [DllImport("libc")]
        static extern int kill(int pid, int sig);

        // Sets the input gain as the parameter window does, then reads the board's state back.
        static int InputGainReadBack(int index, Func<Queue<int>> getUiState)
        {
            // Sets the index on the current parameters, calls SetGlobalInputGain and parses the
            // board's UI state into a new DpsParamData. It returns the parsed index, or -1 if
            // parsing gives a nonzero status. The current index is restored afterwards, so only
            // the board keeps the new value.
            DpsParamData cur = GlobalState.Instance.CurParamData;
            int old = cur.InputGainIdx;
            cur.InputGainIdx = index;
            DevicesMgr.SetGlobalInputGain(0);
            var back = new DpsParamData();
            int read = back.SetCurrentStateFromArmData(getUiState()) == 0 ? back.InputGainIdx : -1;
            cur.InputGainIdx = old;
            return read;
        }

        [Fact]
        public void SerialArmConnectsThroughTheBaudDialogAndReadsBackASetting()
        {
            // The baud rate is set before the baud dialog opens. The watcher accepts the dialog as
            // it stands.
            Properties.Settings.Default.SerialArmBaud = 115200;
            using (new TestBoard("armboard", "/dev/ttyUSB13"))
            {
                int status;
                using (TestUtil.WhenDialogOpens(d => d.AcceptButton.PerformClick()))
                {
                    status = DevicesMgr.ConfigureDevice(Types.DeviceTypeSerialArm, "/dev/ttyUSB13");
                }
                // The version and gain are read before CloseDevice, and the asserts come after it,
                // so a failing assert still leaves the port closed.
                string version = SerialArmManager.Instance.VersionStr;
                int gain = InputGainReadBack(97, SerialArmManager.Instance.GetUiState);
                DevicesMgr.CloseDevice();
                Assert.Equal(0, status);
                Assert.True(new Version(version) >= new Version(SerialArmManager.Instance.MinVersionStr));
                Assert.Equal(97, gain);
            }
        }

        [Fact]
        public void DaltazaBridgeConnectsAndReadsBackASetting()
        {
            // The bridge is configured without a port name and without answering any dialog.
            int status = DevicesMgr.ConfigureDevice(Types.DeviceTypeDaltazaBridge, "");
            string version = SerialArmManager.Instance.VersionStr;
            int gain = InputGainReadBack(63, DaltazaBridge.Instance.GetUiState);
            DevicesMgr.CloseDevice();
            Assert.Equal(0, status);
            Assert.True(new Version(version) >= new Version(SerialArmManager.Instance.MinVersionStr));
            Assert.Equal(63, gain);
        }

        [Fact]
        public void ABoardThatAnswersNothingGivesTheErrorStatus()
        {
            using (new TestBoard("armboard", "/dev/ttyUSB14"))
            {
                // The board is stopped (SIGSTOP): its port is there but nothing answers.
                kill(Process.GetProcessesByName("armboard").First(p => File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("/dev/ttyUSB14")).Id, 19);
                var statuses = new List<DevicesMgr.ConnStatus>();
                SerialArmManager.ConnStatusHandler onStatus = (s, a) => statuses.Add(a.Status);
                SerialArmManager.ConnStatusUpdate += onStatus;
                System.Windows.Forms.Timer answerError = null;
                string error = null;
                int status;
                var clock = Stopwatch.StartNew();
                using (TestUtil.WhenDialogOpens(d =>
                {
                    // The error-box watcher starts inside the baud dialog callback, so it waits
                    // for the box that follows. It is disposed once ConfigureDevice returns.
                    answerError = TestUtil.WhenDialogOpens(box => { error = box.Text; box.Close(); });
                    d.AcceptButton.PerformClick();
                }))
                {
                    status = DevicesMgr.ConfigureDevice(Types.DeviceTypeSerialArm, "/dev/ttyUSB14");
                }
                answerError.Dispose();
                SerialArmManager.ConnStatusUpdate -= onStatus;
                Assert.NotEqual(0, status);
                Assert.Equal("Error", error);
                // Only the last reported status must be ConnStatusError. The whole attempt must
                // finish within 10 seconds of the clock starting.
                Assert.Equal(DevicesMgr.ConnStatus.ConnStatusError, statuses.Last());
                Assert.Equal(Types.DeviceTypeNone, DevicesMgr.CurrentDeviceType);
                Assert.False(SerialArmManager.Instance.PortIsOpen);
                Assert.InRange(clock.Elapsed.TotalSeconds, 0, 10);
            }
        }
    }
}
