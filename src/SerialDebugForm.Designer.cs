using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    partial class SerialDebugForm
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
            this.fLogText = new RichTextBox();
            this.fLogText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fLogText.BackColor = Color.Black;
            this.fLogText.Font = new Font(FontFamily.GenericMonospace, 9F);
            this.fLogText.Location = new Point(12, 12);
            this.fLogText.Name = "fLogText";
            this.fLogText.ReadOnly = true;
            this.fLogText.Size = new Size(560, 340);
            this.fLogText.WordWrap = false;
            this.Controls.Add(this.fLogText);
            this.fClearButton = SkinLayout.AddButton(this, "CLEAR", 12, 362, DialogResult.None);
            this.fClearButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.fClearButton.Click += new System.EventHandler(this.OnClearClicked);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(584, 400);
            this.Name = "SerialDebugForm";
            this.Text = "Serial Debug";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private RichTextBox fLogText;
        private Button fClearButton;
    }
}
