namespace WelraTia
{
    partial class SignalFlowPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalFlowPanel));
            this.fAudioInText = new System.Windows.Forms.Label();
            this.fNoiseGateText = new System.Windows.Forms.Label();
            this.fStereoWideText = new System.Windows.Forms.Label();
            this.fHpfPreText = new System.Windows.Forms.Label();
            this.fEqText = new System.Windows.Forms.Label();
            this.fLorsarenPreText = new System.Windows.Forms.Label();
            this.fXoverText = new System.Windows.Forms.Label();
            this.fLowAgcText = new System.Windows.Forms.Label();
            this.fHighAgcText = new System.Windows.Forms.Label();
            this.fLimiterText = new System.Windows.Forms.Label();
            this.fAudioOutText = new System.Windows.Forms.Label();
            this.fVirtualSubText = new System.Windows.Forms.Label();
            this.fHpfPostText = new System.Windows.Forms.Label();
            this.fLorsarenPostText = new System.Windows.Forms.Label();
            this.fTopDashes = new System.Windows.Forms.Label();
            this.fBottomDashes = new System.Windows.Forms.Label();
            this.fOutputTop = new System.Windows.Forms.Label();
            this.fOutputHigh = new System.Windows.Forms.Label();
            this.fOutputLow = new System.Windows.Forms.Label();
            this.fOutputBottom = new System.Windows.Forms.Label();
            this.fHighAgcOutText = new System.Windows.Forms.Label();
            this.fSubText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fAudioInText
            // 
            this.fAudioInText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAudioInText.ForeColor = System.Drawing.Color.White;
            this.fAudioInText.Location = new System.Drawing.Point(98, 58);
            this.fAudioInText.Name = "fAudioInText";
            this.fAudioInText.Size = new System.Drawing.Size(123, 43);
            this.fAudioInText.TabIndex = 0;
            this.fAudioInText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fAudioInText.Click += new System.EventHandler(this.OpenMetersClicked);
            // 
            // fNoiseGateText
            // 
            this.fNoiseGateText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fNoiseGateText.ForeColor = System.Drawing.Color.White;
            this.fNoiseGateText.Location = new System.Drawing.Point(255, 58);
            this.fNoiseGateText.Name = "fNoiseGateText";
            this.fNoiseGateText.Size = new System.Drawing.Size(52, 43);
            this.fNoiseGateText.TabIndex = 1;
            this.fNoiseGateText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fNoiseGateText.Click += new System.EventHandler(this.OpenNoiseGateClicked);
            // 
            // fStereoWideText
            // 
            this.fStereoWideText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fStereoWideText.ForeColor = System.Drawing.Color.White;
            this.fStereoWideText.Location = new System.Drawing.Point(331, 58);
            this.fStereoWideText.Name = "fStereoWideText";
            this.fStereoWideText.Size = new System.Drawing.Size(60, 43);
            this.fStereoWideText.TabIndex = 2;
            this.fStereoWideText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fStereoWideText.Click += new System.EventHandler(this.OpenStereoWideClicked);
            // 
            // fHpfPreText
            // 
            this.fHpfPreText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fHpfPreText.ForeColor = System.Drawing.Color.White;
            this.fHpfPreText.Location = new System.Drawing.Point(414, 58);
            this.fHpfPreText.Name = "fHpfPreText";
            this.fHpfPreText.Size = new System.Drawing.Size(51, 43);
            this.fHpfPreText.TabIndex = 4;
            this.fHpfPreText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fHpfPreText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fEqText
            // 
            this.fEqText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fEqText.ForeColor = System.Drawing.Color.White;
            this.fEqText.Location = new System.Drawing.Point(493, 138);
            this.fEqText.Name = "fEqText";
            this.fEqText.Size = new System.Drawing.Size(52, 43);
            this.fEqText.TabIndex = 6;
            this.fEqText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fEqText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fLorsarenPreText
            // 
            this.fLorsarenPreText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLorsarenPreText.ForeColor = System.Drawing.Color.White;
            this.fLorsarenPreText.Location = new System.Drawing.Point(493, 58);
            this.fLorsarenPreText.Name = "fLorsarenPreText";
            this.fLorsarenPreText.Size = new System.Drawing.Size(52, 43);
            this.fLorsarenPreText.TabIndex = 7;
            this.fLorsarenPreText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLorsarenPreText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fXoverText
            // 
            this.fXoverText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fXoverText.ForeColor = System.Drawing.Color.White;
            this.fXoverText.Location = new System.Drawing.Point(291, 138);
            this.fXoverText.Name = "fXoverText";
            this.fXoverText.Size = new System.Drawing.Size(134, 43);
            this.fXoverText.TabIndex = 8;
            this.fXoverText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fXoverText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fLowAgcText
            // 
            this.fLowAgcText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLowAgcText.ForeColor = System.Drawing.Color.White;
            this.fLowAgcText.Location = new System.Drawing.Point(333, 299);
            this.fLowAgcText.Name = "fLowAgcText";
            this.fLowAgcText.Size = new System.Drawing.Size(52, 43);
            this.fLowAgcText.TabIndex = 9;
            this.fLowAgcText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLowAgcText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fHighAgcText
            // 
            this.fHighAgcText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fHighAgcText.ForeColor = System.Drawing.Color.White;
            this.fHighAgcText.Location = new System.Drawing.Point(414, 218);
            this.fHighAgcText.Name = "fHighAgcText";
            this.fHighAgcText.Size = new System.Drawing.Size(52, 43);
            this.fHighAgcText.TabIndex = 10;
            this.fHighAgcText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fHighAgcText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fLimiterText
            // 
            this.fLimiterText.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLimiterText.ForeColor = System.Drawing.Color.White;
            this.fLimiterText.Location = new System.Drawing.Point(493, 213);
            this.fLimiterText.Name = "fLimiterText";
            this.fLimiterText.Size = new System.Drawing.Size(55, 134);
            this.fLimiterText.TabIndex = 12;
            this.fLimiterText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLimiterText.Click += new System.EventHandler(this.OpenLimiterClicked);
            // 
            // fAudioOutText
            // 
            this.fAudioOutText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fAudioOutText.ForeColor = System.Drawing.Color.White;
            this.fAudioOutText.Location = new System.Drawing.Point(572, 264);
            this.fAudioOutText.Name = "fAudioOutText";
            this.fAudioOutText.Size = new System.Drawing.Size(55, 29);
            this.fAudioOutText.TabIndex = 13;
            this.fAudioOutText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fAudioOutText.Visible = false;
            this.fAudioOutText.Click += new System.EventHandler(this.OpenMetersClicked);
            // 
            // fVirtualSubText
            // 
            this.fVirtualSubText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fVirtualSubText.ForeColor = System.Drawing.Color.White;
            this.fVirtualSubText.Location = new System.Drawing.Point(253, 216);
            this.fVirtualSubText.Name = "fVirtualSubText";
            this.fVirtualSubText.Size = new System.Drawing.Size(58, 45);
            this.fVirtualSubText.TabIndex = 14;
            this.fVirtualSubText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fVirtualSubText.Click += new System.EventHandler(this.OpenVirtualSubClicked);
            // 
            // fHpfPostText
            // 
            this.fHpfPostText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fHpfPostText.ForeColor = System.Drawing.Color.White;
            this.fHpfPostText.Location = new System.Drawing.Point(255, 298);
            this.fHpfPostText.Name = "fHpfPostText";
            this.fHpfPostText.Size = new System.Drawing.Size(51, 43);
            this.fHpfPostText.TabIndex = 15;
            this.fHpfPostText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fHpfPostText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fLorsarenPostText
            // 
            this.fLorsarenPostText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fLorsarenPostText.ForeColor = System.Drawing.Color.White;
            this.fLorsarenPostText.Location = new System.Drawing.Point(335, 218);
            this.fLorsarenPostText.Name = "fLorsarenPostText";
            this.fLorsarenPostText.Size = new System.Drawing.Size(52, 43);
            this.fLorsarenPostText.TabIndex = 16;
            this.fLorsarenPostText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.fLorsarenPostText.Click += new System.EventHandler(this.OpenParamsClicked);
            // 
            // fTopDashes
            // 
            this.fTopDashes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fTopDashes.ForeColor = System.Drawing.Color.White;
            this.fTopDashes.Location = new System.Drawing.Point(490, 241);
            this.fTopDashes.Margin = new System.Windows.Forms.Padding(0);
            this.fTopDashes.Name = "fTopDashes";
            this.fTopDashes.Size = new System.Drawing.Size(62, 16);
            this.fTopDashes.TabIndex = 17;
            this.fTopDashes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fBottomDashes
            // 
            this.fBottomDashes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fBottomDashes.ForeColor = System.Drawing.Color.White;
            this.fBottomDashes.Location = new System.Drawing.Point(490, 298);
            this.fBottomDashes.Margin = new System.Windows.Forms.Padding(0);
            this.fBottomDashes.Name = "fBottomDashes";
            this.fBottomDashes.Size = new System.Drawing.Size(62, 16);
            this.fBottomDashes.TabIndex = 18;
            this.fBottomDashes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fOutputTop
            // 
            this.fOutputTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fOutputTop.ForeColor = System.Drawing.Color.White;
            this.fOutputTop.Location = new System.Drawing.Point(569, 222);
            this.fOutputTop.Margin = new System.Windows.Forms.Padding(0);
            this.fOutputTop.Name = "fOutputTop";
            this.fOutputTop.Size = new System.Drawing.Size(62, 16);
            this.fOutputTop.TabIndex = 19;
            this.fOutputTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fOutputHigh
            // 
            this.fOutputHigh.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fOutputHigh.ForeColor = System.Drawing.Color.White;
            this.fOutputHigh.Location = new System.Drawing.Point(569, 238);
            this.fOutputHigh.Margin = new System.Windows.Forms.Padding(0);
            this.fOutputHigh.Name = "fOutputHigh";
            this.fOutputHigh.Size = new System.Drawing.Size(62, 16);
            this.fOutputHigh.TabIndex = 20;
            this.fOutputHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fOutputLow
            // 
            this.fOutputLow.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fOutputLow.ForeColor = System.Drawing.Color.White;
            this.fOutputLow.Location = new System.Drawing.Point(569, 319);
            this.fOutputLow.Margin = new System.Windows.Forms.Padding(0);
            this.fOutputLow.Name = "fOutputLow";
            this.fOutputLow.Size = new System.Drawing.Size(62, 16);
            this.fOutputLow.TabIndex = 22;
            this.fOutputLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fOutputBottom
            // 
            this.fOutputBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fOutputBottom.ForeColor = System.Drawing.Color.White;
            this.fOutputBottom.Location = new System.Drawing.Point(569, 303);
            this.fOutputBottom.Margin = new System.Windows.Forms.Padding(0);
            this.fOutputBottom.Name = "fOutputBottom";
            this.fOutputBottom.Size = new System.Drawing.Size(62, 16);
            this.fOutputBottom.TabIndex = 21;
            this.fOutputBottom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fHighAgcOutText
            // 
            this.fHighAgcOutText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fHighAgcOutText.ForeColor = System.Drawing.Color.White;
            this.fHighAgcOutText.Location = new System.Drawing.Point(493, 256);
            this.fHighAgcOutText.Name = "fHighAgcOutText";
            this.fHighAgcOutText.Size = new System.Drawing.Size(52, 43);
            this.fHighAgcOutText.TabIndex = 23;
            this.fHighAgcOutText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fSubText
            // 
            this.fSubText.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fSubText.ForeColor = System.Drawing.Color.White;
            this.fSubText.Location = new System.Drawing.Point(494, 319);
            this.fSubText.Name = "fSubText";
            this.fSubText.Size = new System.Drawing.Size(52, 27);
            this.fSubText.TabIndex = 24;
            this.fSubText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SignalFlowPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.fSubText);
            this.Controls.Add(this.fHighAgcOutText);
            this.Controls.Add(this.fOutputLow);
            this.Controls.Add(this.fOutputBottom);
            this.Controls.Add(this.fOutputHigh);
            this.Controls.Add(this.fOutputTop);
            this.Controls.Add(this.fBottomDashes);
            this.Controls.Add(this.fTopDashes);
            this.Controls.Add(this.fLorsarenPostText);
            this.Controls.Add(this.fHpfPostText);
            this.Controls.Add(this.fVirtualSubText);
            this.Controls.Add(this.fAudioOutText);
            this.Controls.Add(this.fHighAgcText);
            this.Controls.Add(this.fLowAgcText);
            this.Controls.Add(this.fXoverText);
            this.Controls.Add(this.fLorsarenPreText);
            this.Controls.Add(this.fEqText);
            this.Controls.Add(this.fHpfPreText);
            this.Controls.Add(this.fStereoWideText);
            this.Controls.Add(this.fNoiseGateText);
            this.Controls.Add(this.fAudioInText);
            this.Controls.Add(this.fLimiterText);
            this.DoubleBuffered = true;
            this.Name = "SignalFlowPanel";
            this.Size = new System.Drawing.Size(640, 400);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label fAudioInText;
        private System.Windows.Forms.Label fNoiseGateText;
        private System.Windows.Forms.Label fStereoWideText;
        private System.Windows.Forms.Label fHpfPreText;
        private System.Windows.Forms.Label fEqText;
        private System.Windows.Forms.Label fLorsarenPreText;
        private System.Windows.Forms.Label fXoverText;
        private System.Windows.Forms.Label fLowAgcText;
        private System.Windows.Forms.Label fHighAgcText;
        private System.Windows.Forms.Label fLimiterText;
        private System.Windows.Forms.Label fAudioOutText;
        private System.Windows.Forms.Label fVirtualSubText;
        private System.Windows.Forms.Label fHpfPostText;
        private System.Windows.Forms.Label fLorsarenPostText;
        private System.Windows.Forms.Label fTopDashes;
        private System.Windows.Forms.Label fBottomDashes;
        private System.Windows.Forms.Label fOutputTop;
        private System.Windows.Forms.Label fOutputHigh;
        private System.Windows.Forms.Label fOutputLow;
        private System.Windows.Forms.Label fOutputBottom;
        private System.Windows.Forms.Label fHighAgcOutText;
        private System.Windows.Forms.Label fSubText;
    }
}
