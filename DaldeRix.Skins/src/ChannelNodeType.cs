/*
 * Defines two options, Folder with value 0 and Channel with value 1.
 */
namespace DaldeRix.Skins
{
	public enum ChannelNodeType
	{
		Folder,
		Channel
	}
}
