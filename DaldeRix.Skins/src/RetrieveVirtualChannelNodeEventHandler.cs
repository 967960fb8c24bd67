/*
 * Declares a void handler taking a sender object and RetrieveVirtualChannelNodeEventArgs.
 */
namespace DaldeRix.Skins
{
	public delegate void RetrieveVirtualChannelNodeEventHandler(object sender, RetrieveVirtualChannelNodeEventArgs e);
}
