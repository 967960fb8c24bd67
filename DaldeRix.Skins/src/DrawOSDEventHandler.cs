/*
 * Declares a void handler taking a sender object and DrawOSDEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void DrawOSDEventHandler(Object sender, DrawOSDEventArgs e);
}
