using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    partial class NotesForm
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
            SkinLayout.AddLabel(this, "GENERAL INFO", 12, 10);
            this.fGeneralText = SkinLayout.AddText(this, 12, 30, 596, 100, true);
            SkinLayout.AddLabel(this, "PRESET A", 12, 140);
            this.fPresetAText = SkinLayout.AddText(this, 12, 160, 292, 90, true);
            SkinLayout.AddLabel(this, "PRESET B", 316, 140);
            this.fPresetBText = SkinLayout.AddText(this, 316, 160, 292, 90, true);
            SkinLayout.AddLabel(this, "PRESET C", 12, 260);
            this.fPresetCText = SkinLayout.AddText(this, 12, 280, 292, 90, true);
            SkinLayout.AddLabel(this, "PRESET D", 316, 260);
            this.fPresetDText = SkinLayout.AddText(this, 316, 280, 292, 90, true);
            SkinLayout.AddLabel(this, "COMMENTS", 12, 380);
            this.fCommentsText = SkinLayout.AddText(this, 12, 400, 596, 100, true);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(620, 512);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "NotesForm";
            this.Text = "Notes";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox fGeneralText;
        private TextBox fPresetAText;
        private TextBox fPresetBText;
        private TextBox fPresetCText;
        private TextBox fPresetDText;
        private TextBox fCommentsText;
    }
}
