/*
 * Provides a panel that edits the stereo-widening section of the shared parameter set and pushes
 * each change to the device as it happens. On load it fills slider defaults from a fresh
 * DpsParamData, then binds the controls one way from the shared data. Slider handlers write the
 * new index back to that data, refresh the readout text from its derived properties, and call
 * DevicesMgr. Meter events drive a read-only width display. Window activation messages switch the
 * SerialArm stereo-wide meter group on and off, and closing by the user only hides the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using WelraTia.Properties;

namespace WelraTia
{
    public partial class StereoWidenForm : Form
    {
        /// <summary>
        /// Holds the parameter object current at construction; the bindings, the handlers and the
        /// meter display all read or write this one instance.
        /// </summary>
        private DpsParamData fDpsParams;

        /// <summary>
        /// Win32 activation message; the WA_ values are the wParam states compared in WndProc.
        /// </summary>
        const int WM_ACTIVATE = 0x0006;
        const int WA_INACTIVE = 0;
        const int WA_ACTIVE = 1;
        const int WA_CLICKACTIVE = 2;

        public StereoWidenForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;

            fDpsParams = GlobalState.Instance.CurParamData;
        }

        /// <summary>
        /// The bindings use DataSourceUpdateMode.Never, so data flows only from the model into the
        /// controls; the slider and bypass handlers are what write user changes back to fDpsParams.
        /// </summary>
        protected void BindControls()
        {
            BindingSource bindingSource1 = new BindingSource();
            bindingSource1.DataSource = fDpsParams;
            fStWideSenseSlider.DataBindings.Add("CurValue", bindingSource1, "SenseSwIdx", false, DataSourceUpdateMode.Never);
            fStWideThreshSlider.DataBindings.Add("CurValue", bindingSource1, "ThreshSwIdx", false, DataSourceUpdateMode.Never);
            fStWideRatioSlider.DataBindings.Add("CurValue", bindingSource1, "RatioSwIdx", false, DataSourceUpdateMode.Never);
            fStWideAttackSlider.DataBindings.Add("CurValue", bindingSource1, "AttackSwIdx", false, DataSourceUpdateMode.Never);
            fStWideReleaseSlider.DataBindings.Add("CurValue", bindingSource1, "ReleaseSwIdx", false, DataSourceUpdateMode.Never);
            fStWideXoverSlider.DataBindings.Add("CurValue", bindingSource1, "XOverSwIdx", false, DataSourceUpdateMode.Never);
            fStWideMidSlider.DataBindings.Add("CurValue", bindingSource1, "MGainSwIdx", false, DataSourceUpdateMode.Never);
            fStWideSideSlider.DataBindings.Add("CurValue", bindingSource1, "SGainSwIdx", false, DataSourceUpdateMode.Never);
            fStWideOutputSlider.DataBindings.Add("CurValue", bindingSource1, "LoGainSwIdx", false, DataSourceUpdateMode.Never);
            fBypassCheck.DataBindings.Add("Checked", bindingSource1, "UserStereoWideBypass", false, DataSourceUpdateMode.Never);
        }


        /// <summary>
        /// A newly constructed DpsParamData supplies the default values, so each slider's default
        /// follows whatever that constructor sets rather than the designer's DefaultVal of 0.
        /// </summary>
        protected void SetDefaults()
        {
            DpsParamData defaultDpsData = new DpsParamData();
            fStWideSenseSlider.DefaultVal = defaultDpsData.SenseSwIdx;
            fStWideThreshSlider.DefaultVal = defaultDpsData.ThreshSwIdx;
            fStWideRatioSlider.DefaultVal = defaultDpsData.RatioSwIdx;
            fStWideAttackSlider.DefaultVal = defaultDpsData.AttackSwIdx;
            fStWideReleaseSlider.DefaultVal = defaultDpsData.ReleaseSwIdx;
            fStWideXoverSlider.DefaultVal = defaultDpsData.XOverSwIdx;
            fStWideMidSlider.DefaultVal = defaultDpsData.MGainSwIdx;
            fStWideSideSlider.DefaultVal = defaultDpsData.SGainSwIdx;
            fStWideOutputSlider.DefaultVal = defaultDpsData.LoGainSwIdx;
        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Metering is paused while defaults and bindings are applied, and restarted afterwards
            // only if it was running before.
            bool oldMeterVal = DevicesMgr.IsMeteringOn;
            DevicesMgr.StopMeterHandling();

            SetDefaults();
            BindControls();

            // The meter is display-only; disabling it keeps the user from interacting with it.
            fStereoWideMeter.Enabled = false;
            // The meter switch starts on for every device type except SerialArm and the Daltaza
            // bridge.
            fMeterCheck.Checked = ((DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeSerialArm)
                                     && (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge));

            // Subscribes on every load.
            DevicesMgr.MetersEvent += OnMetersEvent;
            if (oldMeterVal)
            {
                DevicesMgr.StartMeterHandling();
            }
        }


        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The ADV button is hidden for all device types except SerialArm and the Daltaza
            // bridge.
            if ((DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeSerialArm)
                && (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge))
            {
                fAdvanceButton.Hide();
            }
            // Runs on every activation, not only the first.
            GlobalState.Instance.CheckForUnsyncedData();
        }


        protected void OnMetersEvent(object sender, MetersEventArgs args)
        {
            if (fMeterCheck.Checked)
            {
                // A zero gain-reduction reading is shown as 0 dB instead of being passed to the
                // decibel conversion.
                float meterVal = (args.StereoWidenGR != 0)
                                    ? DpsCoeffTables.LinearToDecibel(args.StereoWidenGR)
                                    : 0.0F;
                float sGainVal = fDpsParams.SGainSwDb;
                float mGainVal = fDpsParams.MGainSwDb;

                // Width reading is side gain plus gain reduction minus mid gain; e.g. side 6 dB,
                // reduction -3 dB, mid 2 dB gives 6 + (-3) - 2 = 1, on a meter spanning -12 to 12.
                fStereoWideMeter.CurVal = (sGainVal + meterVal) - mGainVal;
            }
            else
            {
                fStereoWideMeter.CurVal = 0.0F;
            }
        }


        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // A user close is cancelled and the form hidden, so the same instance and its state
            // are reused when shown again; other close reasons let it close normally.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }


        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_ACTIVATE)
            {
                if (m.WParam.ToInt32() == WA_INACTIVE)
                {
                    // On deactivation, LParam is the window gaining activation; switching to the
                    // main controls form keeps the stereo-wide meters running, while switching
                    // elsewhere stops them. If no form of that name is open, nothing changes.
                    Form mainForm = Application.OpenForms["UserControlsForm"];
                    if ((mainForm != null) && (m.LParam != mainForm.Handle))
                    {
                        SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupStereoWide, false);
                    }
                }
                else if ((WA_ACTIVE == m.WParam.ToInt32()) || (WA_CLICKACTIVE == m.WParam.ToInt32()))
                {
                    // On regaining activation the meter group follows the meter switch.
                    SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupStereoWide, fMeterCheck.Checked);
                }
            }
            base.WndProc(ref m);
        }

#region Control handlers

        private void OnStWideSenseSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.SenseSwIdx = (int)fStWideSenseSlider.CurValue;
            fStWideSenseSlider.TextVal = ((int)fStWideSenseSlider.CurValue).ToString();
            // Maps the 0 to 100 slider onto 0 to 12 dB; e.g. 50 gives 50 * 12 / 100 = 6 dB.
            DevicesMgr.SetStereoShelfHiGainDb(fStWideSenseSlider.CurValue * 12.0F / 100.0F);
        }

        private void OnStWideThreshSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.ThreshSwIdx = (int)fStWideThreshSlider.CurValue;
            // Readout text and the device value both come from properties derived from the index
            // just stored, so the index must be written first.
            fStWideThreshSlider.TextVal = fDpsParams.ThreshSwDbStr;
            DevicesMgr.SetStereoCompressorThresholdDb(0, fDpsParams.ThreshSwDbVal);
        }

        private void OnStWideRatioSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.RatioSwIdx = (int)fStWideRatioSlider.CurValue;
            fStWideRatioSlider.TextVal = fDpsParams.RatioSwStr;
            // The ratio value is truncated to an int before sending.
            DevicesMgr.SetStereoCompressorRatio(0, (int)fDpsParams.RatioSwVal);
        }

        private void OnStWideAttackSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.AttackSwIdx = (int)fStWideAttackSlider.CurValue;
            fStWideAttackSlider.TextVal = fDpsParams.AttackSwStr;
            // The device receives the attack index itself, not a converted time.
            DevicesMgr.SetStereoCompressorAttack(0, fDpsParams.AttackSwIdx);
        }

        private void OnStWideReleaseSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.ReleaseSwIdx = (int)fStWideReleaseSlider.CurValue;
            fStWideReleaseSlider.TextVal = fDpsParams.ReleaseSwStr;
            // The device receives the release index times five; e.g. index 3 sends 15.
            DevicesMgr.SetStereoCompressorRelease(0, fDpsParams.ReleaseSwIdx * 5.0F);
        }

        private void OnStWideXoverSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.XOverSwIdx = (int)fStWideXoverSlider.CurValue;
            fStWideXoverSlider.TextVal = fDpsParams.XOverSwHzStr;
            // Both edges of crossover 1 are set to the same frequency derived from the index.
            DevicesMgr.SetStereoXOver1HiFreq((int)fDpsParams.XOverSwHz);
            DevicesMgr.SetStereoXOver1LoFreq((int)fDpsParams.XOverSwHz);
        }

        private void OnStWideMidSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.MGainSwIdx = (int)fStWideMidSlider.CurValue;
            fStWideMidSlider.TextVal = fDpsParams.MGainSwDbStr;
            DevicesMgr.SetStereoMGainDb(fDpsParams.MGainSwDb);
        }

        private void OnStWideSideSliderChanged(object sender, EventArgs e)
        {
            fDpsParams.SGainSwIdx = (int)fStWideSideSlider.CurValue;
            fStWideSideSlider.TextVal = fDpsParams.SGainSwDbStr;
            DevicesMgr.SetStereoSGainDb(fDpsParams.SGainSwDb);
        }

        private void OnStWideOutputSliderChanged(object sender, EventArgs e)
        {
            // Keeps the mid-gain offset from the output level when the output moves; e.g. mid 24
            // and low 20 give a delta of 4, so moving output to 22 sets low 22 and mid 26.
            int oldDeltaVal = fDpsParams.MidGainSwIdx - fDpsParams.LoGainSwIdx;
            fDpsParams.LoGainSwIdx = (int)fStWideOutputSlider.CurValue;
            fDpsParams.MidGainSwIdx = (int)fStWideOutputSlider.CurValue + oldDeltaVal;
            fStWideOutputSlider.TextVal = fDpsParams.LoGainSwDbStr;
            // Both gains are sent because the mid gain moved with the output.
            DevicesMgr.SetStereoLoGainDb(fDpsParams.LoGainSwDb);
            DevicesMgr.SetStereoMidGainDb(fDpsParams.MidGainSwDb);
        }

        private void OnSaveStereoProfile(object sender, EventArgs e)
        {
            GlobalState.Instance.SaveBswtFile();
        }

        private void OnBypassChecked(object sender, EventArgs e)
        {
            // Stores the user's choice, turns widening off on the device when bypass is checked,
            // and greys out all nine sliders so no parameter edits are made while bypassed.
            fDpsParams.UserStereoWideBypass = fBypassCheck.Checked;
            DevicesMgr.SetStereoWidenEnabled(!fBypassCheck.Checked);

            fStWideAttackSlider.Enabled = !fBypassCheck.Checked;
            fStWideMidSlider.Enabled = !fBypassCheck.Checked;
            fStWideOutputSlider.Enabled = !fBypassCheck.Checked;
            fStWideRatioSlider.Enabled = !fBypassCheck.Checked;
            fStWideReleaseSlider.Enabled = !fBypassCheck.Checked;
            fStWideSenseSlider.Enabled = !fBypassCheck.Checked;
            fStWideSideSlider.Enabled = !fBypassCheck.Checked;
            fStWideThreshSlider.Enabled = !fBypassCheck.Checked;
            fStWideXoverSlider.Enabled = !fBypassCheck.Checked;
        }

        private void OnMeterSwitchClicked(object sender, EventArgs e)
        {
            // Sent on every click using the switch's state at that moment; WndProc uses the same
            // state when the form is reactivated.
            SerialArmManager.Instance.SetMeterEnabled(SerialArmManager.MeterGroups.MeterGroupStereoWide, fMeterCheck.Checked);
        }
#endregion // Control handlers

        protected override Boolean ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Matches B only with no modifier keys, since keyData includes them; returning true
            // consumes the key so focused controls never see it.
            if (Keys.B == keyData)
            {
                DevicesMgr.EnableDps(!DevicesMgr.IsDpsEnabled());
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void OnAdvanceButtonClick(object sender, EventArgs e)
        {
            // Reuses one shared AGC form, configuring it for compressor 3 with the stereo-widen
            // AGC settings before showing it.
            var form = AdvancedAgcForm.PublicForm;
            form.Text = "Stereo Widen AGC";
            form.CompressorNum = 3;
            form.ReleaseMode = fDpsParams.AgcSwReleaseMode;
            form.LogScale = fDpsParams.AgcSwLogScale;
            form.LookAhead = fDpsParams.AgcSwLookAhead;
            form.Show();
       }
    }
}
