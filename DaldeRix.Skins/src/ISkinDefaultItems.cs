/*
 * Contract with settable default menu item and separator properties of the skin types.
 */
namespace DaldeRix.Skins
{
	public interface ISkinDefaultItems
	{
		SkinToolStripMenuItem DefaultMenuItem { get; set; }
		SkinToolStripSeparator DefaultSeparator { get; set; }
	}
}
