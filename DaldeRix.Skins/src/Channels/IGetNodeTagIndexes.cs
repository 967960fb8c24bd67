/*
 * Contract that reports success as a bool and returns folder and channel indexes for a node
 * object. Because the indexes are out parameters, implementers must assign both before returning,
 * even when they return false.
 */
namespace DaldeRix.Skins.Channels
{
	public interface IGetNodeTagIndexes
	{
		bool IGetNodeTagIndexes_Get(object node, out int folderIndex, out int channelIndex);
	}
}
