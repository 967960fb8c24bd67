/*
 * Holds an integer point and a slope value, set once in a constructor and exposed only through
 * read-only properties.
 */
using System.Drawing;
namespace DaldeRix.Skins.Polynom
{
  public class PolynomPoint
  {
    int _x;
    int _y;
    double _tg;
    #region Constructors
    public PolynomPoint(int x, int y, double tg)
    {
      this._tg = tg;
      this._x = x;
      this._y = y;
    }
    /// <summary>
    /// Copies X and Y out of the Point, so later changes to that Point have no effect here.
    /// </summary>
    public PolynomPoint(Point point, double tg)
      : this(point.X, point.Y, tg)
    { }
    #endregion
    #region Public Properties
    public double Tg
    {
      get
      {
        return this._tg;
      }
    }
    public int X
    {
      get
      {
        return this._x;
      }
    }
    public int Y
    {
      get
      {
        return this._y;
      }
    }
    #endregion
  }
}
