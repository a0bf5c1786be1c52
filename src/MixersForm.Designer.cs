using System.Drawing;
using System.Windows.Forms;
using WelraTia.Custom_Controls;

namespace WelraTia
{
    partial class MixersForm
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
            SkinLayout.AddLabel(this, "PRE MIXER (% OF EACH INPUT ROW IN EACH OUTPUT COLUMN)", 20, 10);
            this.fPreGrid = AddGrid(20, 32, 220);
            SkinLayout.AddLabel(this, "POST MIXER", 20, 264);
            this.fPostGrid = AddGrid(20, 286, 180);
            SkinLayout.AddLabel(this, "DELAYS", 20, 478);
            this.fDelayGrid = AddGrid(20, 500, 50);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(500, 566);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MixersForm";
            this.Text = "Mixers and Delays";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MixerGrid AddGrid(int x, int y, int height)
        {
            MixerGrid grid = new MixerGrid();
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.BorderStyle = BorderStyle.None;
            grid.ScrollBars = ScrollBars.None;
            grid.Location = new Point(x, y);
            grid.Size = new Size(460, height);
            grid.CellValueChanged += new DataGridViewCellEventHandler(this.OnCellChanged);
            this.Controls.Add(grid);
            return grid;
        }

        #endregion

        private MixerGrid fPreGrid;
        private MixerGrid fPostGrid;
        private MixerGrid fDelayGrid;
    }
}
