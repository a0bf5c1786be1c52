using System;
using System.Windows.Forms;
using WelraTia.Custom_Controls;
using WelraTia.Properties;

namespace WelraTia
{
    /// <summary>
    /// The pre and post mixers (percent of each input in each output column) and the delays of
    /// the connected device. They live in the device only, so the grids are filled from it each
    /// time the window is shown or activated, and every edited cell is sent back at once.
    /// </summary>
    public partial class MixersForm : Form
    {
        // Set while the grids are filled from the device, so that filling sends nothing back.
        private bool fFilling;

        public MixersForm()
        {
            InitializeComponent();
            BackgroundImage = SkinManager.Instance.MainBackground;
            Icon = Resources.DPSWrench;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible)
            {
                RefreshFromDevice();
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            RefreshFromDevice();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        void RefreshFromDevice()
        {
            int columns, rows;
            fFilling = true;
            DevicesMgr.GetNumPreMixers(out columns, out rows);
            FillGrid(fPreGrid, columns, rows, DevicesMgr.GetPreMixerPercents);
            DevicesMgr.GetNumPostMixers(out columns, out rows);
            FillGrid(fPostGrid, columns, rows, DevicesMgr.GetPostMixerPercents);
            columns = DevicesMgr.GetNumDelays();
            FillGrid(fDelayGrid, columns, 1, i => new float[] { DevicesMgr.GetDelay(i) });
            fFilling = false;
        }

        /// <summary>
        /// Column c shows the values that column(c) returns, one per row.
        /// </summary>
        static void FillGrid(MixerGrid grid, int columns, int rows, Func<int, float[]> column)
        {
            grid.Columns.Clear();
            if (columns <= 0)
            {
                return;
            }
            grid.ColumnCount = columns;
            grid.RowCount = rows;
            for (int c = 0; c < columns; c++)
            {
                grid.Columns[c].HeaderText = (c + 1).ToString();
                grid.Columns[c].SortMode = DataGridViewColumnSortMode.NotSortable;
                float[] values = column(c);
                for (int r = 0; r < rows && r < values.Length; r++)
                {
                    grid[c, r].Value = values[r];
                }
            }
            // The cells share the room left by the headers, so that no scroll bar is needed.
            int width = (grid.Width - grid.RowHeadersWidth) / columns;
            int height = (grid.Height - grid.ColumnHeadersHeight) / Math.Max(rows, 1);
            foreach (DataGridViewColumn col in grid.Columns)
            {
                col.Width = width;
                col.DefaultCellStyle.BackColor = SkinManager.Instance.SkinFonts.TextBoxBgColor;
            }
            for (int r = 0; r < rows; r++)
            {
                grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
                grid.Rows[r].Height = Math.Max(height, grid.Rows[r].MinimumHeight);
            }
        }

        private void OnCellChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (fFilling || e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            MixerGrid grid = (MixerGrid)sender;
            // The device calls take at least eight values per column; unused ones stay 0.
            float[] values = new float[Math.Max(8, grid.RowCount)];
            for (int r = 0; r < grid.RowCount; r++)
            {
                float.TryParse(Convert.ToString(grid[e.ColumnIndex, r].Value), out values[r]);
            }

            if (grid == fPreGrid)
            {
                DevicesMgr.SetPreMixerPercents(e.ColumnIndex, values);
            }
            else if (grid == fPostGrid)
            {
                DevicesMgr.SetPostMixerPercents(e.ColumnIndex, values);
            }
            else
            {
                DevicesMgr.SetDelay(e.ColumnIndex, values[0]);
            }
        }
    }
}
