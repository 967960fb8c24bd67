/*
 * Defines four options with None as zero, so an unset value reads as None.
 */
namespace DaldeRix.Skins
{
	public enum HitButtonType
	{
		None,
		Close,
		Maximize,
		Minimize
	}
}
