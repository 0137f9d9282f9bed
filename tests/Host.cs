/*
 * A form with a StarReport docked in it, as a host program has it, and a watcher that answers the
 * windows the report opens: a message box is noted (caption: text) and closed, or answered Yes
 * when AnswerYes is set; any other window but the host's goes to OnWindow, and is closed after it if
 * still open. The watcher is a WinForms timer, so it runs inside the modal loops of those windows;
 * it watches every window, so one host is open at a time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace UniverseReport.Tests
{
	internal sealed class Host : IDisposable
	{
		public readonly Form Form = new Form();
		public readonly StarReport Report = new StarReport();
		public readonly List<string> Messages = new List<string>();
		public bool AnswerYes;
		public Action<Form> OnWindow;
		private readonly Timer watcher = new Timer();
		private readonly HashSet<Form> seen = new HashSet<Form>();

		public Host()
		{
			Form.Size = new Size(1000, 750);
			Report.Dock = DockStyle.Fill;
			Form.Controls.Add(Report);
			Form.Show();
			watcher.Interval = 50;
			watcher.Tick += Watch;
			watcher.Start();
			Application.DoEvents();
		}

		private void Watch(object sender, EventArgs e)
		{
			foreach (Form window in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (window == Form || !window.Visible || !seen.Add(window))
					continue;
				FieldInfo text = window.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (text != null)
				{
					Messages.Add(window.Text + ": " + text.GetValue(window));
					Button yes = window.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Yes");
					if (AnswerYes && yes != null)
						yes.PerformClick();
					else
						window.Close();
					seen.Remove(window);
				}
				else
				{
					// Answered after this tick, so that the windows it opens are watched in turn.
					window.BeginInvoke(new Action(() =>
					{
						if (OnWindow != null)
							OnWindow(window);
						if (window.Visible)
							window.Close();
						seen.Remove(window);
					}));
				}
			}
		}

		public T Find<T>(string name) where T : Control
		{
			return Find<T>(Report, name);
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public Display Display
		{
			get { return Find<Display>("display"); }
		}

		/// <summary>The bitmaps of the pages the Display holds, in order.</summary>
		public Bitmap[] Pages
		{
			get { return Display.Controls.OfType<PictureBox>().Select(p => (Bitmap)p.Image).ToArray(); }
		}

		/// <summary>Calls one of the report's own event handlers, for controls it keeps hidden.</summary>
		public void Invoke(string handler)
		{
			typeof(StarReport).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(Report, new object[] { null, EventArgs.Empty });
		}

		public void Dispose()
		{
			watcher.Dispose();
			Form.Dispose();
		}

		/// <summary>Orders: Customer, Item, Quantity (int), Price (decimal), Ordered (DateTime).</summary>
		public static DataTable Orders(int rows)
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Customer", typeof(string));
			table.Columns.Add("Item", typeof(string));
			table.Columns.Add("Quantity", typeof(int));
			table.Columns.Add("Price", typeof(decimal));
			table.Columns.Add("Ordered", typeof(DateTime));
			string[] customers = { "Acme", "Blue Sky", "O'Neil" };
			string[] items = { "Paper", "Pens" };
			for (int i = 0; i < rows; i++)
				table.Rows.Add(customers[i % 3], items[i % 2], i + 1, 1.5m * (i % 4 + 1), new DateTime(2026, 1, 1).AddDays(i));
			return table;
		}

		public static ColumnCell Column(string text, params RowCellInfo[] cells)
		{
			ColumnCell column = new ColumnCell(text, 150);
			foreach (RowCellInfo cell in cells)
				column.RowCellInfoCollection.Add(cell);
			return column;
		}

		/// <summary>Counts the non-white pixels of a bitmap inside a rectangle.</summary>
		public static int Ink(Bitmap page, Rectangle area)
		{
			int count = 0;
			for (int x = area.Left; x < area.Right; x++)
				for (int y = area.Top; y < area.Bottom; y++)
				{
					Color c = page.GetPixel(x, y);
					if (c.A > 0 && (c.R < 200 || c.G < 200 || c.B < 200))
						count++;
				}
			return count;
		}
	}
}
