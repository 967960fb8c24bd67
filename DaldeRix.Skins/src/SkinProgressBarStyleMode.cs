/*
 * Defines four options with Classic as zero, so the default value is Classic.
 */
namespace DaldeRix.Skins
{
	public enum SkinProgressBarStyleMode
	{
		Classic,
		Custom,
		ProgTV,
		Skin
	}
}
