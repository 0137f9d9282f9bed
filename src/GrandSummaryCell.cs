/*
 * Holds the look of a grand total as a header ColumnCell plus a value RowCell, both started at a
 * width of 125, with the header outlined and drawn white on black and the value cell outlined.
 * GrandSummaryText reads and writes the header cell's text, so replacing ColumnCell also changes
 * what GrandSummaryText returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace UniverseReport
{
	[Serializable]
    public class GrandSummaryCell
    {

        ColumnCell columnCell = new ColumnCell();
        RowCell rowCell = new RowCell();
        /// <summary>
        /// Matches the DefaultValue on Name, so an unchanged name is treated as a default by the
        /// designer.
        /// </summary>
        string name = "GrandSummaryCell";

        public GrandSummaryCell()
        {
            columnCell.Text = "Total";
            columnCell.Width = 125;
            columnCell.OutlineColumn = true;
            columnCell.BackgroundColor = Color.Black;
            columnCell.ForeColor = Color.White;
            rowCell.Outline = true;
            rowCell.Width = 125;
        }

        public string GrandSummaryText
        {
            get
            {
                return columnCell.Text;
            }
            set
            {
                columnCell.Text = value;
            }
        }

        [DefaultValue("GrandSummaryCell")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public ColumnCell ColumnCell
        {
            get
            {
                return columnCell;
            }
            set
            {
                columnCell = value;
            }
        }

        public RowCell RowCell
        {
            get
            {
                return rowCell;
            }
            set
            {
                rowCell = value;
            }
        }

    }
}
