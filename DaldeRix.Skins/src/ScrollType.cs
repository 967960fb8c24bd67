/*
 * Defines two options, both marked EditorBrowsable Always so that editor completion lists them.
 */
using System.ComponentModel;

namespace DaldeRix.Skins
{
	public enum ScrollType
	{
		[EditorBrowsable(EditorBrowsableState.Always)]
		Items,
		[EditorBrowsable(EditorBrowsableState.Always)]
		Screen
	}
}
