using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Level meters in dB (-60 empty, 0 full) under a title: left and right, plus a subwoofer bar
    /// when ShowSubwoofer is set. The on/off switch below (shown when ShowSwitch is set) holds
    /// MetersEnabled; a click on it raises OnOffClicked after the switch has changed. Levels set
    /// before the panel exists (the designer's 0 dB) are ignored, so the bars start empty.
    /// </summary>
    public class LevelsPanel : UserControl
    {
        public OnOffSwitch fOnOffSwitch = new OnOffSwitch();
        private CustomLabel fLabel = new CustomLabel();
        private MeterControl fLeftMeter = new MeterControl();
        private MeterControl fRightMeter = new MeterControl();
        private MeterControl fSubMeter = new MeterControl();
        private bool fShowSubwoofer = false;
        private bool fShowSwitch = true;

        public event EventHandler<EventArgs> OnOffClicked;

        public LevelsPanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            fLabel.AutoSize = false;
            fLabel.TextAlign = ContentAlignment.MiddleCenter;
            fOnOffSwitch.Click += delegate (object sender, EventArgs e)
            {
                if (OnOffClicked != null)
                {
                    OnOffClicked(this, e);
                }
            };
            foreach (MeterControl meter in new MeterControl[] { fLeftMeter, fRightMeter, fSubMeter })
            {
                meter.MinVal = -60;
                meter.MaxVal = 0;
                meter.CurVal = -60;
                meter.TabStop = false;
            }
            fSubMeter.Visible = false;
            Controls.AddRange(new Control[] { fLabel, fLeftMeter, fRightMeter, fSubMeter, fOnOffSwitch });
        }

        public string LabelText
        {
            get { return fLabel.Text; }
            set { fLabel.Text = value; }
        }

        public bool MetersEnabled
        {
            get { return fOnOffSwitch.Checked; }
            set { fOnOffSwitch.Checked = value; }
        }

        public bool ShowSwitch
        {
            get { return fShowSwitch; }
            set { fShowSwitch = value; fOnOffSwitch.Visible = value; }
        }

        public bool ShowSubwoofer
        {
            get { return fShowSubwoofer; }
            set { fShowSubwoofer = value; fSubMeter.Visible = value; PerformLayout(); }
        }

        public float CurLeftVal
        {
            get { return fLeftMeter.CurVal; }
            set
            {
                if (IsHandleCreated)
                {
                    fLeftMeter.CurVal = value;
                }
            }
        }

        public float CurRightVal
        {
            get { return fRightMeter.CurVal; }
            set
            {
                if (IsHandleCreated)
                {
                    fRightMeter.CurVal = value;
                }
            }
        }

        public float CurSubwooferVal
        {
            get { return fSubMeter.CurVal; }
            set
            {
                if (IsHandleCreated)
                {
                    fSubMeter.CurVal = value;
                }
            }
        }

        /// <summary>
        /// Title on top, switch at the bottom, the 22 px bars centred between; the bars keep the
        /// same height with the switch hidden, so two panels side by side line up.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            fLabel.SetBounds(0, 8, Width, 22);
            fOnOffSwitch.SetBounds(Width / 2 - 30, Height - 38, 60, 30);
            int count = fShowSubwoofer ? 3 : 2;
            int x = (Width - count * 22 - (count - 1) * 14) / 2;
            int top = 38;
            int height = Height - 46 - top;
            fLeftMeter.SetBounds(x, top, 22, height);
            fRightMeter.SetBounds(x + 36, top, 22, height);
            fSubMeter.SetBounds(x + 72, top, 22, height);
        }
    }
}
