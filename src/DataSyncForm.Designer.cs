using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    partial class DataSyncForm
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
            Label prompt = SkinLayout.AddLabel(this, "The device's settings may differ from this tool's.\n" +
                                                     "Send this tool's settings to the device, or take the device's settings?", 12, 12);
            prompt.MaximumSize = new Size(396, 0);
            this.AcceptButton = SkinLayout.AddButton(this, "SEND TO DEVICE", 12, 72, DialogResult.Yes);
            SkinLayout.AddButton(this, "TAKE FROM DEVICE", 200, 72, DialogResult.No);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(420, 124);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DataSyncForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Unsynced Data";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
