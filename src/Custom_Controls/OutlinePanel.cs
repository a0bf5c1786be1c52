using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    /// <summary>
    /// Transparent panel that only draws a thin outline in the skin's label colour; the windows
    /// place it behind a group of controls.
    /// </summary>
    public class OutlinePanel : UserControl
    {
        public OutlinePanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(SkinManager.Instance.SkinFonts.LabelFontColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
