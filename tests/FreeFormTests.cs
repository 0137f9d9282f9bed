/*
 * Checks free-form reports on the rendered page bitmap. Positions given in centimetres are turned
 * into pixels by Px, and ink is counted inside small rectangles around each shape. The second test
 * shows that cells with a database field take their text from the table only when
 * UseTableInFreeForm is set.
 */
using System.Data;
using System.Drawing;
using Xunit;

namespace UniverseReport.Tests
{
	public class FreeFormTests
	{
		/// <summary>Pixels of a page, 96 to the inch, from centimetres.</summary>
		private static int Px(float centimetres)
		{
			// 0.3937 inches to the centimetre, times 96 pixels, truncated: for example, 12 cm
			// gives 453.54, so 453.
			return (int)(centimetres * 0.3937f * 96);
		}

		private static RowCellInfo Cell(float x, float y, string field, string text)
		{
			RowCellInfo cell = new RowCellInfo(x, y);
			cell.DatabaseField = field;
			cell.RowCell.Text = text;
			cell.RowCell.Font = new Font("Tahoma", 14f, FontStyle.Bold);
			return cell;
		}

		[Fact]
		public void FreeFormPageShowsEachShapeAndCellWhereItsPositionPutsIt()
		{
			using (Host host = new Host())
			{
				Report report = host.Report.Report;
				report.Settings.ReportType = ReportType.FreeForm;
				report.Settings.PrintHeading = PrintHeading.No;
				LineInfo line = new LineInfo(2, 12, 10, 12);
				line.Thickness = 3;
				report.Data.Lines.Add(line);
				// The probes find ink at the left edge, 12 cm, and the right edge, 16 cm, but none
				// inside, so the rectangle is drawn as an outline.
				report.Data.Rectangles.Add(new ReportRectangle(12, 2, 4, 3, Color.Black, 3));
				Bitmap red = new Bitmap(40, 40);
				using (Graphics g = Graphics.FromImage(red))
					g.Clear(Color.Red);
				ReportImage image = new ReportImage();
				image.Image = red;
				image.X = 2;
				image.Y = 16;
				report.Data.Images.Add(image);
				report.Data.FreeFormCells.Add(Cell(2, 3, "", "Invoice"));

				// With no table, a free-form report still renders one page and raises no message.
				host.Report.GenerateReport(null, PrintPageDisplay.PREVIEW);

				Assert.Empty(host.Messages);
				// The blank probe covers 2 to 10 cm across and 5 to 10 cm down, between the cell
				// and the line.
				Bitmap page = Assert.Single(host.Pages);
				Assert.True(host.Display.Controls[0].Visible);
				// Mono's GDI+ draws no text in inch units, so the cell's text is not looked for here.
				Assert.Equal(0, Host.Ink(page, new Rectangle(Px(2), Px(5), Px(8), Px(5))));
				Assert.True(Host.Ink(page, new Rectangle(Px(3), Px(12) - 3, 4, 6)) > 0);
				Assert.True(Host.Ink(page, new Rectangle(Px(12) - 3, Px(3), 6, 4)) > 0);
				Assert.True(Host.Ink(page, new Rectangle(Px(16) - 3, Px(3), 6, 4)) > 0);
				Assert.Equal(0, Host.Ink(page, new Rectangle(Px(13), Px(3), Px(2), Px(1))));
				// Red 5 pixels inside the image's corner at (2, 16) cm, and not 5 pixels to the
				// left of it.
				Assert.Equal(Color.Red.ToArgb(), page.GetPixel(Px(2) + 5, Px(16) + 5).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), page.GetPixel(Px(2) - 5, Px(16) + 5).ToArgb());
			}
		}

		[Fact]
		public void CellsWithDatabaseFieldsTakeTheTableRowsWhenUseTableInFreeFormIsSet()
		{
			using (Host host = new Host())
			{
				Report report = host.Report.Report;
				report.Settings.ReportType = ReportType.FreeForm;
				RowCellInfo customer = Cell(2, 3, "Customer", "");
				RowCellInfo label = Cell(2, 5, "", "Customer:");
				report.Data.FreeFormCells.Add(customer);
				report.Data.FreeFormCells.Add(label);
				DataTable table = Host.Orders(2);

				// Without UseTableInFreeForm, the field cell keeps its empty text.
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				Assert.Equal("", customer.RowCell.Text);
				Assert.Single(host.Pages);

				report.Settings.UseTableInFreeForm = true;
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				Assert.Empty(host.Messages);
				// Once the flag is set, the field cell takes a customer from the table, the label
				// with no field keeps its own text, and both rows still make one page.
				Assert.Equal("Blue Sky", customer.RowCell.Text);
				Assert.Equal("Customer:", label.RowCell.Text);
				Assert.Single(host.Pages);
			}
		}
	}
}
