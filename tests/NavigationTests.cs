/*
 * Drives the preview's page navigation through the next, previous, first and last buttons, the
 * page number box and the per-page buttons, and checks which page picture is visible and what the
 * status bar shows. Generated makes a one-column list from a given number of order rows, and the
 * caller disposes it; Shown gives the index of the visible page. The last test makes several
 * reports one after another on one host to check that each starts at page one.
 */
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class NavigationTests
	{
		private static int Shown(Host host)
		{
			// Index among the Display's page pictures, counted from 0; -1 when none is visible.
			return host.Display.Controls.OfType<PictureBox>().ToList().FindIndex(p => p.Visible);
		}

		private static Host Generated(int rows)
		{
			Host host = new Host();
			host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Customer", new RowCellInfo("Customer")));
			host.Report.GenerateReport(Host.Orders(rows), PrintPageDisplay.PREVIEW);
			return host;
		}

		[Fact]
		public void ButtonsPageBoxAndPageButtonsChangeTheShownPage()
		{
			using (Host host = Generated(120))
			{
				int pages = host.Pages.Length;
				// 120 rows give four pages here; in the next tests 80 rows give three and 5 give
				// one.
				Assert.Equal(4, pages);
				StatusBar status = host.Find<StatusBar>("sb");
				Assert.Equal(0, Shown(host));

				host.Find<Button>("btnNextPage").PerformClick();
				Assert.Equal(1, Shown(host));
				Assert.Equal("Current Page No.: 2", status.Panels[0].Text);
				Assert.Equal("Total Pages: 4", status.Panels[1].Text);
				Assert.Equal("Zoom Factor: 100%", status.Panels[2].Text);

				host.Find<Button>("btnLast").PerformClick();
				Assert.Equal(3, Shown(host));
				host.Find<Button>("btnPreviousPage").PerformClick();
				Assert.Equal(2, Shown(host));
				host.Find<Button>("btnFirst").PerformClick();
				Assert.Equal(0, Shown(host));

				// The box counts pages from 1, so 3 shows the picture at index 2.
				host.Find<NumericUpDown>("nePages").Value = 3;
				Assert.Equal(2, Shown(host));
				Assert.Equal("Current Page No.: 3", status.Panels[0].Text);

				// Each page has a button labelled with its number.
				Button second = host.Find<Panel>("pnlPage").Controls.OfType<Button>().Single(b => b.Text == "Page: 2");
				second.PerformClick();
				Assert.Equal(1, Shown(host));
			}
		}

		[Fact]
		public void NavigationStopsAtTheFirstAndLastPage()
		{
			using (Host host = Generated(80))
			{
				Assert.Equal(3, host.Pages.Length);
				// On the first page, previous changes nothing.
				host.Find<Button>("btnPreviousPage").PerformClick();
				Assert.Equal(0, Shown(host));
				// Four clicks from page 1 of 3 stop on page 3.
				for (int i = 0; i < 4; i++)
					host.Find<Button>("btnNextPage").PerformClick();
				Assert.Equal(2, Shown(host));
				Assert.Equal(3, host.Find<NumericUpDown>("nePages").Value);

				// A shorter report lowers the last page.
				host.Report.GenerateReport(Host.Orders(5), PrintPageDisplay.PREVIEW);
				Assert.Single(host.Pages);
				host.Find<Button>("btnLast").PerformClick();
				Assert.Equal(1, host.Find<NumericUpDown>("nePages").Value);
				Assert.Equal(0, Shown(host));
			}
		}

		[Fact]
		public void EachNewReportStartsAtPageOneAndCountsTheDisplayedPages()
		{
			using (Host host = new Host())
			{
				StatusBar status = host.Find<StatusBar>("sb");
				Button next = host.Find<Button>("btnNextPage");
				for (int report = 0; report < 2; report++)
				{
					// A list of three pages, shown at page 2, then made again.
					host.Report.Reset();
					host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Customer", new RowCellInfo("Customer")));
					host.Report.GenerateReport(Host.Orders(80), PrintPageDisplay.PREVIEW);
					// Moved to page 2, so the regeneration below has a page to set back.
					next.PerformClick();
					host.Report.GenerateReport(Host.Orders(80), PrintPageDisplay.PREVIEW);
					Assert.Equal(0, Shown(host));
					Assert.Equal(1, host.Find<NumericUpDown>("nePages").Value);
					Assert.Equal("Current Page No.: 1", status.Panels[0].Text);
					next.PerformClick();
					Assert.Equal(1, Shown(host));
					if (report == 1)
						host.Find<Button>("btnFirst").PerformClick();

					// Then a free-form page from page 2, or a view with no row from page 1: one page,
					// and no page buttons.
					DataTable none = Host.Orders(5);
					// The five rows have quantities 1 to 5, so the filtered view holds no row.
					none.DefaultView.RowFilter = "Quantity > 100";
					if (report == 0)
					{
						host.Report.Report.Settings.ReportType = ReportType.FreeForm;
						host.Report.Report.Data.Rectangles.Add(new ReportRectangle(2, 2, 4, 3, Color.Black, 1));
					}
					// Round 0 passes no table at all, for the free-form page.
					host.Report.GenerateReport(report == 0 ? null : none, PrintPageDisplay.PREVIEW);
					Assert.Single(host.Pages);
					Assert.Equal("Current Page No.: 1", status.Panels[0].Text);
					Assert.Equal("Total Pages: 1", status.Panels[1].Text);
					// The page-button panel is hidden when there is a single page.
					Assert.False(host.Find<Panel>("pnlPage").Visible);
					next.PerformClick();
					host.Find<Button>("btnLast").PerformClick();
					Assert.Equal(0, Shown(host));
				}
			}
		}
	}
}
