namespace WelraTia
{
    partial class ReverbForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReverbForm));
            this.fBypassAllpassCheck = new System.Windows.Forms.CheckBox();
            this.fBypassCombCheck = new System.Windows.Forms.CheckBox();
            this.fBypassCheck = new System.Windows.Forms.CheckBox();
            this.customLabel11 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel10 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel9 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel8 = new WelraTia.Custom_Controls.CustomLabel();
            this.fSaveButton = new WelraTia.CustomButton();
            this.fLoadButton = new WelraTia.CustomButton();
            this.fGainEchoSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fGainDrySlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.customLabel7 = new WelraTia.Custom_Controls.CustomLabel();
            this.fGainReverbSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.outlinePanel3 = new WelraTia.Custom_Controls.OutlinePanel();
            this.customLabel6 = new WelraTia.Custom_Controls.CustomLabel();
            this.fDelayEchoSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.customLabel5 = new WelraTia.Custom_Controls.CustomLabel();
            this.fDelayReverbSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.outlinePanel2 = new WelraTia.Custom_Controls.OutlinePanel();
            this.fCutoffSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.customLabel4 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel3 = new WelraTia.Custom_Controls.CustomLabel();
            this.customLabel2 = new WelraTia.Custom_Controls.CustomLabel();
            this.fComb4Slider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fComb2Slider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fComb3Slider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.customLabel1 = new WelraTia.Custom_Controls.CustomLabel();
            this.fComb1Slider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.outlinePanel4 = new WelraTia.Custom_Controls.OutlinePanel();
            this.outlinePanel1 = new WelraTia.Custom_Controls.OutlinePanel();
            this.SuspendLayout();
            // 
            // fBypassAllpassCheck
            // 
            this.fBypassAllpassCheck.AutoSize = true;
            this.fBypassAllpassCheck.BackColor = System.Drawing.Color.Transparent;
            this.fBypassAllpassCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fBypassAllpassCheck.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.fBypassAllpassCheck.Location = new System.Drawing.Point(293, 107);
            this.fBypassAllpassCheck.Name = "fBypassAllpassCheck";
            this.fBypassAllpassCheck.Size = new System.Drawing.Size(81, 20);
            this.fBypassAllpassCheck.TabIndex = 141;
            this.fBypassAllpassCheck.TabStop = false;
            this.fBypassAllpassCheck.Text = "BYPASS";
            this.fBypassAllpassCheck.UseVisualStyleBackColor = false;
            this.fBypassAllpassCheck.CheckedChanged += new System.EventHandler(this.OnAllpassBypassChanged);
            // 
            // fBypassCombCheck
            // 
            this.fBypassCombCheck.AutoSize = true;
            this.fBypassCombCheck.BackColor = System.Drawing.Color.Transparent;
            this.fBypassCombCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fBypassCombCheck.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.fBypassCombCheck.Location = new System.Drawing.Point(293, 163);
            this.fBypassCombCheck.Name = "fBypassCombCheck";
            this.fBypassCombCheck.Size = new System.Drawing.Size(81, 20);
            this.fBypassCombCheck.TabIndex = 146;
            this.fBypassCombCheck.TabStop = false;
            this.fBypassCombCheck.Text = "BYPASS";
            this.fBypassCombCheck.UseVisualStyleBackColor = false;
            this.fBypassCombCheck.CheckedChanged += new System.EventHandler(this.OnCombBypassChanged);
            // 
            // fBypassCheck
            // 
            this.fBypassCheck.AutoSize = true;
            this.fBypassCheck.BackColor = System.Drawing.Color.Transparent;
            this.fBypassCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fBypassCheck.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.fBypassCheck.Location = new System.Drawing.Point(669, 264);
            this.fBypassCheck.Name = "fBypassCheck";
            this.fBypassCheck.Size = new System.Drawing.Size(81, 20);
            this.fBypassCheck.TabIndex = 148;
            this.fBypassCheck.TabStop = false;
            this.fBypassCheck.Text = "BYPASS";
            this.fBypassCheck.UseVisualStyleBackColor = false;
            this.fBypassCheck.CheckedChanged += new System.EventHandler(this.OnBypassCheckChanged);
            // 
            // customLabel11
            // 
            this.customLabel11.AutoSize = true;
            this.customLabel11.BackColor = System.Drawing.Color.Transparent;
            this.customLabel11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.customLabel11.ForeColor = System.Drawing.Color.White;
            this.customLabel11.Location = new System.Drawing.Point(230, 219);
            this.customLabel11.Name = "customLabel11";
            this.customLabel11.Size = new System.Drawing.Size(13, 13);
            this.customLabel11.TabIndex = 165;
            this.customLabel11.Text = "4";
            // 
            // customLabel10
            // 
            this.customLabel10.AutoSize = true;
            this.customLabel10.BackColor = System.Drawing.Color.Transparent;
            this.customLabel10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.customLabel10.ForeColor = System.Drawing.Color.White;
            this.customLabel10.Location = new System.Drawing.Point(170, 219);
            this.customLabel10.Name = "customLabel10";
            this.customLabel10.Size = new System.Drawing.Size(13, 13);
            this.customLabel10.TabIndex = 164;
            this.customLabel10.Text = "3";
            // 
            // customLabel9
            // 
            this.customLabel9.AutoSize = true;
            this.customLabel9.BackColor = System.Drawing.Color.Transparent;
            this.customLabel9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.customLabel9.ForeColor = System.Drawing.Color.White;
            this.customLabel9.Location = new System.Drawing.Point(110, 219);
            this.customLabel9.Name = "customLabel9";
            this.customLabel9.Size = new System.Drawing.Size(13, 13);
            this.customLabel9.TabIndex = 163;
            this.customLabel9.Text = "2";
            // 
            // customLabel8
            // 
            this.customLabel8.AutoSize = true;
            this.customLabel8.BackColor = System.Drawing.Color.Transparent;
            this.customLabel8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.customLabel8.ForeColor = System.Drawing.Color.White;
            this.customLabel8.Location = new System.Drawing.Point(50, 219);
            this.customLabel8.Name = "customLabel8";
            this.customLabel8.Size = new System.Drawing.Size(13, 13);
            this.customLabel8.TabIndex = 162;
            this.customLabel8.Text = "1";
            // 
            // fSaveButton
            // 
            this.fSaveButton.BackgroundImg = ((System.Drawing.Image)(resources.GetObject("fSaveButton.BackgroundImg")));
            this.fSaveButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fSaveButton.ForeColor = System.Drawing.Color.White;
            this.fSaveButton.Location = new System.Drawing.Point(103, 263);
            this.fSaveButton.Name = "fSaveButton";
            this.fSaveButton.PressedImg = ((System.Drawing.Image)(resources.GetObject("fSaveButton.PressedImg")));
            this.fSaveButton.Size = new System.Drawing.Size(53, 23);
            this.fSaveButton.TabIndex = 161;
            this.fSaveButton.Click += new System.EventHandler(this.OnSaveClicked);
            // 
            // fLoadButton
            // 
            this.fLoadButton.BackgroundImg = ((System.Drawing.Image)(resources.GetObject("fLoadButton.BackgroundImg")));
            this.fLoadButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fLoadButton.ForeColor = System.Drawing.Color.White;
            this.fLoadButton.Location = new System.Drawing.Point(40, 263);
            this.fLoadButton.Name = "fLoadButton";
            this.fLoadButton.PressedImg = ((System.Drawing.Image)(resources.GetObject("fLoadButton.PressedImg")));
            this.fLoadButton.Size = new System.Drawing.Size(53, 23);
            this.fLoadButton.TabIndex = 160;
            this.fLoadButton.Click += new System.EventHandler(this.OnLoadClicked);
            // 
            // fGainEchoSlider
            // 
            this.fGainEchoSlider.AutoSize = true;
            this.fGainEchoSlider.BackColor = System.Drawing.Color.Transparent;
            this.fGainEchoSlider.CurValue = 3F;
            this.fGainEchoSlider.DefaultVal = 0F;
            this.fGainEchoSlider.LabelText = "ECHO";
            this.fGainEchoSlider.Location = new System.Drawing.Point(652, 40);
            this.fGainEchoSlider.MaxVal = 120F;
            this.fGainEchoSlider.MinVal = 0F;
            this.fGainEchoSlider.Name = "fGainEchoSlider";
            this.fGainEchoSlider.Size = new System.Drawing.Size(54, 212);
            this.fGainEchoSlider.TabIndex = 159;
            this.fGainEchoSlider.TextVal = "";
            this.fGainEchoSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnGainEchoSliderChanged);
            // 
            // fGainDrySlider
            // 
            this.fGainDrySlider.AutoSize = true;
            this.fGainDrySlider.BackColor = System.Drawing.Color.Transparent;
            this.fGainDrySlider.CurValue = 3F;
            this.fGainDrySlider.DefaultVal = 0F;
            this.fGainDrySlider.LabelText = "DRY";
            this.fGainDrySlider.Location = new System.Drawing.Point(712, 40);
            this.fGainDrySlider.MaxVal = 120F;
            this.fGainDrySlider.MinVal = 0F;
            this.fGainDrySlider.Name = "fGainDrySlider";
            this.fGainDrySlider.Size = new System.Drawing.Size(54, 212);
            this.fGainDrySlider.TabIndex = 158;
            this.fGainDrySlider.TextVal = "";
            this.fGainDrySlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnGainDrySliderChanged);
            // 
            // customLabel7
            // 
            this.customLabel7.AutoSize = true;
            this.customLabel7.BackColor = System.Drawing.Color.Transparent;
            this.customLabel7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel7.ForeColor = System.Drawing.Color.White;
            this.customLabel7.Location = new System.Drawing.Point(581, 17);
            this.customLabel7.Name = "customLabel7";
            this.customLabel7.Size = new System.Drawing.Size(43, 15);
            this.customLabel7.TabIndex = 157;
            this.customLabel7.Text = "GAINS";
            // 
            // fGainReverbSlider
            // 
            this.fGainReverbSlider.AutoSize = true;
            this.fGainReverbSlider.BackColor = System.Drawing.Color.Transparent;
            this.fGainReverbSlider.CurValue = 3F;
            this.fGainReverbSlider.DefaultVal = 0F;
            this.fGainReverbSlider.LabelText = "REVERB";
            this.fGainReverbSlider.Location = new System.Drawing.Point(592, 40);
            this.fGainReverbSlider.MaxVal = 120F;
            this.fGainReverbSlider.MinVal = 0F;
            this.fGainReverbSlider.Name = "fGainReverbSlider";
            this.fGainReverbSlider.Size = new System.Drawing.Size(54, 212);
            this.fGainReverbSlider.TabIndex = 155;
            this.fGainReverbSlider.TextVal = "";
            this.fGainReverbSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnGainReverbSliderChanged);
            // 
            // outlinePanel3
            // 
            this.outlinePanel3.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel3.Location = new System.Drawing.Point(584, 35);
            this.outlinePanel3.Name = "outlinePanel3";
            this.outlinePanel3.Size = new System.Drawing.Size(184, 224);
            this.outlinePanel3.TabIndex = 156;
            this.outlinePanel3.TabStop = false;
            // 
            // customLabel6
            // 
            this.customLabel6.AutoSize = true;
            this.customLabel6.BackColor = System.Drawing.Color.Transparent;
            this.customLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.customLabel6.ForeColor = System.Drawing.Color.White;
            this.customLabel6.Location = new System.Drawing.Point(380, 219);
            this.customLabel6.Name = "customLabel6";
            this.customLabel6.Size = new System.Drawing.Size(52, 13);
            this.customLabel6.TabIndex = 154;
            this.customLabel6.Text = "CUT-OFF";
            // 
            // fDelayEchoSlider
            // 
            this.fDelayEchoSlider.AutoSize = true;
            this.fDelayEchoSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDelayEchoSlider.CurValue = 3F;
            this.fDelayEchoSlider.DefaultVal = 0F;
            this.fDelayEchoSlider.LabelText = "ECHO";
            this.fDelayEchoSlider.Location = new System.Drawing.Point(515, 40);
            this.fDelayEchoSlider.MaxVal = 150F;
            this.fDelayEchoSlider.MinVal = 1F;
            this.fDelayEchoSlider.Name = "fDelayEchoSlider";
            this.fDelayEchoSlider.Size = new System.Drawing.Size(54, 212);
            this.fDelayEchoSlider.TabIndex = 153;
            this.fDelayEchoSlider.TextVal = "";
            this.fDelayEchoSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDelayEchoSliderChanged);
            // 
            // customLabel5
            // 
            this.customLabel5.AutoSize = true;
            this.customLabel5.BackColor = System.Drawing.Color.Transparent;
            this.customLabel5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel5.ForeColor = System.Drawing.Color.White;
            this.customLabel5.Location = new System.Drawing.Point(444, 17);
            this.customLabel5.Name = "customLabel5";
            this.customLabel5.Size = new System.Drawing.Size(105, 15);
            this.customLabel5.TabIndex = 151;
            this.customLabel5.Text = "DELAY LENGTHS";
            // 
            // fDelayReverbSlider
            // 
            this.fDelayReverbSlider.AutoSize = true;
            this.fDelayReverbSlider.BackColor = System.Drawing.Color.Transparent;
            this.fDelayReverbSlider.CurValue = 3F;
            this.fDelayReverbSlider.DefaultVal = 0F;
            this.fDelayReverbSlider.LabelText = "REVERB";
            this.fDelayReverbSlider.Location = new System.Drawing.Point(455, 40);
            this.fDelayReverbSlider.MaxVal = 70F;
            this.fDelayReverbSlider.MinVal = 1F;
            this.fDelayReverbSlider.Name = "fDelayReverbSlider";
            this.fDelayReverbSlider.Size = new System.Drawing.Size(54, 212);
            this.fDelayReverbSlider.TabIndex = 149;
            this.fDelayReverbSlider.TextVal = "";
            this.fDelayReverbSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnDelayReverbSliderChanged);
            // 
            // outlinePanel2
            // 
            this.outlinePanel2.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel2.Location = new System.Drawing.Point(447, 35);
            this.outlinePanel2.Name = "outlinePanel2";
            this.outlinePanel2.Size = new System.Drawing.Size(124, 224);
            this.outlinePanel2.TabIndex = 150;
            this.outlinePanel2.TabStop = false;
            // 
            // fCutoffSlider
            // 
            this.fCutoffSlider.AutoSize = true;
            this.fCutoffSlider.BackColor = System.Drawing.Color.Transparent;
            this.fCutoffSlider.CurValue = 3F;
            this.fCutoffSlider.DefaultVal = 0F;
            this.fCutoffSlider.LabelText = "";
            this.fCutoffSlider.Location = new System.Drawing.Point(380, 40);
            this.fCutoffSlider.MaxVal = 57F;
            this.fCutoffSlider.MinVal = 0F;
            this.fCutoffSlider.Name = "fCutoffSlider";
            this.fCutoffSlider.Size = new System.Drawing.Size(54, 212);
            this.fCutoffSlider.TabIndex = 147;
            this.fCutoffSlider.TextVal = "";
            this.fCutoffSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnCutoffSliderChanged);
            // 
            // customLabel4
            // 
            this.customLabel4.AutoSize = true;
            this.customLabel4.BackColor = System.Drawing.Color.Transparent;
            this.customLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel4.ForeColor = System.Drawing.Color.White;
            this.customLabel4.Location = new System.Drawing.Point(290, 145);
            this.customLabel4.Name = "customLabel4";
            this.customLabel4.Size = new System.Drawing.Size(68, 15);
            this.customLabel4.TabIndex = 145;
            this.customLabel4.Text = "COMB LPF";
            // 
            // customLabel3
            // 
            this.customLabel3.AutoSize = true;
            this.customLabel3.BackColor = System.Drawing.Color.Transparent;
            this.customLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel3.ForeColor = System.Drawing.Color.White;
            this.customLabel3.Location = new System.Drawing.Point(290, 89);
            this.customLabel3.Name = "customLabel3";
            this.customLabel3.Size = new System.Drawing.Size(84, 15);
            this.customLabel3.TabIndex = 144;
            this.customLabel3.Text = "ALLPASS LPF";
            // 
            // customLabel2
            // 
            this.customLabel2.AutoSize = true;
            this.customLabel2.BackColor = System.Drawing.Color.Transparent;
            this.customLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel2.ForeColor = System.Drawing.Color.White;
            this.customLabel2.Location = new System.Drawing.Point(275, 17);
            this.customLabel2.Name = "customLabel2";
            this.customLabel2.Size = new System.Drawing.Size(95, 15);
            this.customLabel2.TabIndex = 143;
            this.customLabel2.Text = "FEEDBACK LPF";
            // 
            // fComb4Slider
            // 
            this.fComb4Slider.AutoSize = true;
            this.fComb4Slider.BackColor = System.Drawing.Color.Transparent;
            this.fComb4Slider.CurValue = 3F;
            this.fComb4Slider.DefaultVal = 0F;
            this.fComb4Slider.LabelText = "";
            this.fComb4Slider.Location = new System.Drawing.Point(209, 40);
            this.fComb4Slider.MaxVal = 120F;
            this.fComb4Slider.MinVal = 0F;
            this.fComb4Slider.Name = "fComb4Slider";
            this.fComb4Slider.Size = new System.Drawing.Size(54, 212);
            this.fComb4Slider.TabIndex = 76;
            this.fComb4Slider.TextVal = "";
            this.fComb4Slider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnComb4SliderChanged);
            // 
            // fComb2Slider
            // 
            this.fComb2Slider.AutoSize = true;
            this.fComb2Slider.BackColor = System.Drawing.Color.Transparent;
            this.fComb2Slider.CurValue = 3F;
            this.fComb2Slider.DefaultVal = 0F;
            this.fComb2Slider.LabelText = "";
            this.fComb2Slider.Location = new System.Drawing.Point(89, 40);
            this.fComb2Slider.MaxVal = 120F;
            this.fComb2Slider.MinVal = 0F;
            this.fComb2Slider.Name = "fComb2Slider";
            this.fComb2Slider.Size = new System.Drawing.Size(54, 212);
            this.fComb2Slider.TabIndex = 75;
            this.fComb2Slider.TextVal = "";
            this.fComb2Slider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnComb2SliderChanged);
            // 
            // fComb3Slider
            // 
            this.fComb3Slider.AutoSize = true;
            this.fComb3Slider.BackColor = System.Drawing.Color.Transparent;
            this.fComb3Slider.CurValue = 3F;
            this.fComb3Slider.DefaultVal = 0F;
            this.fComb3Slider.LabelText = "";
            this.fComb3Slider.Location = new System.Drawing.Point(149, 40);
            this.fComb3Slider.MaxVal = 120F;
            this.fComb3Slider.MinVal = 0F;
            this.fComb3Slider.Name = "fComb3Slider";
            this.fComb3Slider.Size = new System.Drawing.Size(54, 212);
            this.fComb3Slider.TabIndex = 74;
            this.fComb3Slider.TextVal = "";
            this.fComb3Slider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnComb3SliderChanged);
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(18, 17);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(82, 15);
            this.customLabel1.TabIndex = 73;
            this.customLabel1.Text = "COMB GAINS";
            // 
            // fComb1Slider
            // 
            this.fComb1Slider.AutoSize = true;
            this.fComb1Slider.BackColor = System.Drawing.Color.Transparent;
            this.fComb1Slider.CurValue = 3F;
            this.fComb1Slider.DefaultVal = 0F;
            this.fComb1Slider.LabelText = "";
            this.fComb1Slider.Location = new System.Drawing.Point(29, 40);
            this.fComb1Slider.MaxVal = 120F;
            this.fComb1Slider.MinVal = 0F;
            this.fComb1Slider.Name = "fComb1Slider";
            this.fComb1Slider.Size = new System.Drawing.Size(54, 212);
            this.fComb1Slider.TabIndex = 71;
            this.fComb1Slider.TextVal = "";
            this.fComb1Slider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnComb1SliderChanged);
            // 
            // outlinePanel4
            // 
            this.outlinePanel4.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel4.Location = new System.Drawing.Point(21, 35);
            this.outlinePanel4.Name = "outlinePanel4";
            this.outlinePanel4.Size = new System.Drawing.Size(246, 224);
            this.outlinePanel4.TabIndex = 72;
            this.outlinePanel4.TabStop = false;
            // 
            // outlinePanel1
            // 
            this.outlinePanel1.BackColor = System.Drawing.Color.Transparent;
            this.outlinePanel1.Location = new System.Drawing.Point(278, 35);
            this.outlinePanel1.Name = "outlinePanel1";
            this.outlinePanel1.Size = new System.Drawing.Size(158, 224);
            this.outlinePanel1.TabIndex = 142;
            this.outlinePanel1.TabStop = false;
            // 
            // ReverbForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(788, 290);
            this.Controls.Add(this.customLabel11);
            this.Controls.Add(this.customLabel10);
            this.Controls.Add(this.customLabel9);
            this.Controls.Add(this.customLabel8);
            this.Controls.Add(this.fSaveButton);
            this.Controls.Add(this.fLoadButton);
            this.Controls.Add(this.fGainEchoSlider);
            this.Controls.Add(this.fGainDrySlider);
            this.Controls.Add(this.customLabel7);
            this.Controls.Add(this.fGainReverbSlider);
            this.Controls.Add(this.outlinePanel3);
            this.Controls.Add(this.customLabel6);
            this.Controls.Add(this.fDelayEchoSlider);
            this.Controls.Add(this.customLabel5);
            this.Controls.Add(this.fDelayReverbSlider);
            this.Controls.Add(this.outlinePanel2);
            this.Controls.Add(this.fBypassCheck);
            this.Controls.Add(this.fCutoffSlider);
            this.Controls.Add(this.fBypassCombCheck);
            this.Controls.Add(this.customLabel4);
            this.Controls.Add(this.customLabel3);
            this.Controls.Add(this.customLabel2);
            this.Controls.Add(this.fBypassAllpassCheck);
            this.Controls.Add(this.fComb4Slider);
            this.Controls.Add(this.fComb2Slider);
            this.Controls.Add(this.fComb3Slider);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.fComb1Slider);
            this.Controls.Add(this.outlinePanel4);
            this.Controls.Add(this.outlinePanel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ReverbForm";
            this.Text = "Reverb";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private WelraTia.Custom_Controls.VertSliderReadout fComb1Slider;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel4;
        private WelraTia.Custom_Controls.CustomLabel customLabel1;
        private WelraTia.Custom_Controls.VertSliderReadout fComb3Slider;
        private WelraTia.Custom_Controls.VertSliderReadout fComb2Slider;
        private WelraTia.Custom_Controls.VertSliderReadout fComb4Slider;
        private System.Windows.Forms.CheckBox fBypassAllpassCheck;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel1;
        private WelraTia.Custom_Controls.CustomLabel customLabel2;
        private WelraTia.Custom_Controls.CustomLabel customLabel3;
        private WelraTia.Custom_Controls.CustomLabel customLabel4;
        private System.Windows.Forms.CheckBox fBypassCombCheck;
        private WelraTia.Custom_Controls.VertSliderReadout fCutoffSlider;
        private System.Windows.Forms.CheckBox fBypassCheck;
        private WelraTia.Custom_Controls.VertSliderReadout fDelayEchoSlider;
        private WelraTia.Custom_Controls.CustomLabel customLabel5;
        private WelraTia.Custom_Controls.VertSliderReadout fDelayReverbSlider;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel2;
        private WelraTia.Custom_Controls.CustomLabel customLabel6;
        private WelraTia.Custom_Controls.VertSliderReadout fGainEchoSlider;
        private WelraTia.Custom_Controls.VertSliderReadout fGainDrySlider;
        private WelraTia.Custom_Controls.CustomLabel customLabel7;
        private WelraTia.Custom_Controls.VertSliderReadout fGainReverbSlider;
        private WelraTia.Custom_Controls.OutlinePanel outlinePanel3;
        private CustomButton fLoadButton;
        private CustomButton fSaveButton;
        private WelraTia.Custom_Controls.CustomLabel customLabel8;
        private WelraTia.Custom_Controls.CustomLabel customLabel9;
        private WelraTia.Custom_Controls.CustomLabel customLabel10;
        private WelraTia.Custom_Controls.CustomLabel customLabel11;
    }
}
