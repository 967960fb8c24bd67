/*
 * Internal set of five states with Active as zero, so the default value is Active.
 */
namespace DaldeRix.Skins
{
	internal enum SkinControlStatus
	{
		Active,
		Disable,
		Focus,
		Normal,
		Pressed
	}
}
