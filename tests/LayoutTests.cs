/*
 * Checks that a report layout survives saving and loading: the same pages, the same print run, and
 * a refusal of a stream that holds some other object. Layout combines the hierarchy with a title,
 * a text section, a lookup column, a line, a rectangle, an image and a free-form cell. Bytes turns
 * a page into raw pixels for exact comparison. The other tests drive the designer's save and load
 * verbs through their dialogs by way of the Host's watcher, and check which settings the designer
 * writes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;

namespace UniverseReport.Tests
{
	public class LayoutTests
	{
		private static byte[] Bytes(Bitmap page)
		{
			// Asking for 32bpp ARGB gives both compared pages one pixel format, so equal bytes
			// mean equal pixels; Stride times Height covers any row padding.
			BitmapData data = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			byte[] bytes = new byte[data.Stride * data.Height];
			Marshal.Copy(data.Scan0, bytes, 0, bytes.Length);
			page.UnlockBits(data);
			return bytes;
		}

		/// <summary>A hierarchy with summary lines, and a piece of every other part a layout holds.</summary>
		private static void Layout(Report report)
		{
			HierarchyTests.Layout(report);
			report.Settings.Header.ReportTitle = "Orders";
			report.Data.AddTextSection("By customer", true);
			DataTable lookup = new DataTable("Customers");
			lookup.Columns.Add("Name");
			RowCellInfo cell = new RowCellInfo("Customer");
			// Gives the column cell a DataTable of its own, so the layout carries a table as well
			// as the report's parts.
			cell.LookupTable = lookup;
			report.Data.ColumnCellCollection.Add(Host.Column("Customer", cell));
			report.Data.Lines.Add(new LineInfo(1, 1, 2, 2));
			report.Data.Rectangles.Add(new ReportRectangle(1, 1, 2, 2));
			ReportImage image = new ReportImage();
			image.Image = new Bitmap(4, 4);
			report.Data.Images.Add(image);
			report.Data.FreeFormCells.Add(new RowCellInfo(1, 1));
		}

		[Fact]
		public void LoadedLayoutRendersAndPrintsTheSamePagesAsTheSavedOne()
		{
			Bitmap[] pages;
			MemoryStream stream = new MemoryStream();
			using (Host saved = new Host())
			{
				Layout(saved.Report.Report);
				saved.Report.GenerateReport(HierarchyTests.Sorted(60), PrintPageDisplay.PREVIEW);
				pages = saved.Pages;
				// Saved after GenerateReport, into a stream that the second host reads from the
				// start.
				saved.Report.SaveLayout(stream);
			}
			using (Host loaded = new Host())
			{
				stream.Position = 0;
				loaded.Report.LoadLayout(stream);

				loaded.Report.GenerateReport(HierarchyTests.Sorted(60), PrintPageDisplay.PREVIEW);
				Assert.Empty(loaded.Messages);
				Bitmap[] again = loaded.Pages;
				Assert.Equal(pages.Length, again.Length);
				for (int i = 0; i < pages.Length; i++)
					Assert.True(Bytes(pages[i]).SequenceEqual(Bytes(again[i])), "page " + (i + 1) + " differs");

				int printed = 0;
				loaded.Report.PrintDocument.PrintPage += delegate { printed++; };
				// PreviewPrintController makes the pages in memory, so no printer is needed and
				// each page still raises PrintPage once.
				loaded.Report.PrintDocument.PrintController = new PreviewPrintController();
				loaded.Report.PrintReport(HierarchyTests.Sorted(60), PrintPageDisplay.PRINT);
				Assert.Empty(loaded.Messages);
				Assert.Equal(pages.Length, printed);

				// Saved again after the report filled its summary collections.
				loaded.Report.SaveLayout(new MemoryStream());

				// A file that holds another object is refused before that object is made.
				MemoryStream other = new MemoryStream();
				// A BinaryFormatter stream whose root is an ArrayList rather than a report.
				new BinaryFormatter().Serialize(other, new ArrayList { "Orders" });
				other.Position = 0;
				Report kept = loaded.Report.Report;
				Assert.Contains("ArrayList", Assert.Throws<SerializationException>(() => loaded.Report.LoadLayout(other)).Message);
				// The failed load leaves the control with the report it already had.
				Assert.Same(kept, loaded.Report.Report);
			}
		}

		[Fact]
		public void DesignerVerbsSaveAndLoadTheLayoutThroughTheDialogs()
		{
			string path = Path.Combine(Path.GetTempPath(), "layout-" + Guid.NewGuid() + ".lay");
			DesignSurface surface = new DesignSurface();
			using (Host host = new Host())
			{
				// A UserControl root makes the surface a designer host, in which the StarReport is
				// created together with its designer and verbs.
				surface.BeginLoad(typeof(UserControl));
				IDesignerHost designerHost = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
				StarReport designed = (StarReport)designerHost.CreateComponent(typeof(StarReport));
				DesignerVerbCollection verbs = designerHost.GetDesigner(designed).Verbs;
				// One column, so the saved file has content and the load can be checked by it.
				designed.Report.Data.ColumnCellCollection.Add(Host.Column("Customer", new RowCellInfo("Customer")));
				string browsed = null;
				host.OnWindow = window =>
				{
					if (window is frmSaveLayout)
					{
						// Browse opens the Save As window; the watcher hands that window to this
						// same handler, which fills it in and saves, so txtPath holds the chosen
						// path once the click returns.
						Host.Find<Button>(window, "btnShowFileDialog").PerformClick();
						browsed = Host.Find<TextBox>(window, "txtPath").Text;
						Host.Find<Button>(window, "btnSave").PerformClick();
					}
					else if (window.Text == "Save As")
					{
						// The editable combo box is the file-name box of the Save As window.
						window.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
						window.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
					}
				};
				verbs.Cast<DesignerVerb>().Single(v => v.Text == "Save Layout...").Invoke();
				Assert.Equal(path, browsed);
				Assert.True(new FileInfo(path).Length > 0);

				// Emptied, so the column found after loading can only come from the file.
				designed.Reset();
				bool closed = false;
				host.OnWindow = window =>
				{
					Host.Find<TextBox>(window, "txtPath").Text = path;
					Host.Find<Button>(window, "btnLoad").PerformClick();
					// Recorded here, before the watcher would close the window, so the test sees
					// whether Load itself closed the dialog.
					closed = !window.Visible;
				};
				verbs.Cast<DesignerVerb>().Single(v => v.Text == "Load Layout...").Invoke();
				Assert.True(closed);
				Assert.Equal("Customer", designed.Report.Data.ColumnCellCollection.Single().Text);
				Assert.Empty(host.Messages);

				host.OnWindow = window =>
				{
					Host.Find<TextBox>(window, "txtPath").Text = path + ".missing";
					Host.Find<Button>(window, "btnLoad").PerformClick();
				};
				verbs.Cast<DesignerVerb>().Single(v => v.Text == "Load Layout...").Invoke();
				// A file that is not there gives exactly one message, and that message names its
				// path.
				Assert.Contains(".missing", Assert.Single(host.Messages));
			}
			surface.Dispose();
			File.Delete(path);
		}

		[Fact]
		public void DesignerWritesEachSettingThatDiffersFromItsStartingValue()
		{
			ReportSettings settings = new Report().Settings;
			settings.OutlineTable = false;
			settings.PrintPageNumbers = false;
			settings.PrintRowSeparator = false;
			TextSection section = new TextSection("By customer", true);
			section.ForeColor = Color.White;

			// ShouldSerializeValue is true when the designer would write the property; each
			// property here was moved off its starting value.
			foreach (string name in new[] { "OutlineTable", "PrintPageNumbers", "PrintRowSeparator" })
				Assert.True(TypeDescriptor.GetProperties(settings)[name].ShouldSerializeValue(settings), name);
			Assert.True(TypeDescriptor.GetProperties(section)["ForeColor"].ShouldSerializeValue(section));
		}
	}
}
