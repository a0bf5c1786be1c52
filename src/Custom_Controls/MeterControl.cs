using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Vertical level bar in an outline, filled from the bottom in the skin's visualizer colour:
    /// empty at MinVal, full at MaxVal. CurVal may be set from the meter thread. With the
    /// MeterSmoothing setting on, a meter on screen takes up only part of each new value, so the
    /// bar glides; values set before it is shown are taken as they are.
    /// </summary>
    public class MeterControl : UserControl
    {
        private float fCurVal = 0;

        public MeterControl()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            MaxVal = 1;
        }

        public float MinVal { get; set; }
        public float MaxVal { get; set; }

        public float CurVal
        {
            get { return fCurVal; }
            set
            {
                fCurVal = Properties.Settings.Default.MeterSmoothing && IsHandleCreated ? fCurVal + (value - fCurVal) * 0.3f : value;
                if (IsHandleCreated)
                {
                    BeginInvoke((MethodInvoker)Invalidate);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SkinManager.SkinFontDefinition skin = SkinManager.Instance.SkinFonts;
            float frac = MaxVal > MinVal ? Math.Max(0, Math.Min(1, (fCurVal - MinVal) / (MaxVal - MinVal))) : 0;
            int h = (int)(frac * (Height - 2));
            using (Brush bar = new SolidBrush(skin.VisualizerColor))
            using (Pen outline = new Pen(skin.LabelDisabledColor))
            {
                e.Graphics.FillRectangle(bar, 1, Height - 1 - h, Width - 2, h);
                e.Graphics.DrawRectangle(outline, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
