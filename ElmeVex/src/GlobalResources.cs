/*
 * Holds objects shared across the application and builds a version string from the executing
 * assembly's product version.
 */
using System.Diagnostics;
using System.Reflection;

using MinoBex;
using DaldeRix.Skins;
using System.Windows.Forms;

namespace ElmeVex
{
	class GlobalResources
	{
		public static ImageList m_ChannelTreeImageList;
		public static CSignalInfo m_SignalInfo;
		public static SkinContextMenuStrip m_ChannelListMenu;

		/// <summary>
		/// The minor part is padded to two digits, and a padded build part is added only when it is
		/// nonzero, so 2.5.3 gives 2.05.03 and 2.15.0 gives 2.15.
		/// </summary>
		public static string GetMeldaTraInterfaceVersion()
		{
			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			string s = fileVersionInfo.ProductMajorPart.ToString() + ".";
			if(fileVersionInfo.ProductMinorPart < 10)
			{
				s += "0";
			}
			s += fileVersionInfo.ProductMinorPart;
			if (fileVersionInfo.ProductBuildPart > 0)
			{
				s += ".";
				if(fileVersionInfo.ProductBuildPart < 10)
				{
					s += "0";
				}
				s += fileVersionInfo.ProductBuildPart;
			}
			return s;
		}
	}
}
