using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Slider drawn with the skin's knob images over a track line. The knob's place is CurValue
    /// between MinVal (bottom, or left when not IsVertical) and MaxVal (top, or right). Pressing or
    /// dragging the left button moves the knob to the mouse and raises ValueChanged.
    /// </summary>
    public class CustomSlider : UserControl
    {
        private float fMinVal = 0;
        private float fMaxVal = 100;
        private float fCurValue = 0;
        private bool fIsVertical = true;
        private bool fNotified = false;
        private Image fKnob, fKnobBypass, fKnobFocus;

        /// <summary>
        /// The readout sliders move in whole steps, because their values are table indices.
        /// </summary>
        protected bool fWholeSteps = false;

        public event ValueChanged ValueChanged;

        public CustomSlider()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// Changing a limit pulls CurValue inside the range without raising ValueChanged.
        /// </summary>
        public float MinVal
        {
            get { return fMinVal; }
            set { fMinVal = value; fCurValue = Clamp(fCurValue); Invalidate(); }
        }

        public float MaxVal
        {
            get { return fMaxVal; }
            set { fMaxVal = value; fCurValue = Clamp(fCurValue); Invalidate(); }
        }

        /// <summary>
        /// The knob images are chosen when the control is created, so set this before.
        /// </summary>
        public bool IsVertical
        {
            get { return fIsVertical; }
            set { fIsVertical = value; Invalidate(); }
        }

        /// <summary>
        /// A value outside MinVal..MaxVal is clamped. A changed value raises ValueChanged; so does
        /// the first value set after a handler is attached, so that a readout bound to data shows
        /// its text at once. An unchanged value raises nothing after that, which also ends the
        /// round trip of a handler that writes the value back to the bound data.
        /// </summary>
        public float CurValue
        {
            get { return fCurValue; }
            set
            {
                value = Clamp(value);
                if (value == fCurValue && fNotified)
                {
                    return;
                }
                fCurValue = value;
                Invalidate();
                if (ValueChanged != null)
                {
                    fNotified = true;
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private float Clamp(float value)
        {
            if (fWholeSteps)
            {
                value = (float)Math.Round(value);
            }
            return Math.Max(fMinVal, Math.Min(fMaxVal, value));
        }

        /// <summary>
        /// The part of the control the knob travels in; the readout sliders keep room for texts.
        /// </summary>
        protected virtual Rectangle TrackRect
        {
            get { return ClientRectangle; }
        }

        /// <summary>
        /// The knob image's size, shrunk to fit across the track; a plain block without an image.
        /// </summary>
        private Size KnobSize(Rectangle track)
        {
            Size s = fKnob != null ? fKnob.Size : (fIsVertical ? new Size(track.Width * 2 / 3, 12) : new Size(12, track.Height * 2 / 3));
            if (fIsVertical && s.Width > track.Width)
            {
                s = new Size(track.Width, s.Height * track.Width / s.Width);
            }
            else if (!fIsVertical && s.Height > track.Height)
            {
                s = new Size(s.Width * track.Height / s.Height, track.Height);
            }
            return s;
        }

        private Rectangle KnobRect(Rectangle track, Size knob)
        {
            float frac = fMaxVal > fMinVal ? (fCurValue - fMinVal) / (fMaxVal - fMinVal) : 0;
            if (fIsVertical)
            {
                return new Rectangle(track.Left + (track.Width - knob.Width) / 2, track.Bottom - knob.Height - (int)(frac * (track.Height - knob.Height)), knob.Width, knob.Height);
            }
            return new Rectangle(track.Left + (int)(frac * (track.Width - knob.Width)), track.Top + (track.Height - knob.Height) / 2, knob.Width, knob.Height);
        }

        /// <summary>
        /// The value that puts the knob's centre under the point; points past the ends of the
        /// track give MinVal or MaxVal.
        /// </summary>
        protected float ValueAt(Point p)
        {
            Rectangle r = TrackRect;
            Size k = KnobSize(r);
            float frac = fIsVertical ? (r.Bottom - k.Height / 2f - p.Y) / Math.Max(1, r.Height - k.Height)
                                     : (p.X - r.Left - k.Width / 2f) / Math.Max(1, r.Width - k.Width);
            return fMinVal + Math.Max(0, Math.Min(1, frac)) * (fMaxVal - fMinVal);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DesignUtils.IsInRuntimeMode(this))
            {
                // A missing image leaves the knob drawn as a plain block.
                try
                {
                    fKnob = fIsVertical ? SkinManager.Instance.VertSliderKnob : SkinManager.Instance.HorizSliderKnob;
                    fKnobBypass = fIsVertical ? SkinManager.Instance.VertSliderKnobBypass : SkinManager.Instance.HorizSliderKnobBypass;
                    fKnobFocus = fIsVertical ? SkinManager.Instance.VertSliderKnobFocus : SkinManager.Instance.HorizSliderKnobFocus;
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = TrackRect;
            Size k = KnobSize(r);
            SkinManager.SkinFontDefinition skin = SkinManager.Instance.SkinFonts;
            Color color = Enabled ? skin.LabelFontColor : skin.LabelDisabledColor;
            using (Pen pen = new Pen(color, 2))
            {
                if (fIsVertical)
                {
                    e.Graphics.DrawLine(pen, r.Left + r.Width / 2, r.Top + k.Height / 2, r.Left + r.Width / 2, r.Bottom - k.Height / 2);
                }
                else
                {
                    e.Graphics.DrawLine(pen, r.Left + k.Width / 2, r.Top + r.Height / 2, r.Right - k.Width / 2, r.Top + r.Height / 2);
                }
            }
            // A disabled slider is bypassed; the focus image marks the slider last touched.
            Image img = !Enabled ? fKnobBypass : Focused ? fKnobFocus : fKnob;
            Rectangle kr = KnobRect(r, k);
            if (img != null)
            {
                e.Graphics.DrawImage(img, kr);
            }
            else
            {
                using (Brush b = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(b, kr);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Focus();
                CurValue = ValueAt(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                CurValue = ValueAt(e.Location);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }
    }
}
