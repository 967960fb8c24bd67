/*
 * Defines two options, Custom with value 0 and Simple with value 1.
 */
namespace DaldeRix.Skins
{
	public enum SkinTrackBarStyle
    {
        Custom,
        Simple
    }
}
