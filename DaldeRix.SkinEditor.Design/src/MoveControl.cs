/*
 * Provides a transparent overlay that sits over the selected control or tool strip item in the
 * skin designer, letting the user drag it to move the component or drag small handles to resize
 * it. Selecting a component places the overlay over it, hooks its DockChanged event and works out
 * which handles its ComponentHost allows. While no drag is under way, each WM_NCHITTEST works out
 * which region is under the cursor, and the interior of the overlay lets clicks pass through. A
 * left-button drag first changes only the overlay itself. On release the move or resize is applied
 * through FormHost, and FormHost's ComponentDesignChanged brings the overlay back into line with
 * the component.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.Skins.Docking;
using DaldeRix.SkinEditor.Design.Properties;

namespace DaldeRix.SkinEditor.Design
{
	/// <summary>Provides the MoveControl component.</summary>
	internal class MoveControl :BaseControl
	{

		#region Fields (22) 

		/// <summary>
		/// Part of the overlay under the cursor, chosen by FindRegion; it decides what a
		/// left-button drag does, and Default makes the overlay transparent to hit testing.
		/// </summary>
		private enum RegionType{Bottom, BottomRight, Default, Move, Right };

		/// <summary>
		/// Windows hit-test message, handled in WndProc to pick the drag region and to let clicks
		/// fall through.
		/// </summary>
		private const int WM_NCHITTEST = 0x84;

		//---------------------------------------------------------------

		private ComponentHost _componentHost;
		/// <summary>
		/// Gives the ComponentHost for each component and applies committed moves and resizes.
		/// </summary>
		private FormHost _formHost;
		/// <summary>
		/// True from left mouse down to left mouse up; while set, FindRegion is not rerun, so the
		/// drag keeps the region it started with.
		/// </summary>
		private bool _leftButtonPressed;
		/// <summary>
		/// Overlay location in parent coordinates at mouse down; a move adds the cursor's screen
		/// offset to it, and a failed move restores it.
		/// </summary>
		private Point _mouseDownLocation;
		/// <summary>
		/// Cursor position in overlay client coordinates at mouse down, the base for resize deltas.
		/// </summary>
		private Point _mouseDownPoint;
		/// <summary>
		/// Cursor position in screen coordinates at mouse down, the base for move deltas and for
		/// checking whether the cursor moved at all.
		/// </summary>
		private Point _mouseDownScreen;
		/// <summary>
		/// Overlay size at mouse down; each resize step works from it, so no rounding builds up
		/// across moves.
		/// </summary>
		private Size _mouseDownSize;
		/// <summary>
		/// Handle rectangles in overlay client coordinates, rebuilt by UpdateRegions from the
		/// current size.
		/// </summary>
		private Rectangle _rectBottom;
		private Rectangle _rectBR;
		private Rectangle _rectTopLeft;
		private Rectangle _rectRight;
		/// <summary>
		/// Whether each handle is drawn and hit-tested; UpdateRegions sets these from the host's
		/// capabilities and the overlay size.
		/// </summary>
		private bool _rectBottomExist;
		private bool _rectBRExist;
		private bool _rectTopLeftExist;
		private bool _rectRightExist;
		private RegionType _regType;
		/// <summary>
		/// Either a Control or a ToolStripItem; other component types get an empty location.
		/// </summary>
		private Component _selectedComponent;
		private IContainer components;

		#endregion Fields 


		#region Constructors (1) 

		/// <summary>Initializes new instance of MoveControl.</summary>
		public MoveControl(FormHost formHost)
		{
			// Needed because InitializeComponent sets a transparent BackColor.
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			_componentHost = null;
			_formHost = formHost;
			// Keeps the overlay in step when the component's design changes elsewhere.
			_formHost.ComponentDesignChanged += _formHost_ComponentDesignChanged;
			_leftButtonPressed = false;
			_mouseDownLocation = Point.Empty;
			_mouseDownPoint = Point.Empty;
			_mouseDownScreen = Point.Empty;
			_mouseDownSize = Size.Empty;
			_rectBottom = Rectangle.Empty;
			_rectBR = Rectangle.Empty;
			_rectTopLeft = Rectangle.Empty;
			_rectRight = Rectangle.Empty;
			// Placeholder values; UpdateRegions overwrites all four flags whenever a component is
			// selected.
			_rectBottomExist = true;
			_rectBRExist = true;
			_rectTopLeftExist = true;
			_rectRightExist = true;
			_regType = RegionType.Default;
			_selectedComponent = null;
			// Repaints on every resize so the border and handles are redrawn at their new
			// positions.
			ResizeRedraw = true;

			InitializeComponent();
		}

		#endregion Constructors 


		#region Properties (5) 

		/// <summary>Gets or sets the BackColor</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get{return base.BackColor;}
			set{base.BackColor = value;}
		}

		/// <summary>Gets the associated form.</summary>
		protected ExForm Form { get { return _formHost.Form; } }

		/// <summary>Gets or sets the SelectedComponent.</summary>
		public Component SelectedComponent
		{
			get{return _selectedComponent;}
			set
			{
				// Assigning the same component again does nothing, so DockChanged is never
				// subscribed twice.
				if(_selectedComponent != value)
				{
					// Unhooks the previous control so its dock changes no longer refresh this
					// overlay.
					if(_selectedComponent is Control)
					{
						((Control)_selectedComponent).DockChanged -= ctrl_DockChanged;
					}
					_selectedComponent = value;
					// The host may be null, for example for a null component, and UpdateRegions
					// then turns every handle off.
					_componentHost = _formHost.GetComponentHost(_selectedComponent);
					if(value == null)
					{
						Visible = false;
					}
					else if(value is Control)
					{
						Visible = true;
						((Control)_selectedComponent).DockChanged += ctrl_DockChanged;
						// Drops any drag state left over from the previous selection.
						_leftButtonPressed = false;
						_mouseDownLocation = Point.Empty;
						_mouseDownPoint = Point.Empty;
						_mouseDownScreen = Point.Empty;
						_mouseDownSize = Size.Empty;
					}
					else if(value is ToolStripItem)
					{
						Visible = true;
						GetControlLocation(((ToolStripItem)_selectedComponent).Owner);
					}
					// Placed over the component using the same coordinate rules as GetLocation and
					// GetSize.
					if(_selectedComponent != null)
					{
						Point location = GetLocation(_selectedComponent);
						Size size = GetSize(_selectedComponent);
						SetBounds(location.X, location.Y, size.Width, size.Height);
					}
					// SetBounds only raises Resize when the size changes, so this call keeps the
					// handles right when the new component has the same size but different
					// capabilities.
					UpdateRegions();
				}
			}
		}

		/// <summary>Gets the SelectedComponentHost.</summary>
		internal ComponentHost SelectedComponentHost { get { return _componentHost; } }

		#endregion Properties 


		#region Methods (17) 

		// Protected Methods  

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button begins a drag; the snapshot is taken whatever the current
			// region is.
			if(e.Button == MouseButtons.Left)
			{
				MouseLeftButtonDown();
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// A move uses screen coordinates, because the overlay shifts under the cursor while it
			// moves. A resize uses client coordinates, because the overlay's origin stays fixed
			// while it is resized.
			Point p = this.PointToScreen(new Point(e.X, e.Y));
			int width = this.Width;
			int height = this.Height;

			if(e.Button == MouseButtons.Left)
			{
				switch(_regType)
				{
					case RegionType.Move:
						// For example, location (50,40) and screen point (300,200) at mouse down,
						// with the cursor now at (310,195), give a new location of (60,35).
						int x = _mouseDownLocation.X + p.X - _mouseDownScreen.X;
						int y = _mouseDownLocation.Y + p.Y - _mouseDownScreen.Y;
						Location = new Point(x, y);
						break;

					case RegionType.Bottom:
						// For example, height 80 and down point Y 78, with e.Y now 50, give 52;
						// e.Y 0 would give 2, which is raised to the 10 pixel minimum.
						height = _mouseDownSize.Height + e.Y - _mouseDownPoint.Y;
						if(height < 10)
						{
							height = 10;
						}
						Size = new Size(width, height);
						break;

					// Both axes change from the same snapshot, each clamped to at least 10 pixels.
					case RegionType.BottomRight:
						width = _mouseDownSize.Width + e.X - _mouseDownPoint.X;
						if(width < 10)
						{
							width = 10;
						}
						height = _mouseDownSize.Height + e.Y - _mouseDownPoint.Y;
						if(height < 10)
						{
							height = 10;
						}
						Size = new Size(width, height);
						break;

					case RegionType.Right:
						width = _mouseDownSize.Width + e.X - _mouseDownPoint.X;
						if(width < 10)
						{
							width = 10;
						}
						Size = new Size(width, height);
						break;
				}
			}

			// Only the overlay has moved or resized so far; the component changes on mouse up.
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				// Cleared before the commit so the next hit test works out the region again.
				_leftButtonPressed = false;

				switch(_regType)
				{
					case RegionType.Move:
						ChangeLocation();
						break;

					case RegionType.Bottom:
					case RegionType.BottomRight:
					case RegionType.Right:
						ChangeSize();
						break;
				}

				// Repaints without the translucent drag fill, because the button is no longer
				// pressed.
				Invalidate();
			}
			base.OnMouseUp(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{ 
			base.OnPaintBackground(e);

			// Draw BackColor
			if(_regType != RegionType.Default && _leftButtonPressed)
			{
				Brush brush = new SolidBrush(Color.FromArgb(100, 0, 100, 255));
				e.Graphics.FillRectangle(brush, new Rectangle(0, 0, this.Width, this.Height));
			}

			// Main Border
			e.Graphics.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);

			// Upper Left
			if(_rectTopLeftExist)
			{
				// The move glyph image is drawn at (1,1), with the 16x16 top-left rectangle
				// outlined over it.
				Image img = Resources.MoveRect;
				e.Graphics.DrawImage(img, 1, 1);
				e.Graphics.DrawRectangle(Pens.Black, _rectTopLeft);
				_rectTopLeftExist = true;
			}

			// Resize handles are white squares with a black outline, drawn only when UpdateRegions
			// enabled them.
			if(_rectBottomExist)
			{
				e.Graphics.FillRectangle(Brushes.White, _rectBottom);
				e.Graphics.DrawRectangle(Pens.Black, _rectBottom);
			}

			// Bottom Right
			if(_rectBRExist)
			{
				e.Graphics.FillRectangle(Brushes.White, _rectBR);
				e.Graphics.DrawRectangle(Pens.Black, _rectBR);
			}

			// Right
			if(_rectRightExist)
			{
				e.Graphics.FillRectangle(Brushes.White, _rectRight);
				e.Graphics.DrawRectangle(Pens.Black, _rectRight);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// Handles are recomputed before the base raises Resize, so listeners see current
			// rectangles.
			UpdateRegions();

			base.OnResize(e);
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
		}

		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_NCHITTEST)
			{
				// While the button is held the region stays fixed, so a drag goes on even after
				// the cursor leaves the small handle it started on.
				if(!_leftButtonPressed)
				{
					FindRegion();
				}

				// The result -1 is HTTRANSPARENT, so Windows sends the mouse to the window
				// beneath, meaning the component under the overlay gets clicks outside the handles
				// and move area. The button check keeps normal hit testing while the left button
				// is held.
				if(_regType == RegionType.Default && Control.MouseButtons != MouseButtons.Left)
				{
					m.Result = (IntPtr)(-1);
				}
				else
				{
					base.WndProc(ref m);
				}
			}
			else
			{
				base.WndProc(ref m);
			}
		}
		
		// Private Methods  

		private void ChangeLocation()
		{
			// The SkinForm itself is never moved through the overlay.
			if(_selectedComponent != null && !(_selectedComponent is SkinForm))
			{
				Point p = Cursor.Position;
				// A click with no cursor movement changes nothing and only refreshes the handles.
				int dx = Math.Abs(_mouseDownScreen.X - p.X);
				int dy = Math.Abs(_mouseDownScreen.Y - p.Y);
				if(dx > 0 || dy > 0)
				{
					Control ctrl;
					// A component that can change parent, or one that is not a Control, such as a
					// tool strip item, can be dropped onto whatever control is under the cursor.
					// Otherwise it stays in its current parent.
					if(_componentHost.CanChangeParent || !(_componentHost.Component is Control)) 
					{
						ctrl = ControlEngine.GetControlAtPoint(this.Form, this.Parent, p);
					}
					else
					{
						ctrl = ((Control)_componentHost.Component).Parent;
					}

					// A destination must have ComponentHost
					ComponentHost compHost = _formHost.GetComponentHost(ctrl);

					if(ctrl != null)
					{
						// Climbs the parent chain until it finds a control that has a host, is not
						// the dragged component itself, and whose host accepts pasting the dragged
						// host.
						while(compHost == null || ctrl == _selectedComponent || !compHost.CanPaste(_componentHost))
						{
							ctrl = ctrl.Parent;
							compHost = _formHost.GetComponentHost(ctrl);
						}
					}

					// With no drop target, the overlay returns to where the drag began.
					if(ctrl == null)
					{
						Location = _mouseDownLocation;
					}
					else
					{
						// The overlay's screen origin, mapped into the target's client
						// coordinates, becomes the component's new location in that target.
						Point origin = PointToScreen(new Point(0, 0));
						Point newPos = ControlEngine.PointToClient((ExForm)ctrl.FindForm(), this.Parent, ctrl, origin);
						_formHost.ChangeLocation(_componentHost, ctrl, newPos);
					}
				}

				UpdateRegions();
			}
		}

		private void ChangeSize()
		{
			if(_selectedComponent != null)
			{
				Control control;
				// A tool strip item is measured through its owner strip.
				if(_selectedComponent is ToolStripItem)
				{
					control = ((ToolStripItem)_selectedComponent).Owner;
				}
				else
				{
					control = (Control)_selectedComponent;
				}

				// Requests the overlay's size, then takes on the size the control really has, so
				// the overlay matches whatever the host applied. For a tool strip item this is the
				// owner's size.
				_formHost.ChangeSize(_componentHost, this.Size);
				this.Size = control.Size;
			}
		}

		private void FindRegion()
		{
			// Screen coordinates, compared against each handle mapped with RectangleToScreen.
			Point mousePoint = Cursor.Position;

			// BottomRight
			if(_rectBRExist)
			{
				if(this.RectangleToScreen(_rectBR).Contains(mousePoint))
				{
					Cursor = Cursors.SizeNWSE;
					_regType = RegionType.BottomRight;
					return;
				}
			}

			// Bottom
			if(_rectBottomExist)
			{
				if(this.RectangleToScreen(_rectBottom).Contains(mousePoint))
				{
					Cursor = Cursors.SizeNS;
					_regType = RegionType.Bottom;
					return;
				}
			}

			// Right
			if(_rectRightExist)
			{
				if(this.RectangleToScreen(_rectRight).Contains(mousePoint))
				{
					Cursor = Cursors.SizeWE;
					_regType = RegionType.Right;
					return;
				}
			}

			// Move
			if(_componentHost != null && _componentHost.CanChangeLocation)
			{
				// A non-container can be moved from any point inside the overlay. A container can
				// be moved only from the top-left glyph, so clicks elsewhere on it fall through to
				// its children.
				if(!_componentHost.IsContainerComponent ||
					(_rectTopLeftExist && this.RectangleToScreen(_rectTopLeft).Contains(mousePoint)))
				{
					Cursor = Cursors.SizeAll;
					_regType = RegionType.Move;
					return;
				}
			}

			// Nothing matched, so the region becomes Default and the hit test will report the
			// overlay as transparent.
			Cursor = Cursors.Default;
			_regType = RegionType.Default;
		}

		/// <summary>
		/// Location relative to the skin form, taken from the window rectangles of the control and
		/// its form and shifted by LocationDock. For example, a control window at (420,330), a form
		/// at (400,300) and LocationDock (10,10) give (30,40). A null control gives Point.Empty.
		/// </summary>
		private static Point GetControlLocation(Control ctrl)
		{
			if(ctrl == null)
			{
				return Point.Empty;
			}
			else
			{
				Rectangle cr = new Rectangle();
				Rectangle fr = new Rectangle();
				SkinForm sForm = ctrl.FindForm() as SkinForm;
				Winapi.GetWindowRect(ctrl.Handle, ref cr);
				Winapi.GetWindowRect(sForm.Handle, ref fr);
				int x = cr.X - fr.X + sForm.LocationDock.X;
				int y = cr.Y - fr.Y + sForm.LocationDock.Y;
				return new Point(x, y);
			}
		}

		/// <summary>
		/// A tool strip item is placed at its owner's location plus the item's Bounds offset inside
		/// the owner.
		/// </summary>
		private static Point GetLocation(Component component)
		{
			if(component is Control)
			{
				return GetControlLocation((Control)component);
			}
			else if(component is ToolStripItem)
			{
				ToolStripItem item = (ToolStripItem)component;
				Point p = GetControlLocation(item.Owner);
				return new Point(p.X + item.Bounds.Location.X, p.Y + item.Bounds.Location.Y);
			}
			return Point.Empty;
		}

		/// <summary>
		/// Reads a public Size property by reflection, so it works for both Control and
		/// ToolStripItem; a null component, or one with no such property, gives Size.Empty.
		/// </summary>
		private static Size GetSize(Component component)
		{
			if(component != null)
			{
				PropertyInfo pi = component.GetType().GetProperty("Size");
				if(pi != null)
				{
					return (Size)pi.GetValue(component, null);
				}
				else
				{
					return Size.Empty;
				}
			}
			else
			{
				return Size.Empty;
			}
		}

		private void MouseLeftButtonDown()
		{
			// Takes the snapshot that OnMouseMove and ChangeLocation measure deltas from.
			Point currentPoint = this.PointToClient(Cursor.Position);
			_leftButtonPressed = true;
			_mouseDownLocation = this.Location;
			_mouseDownPoint = currentPoint;
			_mouseDownScreen = Cursor.Position;
			_mouseDownSize = this.Size;
		}

		private void UpdateRegions()
		{
			// Handles are 5 pixels square and set 1 pixel in from the right and bottom edges,
			// inside the border drawn at Width-1. For example, a 100x60 overlay gives bottom
			// (47,54), bottom-right (94,54) and right (94,27).
			int d = 5;
			_rectBottom = new Rectangle((this.Width - d) / 2, this.Height - d - 1, d, d);
			_rectBR = new Rectangle(this.Width - d - 1, this.Height - d - 1, d, d);
			_rectRight = new Rectangle(this.Width - d - 1, (this.Height - d) / 2, d, d);
			_rectTopLeft = new Rectangle(0, 0, 16, 16);

			// Update Location
			if(_componentHost != null && _componentHost.CanChangeLocation && Width > 30 && Height > 30 && _componentHost.IsContainerComponent)
			{
				_rectTopLeftExist = true;
			}
			else
			{
				_rectTopLeftExist = false;
			}

			// Update Bottom
			if(_componentHost != null && _componentHost.CanResizeBottom && Width > 20)
			{
				_rectBottomExist = true;
			}
			else
			{
				_rectBottomExist = false;
			}

			// Update BottomRight
			if(_componentHost != null && _componentHost.CanResizeBottom && _componentHost.CanResizeRight)
			{
				_rectBRExist = true;
			}
			else
			{
				_rectBRExist = false;
			}
			
			// Update Right
			if(_componentHost != null && _componentHost.CanResizeRight && Height > 20) 
			{
				_rectRightExist = true;
			}
			else
			{
				_rectRightExist = false;
			}
		}

		/// <summary>
		/// When the selected control now sits on a form that is neither this form nor one of its
		/// DockForms, the selection falls back to the form itself. Otherwise the overlay is resized
		/// and moved to match the component again.
		/// </summary>
		private void _formHost_ComponentDesignChanged(object sender, ComponentHostEventArgs e)
		{
			SkinForm sform = null;
			if(_selectedComponent is Control)
			{
				sform = ((Control)_selectedComponent).FindForm() as SkinForm;
			}
			// For a tool strip item sform stays null and this test fails, so the else branch
			// resyncs the overlay.
			if(_selectedComponent is Control && sform != this.Form && Form.DockForms.Contains(sform) == false)
			{				
				this.SelectedComponent = Form;
			}
			else
			{
				this.Size = GetSize(_selectedComponent);
				this.Location = GetLocation(_selectedComponent);
			}
		}

		/// <summary>
		/// A new dock style can change which handles apply, so they are rebuilt and repainted.
		/// </summary>
		private void ctrl_DockChanged(object sender, EventArgs e)
		{
			UpdateRegions();
			Invalidate();
		}

		#endregion Methods 

		#region IDisposable Members

		/// <summary>
		/// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Unhooks DockChanged so the selected control stops referring to this overlay.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
					_formHost = null;
					if(_selectedComponent is Control)
					{
						((Control)_selectedComponent).DockChanged -= ctrl_DockChanged;
					}	
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Code được generate bởi Window Form Designer

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MoveControl
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.DoubleBuffered = true;
			this.Name = "MoveControl";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
