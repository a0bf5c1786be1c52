/*
 * Keeps a window of user-level audio controls in step with the shared parameter object from
 * GlobalState. Once loaded, the form listens to that object's PropertyChanged and copies every
 * value into its sliders, check boxes, switch and menus. Going the other way, each control's
 * handler stores the new value in the same object and then calls the matching DevicesMgr setter.
 * Closing by the user only hides the form, so the instance and its subscription stay alive and are
 * reused when it is shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Custom_Controls;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// User gain, the user EQ's bass and treble bells, the headphone virtualizer, the pitch
    /// shifter and hear enhancement. Every change is written into GlobalState's current
    /// parameters and sent to the device.
    /// </summary>
    public partial class UserControlsForm : Form
    {
        /// <summary>
        /// Set once in the constructor and never read again from GlobalState, so all reads and
        /// writes here go to that one object.
        /// </summary>
        private DpsParamData fDpsParams;

        // Tags 10 and 11 of DpsParamData are the user EQ's bass and treble bells; the device
        // calls number them 0 and 1.
        const int kBassTag = 10;
        const int kTrebleTag = 11;

        public UserControlsForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
            fDpsParams = GlobalState.Instance.CurParamData;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // A new DpsParamData is made only to read its starting values, which become each
            // slider's DefaultVal.
            DpsParamData defaults = new DpsParamData();
            fGainSlider.DefaultVal = defaults.UserGainIdx;
            fBassFcSlider.DefaultVal = defaults.UserEqBassFcIdx;
            fBassGainSlider.DefaultVal = defaults.UserEqBassGainIdx;
            fBassQSlider.DefaultVal = defaults.UserEqBassQIdx;
            fTrebleFcSlider.DefaultVal = defaults.UserEqTrebleFcIdx;
            fTrebleGainSlider.DefaultVal = defaults.UserEqTrebleGainIdx;
            fTrebleQSlider.DefaultVal = defaults.UserEqTrebleQIdx;
            fHpDelaySlider.DefaultVal = defaults.HeadphonesDelaySamples;
            fHpSideSlider.DefaultVal = defaults.HeadphonesSideGainDb;
            fPitchSlider.DefaultVal = defaults.PitchShiftSemitones;

            // The controls follow every change of the parameters, a loaded state included.
            fDpsParams.PropertyChanged += OnParamsChanged;
            // Called directly with null arguments; OnParamsChanged reads every property and
            // ignores which one changed, so null is fine.
            OnParamsChanged(this, null);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // Runs on every activation, including each time the hidden form is brought back.
            GlobalState.Instance.CheckForUnsyncedData();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a user close is turned into a hide; closes for other reasons, such as the
            // application exiting, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Shows the parameters. A control that this changes raises its handler, which writes the
        /// same value back and sends it; an unchanged control raises nothing.
        /// </summary>
        void OnParamsChanged(object sender, PropertyChangedEventArgs e)
        {
            // The numeric values are assigned before the readout texts, and the texts are read
            // from fDpsParams, not from the sliders.
            fGainSlider.CurValue = fDpsParams.UserGainIdx;
            fBassFcSlider.CurValue = fDpsParams.UserEqBassFcIdx;
            fBassGainSlider.CurValue = fDpsParams.UserEqBassGainIdx;
            fBassQSlider.CurValue = fDpsParams.UserEqBassQIdx;
            fTrebleFcSlider.CurValue = fDpsParams.UserEqTrebleFcIdx;
            fTrebleGainSlider.CurValue = fDpsParams.UserEqTrebleGainIdx;
            fTrebleQSlider.CurValue = fDpsParams.UserEqTrebleQIdx;
            fHpDelaySlider.CurValue = fDpsParams.HeadphonesDelaySamples;
            fHpSideSlider.CurValue = fDpsParams.HeadphonesSideGainDb;
            fPitchSlider.CurValue = fDpsParams.PitchShiftSemitones;
            fEqBypassCheck.Checked = fDpsParams.UserEqBypass;
            fHpBypassCheck.Checked = fDpsParams.HeadphonesBypass;
            fPitchBypassCheck.Checked = fDpsParams.PitchShiftBypass;
            // Any nonzero value shows as on; if that flips the switch, OnHearChanged stores 1, so
            // a stored 2 becomes 1.
            fHearSwitch.Checked = (fDpsParams.DpsHearEnabled != 0);

            fGainSlider.TextVal = fDpsParams.UserGainDbStr;
            fBassFcSlider.TextVal = fDpsParams.GetFcHzStrForTag(kBassTag);
            fBassGainSlider.TextVal = fDpsParams.GetGainDbStrForTag(kBassTag);
            fBassQSlider.TextVal = fDpsParams.GetQStrForTag(kBassTag);
            fTrebleFcSlider.TextVal = fDpsParams.GetFcHzStrForTag(kTrebleTag);
            fTrebleGainSlider.TextVal = fDpsParams.GetGainDbStrForTag(kTrebleTag);
            fTrebleQSlider.TextVal = fDpsParams.GetQStrForTag(kTrebleTag);
            fHpDelaySlider.TextVal = fDpsParams.HeadphonesDelaySamples.ToString();
            fHpSideSlider.TextVal = DpsParamData.StringForDbs(fDpsParams.HeadphonesSideGainDb);
            // The sign is shown except for zero: 3 gives "+3", -2 gives "-2", 0 gives "0".
            fPitchSlider.TextVal = String.Format("{0:+0;-0;0}", fDpsParams.PitchShiftSemitones);

            // Unlike the assignments above, these selections raise no handler, so nothing is sent
            // to the device for them.
            SkinLayout.Select(fEqPositionDrop, fDpsParams.UserEqPosition);
            SkinLayout.Select(fHpModeDrop, fDpsParams.HeadphonesMode);
            SkinLayout.Select(fPitchModeDrop, fDpsParams.PitchShiftMode);
            SkinLayout.Select(fPitchQualityDrop, fDpsParams.PitchShiftQuality);
        }

        #region Control handlers

        private void OnGainChanged(object sender, EventArgs e)
        {
            // The (int) cast drops any fraction of the slider value, so 12.7 is stored as 12; the
            // value is stored before SetUserGain, which is passed nothing.
            fDpsParams.UserGainIdx = (int)fGainSlider.CurValue;
            DevicesMgr.SetUserGain();
        }

        private void OnBassFcChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqBassFcIdx = (int)fBassFcSlider.CurValue;
            // The frequency sent is read from fDpsParams for the bass tag after the new index is
            // stored, and its (int) cast drops any fraction; 0 is the bass bell.
            DevicesMgr.SetUserEqFreq(0, (int)fDpsParams.GetFcHzForTag(kBassTag));
        }

        private void OnBassGainChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqBassGainIdx = (int)fBassGainSlider.CurValue;
            // The gain in dB is sent as returned, with no cast.
            DevicesMgr.SetUserEqGainDb(0, fDpsParams.GetGainDbForTag(kBassTag));
        }

        private void OnBassQChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqBassQIdx = (int)fBassQSlider.CurValue;
            DevicesMgr.SetUserEqQ(0, fDpsParams.GetQValForTag(kBassTag));
        }

        private void OnTrebleFcChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqTrebleFcIdx = (int)fTrebleFcSlider.CurValue;
            // Same as the bass path, with tag 11 and bell number 1.
            DevicesMgr.SetUserEqFreq(1, (int)fDpsParams.GetFcHzForTag(kTrebleTag));
        }

        private void OnTrebleGainChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqTrebleGainIdx = (int)fTrebleGainSlider.CurValue;
            DevicesMgr.SetUserEqGainDb(1, fDpsParams.GetGainDbForTag(kTrebleTag));
        }

        private void OnTrebleQChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqTrebleQIdx = (int)fTrebleQSlider.CurValue;
            DevicesMgr.SetUserEqQ(1, fDpsParams.GetQValForTag(kTrebleTag));
        }

        private void OnEqBypassChanged(object sender, EventArgs e)
        {
            fDpsParams.UserEqBypass = fEqBypassCheck.Checked;
            // The check box's state is sent directly, equal to what was just stored.
            DevicesMgr.SetUserEqBypass(fEqBypassCheck.Checked);
        }

        private void OnEqPositionSelected(object sender, EventArgs e)
        {
            // The menu's order is the position's value: 0 off, 1 pre, 2 post (as the Jacinto 6
            // block documents it).
            fDpsParams.UserEqPosition = fEqPositionDrop.SelectedMenuItemIndex();
            // Sends the value just stored rather than reading the menu a second time.
            DevicesMgr.SetUserEqPosition(fDpsParams.UserEqPosition);
        }

        private void OnHpDelayChanged(object sender, EventArgs e)
        {
            fDpsParams.HeadphonesDelaySamples = (int)fHpDelaySlider.CurValue;
            DevicesMgr.SetHeadphonesDelaySamples(fDpsParams.HeadphonesDelaySamples);
        }

        private void OnHpSideChanged(object sender, EventArgs e)
        {
            // No cast here: the side gain, ranging from -12 to 12 on its slider, is stored and
            // sent with any fraction kept.
            fDpsParams.HeadphonesSideGainDb = fHpSideSlider.CurValue;
            DevicesMgr.SetHeadphonesSideGain(fDpsParams.HeadphonesSideGainDb);
        }

        private void OnHpModeSelected(object sender, EventArgs e)
        {
            // Menu order gives the value: MODE 1 is 0, MODE 2 is 1, MODE 3 is 2.
            fDpsParams.HeadphonesMode = fHpModeDrop.SelectedMenuItemIndex();
            DevicesMgr.SetHeadphonesMode(fDpsParams.HeadphonesMode);
        }

        private void OnHpBypassChanged(object sender, EventArgs e)
        {
            fDpsParams.HeadphonesBypass = fHpBypassCheck.Checked;
            DevicesMgr.SetHeadphonesBypass(fHpBypassCheck.Checked);
        }

        private void OnPitchChanged(object sender, EventArgs e)
        {
            // Whole semitones from -12 to 12, the slider's range in the designer.
            fDpsParams.PitchShiftSemitones = (int)fPitchSlider.CurValue;
            DevicesMgr.SetPitchShifterSemitones(fDpsParams.PitchShiftSemitones);
        }

        private void OnPitchModeSelected(object sender, EventArgs e)
        {
            fDpsParams.PitchShiftMode = fPitchModeDrop.SelectedMenuItemIndex();
            DevicesMgr.SetPitchShifterMode(fDpsParams.PitchShiftMode);
        }

        private void OnPitchQualitySelected(object sender, EventArgs e)
        {
            // LOW, MEDIUM and HIGH are stored as 0, 1 and 2.
            fDpsParams.PitchShiftQuality = fPitchQualityDrop.SelectedMenuItemIndex();
            DevicesMgr.SetPitchShifterQuality(fDpsParams.PitchShiftQuality);
        }

        private void OnPitchBypassChanged(object sender, EventArgs e)
        {
            fDpsParams.PitchShiftBypass = fPitchBypassCheck.Checked;
            DevicesMgr.SetPitchShifterBypass(fPitchBypassCheck.Checked);
        }

        private void OnHearChanged(object sender, EventArgs e)
        {
            // The switch's bool becomes 1 or 0, both for the stored value and for the device call.
            fDpsParams.DpsHearEnabled = fHearSwitch.Checked ? 1 : 0;
            DevicesMgr.SetHearEnabled(fDpsParams.DpsHearEnabled);
        }

        #endregion
    }
}
