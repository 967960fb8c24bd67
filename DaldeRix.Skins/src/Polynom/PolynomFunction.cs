/*
 * Builds the cubic y = a·x³ + b·x² + c·x + d that passes through (x1, y1) and (x2, y2) with slope
 * tg1 at x1 and slope tg2 at x2, then evaluates it at integer x. x1 must differ from x2, because
 * both k1 and k9 divide by a difference that is zero otherwise.
 */
namespace DaldeRix.Skins.Polynom
{
  public class PolynomFunction
  {
    double _tg1;
    double _tg2;
    int _x1;
    int _x2;
    int _y1;
    int _y2;
    double a;
    double b;
    double c;
    double d;
    double k1;
    double k2;
    double k3;
    double k4;
    double k5;
    double k6;
    double k7;
    double k8;
    double k9;
    public PolynomFunction(int x1, int y1, double tg1, int x2, int y2, double tg2)
    {
      this._tg1 = tg1;
      this._tg2 = tg2;
      this._x1 = x1;
      this._x2 = x2;
      this._y1 = y1;
      this._y2 = y2;
      // The derivative is written as k9·(x−x1)(x−x2) + k1·x + k3, which equals tg1 at x1 and tg2
      // at x2 for any k9.
      k1 = (tg1 - tg2) / (x1 - x2);
      k2 = -x1 - x2;
      k3 = tg1 - x1 * k1;
      k4 = x1 * x2;
      // k5 and k6 equal 2x³ + 3k2·x² + 6k4·x at x1 and x2; the powers of ten cancel.
      k5 = 2 * ((double)x1 / 10.0) * ((double)x1 / 10.0) * ((double)x1 / 10.0);
      k5 += 3 * ((double)k2 / 10.0) * ((double)x1 / 10.0) * ((double)x1 / 10.0);
      k5 += 6 * (double)k4 * (double)x1 / 1000;
      k5 *= 1000;
      k6 = 2 * ((double)x2 / 10.0) * ((double)x2 / 10.0) * ((double)x2 / 10.0);
      k6 += 3 * (double)k2 * ((double)x2 / 10.0) * ((double)x2 / 100.0);
      k6 += 6 * (double)k4 * (double)x2 / 1000;
      k6 *= 1000;
      k7 = 3 * (double)k1 * x1 * x1 + 6 * (double)k3 * x1 - 6 * y1;
      k8 = 3 * (double)k1 * x2 * x2 + 6 * (double)k3 * x2 - 6 * y2;
      // k9 makes 6·y match at both ends. For example, (0,0,0) and (10,10,0) give a = −0.02, b =
      // 0.3, c = 0, d = 0.
      k9 = -(k7 - k8) / (k5 - k6);
      a = k9 / 3;
      b = (k9 * (double)k2 + k1) / 2.0;
      c = k9 * k4 + k3;
      d = -(k7 + k9 * (double)k5) / 6.0;
    }
    #region Public Properties
    public double Tg1
    {
      get
      {
        return this._tg1;
      }
    }
    public double Tg2
    {
      get
      {
        return this._tg2;
      }
    }
    public int X1
    {
      get
      {
        return this._x1;
      }
    }
    public int X2
    {
      get
      {
        return this._x2;
      }
    }
    public int Y1
    {
      get
      {
        return this._y1;
      }
    }
    public int Y2
    {
      get
      {
        return this._y2;
      }
    }
    #endregion
    /// <summary>
    /// Adding 0.5 before the cast rounds non-negative results to nearest; in the example, GetY(5)
    /// turns 5.0 into 5.
    /// </summary>
    public int GetY(int x)
    {
      return (int)(a * x * x * x + b * x * x + c * x + d + 0.5);
    }
  }
}
