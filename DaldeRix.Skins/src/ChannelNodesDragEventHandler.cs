/*
 * Declares a void handler taking a sender object and ChannelNodesDragEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void ChannelNodesDragEventHandler(Object sender, ChannelNodesDragEventArgs e);
}
