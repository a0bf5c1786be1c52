using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// Asked when the device's settings may differ from the tool's: Yes sends the tool's
    /// settings to the device, No takes the device's.
    /// </summary>
    public partial class DataSyncForm : Form
    {
        public DataSyncForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
        }
    }
}
