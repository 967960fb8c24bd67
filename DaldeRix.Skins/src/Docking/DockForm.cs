using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins.Docking
{
	/// <summary>
	/// A form that other forms can dock to. A docked form keeps its place relative to its main
	/// form (LocationMain) and moves with it. The main form and its docked forms together cover
	/// the dock area: SizeDock is its size and LocationDock the place of a form inside it.
	/// </summary>
	public class DockForm : Form
	{
		private DockFormCollection _dockForms;
		private DockForm _mainDockForm;
		private Point _locationMain;

		public DockForm()
		{
			_dockForms = new DockFormCollection(this);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DockFormCollection DockForms
		{
			get { return _dockForms; }
		}

		[Browsable(false)]
		public bool IsMainDockForm
		{
			get { return _mainDockForm == null; }
		}

		/// <summary>
		/// The form this one is docked to, or the form itself when it is not docked.
		/// </summary>
		[Browsable(false)]
		public DockForm MainDockForm
		{
			get { return _mainDockForm ?? this; }
		}

		/// <summary>
		/// Place relative to the main dock form; (0,0) for the main form itself.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Point LocationMain
		{
			get { return IsMainDockForm ? Point.Empty : _locationMain; }
			set
			{
				_locationMain = value;
				if (!IsMainDockForm)
				{
					FollowMain();
					_mainDockForm.OnDockResize();
				}
			}
		}

		[Browsable(false)]
		public Point LocationDock
		{
			get
			{
				Point origin = MainDockForm.DockBounds.Location;
				return new Point(LocationMain.X - origin.X, LocationMain.Y - origin.Y);
			}
		}

		[Browsable(false)]
		public Size SizeDock
		{
			get { return MainDockForm.DockBounds.Size; }
		}

		// The dock area in the main form's coordinates.
		private Rectangle DockBounds
		{
			get
			{
				Rectangle r = new Rectangle(Point.Empty, Size);
				foreach (DockForm form in _dockForms)
					r = Rectangle.Union(r, new Rectangle(form.LocationMain, form.Size));
				return r;
			}
		}

		public event EventHandler DockResize;

		protected internal virtual void OnDockResize()
		{
			if (DockResize != null)
				DockResize(this, EventArgs.Empty);
		}

		internal void Dock(DockForm mainForm)
		{
			_mainDockForm = mainForm;
			Owner = mainForm;
			FollowMain();
		}

		internal void Undock()
		{
			_mainDockForm = null;
			Owner = null;
		}

		private void FollowMain()
		{
			Point p = _mainDockForm.Location;
			Location = new Point(p.X + _locationMain.X, p.Y + _locationMain.Y);
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);

			// Null while the Form constructor runs.
			if (_dockForms != null)
				foreach (DockForm form in _dockForms)
					form.FollowMain();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			MainDockForm.OnDockResize();
		}
	}
}
