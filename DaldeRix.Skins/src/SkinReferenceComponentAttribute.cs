using System;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Marks a property that refers to another component of a form; the skin keeps the form and
	/// component names instead of the value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class SkinReferenceComponentAttribute : SkinPropertyAttribute
	{
		public SkinReferenceComponentAttribute()
		{
		}
	}
}
