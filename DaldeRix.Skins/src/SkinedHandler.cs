/*
 * Declares a void handler taking a sender object and plain EventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void SkinedHandler(Object sender, EventArgs e);
}
