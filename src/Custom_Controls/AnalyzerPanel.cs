/*
 * Hosts a titled real-time analyzer panel, with a label above an RtaControl whose visualizer flag
 * is driven by this panel's EnableVisualizer property.
 */
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    public class AnalyzerPanel : OutlinePanel
    {
        private System.ComponentModel.IContainer components;
        private CustomLabel fAnalyzerLabel;
        private RtaControl fRtaVizControl;
        private bool fEnableVisualizer = true;

        public AnalyzerPanel() : base()
        {
            InitializeComponent();
            DoubleBuffered = true;
        }

        public bool EnableVisualizer
        {
            get { return fEnableVisualizer; }
            set
            {
                // The child control gets the new flag, but the getter returns this stored copy,
                // which the child's data binding does not update.
                fEnableVisualizer = value;
                fRtaVizControl.EnableVisualizer = value;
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalyzerPanel));
            WelraTia.Properties.Settings settings1 = new WelraTia.Properties.Settings();
            this.fAnalyzerLabel = new CustomLabel();
            this.fRtaVizControl = new RtaControl();
            this.SuspendLayout();
            // 
            // fAnalyzerLabel
            // 
            this.fAnalyzerLabel.AutoSize = true;
            this.fAnalyzerLabel.BackColor = System.Drawing.Color.Transparent;
            this.fAnalyzerLabel.Font = new System.Drawing.Font("Avenir LT Std 45 Book", 9F);
            this.fAnalyzerLabel.ForeColor = System.Drawing.Color.White;
            this.fAnalyzerLabel.Location = new System.Drawing.Point(182, 18);
            this.fAnalyzerLabel.Name = "fAnalyzerLabel";
            this.fAnalyzerLabel.Size = new System.Drawing.Size(127, 14);
            this.fAnalyzerLabel.TabIndex = 7;
            this.fAnalyzerLabel.Text = "REAL TIME ANALYZER";
            this.fAnalyzerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fRtaVizControl
            // 
            this.fRtaVizControl.BackColor = System.Drawing.Color.Transparent;
            this.fRtaVizControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fRtaVizControl.BackgroundImage")));
            this.fRtaVizControl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            settings1.LastDirectory = "";
            settings1.LocalOutputDevice = "";
            settings1.MetersEnabled = true;
            settings1.MeterSmoothing = false;
            settings1.RtaVizEnabled = false;
            settings1.SettingsKey = "";
            settings1.SkinName = "DPSTheme";
            this.fRtaVizControl.DataBindings.Add(new System.Windows.Forms.Binding("EnableVisualizer", settings1, "RtaVizEnabled", true));
            this.fRtaVizControl.EnableVisualizer = false;
            this.fRtaVizControl.Location = new System.Drawing.Point(21, 38);
            this.fRtaVizControl.Name = "fRtaVizControl";
            this.fRtaVizControl.Size = new System.Drawing.Size(447, 176);
            this.fRtaVizControl.TabIndex = 8;
            // 
            // AnalyzerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fRtaVizControl);
            this.Controls.Add(this.fAnalyzerLabel);
            this.Name = "AnalyzerPanel";
            this.Size = new System.Drawing.Size(490, 260);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
