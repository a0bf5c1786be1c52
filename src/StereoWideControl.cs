using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    /// <summary>
    /// Stereo width display: the skin's width image is drawn centred over the background image,
    /// one tenth of the control wide at MinVal and full width at MaxVal, with CurVal in dB written
    /// under it. CurVal may be set from the meter thread.
    /// </summary>
    public class StereoWideControl : UserControl
    {
        private float fCurVal = 0;
        private Image fWidthImage;

        public StereoWideControl()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            MinVal = -12;
            MaxVal = 12;
        }

        public float MinVal { get; set; }
        public float MaxVal { get; set; }

        public float CurVal
        {
            get { return fCurVal; }
            set
            {
                fCurVal = value;
                if (IsHandleCreated)
                {
                    BeginInvoke((MethodInvoker)Invalidate);
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DesignUtils.IsInRuntimeMode(this))
            {
                // A missing image leaves the width drawn as a plain band.
                try
                {
                    BackgroundImageLayout = ImageLayout.Stretch;
                    BackgroundImage = SkinManager.Instance.StereoWidenBackground;
                    fWidthImage = SkinManager.Instance.StereoWidenControl;
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SkinManager.SkinFontDefinition skin = SkinManager.Instance.SkinFonts;
            Font font = skin.LabelFont ?? Font;
            float frac = MaxVal > MinVal ? Math.Max(0, Math.Min(1, (fCurVal - MinVal) / (MaxVal - MinVal))) : 0;
            float width = Width * (0.1f + 0.9f * frac);
            RectangleF band = new RectangleF((Width - width) / 2, 0, width, Height - font.Height - 4);
            using (Brush brush = new SolidBrush(skin.VisualizerColor))
            using (Brush text = new SolidBrush(skin.LabelFontColor))
            using (StringFormat format = new StringFormat())
            {
                if (fWidthImage != null)
                {
                    e.Graphics.DrawImage(fWidthImage, band);
                }
                else
                {
                    e.Graphics.FillRectangle(brush, band);
                }
                format.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(string.Format("{0:0.0} dB", fCurVal), font, text, new RectangleF(0, Height - font.Height - 2, Width, font.Height), format);
            }
        }
    }
}
