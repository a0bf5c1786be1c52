/*
 * Draws a processing-chain diagram over a skinned background and keeps its labels in step with the
 * connected device and the current parameters. The constructor fills every label's text from
 * SignalFlowStrings once InitializeComponent has created them. UpdateSignalFlow then swaps the
 * background image and shows, hides or moves labels, reading both its arguments and
 * GlobalState.Instance.CurParamData. Clicking a label finds the hosting fMainForm and clicks one
 * of its menu items, so the panel relies on sitting inside that form.
 */
using System;
using System.Windows.Forms;

namespace WelraTia
{
    public partial class SignalFlowPanel : UserControl
    {
        public SignalFlowPanel()
        {
            // This must run first, because the label fields stay null until InitializeComponent
            // creates them.
            InitializeComponent();

            fAudioInText.Text         = SignalFlowStrings.AudioInput;
            fNoiseGateText.Text       = SignalFlowStrings.NoiseGate;
            fStereoWideText.Text      = SignalFlowStrings.StereoWide;
            // HPF and Lorsaren AGC each get a pre and a post label with the same text, and
            // UpdateSignalFlow shows only one label of each pair at a time.
            fHpfPreText.Text          = SignalFlowStrings.Hpf;
            fHpfPostText.Text         = SignalFlowStrings.Hpf;
            fVirtualSubText.Text      = SignalFlowStrings.VirtualSub;
            fEqText.Text              = SignalFlowStrings.Eq;
            fLorsarenPreText.Text     = SignalFlowStrings.LorsarenAgc;
            fLorsarenPostText.Text    = SignalFlowStrings.LorsarenAgc;
            fXoverText.Text           = SignalFlowStrings.TriBandXover;
            fLowAgcText.Text          = SignalFlowStrings.LowAgc;
            fHighAgcText.Text         = SignalFlowStrings.HighAgc;
            fHighAgcOutText.Text      = SignalFlowStrings.HighAgc;
            fLimiterText.Text         = SignalFlowStrings.Limiter;
            fTopDashes.Text           = SignalFlowStrings.LimiterDashes;
            fBottomDashes.Text        = SignalFlowStrings.LimiterDashes;
            fAudioOutText.Text        = SignalFlowStrings.AudioOutput;
            fOutputTop.Text           = SignalFlowStrings.OutputRight;
            fOutputHigh.Text          = SignalFlowStrings.OutputHigh;
            fOutputBottom.Text        = SignalFlowStrings.OutputLeft;
            fOutputLow.Text           = SignalFlowStrings.OutputLow;
            fSubText.Text             = SignalFlowStrings.Sub;
        }

        /// <summary>
        /// The signalFlow and lorsarenAgcMode arguments only set label positions. The output-label
        /// and Lorsaren show/hide choices read GlobalState.Instance.CurParamData instead, so the
        /// two sources work side by side.
        /// </summary>
        public void UpdateSignalFlow(DpsParamData.OutputAgcType agc, DpsParamData.SignalFlowModes signalFlow, DpsParamData.LorsarenAgcIo lorsarenAgcMode, DpsParamData.HighAgcModes highAgcMode)
        {
            // The high AGC output label starts hidden on every call, and only the serial ARM or
            // Daltaza bridge branch below can show it.
            fHighAgcOutText.Hide();

            switch (agc)
            {
                case DpsParamData.OutputAgcType.AgcType3Band:
                    BackgroundImage = SkinManager.Instance.SigFlowSmallSpkrBg;
                    fXoverText.Text = SignalFlowStrings.TriBandXover;
                    // For example, with SignalFlow1Pt1TwoLow the high AGC label moves to x=335;
                    // any other mode puts it at 414.
                    fHighAgcText.Left = signalFlow == DpsParamData.SignalFlowModes.SignalFlow1Pt1TwoLow ? 335 : 414;
                    fHighAgcText.Show();
                    break;

                case DpsParamData.OutputAgcType.AgcTypeFullBand:
                    BackgroundImage = SkinManager.Instance.SigFlowSmallSpkr2Bg;
                    fXoverText.Text = SignalFlowStrings.NoXover;
                    fHighAgcText.Hide();
                    break;

                case DpsParamData.OutputAgcType.AgcTypeLowOnly:
                    BackgroundImage = SkinManager.Instance.SigFlowSmallSpkr2Bg;
                    fXoverText.Text = SignalFlowStrings.TwoBandXover;
                    fHighAgcText.Hide();
                    break;

                case DpsParamData.OutputAgcType.AgcType2Band:
                // Any enum value not listed above falls through to the two-band background and
                // crossover text.
                default:
                    BackgroundImage = SkinManager.Instance.SigFlowSmallSpkr2Bg;
                    fXoverText.Text = SignalFlowStrings.TwoBandXover;
                    fHighAgcText.Show();
                    break;
            }
            // On serial ARM and Daltaza bridge devices, the highAgcMode test at the end decides
            // which of the two high AGC labels ends up visible. For example, with full-band AGC
            // and a mode other than HighAgcOutput, fHighAgcText is still shown.
            if (DevicesMgr.DeviceTypes.DeviceTypeSerialArm == DevicesMgr.CurrentDeviceType || DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge == DevicesMgr.CurrentDeviceType)
            {
                if (agc == DpsParamData.OutputAgcType.AgcTypeLowOnly || agc == DpsParamData.OutputAgcType.AgcType3Band || agc == DpsParamData.OutputAgcType.AgcType2Band)
                {
                    fHighAgcText.Show();
                }
                else
                {
                    fHighAgcText.Hide();
                }
                if (highAgcMode == DpsParamData.HighAgcModes.HighAgcOutput)
                {
                    fHighAgcOutText.Show();
                    fHighAgcText.Hide();
                }
                else 
                {
                    fHighAgcText.Show();
                    fHighAgcOutText.Hide();
                }
            }
            // The limiter label is shown only for these four device types, including the case
            // where no device is present.
            if (DevicesMgr.DeviceTypes.DeviceTypeDpsDriver == DevicesMgr.CurrentDeviceType ||
                DevicesMgr.DeviceTypes.DeviceTypeSerialArm == DevicesMgr.CurrentDeviceType ||
                DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge == DevicesMgr.CurrentDeviceType ||
                DevicesMgr.DeviceTypes.DeviceTypeNone == DevicesMgr.CurrentDeviceType)
            {
                fLimiterText.Show();
            }
            else
            {
                fLimiterText.Hide();
            }

            // These optional output labels are hidden first, so none stays visible from an earlier
            // mode. At most one branch below shows some of them again, and any other flow mode
            // leaves them all hidden. fOutputTop and fOutputBottom are not changed here, so they
            // keep their designer visibility.
            fTopDashes.Hide();
            fBottomDashes.Hide();
            fOutputHigh.Hide();
            fOutputLow.Hide();
            fSubText.Hide();
            if (GlobalState.Instance.CurParamData.SignalFlowMode == DpsParamData.SignalFlowModes.SignalFlow1Pt1OneLow)
            {
                fBottomDashes.Show();
                fOutputHigh.Show();
                fOutputLow.Show();
            }
            else if (GlobalState.Instance.CurParamData.SignalFlowMode == DpsParamData.SignalFlowModes.SignalFlow1Pt1TwoLow)
            {
                fTopDashes.Show();
                fOutputHigh.Show();
                fOutputLow.Show();
            }
            else if (GlobalState.Instance.CurParamData.SignalFlowMode == DpsParamData.SignalFlowModes.SignalFlow2Pt1)
            {
                fBottomDashes.Show();
                fSubText.Show();
            }

            if (DpsParamData.LorsarenAgcIo.LorsarenAgcOutput == GlobalState.Instance.CurParamData.LorsarenAgcMode)
            {
                fLorsarenPreText.Hide();
                // The post label moves to x=414 only when the signalFlow argument is
                // SignalFlow1Pt1TwoLow and the lorsarenAgcMode argument is LorsarenAgcOutput. For
                // example, the 2.1 flow puts it at 335.
                fLorsarenPostText.Left = signalFlow == DpsParamData.SignalFlowModes.SignalFlow1Pt1TwoLow && lorsarenAgcMode == DpsParamData.LorsarenAgcIo.LorsarenAgcOutput ? 414 : 335;
                fLorsarenPostText.Show();
            }
            else
            {
                fLorsarenPreText.Show();
                fLorsarenPostText.Hide();
            }

            // With virtual bass on, the HPF label moves from the pre position to the post position
            // and the virtual sub label appears. With it off, the reverse happens.
            if (GlobalState.Instance.CurParamData.VirtualBassEnabled)
            {
                fVirtualSubText.Show();
                fHpfPostText.Show();
                fHpfPreText.Hide();
            }
            else
            {
                fVirtualSubText.Hide();
                fHpfPostText.Hide();
                fHpfPreText.Show();
            }
        }

        private void OpenMetersClicked(object sender, EventArgs e)
        {
            // The result of FindForm is cast to fMainForm. PerformClick then runs whatever the
            // menu item's Click handler does, so the panel opens the same view as the menu.
            var app = (fMainForm)FindForm();
            app.fMetersMenuItem.PerformClick();
        }

        private void OpenNoiseGateClicked(object sender, EventArgs e)
        {
            var app = (fMainForm)FindForm();
            app.fNoiseGateMenuItem.PerformClick();
        }

        private void OpenStereoWideClicked(object sender, EventArgs e)
        {
            var app = (fMainForm)FindForm();
            app.fStereoWidenMenuItem.PerformClick();
        }

        private void OpenUserCtrlClicked(object sender, EventArgs e)
        {
            var app = (fMainForm)FindForm();
            app.fUserCtrlMenuItem.PerformClick();
        }

        private void OpenLimiterClicked(object sender, EventArgs e)
        {
            var app = (fMainForm)FindForm();
            app.fLimiterMenuItem.PerformClick();
        }

        private void OpenParamsClicked(object sender, EventArgs e)
        {
            var app = (fMainForm)FindForm();
            app.fParameterMenuItem.PerformClick();
        }

        private void OpenVirtualSubClicked(object sender, EventArgs e)
        {
            var app = (fMainForm)FindForm();
            app.fVirtualBassMenuItem.PerformClick();
        }
    }
}
