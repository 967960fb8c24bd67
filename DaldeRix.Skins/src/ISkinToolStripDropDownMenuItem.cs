/*
 * Contract with a settable region collection and a SkinToolStripMenuItem to inherit from.
 */
namespace DaldeRix.Skins
{
	public interface ISkinToolStripDropDownMenuItem
	{
		SkinRegionCollection SkinRegions { get; set; }
		SkinToolStripMenuItem DefaultInheriteFrom { get; set; }
	}
}
