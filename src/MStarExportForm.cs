using System;
using System.Windows.Forms;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// Asks for the output folder and the memory address of an MStar export, then runs it.
    /// </summary>
    public partial class MStarExportForm : Form
    {
        public MStarExportForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
            fFolderText.Text = Environment.CurrentDirectory;
        }

        private void OnBrowseClicked(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = fFolderText.Text;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    fFolderText.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// The window closes when the export ran; a declined overwrite leaves it open.
        /// </summary>
        private void OnExportClicked(object sender, EventArgs e)
        {
            if (fFolderText.Text.Trim().Length == 0)
            {
                return;
            }
            if (GlobalState.Instance.ExportToMStar(fFolderText.Text.Trim(), fAddressText.Text.Trim()) == 0)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
