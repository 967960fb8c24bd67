/*
 * Defines two options, Compact with value 0 and Large with value 1.
 */
namespace DaldeRix.Skins
{
	public enum ChannelListViewMode
	{
		Compact,
		Large
	}
}
