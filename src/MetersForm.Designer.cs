namespace WelraTia {
    partial class MetersForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MetersForm));
            this.fOutputPanel = new WelraTia.Custom_Controls.LevelsPanel();
            this.fInputPanel = new WelraTia.Custom_Controls.LevelsPanel();
            this.fAnalyzerPanel = new WelraTia.Custom_Controls.AnalyzerPanel();
            this.fShowHideButton = new CustomButton();
            this.SuspendLayout();
            // 
            // fOutputPanel
            // 
            this.fOutputPanel.BackColor = System.Drawing.Color.Transparent;
            this.fOutputPanel.CurLeftVal = 0F;
            this.fOutputPanel.CurRightVal = 0F;
            this.fOutputPanel.LabelText = "OUTPUT LEVELS";
            this.fOutputPanel.Location = new System.Drawing.Point(507, 0);
            this.fOutputPanel.MetersEnabled = false;
            this.fOutputPanel.Name = "fOutputPanel";
            this.fOutputPanel.ShowSwitch = false;
            this.fOutputPanel.Size = new System.Drawing.Size(150, 260);
            this.fOutputPanel.TabIndex = 8;
            // 
            // fInputPanel
            // 
            this.fInputPanel.BackColor = System.Drawing.Color.Transparent;
            this.fInputPanel.CurLeftVal = 0F;
            this.fInputPanel.CurRightVal = 0F;
            this.fInputPanel.LabelText = "INPUT LEVELS";
            this.fInputPanel.Location = new System.Drawing.Point(0, 0);
            this.fInputPanel.MetersEnabled = false;
            this.fInputPanel.Name = "fInputPanel";
            this.fInputPanel.ShowSwitch = true;
            this.fInputPanel.Size = new System.Drawing.Size(150, 260);
            this.fInputPanel.TabIndex = 7;
            this.fInputPanel.OnOffClicked += new System.EventHandler<System.EventArgs>(this.OnSwitchClicked);
            // 
            // fAnalyzerPanel
            // 
            this.fAnalyzerPanel.BackColor = System.Drawing.Color.Transparent;
            this.fAnalyzerPanel.EnableVisualizer = true;
            this.fAnalyzerPanel.Location = new System.Drawing.Point(150, 0);
            this.fAnalyzerPanel.Name = "fAnalyzerPanel";
            this.fAnalyzerPanel.Size = new System.Drawing.Size(490, 260);
            this.fAnalyzerPanel.TabIndex = 9;
            // 
            // fShowHideButton
            // 
            this.fShowHideButton.BackgroundImg = ((System.Drawing.Image)(resources.GetObject("fShowHideButton.BackgroundImg")));
            this.fShowHideButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.fShowHideButton.ForeColor = System.Drawing.Color.White;
            this.fShowHideButton.Location = new System.Drawing.Point(111, 114);
            this.fShowHideButton.Name = "fShowHideButton";
            this.fShowHideButton.PressedImg = ((System.Drawing.Image)(resources.GetObject("fShowHideButton.PressedImg")));
            this.fShowHideButton.Size = new System.Drawing.Size(30, 30);
            this.fShowHideButton.TabIndex = 10;
            this.fShowHideButton.Click+=new System.EventHandler(this.OnShowHide);
            // 
            // MetersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(658, 261);
            this.Controls.Add(this.fShowHideButton);
            this.Controls.Add(this.fOutputPanel);
            this.Controls.Add(this.fInputPanel);
            this.Controls.Add(this.fAnalyzerPanel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "MetersForm";
            this.Text = "Meters and Analysis";
            this.ResumeLayout(false);

        }

        #endregion

        private Custom_Controls.LevelsPanel fOutputPanel;
        private Custom_Controls.AnalyzerPanel fAnalyzerPanel;
        public Custom_Controls.LevelsPanel fInputPanel;
        private CustomButton fShowHideButton;
    }
}
