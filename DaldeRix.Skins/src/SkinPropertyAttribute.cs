using System;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Marks how a property takes part in skins. [SkinProperty] and [SkinProperty(true)] mean
	/// IsSkinProperty, [SkinProperty(false)] means IsNotSkinProperty. An unmarked property counts
	/// as the default attribute, so it passes a TypeDescriptor filter of new SkinPropertyAttribute().
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class SkinPropertyAttribute : Attribute
	{
		private SkinPropertyType _skinType;

		public SkinPropertyAttribute()
			: this(SkinPropertyType.IsSkinProperty)
		{
		}

		public SkinPropertyAttribute(bool isSkinProperty)
			: this(isSkinProperty ? SkinPropertyType.IsSkinProperty : SkinPropertyType.IsNotSkinProperty)
		{
		}

		public SkinPropertyAttribute(SkinPropertyType skinType)
		{
			_skinType = skinType;
		}

		public SkinPropertyType SkinType
		{
			get { return _skinType; }
		}

		// Shown in the skin editor: the same rule as SkinPropertyAttributes.CanShow.
		private static bool IsShown(SkinPropertyType skinType)
		{
			return skinType == SkinPropertyType.IsSkinProperty || skinType == SkinPropertyType.BrowsebleOnly;
		}

		/// <summary>
		/// Used as a filter: a property matches when it is shown exactly when the filter is.
		/// </summary>
		public override bool Match(object obj)
		{
			SkinPropertyAttribute other = obj as SkinPropertyAttribute;
			return other != null && IsShown(other._skinType) == IsShown(_skinType);
		}

		public override bool IsDefaultAttribute()
		{
			return _skinType == SkinPropertyType.IsSkinProperty;
		}

		public override bool Equals(object obj)
		{
			SkinPropertyAttribute other = obj as SkinPropertyAttribute;
			return other != null && other._skinType == _skinType;
		}

		public override int GetHashCode()
		{
			return _skinType.GetHashCode();
		}
	}
}
