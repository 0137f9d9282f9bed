/*
 * Tests general list reports over tables from Host.Orders. The report settings, lookups and
 * function cells are set on host.Report before GenerateReport. Totals reads each function cell's
 * running values through the non-public TotalNumberCollection property, and FilterTests uses it as
 * well. The assertions check page count and page buttons, totals, the cell text left by the last
 * row, messages, and pixels of the rendered pages.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class GeneralListTests
	{
		internal static NumberCollection Totals(RowCellInfo cell)
		{
			// Reflection is used because the property is not public; renaming it breaks these
			// tests and FilterTests.
			return (NumberCollection)typeof(RowCellInfo).GetProperty("TotalNumberCollection", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cell);
		}

		[Fact]
		public void ListOfMoreRowsThanAPageRendersSeveralPagesWithPageButtons()
		{
			using (Host host = new Host())
			{
				Report report = host.Report.Report;
				report.Settings.Header.CompanyName = "Universe";
				report.Settings.Header.ReportTitle = "Orders";
				report.Settings.ColorAlternateRows = true;
				report.Settings.AlternateRowColor = Color.FromArgb(255, 0, 0);
				report.Settings.PrintTableGrid = true;
				report.Data.AddTextSection("Orders of the year", true);

				DataTable countries = new DataTable();
				countries.Columns.Add("Name");
				countries.Columns.Add("City");
				countries.Columns.Add("Country");
				countries.Rows.Add("Acme", "London", "UK");
				countries.Rows.Add("Blue Sky", "Paris", "FR");
				// The Customer value is matched against the Name column of countries, and City and
				// Country of the match are joined with ", ".
				RowCellInfo lookup = new RowCellInfo("Customer");
				lookup.LookupTable = countries;
				lookup.LookupKeyColumn = "Name";
				lookup.MappedColumns = new string[] { "City", "Country" };
				lookup.ColumnSeparatorString = ", ";

				RowCellInfo sum = new RowCellInfo("Price");
				sum.SetFunction(FunctionType.Summary, DataType.Double, "0.00");
				RowCellInfo average = new RowCellInfo("Price");
				average.SetFunction(FunctionType.Average, DataType.Double, "0.00");
				RowCellInfo maximum = new RowCellInfo("Quantity");
				maximum.SetFunction(FunctionType.Maximum, DataType.Int32);
				RowCellInfo minimum = new RowCellInfo("Quantity");
				minimum.SetFunction(FunctionType.Minimum, DataType.Int32);
				RowCellInfo count = new RowCellInfo("Item");
				count.SetFunction(FunctionType.Count, DataType.String);
				RowCellInfo ordered = new RowCellInfo("Ordered", DataType.DateTime);
				ordered.RowCell.FormatString = "yyyy-MM-dd";

				ColumnCell oneLine = Host.Column("Customer / Item", new RowCellInfo("Customer"), count);
				oneLine.RowCellInfoPosition = RowCellInfoPosition.OneLine;
				report.Data.ColumnCellCollection.Add(oneLine);
				report.Data.ColumnCellCollection.Add(Host.Column("Where", lookup, ordered));
				report.Data.ColumnCellCollection.Add(Host.Column("Quantity", maximum, minimum));
				report.Data.ColumnCellCollection.Add(Host.Column("Price", sum, average));

				host.Report.GenerateReport(Host.Orders(100), PrintPageDisplay.PREVIEW);

				Assert.Empty(host.Messages);
				Bitmap[] pages = host.Pages;
				Assert.True(pages.Length > 1);
				Panel pageButtons = host.Find<Panel>("pnlPage");
				Assert.True(pageButtons.Visible);
				// There is one page button for each rendered page, and the last reads "Page: N".
				Assert.Equal(pages.Length, pageButtons.Controls.Count);
				Assert.Equal("Page: " + pages.Length, pageButtons.Controls[pages.Length - 1].Text);

				// 100 rows: Price is 1.5 x (1, 2, 3, 4) over and over, Quantity 1 to 100.
				Assert.Equal(375.0, Totals(sum).GetSum());
				// The sum above is 25 cycles × (1.5 + 3 + 4.5 + 6) = 375; Count counts all 100
				// Item values.
				Assert.Equal(100, Totals(count).GetCount());
				Assert.Equal(100.0, Totals(maximum).GetMaximum());
				Assert.Equal(1.0, Totals(minimum).GetMinimum());
				// The last row is Acme's, looked up and joined with the separator, its date formatted.
				Assert.Equal("London, UK", lookup.RowCell.Text);
				Assert.Equal("2026-04-10", ordered.RowCell.Text);
				// Scans x = 60 from y 200 to 599 for the alternate row colour; FromArgb(255, 0, 0)
				// has the same ARGB as Color.Red.
				Assert.Contains(Enumerable.Range(0, 400).Select(y => pages[0].GetPixel(60, 200 + y)), c => c.ToArgb() == Color.Red.ToArgb());
			}
		}

		[Fact]
		public void LookupWithoutMatchShowsNoMatchAndMissingColumnIsReported()
		{
			using (Host host = new Host())
			{
				DataTable countries = new DataTable();
				countries.Columns.Add("Name");
				countries.Columns.Add("Country");
				RowCellInfo lookup = new RowCellInfo("Customer");
				lookup.LookupTable = countries;
				lookup.LookupKeyColumn = "Name";
				lookup.MappedColumns = new string[] { "Country" };
				host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Where", lookup));
				host.Report.GenerateReport(Host.Orders(3), PrintPageDisplay.PREVIEW);
				// An empty lookup table gives "No Match" without a message.
				Assert.Equal("No Match", lookup.RowCell.Text);
				Assert.Empty(host.Messages);

				// Colour is not a column of the table, so generation reports one "Report Error"
				// that names it.
				host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Missing", new RowCellInfo("Colour")));
				host.Report.GenerateReport(Host.Orders(3), PrintPageDisplay.PREVIEW);
				Assert.Single(host.Messages);
				Assert.StartsWith("Report Error: ", host.Messages[0]);
				Assert.Contains("Colour", host.Messages[0]);

				// Printed, the same column ends the printing after its first page and one message.
				int printed = 0;
				host.Report.PrintDocument.PrintController = new PreviewPrintController();
				// The handler cancels after a third page, which bounds the loop; the assertions
				// expect printing to stop after the first page.
				host.Report.PrintDocument.PrintPage += (sender, e) => e.Cancel = ++printed > 3;
				host.Report.PrintReport(Host.Orders(3), PrintPageDisplay.PRINT);
				Assert.Equal(1, printed);
				Assert.Equal(2, host.Messages.Count);
			}
		}

		[Fact]
		public void CountSkipsEmptyCellsAndOtherFunctionsTakeThemAsZero()
		{
			using (Host host = new Host())
			{
				DataTable table = Host.Orders(4);
				// One Price becomes DBNull. Count leaves it out, giving 3, while Average takes it
				// as 0 over four rows.
				table.Rows[1]["Price"] = DBNull.Value;
				RowCellInfo count = new RowCellInfo("Price");
				count.SetFunction(FunctionType.Count, DataType.Double);
				RowCellInfo average = new RowCellInfo("Price");
				average.SetFunction(FunctionType.Average, DataType.Double);
				host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Price", count, average));
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);

				Assert.Equal(3, Totals(count).GetCount());
				// 1.5 + 0 + 4.5 + 6 over four rows.
				Assert.Equal(3.0, Totals(average).GetAverage());
			}
		}

		[Fact]
		public void NoTableShowsNoRecordsAndAnEmptyViewRendersOnePage()
		{
			using (Host host = new Host())
			{
				host.Report.GenerateReport(null, PrintPageDisplay.PREVIEW);
				Assert.Equal(new[] { "Report: No records to print" }, host.Messages);
				Assert.Empty(host.Pages);

				// An empty table raises no new "no records" stop and still renders one page.
				host.Report.GenerateReport(Host.Orders(0), PrintPageDisplay.PREVIEW);
				Assert.Single(host.Pages);
			}
		}

		[Fact]
		public void EachCellTrimmingDrawsTheStringTrimmingOfItsName()
		{
			using (Host host = new Host())
			{
				ReportSettings settings = host.Report.Report.Settings;
				settings.PrintHeading = PrintHeading.No;
				settings.ReportDate = PrintReportDateLocation.None;
				settings.PrintRowSeparator = false;
				settings.OutlineTable = false;
				DataTable table = new DataTable();
				table.Columns.Add("Text");
				table.Rows.Add("Averylongword second third");
				// Each Trimming is matched to the StringTrimming of the same name by Enum.Parse.
				// The 60-pixel cell is too narrow for the text, so each trimming has an effect.
				Trimming[] trimmings = (Trimming[])Enum.GetValues(typeof(Trimming));
				RowCellInfo[] cells = new RowCellInfo[trimmings.Length];
				for (int i = 0; i < trimmings.Length; i++)
				{
					cells[i] = new RowCellInfo("Text", 60);
					// Character is left as the default.
					if (trimmings[i] != Trimming.Character)
						cells[i].RowCell.CellFormat.Trimming = trimmings[i];
					ColumnCell column = new ColumnCell(trimmings[i].ToString(), 100);
					column.RowCellInfoCollection.Add(cells[i]);
					host.Report.Report.Data.ColumnCellCollection.Add(column);
				}
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				Bitmap page = Assert.Single(host.Pages);

				// The first row lies below the blank line and the column titles, whose lower line covers its top two pixels.
				int height = settings.HeaderFont.Height;
				for (int i = 0; i < trimmings.Length; i++)
				{
					// Columns start at x 48 and are 100 pixels apart, and the first row starts two
					// font heights down.
					Rectangle cell = new Rectangle(48 + i * 100, 2 * height, 60, height);
					Bitmap expected = new Bitmap(page.Width, page.Height);
					using (Graphics g = Graphics.FromImage(expected))
					using (StringFormat format = new StringFormat())
					using (Brush brush = new SolidBrush(cells[i].RowCell.ForeColor))
					{
						// The expected bitmap uses the same smoothing and text hint as the report
						// page, so the two can match pixel for pixel. The text is drawn with a
						// leading space, as the report draws it.
						g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
						g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
						format.Trimming = (StringTrimming)Enum.Parse(typeof(StringTrimming), trimmings[i].ToString());
						g.DrawString(" " + table.Rows[0][0], cells[i].RowCell.Font, brush, cell, format);
					}
					// The border pixels are skipped, along with the top two rows, which the
					// titles' line covers.
					for (int x = cell.Left + 1; x < cell.Right - 1; x++)
						for (int y = cell.Top + 2; y < cell.Bottom - 1; y++)
							Assert.True(expected.GetPixel(x, y) == page.GetPixel(x, y), trimmings[i] + " at " + x + "," + y);
				}
			}
		}
	}
}
