/*
 * Draws a button from a skin image, tracking mouse and focus state so that each repaint picks the
 * matching skin frame and then lays the button's image and text over it. The mouse handlers update
 * one state field and invalidate the control, and OnPaint reads that field. When no skin image is
 * loaded, painting falls back to the standard button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniverseReport
{
	[Serializable]
	internal class ThemedButton : Button
	{
		/// <summary>
		/// Current visual state; cast to int, it becomes the flags passed to SkinDraw.DrawRect2.
		/// </summary>
		private State state = State.Normal;

		public ThemedButton()
		{
			try
			{
				// UserPaint with AllPaintingInWmPaint and double buffering sends all drawing
				// through OnPaint, and ResizeRedraw repaints the whole face on every size change.
				SetStyle(ControlStyles.DoubleBuffer,true);
				SetStyle(ControlStyles.AllPaintingInWmPaint,true);
				SetStyle(ControlStyles.UserPaint,true);
				SetStyle(ControlStyles.SupportsTransparentBackColor,true);
				SetStyle(ControlStyles.StandardDoubleClick,false);
				SetStyle(ControlStyles.Selectable,true);
				ResizeRedraw = true;
			}
			catch
			{}
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			state = State.MouseOver;
			Invalidate();
			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			state = State.Normal;
			Invalidate();
			base.OnMouseLeave (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button enters the pressed state; for other buttons the method returns
			// before the base handler runs, so MouseDown listeners are not raised.
			if((e.Button & MouseButtons.Left) != MouseButtons.Left)
				return;
			
			state = State.MouseDown;
			Invalidate();
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if((e.Button & MouseButtons.Left) == MouseButtons.Left)
				state = State.Normal;
			Invalidate();
			base.OnMouseUp (e);
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			if(SkinImage.button.img == null)
			{
				base.OnPaint (e);
				return;
			}
			
			int flags = (int)state;
			
			// A focused button draws the Focused frame while the mouse neither hovers over it nor
			// presses it; the hovered and pressed frames show as on any other button.
			if(this.Focused && state == State.Normal)
				flags = (int)State.Focused;

			Rectangle myRect = this.ClientRectangle;			
			Graphics g = e.Graphics;
						
			this.InvokePaintBackground(this, new PaintEventArgs(e.Graphics, this.ClientRectangle));
			SkinDraw.DrawRect2(g, SkinImage.button, myRect, flags);
			
			
			Image img = null;
			Size txtSize = Size.Empty;
			Size imgSize = Size.Empty;

			if(this.Image != null)
			{
				img = this.Image;
			}
			else
			{
				if(this.ImageList != null && this.ImageIndex != -1)
				{
					img = this.ImageList.Images[this.ImageIndex];
				}
			}

			if(img != null)
			{
				imgSize.Width = img.Width;
				imgSize.Height = img.Height;
			}

			using(
				StringFormat format = new StringFormat()
				)
			{
				SizeF txtSizeF = g.MeasureString(this.Text, this.Font, 
					new SizeF(myRect.Width, myRect.Height), format);
				txtSize = Size.Ceiling(txtSizeF);
			}

			// Image and text are aligned inside a 4-pixel margin; e.g. a 75x23 button leaves a
			// 67x15 area.
			myRect.Inflate(-4, -4);

			//draw image
			if(imgSize.Width * imgSize.Height != 0)
			{
				Rectangle imgRect = myRect;
				
				imgRect = SkinDraw.HAlignWithin(imgSize, imgRect, ImageAlign);
				imgRect = SkinDraw.VAlignWithin(imgSize, imgRect, ImageAlign);
				
				if(!this.Enabled)
				{
					ControlPaint.DrawImageDisabled(g, img, 
						imgRect.Left, imgRect.Top, this.BackColor);
				}
				else
				{
					g.DrawImage(img, 
						imgRect.Left, imgRect.Top, img.Width, img.Height);
				}
			}
		
			//draw string
			Rectangle txtRect = myRect;
			txtRect = SkinDraw.HAlignWithin(txtSize, txtRect, TextAlign);
			txtRect = SkinDraw.VAlignWithin(txtSize, txtRect, TextAlign);

			StringFormat txtFormat = new StringFormat();

			if(this.RightToLeft == RightToLeft.Yes)
			{
				txtFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
			}

			SolidBrush brush = new SolidBrush(this.ForeColor);
			g.DrawString(this.Text, this.Font, brush, txtRect, txtFormat);
			brush.Dispose();
			txtFormat.Dispose();
		}
	}
}
