/*
 * Defines three options with Always as zero, so the default value is Always.
 */
namespace DaldeRix.Skins
{
	public enum MultiMonitorMode
	{
		Always,
		Disable,
		OnlyFullScreen
	}
}
