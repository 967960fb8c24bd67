/*
 * Declares a void handler taking a sender object and ChannelNodeEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void ChannelNodeEventHandler(Object sender, ChannelNodeEventArgs e);
}
