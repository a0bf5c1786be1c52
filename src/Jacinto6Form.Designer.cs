using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    partial class Jacinto6Form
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
            SkinLayout.AddLabel(this, "IP ADDRESS", 12, 16);
            this.fIpText = SkinLayout.AddText(this, 110, 12, 150, 22, false);
            this.fIpText.Name = "fIpText";
            SkinLayout.AddLabel(this, "PORT", 12, 50);
            this.fPortText = SkinLayout.AddText(this, 110, 46, 80, 22, false);
            this.fPortText.Name = "fPortText";
            this.AcceptButton = SkinLayout.AddButton(this, "OK", 92, 84, DialogResult.OK);
            this.CancelButton = SkinLayout.AddButton(this, "CANCEL", 180, 84, DialogResult.Cancel);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(272, 122);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Jacinto6Form";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Jacinto 6";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox fIpText;
        private TextBox fPortText;
    }
}
