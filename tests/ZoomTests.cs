/*
 * Sets the print preview's zoom and page grid through the zoom list, the menu items and the table
 * picker, and checks the results on the PrintPreviewControl.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class ZoomTests
	{
		private static ToolStripMenuItem Item(Host host, string name)
		{
			// The menu items are private fields of StarReport, so they are read by reflection.
			return (ToolStripMenuItem)typeof(StarReport).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.Report);
		}

		[Fact]
		public void ZoomListMenusAndTablePickerSetThePreview()
		{
			using (Host host = new Host())
			{
				PrintPreviewControl preview = host.Report.PrintPreviewControl;
				ComboBox zoom = host.Find<ComboBox>("cbxZoom");
				// Index 2 of the list is 200%.
				zoom.SelectedIndex = 2;
				Assert.Equal(2.0, preview.Zoom);
				Assert.Equal("Zoom Factor: 200%", host.Find<StatusBar>("sb").Panels[2].Text);

				Item(host, "mn50").PerformClick();
				Assert.Equal(10, zoom.SelectedIndex);
				Assert.Equal(0.5, preview.Zoom);
				Item(host, "mnAuto").PerformClick();
				Assert.True(preview.AutoZoom);

				Item(host, "mn2x3").PerformClick();
				Assert.Equal(2, preview.Rows);
				Assert.Equal(3, preview.Columns);

				// The picker's grid cells are 20 pixels: a click at (45, 25) takes 2 rows by 3 columns.
				host.OnWindow = picker =>
				{
					MethodInfo click = typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance);
					// MouseEventArgs takes x = 25 and y = 45: x falls in the second 20-pixel
					// column and y in the third row, so the grid becomes 3 rows by 2 columns.
					click.Invoke(picker, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 25, 45, 0) });
				};
				// The button is hidden, so its click handler is called directly.
				host.Invoke("btnTablePicker_Click");
				Assert.Equal(3, preview.Rows);
				Assert.Equal(2, preview.Columns);

				// Escape hides the picker with Cancel set, and nothing changes.
				host.OnWindow = picker =>
				{
					MethodInfo key = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
					key.Invoke(picker, new object[] { new KeyEventArgs(Keys.Escape) });
				};
				host.Invoke("btnTablePicker_Click");
				Assert.Equal(3, preview.Rows);
				Assert.Equal(2, preview.Columns);

				// The tests reach these three controls even though they are hidden.
				Assert.False(zoom.Visible);
				Assert.False(host.Find<NumericUpDown>("neRows").Visible);
				Assert.False(host.Find<Button>("btnTablePicker").Visible);
			}
		}
	}
}
