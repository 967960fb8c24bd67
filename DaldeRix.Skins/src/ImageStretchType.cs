/*
 * Defines three options with None as zero, so the default value applies no stretching.
 */
namespace DaldeRix.Skins
{
	public enum ImageStretchType
	{
		None,
		BoundStretch,
		ProportionStretch
	}
}
