// Stand-in for the outside CPC library (UI log, global platform flags, window-message constants),
// which is not part of this checkout and not on NuGet. Only the members DaldeRix.Skins calls.
using System;
using System.Diagnostics;

namespace CPC
{
	public static class UILog
	{
		public static void Log(string message)
		{
			Trace.WriteLine(message);
		}
	}

	public static class Global
	{
		/// <summary>
		/// True on the Windows 7 beta and release-candidate builds (6.1, before build 7600).
		/// </summary>
		public static bool IsWin7Beta
		{
			get
			{
				Version v = Environment.OSVersion.Version;
				return Environment.OSVersion.Platform == PlatformID.Win32NT && v.Major == 6 && v.Minor == 1 && v.Build < 7600;
			}
		}
	}

	public static class WmConst
	{
		public const int WM_NCHITTEST = 0x84;
	}
}
