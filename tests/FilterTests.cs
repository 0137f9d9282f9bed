/*
 * Drives the filter dialog that StarReport's btnFilter button opens, reaching it through
 * host.OnWindow as a plain Form. Pick, Add and Conditions find the dialog's controls by name: they
 * choose a column, tick an option, set its value, press Add Filter and read back the condition
 * strings. Each test first generates a report, so there is a table to filter, then presses
 * btnFilter. It checks the conditions the dialog built, the messages the host collected, the sort
 * put on the table's DefaultView and how many rows the count cell gained.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class FilterTests
	{
		/// <summary>Chooses a column in the dialog's list, as a double click on it does.</summary>
		private static void Pick(Form filter, string column)
		{
			// Setting SelectedItem alone fires no double click, so the private handler is invoked
			// by reflection with a null sender to load the column's options.
			Host.Find<ListBox>(filter, "lbxFilters").SelectedItem = column;
			typeof(frmFilter).GetMethod("lbxFilters_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(filter, new object[] { null, EventArgs.Empty });
		}

		private static void Add(Form filter, string column, string option, string choice)
		{
			Pick(filter, column);
			Host.Find<CheckBox>(filter, option).Checked = true;
			// A null choice leaves cbxChoices as it is.
			if (choice != null)
				Host.Find<ComboBox>(filter, "cbxChoices").Text = choice;
			Host.Find<Button>(filter, "btnAddFilter").PerformClick();
		}

		private static string[] Conditions(Form filter)
		{
			// The strings are read in list order, which is the order the assertions expect them
			// in.
			return Host.Find<ListBox>(filter, "lbxSelectedFilters").Items.Cast<string>().ToArray();
		}

		/// <summary>A list of customers, quantities and a count of the rows it shows.</summary>
		private static RowCellInfo Layout(Host host)
		{
			// The Count cell sits on Customer. Its totals grow by one for each row a generated
			// report draws, so the difference in them measures what a filtered report showed.
			RowCellInfo count = new RowCellInfo("Customer");
			count.SetFunction(FunctionType.Count, DataType.String);
			host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Customer", count));
			host.Report.Report.Data.ColumnCellCollection.Add(Host.Column("Quantity", new RowCellInfo("Quantity")));
			return count;
		}

		[Fact]
		public void FilterTableRendersTheFilteredSortedReport()
		{
			using (Host host = new Host())
			{
				RowCellInfo count = Layout(host);
				DataTable table = Host.Orders(30);
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				// The count's totals run on over reports: the rows of the next one are what it adds.
				int before = GeneralListTests.Totals(count).GetCount();
				host.OnWindow = filter =>
				{
					Pick(filter, "Quantity");
					Host.Find<CheckBox>(filter, "chkNumberRange").Checked = true;
					Host.Find<NumericUpDown>(filter, "nuFrom").Value = 1;
					Host.Find<NumericUpDown>(filter, "nuTo").Value = 20;
					Host.Find<Button>(filter, "btnAddFilter").PerformClick();
					Add(filter, "Customer", "chkStringEqual", "O'Neil");
					Add(filter, "Item", "chkStringEqual", "Pens");
					ListBox selected = Host.Find<ListBox>(filter, "lbxSelectedFilters");
					// Index 2 is the third condition, the Item one, so only the quantity range and
					// the customer remain in force.
					selected.SelectedIndex = 2;
					Host.Find<Button>(filter, "btnRemoveFilter").PerformClick();
					Host.Find<CheckBox>(filter, "chkSort").Checked = true;
					Host.Find<ComboBox>(filter, "cbxSort").SelectedItem = "Quantity";
					// Sort order index 1 is the descending one; the assertion on DefaultView.Sort
					// expects "Quantity DESC".
					Host.Find<ComboBox>(filter, "cbxSortOrder").SelectedIndex = 1;
					Host.Find<Button>(filter, "btnOK").PerformClick();
				};
				host.Find<Button>("btnFilter").PerformClick();

				Assert.Empty(host.Messages);
				// O'Neil has quantities 3, 6, ... 30; six of them are at most 20, the last drawn is 3.
				Assert.Equal(6, GeneralListTests.Totals(count).GetCount() - before);
				// The second column's cell holds the text of the last row drawn. With quantities
				// sorted descending, O'Neil's six rows end on 3.
				Assert.Equal("3", ((ColumnCell)host.Report.Report.Data.ColumnCellCollection[1]).RowCellInfoCollection[0].RowCell.Text);
				Assert.Equal("Quantity DESC", table.DefaultView.Sort);
				// The table's outline runs down the left margin beside the six rows.
				Assert.True(Host.Ink(host.Pages[0], new Rectangle(47, 150, 3, 100)) > 100);
			}
		}

		[Fact]
		public void EachColumnTypeBuildsAConditionThatSelectsItsRows()
		{
			using (Host host = new Host())
			{
				Layout(host);
				DataTable table = Host.Orders(12);
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				string[] conditions = null;
				host.OnWindow = filter =>
				{
					// The expected strings below show the forms: integer equality is unquoted
					// ("[Quantity]=5"), while decimal equality is quoted ("[Price]='4.5'"). The
					// apostrophe in O'Neil is doubled, so it stays inside the row-filter string
					// literal.
					Add(filter, "Quantity", "chkNumberEqual", "5");
					Add(filter, "Customer", "chkStringEqual", "O'Neil");
					Add(filter, "Price", "chkDecimalEqual", "4.5");
					Pick(filter, "Price");
					Host.Find<CheckBox>(filter, "chkDecimalEqual").Checked = false;
					Host.Find<CheckBox>(filter, "chkDecimalRange").Checked = true;
					Host.Find<NumericUpDown>(filter, "nuDecimalFrom").Value = 2;
					Host.Find<NumericUpDown>(filter, "nuDecimalTo").Value = 5;
					Host.Find<Button>(filter, "btnAddFilter").PerformClick();
					Add(filter, "Ordered", "chkDateEqual", new DateTime(2026, 1, 3).ToString());
					Pick(filter, "Ordered");
					Host.Find<CheckBox>(filter, "chkDateEqual").Checked = false;
					Host.Find<CheckBox>(filter, "chkDateRange").Checked = true;
					// A picked day keeps the picker's time of day.
					Host.Find<DateTimePicker>(filter, "dtpFrom").Value = new DateTime(2026, 1, 2, 15, 30, 0);
					// Whatever the pickers' times, the range runs from midnight of the 2nd up to,
					// but not including, midnight of the 7th. That covers the whole of the 6th.
					Host.Find<DateTimePicker>(filter, "dtpTo").Value = new DateTime(2026, 1, 6, 9, 0, 0);
					Host.Find<Button>(filter, "btnAddFilter").PerformClick();
					conditions = Conditions(filter);
					// The conditions are read before Cancel closes the dialog.
					Host.Find<Button>(filter, "btnCancel").PerformClick();
				};
				host.Find<Button>("btnFilter").PerformClick();

				Assert.Empty(host.Messages);
				Assert.Equal(6, conditions.Length);
				Assert.Equal("[Quantity]=5", conditions[0]);
				Assert.Equal("[Customer]='O''Neil'", conditions[1]);
				Assert.Equal("[Price]='4.5'", conditions[2]);
				Assert.Equal("[Price]>=2 and [Price]<=5", conditions[3]);
				Assert.Equal("[Ordered]='" + new DateTime(2026, 1, 3) + "'", conditions[4]);
				Assert.Equal("[Ordered]>='" + new DateTime(2026, 1, 2) + "' and [Ordered]<'" + new DateTime(2026, 1, 7) + "'", conditions[5]);
				// Each condition is applied alone to the twelve rows. Quantity 5 gives 1 row and
				// every third customer is O'Neil, giving 4. Prices repeat 1.5, 3, 4.5, 6, so 4.5
				// gives 3 rows and 2 to 5 gives 6. The single day gives 1 row and the 2nd to the
				// 6th give 5.
				int[] rows = { 1, 4, 3, 6, 1, 5 };
				for (int i = 0; i < conditions.Length; i++)
					Assert.Equal(rows[i], new DataView(table, conditions[i], "", DataViewRowState.CurrentRows).Count);
			}
		}

		[Fact]
		public void AddFilterStoresNothingWithoutAColumnOrForAValueTheColumnCannotTake()
		{
			using (Host host = new Host())
			{
				Layout(host);
				host.Report.GenerateReport(Host.Orders(6), PrintPageDisplay.PREVIEW);
				Exception error = null;
				string[] conditions = null;
				host.OnWindow = filter =>
				{
					// The first press comes before any column is picked; it must not throw.
					error = Record.Exception(() => Host.Find<Button>(filter, "btnAddFilter").PerformClick());
					Add(filter, "Quantity", "chkNumberEqual", "");
					Add(filter, "Quantity", "chkNumberEqual", "many");
					Add(filter, "Price", "chkDecimalEqual", "");
					conditions = Conditions(filter);
					// The ?? keeps the first recorded exception, so a failure there is not
					// overwritten by the result of OK.
					error = error ?? Record.Exception(() => Host.Find<Button>(filter, "btnOK").PerformClick());
				};
				host.Find<Button>("btnFilter").PerformClick();

				Assert.Null(error);
				Assert.Empty(conditions);
				// The four Add Filter presses and OK together raise exactly three messages, all
				// Invalid Filter, and store no condition.
				Assert.Equal(3, host.Messages.Count);
				Assert.All(host.Messages, message => Assert.StartsWith("Star Report: Invalid Filter", message));
			}
		}

		[Fact]
		public void ConditionsAreRemovedOneOrAllAndNotAddedTwice()
		{
			using (Host host = new Host())
			{
				Layout(host);
				host.Report.GenerateReport(Host.Orders(6), PrintPageDisplay.PREVIEW);
				string[] afterRemove = null;
				string[] afterRemoveAll = null;
				// AnswerYes is set before the dialog opens. The Remove All confirmation, the
				// fourth expected message, is then answered yes and the list empties.
				host.AnswerYes = true;
				host.OnWindow = filter =>
				{
					Button remove = Host.Find<Button>(filter, "btnRemoveFilter");
					remove.PerformClick();
					Add(filter, "Quantity", "chkNumberEqual", "2");
					// The second Quantity filter is refused with the "already created" message,
					// since one column takes one condition.
					Add(filter, "Quantity", "chkNumberEqual", "2");
					Add(filter, "Customer", "chkStringEqual", "Acme");
					// With nothing selected, Remove shows "No Filter Selected"; with index 0
					// selected it removes the Quantity condition and leaves Acme's.
					Host.Find<ListBox>(filter, "lbxSelectedFilters").SelectedIndex = -1;
					remove.PerformClick();
					Host.Find<ListBox>(filter, "lbxSelectedFilters").SelectedIndex = 0;
					remove.PerformClick();
					afterRemove = Conditions(filter);
					Add(filter, "Quantity", "chkNumberEqual", "2");
					Host.Find<Button>(filter, "btnRemoveAll").PerformClick();
					afterRemoveAll = Conditions(filter);
					Host.Find<Button>(filter, "btnOK").PerformClick();
				};
				host.Find<Button>("btnFilter").PerformClick();

				Assert.Equal(new[] { "[Customer]='Acme'" }, afterRemove);
				Assert.Empty(afterRemoveAll);
				Assert.Equal(new[]
				{
					"No Filters: There are no filters to delete",
					"Filter Alreader Created: A filter has already been created for this column!",
					"No Filter Selected: Please select a filter to delete",
					"Confirm: Are you sure you want to remove all filters from this report?",
				}, host.Messages);
			}
		}

		[Fact]
		public void CancelChangesNothingAndNoTableHasNothingToFilter()
		{
			using (Host host = new Host())
			{
				RowCellInfo count = Layout(host);
				host.Find<Button>("btnFilter").PerformClick();
				// Before any report is generated, btnFilter only reports that there are no
				// records.
				Assert.Equal(new[] { "Reports: No records to filter" }, host.Messages);

				DataTable table = Host.Orders(9);
				host.Report.GenerateReport(table, PrintPageDisplay.PREVIEW);
				int before = GeneralListTests.Totals(count).GetCount();
				host.OnWindow = filter =>
				{
					Add(filter, "Customer", "chkStringEqual", "Acme");
					Host.Find<CheckBox>(filter, "chkSort").Checked = true;
					Host.Find<ComboBox>(filter, "cbxSort").SelectedItem = "Quantity";
					Host.Find<Button>(filter, "btnCancel").PerformClick();
				};
				host.Find<Button>("btnFilter").PerformClick();

				// After Cancel, the count still grows by all nine rows and the table has no sort,
				// so neither the Acme condition nor the sort was applied.
				Assert.Equal(9, GeneralListTests.Totals(count).GetCount() - before);
				Assert.Equal("", table.DefaultView.Sort);
			}
		}
	}
}
