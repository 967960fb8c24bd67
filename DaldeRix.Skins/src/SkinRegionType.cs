/*
 * Defines four options with FromBitmap as zero, so the default value is FromBitmap.
 */
namespace DaldeRix.Skins
{
	public enum SkinRegionType
	{
		FromBitmap,
		Rectangle,
		Empty,
		RemoveableRegion
	}
}
