/*
 * Describes one printable cell as a plain property bag the report engine reads: its size, colours,
 * font, text or image, padding and alignment. Setting DataType to Double also pushes the
 * CellFormat alignment to Far, and that is the only place where one property changes another. The
 * DefaultValue attributes tell the designer which values count as defaults and so need not be
 * stored in the layout.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing.Text;

namespace UniverseReport
{
	/// <summary>
	/// A RowCell on the Report
	/// </summary>
	[Serializable][TypeConverter(typeof(RowCellConverter))]
	public class RowCell
	{
		private int height;
		private bool dontPrintBlank;
		private bool extendToMargin;
		private bool outLine;
		/// <summary>
		/// Starts at 100 to agree with the DefaultValue on Width. The two must change together, or
		/// the designer will treat the wrong value as the default.
		/// </summary>
		private int width = 100;
		/// <summary>
		/// An internal flag the engine sets once it has padded the text to fit. Being internal, it
		/// is not shown in the property grid.
		/// </summary>
		private bool paddingAdjusted;
		private System.Drawing.Image image;
		/// <summary>
		/// Each cell creates its own Font object. Assigning Font replaces the reference, and the
		/// old font is not disposed here.
		/// </summary>
		private System.Drawing.Font font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular);
		private System.Drawing.Color foreColor= System.Drawing.Color.Black;
		/// <summary>
		/// Empty rather than null, so readers of Text need no null check unless a caller assigns
		/// null.
		/// </summary>
		private string text = string.Empty;
		/// <summary>
		/// Each cell gets its own CellFormat at construction. The DataType setter writes into
		/// whichever instance this field holds at that moment.
		/// </summary>
		private CellFormat sf = new CellFormat();
		private string formatString = string.Empty;
		private DataType dataType = DataType.String;
		private int leftPadding = 0;
		/// <summary>
		/// A space by default, so padding is invisible unless another character is chosen.
		/// </summary>
		private char paddingChar = ' ';
		/// <summary>
		/// White fill by default, matching the DefaultValue on BackgroundColor.
		/// </summary>
		private System.Drawing.Color backgroundColor=System.Drawing.Color.White;
        
		/// <summary>
		/// Default constructor
		/// </summary>
		public RowCell()
		{
		}

		/// <summary>
		/// The image to draw to the cell.  If this property is set the text to display will be ignored.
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
		/// Outlines the cell.  If ExtendToMargin is false then the line will be drawn from the bottom-left hand corner to the
		/// bottom-right of the cell.
		/// </summary>
		[DefaultValue(false)]
		public bool ExtendToMargin
		{
			set
			{
				extendToMargin = value;
			}
			get
			{
				return extendToMargin;
			}
		}
		/// <summary>
		/// Outlines the cell.  If ExtendToMargin is false then the line will be drawn from the bottom-left hand corner to the
		/// bottom-right of the cell.
		/// </summary>
		[DefaultValue(false)]
		public bool Outline
		{
			set
			{
				outLine = value;
			}
			get
			{
				return outLine;
			}
		}
		/// <summary>
		/// The width of the row cell.
		/// </summary>
		[DefaultValue(100)]
		public int Width
		{
			set
			{
				// No range check here, so zero or negative widths are stored as given.
				width = value;
			}

			get
			{
				return width;
			}
		}
		/// <summary>
		/// Incidicates whether or not the text has been adjusted to fit the cells width.
		/// </summary>
		internal bool PaddingAdjusted
		{
			set
			{
				paddingAdjusted = value;
			}

			get
			{
				return paddingAdjusted;
			}
		}
		/// <summary>
		/// The height of the cell.  The default value is zero and in this case the report engine will make the height of the cell fit
		/// the text it is displaying.  If this property is set (to something greater than zero) then you will need to ensure that the height 
		/// is large enough to contain the text you are displaying.
		/// </summary>
		[DefaultValue(0)]
		public int Height
		{
			set
			{
				// Not validated, so a negative value is stored unchanged.
				height = value;
			}

			get
			{
				return height;
			}
		}
		/// <summary>
		/// If the data in the RowCell is blank then the RowCell will not be printed.
		/// </summary>
		[DefaultValue(false),System.ComponentModel.Description("If the data in the row is blank then do not display it" )]
		public bool DontPrintIfBlank
		{
			set
			{
				dontPrintBlank = value;
			}
			get
			{
				return dontPrintBlank;
			}
		}
		/// <summary>
		/// The format string used to format the text in the RowCell.  On the frmReportEditor menu click Tools | Examples to show
		/// a list of all the legitimate format strings. 
		/// </summary>
		[DefaultValue("")]
		public string FormatString
		{
			set
			{
				formatString = value;
			}
			get
			{
				return formatString;
			}
		}
		/// <summary>
		/// If you wish to pad the string that will be displayed in the cell with a character set this property to the character you 
		/// wish to pad with. For example, to display an amount of '40.90' in a with of 9 with numbers aligned on the decimal point
		/// of the number you could use a padding character of '*' and the number would be displayed '****40.90'.
		/// </summary>
		[DefaultValue(' ')]
		public char PaddingCharacter
		{
			set
			{
				paddingChar = value;
			}
			get
			{
				return paddingChar;
			}
		}

		/// <summary>
		/// Used because we have no dynamic left and right borders.  If you wish to pad the data in the cell this is your property!.
		/// This is actually the point along the page where the left hand side of the text that the cell outputs will be measured from.
		/// </summary>
		[DefaultValue(0)]
		public int LeftPadding
		{
			set
			{
				leftPadding = value;
			}
			get
			{
				return leftPadding;
			}
		}
		/// <summary>
		/// Indicates the data type that will be stored in the RowCell.  The data type is used to fine tweak the display of the data in the
		/// RowCell.  For example, doubles will have the decimal places aligned. 
		/// </summary>
		[DefaultValue(DataType.String)]
		public DataType DataType
		{
			set
			{
				dataType = value;
				// Only Double triggers this, and switching back to String or another type leaves
				// the alignment at Far. Because it writes into the current CellFormat, assigning a
				// new CellFormat afterwards discards it, so set CellFormat first and DataType
				// second.
				if(dataType == DataType.Double)
				{
					sf.Alignment = Alignment.Far;
				}
			}
			get
			{
				return dataType;
			}
		}
		/// <summary>
		/// Font of information.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Font),"Tahoma, 8.25pt")]
		public Font Font
		{
			set
			{
				font = value;
			}
			get
			{
				return font;
			}
		}
		/// <summary>
		/// Back ground color of the RowCell.  This is the color that the GDI+ will fill in the cell with.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color),"White")]
		public Color BackgroundColor
		{
			set
			{
				backgroundColor = value;
			}
			get
			{
				return backgroundColor;
			}
		}
		/// <summary>
		/// Text color of the RowCell.
		/// </summary>
		[DefaultValue(typeof(System.Drawing.Color),"Black")]
		public Color ForeColor
		{
			set
			{
				foreColor = value;
			}
			get
			{
				return foreColor;
			}
		}
		/// <summary>
		/// The text to display in the RowCell.  With this text you can set formatting codes that StarReport will remove at runtime
		/// to do colors, bold text and underlined text.
		/// </summary>
		[DefaultValue("")]
		public string Text
		{
			set
			{
				text = value;
			}
			get
			{
				return text;
			}
		}
		/// <summary>
		/// Sets how the text in the cell will be aligned inside the cell e.g. align text left or right or center.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),TypeConverter(typeof(RowCellConverter))]
		public CellFormat CellFormat
		{
			set
			{
				// Replaces the whole format object, including any Far alignment that DataType set
				// earlier.
				sf = value;
			}
			get
			{
				return sf;
			}
		}
		/// <summary>
		/// Method for resetting the property;
		/// </summary>
		public void Reset()
		{
			
		}
	}
}
