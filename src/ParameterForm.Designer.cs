using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WelraTia.Custom_Controls;

namespace WelraTia {

    public class ParameterForm : Form {

        public string[] fOutputAgcTypes = new string[] { "2-BAND", "3-BAND", "FULL-BAND" };
        DpsParamData.OutputAgcType fOutputAgcMode = DpsParamData.OutputAgcType.AgcTypeNone;
        public DpsParamData.OutputAgcType OutputAgcMode {
            get { return fOutputAgcMode; }
            set {
                if (value != fOutputAgcMode) {
                    fOutputAgcMode = value;
                    fAgcTypeCombo.SelectMenuItem((int)fOutputAgcMode);
                    OnAgcTypeChanged(fAgcTypeCombo, System.EventArgs.Empty);
                }
            }
        }

        public DpsParamData.LorsarenAgcIo LorsarenAgcMode {
            get { return fLorsarenAgcMode; }
            set {
                if (value != fLorsarenAgcMode) {
                    fLorsarenAgcMode = value;
                    fLorsarenAgcCombo.SelectMenuItem((int)fLorsarenAgcMode);
                    this.OnLorsarenAgcChanged(this.fLorsarenAgcCombo, System.EventArgs.Empty);
                }
            }
        }

        public DpsParamData.HighAgcModes HighAgcMode
        {
            get { return fHighAgcMode; }
            set
            {
                if (value != fHighAgcMode)
                {
                    fHighAgcMode = value;
                    fHighAgcCombo.SelectMenuItem((int)fHighAgcMode);
                    this.OnHighAgcChanged(this.fHighAgcCombo, System.EventArgs.Empty);
                }
            }
        }
        DpsParamData fDpsParams;
        DpsParamData.LorsarenAgcIo fLorsarenAgcMode;
        DpsParamData.HighAgcModes fHighAgcMode;
        SecretShelfForm fSecretForm;

        public bool SuspendBinding { get; set; }

        public ParameterForm() {
            InitializeComponent();

            this.BackgroundImage = SkinManager.Instance.MainBackground;
            this.Icon = global::WelraTia.Properties.Resources.DPSWrench;
            //
            //Setting all custom Images
            //
            this.fOnOffButton.CheckedImage = SkinManager.Instance.BButtonOn;
            this.fOnOffButton.UncheckedImage = SkinManager.Instance.BButtonOff;
            
            this.fPreset1Button.CheckedImage = SkinManager.Instance.PresetOn;
            this.fPreset1Button.UncheckedImage = SkinManager.Instance.PresetOff;

            this.fPreset2Button.CheckedImage = SkinManager.Instance.PresetOn;
            this.fPreset2Button.UncheckedImage = SkinManager.Instance.PresetOff;

            this.fPreset3Button.CheckedImage = SkinManager.Instance.PresetOn;
            this.fPreset3Button.UncheckedImage = SkinManager.Instance.PresetOff;

            this.fPreset4Button.CheckedImage = SkinManager.Instance.PresetOn;
            this.fPreset4Button.UncheckedImage = SkinManager.Instance.PresetOff;

            this.fSavePreset1Button.CheckedImage = SkinManager.Instance.SavePresetStored;
            this.fSavePreset1Button.UncheckedImage = SkinManager.Instance.SavePresetOff;
            this.fSavePreset1Button.ClickedImage = SkinManager.Instance.SavePresetClicked;

            this.fSavePreset2Button.CheckedImage = SkinManager.Instance.SavePresetStored;
            this.fSavePreset2Button.UncheckedImage = SkinManager.Instance.SavePresetOff;
            this.fSavePreset2Button.ClickedImage = SkinManager.Instance.SavePresetClicked;

            this.fSavePreset3Button.CheckedImage = SkinManager.Instance.SavePresetStored;
            this.fSavePreset3Button.UncheckedImage = SkinManager.Instance.SavePresetOff;
            this.fSavePreset3Button.ClickedImage = SkinManager.Instance.SavePresetClicked;

            this.fSavePreset4Button.CheckedImage = SkinManager.Instance.SavePresetStored;
            this.fSavePreset4Button.UncheckedImage = SkinManager.Instance.SavePresetOff;
            this.fSavePreset4Button.ClickedImage = SkinManager.Instance.SavePresetClicked;

            foreach (var a in fOutputAgcTypes) {
                fAgcTypeCombo.AddMenuItem(a);
            }
            fLorsarenAgcCombo.AddMenuItem("INPUT");
            fLorsarenAgcCombo.AddMenuItem("OUTPUT");

            fHighAgcCombo.AddMenuItem("HIGH BAND");
            fHighAgcCombo.AddMenuItem("OUTPUT");

            fDpsParams = GlobalState.Instance.CurParamData;
            DevicesMgr.DpsEnabled += new DevicesMgr.DpsEnabledHandler(OnDpsEnabled);
            SuspendBinding = false;
        }

        int fInputFcBypass;
        public int InputFcBypass { get { return fInputFcBypass; } set { if (value != fInputFcBypass) { fInputFcBypass = value; fBypassHpfMenu.Checked = fDpsParams.InputFcBypass; } } }

        /// <summary>
        /// Bind all the View objects (controls) to the Model objects (data)
        /// </summary>
        protected void BindControls() {
            BindingSource src = new BindingSource();
            src.DataSource = fDpsParams;

            //
            //make sure we don't have any bindings already there
            //
            this.DataBindings.Clear();

            fInputGainSlider.DataBindings.Clear();
            fInputFcSlider.DataBindings.Clear();
            fOutputGainSlider.DataBindings.Clear();

            fCompLoFcSlider.DataBindings.Clear();
            fCompHiFcSlider.DataBindings.Clear();

            fDpsSenseSlider.DataBindings.Clear();
            fDpsThreshSlider.DataBindings.Clear();
            fDpsAttackSlider.DataBindings.Clear();
            fDpsReleaseSlider.DataBindings.Clear();
            fDpsRatioSlider.DataBindings.Clear();
            fDpsMakeupGainSlider.DataBindings.Clear();

            fLoThreshSlider.DataBindings.Clear();
            fLoAttackSlider.DataBindings.Clear();
            fLoReleaseSlider.DataBindings.Clear();
            fLoRatioSlider.DataBindings.Clear();
            fLoMakeupGainSlider.DataBindings.Clear();

            fHiThreshSlider.DataBindings.Clear();
            fHiAttackSlider.DataBindings.Clear();
            fHiReleaseSlider.DataBindings.Clear();
            fHiRatioSlider.DataBindings.Clear();
            fHiMakeupGainSlider.DataBindings.Clear();

            foreach (var a in Controls.OfType<EQPadReadout>()) {
                short index = Convert.ToInt16(a.Tag);
                a.DataBindings.Clear();
                a.DataBindings.Clear();
                a.DataBindings.Clear();
            }

            DataBindings.Add("LorsarenAgcMode", src, "LorsarenAgcMode", false, DataSourceUpdateMode.Never);
            DataBindings.Add("HighAgcMode", src, "HighAgcMode", false, DataSourceUpdateMode.Never);
            DataBindings.Add("OutputAgcMode", src, "OutputAgcMode", false, DataSourceUpdateMode.Never);

            fInputGainSlider.DataBindings.Add("CurValue", src, "InputGainIdx", false, DataSourceUpdateMode.Never);
            DataBindings.Add("InputFcBypass", src, "InputFcBypass", false, DataSourceUpdateMode.Never);
            fInputFcSlider.DataBindings.Add("CurValue", src, "InputFcIdx", false, DataSourceUpdateMode.Never);
            fOutputGainSlider.DataBindings.Add("CurValue", src, "OutputGainIdx", false, DataSourceUpdateMode.Never);

            fCompLoFcSlider.DataBindings.Add("CurValue", src, "CompLoFcIdx", false, DataSourceUpdateMode.Never);
            fCompHiFcSlider.DataBindings.Add("CurValue", src, "CompHiFcIdx", false, DataSourceUpdateMode.Never);

            fDpsSenseSlider.DataBindings.Add("CurValue", src, "Sense1Idx", false, DataSourceUpdateMode.Never);
            fDpsThreshSlider.DataBindings.Add("CurValue", src, "Thresh1Idx", false, DataSourceUpdateMode.Never);
            fDpsAttackSlider.DataBindings.Add("CurValue", src, "Attack1Idx", false, DataSourceUpdateMode.Never);
            fDpsReleaseSlider.DataBindings.Add("CurValue", src, "Release1Idx", false, DataSourceUpdateMode.Never);
            fDpsRatioSlider.DataBindings.Add("CurValue", src, "Ratio1Idx", false, DataSourceUpdateMode.Never);
            fDpsMakeupGainSlider.DataBindings.Add("CurValue", src, "MakeupGain1Idx", false, DataSourceUpdateMode.Never);

            fLoThreshSlider.DataBindings.Add("CurValue", src, "Thresh2Idx", false, DataSourceUpdateMode.Never);
            fLoAttackSlider.DataBindings.Add("CurValue", src, "Attack2Idx", false, DataSourceUpdateMode.Never);
            fLoReleaseSlider.DataBindings.Add("CurValue", src, "Release2Idx", false, DataSourceUpdateMode.Never);
            fLoRatioSlider.DataBindings.Add("CurValue", src, "Ratio2Idx", false, DataSourceUpdateMode.Never);
            fLoMakeupGainSlider.DataBindings.Add("CurValue", src, "MakeupGain2Idx", false, DataSourceUpdateMode.Never);

            fHiThreshSlider.DataBindings.Add("CurValue", src, "Thresh3Idx", false, DataSourceUpdateMode.Never);
            fHiAttackSlider.DataBindings.Add("CurValue", src, "Attack3Idx", false, DataSourceUpdateMode.Never);
            fHiReleaseSlider.DataBindings.Add("CurValue", src, "Release3Idx", false, DataSourceUpdateMode.Never);
            fHiRatioSlider.DataBindings.Add("CurValue", src, "Ratio3Idx", false, DataSourceUpdateMode.Never);
            fHiMakeupGainSlider.DataBindings.Add("CurValue", src, "MakeupGain3Idx", false, DataSourceUpdateMode.Never);

            // The pads bind through src like the sliders, so under Mono they follow its resets too.
            foreach (var a in Controls.OfType<EQPadReadout>()) {
                int ndx = Convert.ToInt16(a.Tag) + 1;
                a.DataBindings.Add("CurValX", src, "FcIdx" + ndx, false, DataSourceUpdateMode.Never);
                a.DataBindings.Add("CurValY", src, "GainIdx" + ndx, false, DataSourceUpdateMode.Never);
                a.DataBindings.Add("CurValQ", src, "QIdx" + ndx, false, DataSourceUpdateMode.Never);
            }
        }

        /// <summary>
        /// Initialize the controls with the given parameter data.
        /// </summary>
        protected void InitControlsWithData(DpsParamData data) {
            fInputGainSlider.CurValue = data.InputGainIdx;
            fInputFcSlider.CurValue = data.InputFcIdx;
            fOutputGainSlider.CurValue = data.OutputGainIdx;

            fCompLoFcSlider.CurValue = data.CompLoFcIdx;
            fCompHiFcSlider.CurValue = data.CompHiFcIdx;

            fDpsSenseSlider.CurValue = data.Sense1Idx;
            fDpsThreshSlider.CurValue = data.Thresh1Idx;
            fDpsAttackSlider.CurValue = data.Attack1Idx;
            fDpsReleaseSlider.CurValue = data.Release1Idx;
            fDpsRatioSlider.CurValue = data.Ratio1Idx;
            fDpsMakeupGainSlider.CurValue = data.MakeupGain1Idx;

            fLoThreshSlider.CurValue = data.Thresh2Idx;
            fLoAttackSlider.CurValue = data.Attack2Idx;
            fLoReleaseSlider.CurValue = data.Release2Idx;
            fLoRatioSlider.CurValue = data.Ratio2Idx;
            fLoMakeupGainSlider.CurValue = data.MakeupGain2Idx;

            fHiThreshSlider.CurValue = data.Thresh3Idx;
            fHiAttackSlider.CurValue = data.Attack3Idx;
            fHiReleaseSlider.CurValue = data.Release3Idx;
            fHiRatioSlider.CurValue = data.Ratio3Idx;
            fHiMakeupGainSlider.CurValue = data.MakeupGain3Idx;

            foreach (var a in Controls.OfType<EQPadReadout>()) {
                int tag = Convert.ToInt16(a.Tag);
                a.CurValX = data.GetFcIdxForTag(tag);
                a.CurValY = data.GetGainIdxForTag(tag);
                a.CurValQ = data.GetQIdxForTag(tag);
            }
        }

        protected void SetDefaults() {
            DpsParamData defaultParams = new DpsParamData();
            fInputGainSlider.DefaultVal = defaultParams.InputGainIdx;
            fInputFcSlider.DefaultVal = defaultParams.InputFcIdx;
            fOutputGainSlider.DefaultVal = defaultParams.OutputGainIdx;

            fCompLoFcSlider.DefaultVal = defaultParams.CompLoFcIdx;
            fCompHiFcSlider.DefaultVal = defaultParams.CompHiFcIdx;

            fDpsSenseSlider.DefaultVal = defaultParams.Sense1Idx;
            fDpsThreshSlider.DefaultVal = defaultParams.Thresh1Idx;
            fDpsAttackSlider.DefaultVal = defaultParams.Attack1Idx;
            fDpsReleaseSlider.DefaultVal = defaultParams.Release1Idx;
            fDpsRatioSlider.DefaultVal = defaultParams.Ratio1Idx;
            fDpsMakeupGainSlider.DefaultVal = defaultParams.MakeupGain1Idx;

            fLoThreshSlider.DefaultVal = defaultParams.Thresh2Idx;
            fLoAttackSlider.DefaultVal = defaultParams.Attack2Idx;
            fLoReleaseSlider.DefaultVal = defaultParams.Release2Idx;
            fLoRatioSlider.DefaultVal = defaultParams.Ratio2Idx;
            fLoMakeupGainSlider.DefaultVal = defaultParams.MakeupGain2Idx;

            fHiThreshSlider.DefaultVal = defaultParams.Thresh3Idx;
            fHiAttackSlider.DefaultVal = defaultParams.Attack3Idx;
            fHiReleaseSlider.DefaultVal = defaultParams.Release3Idx;
            fHiRatioSlider.DefaultVal = defaultParams.Ratio3Idx;
            fHiMakeupGainSlider.DefaultVal = defaultParams.MakeupGain3Idx;

            foreach (var a in Controls.OfType<EQPadReadout>()) {
                int tag = Convert.ToInt16(a.Tag);
                a.DefaultX = defaultParams.GetFcIdxForTag(tag);
                a.DefaultY = defaultParams.GetGainIdxForTag(tag);
                a.DefaultQ = defaultParams.GetQIdxForTag(tag);
            }
        }

        /// <summary>
        /// Select the saved preset, set up meters and defaults, and bind the controls to the data.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);

            bool metering = DevicesMgr.IsMeteringOn;
            DevicesMgr.StopMeterHandling();

            SelectSavedPreset();

            //
            //Setup the meters
            //
            fMeter1Left.MinVal = 0;
            fMeter1Left.MaxVal = 20; // 20 dB max
            fMeter1Left.CurVal = 0;
            fMeter1Right.MinVal = 0;
            fMeter1Right.MaxVal = 20; // 20 dB max
            fMeter1Right.CurVal = 0;

            fMeter2Left.MinVal = 0;
            fMeter2Left.MaxVal = 20; // 20 dB max
            fMeter2Left.CurVal = 0;
            fMeter2Right.MinVal = 0;
            fMeter2Right.MaxVal = 20; // 20 dB max
            fMeter2Right.CurVal = 0;

            fMeter3Left.MinVal = 0;
            fMeter3Left.MaxVal = 20; // 20 dB max
            fMeter3Left.CurVal = 0;
            fMeter3Right.MinVal = 0;
            fMeter3Right.MaxVal = 20; // 20 dB max
            fMeter3Right.CurVal = 0;

            //
            //set up the enable checkboxes
            //
            fGainMod1Check.Checked = true;
            fGainMod2Check.Checked = (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeSerialArm &&
                                  DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge);
            fGainMod3Check.Checked = (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeSerialArm &&
                                  DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge);

            fLorsarenAgcCombo.SelectMenuItem(0);
            fHighAgcCombo.SelectMenuItem(0);

            SetDefaults();
            BindControls();
            DevicesMgr.MetersEvent += OnMetersEvent;

            if (metering)
                DevicesMgr.StartMeterHandling();
        }

        /// <summary>
        /// Update the visible controls for the current device and sync the data when the form is activated.
        /// </summary>
        protected override void OnActivated(EventArgs e) {
            base.OnActivated(e);

            //
            //Show the subwoofer label only in 2.1 signal flow mode
            //
            if (fDpsParams.SignalFlowMode == DpsParamData.SignalFlowModes.SignalFlow2Pt1) {
                this.fSubwooferText.Show();
            }
            else {
                this.fSubwooferText.Hide();
            }

            if (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeSerialArm &&
                DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge) {
                fAdvanceButton0.Hide();
                fAdvanceButton1.Hide();
                fAdvanceButton2.Hide();
            }

            if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDpsDriver) {
                fDpsParams.HighAgcMode = DpsParamData.HighAgcModes.HighAgcHighBand;
                DevicesMgr.SetHighAgcIo(0);
                this.fHighAgcCombo.Hide();
            }
            else {
                this.fHighAgcCombo.Show();
            }

            SuspendBinding = true;
            GlobalState.Instance.CheckForUnsyncedData();
            SuspendBinding = false;

            RefreshEqPads();
        }

        const int WM_ACTIVATE = 0x0006;
        const int WA_INACTIVE = 0;
        const int WA_ACTIVE = 1;
        const int WA_CLICKACTIVE = 2;

        /// <summary>
        /// Disable the AGC meters when the form is deactivated (unless the user controls form takes over)
        /// and re-enable them according to the gain mod switches when it is activated.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if (m.Msg == WM_ACTIVATE) {
                if (m.WParam.ToInt32() == WA_INACTIVE) {
                    Form userForm = Application.OpenForms["UserControlsForm"];
                    if (userForm != null) {
                        if (m.LParam != userForm.Handle) {
                            SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc1, false);
                            SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc2, false);
                            SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc3, false);
                        }
                    }
                }
                else {
                    if ((WA_ACTIVE == m.WParam.ToInt32()) || (WA_CLICKACTIVE == m.WParam.ToInt32())) {
                        SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc1, fGainMod1Check.Checked);
                        SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc2, fGainMod2Check.Checked);
                        SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc3, fGainMod3Check.Checked);
                    }
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// We have live Meters!
        /// </summary>
        protected void OnMetersEvent(object sender, MetersEventArgs args) {
            float gr1 = fGainMod1Check.Checked ? Math.Abs(DpsCoeffTables.LinearToDecibel(args.Compressor1GR)) : 0;
            float gr2 = fGainMod2Check.Checked ? Math.Abs(DpsCoeffTables.LinearToDecibel(args.Compressor2GR)) : 0;
            float gr3 = fGainMod3Check.Checked ? Math.Abs(DpsCoeffTables.LinearToDecibel(args.Compressor3GR)) : 0;

            if (args.Channel == 0)
            {
                fMeter1Left.CurVal = gr1;
                fMeter2Left.CurVal = gr2;
                fMeter3Left.CurVal = gr3;
            }
            else            
            {
                fMeter1Right.CurVal = gr1;
                fMeter2Right.CurVal = gr2;
                fMeter3Right.CurVal = gr3;
            }

            return;
        }

        /// <summary>
        /// Force the meters all to zero.
        /// </summary>
        public void ClearMeters()
        {
            fMeter1Left.CurVal = 0;
            fMeter1Right.CurVal = 0;
            fMeter2Left.CurVal = 0;
            fMeter2Right.CurVal = 0;
            fMeter3Left.CurVal = 0;
            fMeter3Right.CurVal = 0;
        }

        /// <summary>
        /// Process shortcut key strokes
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if ((Keys.F | Keys.Shift | Keys.Control) == keyData) {
                if (fSecretForm == null) {
                    fSecretForm = new SecretShelfForm();
                }
                fSecretForm.Show();
                return true;
            }

            if (Keys.B == keyData) {
                fOnOffButton.Checked = !fOnOffButton.Checked;
                return true;
            }
            switch (keyData) {
                case Keys.D0:
                case Keys.NumPad0:
                    fEqPad10.Focus();
                    break;
                case Keys.D1:
                case Keys.NumPad1:
                    fEqPad1.Focus();
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    fEqPad2.Focus();
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    fEqPad3.Focus();
                    break;
                case Keys.D4:
                case Keys.NumPad4:
                    fEqPad4.Focus();
                    break;
                case Keys.D5:
                case Keys.NumPad5:
                    fEqPad5.Focus();
                    break;
                case Keys.D6:
                case Keys.NumPad6:
                    fEqPad6.Focus();
                    break;
                case Keys.D7:
                case Keys.NumPad7:
                    fEqPad7.Focus();
                    break;
                case Keys.D8:
                case Keys.NumPad8:
                    fEqPad8.Focus();
                    break;
                case Keys.D9:
                case Keys.NumPad9:
                    fEqPad9.Focus();
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnDpsOnOffChecked(object sender, EventArgs e) {
            DevicesMgr.EnableDps(fOnOffButton.Checked);
        }

        /// <summary>
        /// Set the On/Off switch to the position produced by an external event (not by the switch itself)?
        /// </summary>
        public void OnDpsEnabled(object sender, EventArgs e) {
            fOnOffButton.Checked = DevicesMgr.IsDpsEnabled();
        }

        /// <summary>
        /// Here we set the Preset radiobutton to the index that we had selected before.
        /// </summary>
        public void SelectSavedPreset() {
            switch (GlobalState.Instance.SelectedPresetIdx) {
                case 2:
                    OnSelectPresetClicked(fPreset2Button, EventArgs.Empty);
                    break;
                case 3:
                    OnSelectPresetClicked(fPreset3Button, EventArgs.Empty);
                    break;
                case 4:
                    OnSelectPresetClicked(fPreset4Button, EventArgs.Empty);
                    break;
                case 1:
                default:
                    OnSelectPresetClicked(fPreset1Button, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Override the form closing event - we DON'T want to close the parameter form.
        /// Hide it instead - since this form stays around for the full lifetime of
        /// the application (a la Photoshop, Premiere, Illustrator, etc.)
        /// Who knows? We might want to bring it back when necessary.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Setup the bypass to match the EQ params.
        /// </summary>
        public void RefreshEqPads()
        {
            foreach (var a in Controls.OfType<EQPadReadout>())
            {
                int ndx = Convert.ToInt16(a.Tag);
                a.Enabled = !fDpsParams.GetBypassForTag(ndx);
            }
        }

        /// <summary>
        /// Here we pass the ValueChanged event from a Control to a piece of Data.
        /// </summary>
        private void OnInputGainSliderChanged(object sender, EventArgs e) {
            fDpsParams.InputGainIdx = (short)fInputGainSlider.CurValue;
            fInputGainSlider.TextVal = fDpsParams.InputGainDbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetGlobalInputGain(fDpsParams.InputGainFloatVal);
            }
        }

        private void OnInputFcSliderChanged(object sender, EventArgs e) {
            fDpsParams.InputFcIdx = (short)fInputFcSlider.CurValue;
            fInputFcSlider.TextVal = fDpsParams.InputFcHz + " Hz";
            if (!SuspendBinding) {
                DevicesMgr.SetLowCutFreq((int)fDpsParams.InputFcHz);
            }
        }

        private void OnBypassHpfClick(object sender, EventArgs e) {
            fBypassHpfMenu.Checked = !fBypassHpfMenu.Checked;
        }

        private void OnBypassHpfChecked(object sender, EventArgs e) {
            bool bypass = fBypassHpfMenu.Checked;
            fDpsParams.InputFcBypass = bypass;
            DevicesMgr.SetLowCutBypass(bypass ? 1 : 0);

            fInputFcSlider.Enabled = !bypass;
        }

        private void OnOutputGainSliderChanged(object sender, EventArgs e) {
            fDpsParams.OutputGainIdx = (short)fOutputGainSlider.CurValue;
            fOutputGainSlider.TextVal = DpsParamData.StringForDbs(fDpsParams.OutputGainDbs);
            if (!SuspendBinding) {
                DevicesMgr.SetGlobalOutputGain(fDpsParams.OutputGainFloatVal);
            }
        }

        private void OnCompLoFcSliderChanged(object sender, EventArgs e) {
            fDpsParams.CompLoFcIdx = (short)fCompLoFcSlider.CurValue;
            fCompLoFcSlider.TextVal = fDpsParams.CompLoFcHzStr;
            if (!SuspendBinding) {
                DevicesMgr.SetLRFilterFreq(0, (int)fDpsParams.CompLoFcHz);
                DevicesMgr.SetLRFilterFreq(3, (int)fDpsParams.CompLoFcHz);
            }
            if (fDpsParams.CompHiFcIdx <= fDpsParams.CompLoFcIdx) {
                fCompHiFcSlider.CurValue = fDpsParams.CompLoFcIdx + 1;
            }
        }

        private void OnCompHiFcSliderChanged(object sender, EventArgs e) {
            fDpsParams.CompHiFcIdx = (short)fCompHiFcSlider.CurValue;
            fCompHiFcSlider.TextVal = fDpsParams.CompHiFcHzStr;
            if (!SuspendBinding) {
                DevicesMgr.SetLRFilterFreq(1, (int)fDpsParams.CompHiFcHz);
                DevicesMgr.SetLRFilterFreq(2, (int)fDpsParams.CompHiFcHz);
            }
            if (fDpsParams.CompLoFcIdx >= fDpsParams.CompHiFcIdx) {
                fCompLoFcSlider.CurValue = fDpsParams.CompHiFcIdx - 1;
            }
        }

        private void OnDpsThreshSliderChanged(object sender, EventArgs e) {
            fDpsParams.Thresh1Idx = (short)fDpsThreshSlider.CurValue;
            fDpsThreshSlider.TextVal = fDpsParams.Thresh1DbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorThresholdDb(0, fDpsParams.Thresh1Db);
            }
        }

        private void OnDpsSenseSliderChanged(object sender, EventArgs e) {
            int oldShLowGain = 48 - fDpsParams.Shelf2GainIdx;
            int oldShHiGain = fDpsParams.Shelf4GainIdx;
            int newShLowGain = 24;
            int newShHiGain = 24;

            if (oldShLowGain < oldShHiGain) {
                newShHiGain = 24 + oldShHiGain - oldShLowGain;
            }
            else if (oldShHiGain < oldShLowGain) {
                newShLowGain = 24 - oldShLowGain + oldShHiGain;
            }
            fDpsParams.Sense1Idx = (short)fDpsSenseSlider.CurValue;
            fDpsSenseSlider.TextVal = ((int)fDpsSenseSlider.CurValue).ToString();
            int curSense = (int)((fDpsSenseSlider.CurValue / 100.0) * 24.0 + 0.5);
            fDpsParams.Shelf2GainIdx = (short)(newShLowGain + curSense);
            fDpsParams.Shelf4GainIdx = (short)(newShHiGain - curSense);

            DevicesMgr.SetShelfGainDb(1, (fDpsParams.Shelf2GainIdx - 48) / 2.0f + 12);
            DevicesMgr.SetShelfGainDb(3, (fDpsParams.Shelf4GainIdx - 48) / 2.0f + 12);
        }

        private void OnDpsAttackSliderChanged(object sender, EventArgs e) {
            fDpsParams.Attack1Idx = (short)fDpsAttackSlider.CurValue;
            fDpsAttackSlider.TextVal = fDpsParams.Attack1Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorAttack(0, fDpsParams.Attack1Idx);
            }
        }

        private void OnDpsReleaseSliderChanged(object sender, EventArgs e) {
            fDpsParams.Release1Idx = (short)fDpsReleaseSlider.CurValue;
            fDpsReleaseSlider.TextVal = fDpsParams.Release1Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorRelease(0, fDpsParams.Release1Idx * 5f /* Arbitrary Scale Factor (bad) */);
            }
        }

        private void OnDpsRatioSliderChanged(object sender, EventArgs e) {
            fDpsParams.Ratio1Idx = (short)fDpsRatioSlider.CurValue;
            fDpsRatioSlider.TextVal = fDpsParams.Ratio1Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorRatio(0, (int)fDpsParams.Ratio1Val);
            }
        }

        private void OnDpsMakeupGainSliderChanged(object sender, EventArgs e) {
            fDpsParams.MakeupGain1Idx = (short)fDpsMakeupGainSlider.CurValue;
            fDpsMakeupGainSlider.TextVal = fDpsParams.MakeupGain1DbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorMakeupGainDb(0, fDpsParams.MakeupGain1Db);
            }
        }

        private void OnLoThreshSliderChanged(object sender, EventArgs e) {
            fDpsParams.Thresh2Idx = (short)fLoThreshSlider.CurValue;
            fLoThreshSlider.TextVal = fDpsParams.Thresh2DbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorThresholdDb(1, fDpsParams.Thresh2Db);
            }
        }

        private void OnLoAttackSliderChanged(object sender, EventArgs e) {
            fDpsParams.Attack2Idx = (short)fLoAttackSlider.CurValue;
            fLoAttackSlider.TextVal = fDpsParams.Attack2Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorAttack(1, fDpsParams.Attack2Idx);
            }
        }

        private void OnLoReleaseSliderChanged(object sender, EventArgs e) {
            fDpsParams.Release2Idx = (short)fLoReleaseSlider.CurValue;
            fLoReleaseSlider.TextVal = fDpsParams.Release2Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorRelease(1, fDpsParams.Release2Idx * 5f /* Arbitrary Scale Factor (bad) */);
            }
        }

        private void OnLoRatioSliderChanged(object sender, EventArgs e) {
            fDpsParams.Ratio2Idx = (short)fLoRatioSlider.CurValue;
            fLoRatioSlider.TextVal = fDpsParams.Ratio2Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorRatio(1, (int)fDpsParams.Ratio2Val);
            }
        }

        private void OnLoMakeupGainSliderChanged(object sender, EventArgs e) {
            fDpsParams.MakeupGain2Idx = (short)fLoMakeupGainSlider.CurValue;
            fLoMakeupGainSlider.TextVal = fDpsParams.MakeupGain2DbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorMakeupGainDb(1, fDpsParams.MakeupGain2Db);
            }
        }

        private void OnHiThreshSliderChanged(object sender, EventArgs e) {
            fDpsParams.Thresh3Idx = (short)fHiThreshSlider.CurValue;
            fHiThreshSlider.TextVal = fDpsParams.Thresh3DbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorThresholdDb(2, fDpsParams.Thresh3Db);
            }
        }

        private void OnHiAttackSliderChanged(object sender, EventArgs e) {
            fDpsParams.Attack3Idx = (short)fHiAttackSlider.CurValue;
            fHiAttackSlider.TextVal = fDpsParams.Attack3Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorAttack(2, fDpsParams.Attack3Idx);
            }
        }

        private void OnHiReleaseSliderChanged(object sender, EventArgs e) {
            fDpsParams.Release3Idx = (short)fHiReleaseSlider.CurValue;
            fHiReleaseSlider.TextVal = fDpsParams.Release3Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorRelease(2, fDpsParams.Release3Idx * 5f /* Arbitrary Scale Factor (bad) */);
            }
        }

        private void OnHiRatioSliderChanged(object sender, EventArgs e) {
            fDpsParams.Ratio3Idx = (short)fHiRatioSlider.CurValue;
            fHiRatioSlider.TextVal = fDpsParams.Ratio3Str;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorRatio(2, (int)fDpsParams.Ratio3Val);
            }
        }

        private void OnHiMakeupGainSliderChanged(object sender, EventArgs e) {
            fDpsParams.MakeupGain3Idx = (short)fHiMakeupGainSlider.CurValue;
            fHiMakeupGainSlider.TextVal = fDpsParams.MakeupGain3DbStr;
            if (!SuspendBinding) {
                DevicesMgr.SetCompressorMakeupGainDb(2, fDpsParams.MakeupGain3Db);
            }
        }

        private void OnEqPadValueXChanged(object sender, EventArgs e) {
            EQPadReadout slider = sender as EQPadReadout;
            int tag = Convert.ToInt16(slider.Tag);
            fDpsParams.SetFcIdxForTag((short)slider.CurValX, tag);
            slider.TextVal1 = fDpsParams.GetFcHzStrForTag(tag);
            if (!SuspendBinding) {
                DevicesMgr.SetBellFilterFreq(tag, (int)fDpsParams.GetFcHzForTag(tag));
            }
        }

        private void OnEqPadValueYChanged(object sender, EventArgs e) {
            EQPadReadout slider = sender as EQPadReadout;
            int tag = Convert.ToInt16(slider.Tag);
            fDpsParams.SetGainIdxForTag((short)slider.CurValY, tag);
            slider.TextVal2 = fDpsParams.GetGainDbStrForTag(tag);
            if (!SuspendBinding) {
                DevicesMgr.SetBellFilterGainDb(tag, fDpsParams.GetGainDbForTag(tag));
            }
        }

        private void OnQValueChanged(object sender, EventArgs e) {
            EQPadReadout slider = sender as EQPadReadout;
            int tag = Convert.ToInt16(slider.Tag);

            fDpsParams.SetQIdxForTag((short)slider.CurValQ, tag);
            slider.TextVal3 = fDpsParams.GetQStrForTag(tag);
            if (!SuspendBinding) {
                DevicesMgr.SetBellFilterQ(tag, fDpsParams.GetQValForTag(tag));
            }

            bool bypass = fDpsParams.GetBypassForTag(tag);
            if (!SuspendBinding) {
                DevicesMgr.SetBellFilterBypass(tag, bypass ? 1 : 0);
            }
            slider.Enabled = !bypass;
        }

        private void OnEqMenuOpening(object sender, CancelEventArgs e) {
            ContextMenuStrip ctxMenu = sender as ContextMenuStrip;
            EQPadReadout source = ctxMenu.SourceControl as EQPadReadout;
            if (source == null) {
                //hack - for some reason the context strip seems to be grabbing on to the OutlinePanel, rather than the EqPad
                if (ctxMenu.SourceControl is OutlinePanel) {
                    var ctrl = GetChildAtPoint(PointToClient(Cursor.Position));
                    if (ctrl is EQPadReadout) {
                        source = (EQPadReadout)ctrl;
                    }
                }
            }
            if (source != null) {
                fBypassEqItem.Enabled = true;
                fBypassEqItem.Checked = !source.Enabled;
                ctxMenu.Tag = source;
            }
            else {
                fBypassEqItem.Enabled = false;
                fBypassEqItem.Checked = false;
            }
            bool allBypassed = true;
            foreach (var a in Controls.OfType<EQPadReadout>()) {
                if (a.Enabled) {
                    allBypassed = false;
                    break;
                }
            }
            fBypassAllEqItem.Checked = allBypassed;
        }

        private void OnBypassEqClick(object sender, EventArgs e) {
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            ContextMenuStrip ctxMenu = mnu.GetCurrentParent() as ContextMenuStrip;
            EQPadReadout source = ctxMenu.SourceControl as EQPadReadout;
            if (source == null) {
                source = (EQPadReadout)ctxMenu.Tag;
            }
            int tag = Convert.ToInt16(source.Tag);
            bool bypass = !mnu.Checked;
            fDpsParams.SetBypassForTag(bypass, tag);
            DevicesMgr.SetBellFilterBypass(tag, bypass ? 1 : 0);
            source.Enabled = !bypass;
        }

        private void OnBypassAllEqClick(object sender, EventArgs e) {
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            bool bypass = !mnu.Checked;
            foreach (var a in Controls.OfType<EQPadReadout>()) {
                int tag = Convert.ToInt16(a.Tag);
                fDpsParams.SetBypassForTag(bypass, tag);
                DevicesMgr.SetBellFilterBypass(tag, bypass ? 1 : 0);
                a.Enabled = !bypass;
            }
        }

        private void OnResetEqClick(object sender, EventArgs e) {
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            ContextMenuStrip ctxMenu = mnu.GetCurrentParent() as ContextMenuStrip;
            EQPadReadout source = ctxMenu.SourceControl as EQPadReadout;
            if (source == null) {
                source = (EQPadReadout)ctxMenu.Tag;
            }
            if (source != null) {
                source.CurValX = source.DefaultX;
                source.CurValY = source.DefaultY;
                source.CurValQ = source.DefaultQ;
            }
        }

        private void OnResetAllEqClick(object sender, EventArgs e) {
            foreach (var a in Controls.OfType<EQPadReadout>()) {
                a.CurValX = a.DefaultX;
                a.CurValY = a.DefaultY;
                a.CurValQ = a.DefaultQ;
            }
        }

        /// <summary>
        /// Store a snapshot of the current parameters in the clicked preset slot.
        /// </summary>
        private void OnSavePresetClicked(object sender, EventArgs e) {
            ImageCheckbox cb = sender as ImageCheckbox;
            //temp clone of current cur data
            var tmpCurData = GlobalState.Instance.CurParamData.SnapshotOfCurState();
            var tmpSwCurData = GlobalState.Instance.CurParamData.SwSnapshotOfCurState();
            //assign current cur to selected preset
            if (cb == fSavePreset1Button) {
                GlobalState.Instance.Saved1ParamData.SetCurStateFromSnapshot(tmpCurData);
                GlobalState.Instance.Saved1ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
            }
            else if (cb == fSavePreset2Button) {
                GlobalState.Instance.Saved2ParamData.SetCurStateFromSnapshot(tmpCurData);
                GlobalState.Instance.Saved2ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
            }
            else if (cb == fSavePreset3Button) {
                GlobalState.Instance.Saved3ParamData.SetCurStateFromSnapshot(tmpCurData);
                GlobalState.Instance.Saved3ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
            }
            else if (cb == fSavePreset4Button)
            {
                GlobalState.Instance.Saved4ParamData.SetCurStateFromSnapshot(tmpCurData);
                GlobalState.Instance.Saved4ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
            }
            cb.Checked = true;
        }

        /// <summary>
        /// We care a lot about this one. This is where we figure out which preset you selected,
        /// and bring the corresponding parameters to the current params.
        /// </summary>
        private void OnSelectPresetClicked(object sender, EventArgs e) {
            ImageCheckbox cb = sender as ImageCheckbox;
            Cursor = Cursors.WaitCursor;

            bool metering = DevicesMgr.IsMeteringOn;
            DevicesMgr.StopMeterHandling();

            //Bypass DPS so that Tuning does not reset a client's mastering EQ setting (Lorsaren mono driver). 
            DevicesMgr.EnableDps(false);

            //temp clone of current cur data
            var tmpCurData = GlobalState.Instance.CurParamData.SnapshotOfCurState();
            var tmpSwCurData = GlobalState.Instance.CurParamData.SwSnapshotOfCurState();
            //assign current cur to last saved preset
            switch (GlobalState.Instance.SelectedPresetIdx) {
                case 2:
                    GlobalState.Instance.Saved2ParamData.SetCurStateFromSnapshot(tmpCurData);
                    GlobalState.Instance.Saved2ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
                    break;
                case 3:
                    GlobalState.Instance.Saved3ParamData.SetCurStateFromSnapshot(tmpCurData);
                    GlobalState.Instance.Saved3ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
                    break;
                case 4:
                    GlobalState.Instance.Saved4ParamData.SetCurStateFromSnapshot(tmpCurData);
                    GlobalState.Instance.Saved4ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
                    break;
                case 1:
                default:
                    GlobalState.Instance.Saved1ParamData.SetCurStateFromSnapshot(tmpCurData);
                    GlobalState.Instance.Saved1ParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
                    break;
            }
            //
            // Turn off all presets
            //
            fPreset1Button.Checked = false;
            fPreset2Button.Checked = false;
            fPreset3Button.Checked = false;
            fPreset4Button.Checked = false;

            //
            //if the preset has stored data, fetch it from the serial device 
            // now. If we read that data BEFORE changing anything, the Melvibex device will
            // pick up where this session left off. We don't want that.
            //
            Queue<int> melvibexPresetData = new Queue<int>();
            if (cb == fPreset1Button) {
                fPreset1Button.Checked = true;

                if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1) {
                    melvibexPresetData = SerialMelvibexManager.Instance.GetParamsForChannel(1);
                }
                else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva) {
                    melvibexPresetData = MelvibexCevaManager.Instance.GetParamsForChannel(1);
                }
                else {
                    tmpCurData = GlobalState.Instance.Saved1ParamData.SnapshotOfCurState();
                    tmpSwCurData = GlobalState.Instance.Saved1ParamData.SwSnapshotOfCurState();
                }
                GlobalState.Instance.SelectedPresetIdx = 1;
            }
            else if (cb == fPreset2Button) {
                fPreset2Button.Checked = true;
                if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1) {
                    melvibexPresetData = SerialMelvibexManager.Instance.GetParamsForChannel(2);
                }
                else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva) {
                    melvibexPresetData = MelvibexCevaManager.Instance.GetParamsForChannel(2);
                }
                else {
                    tmpCurData = GlobalState.Instance.Saved2ParamData.SnapshotOfCurState();
                    tmpSwCurData = GlobalState.Instance.Saved2ParamData.SwSnapshotOfCurState();
                }
                GlobalState.Instance.SelectedPresetIdx = 2;
            }
            else if (cb == fPreset3Button) {
                fPreset3Button.Checked = true;
                if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1) {
                    melvibexPresetData = SerialMelvibexManager.Instance.GetParamsForChannel(3);
                }
                else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva) {
                    melvibexPresetData = MelvibexCevaManager.Instance.GetParamsForChannel(3);
                }
                else {
                    tmpCurData = GlobalState.Instance.Saved3ParamData.SnapshotOfCurState();
                    tmpSwCurData = GlobalState.Instance.Saved3ParamData.SwSnapshotOfCurState();
                }
                GlobalState.Instance.SelectedPresetIdx = 3;
            }
            else if (cb == fPreset4Button)
            {
                fPreset4Button.Checked = true;
                if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1)
                {
                    melvibexPresetData = SerialMelvibexManager.Instance.GetParamsForChannel(4);
                }
                else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva)
                {
                    melvibexPresetData = MelvibexCevaManager.Instance.GetParamsForChannel(4);
                }
                else
                {
                    tmpCurData = GlobalState.Instance.Saved4ParamData.SnapshotOfCurState();
                    tmpSwCurData = GlobalState.Instance.Saved4ParamData.SwSnapshotOfCurState();
                }
                GlobalState.Instance.SelectedPresetIdx = 4;
            }

            int DOING_IT_THIS_WAY = 1;

            if (DOING_IT_THIS_WAY != 0) {
                SuspendBinding = true;
            }

            if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1) {
                //assign preset_n to current cur
                GlobalState.Instance.CurParamData.SetCurrentStateFromMelvibex(melvibexPresetData);
            }
            else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva) {
                //assign preset_n to current cur
                GlobalState.Instance.CurParamData.SetCurrentStateFromMelvibexCeva(melvibexPresetData);
            }
            else {
                //assign preset_n to current cur
                GlobalState.Instance.CurParamData.SetCurStateFromSnapshot(tmpCurData);
                GlobalState.Instance.CurParamData.SwSetCurStateFromSnapshot(tmpSwCurData);
            }

            if (DOING_IT_THIS_WAY != 0) {
                SuspendBinding = false;

                if (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeMelvibex4Pt1 &&
                    DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeMelvibexCeva) {
                    DevicesMgr.LoadDpsParams(fDpsParams, GlobalState.Instance.SelectedPresetIdx);
                }
            }

            //
            // Re-enable DPS
            //
            bool dpsEnable = true;
            if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeSerialArm) {
                //
                // Need to manually check the Arm values here, referencing arm_id_command_buffer in the DPS_Application.cpp code
                //
                Queue<int> armState = SerialArmManager.Instance.GetUiState();
                if (armState.Count != 117) {
                    // Try once more
                    armState = SerialArmManager.Instance.GetUiState();
                }
                dpsEnable = fDpsParams.IsStateEqualToArmData(armState);

                if (dpsEnable == false) {
                    SerialArmManager.Instance.UpdateSerialDebug("Non-critical communication error detected", false);
                    dpsEnable = true;
                }
            }
            else if (DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge) {
                Queue<int> armState = DaltazaBridge.Instance.GetUiState();
                if (armState.Count != 117) {
                    // Try once more
                    armState = DaltazaBridge.Instance.GetUiState();
                }
                dpsEnable = fDpsParams.IsStateEqualToArmData(armState);

                if (dpsEnable == false) {
                    SerialArmManager.Instance.UpdateSerialDebug("Non-critical communication error detected", false);
                    dpsEnable = true;
                }
            }
            DevicesMgr.EnableDps(dpsEnable);

            if (metering) {
                DevicesMgr.StartMeterHandling();
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Check whether the selected agc type is allowed in the current signal flow mode.
        /// </summary>
        private bool CheckForValidAgcTypeSelection() {
            bool valid = true;
            if (fDpsParams.SignalFlowMode == DpsParamData.SignalFlowModes.SignalFlow1Pt1OneLow || fDpsParams.SignalFlowMode == DpsParamData.SignalFlowModes.SignalFlow1Pt1TwoLow) {
                DpsMessages.ShowWarningMsg("Only 3-band AGC mode is allowed in 1.1 speaker mode.");
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Apply the selected output agc type and enable the controls that belong to it.
        /// </summary>
        private void OnAgcTypeChanged(object sender, EventArgs e) {
            CustomDropDown dd = sender as CustomDropDown;

            if (dd.Text == fOutputAgcTypes[0]) {
                if (CheckForValidAgcTypeSelection()) {
                    fDpsParams.OutputAgcMode = DpsParamData.OutputAgcType.AgcType2Band;
                    DevicesMgr.SetOutputAgcType(DpsParamData.OutputAgcType.AgcType2Band);

                    //
                    //Disable the Comp Hi Fc slider
                    //
                    fCompHiFcSlider.Enabled = false;
                    fCompLoFcSlider.Enabled = true;

                    fHiAttackSlider.Enabled = true;
                    fHiMakeupGainSlider.Enabled = true;
                    fHiRatioSlider.Enabled = true;
                    fHiReleaseSlider.Enabled = true;
                    fHiThreshSlider.Enabled = true;

                    fGainMod3Check.Enabled = true;

                    this.fDpsParams.LorsarenAgcMode = DpsParamData.LorsarenAgcIo.LorsarenAgcInput;
                    DevicesMgr.SetLorsarenAgcIo((int)DpsParamData.LorsarenAgcIo.LorsarenAgcInput);
                    this.fLorsarenAgcCombo.Hide();
                }
                else { 
                    dd.SelectMenuItem(fOutputAgcTypes[1]);
                }
             }
            else if (dd.Text == fOutputAgcTypes[1]) {
                fDpsParams.OutputAgcMode = DpsParamData.OutputAgcType.AgcType3Band;
                DevicesMgr.SetOutputAgcType(DpsParamData.OutputAgcType.AgcType3Band);

                //
                //Enable everything!
                //
                fCompHiFcSlider.Enabled = true;
                fCompLoFcSlider.Enabled = true;

                fHiAttackSlider.Enabled = true;
                fHiMakeupGainSlider.Enabled = true;
                fHiRatioSlider.Enabled = true;
                fHiReleaseSlider.Enabled = true;
                fHiThreshSlider.Enabled = true;

                fGainMod3Check.Enabled = true;
                this.fLorsarenAgcCombo.Show();
            }
            else if (dd.Text == fOutputAgcTypes[2]) {
                if (CheckForValidAgcTypeSelection()) {
                    fDpsParams.OutputAgcMode = DpsParamData.OutputAgcType.AgcTypeFullBand;
                    DevicesMgr.SetOutputAgcType(DpsParamData.OutputAgcType.AgcTypeFullBand);

                    //
                    //Disable Comp Fc and Hi sliders as well as the gain mod checkbox
                    //
                    fCompHiFcSlider.Enabled = false;
                    fCompLoFcSlider.Enabled = false;

                    fHiAttackSlider.Enabled = false;
                    fHiMakeupGainSlider.Enabled = false;
                    fHiRatioSlider.Enabled = false;
                    fHiReleaseSlider.Enabled = false;
                    fHiThreshSlider.Enabled = false;

                    //
                    //gain mod check 3 is disabled for full-band mode
                    //
                    fGainMod3Check.Checked = false;
                    fGainMod3Check.Enabled = false;
                    this.fDpsParams.LorsarenAgcMode = DpsParamData.LorsarenAgcIo.LorsarenAgcInput;
                    DevicesMgr.SetLorsarenAgcIo((int)DpsParamData.LorsarenAgcIo.LorsarenAgcInput);
                    this.fLorsarenAgcCombo.Hide();
                }
                else {
                    dd.SelectMenuItem(fOutputAgcTypes[1]);
                }
            }
            else if (dd.Text == fOutputAgcTypes[3]) {
                if (CheckForValidAgcTypeSelection()) {
                    fDpsParams.OutputAgcMode = DpsParamData.OutputAgcType.AgcTypeLowOnly;
                    DevicesMgr.SetOutputAgcType(DpsParamData.OutputAgcType.AgcTypeLowOnly);

                    //
                    //Disable the Comp Hi Fc slider
                    //
                    fCompHiFcSlider.Enabled = false;
                    fCompLoFcSlider.Enabled = true;

                    this.fDpsParams.LorsarenAgcMode = DpsParamData.LorsarenAgcIo.LorsarenAgcInput;
                    DevicesMgr.SetLorsarenAgcIo((int)DpsParamData.LorsarenAgcIo.LorsarenAgcInput);
                    this.fLorsarenAgcCombo.Hide();
                }
                else {
                    dd.SelectMenuItem(fOutputAgcTypes[1]);
                }
            }
            ClearMeters();
        }

        /// <summary>
        /// Clicking a preset label selects the corresponding preset.
        /// </summary>
        private void OnLabelAClicked(object sender, EventArgs e) {
            OnSelectPresetClicked(fPreset1Button, EventArgs.Empty);
        }
        private void OnLabelBClicked(object sender, EventArgs e) {
            OnSelectPresetClicked(fPreset2Button, EventArgs.Empty);
        }
        private void OnLabelCClicked(object sender, EventArgs e) {
            OnSelectPresetClicked(fPreset3Button, EventArgs.Empty);
        }
        private void OnLabelDClicked(object sender, EventArgs e) {
            OnSelectPresetClicked(fPreset4Button, EventArgs.Empty);
        }

        private void GainModClicked(object sender, EventArgs e) {
            if (sender == fGainMod1Check) {
                SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc1, fGainMod1Check.Checked);
            }
            else if (sender == fGainMod2Check) {
                SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc2, fGainMod2Check.Checked);
            }
            else if (sender == fGainMod3Check) {
                SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupAgc3, fGainMod3Check.Checked);
            }
        }

        private void OnLorsarenAgcChanged(object sender, EventArgs e) {
            this.fDpsParams.LorsarenAgcMode = (DpsParamData.LorsarenAgcIo)this.fLorsarenAgcCombo.SelectedMenuItemIndex();
            DevicesMgr.SetLorsarenAgcIo(this.fLorsarenAgcCombo.SelectedMenuItemIndex());

            if(this.fDpsParams.LorsarenAgcMode == DpsParamData.LorsarenAgcIo.LorsarenAgcOutput)
            {
                GlobalState.Instance.CurParamData.Agc1LookAhead = true;
                GlobalState.Instance.CurParamData.Agc2LookAhead = true;
                GlobalState.Instance.CurParamData.Agc3LookAhead = true;
                GlobalState.Instance.CurParamData.AgcSwLookAhead = true;
            }
            else
            {
                GlobalState.Instance.CurParamData.Agc1LookAhead = false;
                GlobalState.Instance.CurParamData.Agc2LookAhead = false;
                GlobalState.Instance.CurParamData.Agc3LookAhead = false;
                GlobalState.Instance.CurParamData.AgcSwLookAhead = false;
            }
            ClearMeters();
        }

        private void OnHighAgcChanged(object sender, EventArgs e)
        {
            this.fDpsParams.HighAgcMode = (DpsParamData.HighAgcModes)this.fHighAgcCombo.SelectedMenuItemIndex();
            DevicesMgr.SetHighAgcIo(this.fHighAgcCombo.SelectedMenuItemIndex());
            ClearMeters();
        }

        private void OnAdvancedButtonClick(object sender, EventArgs e) { 
            AdvancedAgcForm PublicForm = AdvancedAgcForm.PublicForm;
            if (sender == this.fAdvanceButton0) {
                PublicForm.Text = "Lorsaren AGC";
                PublicForm.CompressorNum = 0;
                PublicForm.ReleaseMode = fDpsParams.Agc1ReleaseMode;
                PublicForm.LogScale = fDpsParams.Agc1LogScale;
                PublicForm.LookAhead = fDpsParams.Agc1LookAhead;
            }
            else if (sender == this.fAdvanceButton1) {
                PublicForm.Text = "Low AGC";
                PublicForm.CompressorNum = 1;
                PublicForm.ReleaseMode = fDpsParams.Agc2ReleaseMode;
                PublicForm.LogScale = fDpsParams.Agc2LogScale;
                PublicForm.LookAhead = fDpsParams.Agc2LookAhead;
            }
            else if (sender == this.fAdvanceButton2) {
                PublicForm.Text = "High AGC";
                PublicForm.CompressorNum = 2;
                PublicForm.ReleaseMode = fDpsParams.Agc3ReleaseMode;
                PublicForm.LogScale = fDpsParams.Agc3LogScale;
                PublicForm.LookAhead = fDpsParams.Agc3LookAhead;
            }
            PublicForm.Show();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParameterForm));
            this.fLabelA = new System.Windows.Forms.Label();
            this.fLabelB = new System.Windows.Forms.Label();
            this.fLabelC = new System.Windows.Forms.Label();
            this.fHpfMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fBypassHpfMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.fEqMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fBypassEqItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fBypassAllEqItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.fResetEqItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fResetAllEqItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fLabelD = new System.Windows.Forms.Label();
            this.fHighAgcCombo = new WelraTia.Custom_Controls.CustomDropDown();
            this.fLorsarenAgcCombo = new WelraTia.Custom_Controls.CustomDropDown();
            this.customLabel17 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel16 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel15 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel14 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel13 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel12 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel11 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel10 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel9 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel8 = new WelraTia.Custom_Controls.CustomLabel();
            this.fPreset4Button = new ImageCheckbox();
            this.fSavePreset4Button = new ImageCheckbox();
            this.customLabel7 = new WelraTia.Custom_Controls.CustomLabel();
            this.fGainMod3Check = new WelraTia.Custom_Controls.OnOffSwitch();
            this.customLabel6 = new WelraTia.Custom_Controls.CustomLabel();
            this.fGainMod2Check = new WelraTia.Custom_Controls.OnOffSwitch();
            this.customLabel5 = new WelraTia.Custom_Controls.CustomLabel();
            this.fGainMod1Check = new WelraTia.Custom_Controls.OnOffSwitch();
            this.fMeter3Right = new WelraTia.Custom_Controls.MeterControl();
            this.fMeter3Left = new WelraTia.Custom_Controls.MeterControl();
            this.fMeter2Right = new WelraTia.Custom_Controls.MeterControl();
            this.fMeter2Left = new WelraTia.Custom_Controls.MeterControl();
            this.fMeter1Right = new WelraTia.Custom_Controls.MeterControl();
            this.fMeter1Left = new WelraTia.Custom_Controls.MeterControl();
            this.fAgcTypeCombo = new WelraTia.Custom_Controls.CustomDropDown();
            this.fCompHiFcSlider = new WelraTia.Custom_Controls.HorzSliderReadout();
            this.fCompLoFcSlider = new WelraTia.Custom_Controls.HorzSliderReadout();
            this.customLabel4 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel3 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel2 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel1 = new WelraTia.Custom_Controls.CustomLabel();
            this.fEqPad10 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad9 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad8 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad7 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad6 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad5 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad4 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad3 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad2 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fEqPad1 = new WelraTia.Custom_Controls.EQPadReadout();
            this.fHiMakeupGainSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fHiRatioSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fHiReleaseSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fHiAttackSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fHiThreshSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fLoMakeupGainSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fLoRatioSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fLoReleaseSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fLoAttackSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fLoThreshSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fDpsMakeupGainSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fDpsRatioSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fDpsReleaseSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fDpsAttackSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fDpsThreshSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fDpsSenseSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fInputFcSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fInputGainSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fOutputGainSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.outlinePanel11 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel10 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel9 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel8 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel7 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel6 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel5 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel4 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel3 = new WelraTia.Custom_Controls.OutlinePanel();
            this.fPreset3Button = new ImageCheckbox();
            this.fPreset2Button = new ImageCheckbox();
            this.fPreset1Button = new ImageCheckbox();
            this.fSavePreset2Button = new ImageCheckbox();
            this.fSavePreset3Button = new ImageCheckbox();
            this.fSavePreset1Button = new ImageCheckbox();
            this.fOnOffButton = new ImageCheckbox();
            this.outlinePanel1 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel2 = new WelraTia.Custom_Controls.OutlinePanel();
            this.fAdvanceButton0 = new System.Windows.Forms.Label();
            this.fAdvanceButton1 = new System.Windows.Forms.Label();
            this.fAdvanceButton2 = new System.Windows.Forms.Label();
            this.fSubwooferText = new WelraTia.Custom_Controls.CustomLabel();
            this.fHpfMenu.SuspendLayout();
            this.fEqMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // fLabelA
            // 
            this.fLabelA.AutoSize = true;
            this.fLabelA.BackColor = System.Drawing.Color.Transparent;
            this.fLabelA.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLabelA.ForeColor = System.Drawing.Color.White;
            this.fLabelA.Location = new System.Drawing.Point(120, 20);
            this.fLabelA.Name = "fLabelA";
            this.fLabelA.Size = new System.Drawing.Size(27, 30);
            this.fLabelA.TabIndex = 144;
            this.fLabelA.Text = "A";
            this.fLabelA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLabelA.Click += new System.EventHandler(this.OnLabelAClicked);
            // 
            // fLabelB
            // 
            this.fLabelB.AutoSize = true;
            this.fLabelB.BackColor = System.Drawing.Color.Transparent;
            this.fLabelB.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLabelB.ForeColor = System.Drawing.Color.White;
            this.fLabelB.Location = new System.Drawing.Point(121, 77);
            this.fLabelB.Name = "fLabelB";
            this.fLabelB.Size = new System.Drawing.Size(25, 30);
            this.fLabelB.TabIndex = 145;
            this.fLabelB.Text = "B";
            this.fLabelB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLabelB.Click += new System.EventHandler(this.OnLabelBClicked);
            // 
            // fLabelC
            // 
            this.fLabelC.AutoSize = true;
            this.fLabelC.BackColor = System.Drawing.Color.Transparent;
            this.fLabelC.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLabelC.ForeColor = System.Drawing.Color.White;
            this.fLabelC.Location = new System.Drawing.Point(120, 134);
            this.fLabelC.Name = "fLabelC";
            this.fLabelC.Size = new System.Drawing.Size(26, 30);
            this.fLabelC.TabIndex = 146;
            this.fLabelC.Text = "C";
            this.fLabelC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLabelC.Click += new System.EventHandler(this.OnLabelCClicked);
            // 
            // fHpfMenu
            // 
            this.fHpfMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fBypassHpfMenu});
            this.fHpfMenu.Name = "fHpfMenu";
            this.fHpfMenu.Size = new System.Drawing.Size(136, 26);
            // 
            // fBypassHpfMenu
            // 
            this.fBypassHpfMenu.Name = "fBypassHpfMenu";
            this.fBypassHpfMenu.Size = new System.Drawing.Size(135, 22);
            this.fBypassHpfMenu.Text = "Bypass HPF";
            this.fBypassHpfMenu.CheckedChanged += new System.EventHandler(this.OnBypassHpfChecked);
            this.fBypassHpfMenu.Click += new System.EventHandler(this.OnBypassHpfClick);
            // 
            // fEqMenu
            // 
            this.fEqMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fBypassEqItem,
            this.fBypassAllEqItem,
            this.toolStripSeparator1,
            this.fResetEqItem,
            this.fResetAllEqItem});
            this.fEqMenu.Name = "fHpfMenu";
            this.fEqMenu.Size = new System.Drawing.Size(129, 98);
            this.fEqMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnEqMenuOpening);
            // 
            // fBypassEqItem
            // 
            this.fBypassEqItem.Name = "fBypassEqItem";
            this.fBypassEqItem.Size = new System.Drawing.Size(128, 22);
            this.fBypassEqItem.Text = "Bypass EQ";
            this.fBypassEqItem.Click += new System.EventHandler(this.OnBypassEqClick);
            // 
            // fBypassAllEqItem
            // 
            this.fBypassAllEqItem.Name = "fBypassAllEqItem";
            this.fBypassAllEqItem.Size = new System.Drawing.Size(128, 22);
            this.fBypassAllEqItem.Text = "Bypass All";
            this.fBypassAllEqItem.Click += new System.EventHandler(this.OnBypassAllEqClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(125, 6);
            // 
            // fResetEqItem
            // 
            this.fResetEqItem.Name = "fResetEqItem";
            this.fResetEqItem.Size = new System.Drawing.Size(128, 22);
            this.fResetEqItem.Text = "Reset EQ";
            this.fResetEqItem.Click += new System.EventHandler(this.OnResetEqClick);
            // 
            // fResetAllEqItem
            // 
            this.fResetAllEqItem.Name = "fResetAllEqItem";
            this.fResetAllEqItem.Size = new System.Drawing.Size(128, 22);
            this.fResetAllEqItem.Text = "Reset All";
            this.fResetAllEqItem.Click += new System.EventHandler(this.OnResetAllEqClick);
            // 
            // fLabelD
            // 
            this.fLabelD.AutoSize = true;
            this.fLabelD.BackColor = System.Drawing.Color.Transparent;
            this.fLabelD.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLabelD.ForeColor = System.Drawing.Color.White;
            this.fLabelD.Location = new System.Drawing.Point(119, 191);
            this.fLabelD.Name = "fLabelD";
            this.fLabelD.Size = new System.Drawing.Size(28, 30);
            this.fLabelD.TabIndex = 155;
            this.fLabelD.Text = "D";
            this.fLabelD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLabelD.Click += new System.EventHandler(this.OnLabelDClicked);
            // 
            // fHighAgcCombo
            // 
            this.fHighAgcCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fHighAgcCombo.BackgroundImage")));
            this.fHighAgcCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fHighAgcCombo.FlatAppearance.BorderSize = 0;
            this.fHighAgcCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fHighAgcCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fHighAgcCombo.ForeColor = System.Drawing.Color.White;
            this.fHighAgcCombo.Image = ((System.Drawing.Image)(resources.GetObject("fHighAgcCombo.Image")));
            this.fHighAgcCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fHighAgcCombo.Location = new System.Drawing.Point(615, 650);
            this.fHighAgcCombo.Name = "fHighAgcCombo";
            this.fHighAgcCombo.Size = new System.Drawing.Size(113, 24);
            this.fHighAgcCombo.TabIndex = 167;
            this.fHighAgcCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fHighAgcCombo.UseVisualStyleBackColor = true;
            this.fHighAgcCombo.SelectionChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnHighAgcChanged);
            // 
            // fLorsarenAgcCombo
            // 
            this.fLorsarenAgcCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fLorsarenAgcCombo.BackgroundImage")));
            this.fLorsarenAgcCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fLorsarenAgcCombo.FlatAppearance.BorderSize = 0;
            this.fLorsarenAgcCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fLorsarenAgcCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fLorsarenAgcCombo.ForeColor = System.Drawing.Color.White;
            this.fLorsarenAgcCombo.Image = ((System.Drawing.Image)(resources.GetObject("fLorsarenAgcCombo.Image")));
            this.fLorsarenAgcCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fLorsarenAgcCombo.Location = new System.Drawing.Point(492, 206);
            this.fLorsarenAgcCombo.Name = "fLorsarenAgcCombo";
            this.fLorsarenAgcCombo.Size = new System.Drawing.Size(96, 24);
            this.fLorsarenAgcCombo.TabIndex = 166;
            this.fLorsarenAgcCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fLorsarenAgcCombo.UseVisualStyleBackColor = true;
            this.fLorsarenAgcCombo.SelectionChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnLorsarenAgcChanged);
            // 
            // customLabel17
            // 
            this.customLabel17.AutoSize = true;
            this.customLabel17.BackColor = System.Drawing.Color.Transparent;
            this.customLabel17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel17.ForeColor = System.Drawing.Color.White;
            this.customLabel17.Location = new System.Drawing.Point(890, 254);
            this.customLabel17.Name = "customLabel17";
            this.customLabel17.Size = new System.Drawing.Size(14, 15);
            this.customLabel17.TabIndex = 165;
            this.customLabel17.Text = "0";
            // 
            // customLabel16
            // 
            this.customLabel16.AutoSize = true;
            this.customLabel16.BackColor = System.Drawing.Color.Transparent;
            this.customLabel16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel16.ForeColor = System.Drawing.Color.White;
            this.customLabel16.Location = new System.Drawing.Point(798, 254);
            this.customLabel16.Name = "customLabel16";
            this.customLabel16.Size = new System.Drawing.Size(14, 15);
            this.customLabel16.TabIndex = 164;
            this.customLabel16.Text = "9";
            // 
            // customLabel15
            // 
            this.customLabel15.AutoSize = true;
            this.customLabel15.BackColor = System.Drawing.Color.Transparent;
            this.customLabel15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel15.ForeColor = System.Drawing.Color.White;
            this.customLabel15.Location = new System.Drawing.Point(706, 254);
            this.customLabel15.Name = "customLabel15";
            this.customLabel15.Size = new System.Drawing.Size(14, 15);
            this.customLabel15.TabIndex = 163;
            this.customLabel15.Text = "8";
            // 
            // customLabel14
            // 
            this.customLabel14.AutoSize = true;
            this.customLabel14.BackColor = System.Drawing.Color.Transparent;
            this.customLabel14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel14.ForeColor = System.Drawing.Color.White;
            this.customLabel14.Location = new System.Drawing.Point(614, 254);
            this.customLabel14.Name = "customLabel14";
            this.customLabel14.Size = new System.Drawing.Size(14, 15);
            this.customLabel14.TabIndex = 162;
            this.customLabel14.Text = "7";
            // 
            // customLabel13
            // 
            this.customLabel13.AutoSize = true;
            this.customLabel13.BackColor = System.Drawing.Color.Transparent;
            this.customLabel13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel13.ForeColor = System.Drawing.Color.White;
            this.customLabel13.Location = new System.Drawing.Point(522, 254);
            this.customLabel13.Name = "customLabel13";
            this.customLabel13.Size = new System.Drawing.Size(14, 15);
            this.customLabel13.TabIndex = 161;
            this.customLabel13.Text = "6";
            // 
            // customLabel12
            // 
            this.customLabel12.AutoSize = true;
            this.customLabel12.BackColor = System.Drawing.Color.Transparent;
            this.customLabel12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel12.ForeColor = System.Drawing.Color.White;
            this.customLabel12.Location = new System.Drawing.Point(430, 254);
            this.customLabel12.Name = "customLabel12";
            this.customLabel12.Size = new System.Drawing.Size(14, 15);
            this.customLabel12.TabIndex = 160;
            this.customLabel12.Text = "5";
            // 
            // customLabel11
            // 
            this.customLabel11.AutoSize = true;
            this.customLabel11.BackColor = System.Drawing.Color.Transparent;
            this.customLabel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel11.ForeColor = System.Drawing.Color.White;
            this.customLabel11.Location = new System.Drawing.Point(338, 254);
            this.customLabel11.Name = "customLabel11";
            this.customLabel11.Size = new System.Drawing.Size(14, 15);
            this.customLabel11.TabIndex = 159;
            this.customLabel11.Text = "4";
            // 
            // customLabel10
            // 
            this.customLabel10.AutoSize = true;
            this.customLabel10.BackColor = System.Drawing.Color.Transparent;
            this.customLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel10.ForeColor = System.Drawing.Color.White;
            this.customLabel10.Location = new System.Drawing.Point(246, 254);
            this.customLabel10.Name = "customLabel10";
            this.customLabel10.Size = new System.Drawing.Size(14, 15);
            this.customLabel10.TabIndex = 158;
            this.customLabel10.Text = "3";
            // 
            // customLabel9
            // 
            this.customLabel9.AutoSize = true;
            this.customLabel9.BackColor = System.Drawing.Color.Transparent;
            this.customLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel9.ForeColor = System.Drawing.Color.White;
            this.customLabel9.Location = new System.Drawing.Point(154, 254);
            this.customLabel9.Name = "customLabel9";
            this.customLabel9.Size = new System.Drawing.Size(14, 15);
            this.customLabel9.TabIndex = 157;
            this.customLabel9.Text = "2";
            // 
            // customLabel8
            // 
            this.customLabel8.AutoSize = true;
            this.customLabel8.BackColor = System.Drawing.Color.Transparent;
            this.customLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel8.ForeColor = System.Drawing.Color.White;
            this.customLabel8.Location = new System.Drawing.Point(62, 254);
            this.customLabel8.Name = "customLabel8";
            this.customLabel8.Size = new System.Drawing.Size(14, 15);
            this.customLabel8.TabIndex = 156;
            this.customLabel8.Text = "1";
            // 
            // fPreset4Button
            // 
            this.fPreset4Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fPreset4Button.Location = new System.Drawing.Point(105, 178);
            this.fPreset4Button.Name = "fPreset4Button";
            this.fPreset4Button.Size = new System.Drawing.Size(56, 56);
            this.fPreset4Button.TabIndex = 154;
            this.fPreset4Button.TabStop = false;
            this.fPreset4Button.UseVisualStyleBackColor = true;
            this.fPreset4Button.Click += new System.EventHandler(this.OnSelectPresetClicked);
            // 
            // fSavePreset4Button
            // 
            this.fSavePreset4Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSavePreset4Button.Location = new System.Drawing.Point(27, 178);
            this.fSavePreset4Button.Name = "fSavePreset4Button";
            this.fSavePreset4Button.Size = new System.Drawing.Size(68, 56);
            this.fSavePreset4Button.TabIndex = 153;
            this.fSavePreset4Button.TabStop = false;
            this.fSavePreset4Button.Tag = "3";
            this.fSavePreset4Button.UseVisualStyleBackColor = true;
            this.fSavePreset4Button.Click += new System.EventHandler(this.OnSavePresetClicked);
            // 
            // customLabel7
            // 
            this.customLabel7.AutoSize = true;
            this.customLabel7.BackColor = System.Drawing.Color.Transparent;
            this.customLabel7.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customLabel7.ForeColor = System.Drawing.Color.White;
            this.customLabel7.Location = new System.Drawing.Point(808, 634);
            this.customLabel7.Name = "customLabel7";
            this.customLabel7.Size = new System.Drawing.Size(63, 13);
            this.customLabel7.TabIndex = 152;
            this.customLabel7.Text = "GAIN MOD";
            // 
            // fGainMod3Check
            // 
            this.fGainMod3Check.Location = new System.Drawing.Point(814, 652);
            this.fGainMod3Check.Name = "fGainMod3Check";
            this.fGainMod3Check.Size = new System.Drawing.Size(50, 22);
            this.fGainMod3Check.TabIndex = 151;
            this.fGainMod3Check.TabStop = false;
            this.fGainMod3Check.UseVisualStyleBackColor = true;
            this.fGainMod3Check.Click += new System.EventHandler(this.GainModClicked);
            // 
            // customLabel6
            // 
            this.customLabel6.AutoSize = true;
            this.customLabel6.BackColor = System.Drawing.Color.Transparent;
            this.customLabel6.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customLabel6.ForeColor = System.Drawing.Color.White;
            this.customLabel6.Location = new System.Drawing.Point(452, 634);
            this.customLabel6.Name = "customLabel6";
            this.customLabel6.Size = new System.Drawing.Size(63, 13);
            this.customLabel6.TabIndex = 150;
            this.customLabel6.Text = "GAIN MOD";
            // 
            // fGainMod2Check
            // 
            this.fGainMod2Check.Location = new System.Drawing.Point(458, 652);
            this.fGainMod2Check.Name = "fGainMod2Check";
            this.fGainMod2Check.Size = new System.Drawing.Size(50, 22);
            this.fGainMod2Check.TabIndex = 149;
            this.fGainMod2Check.TabStop = false;
            this.fGainMod2Check.UseVisualStyleBackColor = true;
            this.fGainMod2Check.Click += new System.EventHandler(this.GainModClicked);
            // 
            // customLabel5
            // 
            this.customLabel5.AutoSize = true;
            this.customLabel5.BackColor = System.Drawing.Color.Transparent;
            this.customLabel5.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.customLabel5.ForeColor = System.Drawing.Color.White;
            this.customLabel5.Location = new System.Drawing.Point(733, 188);
            this.customLabel5.Name = "customLabel5";
            this.customLabel5.Size = new System.Drawing.Size(63, 13);
            this.customLabel5.TabIndex = 148;
            this.customLabel5.Text = "GAIN MOD";
            // 
            // fGainMod1Check
            // 
            this.fGainMod1Check.Location = new System.Drawing.Point(740, 206);
            this.fGainMod1Check.Name = "fGainMod1Check";
            this.fGainMod1Check.Size = new System.Drawing.Size(50, 22);
            this.fGainMod1Check.TabIndex = 147;
            this.fGainMod1Check.TabStop = false;
            this.fGainMod1Check.UseVisualStyleBackColor = true;
            this.fGainMod1Check.Click += new System.EventHandler(this.GainModClicked);
            // 
            // fMeter3Right
            // 
            this.fMeter3Right.BackColor = System.Drawing.Color.Transparent;
            this.fMeter3Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMeter3Right.BackgroundImage")));
            this.fMeter3Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMeter3Right.CurVal = 0F;
            this.fMeter3Right.Location = new System.Drawing.Point(840, 461);
            this.fMeter3Right.Margin = new System.Windows.Forms.Padding(0);
            this.fMeter3Right.MaxVal = 20F;
            this.fMeter3Right.MinVal = 0F;
            this.fMeter3Right.Name = "fMeter3Right";
            this.fMeter3Right.Size = new System.Drawing.Size(22, 162);
            this.fMeter3Right.TabIndex = 143;
            this.fMeter3Right.TabStop = false;
            // 
            // fMeter3Left
            // 
            this.fMeter3Left.BackColor = System.Drawing.Color.Transparent;
            this.fMeter3Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMeter3Left.BackgroundImage")));
            this.fMeter3Left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMeter3Left.CurVal = 0F;
            this.fMeter3Left.Location = new System.Drawing.Point(816, 461);
            this.fMeter3Left.Margin = new System.Windows.Forms.Padding(0);
            this.fMeter3Left.MaxVal = 20F;
            this.fMeter3Left.MinVal = 0F;
            this.fMeter3Left.Name = "fMeter3Left";
            this.fMeter3Left.Size = new System.Drawing.Size(22, 162);
            this.fMeter3Left.TabIndex = 142;
            this.fMeter3Left.TabStop = false;
            // 
            // fMeter2Right
            // 
            this.fMeter2Right.BackColor = System.Drawing.Color.Transparent;
            this.fMeter2Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMeter2Right.BackgroundImage")));
            this.fMeter2Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMeter2Right.CurVal = 0F;
            this.fMeter2Right.Location = new System.Drawing.Point(483, 461);
            this.fMeter2Right.Margin = new System.Windows.Forms.Padding(0);
            this.fMeter2Right.MaxVal = 20F;
            this.fMeter2Right.MinVal = 0F;
            this.fMeter2Right.Name = "fMeter2Right";
            this.fMeter2Right.Size = new System.Drawing.Size(22, 162);
            this.fMeter2Right.TabIndex = 141;
            this.fMeter2Right.TabStop = false;
            // 
            // fMeter2Left
            // 
            this.fMeter2Left.BackColor = System.Drawing.Color.Transparent;
            this.fMeter2Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMeter2Left.BackgroundImage")));
            this.fMeter2Left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMeter2Left.CurVal = 0F;
            this.fMeter2Left.Location = new System.Drawing.Point(459, 461);
            this.fMeter2Left.Margin = new System.Windows.Forms.Padding(0);
            this.fMeter2Left.MaxVal = 20F;
            this.fMeter2Left.MinVal = 0F;
            this.fMeter2Left.Name = "fMeter2Left";
            this.fMeter2Left.Size = new System.Drawing.Size(22, 162);
            this.fMeter2Left.TabIndex = 140;
            this.fMeter2Left.TabStop = false;
            // 
            // fMeter1Right
            // 
            this.fMeter1Right.BackColor = System.Drawing.Color.Transparent;
            this.fMeter1Right.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMeter1Right.BackgroundImage")));
            this.fMeter1Right.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMeter1Right.CurVal = 0F;
            this.fMeter1Right.Location = new System.Drawing.Point(766, 16);
            this.fMeter1Right.Margin = new System.Windows.Forms.Padding(0);
            this.fMeter1Right.MaxVal = 20F;
            this.fMeter1Right.MinVal = 0F;
            this.fMeter1Right.Name = "fMeter1Right";
            this.fMeter1Right.Size = new System.Drawing.Size(22, 161);
            this.fMeter1Right.TabIndex = 139;
            this.fMeter1Right.TabStop = false;
            // 
            // fMeter1Left
            // 
            this.fMeter1Left.BackColor = System.Drawing.Color.Transparent;
            this.fMeter1Left.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fMeter1Left.BackgroundImage")));
            this.fMeter1Left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fMeter1Left.CurVal = 0F;
            this.fMeter1Left.Location = new System.Drawing.Point(742, 16);
            this.fMeter1Left.Margin = new System.Windows.Forms.Padding(0);
            this.fMeter1Left.MaxVal = 20F;
            this.fMeter1Left.MinVal = 0F;
            this.fMeter1Left.Name = "fMeter1Left";
            this.fMeter1Left.Size = new System.Drawing.Size(22, 161);
            this.fMeter1Left.TabIndex = 138;
            this.fMeter1Left.TabStop = false;
            // 
            // fAgcTypeCombo
            // 
            this.fAgcTypeCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fAgcTypeCombo.BackgroundImage")));
            this.fAgcTypeCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fAgcTypeCombo.FlatAppearance.BorderSize = 0;
            this.fAgcTypeCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.fAgcTypeCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fAgcTypeCombo.ForeColor = System.Drawing.Color.White;
            this.fAgcTypeCombo.Image = ((System.Drawing.Image)(resources.GetObject("fAgcTypeCombo.Image")));
            this.fAgcTypeCombo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fAgcTypeCombo.Location = new System.Drawing.Point(27, 651);
            this.fAgcTypeCombo.Name = "fAgcTypeCombo";
            this.fAgcTypeCombo.Size = new System.Drawing.Size(114, 23);
            this.fAgcTypeCombo.TabIndex = 137;
            this.fAgcTypeCombo.TabStop = false;
            this.fAgcTypeCombo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.fAgcTypeCombo.UseVisualStyleBackColor = true;
            this.fAgcTypeCombo.SelectionChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnAgcTypeChanged);
            // 
            // fCompHiFcSlider
            // 
            this.fCompHiFcSlider.BackColor = System.Drawing.Color.Transparent;
            this.fCompHiFcSlider.CurValue = 43F;
            this.fCompHiFcSlider.DefaultVal = 0F;
            this.fCompHiFcSlider.LabelText = "HF";
            this.fCompHiFcSlider.Location = new System.Drawing.Point(14, 538);
            this.fCompHiFcSlider.MaxVal = 57F;
            this.fCompHiFcSlider.MinVal = 9F;
            this.fCompHiFcSlider.Name = "fCompHiFcSlider";
            this.fCompHiFcSlider.Size = new System.Drawing.Size(140, 76);
            this.fCompHiFcSlider.TabIndex = 19;
            this.fCompHiFcSlider.TextVal = "";
            this.fCompHiFcSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnCompHiFcSliderChanged);
            // 
            // fCompLoFcSlider
            // 
            this.fCompLoFcSlider.BackColor = System.Drawing.Color.Transparent;
            this.fCompLoFcSlider.CurValue = 3F;
            this.fCompLoFcSlider.DefaultVal = 0F;
            this.fCompLoFcSlider.LabelText = "LF";
            this.fCompLoFcSlider.Location = new System.Drawing.Point(14, 455);
            this.fCompLoFcSlider.MaxVal = 37F;
            this.fCompLoFcSlider.MinVal = 0F;
            this.fCompLoFcSlider.Name = "fCompLoFcSlider";
            this.fCompLoFcSlider.Size = new System.Drawing.Size(140, 77);
            this.fCompLoFcSlider.TabIndex = 18;
            this.fCompLoFcSlider.TextVal = "";
            this.fCompLoFcSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnCompLoFcSliderChanged);
            // 
            // customLabel4
            // 
            this.customLabel4.AutoSize = true;
            this.customLabel4.BackColor = System.Drawing.Color.Transparent;
            this.customLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel4.ForeColor = System.Drawing.Color.White;
            this.customLabel4.Location = new System.Drawing.Point(28, 632);
            this.customLabel4.Name = "customLabel4";
            this.customLabel4.Size = new System.Drawing.Size(116, 15);
            this.customLabel4.TabIndex = 133;
            this.customLabel4.Text = "OUTPUT AGC TYPE";
            // 
            // customLabel3
            // 
            this.customLabel3.AutoSize = true;
            this.customLabel3.BackColor = System.Drawing.Color.Transparent;
            this.customLabel3.ContextMenuStrip = this.fEqMenu;
            this.customLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel3.ForeColor = System.Drawing.Color.White;
            this.customLabel3.Location = new System.Drawing.Point(13, 406);
            this.customLabel3.Name = "customLabel3";
            this.customLabel3.Size = new System.Drawing.Size(16, 15);
            this.customLabel3.TabIndex = 132;
            this.customLabel3.Text = "Q";
            // 
            // customLabel2
            // 
            this.customLabel2.AutoSize = true;
            this.customLabel2.BackColor = System.Drawing.Color.Transparent;
            this.customLabel2.ContextMenuStrip = this.fEqMenu;
            this.customLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel2.ForeColor = System.Drawing.Color.White;
            this.customLabel2.Location = new System.Drawing.Point(13, 387);
            this.customLabel2.Name = "customLabel2";
            this.customLabel2.Size = new System.Drawing.Size(16, 15);
            this.customLabel2.TabIndex = 131;
            this.customLabel2.Text = "G";
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.ContextMenuStrip = this.fEqMenu;
            this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(13, 370);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(20, 15);
            this.customLabel1.TabIndex = 130;
            this.customLabel1.Text = "Fc";
            // 
            // fEqPad10
            // 
            this.fEqPad10.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad10.ContextMenuStrip = this.fEqMenu;
            this.fEqPad10.CurValQ = 0;
            this.fEqPad10.CurValX = 0F;
            this.fEqPad10.CurValY = 0F;
            this.fEqPad10.DefaultQ = 0;
            this.fEqPad10.DefaultX = 0F;
            this.fEqPad10.DefaultY = 0F;
            this.fEqPad10.Location = new System.Drawing.Point(852, 273);
            this.fEqPad10.MaxValX = 57F;
            this.fEqPad10.MaxValY = 60F;
            this.fEqPad10.MidValY = 24F;
            this.fEqPad10.MinValX = 0F;
            this.fEqPad10.MinValY = 0F;
            this.fEqPad10.Name = "fEqPad10";
            this.fEqPad10.Size = new System.Drawing.Size(90, 161);
            this.fEqPad10.TabIndex = 17;
            this.fEqPad10.Tag = "9";
            this.fEqPad10.TextVal1 = "";
            this.fEqPad10.TextVal2 = "";
            this.fEqPad10.TextVal3 = "";
            this.fEqPad10.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad10.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad10.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad9
            // 
            this.fEqPad9.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad9.ContextMenuStrip = this.fEqMenu;
            this.fEqPad9.CurValQ = 0;
            this.fEqPad9.CurValX = 0F;
            this.fEqPad9.CurValY = 0F;
            this.fEqPad9.DefaultQ = 0;
            this.fEqPad9.DefaultX = 0F;
            this.fEqPad9.DefaultY = 0F;
            this.fEqPad9.Location = new System.Drawing.Point(760, 273);
            this.fEqPad9.MaxValX = 57F;
            this.fEqPad9.MaxValY = 60F;
            this.fEqPad9.MidValY = 24F;
            this.fEqPad9.MinValX = 0F;
            this.fEqPad9.MinValY = 0F;
            this.fEqPad9.Name = "fEqPad9";
            this.fEqPad9.Size = new System.Drawing.Size(90, 161);
            this.fEqPad9.TabIndex = 16;
            this.fEqPad9.Tag = "8";
            this.fEqPad9.TextVal1 = "";
            this.fEqPad9.TextVal2 = "";
            this.fEqPad9.TextVal3 = "";
            this.fEqPad9.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad9.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad9.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad8
            // 
            this.fEqPad8.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad8.ContextMenuStrip = this.fEqMenu;
            this.fEqPad8.CurValQ = 0;
            this.fEqPad8.CurValX = 0F;
            this.fEqPad8.CurValY = 0F;
            this.fEqPad8.DefaultQ = 0;
            this.fEqPad8.DefaultX = 0F;
            this.fEqPad8.DefaultY = 0F;
            this.fEqPad8.Location = new System.Drawing.Point(668, 273);
            this.fEqPad8.MaxValX = 57F;
            this.fEqPad8.MaxValY = 60F;
            this.fEqPad8.MidValY = 24F;
            this.fEqPad8.MinValX = 0F;
            this.fEqPad8.MinValY = 0F;
            this.fEqPad8.Name = "fEqPad8";
            this.fEqPad8.Size = new System.Drawing.Size(90, 161);
            this.fEqPad8.TabIndex = 15;
            this.fEqPad8.Tag = "7";
            this.fEqPad8.TextVal1 = "";
            this.fEqPad8.TextVal2 = "";
            this.fEqPad8.TextVal3 = "";
            this.fEqPad8.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad8.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad8.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad7
            // 
            this.fEqPad7.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad7.ContextMenuStrip = this.fEqMenu;
            this.fEqPad7.CurValQ = 0;
            this.fEqPad7.CurValX = 0F;
            this.fEqPad7.CurValY = 0F;
            this.fEqPad7.DefaultQ = 0;
            this.fEqPad7.DefaultX = 0F;
            this.fEqPad7.DefaultY = 0F;
            this.fEqPad7.Location = new System.Drawing.Point(576, 273);
            this.fEqPad7.MaxValX = 57F;
            this.fEqPad7.MaxValY = 60F;
            this.fEqPad7.MidValY = 24F;
            this.fEqPad7.MinValX = 0F;
            this.fEqPad7.MinValY = 0F;
            this.fEqPad7.Name = "fEqPad7";
            this.fEqPad7.Size = new System.Drawing.Size(90, 161);
            this.fEqPad7.TabIndex = 14;
            this.fEqPad7.Tag = "6";
            this.fEqPad7.TextVal1 = "";
            this.fEqPad7.TextVal2 = "";
            this.fEqPad7.TextVal3 = "";
            this.fEqPad7.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad7.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad7.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad6
            // 
            this.fEqPad6.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad6.ContextMenuStrip = this.fEqMenu;
            this.fEqPad6.CurValQ = 0;
            this.fEqPad6.CurValX = 0F;
            this.fEqPad6.CurValY = 0F;
            this.fEqPad6.DefaultQ = 0;
            this.fEqPad6.DefaultX = 0F;
            this.fEqPad6.DefaultY = 0F;
            this.fEqPad6.Location = new System.Drawing.Point(484, 273);
            this.fEqPad6.MaxValX = 57F;
            this.fEqPad6.MaxValY = 60F;
            this.fEqPad6.MidValY = 24F;
            this.fEqPad6.MinValX = 0F;
            this.fEqPad6.MinValY = 0F;
            this.fEqPad6.Name = "fEqPad6";
            this.fEqPad6.Size = new System.Drawing.Size(90, 161);
            this.fEqPad6.TabIndex = 13;
            this.fEqPad6.Tag = "5";
            this.fEqPad6.TextVal1 = "";
            this.fEqPad6.TextVal2 = "";
            this.fEqPad6.TextVal3 = "";
            this.fEqPad6.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad6.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad6.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad5
            // 
            this.fEqPad5.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad5.ContextMenuStrip = this.fEqMenu;
            this.fEqPad5.CurValQ = 0;
            this.fEqPad5.CurValX = 0F;
            this.fEqPad5.CurValY = 0F;
            this.fEqPad5.DefaultQ = 0;
            this.fEqPad5.DefaultX = 0F;
            this.fEqPad5.DefaultY = 0F;
            this.fEqPad5.Location = new System.Drawing.Point(392, 273);
            this.fEqPad5.MaxValX = 57F;
            this.fEqPad5.MaxValY = 60F;
            this.fEqPad5.MidValY = 24F;
            this.fEqPad5.MinValX = 0F;
            this.fEqPad5.MinValY = 0F;
            this.fEqPad5.Name = "fEqPad5";
            this.fEqPad5.Size = new System.Drawing.Size(90, 161);
            this.fEqPad5.TabIndex = 12;
            this.fEqPad5.Tag = "4";
            this.fEqPad5.TextVal1 = "";
            this.fEqPad5.TextVal2 = "";
            this.fEqPad5.TextVal3 = "";
            this.fEqPad5.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad5.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad5.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad4
            // 
            this.fEqPad4.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad4.ContextMenuStrip = this.fEqMenu;
            this.fEqPad4.CurValQ = 0;
            this.fEqPad4.CurValX = 0F;
            this.fEqPad4.CurValY = 0F;
            this.fEqPad4.DefaultQ = 0;
            this.fEqPad4.DefaultX = 0F;
            this.fEqPad4.DefaultY = 0F;
            this.fEqPad4.Location = new System.Drawing.Point(300, 273);
            this.fEqPad4.MaxValX = 57F;
            this.fEqPad4.MaxValY = 60F;
            this.fEqPad4.MidValY = 24F;
            this.fEqPad4.MinValX = 0F;
            this.fEqPad4.MinValY = 0F;
            this.fEqPad4.Name = "fEqPad4";
            this.fEqPad4.Size = new System.Drawing.Size(90, 161);
            this.fEqPad4.TabIndex = 11;
            this.fEqPad4.Tag = "3";
            this.fEqPad4.TextVal1 = "";
            this.fEqPad4.TextVal2 = "";
            this.fEqPad4.TextVal3 = "";
            this.fEqPad4.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad4.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad4.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad3
            // 
            this.fEqPad3.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad3.ContextMenuStrip = this.fEqMenu;
            this.fEqPad3.CurValQ = 0;
            this.fEqPad3.CurValX = 0F;
            this.fEqPad3.CurValY = 0F;
            this.fEqPad3.DefaultQ = 0;
            this.fEqPad3.DefaultX = 0F;
            this.fEqPad3.DefaultY = 0F;
            this.fEqPad3.Location = new System.Drawing.Point(208, 273);
            this.fEqPad3.MaxValX = 57F;
            this.fEqPad3.MaxValY = 60F;
            this.fEqPad3.MidValY = 24F;
            this.fEqPad3.MinValX = 0F;
            this.fEqPad3.MinValY = 0F;
            this.fEqPad3.Name = "fEqPad3";
            this.fEqPad3.Size = new System.Drawing.Size(90, 161);
            this.fEqPad3.TabIndex = 10;
            this.fEqPad3.Tag = "2";
            this.fEqPad3.TextVal1 = "";
            this.fEqPad3.TextVal2 = "";
            this.fEqPad3.TextVal3 = "";
            this.fEqPad3.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad3.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad3.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad2
            // 
            this.fEqPad2.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad2.ContextMenuStrip = this.fEqMenu;
            this.fEqPad2.CurValQ = 0;
            this.fEqPad2.CurValX = 0F;
            this.fEqPad2.CurValY = 0F;
            this.fEqPad2.DefaultQ = 0;
            this.fEqPad2.DefaultX = 0F;
            this.fEqPad2.DefaultY = 0F;
            this.fEqPad2.Location = new System.Drawing.Point(116, 273);
            this.fEqPad2.MaxValX = 57F;
            this.fEqPad2.MaxValY = 60F;
            this.fEqPad2.MidValY = 24F;
            this.fEqPad2.MinValX = 0F;
            this.fEqPad2.MinValY = 0F;
            this.fEqPad2.Name = "fEqPad2";
            this.fEqPad2.Size = new System.Drawing.Size(90, 161);
            this.fEqPad2.TabIndex = 9;
            this.fEqPad2.Tag = "1";
            this.fEqPad2.TextVal1 = "";
            this.fEqPad2.TextVal2 = "";
            this.fEqPad2.TextVal3 = "";
            this.fEqPad2.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad2.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad2.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fEqPad1
            // 
            this.fEqPad1.BackColor = System.Drawing.Color.Transparent;
            this.fEqPad1.ContextMenuStrip = this.fEqMenu;
            this.fEqPad1.CurValQ = 0;
            this.fEqPad1.CurValX = 1F;
            this.fEqPad1.CurValY = 0F;
            this.fEqPad1.DefaultQ = 0;
            this.fEqPad1.DefaultX = 0F;
            this.fEqPad1.DefaultY = 0F;
            this.fEqPad1.Location = new System.Drawing.Point(24, 273);
            this.fEqPad1.MaxValX = 57F;
            this.fEqPad1.MaxValY = 60F;
            this.fEqPad1.MidValY = 24F;
            this.fEqPad1.MinValX = 0F;
            this.fEqPad1.MinValY = 0F;
            this.fEqPad1.Name = "fEqPad1";
            this.fEqPad1.Size = new System.Drawing.Size(90, 161);
            this.fEqPad1.TabIndex = 8;
            this.fEqPad1.Tag = "0";
            this.fEqPad1.TextVal1 = "";
            this.fEqPad1.TextVal2 = "";
            this.fEqPad1.TextVal3 = "";
            this.fEqPad1.PadValueXChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueXChanged);
            this.fEqPad1.PadValueYChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnEqPadValueYChanged);
            this.fEqPad1.QValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnQValueChanged);
            // 
            // fHiMakeupGainSlider
            // 
            this.fHiMakeupGainSlider.AutoSize = true;
            this.fHiMakeupGainSlider.BackColor = System.Drawing.Color.Transparent;
            this.fHiMakeupGainSlider.CurValue = 3F;
            this.fHiMakeupGainSlider.DefaultVal = 0F;
            this.fHiMakeupGainSlider.LabelText = "OUTPUT";
            this.fHiMakeupGainSlider.Location = new System.Drawing.Point(756, 455);
            this.fHiMakeupGainSlider.MaxVal = 127F;
            this.fHiMakeupGainSlider.MinVal = 0F;
            this.fHiMakeupGainSlider.Name = "fHiMakeupGainSlider";
            this.fHiMakeupGainSlider.Size = new System.Drawing.Size(54, 220);
            this.fHiMakeupGainSlider.TabIndex = 29;
            this.fHiMakeupGainSlider.TextVal = "";
            this.fHiMakeupGainSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnHiMakeupGainSliderChanged);
            // 
            // fHiRatioSlider
            // 
            this.fHiRatioSlider.AutoSize = true;
            this.fHiRatioSlider.BackColor = System.Drawing.Color.Transparent;
            this.fHiRatioSlider.CurValue = 3F;
            this.fHiRatioSlider.DefaultVal = 0F;
            this.fHiRatioSlider.LabelText = "RATIO";
            this.fHiRatioSlider.Location = new System.Drawing.Point(701, 455);
            this.fHiRatioSlider.MaxVal = 5F;
            this.fHiRatioSlider.MinVal = 0F;
            this.fHiRatioSlider.Name = "fHiRatioSlider";
            this.fHiRatioSlider.Size = new System.Drawing.Size(54, 220);
            this.fHiRatioSlider.TabIndex = 28;
            this.fHiRatioSlider.TextVal = "";
            this.fHiRatioSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnHiRatioSliderChanged);
            // 
            // fHiReleaseSlider
            // 
            this.fHiReleaseSlider.AutoSize = true;
            this.fHiReleaseSlider.BackColor = System.Drawing.Color.Transparent;
            this.fHiReleaseSlider.CurValue = 3F;
            this.fHiReleaseSlider.DefaultVal = 0F;
            this.fHiReleaseSlider.LabelText = "REL";
            this.fHiReleaseSlider.Location = new System.Drawing.Point(646, 455);
            this.fHiReleaseSlider.MaxVal = 99F;
            this.fHiReleaseSlider.MinVal = 0F;
            this.fHiReleaseSlider.Name = "fHiReleaseSlider";
            this.fHiReleaseSlider.Size = new System.Drawing.Size(54, 220);
            this.fHiReleaseSlider.TabIndex = 27;
            this.fHiReleaseSlider.TextVal = "";
            this.fHiReleaseSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnHiReleaseSliderChanged);
            // 
            // fHiAttackSlider
            // 
            this.fHiAttackSlider.AutoSize = true;
            this.fHiAttackSlider.BackColor = System.Drawing.Color.Transparent;
            this.fHiAttackSlider.CurValue = 3F;
            this.fHiAttackSlider.DefaultVal = 0F;
            this.fHiAttackSlider.LabelText = "ATK";
            this.fHiAttackSlider.Location = new System.Drawing.Point(591, 455);
            this.fHiAttackSlider.MaxVal = 99F;
            this.fHiAttackSlider.MinVal = 0F;
            this.fHiAttackSlider.Name = "fHiAttackSlider";
            this.fHiAttackSlider.Size = new System.Drawing.Size(54, 220);
            this.fHiAttackSlider.TabIndex = 26;
            this.fHiAttackSlider.TextVal = "";
            this.fHiAttackSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnHiAttackSliderChanged);
            // 
            // fHiThreshSlider
            // 
            this.fHiThreshSlider.AutoSize = true;
            this.fHiThreshSlider.BackColor = System.Drawing.Color.Transparent;
            this.fHiThreshSlider.CurValue = 3F;
            this.fHiThreshSlider.DefaultVal = 0F;
            this.fHiThreshSlider.LabelText = "THRESH";
            this.fHiThreshSlider.Location = new System.Drawing.Point(537, 455);
            this.fHiThreshSlider.MaxVal = 104F;
            this.fHiThreshSlider.MinVal = 0F;
            this.fHiThreshSlider.Name = "fHiThreshSlider";
            this.fHiThreshSlider.Size = new System.Drawing.Size(54, 220);
            this.fHiThreshSlider.TabIndex = 25;
            this.fHiThreshSlider.TextVal = "";
            this.fHiThreshSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnHiThreshSliderChanged);
            // 
            // fLoMakeupGainSlider
            // 
            this.fLoMakeupGainSlider.AutoSize = true;
            this.fLoMakeupGainSlider.BackColor = System.Drawing.Color.Transparent;
            this.fLoMakeupGainSlider.CurValue = 3F;
            this.fLoMakeupGainSlider.DefaultVal = 0F;
            this.fLoMakeupGainSlider.LabelText = "OUTPUT";
            this.fLoMakeupGainSlider.Location = new System.Drawing.Point(400, 455);
            this.fLoMakeupGainSlider.MaxVal = 127F;
            this.fLoMakeupGainSlider.MinVal = 0F;
            this.fLoMakeupGainSlider.Name = "fLoMakeupGainSlider";
            this.fLoMakeupGainSlider.Size = new System.Drawing.Size(54, 220);
            this.fLoMakeupGainSlider.TabIndex = 24;
            this.fLoMakeupGainSlider.TextVal = "";
            this.fLoMakeupGainSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnLoMakeupGainSliderChanged);
            // 
            // fLoRatioSlider
            // 
            this.fLoRatioSlider.AutoSize = true;
            this.fLoRatioSlider.BackColor = System.Drawing.Color.Transparent;
            this.fLoRatioSlider.CurValue = 3F;
            this.fLoRatioSlider.DefaultVal = 0F;
            this.fLoRatioSlider.LabelText = "RATIO";
            this.fLoRatioSlider.Location = new System.Drawing.Point(345, 455);
            this.fLoRatioSlider.MaxVal = 5F;
            this.fLoRatioSlider.MinVal = 0F;
            this.fLoRatioSlider.Name = "fLoRatioSlider";
            this.fLoRatioSlider.Size = new System.Drawing.Size(54, 220);
            this.fLoRatioSlider.TabIndex = 23;
            this.fLoRatioSlider.TextVal = "";
            this.fLoRatioSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnLoRatioSliderChanged);
            // 
            // fLoReleaseSlider
            // 
            this.fLoReleaseSlider.AutoSize = true;
            this.fLoReleaseSlider.BackColor = System.Drawing.Color.Transparent;
            this.fLoReleaseSlider.CurValue = 3F;
            this.fLoReleaseSlider.DefaultVal = 0F;
            this.fLoReleaseSlider.LabelText = "REL";
            this.fLoReleaseSlider.Location = new System.Drawing.Point(290, 455);
            this.fLoReleaseSlider.MaxVal = 99F;
            this.fLoReleaseSlider.MinVal = 0F;
            this.fLoReleaseSlider.Name = "fLoReleaseSlider";
            this.fLoReleaseSlider.Size = new System.Drawing.Size(54, 220);
            this.fLoReleaseSlider.TabIndex = 22;
            this.fLoReleaseSlider.TextVal = "";
            this.fLoReleaseSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnLoReleaseSliderChanged);
            // 
            // fLoAttackSlider
            // 
            this.fLoAttackSlider.AutoSize = true;
            this.fLoAttackSlider.BackColor = System.Drawing.Color.Transparent;
            this.fLoAttackSlider.CurValue = 3F;
            this.fLoAttackSlider.DefaultVal = 0F;
            this.fLoAttackSlider.LabelText = "ATK";
            this.fLoAttackSlider.Location = new System.Drawing.Point(235, 455);
            this.fLoAttackSlider.MaxVal = 99F;
            this.fLoAttackSlider.MinVal = 0F;
            this.fLoAttackSlider.Name = "fLoAttackSlider";
            this.fLoAttackSlider.Size = new System.Drawing.Size(54, 220);
            this.fLoAttackSlider.TabIndex = 21;
            this.fLoAttackSlider.TextVal = "";
            this.fLoAttackSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnLoAttackSliderChanged);
            // 
            // fLoThreshSlider
            // 
            this.fLoThreshSlider.AutoSize = true;
            this.fLoThreshSlider.BackColor = System.Drawing.Color.Transparent;
            this.fLoThreshSlider.CurValue = 3F;
            this.fLoThreshSlider.DefaultVal = 0F;
            this.fLoThreshSlider.LabelText = "THRESH";
            this.fLoThreshSlider.Location = new System.Drawing.Point(181, 455);
            this.fLoThreshSlider.MaxVal = 104F;
            this.fLoThreshSlider.MinVal = 0F;
            this.fLoThreshSlider.Name = "fLoThreshSlider";
            this.fLoThreshSlider.Size = new System.Drawing.Size(54, 220);
            this.fLoThreshSlider.TabIndex = 20;
            this.fLoThreshSlider.TextVal = "";
            this.fLoThreshSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnLoThreshSliderChanged);
            // 
            // fDpsMakeupGainSlider
            // 
            this.fDpsMakeupGainSlider.AutoSize = true;
            this.fDpsMakeupGainSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDpsMakeupGainSlider.CurValue = 3F;
            this.fDpsMakeupGainSlider.DefaultVal = 0F;
            this.fDpsMakeupGainSlider.LabelText = "OUTPUT";
            this.fDpsMakeupGainSlider.Location = new System.Drawing.Point(668, 10);
            this.fDpsMakeupGainSlider.MaxVal = 104F;
            this.fDpsMakeupGainSlider.MinVal = 0F;
            this.fDpsMakeupGainSlider.Name = "fDpsMakeupGainSlider";
            this.fDpsMakeupGainSlider.Size = new System.Drawing.Size(54, 220);
            this.fDpsMakeupGainSlider.TabIndex = 7;
            this.fDpsMakeupGainSlider.TextVal = "";
            this.fDpsMakeupGainSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDpsMakeupGainSliderChanged);
            // 
            // fDpsRatioSlider
            // 
            this.fDpsRatioSlider.AutoSize = true;
            this.fDpsRatioSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDpsRatioSlider.CurValue = 3F;
            this.fDpsRatioSlider.DefaultVal = 0F;
            this.fDpsRatioSlider.LabelText = "RATIO";
            this.fDpsRatioSlider.Location = new System.Drawing.Point(607, 10);
            this.fDpsRatioSlider.MaxVal = 5F;
            this.fDpsRatioSlider.MinVal = 0F;
            this.fDpsRatioSlider.Name = "fDpsRatioSlider";
            this.fDpsRatioSlider.Size = new System.Drawing.Size(54, 220);
            this.fDpsRatioSlider.TabIndex = 6;
            this.fDpsRatioSlider.TextVal = "";
            this.fDpsRatioSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDpsRatioSliderChanged);
            // 
            // fDpsReleaseSlider
            // 
            this.fDpsReleaseSlider.AutoSize = true;
            this.fDpsReleaseSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDpsReleaseSlider.CurValue = 3F;
            this.fDpsReleaseSlider.DefaultVal = 0F;
            this.fDpsReleaseSlider.LabelText = "REL";
            this.fDpsReleaseSlider.Location = new System.Drawing.Point(546, 10);
            this.fDpsReleaseSlider.MaxVal = 99F;
            this.fDpsReleaseSlider.MinVal = 0F;
            this.fDpsReleaseSlider.Name = "fDpsReleaseSlider";
            this.fDpsReleaseSlider.Size = new System.Drawing.Size(54, 220);
            this.fDpsReleaseSlider.TabIndex = 5;
            this.fDpsReleaseSlider.TextVal = "";
            this.fDpsReleaseSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDpsReleaseSliderChanged);
            // 
            // fDpsAttackSlider
            // 
            this.fDpsAttackSlider.AutoSize = true;
            this.fDpsAttackSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDpsAttackSlider.CurValue = 3F;
            this.fDpsAttackSlider.DefaultVal = 0F;
            this.fDpsAttackSlider.LabelText = "ATK";
            this.fDpsAttackSlider.Location = new System.Drawing.Point(485, 10);
            this.fDpsAttackSlider.MaxVal = 99F;
            this.fDpsAttackSlider.MinVal = 0F;
            this.fDpsAttackSlider.Name = "fDpsAttackSlider";
            this.fDpsAttackSlider.Size = new System.Drawing.Size(54, 220);
            this.fDpsAttackSlider.TabIndex = 4;
            this.fDpsAttackSlider.TextVal = "";
            this.fDpsAttackSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDpsAttackSliderChanged);
            // 
            // fDpsThreshSlider
            // 
            this.fDpsThreshSlider.AutoSize = true;
            this.fDpsThreshSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDpsThreshSlider.CurValue = 3F;
            this.fDpsThreshSlider.DefaultVal = 0F;
            this.fDpsThreshSlider.LabelText = "THRESH";
            this.fDpsThreshSlider.Location = new System.Drawing.Point(424, 10);
            this.fDpsThreshSlider.MaxVal = 104F;
            this.fDpsThreshSlider.MinVal = 0F;
            this.fDpsThreshSlider.Name = "fDpsThreshSlider";
            this.fDpsThreshSlider.Size = new System.Drawing.Size(54, 220);
            this.fDpsThreshSlider.TabIndex = 3;
            this.fDpsThreshSlider.TextVal = "";
            this.fDpsThreshSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDpsThreshSliderChanged);
            // 
            // fDpsSenseSlider
            // 
            this.fDpsSenseSlider.AutoSize = true;
            this.fDpsSenseSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDpsSenseSlider.CurValue = 3F;
            this.fDpsSenseSlider.DefaultVal = 0F;
            this.fDpsSenseSlider.LabelText = "SENSE";
            this.fDpsSenseSlider.Location = new System.Drawing.Point(363, 10);
            this.fDpsSenseSlider.MaxVal = 100F;
            this.fDpsSenseSlider.MinVal = 0F;
            this.fDpsSenseSlider.Name = "fDpsSenseSlider";
            this.fDpsSenseSlider.Size = new System.Drawing.Size(54, 220);
            this.fDpsSenseSlider.TabIndex = 2;
            this.fDpsSenseSlider.TextVal = "";
            this.fDpsSenseSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDpsSenseSliderChanged);
            // 
            // fInputFcSlider
            // 
            this.fInputFcSlider.AutoSize = true;
            this.fInputFcSlider.BackColor = System.Drawing.Color.Transparent;
            this.fInputFcSlider.ContextMenuStrip = this.fHpfMenu;
            this.fInputFcSlider.CurValue = 3F;
            this.fInputFcSlider.DefaultVal = 20F;
            this.fInputFcSlider.LabelText = "HPF";
            this.fInputFcSlider.Location = new System.Drawing.Point(270, 10);
            this.fInputFcSlider.MaxVal = 255F;
            this.fInputFcSlider.MinVal = 20F;
            this.fInputFcSlider.Name = "fInputFcSlider";
            this.fInputFcSlider.Size = new System.Drawing.Size(54, 220);
            this.fInputFcSlider.TabIndex = 1;
            this.fInputFcSlider.TextVal = "";
            this.fInputFcSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnInputFcSliderChanged);
            // 
            // fInputGainSlider
            // 
            this.fInputGainSlider.AutoSize = true;
            this.fInputGainSlider.BackColor = System.Drawing.Color.Transparent;
            this.fInputGainSlider.CurValue = 3F;
            this.fInputGainSlider.DefaultVal = 0F;
            this.fInputGainSlider.LabelText = "INPUT GAIN";
            this.fInputGainSlider.Location = new System.Drawing.Point(188, 10);
            this.fInputGainSlider.MaxVal = 104F;
            this.fInputGainSlider.MinVal = 0F;
            this.fInputGainSlider.Name = "fInputGainSlider";
            this.fInputGainSlider.Size = new System.Drawing.Size(54, 220);
            this.fInputGainSlider.TabIndex = 0;
            this.fInputGainSlider.TextVal = "";
            this.fInputGainSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnInputGainSliderChanged);
            // 
            // fOutputGainSlider
            // 
            this.fOutputGainSlider.AutoSize = true;
            this.fOutputGainSlider.BackColor = System.Drawing.Color.Transparent;
            this.fOutputGainSlider.CurValue = 3F;
            this.fOutputGainSlider.DefaultVal = 0F;
            this.fOutputGainSlider.LabelText = "OUTPUT GAIN";
            this.fOutputGainSlider.Location = new System.Drawing.Point(894, 455);
            this.fOutputGainSlider.MaxVal = 127F;
            this.fOutputGainSlider.MinVal = 0F;
            this.fOutputGainSlider.Name = "fOutputGainSlider";
            this.fOutputGainSlider.Size = new System.Drawing.Size(54, 220);
            this.fOutputGainSlider.TabIndex = 30;
            this.fOutputGainSlider.TextVal = "";
            this.fOutputGainSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnOutputGainSliderChanged);
            // 
            // outlinePanel11
            // 
            this.outlinePanel11.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel11.Location = new System.Drawing.Point(812, 457);
            this.outlinePanel11.Name = "outlinePanel11";
            this.outlinePanel11.Size = new System.Drawing.Size(54, 168);
            this.outlinePanel11.TabIndex = 98;
            this.outlinePanel11.TabStop = false;
            // 
            // outlinePanel10
            // 
            this.outlinePanel10.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel10.Location = new System.Drawing.Point(456, 457);
            this.outlinePanel10.Name = "outlinePanel10";
            this.outlinePanel10.Size = new System.Drawing.Size(54, 168);
            this.outlinePanel10.TabIndex = 92;
            this.outlinePanel10.TabStop = false;
            // 
            // outlinePanel9
            // 
            this.outlinePanel9.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel9.Location = new System.Drawing.Point(532, 450);
            this.outlinePanel9.Name = "outlinePanel9";
            this.outlinePanel9.Size = new System.Drawing.Size(340, 230);
            this.outlinePanel9.TabIndex = 86;
            this.outlinePanel9.TabStop = false;
            // 
            // outlinePanel8
            // 
            this.outlinePanel8.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel8.Location = new System.Drawing.Point(176, 450);
            this.outlinePanel8.Name = "outlinePanel8";
            this.outlinePanel8.Size = new System.Drawing.Size(340, 230);
            this.outlinePanel8.TabIndex = 85;
            this.outlinePanel8.TabStop = false;
            // 
            // outlinePanel7
            // 
            this.outlinePanel7.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel7.Location = new System.Drawing.Point(886, 450);
            this.outlinePanel7.Name = "outlinePanel7";
            this.outlinePanel7.Size = new System.Drawing.Size(65, 230);
            this.outlinePanel7.TabIndex = 83;
            this.outlinePanel7.TabStop = false;
            // 
            // outlinePanel6
            // 
            this.outlinePanel6.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel6.Location = new System.Drawing.Point(9, 450);
            this.outlinePanel6.Name = "outlinePanel6";
            this.outlinePanel6.Size = new System.Drawing.Size(150, 230);
            this.outlinePanel6.TabIndex = 80;
            this.outlinePanel6.TabStop = false;
            // 
            // outlinePanel5
            // 
            this.outlinePanel5.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel5.Location = new System.Drawing.Point(738, 12);
            this.outlinePanel5.Name = "outlinePanel5";
            this.outlinePanel5.Size = new System.Drawing.Size(54, 167);
            this.outlinePanel5.TabIndex = 79;
            this.outlinePanel5.TabStop = false;
            // 
            // outlinePanel4
            // 
            this.outlinePanel4.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel4.ContextMenuStrip = this.fHpfMenu;
            this.outlinePanel4.Location = new System.Drawing.Point(262, 5);
            this.outlinePanel4.Name = "outlinePanel4";
            this.outlinePanel4.Size = new System.Drawing.Size(65, 230);
            this.outlinePanel4.TabIndex = 70;
            this.outlinePanel4.TabStop = false;
            // 
            // outlinePanel3
            // 
            this.outlinePanel3.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel3.Location = new System.Drawing.Point(181, 5);
            this.outlinePanel3.Name = "outlinePanel3";
            this.outlinePanel3.Size = new System.Drawing.Size(65, 230);
            this.outlinePanel3.TabIndex = 69;
            this.outlinePanel3.TabStop = false;
            // 
            // fPreset3Button
            // 
            this.fPreset3Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fPreset3Button.Location = new System.Drawing.Point(105, 121);
            this.fPreset3Button.Name = "fPreset3Button";
            this.fPreset3Button.Size = new System.Drawing.Size(56, 56);
            this.fPreset3Button.TabIndex = 56;
            this.fPreset3Button.TabStop = false;
            this.fPreset3Button.UseVisualStyleBackColor = true;
            this.fPreset3Button.Click += new System.EventHandler(this.OnSelectPresetClicked);
            // 
            // fPreset2Button
            // 
            this.fPreset2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fPreset2Button.Location = new System.Drawing.Point(105, 64);
            this.fPreset2Button.Name = "fPreset2Button";
            this.fPreset2Button.Size = new System.Drawing.Size(56, 56);
            this.fPreset2Button.TabIndex = 55;
            this.fPreset2Button.TabStop = false;
            this.fPreset2Button.UseVisualStyleBackColor = true;
            this.fPreset2Button.Click += new System.EventHandler(this.OnSelectPresetClicked);
            // 
            // fPreset1Button
            // 
            this.fPreset1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fPreset1Button.Location = new System.Drawing.Point(105, 7);
            this.fPreset1Button.Name = "fPreset1Button";
            this.fPreset1Button.Size = new System.Drawing.Size(56, 56);
            this.fPreset1Button.TabIndex = 54;
            this.fPreset1Button.TabStop = false;
            this.fPreset1Button.UseVisualStyleBackColor = true;
            this.fPreset1Button.Click += new System.EventHandler(this.OnSelectPresetClicked);
            // 
            // fSavePreset2Button
            // 
            this.fSavePreset2Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSavePreset2Button.Location = new System.Drawing.Point(27, 64);
            this.fSavePreset2Button.Name = "fSavePreset2Button";
            this.fSavePreset2Button.Size = new System.Drawing.Size(68, 56);
            this.fSavePreset2Button.TabIndex = 53;
            this.fSavePreset2Button.TabStop = false;
            this.fSavePreset2Button.Tag = "2";
            this.fSavePreset2Button.UseVisualStyleBackColor = true;
            this.fSavePreset2Button.Click += new System.EventHandler(this.OnSavePresetClicked);
            // 
            // fSavePreset3Button
            // 
            this.fSavePreset3Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSavePreset3Button.Location = new System.Drawing.Point(27, 121);
            this.fSavePreset3Button.Name = "fSavePreset3Button";
            this.fSavePreset3Button.Size = new System.Drawing.Size(68, 56);
            this.fSavePreset3Button.TabIndex = 52;
            this.fSavePreset3Button.TabStop = false;
            this.fSavePreset3Button.Tag = "3";
            this.fSavePreset3Button.UseVisualStyleBackColor = true;
            this.fSavePreset3Button.Click += new System.EventHandler(this.OnSavePresetClicked);
            // 
            // fSavePreset1Button
            // 
            this.fSavePreset1Button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.fSavePreset1Button.Location = new System.Drawing.Point(27, 7);
            this.fSavePreset1Button.Name = "fSavePreset1Button";
            this.fSavePreset1Button.Size = new System.Drawing.Size(68, 56);
            this.fSavePreset1Button.TabIndex = 51;
            this.fSavePreset1Button.TabStop = false;
            this.fSavePreset1Button.Tag = "1";
            this.fSavePreset1Button.UseVisualStyleBackColor = true;
            this.fSavePreset1Button.Click += new System.EventHandler(this.OnSavePresetClicked);
            // 
            // fOnOffButton
            // 
            this.fOnOffButton.BackColor = System.Drawing.Color.Transparent;
            this.fOnOffButton.Location = new System.Drawing.Point(807, 22);
            this.fOnOffButton.Name = "fOnOffButton";
            this.fOnOffButton.Size = new System.Drawing.Size(130, 200);
            this.fOnOffButton.TabIndex = 50;
            this.fOnOffButton.TabStop = false;
            this.fOnOffButton.UseVisualStyleBackColor = false;
            this.fOnOffButton.CheckedChanged += new System.EventHandler(this.OnDpsOnOffChecked);
            // 
            // outlinePanel1
            // 
            this.outlinePanel1.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel1.Location = new System.Drawing.Point(344, 5);
            this.outlinePanel1.Name = "outlinePanel1";
            this.outlinePanel1.Size = new System.Drawing.Size(607, 230);
            this.outlinePanel1.TabIndex = 58;
            this.outlinePanel1.TabStop = false;
            // 
            // outlinePanel2
            // 
            this.outlinePanel2.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel2.ContextMenuStrip = this.fEqMenu;
            this.outlinePanel2.Location = new System.Drawing.Point(9, 246);
            this.outlinePanel2.Name = "outlinePanel2";
            this.outlinePanel2.Size = new System.Drawing.Size(942, 194);
            this.outlinePanel2.TabIndex = 59;
            this.outlinePanel2.TabStop = false;
            // 
            // fAdvanceButton0
            // 
            this.fAdvanceButton0.AutoSize = true;
            this.fAdvanceButton0.BackColor = System.Drawing.Color.Transparent;
            this.fAdvanceButton0.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAdvanceButton0.ForeColor = System.Drawing.Color.White;
            this.fAdvanceButton0.Location = new System.Drawing.Point(368, 209);
            this.fAdvanceButton0.Name = "fAdvanceButton0";
            this.fAdvanceButton0.Size = new System.Drawing.Size(37, 19);
            this.fAdvanceButton0.TabIndex = 168;
            this.fAdvanceButton0.Tag = "0";
            this.fAdvanceButton0.Text = "ADV";
            this.fAdvanceButton0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fAdvanceButton0.Click += new System.EventHandler(this.OnAdvancedButtonClick);
            // 
            // fAdvanceButton1
            // 
            this.fAdvanceButton1.AutoSize = true;
            this.fAdvanceButton1.BackColor = System.Drawing.Color.Transparent;
            this.fAdvanceButton1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAdvanceButton1.ForeColor = System.Drawing.Color.White;
            this.fAdvanceButton1.Location = new System.Drawing.Point(192, 653);
            this.fAdvanceButton1.Name = "fAdvanceButton1";
            this.fAdvanceButton1.Size = new System.Drawing.Size(37, 19);
            this.fAdvanceButton1.TabIndex = 169;
            this.fAdvanceButton1.Tag = "1";
            this.fAdvanceButton1.Text = "ADV";
            this.fAdvanceButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fAdvanceButton1.Click += new System.EventHandler(this.OnAdvancedButtonClick);
            // 
            // fAdvanceButton2
            // 
            this.fAdvanceButton2.AutoSize = true;
            this.fAdvanceButton2.BackColor = System.Drawing.Color.Transparent;
            this.fAdvanceButton2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAdvanceButton2.ForeColor = System.Drawing.Color.White;
            this.fAdvanceButton2.Location = new System.Drawing.Point(546, 651);
            this.fAdvanceButton2.Name = "fAdvanceButton2";
            this.fAdvanceButton2.Size = new System.Drawing.Size(37, 19);
            this.fAdvanceButton2.TabIndex = 170;
            this.fAdvanceButton2.Tag = "2";
            this.fAdvanceButton2.Text = "ADV";
            this.fAdvanceButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fAdvanceButton2.Click += new System.EventHandler(this.OnAdvancedButtonClick);
            // 
            // fSubwooferText
            // 
            this.fSubwooferText.AutoSize = true;
            this.fSubwooferText.BackColor = System.Drawing.Color.Transparent;
            this.fSubwooferText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fSubwooferText.ForeColor = System.Drawing.Color.White;
            this.fSubwooferText.Location = new System.Drawing.Point(316, 655);
            this.fSubwooferText.Name = "fSubwooferText";
            this.fSubwooferText.Size = new System.Drawing.Size(115, 15);
            this.fSubwooferText.TabIndex = 171;
            this.fSubwooferText.Text = "Subwoofer Channel";
            // 
            // ParameterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(960, 684);
            this.Controls.Add(this.fSubwooferText);
            this.Controls.Add(this.fAdvanceButton2);
            this.Controls.Add(this.fAdvanceButton1);
            this.Controls.Add(this.fAdvanceButton0);
            this.Controls.Add(this.fHighAgcCombo);
            this.Controls.Add(this.fLorsarenAgcCombo);
            this.Controls.Add(this.customLabel17);
            this.Controls.Add(this.customLabel16);
            this.Controls.Add(this.customLabel15);
            this.Controls.Add(this.customLabel14);
            this.Controls.Add(this.customLabel13);
            this.Controls.Add(this.customLabel12);
            this.Controls.Add(this.customLabel11);
            this.Controls.Add(this.customLabel10);
            this.Controls.Add(this.customLabel9);
            this.Controls.Add(this.customLabel8);
            this.Controls.Add(this.fLabelD);
            this.Controls.Add(this.fPreset4Button);
            this.Controls.Add(this.fSavePreset4Button);
            this.Controls.Add(this.customLabel7);
            this.Controls.Add(this.fGainMod3Check);
            this.Controls.Add(this.customLabel6);
            this.Controls.Add(this.fGainMod2Check);
            this.Controls.Add(this.customLabel5);
            this.Controls.Add(this.fGainMod1Check);
            this.Controls.Add(this.fLabelC);
            this.Controls.Add(this.fLabelB);
            this.Controls.Add(this.fLabelA);
            this.Controls.Add(this.fMeter3Right);
            this.Controls.Add(this.fMeter3Left);
            this.Controls.Add(this.fMeter2Right);
            this.Controls.Add(this.fMeter2Left);
            this.Controls.Add(this.fMeter1Right);
            this.Controls.Add(this.fMeter1Left);
            this.Controls.Add(this.fAgcTypeCombo);
            this.Controls.Add(this.fCompHiFcSlider);
            this.Controls.Add(this.fCompLoFcSlider);
            this.Controls.Add(this.customLabel4);
            this.Controls.Add(this.customLabel3);
            this.Controls.Add(this.customLabel2);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.fEqPad10);
            this.Controls.Add(this.fEqPad9);
            this.Controls.Add(this.fEqPad8);
            this.Controls.Add(this.fEqPad7);
            this.Controls.Add(this.fEqPad6);
            this.Controls.Add(this.fEqPad5);
            this.Controls.Add(this.fEqPad4);
            this.Controls.Add(this.fEqPad3);
            this.Controls.Add(this.fEqPad2);
            this.Controls.Add(this.fEqPad1);
            this.Controls.Add(this.fHiMakeupGainSlider);
            this.Controls.Add(this.fHiRatioSlider);
            this.Controls.Add(this.fHiReleaseSlider);
            this.Controls.Add(this.fHiAttackSlider);
            this.Controls.Add(this.fHiThreshSlider);
            this.Controls.Add(this.fLoMakeupGainSlider);
            this.Controls.Add(this.fLoRatioSlider);
            this.Controls.Add(this.fLoReleaseSlider);
            this.Controls.Add(this.fLoAttackSlider);
            this.Controls.Add(this.fLoThreshSlider);
            this.Controls.Add(this.fDpsMakeupGainSlider);
            this.Controls.Add(this.fDpsRatioSlider);
            this.Controls.Add(this.fDpsReleaseSlider);
            this.Controls.Add(this.fDpsAttackSlider);
            this.Controls.Add(this.fDpsThreshSlider);
            this.Controls.Add(this.fDpsSenseSlider);
            this.Controls.Add(this.fInputFcSlider);
            this.Controls.Add(this.fInputGainSlider);
            this.Controls.Add(this.fOutputGainSlider);
            this.Controls.Add(this.outlinePanel11);
            this.Controls.Add(this.outlinePanel10);
            this.Controls.Add(this.outlinePanel9);
            this.Controls.Add(this.outlinePanel8);
            this.Controls.Add(this.outlinePanel7);
            this.Controls.Add(this.outlinePanel6);
            this.Controls.Add(this.outlinePanel5);
            this.Controls.Add(this.outlinePanel4);
            this.Controls.Add(this.outlinePanel3);
            this.Controls.Add(this.fPreset3Button);
            this.Controls.Add(this.fPreset2Button);
            this.Controls.Add(this.fPreset1Button);
            this.Controls.Add(this.fSavePreset2Button);
            this.Controls.Add(this.fSavePreset3Button);
            this.Controls.Add(this.fSavePreset1Button);
            this.Controls.Add(this.fOnOffButton);
            this.Controls.Add(this.outlinePanel1);
            this.Controls.Add(this.outlinePanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "ParameterForm";
            this.Text = "DPS Parameter Controls";
            this.fHpfMenu.ResumeLayout(false);
            this.fEqMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel11;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel10;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel9;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel8;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel7;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel6;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel5;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel4;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel3;
        private ImageCheckbox fPreset3Button;
        private ImageCheckbox fPreset2Button;
        private ImageCheckbox fPreset1Button;
        private ImageCheckbox fSavePreset2Button;
        private ImageCheckbox fSavePreset3Button;
        private ImageCheckbox fSavePreset1Button;
        private ImageCheckbox fOnOffButton;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel1;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel2;
        private WelraTia.Custom_Controls.VertSliderReadout fOutputGainSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fInputGainSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fInputFcSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fDpsSenseSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fDpsThreshSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fDpsAttackSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fDpsReleaseSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fDpsRatioSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fDpsMakeupGainSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fLoThreshSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fLoAttackSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fLoReleaseSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fLoRatioSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fLoMakeupGainSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fHiMakeupGainSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fHiRatioSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fHiReleaseSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fHiAttackSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fHiThreshSlider;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad1;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad2;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad3;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad4;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad5;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad6;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad7;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad8;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad9;
        private WelraTia.Custom_Controls.EQPadReadout fEqPad10;
        private WelraTia.Custom_Controls.CustomLabel customLabel1;
        private WelraTia.Custom_Controls.CustomLabel customLabel2;
        private WelraTia.Custom_Controls.CustomLabel customLabel3;
        private WelraTia.Custom_Controls.CustomLabel customLabel4;
        private WelraTia.Custom_Controls.HorzSliderReadout fCompLoFcSlider;
        private WelraTia.Custom_Controls.HorzSliderReadout fCompHiFcSlider;
        private WelraTia.Custom_Controls.CustomDropDown fAgcTypeCombo;
        private WelraTia.Custom_Controls.MeterControl fMeter1Left;
        private WelraTia.Custom_Controls.MeterControl fMeter1Right;
        private WelraTia.Custom_Controls.MeterControl fMeter2Right;
        private WelraTia.Custom_Controls.MeterControl fMeter2Left;
        private WelraTia.Custom_Controls.MeterControl fMeter3Right;
        private WelraTia.Custom_Controls.MeterControl fMeter3Left;
        private System.Windows.Forms.Label fLabelA;
        private System.Windows.Forms.Label fLabelB;
        private System.Windows.Forms.Label fLabelC;
        private WelraTia.Custom_Controls.CustomLabel customLabel5;
        private WelraTia.Custom_Controls.CustomLabel customLabel6;
        private WelraTia.Custom_Controls.CustomLabel customLabel7;
        private System.Windows.Forms.ContextMenuStrip fHpfMenu;
        private System.Windows.Forms.ToolStripMenuItem fBypassHpfMenu;
        private System.Windows.Forms.ContextMenuStrip fEqMenu;
        private System.Windows.Forms.ToolStripMenuItem fBypassEqItem;
        private System.Windows.Forms.ToolStripMenuItem fBypassAllEqItem;
        private System.Windows.Forms.Label fLabelD;
        private ImageCheckbox fPreset4Button;
        private ImageCheckbox fSavePreset4Button;
        public WelraTia.Custom_Controls.OnOffSwitch fGainMod1Check;
        public WelraTia.Custom_Controls.OnOffSwitch fGainMod2Check;
        public WelraTia.Custom_Controls.OnOffSwitch fGainMod3Check;
        private WelraTia.Custom_Controls.CustomLabel customLabel8;
        private WelraTia.Custom_Controls.CustomLabel customLabel9;
        private WelraTia.Custom_Controls.CustomLabel customLabel10;
        private WelraTia.Custom_Controls.CustomLabel customLabel11;
        private WelraTia.Custom_Controls.CustomLabel customLabel12;
        private WelraTia.Custom_Controls.CustomLabel customLabel13;
        private WelraTia.Custom_Controls.CustomLabel customLabel14;
        private WelraTia.Custom_Controls.CustomLabel customLabel15;
        private WelraTia.Custom_Controls.CustomLabel customLabel16;
        private WelraTia.Custom_Controls.CustomLabel customLabel17;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fResetEqItem;
        private System.Windows.Forms.ToolStripMenuItem fResetAllEqItem;
        private WelraTia.Custom_Controls.CustomDropDown fLorsarenAgcCombo;
        private WelraTia.Custom_Controls.CustomDropDown fHighAgcCombo;
        private System.Windows.Forms.Label fAdvanceButton0;
        private System.Windows.Forms.Label fAdvanceButton1;
        private System.Windows.Forms.Label fAdvanceButton2;
        private WelraTia.Custom_Controls.CustomLabel fSubwooferText;
    }
}
