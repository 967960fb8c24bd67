/*
 * Defines three options: Return is 0, Separator is 1 and Simple is 2.
 */
namespace DaldeRix.Skins.Menu
{
	public enum MenuNodeType
	{
		Return,
		Separator,
		Simple
	}
}
