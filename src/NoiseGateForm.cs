/*
 * Edits the noise gate settings of the shared current parameter set and sends each change to the
 * device at once. The form takes GlobalState's CurParamData in its constructor. On load it sets
 * slider defaults and subscribes to that object's PropertyChanged, so that every later change
 * redraws the sliders, checkbox and readouts. Each slider or checkbox handler first writes the new
 * index into the shared parameters, then calls the matching DevicesMgr setter. A user close only
 * hides the form, so the instance and its subscription live on for the next showing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// The noise gate: release, hold, threshold, floor and hysteresis indices and its bypass,
    /// written into GlobalState's current parameters and sent to the device.
    /// </summary>
    public partial class NoiseGateForm : Form
    {
        /// <summary>
        /// Read once at construction; the form follows this object from then on, not later values
        /// of CurParamData.
        /// </summary>
        private DpsParamData fDpsParams;

        public NoiseGateForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
            fDpsParams = GlobalState.Instance.CurParamData;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A freshly constructed DpsParamData supplies the default indices, so each slider's
            // default matches that constructor's values.
            DpsParamData defaults = new DpsParamData();
            fReleaseSlider.DefaultVal = defaults.NoiseGateReleaseIdx;
            fHoldSlider.DefaultVal = defaults.NoiseGateHoldIdx;
            fThreshSlider.DefaultVal = defaults.NoiseGateThreshIdx;
            fFloorSlider.DefaultVal = defaults.NoiseGateFloorIdx;
            fHystSlider.DefaultVal = defaults.NoiseGateHysteresisIdx;

            // The controls follow every change of the parameters, a loaded state included.
            fDpsParams.PropertyChanged += OnParamsChanged;
            OnParamsChanged(this, null);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            GlobalState.Instance.CheckForUnsyncedData();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Cancelling and hiding keeps the form for reuse; closes for any other reason,
                // such as application exit, go ahead.
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Shows the parameters; a control that this changes raises its handler, as a user would.
        /// </summary>
        void OnParamsChanged(object sender, PropertyChangedEventArgs e)
        {
            fReleaseSlider.CurValue = fDpsParams.NoiseGateReleaseIdx;
            fHoldSlider.CurValue = fDpsParams.NoiseGateHoldIdx;
            fThreshSlider.CurValue = fDpsParams.NoiseGateThreshIdx;
            fFloorSlider.CurValue = fDpsParams.NoiseGateFloorIdx;
            fHystSlider.CurValue = fDpsParams.NoiseGateHysteresisIdx;
            fBypassCheck.Checked = fDpsParams.NoiseGateBypass;

            // The release scalar exp(-400 / ((1 + idx) * rate)) has a time constant of
            // (1 + idx) / 400 seconds at any sample rate.
            fReleaseSlider.TextVal = String.Format("{0:0.0} ms", 2.5f * (1 + fDpsParams.NoiseGateReleaseIdx));
            fHoldSlider.TextVal = fDpsParams.NoiseGateHoldIdx.ToString();
            // Threshold index 0 to 100 maps to -100 to 0 dB, so index 70 is shown as
            // StringForDbs(-30); floor index 0 to 40 maps likewise to -40 to 0 dB, and hysteresis
            // is shown as its index in dB.
            fThreshSlider.TextVal = DpsParamData.StringForDbs(fDpsParams.NoiseGateThreshIdx - 100);
            fFloorSlider.TextVal = DpsParamData.StringForDbs(fDpsParams.NoiseGateFloorIdx - 40);
            fHystSlider.TextVal = DpsParamData.StringForDbs(fDpsParams.NoiseGateHysteresisIdx);
        }

        #region Control handlers

        private void OnReleaseChanged(object sender, EventArgs e)
        {
            // The slider value is cast to int, which drops any fraction; the parameter is stored
            // before the device call, so the shared state already holds the value being sent.
            fDpsParams.NoiseGateReleaseIdx = (int)fReleaseSlider.CurValue;
            DevicesMgr.SetNoiseGateRelease(fDpsParams.NoiseGateReleaseIdx);
        }

        private void OnHoldChanged(object sender, EventArgs e)
        {
            fDpsParams.NoiseGateHoldIdx = (int)fHoldSlider.CurValue;
            DevicesMgr.SetNoiseGateHold(fDpsParams.NoiseGateHoldIdx);
        }

        private void OnThreshChanged(object sender, EventArgs e)
        {
            fDpsParams.NoiseGateThreshIdx = (int)fThreshSlider.CurValue;
            DevicesMgr.SetNoiseGateThresh(fDpsParams.NoiseGateThreshIdx);
        }

        private void OnFloorChanged(object sender, EventArgs e)
        {
            fDpsParams.NoiseGateFloorIdx = (int)fFloorSlider.CurValue;
            DevicesMgr.SetNoiseGateFloor(fDpsParams.NoiseGateFloorIdx);
        }

        private void OnHystChanged(object sender, EventArgs e)
        {
            fDpsParams.NoiseGateHysteresisIdx = (int)fHystSlider.CurValue;
            DevicesMgr.SetNoiseGateHysteresis(fDpsParams.NoiseGateHysteresisIdx);
        }

        private void OnBypassChanged(object sender, EventArgs e)
        {
            fDpsParams.NoiseGateBypass = fBypassCheck.Checked;
            // The device call is inverted: a checked bypass box disables the gate, while the
            // parameter stores the bypass flag itself.
            DevicesMgr.SetNoiseGateEnabled(!fBypassCheck.Checked);
        }

        #endregion
    }
}
