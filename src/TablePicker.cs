/*
 * A small popup grid that picks how many pages StarReport previews at once, as rows x columns.
 * Moving the mouse over the grid marks the cells up to the pointer; a click takes them and hides
 * the picker with Cancel false. Escape, or a click elsewhere that takes the focus away, hides it
 * with Cancel true. The caller waits while the picker is Visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UniverseReport
{
	public class TablePicker : System.Windows.Forms.Form
	{
		private const int CELL_SIZE = 20;
		private const int GRID_ROWS = 4;
		private const int GRID_COLUMNS = 5;

		private int selectedRows = 1;
		private int selectedColumns = 1;
		private bool cancel = true;

		public TablePicker()
		{
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.KeyPreview = true;
			this.DoubleBuffered = true;
			this.BackColor = System.Drawing.Color.White;
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.ClientSize = new System.Drawing.Size(GRID_COLUMNS * CELL_SIZE + 1, GRID_ROWS * CELL_SIZE + 1 + this.Font.Height);
		}

		public int SelectedRows
		{
			get{ return selectedRows;}
		}

		public int SelectedColumns
		{
			get{ return selectedColumns;}
		}

		public bool Cancel
		{
			get{ return cancel;}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			selectedColumns = Math.Max(1, Math.Min(GRID_COLUMNS, e.X / CELL_SIZE + 1));
			selectedRows = Math.Max(1, Math.Min(GRID_ROWS, e.Y / CELL_SIZE + 1));
			Invalidate();
			base.OnMouseMove(e);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			OnMouseMove(e);
			cancel = false;
			Hide();
			base.OnMouseClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
				Hide();
			base.OnKeyDown(e);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			Hide();
			base.OnDeactivate(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			for(int row = 0; row < GRID_ROWS; row++)
			{
				for(int column = 0; column < GRID_COLUMNS; column++)
				{
					Rectangle cell = new Rectangle(column * CELL_SIZE, row * CELL_SIZE, CELL_SIZE, CELL_SIZE);
					if(row < selectedRows && column < selectedColumns)
						g.FillRectangle(SystemBrushes.Highlight, cell);
					g.DrawRectangle(SystemPens.ControlDark, cell);
				}
			}
			g.DrawString(selectedRows.ToString() + " x " + selectedColumns.ToString(), this.Font, SystemBrushes.ControlText, 2, GRID_ROWS * CELL_SIZE + 1);
			base.OnPaint(e);
		}
	}
}
