using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;

namespace WelraTia
{
	/// <summary>
	/// Push button that paints a skin image for its pressed or normal state and sizes itself around
	/// its centred text.
	/// </summary>
	class CustomButton : UserControl
	{
		#region SkinVariables

		/// <summary>
		/// PushButton background when the button is NOT pressed
		/// </summary>
		public Image BackgroundImg { get; set; }

		/// <summary>
		/// Push Button background WHEN the button is pressed
		/// </summary>
		public Image PressedImg { get; set; }

		/// <summary>
		/// Text Brush for NORMAL push buttons
		/// </summary>
		public SolidBrush TextBrush { get; set; }

		/// <summary>
		/// Text Brush for PRESSED push buttons
		/// </summary>
		public SolidBrush TextPressedBrush { get; set; }

		#endregion

		#region Private Variables

		/// <summary>
		/// Toggles if the button is pressed or not
		/// </summary>
		private bool fPressed = false;

		#endregion

		#region Reimplemented Methods

		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			DoubleBuffered = true;
			Font = SkinManager.Instance.SkinFonts.ButtonFont;
			ForeColor = SkinManager.Instance.SkinFonts.ButtonFontColor;
			
			// If reading the skin throws, the remaining assignments are skipped; the paint code
			// draws no image for one left null.
			try
			{
				this.BackgroundImg = SkinManager.Instance.PushBtnBg;
                this.PressedImg = SkinManager.Instance.PushBtnPressedBg;
                this.TextPressedBrush = new SolidBrush(SkinManager.Instance.SkinFonts.ButtonFontPressedColor);
				this.TextBrush = new SolidBrush(SkinManager.Instance.SkinFonts.ButtonFontColor); 
			}
			catch (Exception)
			{
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			fPressed = true;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			fPressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			ButtonRenderer.DrawParentBackground(e.Graphics, DisplayRectangle, this);

			// Without a pressed image the normal background is drawn even while pressed.
			if (fPressed == true && PressedImg != null)
			{
				e.Graphics.DrawImage(PressedImg, ClientRectangle);
			}
			else if(BackgroundImg != null)
			{
				e.Graphics.DrawImage(BackgroundImg, ClientRectangle);
			}

			// Empty text skips the measuring, so the button keeps the size it already has.
			if (Text.Length > 0)
			{
				SolidBrush pBrush = (fPressed == true) ? TextPressedBrush : TextBrush;
				Rectangle pRect = DisplayRectangle;

				StringFormat pFormat = new StringFormat();
				pFormat.Alignment = StringAlignment.Center;
				pFormat.LineAlignment = StringAlignment.Center;

				// fit the size of the button to the size of the text
				SizeF pSize = e.Graphics.MeasureString(this.Text, this.Font, 500, pFormat);

				// this resizes the button to fit the text... but buttons won't be the same size and they don't look good this way.
				this.Size = new Size((int)(pSize.Width+8), (int)(pSize.Height+8));  
				// The size was just set to the text plus 8 px, so text measured at 60x14 gives a
				// 68x22 button with 4 px on each side. Text wider than 500 px is wrapped by the
				// measure.
				e.Graphics.DrawString(Text, Font, pBrush, (ClientSize.Width - pSize.Width) / 2, (ClientSize.Height - pSize.Height) / 2);
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			Cursor = Cursors.Hand;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			Cursor = Cursors.Default;
		}

		#endregion
	}
}
