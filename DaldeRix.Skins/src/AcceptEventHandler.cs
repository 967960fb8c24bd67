/*
 * Declares a void handler taking a sender object and AcceptEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void AcceptEventHandler(Object sender, AcceptEventArgs e);
}
