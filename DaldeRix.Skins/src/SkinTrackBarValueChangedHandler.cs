/*
 * Declares a void handler taking a sender object and SkinTrackBarValueChangedEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void SkinTrackBarValueChangedHandler(Object sender, SkinTrackBarValueChangedEventArgs e);
}
