/*
 * Creates the skinned controls that designer code lays out. Each Add method builds one control and
 * styles it from fixed values or from SkinManager.Instance. It then places the control at the
 * given point, adds it to parent.Controls and returns it, so the caller can keep it in a field and
 * set more properties, such as an anchor. Where a skin font is null, the control keeps its own
 * default font. Event handlers are subscribed inside these methods, so they also fire for later
 * changes made from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WelraTia.Custom_Controls;

namespace WelraTia
{
    /// <summary>
    /// Builds the skinned controls that the smaller windows lay out in
    /// rows, so that their designer parts stay short.
    /// </summary>
    static class SkinLayout
    {
        public static VertSliderReadout AddSlider(Control parent, string label, float min, float max, int x, int y, ValueChanged handler)
        {
            VertSliderReadout slider = new VertSliderReadout();
            slider.BackColor = Color.Transparent;
            slider.LabelText = label;
            slider.MaxVal = max;
            slider.MinVal = min;
            // The readout starts blank; the owning form writes it, as UserControlsForm does in
            // OnParamsChanged.
            slider.TextVal = "";
            slider.Location = new Point(x, y);
            slider.Size = new Size(54, 212);
            // Subscribed after the range and text are set, so the handler only hears changes made
            // from here on.
            slider.SliderValueChanged += handler;
            parent.Controls.Add(slider);
            return slider;
        }

        /// <summary>
        /// AutoSize makes the label's width follow its text, so no size is given.
        /// </summary>
        public static CustomLabel AddLabel(Control parent, string text, int x, int y)
        {
            CustomLabel label = new CustomLabel();
            label.AutoSize = true;
            label.Text = text;
            label.Location = new Point(x, y);
            parent.Controls.Add(label);
            return label;
        }

        public static CheckBox AddCheck(Control parent, string text, int x, int y, EventHandler handler)
        {
            CheckBox check = new CheckBox();
            check.AutoSize = true;
            check.BackColor = Color.Transparent;
            check.ForeColor = SystemColors.ControlLightLight;
            // The check box uses this fixed font and a fixed system colour rather than the skin's
            // fonts.
            check.Font = new Font("Microsoft Sans Serif", 9.75F);
            check.TabStop = false;
            check.Text = text;
            check.UseVisualStyleBackColor = false;
            check.Location = new Point(x, y);
            // A later change of Checked made from code also raises this handler, not only a click.
            check.CheckedChanged += handler;
            parent.Controls.Add(check);
            return check;
        }

        public static CustomDropDown AddDropDown(Control parent, int x, int y, int width, string[] items, ValueChanged handler)
        {
            CustomDropDown drop = new CustomDropDown();
            drop.Location = new Point(x, y);
            // The menu items take the width the button has when they are added.
            drop.Size = new Size(width, 23);
            // Items are added in array order, so index i of items is menu index i, which callers
            // use as the stored value.
            foreach (string item in items)
            {
                drop.AddMenuItem(item);
            }
            drop.SelectionChanged += handler;
            parent.Controls.Add(drop);
            return drop;
        }

        public static TextBox AddText(Control parent, int x, int y, int width, int height, bool multiline)
        {
            TextBox text = new TextBox();
            SkinManager.SkinFontDefinition fonts = SkinManager.Instance.SkinFonts;
            text.Font = fonts.TextBoxFont ?? text.Font;
            text.BackColor = fonts.TextBoxBgColor;
            text.ForeColor = fonts.TextBoxFgColor;
            text.Multiline = multiline;
            text.ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None;
            text.Location = new Point(x, y);
            text.Size = new Size(width, height);
            parent.Controls.Add(text);
            return text;
        }

        /// <summary>
        /// A push button drawn with the skin's button image. It closes a modal form with result
        /// unless result is None.
        /// </summary>
        public static Button AddButton(Control parent, string text, int x, int y, DialogResult result)
        {
            Button button = new Button();
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.BackColor = Color.Transparent;
            button.BackgroundImage = SkinManager.Instance.PushBtnBg;
            button.BackgroundImageLayout = ImageLayout.Stretch;
            button.Font = SkinManager.Instance.SkinFonts.ButtonFont ?? button.Font;
            button.ForeColor = SkinManager.Instance.SkinFonts.ButtonFontColor;
            button.Text = text;
            button.DialogResult = result;
            button.Location = new Point(x, y);
            // Width is the measured text plus 16 pixels of padding, but never under 80: text
            // measuring 100 pixels gives 116, text measuring 40 gives 80. The height is fixed at
            // 26.
            button.Size = new Size(Math.Max(80, TextRenderer.MeasureText(text, button.Font).Width + 16), 26);
            parent.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Add outlines after the controls they surround, so that they are drawn behind them.
        /// </summary>
        public static void AddOutline(Control parent, int x, int y, int width, int height)
        {
            OutlinePanel outline = new OutlinePanel();
            outline.BackColor = Color.Transparent;
            outline.TabStop = false;
            outline.Location = new Point(x, y);
            outline.Size = new Size(width, height);
            parent.Controls.Add(outline);
        }

        /// <summary>
        /// Shows item idx without raising SelectionChanged; an index the menu lacks is ignored.
        /// </summary>
        public static void Select(CustomDropDown drop, int idx)
        {
            // Guards MenuItems[idx] against an out-of-range index: -1 or ItemCount() itself leaves
            // the previously shown item in place.
            if (idx >= 0 && idx < drop.ItemCount())
            {
                drop.SelectMenuItem(drop.MenuItems[idx].Text);
            }
        }
    }
}
