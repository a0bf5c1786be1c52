/*
 * Drives the main window in-process as Program.Main starts it. WithMainWindow shows the window and
 * runs the test body. It then disposes every form the window opened and resets the shared
 * GlobalState parameter sets and preset index, so no values leak into the next test. Controls are
 * reached through their private field names, clicks are delivered by calling OnClick directly, and
 * modal dialogs are caught and closed by a timer that records their caption.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using WelraTia.Custom_Controls;
using Xunit;
using static WelraTia.Tests.TestUtil;
using Types = WelraTia.DevicesMgr.DeviceTypes;

namespace WelraTia.Tests
{
    // Needs DISPLAY (Xvfb): the main window is started as Program.Main starts it, with no target.
    public class UiTests
    {
        /// <summary>
        /// Calls the protected OnClick directly, so click handlers run at once, without a mouse
        /// event or a message loop.
        /// </summary>
        static void Click(Control c)
        {
            Send(c, "OnClick", EventArgs.Empty);
        }

        /// <summary>Runs act on a shown main window (started with file, if any), then closes every window it opened.</summary>
        static void WithMainWindow(string file, Action<fMainForm> act)
        {
            // Forms open before the window are kept out of the cleanup, which disposes only those
            // the window opened.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var main = new fMainForm { FileToLoad = file };
            try
            {
                main.Show();
                // Lets messages queued while showing the window be handled before the test body
                // looks at it.
                Application.DoEvents();
                act(main);
            }
            finally
            {
                main.Dispose();
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToList())
                {
                    f.Dispose();
                }
                // GlobalState.Instance is shared by all tests, so the current and the four saved
                // parameter sets are put back to a fresh DpsParamData's values, in both halves of
                // the snapshot.
                var defaults = new DpsParamData();
                var s = GlobalState.Instance;
                foreach (var p in new[] { s.CurParamData, s.Saved1ParamData, s.Saved2ParamData, s.Saved3ParamData, s.Saved4ParamData })
                {
                    p.SetCurStateFromSnapshot(defaults.SnapshotOfCurState());
                    p.SwSetCurStateFromSnapshot(defaults.SwSnapshotOfCurState());
                }
                s.SelectedPresetIdx = 1;
            }
        }

        [Fact]
        public void StartWithAStateFileShowsItsValues()
        {
            var p = GlobalState.Instance.CurParamData;
            p.InputGainIdx = 40;
            p.SignalFlowMode = DpsParamData.SignalFlowModes.SignalFlow2Pt1;
            string file = Path.Combine(Path.GetTempPath(), "uitest.bgs");
            GlobalState.Instance.SaveAppState(new FileStream(file, FileMode.Create));
            // The current state is reset after saving, so the values checked below can only come
            // from the file.
            p.SetCurStateFromSnapshot(new DpsParamData().SnapshotOfCurState());
            WithMainWindow(file, main =>
            {
                Assert.Equal((int)DpsParamData.SignalFlowModes.SignalFlow2Pt1, main.SignalFlowMode);
                Assert.Equal(40, Field<VertSliderReadout>(main.fParamControlForm, "fInputGainSlider").CurValue);
            });
            File.Delete(file);

            // A file that holds no state loads nothing, so the windows stay as they are.
            File.WriteAllText(file, "");
            WithMainWindow(file, main =>
            {
                Assert.True(main.Visible);
                Assert.True(main.fParamControlForm.Visible);
            });
            File.Delete(file);
        }

        [Fact]
        public void StatusFromAnotherThreadDoesNotWaitForTheWindow()
        {
            WithMainWindow("", main =>
            {
                // A board manager raises its status on the meter thread while it holds its port, which
                // the window's thread may be waiting for: the window's handler must not wait for it.
                var raise = Task.Run(() => main.OnConnStatus(null, new ConnStatusArgs(DevicesMgr.ConnStatus.ConnStatusError)));
                // Fails if the handler blocks for 3 seconds; the status text is only set once
                // DoEvents runs the update the handler left queued for the window's thread.
                Assert.True(raise.Wait(3000));
                Application.DoEvents();
                Assert.Equal(Properties.Resources.ConnError, Field<TuningInfoPanel>(main, "fTuningInfoPanel").PlatformStatus.Text);
            });
        }

        [Fact]
        public void PresetsKeepTheirOwnValues()
        {
            WithMainWindow("", main =>
            {
                ParameterForm form = main.fParamControlForm;
                var gain = Field<VertSliderReadout>(form, "fInputGainSlider");
                var pad = Field<EQPadReadout>(form, "fEqPad1");
                float defaultGain = gain.CurValue;
                // Trace: preset 1 takes gain 40 and pad X 30; preset 2 must still show the
                // defaults and then takes gain 10; switching back and forth must restore 40 and
                // 30, then 10, and the last value must reach CurParamData.InputGainIdx too.
                Click(Field<ImageCheckbox>(form, "fPreset1Button"));
                gain.CurValue = 40;
                pad.CurValX = 30;
                Click(Field<ImageCheckbox>(form, "fPreset2Button"));
                Assert.Equal(defaultGain, gain.CurValue);
                Assert.NotEqual(30, pad.CurValX);
                gain.CurValue = 10;
                Click(Field<ImageCheckbox>(form, "fPreset1Button"));
                Assert.Equal(40, gain.CurValue);
                Assert.Equal(30, pad.CurValX);
                Click(Field<ImageCheckbox>(form, "fPreset2Button"));
                Assert.Equal(10, gain.CurValue);
                Assert.Equal(10, GlobalState.Instance.CurParamData.InputGainIdx);
            });
        }

        [Fact]
        public void SignalFlowModeRedrawsAndAPresetLeavesItWithoutAWarning()
        {
            WithMainWindow("", main =>
            {
                ParameterForm form = main.fParamControlForm;
                // Menu item 1 must set flow mode 1 with three-band output AGC on both the main
                // window and the parameter form.
                Field<CustomDropDown>(main, "fSignalFlowDropDown").SelectMenuItem(1);
                Assert.Equal(1, main.SignalFlowMode);
                Assert.Equal(DpsParamData.OutputAgcType.AgcType3Band, main.OutputAgcMode);
                Assert.Equal(DpsParamData.OutputAgcType.AgcType3Band, form.OutputAgcMode);
                string warning = null;
                // The timer only ticks while a message loop runs, which here happens only inside a
                // modal dialog, so warning stays null unless the preset click opens one.
                using (TestUtil.WhenDialogOpens(box => { warning = box.Text; box.Close(); }))
                {
                    Click(Field<ImageCheckbox>(form, "fPreset2Button"));
                }
                Assert.Null(warning);
                // Preset 2 still holds the defaults, so selecting it returns to flow mode 0 with
                // two-band AGC.
                Assert.Equal(0, main.SignalFlowMode);
                Assert.Equal(DpsParamData.OutputAgcType.AgcType2Band, form.OutputAgcMode);
            });
        }

        [Fact]
        public void BKeyAndOnOffButtonToggleDps()
        {
            // Selects the DPS driver device type for this test and sets it back to none in
            // finally, so later tests start without it.
            DevicesMgr.SetDeviceType(Types.DeviceTypeDpsDriver);
            try
            {
                WithMainWindow("", main =>
                {
                    var button = Field<ImageCheckbox>(main, "fOnOffButton");
                    bool was = DevicesMgr.IsDpsEnabled();
                    var msg = Message.Create(main.Handle, 0x100, (IntPtr)Keys.B, IntPtr.Zero); // WM_KEYDOWN
                    // PreProcessMessage returns true when the window handles the key itself; the B
                    // key must flip both the DPS state and the on/off button, and a click then
                    // flips the state back.
                    Assert.True(main.PreProcessMessage(ref msg));
                    Assert.Equal(!was, DevicesMgr.IsDpsEnabled());
                    Assert.Equal(!was, button.Checked);
                    Click(button);
                    Assert.Equal(was, DevicesMgr.IsDpsEnabled());
                });
            }
            finally
            {
                DevicesMgr.SetDeviceType(Types.DeviceTypeNone);
            }
        }

        [Fact]
        public void OnlineHelpWithoutABrowserShowsAnError()
        {
            WithMainWindow("", main =>
            {
                string caption = null;
                using (TestUtil.WhenDialogOpens(box => { caption = box.Text; box.Close(); }))
                {
                    // With no browser to open, the online help item must show a dialog captioned
                    // Error.
                    Field<ToolStripMenuItem>(main, "onlineHelpToolStripMenuItem").PerformClick();
                }
                Assert.Equal("Error", caption);
            });
        }
    }
}
