using System.Drawing;
using System.Windows.Forms;
using WelraTia.Custom_Controls;

namespace WelraTia
{
    partial class NoiseGateForm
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
            SkinLayout.AddLabel(this, "NOISE GATE", 20, 12);
            this.fReleaseSlider = SkinLayout.AddSlider(this, "RELEASE", 0F, 99F, 20, 35, this.OnReleaseChanged);
            this.fHoldSlider = SkinLayout.AddSlider(this, "HOLD", 0F, 100F, 80, 35, this.OnHoldChanged);
            this.fThreshSlider = SkinLayout.AddSlider(this, "THRESH", 0F, 100F, 140, 35, this.OnThreshChanged);
            this.fFloorSlider = SkinLayout.AddSlider(this, "FLOOR", 0F, 40F, 200, 35, this.OnFloorChanged);
            this.fHystSlider = SkinLayout.AddSlider(this, "HYST", 0F, 20F, 260, 35, this.OnHystChanged);
            this.fBypassCheck = SkinLayout.AddCheck(this, "BYPASS", 20, 257, this.OnBypassChanged);
            SkinLayout.AddOutline(this, 13, 30, 308, 252);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(334, 292);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NoiseGateForm";
            this.Text = "Noise Gate";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private VertSliderReadout fReleaseSlider;
        private VertSliderReadout fHoldSlider;
        private VertSliderReadout fThreshSlider;
        private VertSliderReadout fFloorSlider;
        private VertSliderReadout fHystSlider;
        private CheckBox fBypassCheck;
    }
}
