/*
 * Contract with one settable property of type SkinToolStripMenuItem.
 */
namespace DaldeRix.Skins
{
	public interface ISkinItems
    {
		SkinToolStripMenuItem DefaultSubItemInheriteFrom { get; set; }
    }
}
