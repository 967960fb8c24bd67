/*
 * Declares a void handler taking a sender object and SkinRergionChangedEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void SkinRergionChangedEventHandler(Object sender, SkinRergionChangedEventArgs e);
}
