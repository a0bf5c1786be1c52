namespace WelraTia
{
    partial class StereoWidenForm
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
            this.components = new System.ComponentModel.Container();
            this.customLabel1 = new WelraTia.Custom_Controls.CustomLabel();
            this.fStWideSideSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideMidSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideXoverSlider = new WelraTia.Custom_Controls.HorzSliderReadout();
            this.fStWideOutputSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideRatioSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideReleaseSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideAttackSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideThreshSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStWideSenseSlider = new WelraTia.Custom_Controls.VertSliderReadout();
            this.fStereoWideMeter = new StereoWideControl();
            this.fStereoWideMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveStereoProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fBypassCheck = new System.Windows.Forms.CheckBox();
            this.fMeterCheck = new WelraTia.Custom_Controls.OnOffSwitch();
            this.fAdvanceButton = new System.Windows.Forms.Label();
            this.fStereoWideMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // customLabel1
            // 
            this.customLabel1.AutoSize = true;
            this.customLabel1.BackColor = System.Drawing.Color.Transparent;
            this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.customLabel1.ForeColor = System.Drawing.Color.White;
            this.customLabel1.Location = new System.Drawing.Point(349, 286);
            this.customLabel1.Name = "customLabel1";
            this.customLabel1.Size = new System.Drawing.Size(82, 15);
            this.customLabel1.TabIndex = 139;
            this.customLabel1.Text = "CROSSOVER";
            // 
            // fStWideSideSlider
            // 
            this.fStWideSideSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideSideSlider.CurValue = 30F;
            this.fStWideSideSlider.DefaultVal = 0F;
            this.fStWideSideSlider.LabelText = "SIDES";
            this.fStWideSideSlider.Location = new System.Drawing.Point(506, 165);
            this.fStWideSideSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideSideSlider.MaxVal = 48F;
            this.fStWideSideSlider.MinVal = 24F;
            this.fStWideSideSlider.Name = "fStWideSideSlider";
            this.fStWideSideSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideSideSlider.TabIndex = 7;
            this.fStWideSideSlider.TextVal = "";
            this.fStWideSideSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideSideSliderChanged);
            // 
            // fStWideMidSlider
            // 
            this.fStWideMidSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideMidSlider.CurValue = 0F;
            this.fStWideMidSlider.DefaultVal = 0F;
            this.fStWideMidSlider.LabelText = "MID";
            this.fStWideMidSlider.Location = new System.Drawing.Point(450, 165);
            this.fStWideMidSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideMidSlider.MaxVal = 48F;
            this.fStWideMidSlider.MinVal = 0F;
            this.fStWideMidSlider.Name = "fStWideMidSlider";
            this.fStWideMidSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideMidSlider.TabIndex = 6;
            this.fStWideMidSlider.TextVal = "";
            this.fStWideMidSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideMidSliderChanged);
            // 
            // fStWideXoverSlider
            // 
            this.fStWideXoverSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideXoverSlider.CurValue = 11F;
            this.fStWideXoverSlider.DefaultVal = 0F;
            this.fStWideXoverSlider.LabelText = "";
            this.fStWideXoverSlider.Location = new System.Drawing.Point(301, 206);
            this.fStWideXoverSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideXoverSlider.MaxVal = 31F;
            this.fStWideXoverSlider.MinVal = 0F;
            this.fStWideXoverSlider.Name = "fStWideXoverSlider";
            this.fStWideXoverSlider.Size = new System.Drawing.Size(140, 77);
            this.fStWideXoverSlider.TabIndex = 5;
            this.fStWideXoverSlider.TextVal = "";
            this.fStWideXoverSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideXoverSliderChanged);
            // 
            // fStWideOutputSlider
            // 
            this.fStWideOutputSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideOutputSlider.CurValue = 20F;
            this.fStWideOutputSlider.DefaultVal = 0F;
            this.fStWideOutputSlider.LabelText = "OUTPUT";
            this.fStWideOutputSlider.Location = new System.Drawing.Point(562, 165);
            this.fStWideOutputSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideOutputSlider.MaxVal = 32F;
            this.fStWideOutputSlider.MinVal = 16F;
            this.fStWideOutputSlider.Name = "fStWideOutputSlider";
            this.fStWideOutputSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideOutputSlider.TabIndex = 8;
            this.fStWideOutputSlider.TextVal = "";
            this.fStWideOutputSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideOutputSliderChanged);
            // 
            // fStWideRatioSlider
            // 
            this.fStWideRatioSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideRatioSlider.CurValue = 3F;
            this.fStWideRatioSlider.DefaultVal = 0F;
            this.fStWideRatioSlider.LabelText = "RATIO";
            this.fStWideRatioSlider.Location = new System.Drawing.Point(245, 165);
            this.fStWideRatioSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideRatioSlider.MaxVal = 5F;
            this.fStWideRatioSlider.MinVal = 0F;
            this.fStWideRatioSlider.Name = "fStWideRatioSlider";
            this.fStWideRatioSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideRatioSlider.TabIndex = 4;
            this.fStWideRatioSlider.TextVal = "";
            this.fStWideRatioSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideRatioSliderChanged);
            // 
            // fStWideReleaseSlider
            // 
            this.fStWideReleaseSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideReleaseSlider.CurValue = 3F;
            this.fStWideReleaseSlider.DefaultVal = 0F;
            this.fStWideReleaseSlider.LabelText = "REL";
            this.fStWideReleaseSlider.Location = new System.Drawing.Point(189, 165);
            this.fStWideReleaseSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideReleaseSlider.MaxVal = 99F;
            this.fStWideReleaseSlider.MinVal = 0F;
            this.fStWideReleaseSlider.Name = "fStWideReleaseSlider";
            this.fStWideReleaseSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideReleaseSlider.TabIndex = 3;
            this.fStWideReleaseSlider.TextVal = "";
            this.fStWideReleaseSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideReleaseSliderChanged);
            // 
            // fStWideAttackSlider
            // 
            this.fStWideAttackSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideAttackSlider.CurValue = 3F;
            this.fStWideAttackSlider.DefaultVal = 0F;
            this.fStWideAttackSlider.LabelText = "ATK";
            this.fStWideAttackSlider.Location = new System.Drawing.Point(133, 165);
            this.fStWideAttackSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideAttackSlider.MaxVal = 99F;
            this.fStWideAttackSlider.MinVal = 0F;
            this.fStWideAttackSlider.Name = "fStWideAttackSlider";
            this.fStWideAttackSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideAttackSlider.TabIndex = 2;
            this.fStWideAttackSlider.TextVal = "";
            this.fStWideAttackSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideAttackSliderChanged);
            // 
            // fStWideThreshSlider
            // 
            this.fStWideThreshSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideThreshSlider.CurValue = 3F;
            this.fStWideThreshSlider.DefaultVal = 0F;
            this.fStWideThreshSlider.LabelText = "THRESH";
            this.fStWideThreshSlider.Location = new System.Drawing.Point(77, 165);
            this.fStWideThreshSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideThreshSlider.MaxVal = 104F;
            this.fStWideThreshSlider.MinVal = 0F;
            this.fStWideThreshSlider.Name = "fStWideThreshSlider";
            this.fStWideThreshSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideThreshSlider.TabIndex = 1;
            this.fStWideThreshSlider.TextVal = "";
            this.fStWideThreshSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideThreshSliderChanged);
            // 
            // fStWideSenseSlider
            // 
            this.fStWideSenseSlider.BackColor = System.Drawing.Color.Transparent;
            this.fStWideSenseSlider.CurValue = 3F;
            this.fStWideSenseSlider.DefaultVal = 0F;
            this.fStWideSenseSlider.LabelText = "SENSE";
            this.fStWideSenseSlider.Location = new System.Drawing.Point(21, 165);
            this.fStWideSenseSlider.Margin = new System.Windows.Forms.Padding(4);
            this.fStWideSenseSlider.MaxVal = 100F;
            this.fStWideSenseSlider.MinVal = 0F;
            this.fStWideSenseSlider.Name = "fStWideSenseSlider";
            this.fStWideSenseSlider.Size = new System.Drawing.Size(50, 220);
            this.fStWideSenseSlider.TabIndex = 0;
            this.fStWideSenseSlider.TextVal = "";
            this.fStWideSenseSlider.SliderValueChanged += new WelraTia.Custom_Controls.ValueChanged(this.OnStWideSenseSliderChanged);
            // 
            // fStereoWideMeter
            // 
            this.fStereoWideMeter.BackColor = System.Drawing.Color.Bisque;
            this.fStereoWideMeter.CurVal = 0F;
            this.fStereoWideMeter.Location = new System.Drawing.Point(141, 19);
            this.fStereoWideMeter.Margin = new System.Windows.Forms.Padding(0);
            this.fStereoWideMeter.MaxVal = 12F;
            this.fStereoWideMeter.MinVal = -12F;
            this.fStereoWideMeter.Name = "fStereoWideMeter";
            this.fStereoWideMeter.Size = new System.Drawing.Size(326, 128);
            this.fStereoWideMeter.TabIndex = 2;
            this.fStereoWideMeter.TabStop = false;
            // 
            // fStereoWideMenu
            // 
            this.fStereoWideMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.fStereoWideMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveStereoProfileToolStripMenuItem});
            this.fStereoWideMenu.Name = "fStereoWideMenu";
            this.fStereoWideMenu.Size = new System.Drawing.Size(172, 26);
            // 
            // saveStereoProfileToolStripMenuItem
            // 
            this.saveStereoProfileToolStripMenuItem.Name = "saveStereoProfileToolStripMenuItem";
            this.saveStereoProfileToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.saveStereoProfileToolStripMenuItem.Text = "Save Stereo Profile";
            this.saveStereoProfileToolStripMenuItem.Click += new System.EventHandler(this.OnSaveStereoProfile);
            // 
            // fBypassCheck
            // 
            this.fBypassCheck.AutoSize = true;
            this.fBypassCheck.BackColor = System.Drawing.Color.Transparent;
            this.fBypassCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.749999F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fBypassCheck.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.fBypassCheck.Location = new System.Drawing.Point(42, 73);
            this.fBypassCheck.Name = "fBypassCheck";
            this.fBypassCheck.Size = new System.Drawing.Size(81, 20);
            this.fBypassCheck.TabIndex = 140;
            this.fBypassCheck.TabStop = false;
            this.fBypassCheck.Text = "BYPASS";
            this.fBypassCheck.UseVisualStyleBackColor = false;
            this.fBypassCheck.CheckedChanged += new System.EventHandler(this.OnBypassChecked);
            // 
            // fMeterCheck
            // 
            this.fMeterCheck.Location = new System.Drawing.Point(470, 125);
            this.fMeterCheck.Name = "fMeterCheck";
            this.fMeterCheck.Size = new System.Drawing.Size(50, 22);
            this.fMeterCheck.TabIndex = 141;
            this.fMeterCheck.TabStop = false;
            this.fMeterCheck.UseVisualStyleBackColor = true;
            this.fMeterCheck.Click += new System.EventHandler(this.OnMeterSwitchClicked);
            // 
            // fAdvanceButton
            // 
            this.fAdvanceButton.AutoSize = true;
            this.fAdvanceButton.BackColor = System.Drawing.Color.Transparent;
            this.fAdvanceButton.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAdvanceButton.ForeColor = System.Drawing.Color.White;
            this.fAdvanceButton.Location = new System.Drawing.Point(351, 338);
            this.fAdvanceButton.Name = "fAdvanceButton";
            this.fAdvanceButton.Size = new System.Drawing.Size(37, 19);
            this.fAdvanceButton.TabIndex = 169;
            this.fAdvanceButton.Tag = "0";
            this.fAdvanceButton.Text = "ADV";
            this.fAdvanceButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fAdvanceButton.Click += new System.EventHandler(this.OnAdvanceButtonClick);
            // 
            // StereoWidenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(638, 398);
            this.ContextMenuStrip = this.fStereoWideMenu;
            this.Controls.Add(this.fAdvanceButton);
            this.Controls.Add(this.fMeterCheck);
            this.Controls.Add(this.fBypassCheck);
            this.Controls.Add(this.customLabel1);
            this.Controls.Add(this.fStWideSideSlider);
            this.Controls.Add(this.fStWideMidSlider);
            this.Controls.Add(this.fStWideXoverSlider);
            this.Controls.Add(this.fStWideOutputSlider);
            this.Controls.Add(this.fStWideRatioSlider);
            this.Controls.Add(this.fStWideReleaseSlider);
            this.Controls.Add(this.fStWideAttackSlider);
            this.Controls.Add(this.fStWideThreshSlider);
            this.Controls.Add(this.fStWideSenseSlider);
            this.Controls.Add(this.fStereoWideMeter);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "StereoWidenForm";
            this.Text = "Dynamic Stereo Field Designer";
            this.fStereoWideMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private StereoWideControl fStereoWideMeter;
        private Custom_Controls.VertSliderReadout fStWideOutputSlider;
        private Custom_Controls.VertSliderReadout fStWideRatioSlider;
        private Custom_Controls.VertSliderReadout fStWideReleaseSlider;
        private Custom_Controls.VertSliderReadout fStWideAttackSlider;
        private Custom_Controls.VertSliderReadout fStWideThreshSlider;
        private Custom_Controls.VertSliderReadout fStWideSenseSlider;
        private Custom_Controls.HorzSliderReadout fStWideXoverSlider;
        private Custom_Controls.VertSliderReadout fStWideMidSlider;
        private Custom_Controls.VertSliderReadout fStWideSideSlider;
        private Custom_Controls.CustomLabel customLabel1;
        private System.Windows.Forms.ContextMenuStrip fStereoWideMenu;
        private System.Windows.Forms.ToolStripMenuItem saveStereoProfileToolStripMenuItem;
        private System.Windows.Forms.CheckBox fBypassCheck;
        public Custom_Controls.OnOffSwitch fMeterCheck;
        private System.Windows.Forms.Label fAdvanceButton;
    }
}
