using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    partial class MStarExportForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            SkinLayout.AddLabel(this, "OUTPUT FOLDER", 12, 12);
            this.fFolderText = SkinLayout.AddText(this, 12, 32, 330, 22, false);
            this.fFolderText.Name = "fFolderText";
            Button browse = SkinLayout.AddButton(this, "BROWSE", 350, 30, DialogResult.None);
            browse.Click += new System.EventHandler(this.OnBrowseClicked);
            SkinLayout.AddLabel(this, "MEMORY ADDRESS", 12, 66);
            this.fAddressText = SkinLayout.AddText(this, 12, 86, 160, 22, false);
            this.fAddressText.Name = "fAddressText";
            this.fExportButton = SkinLayout.AddButton(this, "EXPORT", 262, 128, DialogResult.None);
            this.fExportButton.Click += new System.EventHandler(this.OnExportClicked);
            this.CancelButton = SkinLayout.AddButton(this, "CANCEL", 350, 128, DialogResult.Cancel);
            this.AcceptButton = this.fExportButton;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(444, 168);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MStarExportForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Export to MStar";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox fFolderText;
        private TextBox fAddressText;
        private Button fExportButton;
    }
}
