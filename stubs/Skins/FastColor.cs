// Stand-in for the outside DaldeRix.OpenPNG library; only its FastColor type is named (by the unused
// GetColorHandler delegate in Skins.cs), so an empty value type is enough.
namespace DaldeRix.OpenPNG
{
	public struct FastColor
	{
	}
}
