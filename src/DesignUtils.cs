using System.ComponentModel;
using System.Windows.Forms;

namespace WelraTia
{
    public static class DesignUtils
    {
        /// <summary>
        /// True while the control or one of its parents is hosted by the form designer.
        /// </summary>
        public static bool IsInDesignMode(Control control)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return true;
            }
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c.Site != null && c.Site.DesignMode)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsInRuntimeMode(Control control)
        {
            return !IsInDesignMode(control);
        }
    }
}
