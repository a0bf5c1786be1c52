/*
 * Keeps every row and column of a grid the same size, derived from the control's size, and paints
 * the parent's background behind transparent cells. Adding a column or rows reruns the sizing.
 * Each background paint copies the parent's image from under the grid, or outlines the grid in the
 * parent's color, then sets the cell styles transparent again. A cell being edited gets a light
 * blue background.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Drawing;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace WelraTia.Custom_Controls
{
	public class MixerGrid : DataGridView
	{
		private IContainer components;

		public MixerGrid() : base()
		{
			this.InitializeComponent();

			AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			AllowUserToResizeColumns = false;
			AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			AllowUserToResizeRows = false;
			DefaultCellStyle.ForeColor = Color.White;
		}

		protected void AdjustCellSizes()
		{
			// Returns early when there are no columns or rows, which also keeps the divisions
			// below from dividing by zero.
			if (ColumnCount == 0 || RowCount == 0)
			{
				return;
			}

			// Integer division leaves the remainder unused, e.g. a width of 302 over 4 columns
			// gives 75 each and 2 spare pixels.
			int colWidth = Width / ColumnCount;
			if (ColumnCount == 1)
			{
				colWidth -= 1;
			}
			int rowHeight = Height / RowCount;

			// The template height applies to rows created afterwards; existing rows are set below.
			RowTemplate.Height = rowHeight;
			foreach (DataGridViewRow row in this.Rows)
			{
				row.Height = rowHeight;
			}

			foreach (DataGridViewColumn col in this.Columns)
			{
				col.Width = colWidth;
				col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
				col.DefaultCellStyle.ForeColor = Color.White;
			}
		}

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void PaintBackground(Graphics graphics, Rectangle clipBounds, Rectangle gridBounds)
		{
			base.PaintBackground(graphics, clipBounds, gridBounds);

			// This is the grid's area in the parent's coordinates and is the source region.
			// gridRect is the same size placed at the grid's own origin.
			Rectangle parentRect = new Rectangle(this.Location.X, this.Location.Y, Width, Height);
			Rectangle gridRect = new Rectangle(0, 0, parentRect.Width, parentRect.Height);
			if (this.Parent.BackgroundImage != null)
			{
				using (Bitmap b = new Bitmap(Parent.ClientRectangle.Width, Parent.ClientRectangle.Height))
				using (Graphics gBack = Graphics.FromImage(b))
				{
					// The parent's image is scaled to the parent's client area in an offscreen
					// bitmap, so the part under the grid can be copied from it.
					gBack.DrawImage(Parent.BackgroundImage, Parent.ClientRectangle);
					graphics.DrawImage(b, gridRect, parentRect, GraphicsUnit.Pixel);
				}
			}
			else
			{
				using (Pen p = new Pen(Parent.BackColor))
				{
					graphics.DrawRectangle(p, gridRect);
				}
			}
			SetCellsTransparent();
		}

		public void SetCellsTransparent()
		{
			EnableHeadersVisualStyles = false;
			ColumnHeadersDefaultCellStyle.BackColor = Color.Transparent;
			RowHeadersDefaultCellStyle.BackColor = Color.Transparent;
			DefaultCellStyle.BackColor = Color.Transparent;
		}

		protected override void OnEditingControlShowing(System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			base.OnEditingControlShowing(e);
			e.CellStyle.BackColor = Color.LightBlue;
		}

		protected override void OnColumnAdded(System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			base.OnColumnAdded(e);
			AdjustCellSizes();
		}

		protected override void OnRowsAdded(System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			base.OnRowsAdded(e);
			AdjustCellSizes();
		}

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
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
