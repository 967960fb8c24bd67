namespace DaldeRix.Skins
{
	/// <summary>
	/// BrowsebleOnly has value zero, so an unset field means browsable only, not skin-saved.
	/// </summary>
	public enum SkinPropertyType
	{
		/// <summary>
		/// Property will be only skinable
		/// </summary>
		BrowsebleOnly,
		/// <summary>
		/// No skinable property, only for design
		/// </summary>
		IsNotSkinProperty,
		/// <summary>
		/// Property will be skinable and used for skin
		/// </summary>
		IsSkinProperty,
		/// <summary>
		/// Property will be used only for save
		/// </summary>
		SaveOnly
	}
}
