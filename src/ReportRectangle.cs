/*
 * Describes a rectangle outline to draw on the report: a position and size kept in one RectangleF,
 * plus a line colour and thickness. X, Y, Width and Height read and write that single struct, so
 * they and the RectangleF property always agree. The defaults are a 1 by 1 rectangle at the
 * origin, black and one pixel thick, and they match the DefaultValue attributes the designer uses.
 */
using System;
using System.Drawing;
using System.ComponentModel;

namespace UniverseReport
{
	/// <summary>
	/// A graphic rectangle that has been used in StarReport.
	/// </summary>
	[Serializable][TypeConverter(typeof(LineInfoTypeConverter))]
	public class ReportRectangle 
	{
		/// <summary>
		/// RectangleF is a struct held in a field, so assignments such as rect.X = x change the
		/// stored value in place.
		/// </summary>
		private System.Drawing.RectangleF rect = new RectangleF(0,0,1,1);
		private System.Drawing.Color color = System.Drawing.Color.Black;
		private int thickness = 1;
		private string name="Rectangle";

		/// <summary>
		/// Default constructor
		/// </summary>
		public ReportRectangle()
		{
			
		}

		/// <summary>
		/// Creates a new instance of a StarReport ReportRectangle with the specified location and size. 
		/// The rectangle will have a thickness of 1 pixel and be drawn in black.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		public ReportRectangle(float x,float y, float width, float height)
		{
			// No checks are made, so negative or zero sizes are stored as passed. The colour and
			// thickness keep their field defaults of black and 1.
			rect.X = x;
			rect.Y = y;
			rect.Width = width;
			rect.Height = height;
		}

		/// <summary>
		/// Creates a new instance of a StarReport ReportRectangle with the specified location, size and color. 
		/// The rectangle will have a thickness of 1 pixel.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="color">The color of the rectangle.</param>
		public ReportRectangle(float x,float y, float width, float height,Color color)
		{
			rect.X = x;
			rect.Y = y;
			rect.Width = width;
			rect.Height = height;
			// Goes through the Color property, which only assigns the field, so this is the same
			// as the direct assignment in the next constructor.
			Color = color;
			
		}
        
		/// <summary>
		/// Creates a new instance of a StarReport ReportRectangle with the specified location, size, color and thickness.
		/// </summary>
		/// <param name="x">The x-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="y">The y-coordinate of the upper-left corner of the rectangle.</param>
		/// <param name="width">The width of the rectangle.</param>
		/// <param name="height">The height of the rectangle.</param>
		/// <param name="color">The color of the rectangle.</param>
		/// <param name="thickness">The thickness of the rectangle line in pixels.</param>
		public ReportRectangle(float x,float y, float width, float height,Color color,int thickness)
		{
			rect.X = x;
			rect.Y = y;
			rect.Width = width;
			rect.Height = height;
			this.color = color;
			// Thickness is not range-checked, so zero or negative values are kept as given.
			this.thickness = thickness;
		}

		/// <summary>
		/// The name of the ReportRectangle.
		/// </summary>
		[DefaultValue("Rectangle")]
		public string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}
		}

	    /// <summary>
        /// Gets / Sets the RectangleF structure that represents the rectangle.
        /// </summary>
		[Browsable(false)]
        public System.Drawing.RectangleF RectangleF
        {
            get
            {
                // Returns a copy of the struct. Changing the returned value's fields does not move
                // or resize this rectangle, so callers must assign a whole RectangleF back.
                return rect;
            }
            set
            {
                rect = value;
            }
        }
	    /// <summary>
        /// Gets / Sets the x-coordinate of the upper-left corner of the rectangle. 
        /// </summary>
		[DefaultValue(0f)]
        public float X
        {
            get
            {
                return rect.X;
            }
            set
            {
                // Writes the field's X directly, which changes the stored rectangle; doing the
                // same through the RectangleF property would only change a copy.
                rect.X = value;
            }
        }
	    /// <summary>
        /// Gets / Sets the y-coordinate of the upper-left corner of the rectangle. 
        /// </summary>
		[DefaultValue(0f)]
        public float Y
        {
            get
            {
                return rect.Y;
            }
            set
            {
                rect.Y = value;
            }
        }
	    /// <summary>
        /// Gets / Sets the width of the rectangle. 
        /// </summary>
		[DefaultValue(1f)]
        public float Width
        {
            get
            {
                return rect.Width;
            }
            set
            {
                // Setting Width or Height leaves X and Y alone, so the rectangle grows right and
                // down from its upper-left corner. For example, with X at 10 and Width at 5,
                // changing Width to 8 moves the right edge from 15 to 18.
                rect.Width = value;
            }
        }
	    /// <summary>
        /// Gets / Sets the height of the rectangle. 
        /// </summary>
		[DefaultValue(1f)]
        public float Height
        {
            get
            {
                return rect.Height;
            }
            set
            {
                rect.Height = value;
            }
        }
		/// <summary>
		/// The color of the line
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color),"Black")]
		public System.Drawing.Color Color
		{
			set
			{
				color = value;
			}

			get
			{
				return color;
			}
		}
		/// <summary>
		/// The thickness in pixels to draw the border of the rectangle.
		/// </summary>
		[DefaultValue(1)]
		public int Thickness
		{
			set
			{
				thickness = value;
			}

			get
			{
				return thickness;
			}
		}
	}
}
