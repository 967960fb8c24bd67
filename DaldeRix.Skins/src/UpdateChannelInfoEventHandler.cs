/*
 * Declares a void handler taking a sender object and UpdateChannelInfoEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void UpdateChannelInfoEventHandler(Object sender, UpdateChannelInfoEventArgs e);
}
