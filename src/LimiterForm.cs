/*
 * Edits the settings of two limiters, Y and W, held in the shared DpsParamData from GlobalState,
 * and pushes each change to the driver layer as it happens. On load, one-way bindings copy the
 * stored values into the checkboxes and sliders. After that, each slider or checkbox handler
 * writes back to the params object itself and calls DPSDriverManager (Y) or DevicesMgr (W). The
 * two enable checkboxes are kept mutually exclusive, and EnableLimiterControls greys out the
 * sliders of whichever limiter is off. Device type decides, on each activation, which enable
 * checkbox can be used. A user close only hides the form, so the same instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelraTia.Custom_Controls;
using WelraTia.Properties;

namespace WelraTia
{
    public class LimiterForm : Form
    {
        /// <summary>
        /// Params object taken from GlobalState. The same instance is the binding source in
        /// BindControls and the object every handler here writes to.
        /// </summary>
        DpsParamData fDpsParams;
        private IContainer components;

        private CheckBox fSoftClipCheck;
        private CheckBox fEnableYLimiterCheck;
        private CheckBox fEnableWLimiterCheck;
        /// <summary>
        /// customLabel1, customLabel2 and customLabel7 double as click targets for the Y enable, W
        /// enable and soft-clip toggles.
        /// </summary>
        private CustomLabel customLabel1;
        private CustomLabel customLabel2;
        private CustomLabel customLabel3;
        private CustomLabel customLabel4;
        private CustomLabel customLabel5;
        private CustomLabel customLabel6;
        private CustomLabel customLabel7;
        private CustomLabel customLabel8;
        private CustomLabel customLabel9;
        private CustomLabel customLabel10;
        private CustomLabel fThreshText;
        private CustomLabel fClipAmpText;
        private CustomLabel fReleaseText;
        private CustomLabel fGainText;
        private CustomLabel fWThreshText;
        private CustomLabel fWCeilingText;
        private CustomLabel fWReleaseText;
        private CustomSlider fThreshTrackBar;
        private CustomSlider fClipAmpTrackBar;
        private CustomSlider fReleaseTrackBar;
        private CustomSlider fGainTrackBar;
        private CustomSlider fWThreshTrackBar;
        private CustomSlider fWCeilingTrackBar;
        private CustomSlider fWReleaseTrackBar;
        CustomButton fResetButton;
        CustomButton fWResetButton;
        private OutlinePanel outlinePanel1;
        private OutlinePanel outlinePanel2;

        public LimiterForm()
        {
            InitializeComponent();

            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
            // Runs before any binding, when both enable checkboxes are still unchecked (the
            // designer never sets Checked). So every slider and reset button starts disabled until
            // a CheckedChanged handler calls this again.
            EnableLimiterControls();
            fDpsParams = GlobalState.Instance.CurParamData;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Binding waits for OnLoad, after fDpsParams is set. When a stored enable flag is
            // true, checking its box raises CheckedChanged, whose handler pushes that state to the
            // driver and re-enables that section's controls.
            BindControls();
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDpsDriver)
            {
                // Disabling only blocks direct clicks on the box; it keeps its Checked state, and
                // the label's click handler reports the feature as unavailable.
                fEnableYLimiterCheck.Enabled = false;    
            }
            else
            {
                fEnableYLimiterCheck.Enabled = true;
            }

            // W is offered on the DPS driver, serial ARM and Daltaza bridge device types.
            if (DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDpsDriver && 
                DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeSerialArm &&
                DevicesMgr.CurrentDeviceType != DevicesMgr.DeviceTypes.DeviceTypeDaltazaBridge)
            {
                fEnableWLimiterCheck.Enabled = false;
            }
            else
            {
                fEnableWLimiterCheck.Enabled = true;
            }
        }

        protected void BindControls()
        {
            BindingSource lBindingSrc = new BindingSource();

            lBindingSrc.DataSource = fDpsParams;

            // DataSourceUpdateMode.Never makes every binding one-way: control changes never flow
            // back through the binding, so all writing to fDpsParams from this form is done by the
            // handlers below.
            fEnableYLimiterCheck.DataBindings.Add("Checked",
                                        lBindingSrc,
                                       "YLimiterEnabled",
                                       false,
                                       DataSourceUpdateMode.Never);

            fThreshTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "YLimiterThreshDb",
                                       false,
                                       DataSourceUpdateMode.Never);

            fClipAmpTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "YLimiterCeilDb",
                                       false,
                                       DataSourceUpdateMode.Never);

            fReleaseTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "YLimiterRelease",
                                       false,
                                       DataSourceUpdateMode.Never);

            fGainTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "YLimiterGainDb",
                                       false,
                                       DataSourceUpdateMode.Never);

            fSoftClipCheck.DataBindings.Add("Checked",
                                        lBindingSrc,
                                       "YLimiterSoftClipEnabled",
                                       false,
                                       DataSourceUpdateMode.Never);

            fEnableWLimiterCheck.DataBindings.Add("Checked",
                                        lBindingSrc,
                                       "WLimiterEnabled",
                                       false,
                                       DataSourceUpdateMode.Never);

            // The W threshold and ceiling sliders bind to stored slider indexes, not dB values;
            // their ValueChanged handlers derive dB from the index.
            fWThreshTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "WLimiterThreshIdx",
                                       false,
                                       DataSourceUpdateMode.Never);

            fWCeilingTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "WLimiterCeilIdx",
                                       false,
                                       DataSourceUpdateMode.Never);

            fWReleaseTrackBar.DataBindings.Add("CurValue",
                                        lBindingSrc,
                                       "WLimiterRelease",
                                       false,
                                       DataSourceUpdateMode.Never);
        }

        /// <summary>
        /// Matches each limiter's sliders and reset button to its enable checkbox; both enable
        /// handlers call it after every change.
        /// </summary>
        private void EnableLimiterControls()
        {
            bool lBoolVal = fEnableYLimiterCheck.Checked;

            fThreshTrackBar.Enabled = lBoolVal;
            fClipAmpTrackBar.Enabled = lBoolVal;
            fReleaseTrackBar.Enabled = lBoolVal;
            fGainTrackBar.Enabled = lBoolVal;
            fSoftClipCheck.Enabled = lBoolVal;
            fResetButton.Enabled = lBoolVal;

            lBoolVal = fEnableWLimiterCheck.Checked;

            fWThreshTrackBar.Enabled = lBoolVal;
            fWCeilingTrackBar.Enabled = lBoolVal;
            fWReleaseTrackBar.Enabled = lBoolVal;
            fWResetButton.Enabled = lBoolVal;
        }

        protected string StringForDbSliderVal(float val)
        {
            return DpsParamData.StringForDbs(val);
        }

        private void fThreshTrackBar_Scroll(object sender, EventArgs e)
        {
            fThreshText.Text = StringForDbSliderVal(fThreshTrackBar.CurValue);
            // The driver gets YLimiterThreshFloat read from fDpsParams after the dB value is
            // stored; the clip and gain handlers use the same store-then-read order.
            fDpsParams.YLimiterThreshDb = fThreshTrackBar.CurValue;
            DPSDriverManager.DPSDriverLib_YLimSetThreshold(fDpsParams.YLimiterThreshFloat);
        }

        private void fClipAmpTrackBar_Scroll(object sender, EventArgs e)
        {
            fClipAmpText.Text = StringForDbSliderVal(fClipAmpTrackBar.CurValue);
            fDpsParams.YLimiterCeilDb = fClipAmpTrackBar.CurValue;
            DPSDriverManager.DPSDriverLib_YLimSetOutGain(fDpsParams.YLimiterCeilFloat);
        }

        private void fReleaseTrackBar_Scroll(object sender, EventArgs e)
        {
            // The label truncates to whole milliseconds (37.6 shows as "37 ms"), while the params
            // and the driver get the unrounded slider value.
            fReleaseText.Text = (int)fReleaseTrackBar.CurValue + " ms";
            fDpsParams.YLimiterRelease = fReleaseTrackBar.CurValue;
            DPSDriverManager.DPSDriverLib_YLimSetReleaseTime(fReleaseTrackBar.CurValue);
        }

        private void fGainTrackBar_Scroll(object sender, EventArgs e)
        {
            fGainText.Text = StringForDbSliderVal(fGainTrackBar.CurValue);
            fDpsParams.YLimiterGainDb = fGainTrackBar.CurValue;
            DPSDriverManager.DPSDriverLib_YLimSetInputGain(fDpsParams.YLimiterGainFloat);
        }

        private void OnSoftClipClicked(object sender, EventArgs e)
        {
            // Toggling Checked raises CheckedChanged, so the store and driver push happen in
            // fSoftClipCheck_CheckedChanged.
            fSoftClipCheck.Checked = !fSoftClipCheck.Checked;
        }

        private void fSoftClipCheck_CheckedChanged(object sender, EventArgs e)
        {
            fDpsParams.YLimiterSoftClipEnabled = fSoftClipCheck.Checked;
            DPSDriverManager.DPSDriverLib_YLimEnableSoftClip(fSoftClipCheck.Checked);
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            // Hides instead of closing, as OnFormClosing does for user closes, so the instance
            // stays usable.
            Hide();
        }

        private void OnEnableYClicked(object sender, EventArgs e)
        {
            // The label takes the click because a disabled checkbox receives none; this path turns
            // a click on an unavailable limiter into a message.
            if (!fEnableYLimiterCheck.Enabled)
            {
                DpsMessages.ShowInfoMsg(Resources.FeatureUnavailable);
            }
            else
            {
                fEnableYLimiterCheck.Checked = !fEnableYLimiterCheck.Checked;
            }
        }

        private void fEnableLimiterCheck_CheckedChanged(object sender, EventArgs e)
        {
            fDpsParams.YLimiterEnabled = fEnableYLimiterCheck.Checked;
            DPSDriverManager.DPSDriverLib_YLimSetEnabled(fEnableYLimiterCheck.Checked);

            // Enable only either Y or W limiter
            if (fEnableYLimiterCheck.Checked && fEnableWLimiterCheck.Checked)
            {
                // Unchecking W re-enters fEnableWLimiterCheck_CheckedChanged, which stores
                // WLimiterEnabled false, calls SetW1LimiterEnabled(false) and finds only Y
                // checked. Control then returns here for the bypass call and a second
                // EnableLimiterControls.
                fEnableWLimiterCheck.Checked = false;
                DPSDriverManager.DPS_W1Limiter_SetBypass(1);
            }

            EnableLimiterControls();
        }

        private void fResetButton_Click(object sender, EventArgs e)
        {
            // Y defaults: threshold 0 is the top of its -10..0 range, input gain 0 the bottom of
            // its 0..10 range, and release 10 lies within 1..300.
            fThreshTrackBar.CurValue = 0;
            fClipAmpTrackBar.CurValue = 0;
            fReleaseTrackBar.CurValue = 10;
            fGainTrackBar.CurValue = 0;
            fSoftClipCheck.Checked = false;

            // Handlers are called directly so label text, params and driver all update. If soft
            // clip was checked, unchecking it has already run its handler once, so that handler
            // runs twice.
            fThreshTrackBar_Scroll(sender, e);
            fClipAmpTrackBar_Scroll(sender, e);
            fReleaseTrackBar_Scroll(sender, e);
            fGainTrackBar_Scroll(sender, e);
            fSoftClipCheck_CheckedChanged(sender, e);
        }

        private void OnEnableWClicked(object sender, EventArgs e)
        {
            if (!fEnableWLimiterCheck.Enabled)
            {
                DpsMessages.ShowInfoMsg(Resources.FeatureUnavailable);
            }
            else
            {
                fEnableWLimiterCheck.Checked = !fEnableWLimiterCheck.Checked;
            }
        }

        private void fEnableWLimiterCheck_CheckedChanged(object sender, EventArgs e)
        {
            fDpsParams.WLimiterEnabled = fEnableWLimiterCheck.Checked;
            DevicesMgr.SetW1LimiterEnabled(fEnableWLimiterCheck.Checked);

            // Enable only either Y or W limiter
            if (fEnableYLimiterCheck.Checked && fEnableWLimiterCheck.Checked)
            {
                // Mirror of the Y handler: unchecking Y re-enters
                // fEnableLimiterCheck_CheckedChanged, which stores false and disables Y in the
                // driver; the YLimSetEnabled(false) here repeats that call.
                fEnableYLimiterCheck.Checked = false;
                DPSDriverManager.DPSDriverLib_YLimSetEnabled(false);
            }

            EnableLimiterControls();
        }

        private void fWThreshTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Index to dB in 0.5 dB steps: 160 gives 0 dB and 140 gives -10 dB, so this slider's
            // 140..160 range spans -10..0 dB. The int cast drops any fraction first, so 150.7
            // becomes 150 and -5 dB.
            float lFloatVal = 0.5f * (int)fWThreshTrackBar.CurValue - 80;
            fDpsParams.WLimiterThreshIdx = (int)fWThreshTrackBar.CurValue;
            fWThreshText.Text = StringForDbSliderVal(lFloatVal);
            fDpsParams.WLimiterThreshDb = lFloatVal;
            DevicesMgr.SetW1LimiterThresh(lFloatVal);
        }

        private void fWCeilingTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Same mapping as the threshold; the ceiling's 120..160 range spans -20..0 dB.
            float lFloatVal = 0.5f * (int)fWCeilingTrackBar.CurValue - 80;
            fDpsParams.WLimiterCeilIdx = (int)fWCeilingTrackBar.CurValue;
            fWCeilingText.Text = StringForDbSliderVal(lFloatVal);
            fDpsParams.WLimiterCeilDb = lFloatVal;
            DevicesMgr.SetW1LimiterCeil(lFloatVal);
        }

        private void fWReleaseTrackBar_ValueChanged(object sender, EventArgs e)
        {
            // Each slider unit is 2 ms: 1..250 becomes 2..500 ms, and the reset value 10 becomes
            // 20 ms. The params keep the undoubled slider value, while the device gets the doubled
            // one.
            int lFloatVal = (int)fWReleaseTrackBar.CurValue * 2;
            fWReleaseText.Text = lFloatVal + " ms";
            fDpsParams.WLimiterRelease = fWReleaseTrackBar.CurValue;
            DevicesMgr.SetW1LimiterRelease(lFloatVal);
        }

        private void fWResetButton_Click(object sender, EventArgs e)
        {
            // 160 maps to 0 dB for both threshold and ceiling; the handler calls below push the
            // values, as in the Y reset.
            fWThreshTrackBar.CurValue = 160;
            fWCeilingTrackBar.CurValue = 160;
            fWReleaseTrackBar.CurValue = 10;

            fWThreshTrackBar_ValueChanged(sender, e);
            fWCeilingTrackBar_ValueChanged(sender, e);
            fWReleaseTrackBar_ValueChanged(sender, e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only a user close is cancelled and turned into a hide; closes for other reasons,
            // such as an application exit call, go ahead.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Equality with Keys.B matches the plain key only; Shift+B or Ctrl+B carry modifier
            // bits and fall through. Returning true consumes the key, so the focused control never
            // sees it.
            if (Keys.B == keyData)
            {
                DevicesMgr.EnableDps(!DevicesMgr.IsDpsEnabled());

                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: sets each slider's MinVal/MaxVal, which bound the values the handlers
        /// receive. Wires the Y sliders' ValueChanged to the *_Scroll handlers and the three
        /// clickable labels to the toggle handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LimiterForm));
            this.fSoftClipCheck = new System.Windows.Forms.CheckBox();
            this.fEnableYLimiterCheck = new System.Windows.Forms.CheckBox();
            this.fEnableWLimiterCheck = new System.Windows.Forms.CheckBox();
            this.fWResetButton = new CustomButton();
            this.fResetButton = new CustomButton();
            this.fWReleaseTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fWCeilingTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fWThreshTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fGainTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fReleaseTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fClipAmpTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fThreshTrackBar = new WelraTia.Custom_Controls.CustomSlider();
            this.fWReleaseText = new WelraTia.Custom_Controls.CustomLabel();
            this.fWCeilingText = new WelraTia.Custom_Controls.CustomLabel();
            this.fWThreshText = new WelraTia.Custom_Controls.CustomLabel();
            this.fGainText = new WelraTia.Custom_Controls.CustomLabel();
            this.fReleaseText = new WelraTia.Custom_Controls.CustomLabel();
            this.fClipAmpText = new WelraTia.Custom_Controls.CustomLabel();
            this.fThreshText = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel10 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel9 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel8 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel7 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel6 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel5 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel4 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel3 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel2 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel1 = new WelraTia.Custom_Controls.CustomLabel();
            this.outlinePanel1 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel2 = new WelraTia.Custom_Controls.OutlinePanel();
            this.SuspendLayout();
            // 
            // fSoftClipCheck
            // 
            this.fSoftClipCheck.AutoSize = true;
            this.fSoftClipCheck.BackColor = System.Drawing.Color.Transparent;
            this.fSoftClipCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.fSoftClipCheck.Location = new System.Drawing.Point(133, 263);
            this.fSoftClipCheck.Name = "fSoftClipCheck";
            this.fSoftClipCheck.Size = new System.Drawing.Size(15, 14);
            this.fSoftClipCheck.TabIndex = 13;
            this.fSoftClipCheck.UseVisualStyleBackColor = false;
            this.fSoftClipCheck.CheckedChanged += new System.EventHandler(this.fSoftClipCheck_CheckedChanged);
            // 
            // fEnableYLimiterCheck
            // 
            this.fEnableYLimiterCheck.AutoSize = true;
            this.fEnableYLimiterCheck.BackColor = System.Drawing.Color.Transparent;
            this.fEnableYLimiterCheck.Location = new System.Drawing.Point(33, 34);
            this.fEnableYLimiterCheck.Name = "fEnableYLimiterCheck";
            this.fEnableYLimiterCheck.Size = new System.Drawing.Size(15, 14);
            this.fEnableYLimiterCheck.TabIndex = 15;
            this.fEnableYLimiterCheck.UseVisualStyleBackColor = false;
            this.fEnableYLimiterCheck.CheckedChanged += new System.EventHandler(this.fEnableLimiterCheck_CheckedChanged);
            // 
            // fEnableWLimiterCheck
            // 
            this.fEnableWLimiterCheck.AutoSize = true;
            this.fEnableWLimiterCheck.BackColor = System.Drawing.Color.Transparent;
            this.fEnableWLimiterCheck.Location = new System.Drawing.Point(33, 327);
            this.fEnableWLimiterCheck.Name = "fEnableWLimiterCheck";
            this.fEnableWLimiterCheck.Size = new System.Drawing.Size(15, 14);
            this.fEnableWLimiterCheck.TabIndex = 26;
            this.fEnableWLimiterCheck.UseVisualStyleBackColor = false;
            this.fEnableWLimiterCheck.CheckedChanged += new System.EventHandler(this.fEnableWLimiterCheck_CheckedChanged);
            // 
            // fWResetButton
            // 
            this.fWResetButton.BackgroundImg = ((System.Drawing.Image)(resources.GetObject("fWResetButton.BackgroundImg")));
            this.fWResetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fWResetButton.ForeColor = System.Drawing.Color.White;
            this.fWResetButton.Location = new System.Drawing.Point(286, 496);
            this.fWResetButton.Name = "fWResetButton";
            this.fWResetButton.PressedImg = ((System.Drawing.Image)(resources.GetObject("fWResetButton.PressedImg")));
            this.fWResetButton.Size = new System.Drawing.Size(53, 23);
            this.fWResetButton.TabIndex = 53;
            this.fWResetButton.Click += new System.EventHandler(this.fWResetButton_Click);
            // 
            // fResetButton
            // 
            this.fResetButton.BackgroundImg = ((System.Drawing.Image)(resources.GetObject("fResetButton.BackgroundImg")));
            this.fResetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fResetButton.ForeColor = System.Drawing.Color.White;
            this.fResetButton.Location = new System.Drawing.Point(286, 252);
            this.fResetButton.Name = "fResetButton";
            this.fResetButton.PressedImg = ((System.Drawing.Image)(resources.GetObject("fResetButton.PressedImg")));
            this.fResetButton.Size = new System.Drawing.Size(53, 23);
            this.fResetButton.TabIndex = 52;
            this.fResetButton.Click += new System.EventHandler(this.fResetButton_Click);
            // 
            // fWReleaseTrackBar
            // 
            this.fWReleaseTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fWReleaseTrackBar.CurValue = 1F;
            this.fWReleaseTrackBar.IsVertical = false;
            this.fWReleaseTrackBar.Location = new System.Drawing.Point(190, 454);
            this.fWReleaseTrackBar.Margin = new System.Windows.Forms.Padding(3, 14, 3, 14);
            this.fWReleaseTrackBar.MaxVal = 250F;
            this.fWReleaseTrackBar.MinVal = 1F;
            this.fWReleaseTrackBar.Name = "fWReleaseTrackBar";
            this.fWReleaseTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fWReleaseTrackBar.TabIndex = 51;
            this.fWReleaseTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fWReleaseTrackBar_ValueChanged);
            // 
            // fWCeilingTrackBar
            // 
            this.fWCeilingTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fWCeilingTrackBar.CurValue = 50F;
            this.fWCeilingTrackBar.IsVertical = false;
            this.fWCeilingTrackBar.Location = new System.Drawing.Point(190, 404);
            this.fWCeilingTrackBar.Margin = new System.Windows.Forms.Padding(3, 11, 3, 11);
            this.fWCeilingTrackBar.MaxVal = 160F;
            this.fWCeilingTrackBar.MinVal = 120F;
            this.fWCeilingTrackBar.Name = "fWCeilingTrackBar";
            this.fWCeilingTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fWCeilingTrackBar.TabIndex = 50;
            this.fWCeilingTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fWCeilingTrackBar_ValueChanged);
            // 
            // fWThreshTrackBar
            // 
            this.fWThreshTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fWThreshTrackBar.CurValue = 50F;
            this.fWThreshTrackBar.IsVertical = false;
            this.fWThreshTrackBar.Location = new System.Drawing.Point(190, 354);
            this.fWThreshTrackBar.Margin = new System.Windows.Forms.Padding(3, 9, 3, 9);
            this.fWThreshTrackBar.MaxVal = 160F;
            this.fWThreshTrackBar.MinVal = 140F;
            this.fWThreshTrackBar.Name = "fWThreshTrackBar";
            this.fWThreshTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fWThreshTrackBar.TabIndex = 49;
            this.fWThreshTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fWThreshTrackBar_ValueChanged);
            // 
            // fGainTrackBar
            // 
            this.fGainTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fGainTrackBar.CurValue = 50F;
            this.fGainTrackBar.IsVertical = false;
            this.fGainTrackBar.Location = new System.Drawing.Point(190, 212);
            this.fGainTrackBar.Margin = new System.Windows.Forms.Padding(3, 7, 3, 7);
            this.fGainTrackBar.MaxVal = 10F;
            this.fGainTrackBar.MinVal = 0F;
            this.fGainTrackBar.Name = "fGainTrackBar";
            this.fGainTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fGainTrackBar.TabIndex = 48;
            this.fGainTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fGainTrackBar_Scroll);
            // 
            // fReleaseTrackBar
            // 
            this.fReleaseTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fReleaseTrackBar.CurValue = 50F;
            this.fReleaseTrackBar.IsVertical = false;
            this.fReleaseTrackBar.Location = new System.Drawing.Point(190, 161);
            this.fReleaseTrackBar.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.fReleaseTrackBar.MaxVal = 300F;
            this.fReleaseTrackBar.MinVal = 1F;
            this.fReleaseTrackBar.Name = "fReleaseTrackBar";
            this.fReleaseTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fReleaseTrackBar.TabIndex = 47;
            this.fReleaseTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fReleaseTrackBar_Scroll);
            // 
            // fClipAmpTrackBar
            // 
            this.fClipAmpTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fClipAmpTrackBar.CurValue = 50F;
            this.fClipAmpTrackBar.IsVertical = false;
            this.fClipAmpTrackBar.Location = new System.Drawing.Point(190, 110);
            this.fClipAmpTrackBar.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.fClipAmpTrackBar.MaxVal = 5F;
            this.fClipAmpTrackBar.MinVal = -10F;
            this.fClipAmpTrackBar.Name = "fClipAmpTrackBar";
            this.fClipAmpTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fClipAmpTrackBar.TabIndex = 46;
            this.fClipAmpTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fClipAmpTrackBar_Scroll);
            // 
            // fThreshTrackBar
            // 
            this.fThreshTrackBar.BackColor = System.Drawing.Color.LightGray;
            this.fThreshTrackBar.CurValue = 50F;
            this.fThreshTrackBar.IsVertical = false;
            this.fThreshTrackBar.Location = new System.Drawing.Point(190, 60);
            this.fThreshTrackBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fThreshTrackBar.MaxVal = 0F;
            this.fThreshTrackBar.MinVal = -10F;
            this.fThreshTrackBar.Name = "fThreshTrackBar";
            this.fThreshTrackBar.Size = new System.Drawing.Size(240, 40);
            this.fThreshTrackBar.TabIndex = 45;
            this.fThreshTrackBar.ValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.fThreshTrackBar_Scroll);
            // 
            // fWReleaseText
            // 
            this.fWReleaseText.BackColor = System.Drawing.Color.Transparent;
            this.fWReleaseText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fWReleaseText.ForeColor = System.Drawing.Color.White;
            this.fWReleaseText.Location = new System.Drawing.Point(133, 467);
            this.fWReleaseText.Name = "fWReleaseText";
            this.fWReleaseText.Size = new System.Drawing.Size(56, 14);
            this.fWReleaseText.TabIndex = 44;
            this.fWReleaseText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fWCeilingText
            // 
            this.fWCeilingText.BackColor = System.Drawing.Color.Transparent;
            this.fWCeilingText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fWCeilingText.ForeColor = System.Drawing.Color.White;
            this.fWCeilingText.Location = new System.Drawing.Point(133, 417);
            this.fWCeilingText.Name = "fWCeilingText";
            this.fWCeilingText.Size = new System.Drawing.Size(56, 14);
            this.fWCeilingText.TabIndex = 43;
            this.fWCeilingText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fWThreshText
            // 
            this.fWThreshText.BackColor = System.Drawing.Color.Transparent;
            this.fWThreshText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fWThreshText.ForeColor = System.Drawing.Color.White;
            this.fWThreshText.Location = new System.Drawing.Point(133, 367);
            this.fWThreshText.Name = "fWThreshText";
            this.fWThreshText.Size = new System.Drawing.Size(56, 14);
            this.fWThreshText.TabIndex = 42;
            this.fWThreshText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fGainText
            // 
            this.fGainText.BackColor = System.Drawing.Color.Transparent;
            this.fGainText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fGainText.ForeColor = System.Drawing.Color.White;
            this.fGainText.Location = new System.Drawing.Point(133, 225);
            this.fGainText.Name = "fGainText";
            this.fGainText.Size = new System.Drawing.Size(56, 14);
            this.fGainText.TabIndex = 41;
            this.fGainText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fReleaseText
            // 
            this.fReleaseText.BackColor = System.Drawing.Color.Transparent;
            this.fReleaseText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fReleaseText.ForeColor = System.Drawing.Color.White;
            this.fReleaseText.Location = new System.Drawing.Point(133, 174);
            this.fReleaseText.Name = "fReleaseText";
            this.fReleaseText.Size = new System.Drawing.Size(56, 14);
            this.fReleaseText.TabIndex = 40;
            this.fReleaseText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fClipAmpText
            // 
            this.fClipAmpText.BackColor = System.Drawing.Color.Transparent;
            this.fClipAmpText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fClipAmpText.ForeColor = System.Drawing.Color.White;
            this.fClipAmpText.Location = new System.Drawing.Point(133, 123);
            this.fClipAmpText.Name = "fClipAmpText";
            this.fClipAmpText.Size = new System.Drawing.Size(56, 14);
            this.fClipAmpText.TabIndex = 39;
            this.fClipAmpText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fThreshText
            // 
            this.fThreshText.BackColor = System.Drawing.Color.Transparent;
            this.fThreshText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fThreshText.ForeColor = System.Drawing.Color.White;
            this.fThreshText.Location = new System.Drawing.Point(133, 73);
            this.fThreshText.Name = "fThreshText";
            this.fThreshText.Size = new System.Drawing.Size(56, 14);
            this.fThreshText.TabIndex = 38;
            this.fThreshText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel10
            // 
            this.customLabel10.BackColor = System.Drawing.Color.Transparent;
            this.customLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel10.ForeColor = System.Drawing.Color.White;
            this.customLabel10.Location = new System.Drawing.Point(27, 467);
            this.customLabel10.Name = "customLabel10";
            this.customLabel10.Size = new System.Drawing.Size(95, 14);
            this.customLabel10.TabIndex = 36;
            this.customLabel10.Text = "RELEASE";
            this.customLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel9
            // 
            this.customLabel9.BackColor = System.Drawing.Color.Transparent;
            this.customLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel9.ForeColor = System.Drawing.Color.White;
            this.customLabel9.Location = new System.Drawing.Point(27, 417);
            this.customLabel9.Name = "customLabel9";
            this.customLabel9.Size = new System.Drawing.Size(95, 14);
            this.customLabel9.TabIndex = 35;
            this.customLabel9.Text = "CEILING";
            this.customLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel8
            // 
            this.customLabel8.BackColor = System.Drawing.Color.Transparent;
            this.customLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel8.ForeColor = System.Drawing.Color.White;
            this.customLabel8.Location = new System.Drawing.Point(27, 367);
            this.customLabel8.Name = "customLabel8";
            this.customLabel8.Size = new System.Drawing.Size(100, 14);
            this.customLabel8.TabIndex = 34;
            this.customLabel8.Text = "THRESHOLD";
            this.customLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel7
            // 
            this.customLabel7.AutoSize = true;
            this.customLabel7.BackColor = System.Drawing.Color.Transparent;
            this.customLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel7.ForeColor = System.Drawing.Color.White;
            this.customLabel7.Location = new System.Drawing.Point(62, 263);
            this.customLabel7.Name = "customLabel7";
            this.customLabel7.Size = new System.Drawing.Size(67, 15);
            this.customLabel7.TabIndex = 33;
            this.customLabel7.Text = "SOFT CLIP";
            this.customLabel7.Click += new System.EventHandler(this.OnSoftClipClicked);
            // 
            // customLabel6
            // 
            this.customLabel6.BackColor = System.Drawing.Color.Transparent;
            this.customLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel6.ForeColor = System.Drawing.Color.White;
            this.customLabel6.Location = new System.Drawing.Point(24, 225);
            this.customLabel6.Name = "customLabel6";
            this.customLabel6.Size = new System.Drawing.Size(103, 14);
            this.customLabel6.TabIndex = 32;
            this.customLabel6.Text = "INPUT GAIN";
            this.customLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel5
            // 
            this.customLabel5.BackColor = System.Drawing.Color.Transparent;
            this.customLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel5.ForeColor = System.Drawing.Color.White;
            this.customLabel5.Location = new System.Drawing.Point(24, 174);
            this.customLabel5.Name = "customLabel5";
            this.customLabel5.Size = new System.Drawing.Size(103, 14);
            this.customLabel5.TabIndex = 31;
            this.customLabel5.Text = "RELEASE";
            this.customLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel4
            // 
            this.customLabel4.BackColor = System.Drawing.Color.Transparent;
            this.customLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel4.ForeColor = System.Drawing.Color.White;
            this.customLabel4.Location = new System.Drawing.Point(24, 123);
            this.customLabel4.Name = "customLabel4";
            this.customLabel4.Size = new System.Drawing.Size(103, 14);
            this.customLabel4.TabIndex = 30;
            this.customLabel4.Text = "OUTPUT DRIVE";
            this.customLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel3
            // 
            this.customLabel3.BackColor = System.Drawing.Color.Transparent;
            this.customLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel3.ForeColor = System.Drawing.Color.White;
            this.customLabel3.Location = new System.Drawing.Point(24, 73);
            this.customLabel3.Name = "customLabel3";
            this.customLabel3.Size = new System.Drawing.Size(103, 14);
            this.customLabel3.TabIndex = 29;
            this.customLabel3.Text = "THRESHOLD";
            this.customLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // customLabel2
            // 
            this.customLabel2.AutoSize = true;
            this.customLabel2.BackColor = System.Drawing.Color.Transparent;
            this.customLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel2.ForeColor = System.Drawing.Color.White;
            this.customLabel2.Location = new System.Drawing.Point(52, 327);
            this.customLabel2.Name = "customLabel2";
            this.customLabel2.Size = new System.Drawing.Size(135, 15);
            this.customLabel2.TabIndex = 28;
            this.customLabel2.Text = "LOOK-AHEAD LIMITER";
            this.customLabel2.Click += new System.EventHandler(this.OnEnableWClicked);
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(52, 34);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(174, 15);
            this.customLabel1.TabIndex = 27;
            this.customLabel1.Text = "ANALOG MODELING LIMITER";
            this.customLabel1.Click += new System.EventHandler(this.OnEnableYClicked);
            // 
            // outlinePanel1
            // 
            this.outlinePanel1.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel1.Location = new System.Drawing.Point(12, 13);
            this.outlinePanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.outlinePanel1.Name = "outlinePanel1";
            this.outlinePanel1.Size = new System.Drawing.Size(437, 282);
            this.outlinePanel1.TabIndex = 55;
            this.outlinePanel1.TabStop = false;
            // 
            // outlinePanel2
            // 
            this.outlinePanel2.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel2.Location = new System.Drawing.Point(12, 304);
            this.outlinePanel2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.outlinePanel2.Name = "outlinePanel2";
            this.outlinePanel2.Size = new System.Drawing.Size(437, 233);
            this.outlinePanel2.TabIndex = 56;
            this.outlinePanel2.TabStop = false;
            // 
            // LimiterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(462, 547);
            this.Controls.Add(this.fWResetButton);
            this.Controls.Add(this.fResetButton);
            this.Controls.Add(this.fWReleaseTrackBar);
            this.Controls.Add(this.fWCeilingTrackBar);
            this.Controls.Add(this.fWThreshTrackBar);
            this.Controls.Add(this.fGainTrackBar);
            this.Controls.Add(this.fReleaseTrackBar);
            this.Controls.Add(this.fClipAmpTrackBar);
            this.Controls.Add(this.fThreshTrackBar);
            this.Controls.Add(this.fWReleaseText);
            this.Controls.Add(this.fWCeilingText);
            this.Controls.Add(this.fWThreshText);
            this.Controls.Add(this.fGainText);
            this.Controls.Add(this.fReleaseText);
            this.Controls.Add(this.fClipAmpText);
            this.Controls.Add(this.fThreshText);
            this.Controls.Add(this.customLabel10);
            this.Controls.Add(this.customLabel9);
            this.Controls.Add(this.customLabel8);
            this.Controls.Add(this.customLabel7);
            this.Controls.Add(this.customLabel6);
            this.Controls.Add(this.customLabel5);
            this.Controls.Add(this.customLabel4);
            this.Controls.Add(this.customLabel3);
            this.Controls.Add(this.customLabel2);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.fEnableWLimiterCheck);
            this.Controls.Add(this.fEnableYLimiterCheck);
            this.Controls.Add(this.fSoftClipCheck);
            this.Controls.Add(this.outlinePanel1);
            this.Controls.Add(this.outlinePanel2);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LimiterForm";
            this.Text = "Limiter Parameters";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
