/*
 * Defines two options, Classic with value 0 and Custom with value 1.
 */
namespace DaldeRix.Skins
{
	public enum TabControlStyle
	{
		Classic,
		Custom
	}
}
