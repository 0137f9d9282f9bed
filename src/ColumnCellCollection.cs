/*
 * Collects a report's column cells, adds them in bulk, and finds how many row-cell lines the
 * tallest column needs.
 */
using System;
using System.Collections.ObjectModel;

namespace UniverseReport
{
	[Serializable]
	public class ColumnCellCollection : Collection<ColumnCell>
	{
		public ColumnCellCollection()
		{
		}
		/// <summary>
		/// Add multiple ColumnCell objects into the collection
		/// </summary>
		/// <param name="columns"></param>
		public void AddRange(ColumnCell[] columns)
		{
			if (columns != null && columns.Length > 0)
				foreach (ColumnCell column in columns)
					Add(column);
		}

		/// <summary>
		/// Returns the largest RowCellInfoCollection count across the columns, or 0 when the
		/// collection is empty; e.g. counts 2, 5 and 3 give 5.
		/// </summary>
		internal int GetMaxAmountLinesUsedForRow()
		{
			int linesUsedInRow = 0;
			int linesUsed = 0;
			foreach (ColumnCell columnInfo in this)
			{
				linesUsed = columnInfo.RowCellInfoCollection.Count;
				if (linesUsedInRow < linesUsed)
					linesUsedInRow = linesUsed;
			}

			return linesUsedInRow;
		}
	}
}
