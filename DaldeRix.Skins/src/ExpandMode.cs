/*
 * Defines two options, Every with value 0 and OnlyOne with value 1.
 */
namespace DaldeRix.Skins
{
	public enum ExpandMode
	{
		Every,
		OnlyOne
	}
}
