/*
 * Shows the virtual subwoofer and resonant low-pass values of the shared current parameter set,
 * and pushes each user change into that set and to the device. The form holds a reference to
 * GlobalState's current DpsParamData, not a copy. Edits made elsewhere and loaded states reach the
 * form through PropertyChanged, which OnLoad subscribes to before filling the controls once. Each
 * control handler writes its value into the parameters first and then sends it through DevicesMgr.
 * When the user closes the form it is only hidden, so the same instance and its subscription serve
 * later showings.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// The virtual subwoofer (virtual bass) and its resonant low-pass filter, written into
    /// GlobalState's current parameters and sent to the device.
    /// </summary>
    public partial class VirtualBassForm : Form
    {
        /// <summary>
        /// This object is shared through GlobalState and the form never replaces it, so the
        /// PropertyChanged subscription made in OnLoad stays on the object that others change.
        /// </summary>
        private DpsParamData fDpsParams;

        public VirtualBassForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
            fDpsParams = GlobalState.Instance.CurParamData;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A freshly built DpsParamData holds the default values, which the sliders keep as
            // their DefaultVal; the current values come from fDpsParams below.
            DpsParamData defaults = new DpsParamData();
            fRecLevelSlider.DefaultVal = defaults.VirtualBassRecLevel;
            fThreshSlider.DefaultVal = defaults.VirtualBassThresh;
            fTargetSlider.DefaultVal = defaults.VirtualBassLevelTarget;
            fMaxBoostSlider.DefaultVal = defaults.VirtualBassMaxBoost;
            fResponseSlider.DefaultVal = defaults.VirtualBassResponseTime;
            fLpfFreqSlider.DefaultVal = defaults.ResonantLpfFreqIdx;
            fLpfQSlider.DefaultVal = defaults.ResonantLpfQIdx;

            // The controls follow every change of the parameters, a loaded state included.
            fDpsParams.PropertyChanged += OnParamsChanged;
            // This call is made by hand because subscribing alone does not show the values already
            // in place; null is passed because no single property is named.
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
            // Only a close by the user is turned into a hide; closes for other reasons go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// The level indices are half-dB steps up from -80 dB, as the device calls read them.
        /// </summary>
        static string LevelStr(int idx)
        {
            // For example, index 0 is -80 dB, 160 is 0 dB and 200, the top of the level sliders,
            // is +20 dB.
            return DpsParamData.StringForDbs(idx / 2.0f - 80.0f);
        }

        /// <summary>
        /// Shows the parameters; a control that this changes raises its handler, as a user would.
        /// </summary>
        void OnParamsChanged(object sender, PropertyChangedEventArgs e)
        {
            fEnableSwitch.Checked = fDpsParams.VirtualBassEnabled;
            fRecLevelSlider.CurValue = fDpsParams.VirtualBassRecLevel;
            fThreshSlider.CurValue = fDpsParams.VirtualBassThresh;
            fTargetSlider.CurValue = fDpsParams.VirtualBassLevelTarget;
            fMaxBoostSlider.CurValue = fDpsParams.VirtualBassMaxBoost;
            fResponseSlider.CurValue = fDpsParams.VirtualBassResponseTime;
            fLpfFreqSlider.CurValue = fDpsParams.ResonantLpfFreqIdx;
            fLpfQSlider.CurValue = fDpsParams.ResonantLpfQIdx;

            fRecLevelSlider.TextVal = LevelStr(fDpsParams.VirtualBassRecLevel);
            fThreshSlider.TextVal = LevelStr(fDpsParams.VirtualBassThresh);
            fTargetSlider.TextVal = LevelStr(fDpsParams.VirtualBassLevelTarget);
            fMaxBoostSlider.TextVal = LevelStr(fDpsParams.VirtualBassMaxBoost);
            // The response and filter sliders don't use the level scale: response shows the raw
            // index, the frequency uses the parameters' own string and Q shows one decimal place.
            fResponseSlider.TextVal = fDpsParams.VirtualBassResponseTime.ToString();
            fLpfFreqSlider.TextVal = fDpsParams.ResonantLpfFreqStr;
            fLpfQSlider.TextVal = String.Format("{0:0.0}", fDpsParams.ResonantLpfQVal);
        }

        #region Control handlers

        private void OnEnableChanged(object sender, EventArgs e)
        {
            fDpsParams.VirtualBassEnabled = fEnableSwitch.Checked;
            DevicesMgr.SetVirtualBassEnabled(fEnableSwitch.Checked);
        }

        private void OnRecLevelChanged(object sender, EventArgs e)
        {
            // The float slider value is truncated to an int index, and the device is sent the
            // value read back from the parameters, so it matches what the parameter set holds.
            fDpsParams.VirtualBassRecLevel = (int)fRecLevelSlider.CurValue;
            DevicesMgr.SetVirtualBassRecLevel(fDpsParams.VirtualBassRecLevel);
        }

        private void OnThreshChanged(object sender, EventArgs e)
        {
            fDpsParams.VirtualBassThresh = (int)fThreshSlider.CurValue;
            DevicesMgr.SetVirtualBassThreshold(fDpsParams.VirtualBassThresh);
        }

        private void OnTargetChanged(object sender, EventArgs e)
        {
            fDpsParams.VirtualBassLevelTarget = (int)fTargetSlider.CurValue;
            DevicesMgr.SetVirtualBassLevelTarget(fDpsParams.VirtualBassLevelTarget);
        }

        private void OnMaxBoostChanged(object sender, EventArgs e)
        {
            fDpsParams.VirtualBassMaxBoost = (int)fMaxBoostSlider.CurValue;
            DevicesMgr.SetVirtualBassMaxBoost(fDpsParams.VirtualBassMaxBoost);
        }

        private void OnResponseChanged(object sender, EventArgs e)
        {
            fDpsParams.VirtualBassResponseTime = (int)fResponseSlider.CurValue;
            DevicesMgr.SetVirtualBassResponseTime(fDpsParams.VirtualBassResponseTime);
        }

        private void OnLpfFreqChanged(object sender, EventArgs e)
        {
            fDpsParams.ResonantLpfFreqIdx = (int)fLpfFreqSlider.CurValue;
            DevicesMgr.SetResonantLpfFreq((int)fDpsParams.ResonantLpfFreqIdx);
        }

        private void OnLpfQChanged(object sender, EventArgs e)
        {
            // The index is ten times Q, so 7 is Q 0.7.
            fDpsParams.ResonantLpfQIdx = (int)fLpfQSlider.CurValue;
            // The device is sent the Q value, not the index, while the frequency handler sends its
            // index.
            DevicesMgr.SetResonantLpfQ(fDpsParams.ResonantLpfQVal);
        }

        #endregion
    }
}
