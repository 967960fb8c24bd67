using System;

namespace DaldeRix.Skins
{
	/// <summary>
	/// An Attribute to mark a property as browsable on Skins settings.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class SkinBrowsebleOnlyAttribute : Attribute
	{
		/// <summary>
		/// An Attribute to mark a property as browsable on Skins settings.
		/// </summary>
		public SkinBrowsebleOnlyAttribute()
		{
		}
	}
}
