/*
 * Label that takes the skin's label font and colour and a transparent background once, at
 * construction.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WelraTia.Custom_Controls
{
    public class CustomLabel : Label
    {
        public CustomLabel()
        {
            Font = SkinManager.Instance.SkinFonts.LabelFont;
            BackColor = Color.Transparent;
            ForeColor = SkinManager.Instance.SkinFonts.LabelFontColor;
        }
    }
}
