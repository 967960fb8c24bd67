/*
 * Declares a delegate for callbacks that return a FastColor for integer x, y coordinates.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

using DaldeRix.OpenPNG;

using Point = System.Drawing.Point;
using Color = System.Drawing.Color;

namespace DaldeRix.Skins
{
    public delegate FastColor GetColorHandler(int x, int y);
}
