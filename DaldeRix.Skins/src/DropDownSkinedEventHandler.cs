/*
 * Declares a void handler taking a sender object and DropDownSkinedEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void DropDownSkinedEventHandler(Object sender, DropDownSkinedEventArgs e);
}
