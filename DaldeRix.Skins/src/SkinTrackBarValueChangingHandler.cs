/*
 * Declares a void handler taking a sender object and SkinTrackBarValueChangingEventArgs.
 */
using System;

namespace DaldeRix.Skins
{
	public delegate void SkinTrackBarValueChangingHandler(Object sender, SkinTrackBarValueChangingEventArgs e);
}
