/*
 * Builds a three-level hierarchy over the order table and checks both its totals and how it stops
 * on a missing field. Layout fills the Group, SubGroup and SubGroup2 levels and returns the summed
 * Price cell, whose grand total the test reads. Sorted orders the table's default view by
 * customer, then item.
 */
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class HierarchyTests
	{
		/// <summary>Customer, then item, then the order lines, with the price summed.</summary>
		internal static RowCellInfo Layout(Report report)
		{
			report.Settings.ReportType = ReportType.Hierachy;
			RowCellInfo customer = new RowCellInfo("Customer");
			customer.Delta = true;
			report.Data.Group.RowCellInfos.Add(customer);
			RowCellInfo item = new RowCellInfo("Item");
			item.Delta = true;
			report.Data.SubGroup.Columns.Add(new ColumnCell("Item", 150));
			report.Data.SubGroup.RowCellInfos.Add(item);
			report.Data.SubGroup.Indent = 40;
			RowCellInfo price = new RowCellInfo("Price");
			price.SetFunction(FunctionType.Summary, DataType.Double, "0.00");
			price.PrintSummaryLine = true;
			report.Data.SubGroup2.Columns.Add(new ColumnCell("Quantity", 100));
			report.Data.SubGroup2.Columns.Add(new ColumnCell("Price", 100));
			report.Data.SubGroup2.RowCellInfos.Add(new RowCellInfo("Quantity"));
			report.Data.SubGroup2.RowCellInfos.Add(price);
			return price;
		}

		internal static DataTable Sorted(int rows)
		{
			DataTable table = Host.Orders(rows);
			// Puts the rows of one customer and item next to each other in the default view.
			table.DefaultView.Sort = "Customer, Item";
			return table;
		}

		[Fact]
		public void GroupsRenderWithSubtotalsAndGrandTotal()
		{
			using (Host host = new Host())
			{
				RowCellInfo price = Layout(host.Report.Report);
				host.Report.GenerateReport(Sorted(60), PrintPageDisplay.PREVIEW);

				Assert.Empty(host.Messages);
				Assert.True(host.Pages.Length > 1);
				// 60 rows of 1.5 x (1, 2, 3, 4) sum to 225.
				Assert.Equal("225.00", price.GrandSummaryCell.RowCell.Text);
				Assert.Empty(GeneralListTests.Totals(price));

				// A field the table lacks ends the printing and the report after one message each.
				host.Report.Report.Data.SubGroup2.RowCellInfos.Add(new RowCellInfo("Colour"));
				int printed = 0;
				host.Report.PrintDocument.PrintController = new PreviewPrintController();
				// Cancel bounds the run at three pages; the assertion below expects the missing
				// field to stop it after the first page.
				host.Report.PrintDocument.PrintPage += (sender, e) => e.Cancel = ++printed > 3;
				host.Report.PrintReport(Sorted(60), PrintPageDisplay.PRINT);
				Assert.Equal(1, printed);
				DataTable table = Sorted(60);
				// Its ticks come through the message loop, so they run while a message box from
				// GenerateReport is still open.
				using (Timer rescue = new Timer())
				{
					// Should the report go on after the error, the column comes, so that it can end.
					rescue.Interval = 50;
					// After one message from the print and one from this preview the count is two,
					// so the column is added only once a third message appears.
					rescue.Tick += delegate { if (host.Messages.Count > 2 && !table.Columns.Contains("Colour")) table.Columns.Add("Colour"); };
					rescue.Start();
					host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				}
				// One message from PrintReport and one from GenerateReport.
				Assert.Equal(2, host.Messages.Count);
				Assert.All(host.Messages, message => Assert.Contains("Colour", message));
			}
		}
	}
}
