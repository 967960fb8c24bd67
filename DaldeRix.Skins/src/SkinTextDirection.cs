/*
 * Defines two options, Horizontal with value 0 and Vertical with value 1.
 */
namespace DaldeRix.Skins
{
	public enum SkinTextDirection
	{
		Horizontal,
		Vertical
	}
}
