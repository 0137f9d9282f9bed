using System;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UniverseReport
{
	#region Private Classes
	/// <summary>
	/// Renderer Stylizer enum
	/// </summary>
	enum Schemes
	{
		/// <summary>
		/// Internal to the assembly; MacOs is zero and therefore the default scheme.
		/// </summary>
		MacOs,
		Xp,
		Plex
	};

	/// <summary>
	/// Button State Enum
	/// </summary>
	enum State
	{
		/// <summary>
		/// Starts at one, so a default State value of zero matches no named member.
		/// </summary>
		Normal = 1,
		MouseOver = 2,
		MouseDown = 3,
		Disable = 4,
        Default = 5,
		Focused = 6
	};
	#endregion
}
