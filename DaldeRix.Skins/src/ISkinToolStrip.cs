/*
 * Contract bundling several members: a region collection, a default drop-down menu, and two
 * System.Drawing images, each paired with its own transparent Color. It also declares two events
 * named for that default drop-down.
 */
using System.Drawing;

namespace DaldeRix.Skins
{
	public interface ISkinToolStrip
    {
		SkinRegionCollection SkinRegions{get;set;}
		SkinToolStripDropDownMenu DefaultDropDown { get; set; }
		Image GripImage { get; set; }
		Color GripImageTransparentColor { get; set; }
		Image OverflowImage { get; set; }
		Color OverflowImageTransparentColor { get; set; }

		event SkinRergionChangedEventHandler DefaultDropDownSkinRegionsChanged;
		event DropDownSkinedEventHandler DefaultDropDownSkined;
	}
}
