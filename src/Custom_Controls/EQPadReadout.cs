using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// X/Y pad for one EQ band. The ball's left-right place is the frequency index (CurValX,
    /// MinValX..MaxValX); its height is the gain index (CurValY), with MaxValY at the top,
    /// MidValY on the centre line and MinValY at the bottom. The mouse wheel or Page Up/Down
    /// change the Q index (CurValQ), and the arrow keys move the ball one step. All three are
    /// whole indices. Three readout lines under the pad show TextVal1..3, which the owner writes
    /// from its handlers. A disabled (bypassed) pad shows the bypass ball, a focused one the focus
    /// ball.
    /// </summary>
    public class EQPadReadout : UserControl
    {
        private float fCurValX, fCurValY, fCurValQ;
        /// <summary>
        /// One bit for X, Y and Q: set once that value has reached a handler (see CustomSlider).
        /// </summary>
        private int fNotified = 0;
        private string fTextVal1 = "", fTextVal2 = "", fTextVal3 = "";
        private Image fPadBg, fBall, fBallBypass, fBallFocus;

        public event ValueChanged PadValueXChanged;
        public event ValueChanged PadValueYChanged;
        public event ValueChanged QValueChanged;

        public EQPadReadout()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
            MaxValX = 100;
            MaxValY = 100;
            MidValY = 50;
        }

        public float MinValX { get; set; }
        public float MaxValX { get; set; }
        public float MinValY { get; set; }
        public float MaxValY { get; set; }
        public float MidValY { get; set; }
        public float DefaultX { get; set; }
        public float DefaultY { get; set; }
        public int DefaultQ { get; set; }

        public float CurValX
        {
            get { return fCurValX; }
            set { Change(ref fCurValX, value, MinValX, MaxValX, 1, PadValueXChanged); }
        }

        public float CurValY
        {
            get { return fCurValY; }
            set { Change(ref fCurValY, value, MinValY, MaxValY, 2, PadValueYChanged); }
        }

        /// <summary>
        /// Runs over the rows of the Q table.
        /// </summary>
        public int CurValQ
        {
            get { return (int)fCurValQ; }
            set { Change(ref fCurValQ, value, 0, DpsCoeffTables.QArray.Length - 1, 4, QValueChanged); }
        }

        public string TextVal1
        {
            get { return fTextVal1; }
            set { fTextVal1 = value ?? ""; Invalidate(); }
        }

        public string TextVal2
        {
            get { return fTextVal2; }
            set { fTextVal2 = value ?? ""; Invalidate(); }
        }

        public string TextVal3
        {
            get { return fTextVal3; }
            set { fTextVal3 = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// Stores the rounded, clamped value and raises the handler on a change, or on the first
        /// value after a handler is attached, like CustomSlider.CurValue.
        /// </summary>
        private void Change(ref float field, float value, float min, float max, int bit, ValueChanged handler)
        {
            value = Math.Max(min, Math.Min(max, (float)Math.Round(value)));
            if (value == field && (fNotified & bit) != 0)
            {
                return;
            }
            field = value;
            Invalidate();
            if (handler != null)
            {
                fNotified |= bit;
                handler(this, EventArgs.Empty);
            }
        }

        private Font TextFont
        {
            get { return SkinManager.Instance.SkinFonts.LabelFont ?? Font; }
        }

        /// <summary>
        /// The readout lines are 18 px apart, beside the window's Fc, G and Q captions.
        /// </summary>
        private Rectangle InfoRect
        {
            get { return new Rectangle(0, Height - 64, Width, 58); }
        }

        private Size BallSize
        {
            get { return fBall != null ? fBall.Size : new Size(14, 14); }
        }

        /// <summary>
        /// The rectangle the ball's centre moves in: the pad less half a ball on each side.
        /// </summary>
        private RectangleF TravelRect
        {
            get
            {
                RectangleF r = new RectangleF(0, 0, Width, InfoRect.Top);
                r.Inflate(-BallSize.Width / 2f, -BallSize.Height / 2f);
                return r;
            }
        }

        private static float Frac(float value, float lo, float hi)
        {
            return hi > lo ? (value - lo) / (hi - lo) : 0;
        }

        private PointF BallCentre
        {
            get
            {
                RectangleF r = TravelRect;
                // t runs from -1 (MinValY, bottom) through 0 (MidValY, centre) to 1 (MaxValY, top).
                float t = fCurValY >= MidValY ? Frac(fCurValY, MidValY, MaxValY) : Frac(fCurValY, MinValY, MidValY) - 1;
                return new PointF(r.Left + Frac(fCurValX, MinValX, MaxValX) * r.Width, r.Top + r.Height / 2 * (1 - t));
            }
        }

        /// <summary>
        /// Moves the ball's centre to the point (held inside the pad): X first, then Y.
        /// </summary>
        private void MoveBallTo(Point p)
        {
            RectangleF r = TravelRect;
            float x = Math.Max(0, Math.Min(1, (p.X - r.Left) / Math.Max(1, r.Width)));
            float t = Math.Max(-1, Math.Min(1, 1 - (p.Y - r.Top) / Math.Max(1, r.Height / 2)));
            CurValX = MinValX + x * (MaxValX - MinValX);
            CurValY = t >= 0 ? MidValY + t * (MaxValY - MidValY) : MidValY + t * (MidValY - MinValY);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (DesignUtils.IsInRuntimeMode(this))
            {
                // A missing image leaves the pad unfilled and the ball drawn as a dot.
                try
                {
                    fPadBg = SkinManager.Instance.EqPadBg;
                    fBall = SkinManager.Instance.EqPadBall;
                    fBallBypass = SkinManager.Instance.EqPadBallBypass;
                    fBallFocus = SkinManager.Instance.EqPadBallFocus;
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
            Rectangle info = InfoRect;
            Rectangle pad = new Rectangle(0, 0, Width, info.Top);
            if (fPadBg != null)
            {
                e.Graphics.DrawImage(fPadBg, pad);
            }
            PointF c = BallCentre;
            Size s = BallSize;
            RectangleF ball = new RectangleF(c.X - s.Width / 2f, c.Y - s.Height / 2f, s.Width, s.Height);
            Image img = !Enabled ? fBallBypass : Focused ? fBallFocus : fBall;
            using (Pen line = new Pen(skin.EqPadDotColor))
            using (Brush dot = new SolidBrush(skin.EqPadDotColor))
            using (Brush box = new SolidBrush(skin.EqPadInfoBgColor))
            using (Brush text = new SolidBrush(Enabled ? skin.EqPadInfoFgColor : skin.LabelDisabledColor))
            using (StringFormat format = new StringFormat())
            {
                // The outline and the dashed centre (MidValY) line keep the pad readable on a
                // plain background image.
                e.Graphics.DrawRectangle(line, 0, 0, Width - 1, info.Top - 1);
                line.DashStyle = DashStyle.Dot;
                float mid = TravelRect.Top + TravelRect.Height / 2;
                e.Graphics.DrawLine(line, 0, mid, Width, mid);
                if (img != null)
                {
                    e.Graphics.DrawImage(img, ball);
                }
                else
                {
                    e.Graphics.FillEllipse(dot, ball);
                }
                e.Graphics.FillRectangle(box, info);
                format.Alignment = StringAlignment.Center;
                e.Graphics.DrawString(fTextVal1, TextFont, text, new RectangleF(0, info.Top + 2, Width, 18), format);
                e.Graphics.DrawString(fTextVal2, TextFont, text, new RectangleF(0, info.Top + 20, Width, 18), format);
                e.Graphics.DrawString(fTextVal3, TextFont, text, new RectangleF(0, info.Top + 38, Width, 18), format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Focus();
                MoveBallTo(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                MoveBallTo(e.Location);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            CurValQ += Math.Sign(e.Delta);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            switch (e.KeyData)
            {
                case Keys.Left: CurValX -= 1; break;
                case Keys.Right: CurValX += 1; break;
                case Keys.Up: CurValY += 1; break;
                case Keys.Down: CurValY -= 1; break;
                case Keys.PageUp: CurValQ += 1; break;
                case Keys.PageDown: CurValQ -= 1; break;
                default: return;
            }
            e.Handled = true;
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
