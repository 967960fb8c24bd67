/*
 * Contract with a settable bool and two EventHandler events, one named for that bool's changes.
 */
using System;

namespace DaldeRix.Skins
{
	public interface ISkinChildrenRegion
	{
		bool ToParentRegion { get; set; }

		event EventHandler ToParentRegionChanged;
		event EventHandler RegionUpdated;
	}
}
