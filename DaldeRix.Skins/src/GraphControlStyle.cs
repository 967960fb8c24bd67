/*
 * Defines two options, each tagged with a DescriptionAttribute whose text matches its name and can
 * be read through reflection.
 */
using System.ComponentModel;

namespace DaldeRix.Skins
{
	public enum GraphControlStyle
	{
		[Description("Polynom")]
		Polynom,
		[Description("Simple")]
		Simple
	}
}
