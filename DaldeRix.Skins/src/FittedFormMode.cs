/*
 * Defines three options: FullScreen is 0, Normal is 1 and Windowed is 2.
 */
namespace DaldeRix.Skins
{
	public enum FittedFormMode
	{
		FullScreen,
		Normal,
		Windowed
	}
}
