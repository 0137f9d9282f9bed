/*
 * Describes one row entry of the report: where it sits, which data column it shows, and two
 * RowCells, one for a static label and one for the data value. It also carries summary settings
 * (function, format, caption texts, an underline and a grand-summary cell) and lookup settings
 * that map the data value to columns of another DataTable. Every constructor ends in Init, which
 * hides the label cell by zeroing its width and makes the summary line two pixels thick. The
 * engine keeps running and grand totals in the two internal NumberCollection properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data;

namespace UniverseReport
{
	/// <summary>
	/// Contains data for a row of information that StarReport will display.
	/// </summary>
	[Serializable][TypeConverter(typeof(RowCellInfoConverter))]
	public class RowCellInfo
	{
		/// <summary>
		/// Both summary flags start off, matching their DefaultValue attributes.
		/// </summary>
		bool suppressSummaryPrinting = false;
		bool printSummaryLine = false;
		/// <summary>
		/// Null until assigned; nothing in this class creates a table.
		/// </summary>
		DataTable lookupTable;
		FunctionType functionType = FunctionType.None;
		/// <summary>
		/// nc and totalNumberCollection stay null until the engine assigns them through the
		/// internal properties.
		/// </summary>
		NumberCollection nc;
		NumberCollection totalNumberCollection;
		string summaryFormatString = string.Empty;
		string name = "RowCellInfo";
		/// <summary>
		/// text is the label cell and rowCell is the value cell. Init zeroes text's width, so by
		/// default only the value prints.
		/// </summary>
		RowCell text = new RowCell();
		RowCell rowCell = new RowCell();
		LineInfo summaryLine = new LineInfo();
		string databaseField = string.Empty;
		string lookupKeyColumn = string.Empty;
		/// <summary>
		/// Starts as an empty array, not null, so code can loop over it before any columns are
		/// mapped.
		/// </summary>
		string [] mappedColumns = new string[0] ;
		string columnSeparatorString = string.Empty;
		/// <summary>
		/// Caption strings placed before each kind of summary value. Each default ends in a space.
		/// </summary>
		string sumText = "Total: ";
		string averageText = "Average: ";
		string countText = "Count: ";
		string maximumText = "Maximum: ";
		string minimumText = "Minimum: ";
		bool delta = false;

		/// <summary>
		/// Position of the upper-left corner. Only the (x, y) constructor sets it; the others leave
		/// it at 0,0.
		/// </summary>
		float x = 0F;
		float y = 0F;
		/// <summary>
		/// Each instance gets its own GrandSummaryCell, with the 125-wide black header those cells
		/// start with.
		/// </summary>
		GrandSummaryCell gsc = new GrandSummaryCell();

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its X and Y property
		/// </summary>
		/// <param name="x">The x poistion of the upper-left corner of the RowCellInfo</param>
		/// <param name="y">The y poistion of the upper-left corner of the RowCellInfo</param>
		public RowCellInfo(float x,float y)
		{
			this.x = x;
			this.y = y;
			Init();
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public RowCellInfo()
		{
			// Only this constructor gives both cells fresh Tahoma 8.25 fonts. The others keep
			// whatever font each RowCell was created with.
			text.Font = new Font("Tahoma",8.25F);
			rowCell.Font = new Font("Tahoma",8.25F);
			Init();
		}

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its Text RowCell and RowCell with the specified values.
		/// </summary>
		/// <param name="text">The RowCell that will display textual information.</param>
		/// <param name="rowCell">The RowCell that will dispay database information.</param>
		public RowCellInfo(RowCell text,RowCell rowCell)
		{
			// The caller's RowCell objects are kept, not copied. Init then sets this text cell's
			// Width to 0 on that same object, so a label passed in with width 80 comes back with
			// width 0.
			this.text = text;
			this.rowCell = rowCell;
			Init();
		}

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its DatabaseField property with the specified value.
		/// </summary>
		/// <param name="databaseField">The name of the column in the database query we are using that the
		/// RowCellInfo will display.</param>
		public RowCellInfo(string databaseField)
		{
			this.databaseField = databaseField;
			Init();
		}

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its DatabaseField and RowCell.DataType properties with the specified values.
		/// </summary>
		/// <param name="databaseField">The name of the column in the database query we are using that the
		/// RowCellInfo will display.</param>
		/// <param name="type">The kind of database information the RowCellInfo will contain, for example String or Double</param>
		public RowCellInfo(string databaseField,DataType type)
		{
			this.databaseField = databaseField;
			// Goes through RowCell.DataType, so passing Double also sets the value cell's
			// alignment to Far.
			rowCell.DataType = type;
			Init();
		}

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its DatabaseField and RowCell.Width properties with the specified values.
		/// </summary>
		/// <param name="databaseField">The name of the column in the database query we are using that the
		/// RowCellInfo will display.</param>
		/// <param name="rowCellWidth">The width in pixels of the RowCell.</param>
		public RowCellInfo(string databaseField,int rowCellWidth)
		{
			this.databaseField = databaseField;
			rowCell.Width = rowCellWidth;
			// Sets only the value cell's width; the label cell still ends at width 0 after Init.
			Init();
		}

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its DatabaseField and RowCell.Width and RowCell.Outline the specified values.
		/// </summary>
		/// <param name="databaseField">The name of the column in the database query we are using that the
		/// RowCellInfo will display.</param>
		/// <param name="rowCellWidth">The width in pixels of the RowCell.</param>
		/// <param name="outLine">Whether or not to draw a line above the RowCell.</param>
		public RowCellInfo(string databaseField,int rowCellWidth,bool outLine)
		{
			this.databaseField = databaseField;
			rowCell.Width = rowCellWidth;
			// RowCell here is the property, which returns the same object as the rowCell field
			// used above.
			RowCell.Outline = outLine;
			Init();
		}

		/// <summary>
		/// Creates a new RowCellInfo instance and sets up its DatabaseField, RowCell.Width and RowCell.Outline, RowCell.RowCell.ExtendToMargins
		/// properties with the specified values.
		/// </summary>
		/// <param name="databaseField">The name of the column in the database query we are using that the
		/// RowCellInfo will display.</param>
		/// <param name="rowCellWidth">The width in pixels of the RowCell.</param>
		/// <param name="outLine">Whether or not to draw a line above the RowCell.</param>
		/// <param name="extendToMargins">Used in conjunction with the RowCell.Outline property controls whether or not to extend a line to the edge
		/// of the page.</param>
		public RowCellInfo(string databaseField,int rowCellWidth,bool outLine,bool extendToMargins)
		{
			this.databaseField = databaseField;
			rowCell.Width = rowCellWidth;
			RowCell.Outline = outLine;
			RowCell.ExtendToMargin = extendToMargins;
			Init();
		}

		/// <summary>
		/// Called last by every constructor, so these two values override anything set before it. A
		/// zero label width means the Text cell prints nothing.
		/// </summary>
		private void Init()
		{
			text.Width = 0;
			summaryLine.Thickness = 2;
		}

		/// <summary>
		/// The name of this RowCellInfo
		/// </summary>
		[DefaultValue("RowCellInfo")]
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
		/// Allows you to set the Text and RowCell for the column that the grand summary
		/// will be printed in.
		/// </summary>
		[Category("Summary"),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GrandSummaryCell GrandSummaryCell
		{
			set
			{
				// Replaces the whole grand-summary cell; null is accepted and stored.
				gsc = value;
			}
			get
			{
				return gsc;
			}
		}
		/// <summary>
		/// Do not print any summaries that are associated with this row
		/// </summary>
		[DefaultValue(false)]
		public bool SuppressSummaryPrinting
		{
			set
			{
				suppressSummaryPrinting = value;
			}
			get
			{
				return suppressSummaryPrinting;
			}
		}
		/// <summary>
		/// The x postition of the upper-left corner of the RowCell
		/// </summary>
		[DefaultValue(0F)]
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
		/// The Y position of the top-left corner of the RowCell.
		/// </summary>
		[DefaultValue(0F)]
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
		/// <summary>
		/// Indicates whether or not to print a line underneath this RowCellInfo 
		/// that was created by the specified LineInfo instance.
		/// </summary>
		[Category("Summary"),DefaultValue(false)]
		public bool PrintSummaryLine
		{
			set
			{
				printSummaryLine = value;
			}
			get
			{
				return printSummaryLine;
			}
		}
		/// <summary>
		/// Used internally by the engine.  
		/// This is where the data for the currentrow that represents a grouping of information is stored. E.g.  The  
		/// number of a total or Average over an entire page?
		/// </summary>
		[Browsable(false)]
		internal NumberCollection NumberCollection
		{
			set
			{
				// Set by the engine; it stays null on a freshly built instance.
				nc = value;
			}
			get
			{
				return nc;
			}
		}
		/// <summary>
		/// Used internally by the engine.  This is where the data for the grand total for this RowCellInfo instance is stored.
		/// E.g. the grand total number of a calculation on a page?
		///  </summary>
		[Browsable(false)]
		internal NumberCollection TotalNumberCollection
		{
			set
			{
				totalNumberCollection = value;
			}
			get
			{
				return totalNumberCollection;
			}
		}
		/// <summary>
		/// Format string used to format the summary (totals,count,averages,min,max)
		/// </summary>
		[DefaultValue(""),Category("Summary")]
		public string SummaryFormatString
		{
			set
			{
				// Kept separate from the value cell's own FormatString. The three-argument
				// SetFunction also writes it.
				summaryFormatString = value;
			}
			get
			{
				return summaryFormatString;
			}
		}
		/// <summary>
		/// The textual tag that will be used to indicate that the value is a sum from the database in
		/// any RowCell which is using this RowCellInfo as a summary.
		/// </summary>
		[Category("Summary"),DefaultValue("Total: ")]
		public string SummaryText
		{
			set
			{
				sumText = value;
			}

			get
			{
				return sumText;
			}
		}
		/// <summary>
		/// The textual tag that will be used to indicate that the value is an average from the database in
		/// any RowCell which is using this RowCellInfo as a summary.
		/// </summary>
		[Category("Summary"),DefaultValue("Average: ")]
		public string AverageText
		{
			set
			{
				averageText = value;
			}

			get
			{
				return averageText;
			}
		}
		/// <summary>
		/// The textual tag that will be used to indicate that the value is a count from the database in
		/// any RowCell which is using this RowCellInfo as a summary.
		/// </summary>
		[Category("Summary"),DefaultValue("Count: ")]
		public string CountText
		{
			set
			{
				countText = value;
			}

			get
			{
				return countText;
			}
		}
		/// <summary>
		/// The textual tag that will be used to indicate that the value is a minimum from the database in
		/// any RowCell which is using this RowCellInfo as a summary.
		/// </summary>
		[Category("Summary"),DefaultValue("Minimum: ")]
		public string MinimumText
		{
			set
			{
				minimumText = value;
			}

			get
			{
				return minimumText;
			}
		}
		/// <summary>
		/// The textual tag that will be used to indicate that the value is a maximum from the database in
		/// any RowCell which is using this RowCellInfo as a summary.
		/// </summary>
		[Category("Summary"),DefaultValue("Maximum: ")]
		public string MaximumText
		{
			set
			{
				maximumText = value;
			}

			get
			{
				return maximumText;
			}
		}

		/// <summary>
		/// The LineInfo indicating information about the line that is printed underneath this
		/// RowCellInfo if the PrintSummaryLine property is set to true. 
		/// </summary>
		[Category("Summary"),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineInfo SummaryLine
		{
			set
			{
				summaryLine = value;
			}

			get
			{
				return summaryLine;
			}
		}

		/// <summary>
		/// Description: If set to Delta P1 and P0 will be subtracted from each other.  If no other PEG functions are set to
		/// None.
		/// </summary>		
		[DefaultValue(false)]
		public bool Delta
		{
			set
			{
				// Stored as a plain flag; this class does no arithmetic with it.
				delta = value;
			}
			get
			{
				return delta;
			}
		}
		/// <summary>
		/// The function type to use for an Data table summary. 
		/// </summary>
		[Category("Summary"),DefaultValue(FunctionType.None),Description("The type of arithmetic function to perform on the data")]
		public FunctionType FunctionType
		{
			set
			{
				// Defaults to None. SetFunction sets this together with the value cell's data
				// type.
				functionType = value;
			}
			get
			{
				return functionType;
			}
		}

		/// <summary>
		/// Names of the columns in the lookup table to display in the RowCell.
		/// </summary>
		[Category("Lookup Table"),DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		 Description("The names of the columns in the lookup table to display on the report")]
		public string [] MappedColumns
		{
			set
			{
				// Stored by reference, so changing the array passed in also changes the mapped
				// columns. Assigning null replaces the empty default.
				mappedColumns = value;
			}
			get
			{
				return mappedColumns;
			}
		}
		/// <summary>
		///  The string that will join the information taken from the lookup table together.
		/// </summary>
		[Category("Lookup Table"),DefaultValue(""),
		 Description("The string that will separate the values in the cell values return from the lookup table")]
		public string ColumnSeparatorString
		{
			set
			{
				columnSeparatorString = value;
			}
			get
			{
				return columnSeparatorString;
			}
		}

		/// <summary>
		/// The lookup table to link to the field in the database defined by the DatabaseField property of this class.
		/// </summary>
		[Category("Lookup Table"),
		 Description("The name of data table used to link to this table on the LookupKeyColumn property.")]
		public DataTable LookupTable
		{
			set
			{
				// Stored by reference, so rows added to the table later are visible through this
				// property.
				lookupTable = value;
			}
			get
			{
				return lookupTable;
			}
		}
		/// <summary>
		/// The column name in the lookup table that we should use to relate it to the key column in our data table.
		/// </summary>
		[Category("Lookup Table"),DefaultValue(""),
		 Description("The name of the column in the lookup table.")]
		public string LookupKeyColumn
		{
			set
			{
				lookupKeyColumn = value;
			}
			get
			{
				return lookupKeyColumn;
			}
		}
		/// <summary>
		///  The column name in the database which will be used to go and query records from the lookup table to update the contents of this cell.
		/// </summary>	
		[DefaultValue(""),Description("The name of the column in the data table that this row will take the value of.")]
		public string DatabaseField
		{
			set
			{
				// Empty by default. The string constructors set it before Init runs.
				databaseField = value;
			}
			get
			{
				return databaseField;
			}
		}
		/// <summary>
		/// The RowCell to apply to the static-text part of information.  If the RowCell.Width is zero no data will be printed to this
		/// RowCell.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowCell Text
		{
			set
			{
				// Setting a new label cell does not run Init, so that cell keeps its own Width
				// (100 for a new RowCell) and prints. Give it Width 0 to keep the label hidden.
				text = value;
			}
			get
			{
				return text;
			}
		}
		/// <summary>
		/// The RowCell to apply to the database-text part of the information. The Text property of this class will be appended along the 
		/// left of any text that is shown in this RowCell.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowCell RowCell
		{
			set
			{
				// Replacing the value cell drops any DataType, width or outline the constructors
				// set on the old one.
				rowCell = value;
			}
			get
			{
				return rowCell;
			}
		}
		/// <summary>
		/// Sets up the instance of this class for create summary information.
		/// </summary>
		/// <param name="functionType">The type of calculation to make when asked to generate summary information.</param>
		/// <param name="dataType">The type of data to generate summary information on.</param>
		public void SetFunction(FunctionType functionType,DataType dataType)
		{
			// This two-argument form leaves SummaryFormatString unchanged. Passing DataType.Double
			// also sets the value cell's alignment to Far.
			this.functionType = functionType;
			rowCell.DataType = dataType;
		}
		/// <summary>
		/// Sets up the instance of this class for create summary information.
		/// </summary>
		/// <param name="functionType">The type of calculation to make when asked to generate summary information.</param>
		/// <param name="dataType">The type of data to generate summary information on.</param>
		/// <param name="format">The format string (if any) to apply to the number calculated. 
		/// Information on format strings is available by viewing the Examples of format strings on the frmReportEditor.</param>
		public void SetFunction(FunctionType functionType,DataType dataType,string format)
		{
			this.functionType = functionType;
			rowCell.DataType = dataType;
			// Overwrites any earlier summary format, even with an empty or null string.
			summaryFormatString = format;
		}
	}
}
