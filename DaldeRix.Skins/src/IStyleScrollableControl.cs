/*
 * Contract exposing two read-only ScrollBarValue properties, one horizontal and one vertical.
 */
namespace DaldeRix.Skins
{
	public interface IStyleScrollableControl
	{
		ScrollBarValue Horizontal { get; }
		ScrollBarValue Vertical { get; }
	}
}
