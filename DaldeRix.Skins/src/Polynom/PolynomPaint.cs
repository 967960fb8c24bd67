/*
 * Draws a smooth curve through a series of points into a rectangle of a Graphics. GetPoints gives
 * each point a slope. The public DrawPolynom then walks consecutive point pairs and lets the
 * private DrawPolynom plot one PolynomFunction segment at a time into a locked 32-bit ARGB bitmap,
 * taking colours from srcArgb. The last plotted row, prevY, is shared across segments so that the
 * curve stays continuous.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DaldeRix.Skins.Polynom {
	/// <summary>
	/// Предоставляет методы для рисования огибающих по полиному для трекбара
	/// </summary>
	public static class PolynomPaint {
		/// <summary>
		/// Возвращает точки полиномов по исходным точкам
		/// </summary>
		/// <param name="points">Исходные точки</param>
		/// <returns>Точки полиномов</returns>
		public static PolynomPoint[] GetPoints(Point[] points) {
			var len = points.Length;
			var list = new List<PolynomPoint>(len);
			// End points take the slope of their single neighbouring segment, so at least two
			// points are needed because points[1] is read.
			for(var i = 0; i < len; i++) {
				double tg;
				// first point
				if(i == 0) {
					var dy = points[i + 1].Y - points[i].Y;
					var dx = points[i + 1].X - points[i].X;
					tg = (double)dy / dx;
				}
				// last point
				else if(i == len - 1) {
					var dy = points[i].Y - points[i - 1].Y;
					var dx = points[i].X - points[i - 1].X;
					tg = (double)dy / dx;
				} else if(points[i - 1].Y <= points[i].Y && points[i + 1].Y <= points[i].Y) {
					tg = 0;
				} else if(points[i - 1].Y >= points[i].Y && points[i + 1].Y >= points[i].Y) {
					tg = 0;
				} else {
					var dyLeft = points[i].Y - points[i - 1].Y;
					var dxLeft = points[i].X - points[i - 1].X;
					var prevTg = (double)dyLeft / dxLeft;

					var dyRight = points[i + 1].Y - points[i].Y;
					var dxRight = points[i + 1].X - points[i].X;
					var nextTg = (double)dyRight / dxRight;
					
					double x1 = points[i - 1].Y;
					double x2 = points[i + 1].Y;
					double x = points[i].Y;
					
					// Otherwise the slope is interpolated between the left and right segment
					// slopes by the point's Y. For example, with (0,0),(10,10),(20,30): prevTg is
					// 1, nextTg is 2, k is 1/30, m is 1, and tg is about 1.33. Here x2 - x1 is
					// never zero, because equal neighbour Y values fall into the branches above.
					var k = (nextTg - prevTg) / (x2 - x1);
					var m = prevTg - k * x1;

					tg = k * x + m;
				}
				list.Add(new PolynomPoint(points[i], tg));
			}
			return list.ToArray();
		}

		private static void DrawPolynom(byte[] destArgb, byte[] srcArgb, int width, int height, int lineWidth,
						 int x1, int y1, double tg1, int x2, int y2, double tg2, ref int prevY) {
			if(x2 <= x1)
				throw new ArgumentException("x1 must be less then x2");
			var f = new PolynomFunction(x1, y1, tg1, x2, y2, tg2);
			for(var x = x1; x <= x2; x++) {
				var y = f.GetY(x);
				// A negative prevY marks the first column of the whole curve, which then starts
				// from its own Y.
				if(prevY < 0)
					prevY = y;

				var minY = Math.Min(prevY, y);
				var maxY = Math.Max(prevY, y);

				// Rows between the previous and the current Y are filled so steep parts leave no
				// gaps. Flat runs are thickened downward by lineWidth - 1.
				if(minY == maxY)
					maxY += lineWidth - 1;

				for (var i = Math.Max(minY, 0); i <= Math.Min(maxY, height); i++) {
					for (var xx = x; xx < x + lineWidth; xx++) {
						BitmapDataHelper.SetColor(destArgb, srcArgb, width, height, xx, i);
					}
				}
				prevY = y;
			}
		}

		/// <summary>
		/// Рисует огибющую
		/// </summary>
		/// <param name="gr">Графика</param>
		/// <param name="rect">Область рисования</param>
		/// <param name="srcArgb">Используемая палитра цветов</param>
		/// <param name="lineWidth">Толщина линии фигуры</param>
		/// <param name="points">Точки полиномов</param>
		public static void DrawPolynom(Graphics gr, Rectangle rect, byte[] srcArgb, int lineWidth, Point[] points) {
			DrawPolynom(gr, rect, srcArgb, lineWidth, GetPoints(points));
		}

		/// <summary>
		/// Рисует огибющую
		/// </summary>
		/// <param name="gr">Графика</param>
		/// <param name="rect">Область рисования</param>
		/// <param name="srcArgb">Используемая палитра цветов</param>
		/// <param name="lineWidth">Толщина линии фигуры</param>
		/// <param name="points">Точки полиномов</param>
		public static void DrawPolynom(Graphics gr, Rectangle rect, byte[] srcArgb, int lineWidth, PolynomPoint[] points) {
			var count = points.Length;
			var w = rect.Width;
			var h = rect.Height;
			// The extra row keeps the loop's upper clamp at height inside the bitmap.
			using(var bmp = new Bitmap(w, h + 1, PixelFormat.Format32bppArgb)) {
				BitmapData bmpSrcData;
				var srcBgra = BitmapDataHelper.LockBitsForWrite(bmp, out bmpSrcData);
				var prevY = -1;
				// Fewer than two points draw nothing.
				for(var i = 0; i < count - 1; i++) {
					DrawPolynom(srcBgra, srcArgb, bmp.Width, h, lineWidth,
						points[i].X, points[i].Y, points[i].Tg,
						points[i + 1].X, points[i + 1].Y, points[i + 1].Tg, ref prevY);
				}
				// The pixels are written back before the bitmap is drawn.
				BitmapDataHelper.UnlockBits(bmp, bmpSrcData, srcBgra);
				gr.DrawImage(bmp, rect.X, rect.Y);
			}
		}
	}
}
