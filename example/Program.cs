/*
 * The example: a window with a StarReport docked in it, showing a general list of orders made
 * from a small DataTable, with the amounts summed at the end.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace UniverseReport.Example
{
	/// <summary>
	/// Row i of the table takes customer i mod 4, item i mod 3, quantity i + 1 and the price of its
	/// item, because items and prices share the index i mod 3; row 5, for instance, is "Blue Sky
	/// Inc", "Stapler", 6, 7.99.
	/// </summary>
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Quantity", typeof(int));
			table.Columns.Add("Price", typeof(decimal));
			string[] customers = { "Acme Ltd", "Blue Sky Inc", "Corner Shop", "Delta Foods" };
			string[] items = { "Paper", "Pens", "Stapler" };
			decimal[] prices = { 4.50m, 1.25m, 7.99m };
			for (int i = 0; i < 12; i++)
				table.Rows.Add(customers[i % 4], items[i % 3], i + 1, prices[i % 3]);

			StarReport report = new StarReport();
			report.Dock = DockStyle.Fill;
			report.Report.Settings.Header.CompanyName = "Universe Stationery";
			report.Report.Settings.Header.ReportTitle = "Orders";
			report.Report.Data.ColumnCellCollection.Add(Column("Customer", 200, new RowCellInfo("Customer")));
			report.Report.Data.ColumnCellCollection.Add(Column("Item", 150, new RowCellInfo("Item")));
			report.Report.Data.ColumnCellCollection.Add(Column("Quantity", 100, new RowCellInfo("Quantity", DataType.Int32)));
			RowCellInfo price = new RowCellInfo("Price", 150);
			// The summed Price column adds each of the three prices four times over the twelve
			// rows: 4 × (4.50 + 1.25 + 7.99) = 54.96, printed as "54.96".
			price.SetFunction(FunctionType.Summary, DataType.Double, "0.00");
			report.Report.Data.ColumnCellCollection.Add(Column("Price", 150, price));

			Form form = new Form();
			form.Text = "StarReport example";
			form.Size = new System.Drawing.Size(1000, 750);
			form.Controls.Add(report);
			// The report is generated in the Load handler, so it runs after the report control has
			// been added to the form and the form is about to be shown.
			form.Load += delegate { report.GenerateReport(table, PrintPageDisplay.PREVIEW); };
			Application.Run(form);
		}

		/// <summary>
		/// Wraps a single RowCellInfo in a column titled text, with the given width.
		/// </summary>
		private static ColumnCell Column(string text, int width, RowCellInfo cell)
		{
			ColumnCell column = new ColumnCell(text, width);
			column.RowCellInfoCollection.Add(cell);
			return column;
		}
	}
}
