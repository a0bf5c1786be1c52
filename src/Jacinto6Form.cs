using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// Asks for the IP address and port of the Jacinto 6 board; OK or Cancel closes it.
    /// </summary>
    public partial class Jacinto6Form : Form
    {
        public Jacinto6Form()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
        }

        public string IpAddress
        {
            get { return fIpText.Text.Trim(); }
            set { fIpText.Text = value; }
        }

        /// <summary>
        /// Raw text of the box; the caller parses it.
        /// </summary>
        public string Port
        {
            get { return fPortText.Text.Trim(); }
            set { fPortText.Text = value; }
        }
    }
}
