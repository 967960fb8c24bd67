/*
 * Contract with one settable SkinRegionCollection property.
 */
namespace DaldeRix.Skins
{
	public interface ISkinRegions
    {
		SkinRegionCollection SkinRegions { get; set; }
    }
}
