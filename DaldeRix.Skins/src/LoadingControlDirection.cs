/*
 * Defines two options, LeftToRight with value 0 and RightToLeft with value 1.
 */
namespace DaldeRix.Skins
{
	public enum LoadingControlDirection
	{
		LeftToRight,
		RightToLeft
	}
}
