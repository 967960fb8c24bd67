using System;
using System.Reflection;

namespace DaldeRix.Skins.Common
{
	/// <summary>
	/// Declares on the application assembly which skin version it reads, per skin mode:
	/// [assembly: SkinVersion(1, 0)] or [assembly: SkinVersion(1, 0, Mode = "OSD")].
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public class SkinVersionAttribute : Attribute
	{
		private SkinVersion _version;
		private string _mode;

		public SkinVersionAttribute(uint majorVersion, uint minorVersion)
		{
			_version = new SkinVersion(majorVersion, minorVersion);
		}

		public SkinVersion Version
		{
			get { return _version; }
		}

		public string Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		/// <summary>
		/// The version declared for the mode, else the one declared without a mode. Null when the
		/// assembly is null or declares none, and then no version check is made.
		/// </summary>
		public static SkinVersion GetVersion(Assembly entryAssembly, string mode)
		{
			if (entryAssembly == null)
				return null;

			SkinVersion result = null;

			foreach (SkinVersionAttribute attr in entryAssembly.GetCustomAttributes(typeof(SkinVersionAttribute), false))
			{
				if (String.IsNullOrEmpty(attr.Mode) ? String.IsNullOrEmpty(mode) : attr.Mode == mode)
					return attr.Version;

				if (String.IsNullOrEmpty(attr.Mode))
					result = attr.Version;
			}

			return result;
		}
	}
}
