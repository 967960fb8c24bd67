using System;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.Docking;

namespace DaldeRix.Skins
{
	/// <summary>
	/// A skin form shown as an on-screen display: it is not drawn on the desktop but rendered,
	/// with its dock forms, into LastBitmap, and DrawOSD hands the bitmap on.
	/// </summary>
	public class OSDForm : SkinForm
	{
		private Bitmap _lastBitmap;

		public event DrawOSDEventHandler DrawOSD;

		/// <summary>
		/// The last rendering, the size of the dock area (SizeDock).
		/// </summary>
		public Bitmap LastBitmap
		{
			get { return _lastBitmap; }
		}

		/// <summary>
		/// Renders the form and its dock forms at their LocationDock and raises DrawOSD. The reason
		/// names the change that asked for it.
		/// </summary>
		public void RaiseDrawOSD(string reason = null)
		{
			DockForm main = MainDockForm;
			Size size = SizeDock;
			Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));

			using (Graphics g = Graphics.FromImage(bitmap))
			{
				RenderControlAt(g, main, main.LocationDock);
				foreach (DockForm form in main.DockForms)
					RenderControlAt(g, form, form.LocationDock);
			}

			Bitmap old = _lastBitmap;
			_lastBitmap = bitmap;
			OnDrawOSD(new DrawOSDEventArgs(bitmap));

			if (old != null)
				old.Dispose();
		}

		protected virtual void OnDrawOSD(DrawOSDEventArgs e)
		{
			if (DrawOSD != null)
				DrawOSD(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _lastBitmap != null)
			{
				_lastBitmap.Dispose();
				_lastBitmap = null;
			}
			base.Dispose(disposing);
		}
	}
}
