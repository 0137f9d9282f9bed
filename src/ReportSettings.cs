/*
 * Holds the report-wide presentation settings, such as fonts, heading and date placement, summary
 * captions, table outline, grid and alternate-row colouring, and the row separator line, together
 * with the LineInfo type that describes a line. Each property is a plain get and set over a field
 * that starts at its initial value, and the Category attributes group the properties in the
 * property grid. The class is marked Serializable, and its three GDI+ drawing fields are marked
 * NonSerialized and left out.
 */
using System;
using System.Drawing;
using System.ComponentModel;


namespace UniverseReport
{
	[Serializable]
	[TypeConverter(typeof(CellFormatConverter))]
	public class ReportSettings
	{
		#region Globals
		private GraphicsUnit graphicsUnit = GraphicsUnit.Inch;

		//text part

		private Font headerFont = new Font("Tahoma", 15, FontStyle.Bold);
		/// <summary>
		/// Every instance builds its own Font objects here, and the setters swap the reference
		/// without disposing the previous font.
		/// </summary>
		private Font subHeaderFont = new Font("Tahoma",9.75f , FontStyle.Regular);
		private Font subscriptFont = new Font("Tahoma",8.25f, FontStyle.Regular);
		private Font summaryLineFont = new Font("Tahoma",8.25f, FontStyle.Bold);

		/// <summary>
		/// Pen and SolidBrush are not serializable, so these fields are skipped; field initialisers
		/// do not run on deserialization, so StarReport.LoadLayout assigns all three again.
		/// </summary>
		[NonSerialized]
		private Pen summaryLinePen = new Pen(Color.Black,1.0f);
		[NonSerialized]
		private SolidBrush myBrush = null;
		/// <summary>
		/// Like MyBrush, starts null and can be reached only through an internal property, so only
		/// this assembly can assign it.
		/// </summary>
		[NonSerialized]
		private Pen linePen = null;


		private Font reportNameFont = new Font("Tahoma", 11.75f, FontStyle.Italic|FontStyle.Bold);

		private PrintHeading printHeading = PrintHeading.OnFirstPage;
		private PrintReportDateLocation printDateLocation = PrintReportDateLocation.RightTop;
		private bool printTotalRecords = false;
		/// <summary>
		/// Starts empty, unlike the other summary captions, which start with text such as "Total:".
		/// </summary>
		private string totalText = string.Empty;

		//format table
		private bool outlineTable = true;
		private bool printTableGrid = false;
		private bool colorAlternateRows = false;
		/// <summary>
		/// Starting alternate-row colours: RGB 192, 192, 255 for the background and navy for the
		/// text.
		/// </summary>
		private Color alternateRowColor = Color.FromArgb(192, 192, 255);
		private Color alternateRowTextColor = Color.Navy;

		private Header header = new Header();

		private bool printPageNumbers = true;
		private string sumText = "Total:";
		private string averageText = "Average:";
		private string countText = "Count:";
		private string maximumText = "Max:";
		private string minimumText = "Min:";
		/// <summary>
		/// Starts empty and is exposed as NullValue under the Data category.
		/// </summary>
		private string nullValue = "";

		private bool useTableInFreeForm = false;
		/// <summary>
		/// A fresh LineInfo: black, thickness 1, name "Line", every coordinate 0, not spanning the
		/// page.
		/// </summary>
		private LineInfo rowSeparatorLine = new LineInfo();
		private bool printRowSeparator = true;

		private ReportType reportType = ReportType.GeneralList;
		/// <summary>
		/// Starts at 0; the setter stores any int, negative values included, without a range check.
		/// </summary>
		private int groupIndentSpace = 0;
		private string calculatedField = string.Empty;

		#endregion

		/// <summary>
		/// DefaultValue attributes only tell the designer which values to leave out of generated
		/// code and when to mark a property as changed; they never set the field.
		/// </summary>
		[DefaultValue("")]
		public string CalculatedField
		{
			get{ return calculatedField;}
			set{ calculatedField = value;}

		}

		[DefaultValue(false)]
		[Category("Free Form Report")]
		public bool UseTableInFreeForm
		{
			get{return useTableInFreeForm;}
			set{useTableInFreeForm = value;}
		}

		/// <summary>
		/// Starts as a black pen of width 1; the field is not serialized, so StarReport.LoadLayout
		/// gives a loaded layout a new one.
		/// </summary>
		public Pen SummaryLinePen
		{
			get { return summaryLinePen;}
			set { summaryLinePen = value;}
		}

		internal SolidBrush MyBrush
		{
			get { return myBrush;}
			set { myBrush = value;}
		}

		internal Pen LinePen
		{
			get { return linePen;}
			set { linePen = value;}
		}

		/// <summary>
		/// Content visibility makes the designer write the nested LineInfo's properties in place
		/// instead of assigning a new instance; Header below works the same way.
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineInfo RowSeparatorLine
		{
			get { return rowSeparatorLine;}
			set { rowSeparatorLine = value;}
		}

		[DefaultValue(PrintReportDateLocation.RightTop)]
		[Category("General")]
		public PrintReportDateLocation ReportDate
		{
			get{ return printDateLocation;}
			set{ printDateLocation = value;}
		}

		[Category("Summary")]
		[DefaultValue("Total:")]
		public string SumText
		{
			get{ return sumText;}
			set{ sumText = value;}
		}

		[DefaultValue("Average:")]
		[Category("Summary")]
		public string AverageText
		{
			get{ return averageText;}
			set{ averageText = value;}
		}

		[DefaultValue("Count:")]
		[Category("Summary")]
		public string CountText
		{
			get{ return countText;}
			set{ countText = value;}
		}

		[DefaultValue("Max:")]
		[Category("Summary")]
		public string MaximumText
		{
			get{ return maximumText;}
			set{ maximumText = value;}
		}

		[Category("Summary")]
		[DefaultValue("Min:")]
		public string MinimumText
		{
			get{ return minimumText;}
			set{ minimumText = value;}
		}

		[Category("Summary")]
		[DefaultValue("")]
		public string TotalText
		{
			get{ return totalText;}
			set{ totalText = value;}
		}

		[DefaultValue(false)]
		[Category("Appearance")]
		public bool PrintTotalRecords
		{
			get { return printTotalRecords;}
			set 
			{
				printTotalRecords = value;
			}
		}

		[Category("Appearance")]
		[DefaultValue(0)]
		public int GroupIndentSpace
		{
			get{ return groupIndentSpace;}
			set
			{
				groupIndentSpace = value;
			}
		}
		

		[Category("Appearance")]
		[DefaultValue(true)]
		public bool OutlineTable
		{
			get{ return outlineTable;}
			set{ outlineTable = value;}
		}

		[DefaultValue(typeof(Color), "192, 192, 255")]
		[Category("Appearance")]
		public Color AlternateRowColor
		{
			get{ return alternateRowColor;}
			set{ alternateRowColor = value;}
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Color), "Navy")]
		public Color AlternateRowTextColor
		{
			get{ return alternateRowTextColor;}
			set{ alternateRowTextColor = value;}
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool ColorAlternateRows 
		{
			get{ return colorAlternateRows;}
			set{ colorAlternateRows = value;}
		}

		[Category("Appearance")]
		[DefaultValue(false)]
		public bool PrintTableGrid 
		{
			get{ return printTableGrid;}
			set{ printTableGrid = value;}
		}

		[Category("Appearance")]
		[DefaultValue(true)]
		public bool PrintPageNumbers 
		{
			get{ return printPageNumbers;}
			set{ printPageNumbers = value;}
		}

		[DefaultValue("")]
		[Category("Data")]
		public string NullValue 
		{
			get { return nullValue;}
			set { nullValue = value;}
		}

		[DefaultValue(true)]
		[Category("Appearance")]
		public bool PrintRowSeparator
		{
			get {return printRowSeparator;}
			set { printRowSeparator = value;}
		}

		[Category("General")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		public Header Header
		{
			get{ return header;}
			set{ header = value;}
		}

		[DefaultValue(typeof(Font), "Tahoma, 8.25pt")]
		[Category("Appearance")]
		public Font SubscriptFont 
		{
			get{ 
				return subscriptFont;}
			set{ subscriptFont = value;}
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Font), "Tahoma, 8.25pt, style=Bold")]
		public Font SummaryLineFont 
		{
			get{ 
				return summaryLineFont;}
			set{ summaryLineFont = value;}
		}
		
		[DefaultValue(typeof(Font), "Tahoma, 11.75pt, style=Bold, Italic")]
		[Category("Appearance")]
		public Font ReportNameFont 
		{
			get{ return reportNameFont;}
			set{ reportNameFont = value;}
		}

		[Category("Appearance")]
		[DefaultValue(typeof(Font), "Tahoma, 15pt, style=Bold")]
		public Font HeaderFont 
		{
			get{ return headerFont;}
			set{ headerFont = value;}
		}

		[DefaultValue( typeof(Font), "Tahoma, 9.75pt")]
		[Category("Appearance")]
		public Font SubHeaderFont 
		{
			get{ return subHeaderFont;}
			set{ subHeaderFont = value;}
		}

		[DefaultValue(PrintHeading.OnFirstPage)]
		[Category("Appearance")]
		public PrintHeading PrintHeading 
		{
			get{ return printHeading;}
			set{ printHeading = value;}
		}

		[DefaultValue(ReportType.GeneralList)]
		[Category("General")]
		public ReportType ReportType
		{
			get { return reportType;}
			set { reportType = value;}
		}

		[Browsable(false)]
		public GraphicsUnit GraphicsUnit
		{
			get{ return graphicsUnit;}
			set{ graphicsUnit = value;}
		}
	}

	/// <summary>
	/// Describes a line by two end points, a colour, an integer thickness and a name;
	/// LineInfoTypeConverter lets the property grid expand it.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(LineInfoTypeConverter))]
	public class LineInfo
	{
		private float x;
		private float y;
		private float x1;
		private float y1;
		private Color color = Color.Black;
		private int thickness = 1;
		private string name = "Line";
		private bool spanWidthOfPage = false;

		public LineInfo()
		{
		}
		/// <summary>
		/// construct line object
		/// </summary>
		/// <param name="x">start position in column</param>
		/// <param name="y">start line number</param>
		/// <param name="x1">end position in column</param>
		/// <param name="y1">end line number</param>
		public LineInfo(float x, float y, float x1, float y1)
		{
			this.x = x;
			this.y = y;
			this.x1 = x1;
			this.y1 = y1;
		}

		/// <summary>
		/// Sets only colour and thickness, so the coordinates stay 0 and the name stays "Line";
		/// e.g. new LineInfo(Color.Red, 2).
		/// </summary>
		public LineInfo(Color color, int thickness)
		{
			this.color = color;
			this.thickness = thickness;
		}

		[DefaultValue("Line")]
		public string Name
		{
			get { return name;}
			set { name = value;}
		}

		[DefaultValue(typeof(Color), "Black")]
		public Color Color
		{
			get{ return color;}
			set{ color = value;}
		}

		[DefaultValue(1)]
		public int Thickness
		{
			get{ return thickness;}
			set{ thickness = value;}
		}
		
		/// <summary>
		/// Stored only; nothing in this type reads it.
		/// </summary>
		[DefaultValue(false)]
		public bool SpanWidthOfPage
		{
			get{ return spanWidthOfPage;}
			set{ spanWidthOfPage = value;}
		}

		/// <summary>
		/// X and Y give one end and X1 and Y1 the other, matching the parameter order of the
		/// four-argument constructor.
		/// </summary>
		[DefaultValue(0f)]
		public float X
		{
			get{ return x;}
			set{ x = value;}
		}
		[DefaultValue(0f)]
		public float Y
		{
			get{ return y;}
			set{ y = value;}
		}
		[DefaultValue(0f)]
		public float X1
		{
			get{ return x1;}
			set{ x1 = value;}
		}
		[DefaultValue(0f)]
		public float Y1
		{
			get{ return y1;}
			set{ y1 = value;}
		}
	}
}
