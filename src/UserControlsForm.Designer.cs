using System.Drawing;
using System.Windows.Forms;
using WelraTia.Custom_Controls;

namespace WelraTia
{
    partial class UserControlsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.fGainSlider = SkinLayout.AddSlider(this, "GAIN", 0F, 160F, 20, 35, this.OnGainChanged);

            SkinLayout.AddLabel(this, "USER EQ", 95, 12);
            this.fBassFcSlider = SkinLayout.AddSlider(this, "BASS FC", 0F, 57F, 95, 35, this.OnBassFcChanged);
            this.fBassGainSlider = SkinLayout.AddSlider(this, "BASS", 0F, 60F, 155, 35, this.OnBassGainChanged);
            this.fBassQSlider = SkinLayout.AddSlider(this, "BASS Q", 0F, 15F, 215, 35, this.OnBassQChanged);
            this.fTrebleFcSlider = SkinLayout.AddSlider(this, "TREB FC", 0F, 57F, 275, 35, this.OnTrebleFcChanged);
            this.fTrebleGainSlider = SkinLayout.AddSlider(this, "TREBLE", 0F, 60F, 335, 35, this.OnTrebleGainChanged);
            this.fTrebleQSlider = SkinLayout.AddSlider(this, "TREB Q", 0F, 15F, 395, 35, this.OnTrebleQChanged);
            this.fEqBypassCheck = SkinLayout.AddCheck(this, "BYPASS", 95, 257, this.OnEqBypassChanged);
            this.fEqPositionDrop = SkinLayout.AddDropDown(this, 215, 255, 100, new string[] { "OFF", "PRE", "POST" }, this.OnEqPositionSelected);

            SkinLayout.AddLabel(this, "HEADPHONES", 470, 12);
            this.fHpDelaySlider = SkinLayout.AddSlider(this, "DELAY", 0F, 100F, 470, 35, this.OnHpDelayChanged);
            this.fHpSideSlider = SkinLayout.AddSlider(this, "SIDE", -12F, 12F, 530, 35, this.OnHpSideChanged);
            this.fHpBypassCheck = SkinLayout.AddCheck(this, "BYPASS", 470, 257, this.OnHpBypassChanged);
            this.fHpModeDrop = SkinLayout.AddDropDown(this, 470, 285, 114, new string[] { "MODE 1", "MODE 2", "MODE 3" }, this.OnHpModeSelected);

            SkinLayout.AddLabel(this, "PITCH SHIFT", 605, 12);
            this.fPitchSlider = SkinLayout.AddSlider(this, "SHIFT", -12F, 12F, 605, 35, this.OnPitchChanged);
            this.fPitchModeDrop = SkinLayout.AddDropDown(this, 665, 60, 90, new string[] { "MODE 1", "MODE 2" }, this.OnPitchModeSelected);
            this.fPitchQualityDrop = SkinLayout.AddDropDown(this, 665, 95, 90, new string[] { "LOW", "MEDIUM", "HIGH" }, this.OnPitchQualitySelected);
            this.fPitchBypassCheck = SkinLayout.AddCheck(this, "BYPASS", 605, 257, this.OnPitchBypassChanged);

            SkinLayout.AddLabel(this, "HEAR", 665, 150);
            this.fHearSwitch = new OnOffSwitch();
            this.fHearSwitch.Location = new Point(665, 172);
            this.fHearSwitch.Size = new Size(50, 22);
            this.fHearSwitch.TabStop = false;
            this.fHearSwitch.CheckedChanged += new System.EventHandler(this.OnHearChanged);
            this.Controls.Add(this.fHearSwitch);

            SkinLayout.AddOutline(this, 88, 30, 368, 252);
            SkinLayout.AddOutline(this, 463, 30, 128, 284);
            SkinLayout.AddOutline(this, 598, 30, 166, 252);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(780, 322);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "UserControlsForm";
            this.Text = "User Controls";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VertSliderReadout fGainSlider;
        private VertSliderReadout fBassFcSlider;
        private VertSliderReadout fBassGainSlider;
        private VertSliderReadout fBassQSlider;
        private VertSliderReadout fTrebleFcSlider;
        private VertSliderReadout fTrebleGainSlider;
        private VertSliderReadout fTrebleQSlider;
        private CheckBox fEqBypassCheck;
        private CustomDropDown fEqPositionDrop;
        private VertSliderReadout fHpDelaySlider;
        private VertSliderReadout fHpSideSlider;
        private CheckBox fHpBypassCheck;
        private CustomDropDown fHpModeDrop;
        private VertSliderReadout fPitchSlider;
        private CustomDropDown fPitchModeDrop;
        private CustomDropDown fPitchQualityDrop;
        private CheckBox fPitchBypassCheck;
        private OnOffSwitch fHearSwitch;
    }
}
