/*
 * Defines two options, Rectangle with value 0 and Round with value 1.
 */
namespace DaldeRix.Skins
{
    public enum ScrollBarShape
    {
        Rectangle,
        Round
    }
}
