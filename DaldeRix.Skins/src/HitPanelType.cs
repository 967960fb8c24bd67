/*
 * Defines nineteen named areas with None as zero, so an unset or default value reads as None.
 */
namespace DaldeRix.Skins
{
	public enum HitPanelType
	{
		None,
		Client,
		Caption,
		SysMenu,
		Size,
		Menu,
		HScroll,
		VScroll,
		MinButton,
		MaxButton,
		Left,
		Right,
		Top,
		TopLeft,
		TopRight,
		Bottom,
		BottomLeft,
		BottomRight,
		Border
	}
}
