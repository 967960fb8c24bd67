/*
 * Draws the control's Items as one connected line. Each item index maps to an evenly spaced X and
 * each value to a Y between Minimum and Maximum. The points go to PolynomPaint with the control's
 * source pixel buffer and line width. GetValue reverses the X mapping, and nothing is drawn with
 * fewer than two items.
 */
using DaldeRix.Skins.Polynom;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DaldeRix.Skins.StyleModes
{
    public class GraphPolynomStyleSettings : GraphStyleSettings
    {
        public GraphPolynomStyleSettings(GraphControl control)
            : base(control)
        {
        }

        /// <summary>
        /// The first point sits at MinimumX and the last at VisibleWidth minus LineWidth plus one
        /// further right; adding 0.9999 before truncating rounds fractions up. For example,
        /// VisibleWidth 100, LineWidth 3 and 5 items give a spacing of 24.5, so point 1 lands 25 px
        /// right.
        /// </summary>
        private int GetXForValueNumber(int number)
        {
            if (Control.Items.Count <= 1)
            {
                return Control.MinimumX;
            }

            double valueWidth = (double)(Control.VisibleWidth - Control.LineWidth +1) / (Control.Items.Count - 1);

            return (int)(Control.MinimumX + valueWidth * number + 0.9999);
        }

        public double GetValue(int x)
        {
            int valueWidth = GetXForValueNumber(1) - Control.MinimumX;
            // Rounds to the nearest point, then clamps to the item range: with 25 px spacing, 60
            // px right of MinimumX gives 2.4 + 0.5, so index 2.
            int index = (int)((double)(x - Control.MinimumX) / valueWidth + 0.5);
            index = Math.Max(0, Math.Min(index, Control.Items.Count - 1));
            return Control.Items[index];
        }
        public override void Paint(PaintEventArgs pe)
        {
            if (Control.Items.Count <= 1)
            {
                return;
            }

            List<Point> paintPointList = new List<Point>();

            for (int i = 0; i < Control.Items.Count; ++i)
            {
                // Calculate X geometry
                int x = GetXForValueNumber(i);

                // Calculate Y geometry
                int y;
                double value = Control.Items[i];

                // Values at or below Minimum sit on this row and values at or above Maximum on
                // MinimumY. In between, Minimum 0, Maximum 100, value 25 and VisibleHeight 80 give
                // 20 px above it.
                int visibleBottom = Control.MaximumY - Control.LineWidth + 1;
                if (value <= Control.Minimum)
                {
                    y = visibleBottom;
                }
                else if (value >= Control.Maximum)
                {
                    y = Control.MinimumY;
                }
                else
                {
                    int valueHit = Control.VisibleHeight;
                    double valueQuota = (value - Control.Minimum) / (Control.Maximum - Control.Minimum);
                    y = visibleBottom - (int)(valueHit * valueQuota);
                }
                paintPointList.Add(new Point(x, y));
            }

            Rectangle colorsTotal = new Rectangle(0, 0, Control.Width, Control.MaximumY);
            PolynomPaint.DrawPolynom(pe.Graphics, colorsTotal, Control.SrcBitmapArgb, Control.LineWidth, paintPointList.ToArray());
        }

        public override void PaintBackground(PaintEventArgs pe)
        {
        }
    }
}
