/*
 * Opens one of the program's windows per test, changes a control as a user would and checks what
 * reaches GlobalState.Instance or DevicesMgr. Controls are found with TestUtil.Find, by type and
 * predicate, or with Controls.Find by name. Modal dialogs are driven from their own Shown handler
 * or answered through WhenDialogOpens. Values that a test writes into GlobalState.Instance, such
 * as UserGainIdx, are still there after the test, except the device type, which is cleared in a
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WelraTia.Custom_Controls;
using Xunit;
using static WelraTia.Tests.TestUtil;

namespace WelraTia.Tests
{
    // Needs DISPLAY (Xvfb): each test opens one of the windows and works it as a user would.
    public class FormsTests
    {
        static GlobalState State
        {
            get { return GlobalState.Instance; }
        }

        /// <summary>
        /// Returns the first Button under root whose Text matches exactly, case included, so "OK"
        /// and "CANCEL" must be spelled as the buttons show them.
        /// </summary>
        static Button ButtonOf(Control root, string text)
        {
            return Find<Button>(root, b => b.Text == text);
        }

        [Fact]
        public void UserGainSliderSetsUserGain()
        {
            var form = new UserControlsForm();
            form.Show();
            VertSliderReadout gain = Find<VertSliderReadout>(form, s => s.LabelText == "GAIN");
            // Setting CurValue, as dragging would, must store index 100 in UserGainIdx and show
            // "-30.0 dB".
            gain.CurValue = 100;
            Assert.Equal(100, State.CurParamData.UserGainIdx);
            Assert.Equal("-30.0 dB", gain.TextVal);
            form.Hide();
        }

        [Fact]
        public void NoiseGateShowsLoadedState()
        {
            var form = new NoiseGateForm();
            form.Show();
            var saved = new DpsParamData();
            saved.NoiseGateThreshIdx = 70;
            // The snapshot is loaded after the form is shown, so the slider must follow a later
            // change to CurParamData, not only the values present when the form opened.
            State.CurParamData.SetCurStateFromSnapshot(saved.SnapshotOfCurState());
            VertSliderReadout thresh = Find<VertSliderReadout>(form, s => s.LabelText == "THRESH");
            Assert.Equal(70, thresh.CurValue);
            Assert.Equal("-30.0 dB", thresh.TextVal);
            form.Hide();
        }

        [Fact]
        public void VirtualBassSwitchEnablesVirtualBass()
        {
            var form = new VirtualBassForm();
            form.Show();
            // The predicate takes the first OnOffSwitch found. It is set to the opposite of the
            // current state, so the check sees a change whichever way the flag starts.
            OnOffSwitch enable = Find<OnOffSwitch>(form, s => true);
            enable.Checked = !State.CurParamData.VirtualBassEnabled;
            Assert.Equal(enable.Checked, State.CurParamData.VirtualBassEnabled);
            form.Hide();
        }

        [Fact]
        public void MixersDelayCellReachesTheDevice()
        {
            // Jacinto 6 keeps its delays in its packet even while no board is connected.
            DevicesMgr.SetDeviceType(DevicesMgr.DeviceTypes.DeviceTypeJacinto6);
            // The finally clears the device type even if an assertion fails.
            try
            {
                var form = new MixersForm();
                form.Show();
                form.Activate();
                Application.DoEvents();
                // The grid is chosen by its column count matching GetNumDelays. Typing "1.5" into
                // column 2, row 0, must give a delay of 1.5 for index 2.
                MixerGrid delays = Find<MixerGrid>(form, g => g.ColumnCount == DevicesMgr.GetNumDelays());
                delays[2, 0].Value = "1.5";
                Assert.Equal(1.5f, DevicesMgr.GetDelay(2));
                form.Hide();
            }
            finally
            {
                DevicesMgr.SetDeviceType(DevicesMgr.DeviceTypes.DeviceTypeNone);
            }
        }

        [Fact]
        public void SerialDebugShowsSentAndReceived()
        {
            var form = new SerialDebugForm();
            form.Show();
            // An update from the ARM manager marked true shows as "TX:", and one from the CEVA
            // manager marked false shows as "RX:". Both go into the same RichTextBox. DoEvents
            // runs the queued messages before the text is read.
            SerialArmManager.SerialDebugUpdate(null, new SerialDebugArgs("AA 55 01", true));
            MelvibexCevaManager.SerialDebugUpdate(null, new SerialDebugArgs("OK", false));
            Application.DoEvents();
            string log = Find<RichTextBox>(form, r => true).Text;
            Assert.Contains("TX: AA 55 01", log);
            Assert.Contains("RX: OK", log);
            form.Hide();
        }

        [Fact]
        public void LimiterWResetGoesBackToZeroDb()
        {
            var form = new LimiterForm();
            form.Show();
            // The threshold is moved to 150 first, so the reset has something to undo. Send raises
            // the button's OnClick with empty arguments. After the reset, the threshold index must
            // be 160 and the ceiling 0 dB.
            Find<CustomSlider>(form, s => s.Name == "fWThreshTrackBar").CurValue = 150;
            Send(Find<CustomButton>(form, b => b.Name == "fWResetButton"), "OnClick", EventArgs.Empty);
            Assert.Equal(160, State.CurParamData.WLimiterThreshIdx);
            Assert.Equal(0, State.CurParamData.WLimiterCeilDb);
            form.Hide();
        }

        [Fact]
        public void NotesKeepEachBoxInItsOwnField()
        {
            // The form is never shown, so its property setters alone write to GlobalState. Setting
            // B's text must leave A's notes as "kept".
            var form = new NotesForm();
            State.PresetANotes = "kept";
            form.GeneralInfo = "info";
            form.PresetBText = "B notes";
            Assert.Equal("info", State.GeneralInfo);
            Assert.Equal("B notes", State.PresetBNotes);
            Assert.Equal("kept", State.PresetANotes);
        }

        [Fact]
        public void DaltazaPresetStoresCurrentParameters()
        {
            var form = new DaltazaPresetForm();
            form.Show();
            // The gain is set before Store is clicked, so slot 2 must record both the typed name
            // and UserGainIdx 123.
            State.CurParamData.UserGainIdx = 123;
            ((TextBox)form.Controls.Find("fName2", true)[0]).Text = "Club";
            ((Button)form.Controls.Find("fStore2", true)[0]).PerformClick();
            Assert.Equal("Club", State.DaltazaPresetNames[2]);
            Assert.Equal(123, State.DaltazaPresets[2].UserGainIdx);
            form.Hide();
        }

        [Fact]
        public void MStarExportWritesTheProfiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mstar" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // ShowDialog blocks, so the Shown handler fills in the folder and address and clicks
            // EXPORT. The dialog must then close with OK. The folder is new, so no overwrite
            // warning is expected.
            using (var form = new MStarExportForm())
            {
                form.Shown += delegate
                {
                    ((TextBox)form.Controls.Find("fFolderText", true)[0]).Text = dir;
                    ((TextBox)form.Controls.Find("fAddressText", true)[0]).Text = "0x1000";
                    ButtonOf(form, "EXPORT").PerformClick();
                };
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            }
            Assert.True(File.Exists(Path.Combine(dir, "dps_profiles", "A.bgva")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UnsyncedDataIsSentOnYes()
        {
            // With the flag set, CheckForUnsyncedData must open a DataSyncForm. Answering "SEND TO
            // DEVICE" must clear the flag and keep the parameter at 99.
            State.CurParamData.UserGainIdx = 99;
            State.DataIsUnsynced = true;
            Form asked = null;
            using (WhenDialogOpens(d => { asked = d; ButtonOf(d, "SEND TO DEVICE").PerformClick(); }))
            {
                State.CheckForUnsyncedData();
            }
            Assert.IsType<DataSyncForm>(asked);
            Assert.False(State.DataIsUnsynced);
            Assert.Equal(99, State.CurParamData.UserGainIdx);
        }

        [Fact]
        public void Jacinto6DialogReturnsOkOrCancel()
        {
            // Each choice runs a new dialog. The port typed in it must read back through Port
            // after either OK or CANCEL, while IpAddress stays as it was set before showing.
            foreach (string choice in new[] { "OK", "CANCEL" })
            {
                using (var form = new Jacinto6Form())
                {
                    form.IpAddress = "127.0.0.1";
                    form.Port = "5000";
                    form.Shown += delegate
                    {
                        ((TextBox)form.Controls.Find("fPortText", true)[0]).Text = "6001";
                        ButtonOf(form, choice).PerformClick();
                    };
                    Assert.Equal(choice == "OK" ? DialogResult.OK : DialogResult.Cancel, form.ShowDialog());
                    Assert.Equal("6001", form.Port);
                    Assert.Equal("127.0.0.1", form.IpAddress);
                }
            }
        }
    }
}
