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

		/// <summary>The number of pages of the PDF file the printer stand-in writes next.</summary>
		private static int NextPdfPages(string[] before)
		{
			string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			Stopwatch clock = Stopwatch.StartNew();
			while (clock.Elapsed < TimeSpan.FromSeconds(60))
			{
				string pdf = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Except(before).FirstOrDefault() : null;
				if (pdf != null)
				{
					Thread.Sleep(1000);
					Process info = Process.Start(new ProcessStartInfo("pdfinfo", "\"" + pdf + "\"") { RedirectStandardOutput = true, UseShellExecute = false });
					string output = info.StandardOutput.ReadToEnd();
					info.WaitForExit();
					return int.Parse(output.Split('\n').Single(l => l.StartsWith("Pages:")).Substring(6).Trim());
				}
				Thread.Sleep(250);
			}
			throw new TimeoutException("no PDF in " + folder);
		}

		private static string[] Pdfs()
		{
			string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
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
				Assert.True(pages > 1);
				int printed = 0;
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
					while (printed < pages && clock.Elapsed < TimeSpan.FromSeconds(20))
						Application.DoEvents();
				};

				host.Report.ShowPreviewDialog();

				Assert.Empty(host.Messages);
				Assert.Same(host.Report.PrintDocument, shown.Document);
				Assert.Equal(pages, printed);
			}
		}
	}
}
