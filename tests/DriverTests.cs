/*
 * Checks the driver device types through DevicesMgr with the licence check left in force: the main
 * window's Platform menu, karaoke settings and profiles, input meters, and the refusal to
 * configure a driver type. Most tests select a driver type with SetDeviceType, call setters and
 * getters, and put the type back to DeviceTypeNone before any assertion, so a failing assertion
 * does not leave the shared device type changed for later tests. Gain turns a gain value read back
 * into its index in DpsParamData.user_gain_table, so it can be compared with the index passed to a
 * setter. InputMeter samples one meters event for the meter tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Types = WelraTia.DevicesMgr.DeviceTypes;

namespace WelraTia.Tests
{
    // The Local targets through the driver stand-in beside the program. The licence check stays in
    // force, so the tests set the device type with DevicesMgr.SetDeviceType and put it back.
    public class DriverTests
    {
        /// <summary>
        /// Array.IndexOf gives the first matching position, or -1 if the value is not in the table.
        /// For example, SetKaraokeCombGainIndex(3, 97) followed by GetKaraokeCombGainValue(3) gives
        /// the table's entry 97, which maps back to 97 unless the same value also sits at a lower
        /// index.
        /// </summary>
        static int Gain(int value)
        {
            return Array.IndexOf(DpsParamData.user_gain_table, value);
        }

        [Fact]
        public void PlatformMenuListsTheDriverOutputsAndKeepsLocalOffUntilActivated()
        {
            // The forms open before the test are kept here, so that Except can later pick out
            // every extra window fMainForm opened.
            var before = Application.OpenForms.Cast<Form>().ToList();
            var main = new fMainForm();
            main.Show();
            var platform = TestUtil.Field<ToolStripMenuItem>(main, "fPlatformMenu");
            // The menus are read while the Platform drop-down is open, in the state a user would
            // see them.
            platform.ShowDropDown();
            string[] outputs = TestUtil.Field<ContextMenuStrip>(main, "fOutputDeviceMenu").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            string[] fixedOutputs = TestUtil.Field<ContextMenuStrip>(main, "fOutputFixedMenu").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
            // Local counts as enabled if the item is enabled in either the plain menu or the fixed
            // menu.
            bool localEnabled = TestUtil.Field<ToolStripMenuItem>(main, "fLocalMenuItem").Enabled || TestUtil.Field<ToolStripMenuItem>(main, "fLocalFixedMenuItem").Enabled;
            platform.HideDropDown();
            main.Dispose();
            // Disposes every form that appeared during the test, not only main. The asserts come
            // after this, so a failing assert still leaves no window open.
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(before).ToList())
            {
                f.Dispose();
            }
            Assert.False(DpsCreds.IsActivated);
            Assert.False(localEnabled);
            // Both menus must list more than one output, none of them with empty text.
            // Assert.Equal on the arrays then requires the same names in the same order.
            Assert.True(outputs.Length > 1 && outputs.All(n => n.Length > 0));
            Assert.Equal(outputs, fixedOutputs);
        }

        [Fact]
        public void KaraokeSettingsReadBackAsTheReverbWindowReadsThem()
        {
            DevicesMgr.SetDeviceType(Types.DeviceTypeDpsDriverFixed);
            DevicesMgr.SetKaraokeEnabled(true);
            DevicesMgr.SetKaraokeCombGainIndex(3, 97);
            DevicesMgr.SetKaraokeEchoGainIndex(0);
            DevicesMgr.SetKaraokeReverbDelayLength(2300);
            bool enabled = DevicesMgr.GetKaraokeEnabled();
            // The comb gain of channel 3 and the echo gain come back as values, and Gain turns
            // them into indices.
            int comb3 = Gain(DevicesMgr.GetKaraokeCombGainValue(3)), echo = Gain(DevicesMgr.GetKaraokeEchoGainValue());
            int reverbLength = DevicesMgr.GetKaraokeReverbDelayLength();
            DevicesMgr.SetDeviceType(Types.DeviceTypeNone);
            Assert.True(enabled);
            Assert.Equal(97, comb3);
            Assert.Equal(0, echo);
            Assert.Equal(2300, reverbLength);
        }

        [Fact]
        public void KaraokeProfileSavedFromTheParametersLoadsAndAMissingOneFails()
        {
            // Only these three fields differ from a new DpsParamData. BgkrString is what goes into
            // the profile file that LoadKaraokeProfile reads.
            var p = new DpsParamData { KaraokeReverbGainIndex = 90, KaraokeEchoDelayLengthIndex = 37, KaraokeFeedbackLPF = 12 };
            string file = Path.Combine(Path.GetTempPath(), "drvtest.bgkr");
            File.WriteAllText(file, p.BgkrString());
            DevicesMgr.SetDeviceType(Types.DeviceTypeDpsDriverFixed);
            int loaded = DevicesMgr.LoadKaraokeProfile(file);
            int reverb = Gain(DevicesMgr.GetKaraokeReverbGainValue()), lpf = DevicesMgr.GetKaraokeFeedbackLPF();
            // A file that does not exist must give a nonzero status. The echo length is read after
            // this failed load, so the 3700 checks the state that the failed load leaves behind.
            int missing = DevicesMgr.LoadKaraokeProfile(file + ".missing");
            int echoLength = DevicesMgr.GetKaraokeEchoDelayLength();
            DevicesMgr.SetDeviceType(Types.DeviceTypeNone);
            File.Delete(file);
            Assert.Equal(0, loaded);
            Assert.Equal(90, reverb);
            Assert.Equal(12, lpf);
            Assert.NotEqual(0, missing);
            Assert.Equal(3700, echoLength);
        }

        /// <summary>
        /// Returns InputMeter from the first meters event on channel 0. If no such event arrives
        /// within 2000 ms, it returns -1, which fails the InRange check in the caller. The IsSet
        /// guard keeps later events from overwriting the level before the handler is removed.
        /// </summary>
        static float InputMeter()
        {
            float level = -1;
            var got = new ManualResetEventSlim();
            DevicesMgr.MetersEventHandler handler = (s, a) =>
            {
                if (a.Channel == 0 && !got.IsSet)
                {
                    level = a.InputMeter;
                    got.Set();
                }
            };
            DevicesMgr.MetersEvent += handler;
            DevicesMgr.StartMeterHandling();
            got.Wait(2000);
            DevicesMgr.MetersEvent -= handler;
            DevicesMgr.StopMeterHandling();
            return level;
        }

        [Fact]
        public void MetersFollowTheInputGainOnBothDriverTypes()
        {
            DevicesMgr.SetDeviceType(Types.DeviceTypeDpsDriver);
            DevicesMgr.SetGlobalInputGain(1);
            float unity = InputMeter();
            DevicesMgr.SetGlobalInputGain(2);
            float doubled = InputMeter();
            // The gain is not set again after switching to the fixed type, so the doubled reading
            // checks that the gain of 2 carries over the type switch.
            DevicesMgr.SetDeviceType(Types.DeviceTypeDpsDriverFixed);
            float fixedDoubled = InputMeter();
            DevicesMgr.SetDeviceType(Types.DeviceTypeDpsDriver);
            // The gain goes back to 1 on the DpsDriver type before the device type is cleared.
            DevicesMgr.SetGlobalInputGain(1);
            DevicesMgr.SetDeviceType(Types.DeviceTypeNone);
            Assert.InRange(unity, 0.01f, 1);
            // Precision 4 means decimal places: if unity is 0.25, doubled must round to 0.5000.
            Assert.Equal(2 * unity, doubled, 4);
            Assert.Equal(doubled, fixedDoubled, 4);
        }

        [Fact]
        public void ConfiguringTheDriverIsRefusedWithAMessage()
        {
            Types before = DevicesMgr.CurrentDeviceType;
            // For each driver type, ConfigureDevice must return nonzero and show a box captioned
            // "Error". It must also leave the current device type as it was and leave
            // DPSDriverManager inactive.
            foreach (Types type in new[] { Types.DeviceTypeDpsDriver, Types.DeviceTypeDpsDriverFixed })
            {
                string caption = null;
                int status;
                // The callback records the caption and closes the box, so ConfigureDevice can
                // return.
                using (TestUtil.WhenDialogOpens(box => { caption = box.Text; box.Close(); }))
                {
                    status = DevicesMgr.ConfigureDevice(type, "");
                }
                Assert.NotEqual(0, status);
                Assert.Equal("Error", caption);
                Assert.Equal(before, DevicesMgr.CurrentDeviceType);
                Assert.False(DPSDriverManager.Instance.IsActive);
            }
        }
    }
}
