/*
 * Declares a void handler taking a sender object and ChannelNodeMouseClickEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void ChannelNodeMouseClickEventHandler(Object sender, ChannelNodeMouseClickEventArgs e);
}
