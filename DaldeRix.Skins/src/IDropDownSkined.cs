/*
 * Contract exposing one event of the DropDownSkinedEventHandler type.
 */
namespace DaldeRix.Skins
{
	public interface IDropDownSkined
	{
		event DropDownSkinedEventHandler DropDownSkined;
	}
}
