// Stand-in for the outside CSharpCustomTabControl library (themed colours of a custom tab control),
// which is not part of this checkout and not on NuGet. Only ToolBorder is used.
using System.Drawing;
using System.Windows.Forms.VisualStyles;

namespace CSharpCustomTabControl
{
	public static class ThemedColors
	{
		/// <summary>
		/// Border colour of the current visual style, SystemColors.ControlDark without one.
		/// </summary>
		public static Color ToolBorder
		{
			get
			{
				if (VisualStyleInformation.IsEnabledByUser && VisualStyleInformation.IsSupportedByOS)
					return VisualStyleInformation.TextControlBorder;
				return SystemColors.ControlDark;
			}
		}
	}
}
