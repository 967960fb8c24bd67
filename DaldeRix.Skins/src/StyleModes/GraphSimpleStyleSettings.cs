/*
 * Paints the control's Items as a bar chart. Each item gets an equal-width column whose height
 * scales between Minimum and Maximum. The column's pixels are copied from the control's
 * SrcBitmapArgb buffer into an offscreen bitmap, which is then drawn at the origin. When
 * ShowMaximumItems is set, one horizontal line per MaximumItems entry is drawn on top. It uses the
 * same column width and bottom row, so the i-th line lies over the i-th bar.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DaldeRix.Skins.StyleModes;

namespace DaldeRix.Skins.StyleModes
{
    public class GraphSimpleStyleSettings : GraphStyleSettings
    {
        public GraphSimpleStyleSettings(GraphControl control)
            : base(control)
        {
        }

        Color GetColor(int x, int y)
        {
            return Color.Red;
        }

        public override void Paint(PaintEventArgs pe)
        {
            if (Control.Items.Count == 0)
            {
                return;
            }

            // Calculate WIDTH of the value
            double step = Control.VisibleWidth + 2;
            step /= Control.Items.Count;

            double minX = Control.MinimumX;
            int maxY = Control.MaximumY;

            PrintBars(pe, minX, maxY, step);

            PaintMaximums(pe, maxY, step);
        }

        private void PrintBars(PaintEventArgs pe, double minX, int maxY, double step)
        {
            using (Bitmap bitmap = new Bitmap(Control.Width, Control.Height, PixelFormat.Format32bppArgb))
            {
                BitmapData bitmapData;
                byte[] argbValues = BitmapDataHelper.LockBitsForWrite(bitmap, out bitmapData);

                byte[] srcArgbValues = Control.SrcBitmapArgb;
                int fullWidth = argbValues.Length;

                var control = Control;

                #region Draw graphs
                int vh = control.VisibleHeight;
                double min = control.Minimum;
                double max_min = control.Maximum - min;

                if (srcArgbValues != null)
                {
                    foreach (var value in Control.Items)
                    {
                        double valueQuota = (value - min) / max_min;

                        if (valueQuota > 1)
                        {
                            valueQuota = 1;
                        }
                        else if (!(valueQuota >= 0))
                        {
                            valueQuota = 0;
                        }

                        // Fills from the bar's top row down to maxY inclusive: maxY 100,
                        // VisibleHeight 80 and a quota of 0.5 cover rows 60 to 100.
                        for (int y = (int)(maxY - vh * valueQuota); y <= maxY; ++y)
                        {
                            int selectedLine = bitmap.Width * y;

                            // Stops short of the next column, so with minX 10 and step 25, pixels
                            // 10 to 33 are filled and a gap is left before the next bar.
                            for (int x = (int)minX; x < (int)(minX + step - 1); ++x)
                            {
                                // Pixels are four bytes each in row-major order. A pixel is copied
                                // only when its offset is above zero and its last byte fits in the
                                // buffer, so positions past the bitmap's end are skipped.
                                int position = (selectedLine + x) * 4;
                                int pos2 = position + 3;

                                if (position > 0 && pos2 < fullWidth)
                                {
                                    int pos1 = position + 1;
                                    int pos3 = position + 2;

                                    argbValues[position] = srcArgbValues[position];
                                    argbValues[pos1] = srcArgbValues[pos1];
                                    argbValues[pos3] = srcArgbValues[pos3];
                                    argbValues[pos2] = srcArgbValues[pos2];
                                }
                            }
                        }

                        // minX stays a double, so fractional widths do not pile up rounding error
                        // across bars.
                        minX += step;
                    }

                }

                #endregion

                // GDI+ needs the bits unlocked before the bitmap can be drawn.
                BitmapDataHelper.UnlockBits(bitmap, bitmapData, argbValues);

                pe.Graphics.DrawImageUnscaled((Image)bitmap, 0, 0);
            }
        }

        private void PaintMaximums(PaintEventArgs pe, int maxY, double step)
        {
            if (Control.ShowMaximumItems)
            {
                #region Draw maximum value lines

                double minX = Control.MinimumX;

                var control = Control;

                #region Draw graphs
                int vh = control.VisibleHeight;
                double min = control.Minimum;
                double max_min = control.Maximum - min;
                #endregion

                using (Pen maxPen = new Pen(control.MaximumValueColor))
                {
                    foreach (var maximumItem in control.MaximumItems)
                    {
                        double valueQuota = (maximumItem.Value - min) / max_min;

                        if (valueQuota > 1)
                        {
                            valueQuota = 1;
                        }
                        else if (valueQuota < 0)
                        {
                            valueQuota = 0;
                        }

                        int y = (int)(maxY - vh * valueQuota);

                        // The line spans step minus two pixels from the column's left edge, at the
                        // clamped height of the maximum.
                        pe.Graphics.DrawLine(maxPen, (int)minX, y, (int)(minX + step - 2), y);

                        minX += step;
                    }
                }
                #endregion
            }
        }

        public override void PaintBackground(PaintEventArgs pe)
        {
        }
    }
}
