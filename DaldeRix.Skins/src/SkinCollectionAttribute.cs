using System;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Marks a collection class whose items the skin editor lists one by one as properties.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class SkinCollectionAttribute : Attribute
	{
		public SkinCollectionAttribute()
		{
		}
	}
}
