using System.Drawing;
using System.Windows.Forms;

namespace WelraTia
{
	/// <summary>
	/// Check box that paints only one of three images, or a light blue fill in the designer, with
	/// no box glyph or text of its own.
	/// </summary>
	public class ImageCheckbox : CheckBox
	{
		private bool fMouseDown = false;
		private Image fCheckedImage = null;
		private Image fUncheckedImage = null;
		private Image fClickedImage = null;

		public ImageCheckbox()
		{
			// this reduces flickering when you update the images
			this.DoubleBuffered = true;
		}

		/// <summary>
		/// Write-only. A null checked or unchecked image leaves that state showing only the parent
		/// background.
		/// </summary>
		public Image CheckedImage
		{
			set 
			{
				fCheckedImage = value;
			}
		}

		public Image UncheckedImage
		{
			set
			{
				fUncheckedImage = value; 
			}
		}

		public Image ClickedImage
		{
			set
			{
				fClickedImage = value;
			}
		} 

		#region Operation Overrides

		protected override void OnPaint(PaintEventArgs e)
		{
			// this fixes an issue with transparent images over a transparent colored background
			// (specifically when you turn off the accent you get a yellow line behind the checkboxes, this fixes it)
			CheckBoxRenderer.DrawParentBackground(e.Graphics, DisplayRectangle, this);

			// this allows for text in the designer without the images
			if(DesignUtils.IsInDesignMode(this))
			{
				e.Graphics.FillRectangle(new SolidBrush(Color.LightBlue), DisplayRectangle);
				return;
			}

			Rectangle pRect;
			// While the mouse is held the clicked image wins over the checked state; with none
			// set, the checked or unchecked image is drawn.
			if(fMouseDown == true && fClickedImage != null)
			{
				if(BackgroundImageLayout == ImageLayout.Stretch)
				{
					pRect = DisplayRectangle;
				}
				else 
				{
					// Any layout but Stretch centres the image at its own size: a 16 px image in a
					// 40 px control starts at 20 - 8 = 12.
					pRect = new Rectangle(Width/2-fClickedImage.Width/2, Height/2-fClickedImage.Height/2, fClickedImage.Width, fClickedImage.Height);
				}
				e.Graphics.DrawImage(fClickedImage, pRect);
				return;
			}

			if(Checked == true)
			{
				if(fCheckedImage != null)
				{
					if(BackgroundImageLayout == ImageLayout.Stretch)
					{
						pRect = DisplayRectangle;
					}
					else 
					{
						pRect = new Rectangle(Width/2-fCheckedImage.Width/2, Height/2-fCheckedImage.Height/2, fCheckedImage.Width, fCheckedImage.Height);
					}
					e.Graphics.DrawImage(fCheckedImage, pRect);
					return;
				}
			}
			else if(fUncheckedImage != null)
			{
				if(BackgroundImageLayout == ImageLayout.Stretch)
				{
					pRect = DisplayRectangle;
				}
				else 
				{
					pRect = new Rectangle(Width/2-fUncheckedImage.Width/2, Height/2-fUncheckedImage.Height/2, fUncheckedImage.Width, fUncheckedImage.Height);
				}
				e.Graphics.DrawImage(fUncheckedImage, pRect);
			}
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			base.OnMouseDown (mevent);
			fMouseDown = true;
			// Refresh paints at once, so the clicked image shows while the button is held.
			Refresh();
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp (mevent);
			fMouseDown = false;
			Refresh();
		}

		#endregion
	}
}
