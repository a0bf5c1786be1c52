using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Real-time analyzer display over the skin's visualizer background. While EnableVisualizer
    /// is set and the local driver is the target, it reads the driver's band levels (linear) ten
    /// times a second and draws one bar per band in the visualizer colour, on a -60..0 dB scale.
    /// </summary>
    public class RtaControl : UserControl
    {
        private Timer fTimer = new Timer();
        /// <summary>
        /// The driver is given no length, so this is far more bands than an analyzer shows.
        /// </summary>
        private float[] fBands = new float[512];
        private int fBandCount = 0;
        private bool fEnableVisualizer = false;

        public RtaControl()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            fTimer.Interval = 100;
            fTimer.Tick += OnTimerTick;
        }

        private static bool IsDriverTarget
        {
            get { return DevicesMgr.CurrentDeviceType == DevicesMgr.DeviceTypes.DeviceTypeDpsDriver; }
        }

        public bool EnableVisualizer
        {
            get { return fEnableVisualizer; }
            set
            {
                fEnableVisualizer = value;
                fTimer.Enabled = value;
                fBandCount = 0;
                if (IsDriverTarget)
                {
                    DPSDriverManager.DPSDriverLib_SetRtaEnabled(value);
                }
                Invalidate();
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            fBandCount = IsDriverTarget ? Math.Max(0, Math.Min(fBands.Length, DPSDriverManager.DPSDriverLib_GetRtaValues(fBands))) : 0;
            Invalidate();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DesignUtils.IsInRuntimeMode(this))
            {
                // Without the image the designer's background stays.
                try
                {
                    BackgroundImage = SkinManager.Instance.VisualizerBackground;
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!fEnableVisualizer || fBandCount == 0)
            {
                return;
            }
            float width = (float)Width / fBandCount;
            using (Brush bar = new SolidBrush(SkinManager.Instance.SkinFonts.VisualizerColor))
            {
                for (int i = 0; i < fBandCount; i++)
                {
                    float db = fBands[i] > 0 ? 20 * (float)Math.Log10(fBands[i]) : -60;
                    float frac = Math.Max(0, Math.Min(1, (db + 60) / 60));
                    e.Graphics.FillRectangle(bar, i * width + 1, Height * (1 - frac), Math.Max(1, width - 2), Height * frac);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
