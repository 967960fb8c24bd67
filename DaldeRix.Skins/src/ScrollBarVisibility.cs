/*
 * Defines three options, each marked EditorBrowsable Always so that editor completion lists every
 * one of them.
 */
using System.ComponentModel;

namespace DaldeRix.Skins
{
	public enum ScrollBarVisibility
	{
		[EditorBrowsable(EditorBrowsableState.Always)]
		Always,
		[EditorBrowsable(EditorBrowsableState.Always)]
		Auto,
		[EditorBrowsable(EditorBrowsableState.Always)]
		Never,
	}
}
