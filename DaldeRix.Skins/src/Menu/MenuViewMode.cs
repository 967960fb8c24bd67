/*
 * Defines three options: Main is 0, SubMenu is 1 and Small is 2.
 */
namespace DaldeRix.Skins.Menu
{
	public enum MenuViewMode
	{
		Main,
		SubMenu,
		Small
	}
}
