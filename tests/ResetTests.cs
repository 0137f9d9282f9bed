/*
 * Checks that Reset clears every collection of a full layout and puts each setting it was given
 * back to its default. It also checks that the filter form's SelectDistinct returns a sorted list
 * of a column's values, with each value once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using Xunit;

namespace UniverseReport.Tests
{
	public class ResetTests
	{
		[Fact]
		public void ResetEmptiesTheLayoutAndRestoresTheDefaults()
		{
			using (Host host = new Host())
			{
				Report report = host.Report.Report;
				HierarchyTests.Layout(report);
				report.Data.ColumnCellCollection.Add(Host.Column("Customer", new RowCellInfo("Customer")));
				report.Data.AddTextSection("Title");
				report.Data.Lines.Add(new LineInfo(1, 1, 5, 1));
				report.Data.Rectangles.Add(new ReportRectangle(1, 1, 2, 2));
				report.Data.Images.Add(new ReportImage());
				report.Data.FreeFormCells.Add(new RowCellInfo(1, 1));
				// Every setting below is moved off its default, so the asserts after Reset can
				// tell a restored value from an untouched one.
				report.Data.SubGroup.SkipPageOnChange = true;
				report.Settings.OutlineTable = false;
				report.Settings.PrintRowSeparator = false;
				report.Settings.PrintHeading = PrintHeading.No;
				report.Settings.ReportDate = PrintReportDateLocation.None;
				report.Settings.PrintPageNumbers = false;
				report.Settings.SumText = "Sum";
				report.Settings.PrintTotalRecords = true;
				report.Settings.RowSeparatorLine.Thickness = 3;
				report.Settings.RowSeparatorLine.Color = Color.Red;
				// Page settings belong to the control rather than the report, and Reset restores
				// them as well.
				host.Report.PageSettings.Landscape = true;

				host.Report.Reset();

				Assert.Empty(report.Data.Group.RowCellInfos);
				Assert.Empty(report.Data.SubGroup.Columns);
				Assert.Empty(report.Data.SubGroup.RowCellInfos);
				Assert.Empty(report.Data.SubGroup2.Columns);
				Assert.Empty(report.Data.SubGroup2.RowCellInfos);
				Assert.Empty(report.Data.ColumnCellCollection);
				Assert.Empty(report.Data.TextSections);
				Assert.Empty(report.Data.Lines);
				Assert.Empty(report.Data.Rectangles);
				Assert.Empty(report.Data.Images);
				Assert.Empty(report.Data.FreeFormCells);
				Assert.False(report.Data.SubGroup.SkipPageOnChange);
				// The hierarchy layout had set the type to Hierachy.
				Assert.Equal(ReportType.GeneralList, report.Settings.ReportType);
				Assert.True(report.Settings.OutlineTable);
				Assert.True(report.Settings.PrintRowSeparator);
				Assert.Equal(PrintHeading.OnFirstPage, report.Settings.PrintHeading);
				Assert.Equal(PrintReportDateLocation.RightTop, report.Settings.ReportDate);
				Assert.True(report.Settings.PrintPageNumbers);
				Assert.Equal("Total:", report.Settings.SumText);
				Assert.False(report.Settings.PrintTotalRecords);
				Assert.Equal(1, report.Settings.RowSeparatorLine.Thickness);
				Assert.Equal(Color.Black, report.Settings.RowSeparatorLine.Color);
				Assert.False(host.Report.PageSettings.Landscape);
			}
		}

		[Fact]
		public void SelectDistinctReturnsEachValueOnce()
		{
			DataTable table = Host.Orders(7);
			table.Rows[0]["Customer"] = DBNull.Value;
			table.Rows[4]["Customer"] = DBNull.Value;
			using (frmFilter filter = new frmFilter())
			{
				// The first argument names the returned table.
				DataTable distinct = filter.SelectDistinct("Customers", table, "Customer");
				Assert.Equal("Customers", distinct.TableName);
				// Rows 0 to 6 cycle through the three customers; rows 0 and 4 are null, and the
				// two nulls give one row. The result is sorted with null first, not in order of
				// first appearance, which would start with null, then Blue Sky.
				Assert.Equal(new object[] { DBNull.Value, "Acme", "Blue Sky", "O'Neil" }, distinct.Rows.Cast<DataRow>().Select(r => r[0]));
			}
		}
	}
}
