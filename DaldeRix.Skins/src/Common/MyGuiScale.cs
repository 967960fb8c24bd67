using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DaldeRix.Skins.Common
{
	/// <summary>
	/// GUI scale of the application against the scale the skins were made for. Skin values of
	/// geometry (points, sizes, paddings, rectangles) and fonts are multiplied by
	/// g_FontScaleDivBySys when they are read.
	/// </summary>
	public static class MyGuiScale
	{
		/// <summary>
		/// Application font scale divided by the system scale; 1 means no scaling.
		/// </summary>
		public static float g_FontScaleDivBySys = 1f;

		private static int _suspendCount;
		private static float _suspendedScale;

		/// <summary>
		/// Turns scaling off until the matching ResumeScale; calls may nest.
		/// </summary>
		public static void SuspendScale()
		{
			if (_suspendCount++ == 0)
			{
				_suspendedScale = g_FontScaleDivBySys;
				g_FontScaleDivBySys = 1f;
			}
		}

		public static void ResumeScale()
		{
			if (_suspendCount > 0 && --_suspendCount == 0)
				g_FontScaleDivBySys = _suspendedScale;
		}

		/// <summary>
		/// Scales a geometry value read for a named property. An empty name means a copy of a live
		/// value, which is already at the application scale and is left as it is.
		/// </summary>
		public static void UpdateValue(ref object value, string propertyName)
		{
			float s = g_FontScaleDivBySys;

			if (s == 1f || value == null || String.IsNullOrEmpty(propertyName))
				return;

			if (value is Point)
			{
				Point p = (Point)value;
				value = new Point(Scale(p.X, s), Scale(p.Y, s));
			}
			else if (value is Size)
			{
				Size z = (Size)value;
				value = new Size(Scale(z.Width, s), Scale(z.Height, s));
			}
			else if (value is Padding)
			{
				Padding p = (Padding)value;
				value = new Padding(Scale(p.Left, s), Scale(p.Top, s), Scale(p.Right, s), Scale(p.Bottom, s));
			}
			else if (value is Rectangle)
			{
				Rectangle r = (Rectangle)value;
				value = new Rectangle(Scale(r.X, s), Scale(r.Y, s), Scale(r.Width, s), Scale(r.Height, s));
			}
		}

		private static int Scale(int v, float s)
		{
			return (int)Math.Round(v * s);
		}

		/// <summary>
		/// A new image of the given size, drawn with high quality; alpha32 keeps the alpha channel.
		/// </summary>
		public static Image ResizeImage(Image image, int width, int height, bool alpha32)
		{
			Bitmap result = new Bitmap(width, height, alpha32 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);

			using (Graphics g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.HighQualityBicubic;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				g.DrawImage(image, new Rectangle(0, 0, width, height));
			}

			return result;
		}
	}
}
