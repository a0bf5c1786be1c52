using System.Drawing;
using System.Windows.Forms;
using WelraTia.Custom_Controls;

namespace WelraTia
{
    partial class VirtualBassForm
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
            SkinLayout.AddLabel(this, "VIRTUAL SUBWOOFER", 20, 12);
            this.fEnableSwitch = new OnOffSwitch();
            this.fEnableSwitch.Location = new Point(260, 8);
            this.fEnableSwitch.Size = new Size(50, 22);
            this.fEnableSwitch.TabStop = false;
            this.fEnableSwitch.CheckedChanged += new System.EventHandler(this.OnEnableChanged);
            this.Controls.Add(this.fEnableSwitch);
            this.fRecLevelSlider = SkinLayout.AddSlider(this, "REC LEVEL", 0F, 200F, 20, 40, this.OnRecLevelChanged);
            this.fThreshSlider = SkinLayout.AddSlider(this, "THRESH", 0F, 200F, 80, 40, this.OnThreshChanged);
            this.fTargetSlider = SkinLayout.AddSlider(this, "TARGET", 0F, 200F, 140, 40, this.OnTargetChanged);
            this.fMaxBoostSlider = SkinLayout.AddSlider(this, "MAX BOOST", 0F, 200F, 200, 40, this.OnMaxBoostChanged);
            this.fResponseSlider = SkinLayout.AddSlider(this, "RESPONSE", 0F, 10F, 260, 40, this.OnResponseChanged);

            SkinLayout.AddLabel(this, "RESONANT LPF", 335, 12);
            this.fLpfFreqSlider = SkinLayout.AddSlider(this, "FREQ", 0F, 57F, 335, 40, this.OnLpfFreqChanged);
            this.fLpfQSlider = SkinLayout.AddSlider(this, "Q", 0F, 100F, 395, 40, this.OnLpfQChanged);

            SkinLayout.AddOutline(this, 13, 35, 308, 222);
            SkinLayout.AddOutline(this, 328, 35, 128, 222);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(470, 268);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "VirtualBassForm";
            this.Text = "Virtual Subwoofer";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private OnOffSwitch fEnableSwitch;
        private VertSliderReadout fRecLevelSlider;
        private VertSliderReadout fThreshSlider;
        private VertSliderReadout fTargetSlider;
        private VertSliderReadout fMaxBoostSlider;
        private VertSliderReadout fResponseSlider;
        private VertSliderReadout fLpfFreqSlider;
        private VertSliderReadout fLpfQSlider;
    }
}
