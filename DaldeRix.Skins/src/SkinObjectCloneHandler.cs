/*
 * Declares a delegate that takes no arguments and returns nothing.
 */
namespace DaldeRix.Skins
{
	public delegate void SkinObjectCloneHandler();
}
