/*
 * Draws skinned drop-down menu items: a flat background chosen by item state, then text vertically
 * centred near the left edge. The brushes and font are static, built from the skin when the class
 * is first used, so a later skin change does not reach them. The per-item BackColor and ForeColor
 * are still reassigned on every paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    class CustomStripRenderer : ToolStripProfessionalRenderer
    {
        static SolidBrush fFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownFgColor);
        static SolidBrush fBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownBgColor);
        static SolidBrush fSelFgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedFgColor);
        static SolidBrush fSelBgBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownSelectedBgColor);
        static SolidBrush fHiliteBrush = new SolidBrush(SkinManager.Instance.SkinFonts.DropDownHiliteColor);
        static Font fTextFont = SkinManager.Instance.SkinFonts.DropDownFont;

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderMenuItemBackground(e);
            ToolStripMenuItem menuItem = (e.Item as ToolStripMenuItem);
            Rectangle rc = new Rectangle(Point.Empty, menuItem.Size);
            SolidBrush brush;
            // Checked wins over hover, so a checked item keeps the selected background even under
            // the pointer.
            if (menuItem.Checked)
            {
                brush = fSelBgBrush;
                menuItem.BackColor = SkinManager.Instance.SkinFonts.DropDownSelectedBgColor;
            }
            else if (menuItem.Selected)
            {
                brush = fHiliteBrush;
                menuItem.BackColor = SkinManager.Instance.SkinFonts.DropDownHiliteColor;
            }
            else
            {
                brush = fBgBrush;
                menuItem.BackColor = SkinManager.Instance.SkinFonts.DropDownBgColor;
            }
            e.Graphics.FillRectangle(brush, rc);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            ToolStripMenuItem menuItem = (e.Item as ToolStripMenuItem);
            Rectangle rc = new Rectangle(Point.Empty, menuItem.Size);
            SolidBrush brush;
            // Checked and hovered items share the selected text colour, while the background keeps
            // them apart.
            if (menuItem.Checked || menuItem.Selected)
            {
                brush = fSelFgBrush;
                menuItem.ForeColor = SkinManager.Instance.SkinFonts.DropDownSelectedFgColor;
            }
            else
            {
                brush = fFgBrush;
                menuItem.ForeColor = SkinManager.Instance.SkinFonts.DropDownFgColor;
            }
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            SizeF sz = e.Graphics.MeasureString(menuItem.Text, fTextFont, 200, sf);
            // Text starts 4 pixels in, and y centres the measured height: a 22-pixel item with
            // 14-pixel text draws at y = 4. The StringFormat only affects measuring, since
            // DrawString is called without it.
            e.Graphics.DrawString(menuItem.Text, fTextFont, brush, rc.X + 4, (rc.Height - sz.Height) / 2 + rc.Y);
        }
    }
}
