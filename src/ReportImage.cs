/*
 * An image drawn on a free-form report, its upper-left corner at X and Y in centimetres, like
 * LineInfo and ReportRectangle.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace UniverseReport
{
	/// <summary>
	/// An image that has been used in StarReport.
	/// </summary>
	[Serializable][TypeConverter(typeof(LineInfoTypeConverter))]
	public class ReportImage
	{
		private System.Drawing.Image image;
		private float x;
		private float y;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ReportImage()
		{
		}

		/// <summary>
		/// The image to draw.
		/// </summary>
		public System.Drawing.Image Image
		{
			set
			{
				image = value;
			}
			get
			{
				return image;
			}
		}
		/// <summary>
		/// The x-coordinate of the upper-left corner of the image, in centimetres.
		/// </summary>
		[DefaultValue(0f)]
		public float X
		{
			set
			{
				x = value;
			}
			get
			{
				return x;
			}
		}
		/// <summary>
		/// The y-coordinate of the upper-left corner of the image, in centimetres.
		/// </summary>
		[DefaultValue(0f)]
		public float Y
		{
			set
			{
				y = value;
			}
			get
			{
				return y;
			}
		}
	}
}
