/*
 * Prints reports and checks that each report page becomes one page of the PDF file that printing
 * writes into a folder. Layout sets up either a hierarchy or a list with a summed Price. Pdfs and
 * NextPdfPages find the file that printing adds and read its page count with the pdfinfo tool. A
 * second test checks that the preview dialog draws the same pages as the report.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class PrintingTests
	{
		private static System.Data.DataTable Layout(Report report, string type)
		{
			if (type == "hierarchy")
			{
				HierarchyTests.Layout(report);
				return HierarchyTests.Sorted(60);
			}
			RowCellInfo price = new RowCellInfo("Price");
			price.SetFunction(FunctionType.Summary, DataType.Double, "0.00");
			price.PrintSummaryLine = true;
			report.Data.ColumnCellCollection.Add(Host.Column("Customer", new RowCellInfo("Customer")));
			report.Data.ColumnCellCollection.Add(Host.Column("Price", price));
			return Host.Orders(80);
		}

		/// <summary>Where the printer stand-in writes its PDF files.</summary>
		private static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

		private static string[] Pdfs()
		{
			return Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder, "*.pdf") : new string[0];
		}

		/// <summary>The number of pages of the PDF file the printer stand-in writes next.</summary>
		private static int NextPdfPages(string[] before)
		{
			Stopwatch clock = Stopwatch.StartNew();
			// Polls every half second for up to a minute.
			while (clock.Elapsed < TimeSpan.FromSeconds(60))
			{
				Thread.Sleep(500);
				// The first PDF that is not in the snapshot taken before printing.
				string pdf = Pdfs().Except(before).FirstOrDefault();
				if (pdf == null)
					continue;
				// Read again until the file is whole.
				Process info = Process.Start(new ProcessStartInfo("pdfinfo", "\"" + pdf + "\"") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
				string pages = info.StandardOutput.ReadToEnd().Split('\n').FirstOrDefault(l => l.StartsWith("Pages:"));
				info.WaitForExit();
				if (info.ExitCode == 0 && pages != null)
					return int.Parse(pages.Substring(6).Trim());
			}
			throw new TimeoutException("no PDF in " + PdfFolder);
		}

		[Theory]
		[InlineData("list")]
		[InlineData("hierarchy")]
		public void PrintReportPrintsOnePdfPagePerReportPage(string type)
		{
			using (Host host = new Host())
			{
				System.Data.DataTable table = Layout(host.Report.Report, type);
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				int pages = host.Pages.Length;
				// More than one page, so HasMorePages is checked both true and false.
				Assert.True(pages > 1);
				int printed = 0;
				// HasMorePages is true on every page but the last.
				host.Report.PrintDocument.PrintPage += (sender, e) => { printed++; Assert.Equal(printed < pages, e.HasMorePages); };
				string[] before = Pdfs();

				host.Report.PrintReport(table, PrintPageDisplay.PRINT);

				Assert.Empty(host.Messages);
				Assert.Equal(pages, printed);
				Assert.Equal(pages, NextPdfPages(before));
			}
		}

		[Fact]
		public void PreviewDialogShowsTheSamePagesAsTheReport()
		{
			using (Host host = new Host())
			{
				System.Data.DataTable table = Layout(host.Report.Report, "list");
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				int pages = host.Pages.Length;
				int printed = 0;
				host.Report.PrintDocument.PrintPage += (sender, e) => { printed++; Assert.Equal(printed < pages, e.HasMorePages); };
				PrintPreviewControl shown = null;
				host.OnWindow = window =>
				{
					shown = window.Controls.OfType<PrintPreviewControl>().Single();
					Stopwatch clock = Stopwatch.StartNew();
					// Pumps events inside the dialog until every page has been drawn or 20 seconds
					// have passed; the watcher closes the dialog afterwards.
					while (printed < pages && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();
				};

				host.Report.ShowPreviewDialog();

				Assert.Empty(host.Messages);
				// The dialog previews the control's own PrintDocument.
				Assert.Same(host.Report.PrintDocument, shown.Document);
				Assert.Equal(pages, printed);
			}
		}
	}
}
