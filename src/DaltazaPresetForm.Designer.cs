using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
    partial class DaltazaPresetForm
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
            // Presets 1 to 10 in the left column, 11 to 20 in the right one.
            this.fNameTexts = new TextBox[GlobalState.kNumDaltazaPresets];
            for (int i = 0; i < GlobalState.kNumDaltazaPresets; i++)
            {
                int x = 12 + (i / 10) * 300;
                int y = 12 + (i % 10) * 32;
                SkinLayout.AddLabel(this, (i + 1).ToString(), x, y + 4);
                this.fNameTexts[i] = SkinLayout.AddText(this, x + 28, y, 160, 22, false);
                this.fNameTexts[i].Name = "fName" + i;
                this.fNameTexts[i].Tag = i;
                this.fNameTexts[i].TextChanged += new System.EventHandler(this.OnNameChanged);
                Button store = SkinLayout.AddButton(this, "STORE", x + 196, y - 2, DialogResult.None);
                store.Name = "fStore" + i;
                store.Tag = i;
                store.Click += new System.EventHandler(this.OnStoreClicked);
            }
            this.fSaveButton = SkinLayout.AddButton(this, "SAVE INDICES", 12, 340, DialogResult.None);
            this.fSaveButton.Click += new System.EventHandler(this.OnSaveClicked);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(600, 380);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "DaltazaPresetForm";
            this.Text = "Daltaza Preset Manager";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox[] fNameTexts;
        private Button fSaveButton;
    }
}
