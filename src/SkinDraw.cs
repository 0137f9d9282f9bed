/*
 * The skin that ThemedButton paints with. A skin image holds one frame for each State, side by
 * side from Normal on the left, and DrawRect2 stretches the frame of a state into a rectangle.
 * Nothing loads a skin, so SkinImage.button.img stays null and ThemedButton paints the standard
 * button.
 */
using System;
using System.Drawing;

namespace UniverseReport
{
	/// <summary>
	/// A skin image; button is the one ThemedButton uses.
	/// </summary>
	internal class SkinImage
	{
		public static SkinImage button = new SkinImage();

		public Image img = null;
	}

	internal class SkinDraw
	{
		/// <summary>
		/// Draws the skin's frame for the State value in flags, stretched into rect.
		/// </summary>
		public static void DrawRect2(Graphics g, SkinImage skin, Rectangle rect, int flags)
		{
			int frames = Enum.GetValues(typeof(State)).Length;
			int frameWidth = skin.img.Width / frames;
			Rectangle source = new Rectangle((flags - 1) * frameWidth, 0, frameWidth, skin.img.Height);
			g.DrawImage(skin.img, rect, source, GraphicsUnit.Pixel);
		}

		/// <summary>
		/// Places a box of size within rect at the left, centre or right, as align says.
		/// </summary>
		public static Rectangle HAlignWithin(Size size, Rectangle rect, ContentAlignment align)
		{
			if((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				rect.X = rect.Right - size.Width;
			else if((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
				rect.X += (rect.Width - size.Width) / 2;
			rect.Width = size.Width;
			return rect;
		}

		/// <summary>
		/// Places a box of size within rect at the top, middle or bottom, as align says.
		/// </summary>
		public static Rectangle VAlignWithin(Size size, Rectangle rect, ContentAlignment align)
		{
			if((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				rect.Y = rect.Bottom - size.Height;
			else if((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
				rect.Y += (rect.Height - size.Height) / 2;
			rect.Height = size.Height;
			return rect;
		}
	}
}
