/*
 * Sets the application's current cursor to the wait cursor.
 */
using System.Windows.Forms;

namespace UniverseReport
{
	internal class Utility
	{
		public static void WaitCursor()
		{
			Cursor.Current = Cursors.WaitCursor;
		}
	}
}
