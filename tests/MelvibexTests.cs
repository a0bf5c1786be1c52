/*
 * Starts a board process on a serial device path with TestBoard and connects the matching manager
 * through ConfigureDevice. In a finally it configures DeviceTypeNone, so the port is released
 * before the board is disposed. Values are sent with DevicesMgr setters and read back through each
 * manager's GetParamsForChannel into DpsParamData. For the 4.1 board, they are also read through
 * the controls of a ParameterForm. A third test checks that a board which never answers makes the
 * connection fail and leaves the port closed.
 */
using System.Linq;
using WelraTia.Custom_Controls;
using Xunit;
using static WelraTia.Tests.TestUtil;
using Types = WelraTia.DevicesMgr.DeviceTypes;

namespace WelraTia.Tests
{
    // The Melvibex 4.1 and CEVA managers against their stand-in boards, joined as the program joins
    // them: DevicesMgr sends the current parameters, GetParamsForChannel feeds DpsParamData.
    public class MelvibexTests
    {
        [Fact]
        public void Melvibex41PullsWhatWasSentIntoTheParameterWindow()
        {
            const string port = "/dev/ttyUSB25";
            DpsParamData cur = GlobalState.Instance.CurParamData;
            // The selected preset is kept so the finally can restore it.
            int preset = GlobalState.Instance.SelectedPresetIdx;
            using (new TestBoard("melvibexboard", port))
            {
                try
                {
                    Assert.Equal(0, DevicesMgr.ConfigureDevice(Types.DeviceTypeMelvibex4Pt1, port));
                    // The sends happen while preset 2 is selected. Each one takes its dB value
                    // from the index set on cur just before it, as a slider would.
                    GlobalState.Instance.SelectedPresetIdx = 2;
                    cur.Thresh1Idx = 90;
                    cur.GainIdx3 = 30;
                    DevicesMgr.SetCompressorThresholdDb(0, cur.Thresh1Db);
                    DevicesMgr.SetBellFilterGainDb(2, 3);
                    cur.MakeupGainSwIdx = 81;
                    DevicesMgr.SetStereoCompressorMakeupGainDb(0, cur.MakeupGainSwDbVal);
                    // The local index goes back to 80 without sending, so reading 81 later shows
                    // the pull from the board replaced it.
                    cur.MakeupGainSwIdx = 80;

                    // The window opens on preset 1, reading it from the board; preset 2 is then pulled
                    // into the current parameters as Pull Melvibex Data does.
                    GlobalState.Instance.SelectedPresetIdx = 1;
                    GlobalState.Instance.DataIsUnsynced = false;
                    using (var form = new ParameterForm())
                    {
                        form.Show();
                        // A successful pull of preset 2 returns 0. The threshold slider and the
                        // third EQ pad must then show the indices that were sent, 90 and 30.
                        Assert.Equal(0, cur.SetCurrentStateFromMelvibex(SerialMelvibexManager.Instance.GetParamsForChannel(2)));
                        float thresh = Find<VertSliderReadout>(form, s => s.Name == "fDpsThreshSlider").CurValue;
                        float bandGain = Find<EQPadReadout>(form, p => p.Name == "fEqPad3").CurValY;
                        // Even disposed, the window's bindings follow later changes: they must not send them.
                        form.SuspendBinding = true;
                        Assert.Equal(90, thresh);
                        Assert.Equal(30, bandGain);
                        Assert.Equal(81, cur.MakeupGainSwIdx);
                    }
                }
                finally
                {
                    GlobalState.Instance.SelectedPresetIdx = preset;
                    DevicesMgr.ConfigureDevice(Types.DeviceTypeNone, "");
                }
            }
        }

        [Fact]
        public void CevaKeepsThresholdsMixersAndDelays()
        {
            const string port = "/dev/ttyUSB35";
            DpsParamData cur = GlobalState.Instance.CurParamData;
            GlobalState.Instance.SelectedPresetIdx = 1;
            using (new TestBoard("melvibexcevaboard", port))
            {
                try
                {
                    Assert.Equal(0, DevicesMgr.ConfigureDevice(Types.DeviceTypeMelvibexCeva, port));
                    // A 0 dB threshold is 1.0 in Q31, sent as 0x80000000 and read back negative.
                    cur.Thresh1Idx = 104;
                    DevicesMgr.SetCompressorThresholdDb(0, 0);
                    // The read target starts at index 0, so 104 can only come from the board.
                    var read = new DpsParamData { Thresh1Idx = 0 };
                    Assert.Equal(0, read.SetCurrentStateFromMelvibexCeva(MelvibexCevaManager.Instance.GetParamsForChannel(1)));
                    Assert.Equal(104, read.Thresh1Idx);

                    // In the last pre-mixer column, only row 1 is set to 50 percent and the rest
                    // are 0. The whole column must read back equal.
                    DevicesMgr.GetNumPreMixers(out int columns, out int rows);
                    float[] mix = new float[rows];
                    mix[1] = 50;
                    DevicesMgr.SetPreMixerPercents(columns - 1, mix);
                    Assert.Equal(mix, DevicesMgr.GetPreMixerPercents(columns - 1));
                    DevicesMgr.GetNumPostMixers(out columns, out rows);
                    mix = new float[rows];
                    mix[rows - 1] = 25;
                    DevicesMgr.SetPostMixerPercents(0, mix);
                    // Only the first rows entries of the post-mixer read are compared, with 25
                    // percent in the last row of column 0.
                    Assert.Equal(mix, DevicesMgr.GetPostMixerPercents(0).Take(rows));
                    // A 5 written to the last delay must read back as 5.
                    DevicesMgr.SetDelay(DevicesMgr.GetNumDelays() - 1, 5);
                    Assert.Equal(5, DevicesMgr.GetDelay(DevicesMgr.GetNumDelays() - 1));
                }
                finally
                {
                    DevicesMgr.ConfigureDevice(Types.DeviceTypeNone, "");
                }
            }
        }

        [Fact]
        public void SilentBoardFailsTheConnection()
        {
            // An ARM board takes only 0xFF frames, so it answers nothing of the Melvibex console.
            const string port = "/dev/ttyUSB26";
            using (new TestBoard("armboard", port))
            using (WhenDialogOpens(d => d.Close()))
            {
                // The watcher closes the error box so ConfigureDevice can return a nonzero status.
                Assert.NotEqual(0, DevicesMgr.ConfigureDevice(Types.DeviceTypeMelvibex4Pt1, port));
            }
            Assert.Equal(Types.DeviceTypeNone, DevicesMgr.CurrentDeviceType);
            Assert.False(SerialMelvibexManager.Instance.PortIsOpen);
        }
    }
}
