using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Skinned slider with a readout box (TextVal) above the track and its name (LabelText) below
    /// it; the vertical one leaves 25 px free under the name, where the windows put captions and
    /// buttons. The owner writes TextVal from its SliderValueChanged handler. Values move in whole
    /// steps and a double-click returns the slider to DefaultVal.
    /// </summary>
    public class VertSliderReadout : CustomSlider
    {
        private string fLabelText = "";
        private string fTextVal = "";

        public VertSliderReadout()
        {
            fWholeSteps = true;
        }

        public float DefaultVal { get; set; }

        public string LabelText
        {
            get { return fLabelText; }
            set { fLabelText = value ?? ""; Invalidate(); }
        }

        public string TextVal
        {
            get { return fTextVal; }
            set { fTextVal = value ?? ""; Invalidate(); }
        }

        /// <summary>
        /// The same event as ValueChanged, under the name the windows use for readout sliders.
        /// </summary>
        public event ValueChanged SliderValueChanged
        {
            add { ValueChanged += value; }
            remove { ValueChanged -= value; }
        }

        private Font TextFont
        {
            get { return SkinManager.Instance.SkinFonts.LabelFont ?? Font; }
        }

        private Rectangle ReadoutRect
        {
            get { return new Rectangle(2, 0, Width - 4, TextFont.Height + 2); }
        }

        /// <summary>
        /// A name too wide for the slider wraps onto a second line above the first.
        /// </summary>
        private Rectangle LabelRect
        {
            get
            {
                int h = TextFont.Height * (TextRenderer.MeasureText(fLabelText, TextFont).Width > Width ? 2 : 1);
                return new Rectangle(0, Height - h - (IsVertical ? 25 : 0), Width, h);
            }
        }

        protected override Rectangle TrackRect
        {
            get { return Rectangle.FromLTRB(0, ReadoutRect.Bottom + 2, Width, LabelRect.Top - 2); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            SkinManager.SkinFontDefinition skin = SkinManager.Instance.SkinFonts;
            using (StringFormat format = new StringFormat())
            using (Brush label = new SolidBrush(Enabled ? skin.LabelFontColor : skin.LabelDisabledColor))
            using (Brush box = new SolidBrush(skin.EqPadInfoBgColor))
            using (Brush text = new SolidBrush(skin.EqPadInfoFgColor))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Far;
                e.Graphics.DrawString(fLabelText, TextFont, label, LabelRect, format);
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.FillRectangle(box, ReadoutRect);
                e.Graphics.DrawString(fTextVal, TextFont, text, ReadoutRect, format);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button == MouseButtons.Left)
            {
                CurValue = DefaultVal;
            }
        }
    }
}
