using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DaldeRix.Skins.Docking;

namespace DaldeRix.Skins
{
	/// <summary>
	/// A form that takes skins. Its skin holds its own skin properties, its controls, its context
	/// menus (SKINTAG_CONTEXTMENUS) and its dock forms (SKINTAG_DOCKFORMS). Components are known
	/// by name: the form's declared component fields first, then its controls and tool strip items.
	/// </summary>
	public class SkinForm : DockForm, ISkinObject, ISkinComponent, IAeroControl
	{
		public const string SKINTAG_CONTEXTMENUS = "__ContextMenuSkins";
		public const string SKINTAG_DOCKFORMS = "__DockForms";

		/// <summary>
		/// Name prefix of components the skin editor creates by itself, such as the tool strip
		/// around a single item.
		/// </summary>
		public const string AutoCreatedPrefix = "__AutoCreated_";

		private const int WS_EX_TOOLWINDOW = 0x80;
		private const int WS_EX_APPWINDOW = 0x40000;

		// Every live skin form; other forms are looked up here by name.
		private static List<SkinForm> _forms = new List<SkinForm>();

		protected bool bIsWindowedMode;

		private bool _changeSkinSize = true;
		private bool _caption = true;
		private bool _showInFormBar = true;
		private bool _noFormVisibleChanged;
		private HitPanelType _currentHitType = HitPanelType.None;
		private Padding _aeroMargins;

		public SkinForm()
		{
			lock (_forms)
				_forms.Add(this);
		}

		#region Не Skin свойства
		[SkinProperty(false)]
		public new IButtonControl AcceptButton
		{
			get { return base.AcceptButton; }
			set { base.AcceptButton = value; }
		}

		[SkinProperty(false)]
		public new IButtonControl CancelButton
		{
			get { return base.CancelButton; }
			set { base.CancelButton = value; }
		}

		[SkinProperty(false)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		[SkinProperty(false)]
		public new MenuStrip MainMenuStrip
		{
			get { return base.MainMenuStrip; }
			set { base.MainMenuStrip = value; }
		}

		[SkinProperty(false)]
		public new MainMenu Menu
		{
			get { return base.Menu; }
			set { base.Menu = value; }
		}

		[SkinProperty(false)]
		public override ContextMenu ContextMenu
		{
			get { return base.ContextMenu; }
			set { base.ContextMenu = value; }
		}

		[SkinProperty(false)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[SkinProperty(false)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[SkinProperty(false)]
		public new object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		[SkinProperty(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		[SkinProperty(false)]
		public new Point Location
		{
			get { return base.Location; }
			set { base.Location = value; }
		}

		[SkinProperty(false)]
		public new FormWindowState WindowState
		{
			get { return base.WindowState; }
			set { base.WindowState = value; }
		}

		[SkinProperty(false)]
		public new FormStartPosition StartPosition
		{
			get { return base.StartPosition; }
			set { base.StartPosition = value; }
		}

		[SkinProperty(false)]
		public new bool ShowInTaskbar
		{
			get { return base.ShowInTaskbar; }
			set { base.ShowInTaskbar = value; }
		}

		[SkinProperty(false)]
		public new bool TopMost
		{
			get { return base.TopMost; }
			set { base.TopMost = value; }
		}

		[SkinProperty(false)]
		public new bool IsMdiContainer
		{
			get { return base.IsMdiContainer; }
			set { base.IsMdiContainer = value; }
		}

		[SkinProperty(false)]
		public new bool KeyPreview
		{
			get { return base.KeyPreview; }
			set { base.KeyPreview = value; }
		}
		#endregion

		/// <summary>
		/// False keeps the form's size when a skin is applied.
		/// </summary>
		[Category("Skin properties")]
		[DefaultValue(true)]
		[SkinProperty]
		public bool ChangeSkinSize
		{
			get { return _changeSkinSize; }
			set { _changeSkinSize = value; }
		}

		[Browsable(false)]
		[DefaultValue(true)]
		public bool ShowInFormBar
		{
			get { return _showInFormBar; }
			set
			{
				_showInFormBar = value;
				if (IsHandleCreated)
					UpdateStyles();
			}
		}

		/// <summary>
		/// Answer to the next hit test of the form, set by a child that passes the hit through.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public HitPanelType CurrentHitType
		{
			get { return _currentHitType; }
			set { _currentHitType = value; }
		}

		[Category("Skin properties")]
		[SkinProperty]
		public Padding AeroMargins
		{
			get { return _aeroMargins; }
			set { AeroHelper.SetMargins(this, value, ref _aeroMargins); }
		}

		[Browsable(false)]
		public virtual bool IsDesign
		{
			get { return DesignMode; }
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (!_caption)
					cp.Style &= ~(int)Winapi.WS_CAPTION;
				if (!_showInFormBar)
					cp.ExStyle = (cp.ExStyle | WS_EX_TOOLWINDOW) & ~WS_EX_APPWINDOW;
				return cp;
			}
		}

		public void SetBorderStyle(FormBorderStyle borderStyle, bool caption)
		{
			_caption = caption;
			FormBorderStyle = borderStyle;
			if (IsHandleCreated)
				UpdateStyles();
		}

		#region Skins
		/// <summary>
		/// Loads the skin file and applies the skin of this form's name.
		/// </summary>
		public void SetSkins(string fileName)
		{
			SkinObject skin = SkinObjectCollection.LoadFrom(fileName)[Name];

			if (skin != null)
				SetSkinObject(skin);
		}

		public SkinObject GetSkinObject()
		{
			return GetSkinObject(GetType());
		}

		/// <summary>
		/// The skin of the form read as a form of the given type.
		/// </summary>
		public SkinObject GetSkinObject(Type type)
		{
			SkinControlObject skin = new SkinControlObject(Name, type, this);

			SkinArrayObject menus = new SkinArrayObject(SKINTAG_CONTEXTMENUS, typeof(ContextMenuStrip[]));
			foreach (ContextMenuStrip menu in GetContextMenus())
				if (menu is ISkinObject)
					menus.Add(((ISkinObject)menu).GetSkinObject());
			skin.Items.Add(menus);

			if (IsMainDockForm)
			{
				SkinArrayObject docks = new SkinArrayObject(SKINTAG_DOCKFORMS, typeof(DockForm[]));
				foreach (DockForm form in DockForms)
					if (form is SkinForm)
						docks.Add(((SkinForm)form).GetSkinObject(type.IsInstanceOfType(form) ? type : form.GetType()));
				skin.Items.Add(docks);
			}

			return skin;
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SetSkinObject(GetType(), GetType(), skinObject);
		}

		/// <summary>
		/// Applies a skin read as a form of formType. Dock forms the skin names but the form does
		/// not have are created as realType.
		/// </summary>
		public void SetSkinObject(Type formType, Type realType, SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel)
				return;

			SkinControlObject skin = (SkinControlObject)skinObject;
			Size oldSize = Size;

			SuspendLayout();
			SkinControlObject.SetSkinObject(this, formType, skin);

			if (!ChangeSkinSize)
				Size = oldSize;

			if (skin != null)
			{
				SkinArrayObject menus = skin.Items[SKINTAG_CONTEXTMENUS] as SkinArrayObject;
				if (menus != null)
					foreach (SkinObject so in menus)
					{
						ISkinObject menu = GetComponentByName(so.Name) as ISkinObject;
						if (menu != null)
							menu.SetSkinObject(so);
					}

				SkinArrayObject docks = skin.Items[SKINTAG_DOCKFORMS] as SkinArrayObject;
				if (docks != null)
					foreach (SkinObject so in docks)
					{
						SkinForm form = null;
						foreach (DockForm df in DockForms)
							if (df.Name == so.Name && df is SkinForm)
								form = (SkinForm)df;

						if (form == null)
						{
							form = (SkinForm)Activator.CreateInstance(realType);
							form.Name = so.Name;
							DockForms.Add(form);
						}

						form.SetSkinObject(formType.IsInstanceOfType(form) ? formType : form.GetType(), realType, so);
					}
			}

			ResumeLayout();
			OnSkined();
		}

		public event SkinedHandler Skined;

		protected virtual void OnSkined()
		{
			if (Skined != null)
				Skined(this, new EventArgs());
		}

		public event SkiningHandler Skining;

		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
				Skining(this, e);
		}

		/// <summary>
		/// Skinnable controls, context menus and, for a main form, its dock forms.
		/// </summary>
		public virtual Component[] GetSkinComponents()
		{
			List<Component> list = new List<Component>(SkinComponentEngine.GetSkinControls(this));

			foreach (ContextMenuStrip menu in GetContextMenus())
				if (menu is ISkinObject)
					list.Add(menu);

			if (IsMainDockForm)
				foreach (DockForm form in DockForms)
					list.Add(form);

			return list.ToArray();
		}
		#endregion

		#region Components and forms
		/// <summary>
		/// Components held in the fields of the form's own class and of its bases below SkinForm.
		/// </summary>
		private List<Component> GetDeclaredComponents()
		{
			List<Component> list = new List<Component>();

			for (Type t = GetType(); t != typeof(SkinForm) && t != null; t = t.BaseType)
				foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Component c = fi.GetValue(this) as Component;
					if (c != null && !(c is Form) && !list.Contains(c))
						list.Add(c);
				}

			return list;
		}

		private List<ContextMenuStrip> GetContextMenus()
		{
			List<ContextMenuStrip> list = new List<ContextMenuStrip>();

			foreach (Component c in GetDeclaredComponents())
				if (c is ContextMenuStrip && !string.IsNullOrEmpty(((ContextMenuStrip)c).Name))
					list.Add((ContextMenuStrip)c);

			return list;
		}

		/// <summary>
		/// Declared components, then every control and tool strip item below the form.
		/// </summary>
		internal List<Component> GetAllComponents()
		{
			List<Component> list = new List<Component>();

			foreach (Component c in GetDeclaredComponents())
				AddComponentTree(list, c);

			foreach (Control c in Controls)
				AddComponentTree(list, c);

			return list;
		}

		private static void AddComponentTree(List<Component> list, Component c)
		{
			if (list.Contains(c))
				return;

			list.Add(c);

			if (c is ToolStrip)
				foreach (ToolStripItem item in ((ToolStrip)c).Items)
					AddComponentTree(list, item);

			if (c is Control)
				foreach (Control child in ((Control)c).Controls)
					AddComponentTree(list, child);

			if (c is ToolStripDropDownItem && ((ToolStripDropDownItem)c).HasDropDownItems)
				foreach (ToolStripItem item in ((ToolStripDropDownItem)c).DropDownItems)
					AddComponentTree(list, item);
		}

		public object GetComponentByName(string name)
		{
			foreach (Component c in GetAllComponents())
				if (SkinComponentEngine.GetComponentName(c) == name)
					return c;

			return null;
		}

		// The main dock form and its dock forms.
		private List<SkinForm> GetDockGroup()
		{
			List<SkinForm> list = new List<SkinForm>();
			DockForm main = MainDockForm;

			if (main is SkinForm)
				list.Add((SkinForm)main);

			foreach (DockForm form in main.DockForms)
				if (form is SkinForm)
					list.Add((SkinForm)form);

			return list;
		}

		/// <summary>
		/// The form, among this one, its dock group and the other forms, whose fields hold the
		/// component; null when the component was not declared by any of them.
		/// </summary>
		public SkinForm GetOwnerForm(Component component)
		{
			return GetFormsInSearchOrder().Find(form => form.GetDeclaredComponents().Contains(component));
		}

		/// <summary>
		/// The form of the given name: this one, one of its dock group, or another form.
		/// </summary>
		public SkinForm GetOtherForm(string name)
		{
			return GetFormsInSearchOrder().Find(form => form.Name == name);
		}

		private List<SkinForm> GetFormsInSearchOrder()
		{
			List<SkinForm> forms = GetDockGroup();
			forms.Insert(0, this);
			forms.AddRange(GetOtherForms());
			return forms;
		}

		/// <summary>
		/// The live skin forms outside this form's dock group.
		/// </summary>
		public virtual SkinForm[] GetOtherForms()
		{
			List<SkinForm> group = GetDockGroup();
			List<SkinForm> list = new List<SkinForm>();

			lock (_forms)
				foreach (SkinForm form in _forms)
					if (form != this && !group.Contains(form))
						list.Add(form);

			return list.ToArray();
		}

		/// <summary>
		/// The form itself first, then its other forms (the skin editor's first-level forms).
		/// </summary>
		public static SkinForm[] GetOtherForms(SkinForm form)
		{
			List<SkinForm> list = new List<SkinForm>(form.GetOtherForms());
			list.Insert(0, form);
			return list.ToArray();
		}

		/// <summary>
		/// The live skin form whose fields hold the component.
		/// </summary>
		internal static SkinForm FindHoldingForm(Component component)
		{
			SkinForm[] forms;

			lock (_forms)
				forms = _forms.ToArray();

			foreach (SkinForm form in forms)
				if (form.GetDeclaredComponents().Contains(component))
					return form;

			return null;
		}

		public static bool IsAutoCreated(Control control)
		{
			return control.Name != null && control.Name.StartsWith(AutoCreatedPrefix);
		}
		#endregion

		#region Regions and hit test
		/// <summary>
		/// The regions of the visible children that add theirs to the parent (ISkinChildrenRegion
		/// with ToParentRegion), in the control's client coordinates.
		/// </summary>
		public static Region GetChildrenRegions(Control control)
		{
			Region region = new Region(Rectangle.Empty);

			foreach (Control c in control.Controls)
			{
				ISkinChildrenRegion child = c as ISkinChildrenRegion;

				if (child != null && child.ToParentRegion && c.Visible)
				{
					Region r = c.Region != null ? c.Region.Clone() : new Region(new Rectangle(Point.Empty, c.Size));
					r.Translate(c.Left, c.Top);
					region.Union(r);
					r.Dispose();
				}
			}

			return region;
		}

		// With children that add their regions, the form's shape is the union of them.
		private void CalculateRegion()
		{
			foreach (Control c in Controls)
				if (c is ISkinChildrenRegion && ((ISkinChildrenRegion)c).ToParentRegion)
				{
					Region = GetChildrenRegions(this);
					return;
				}

			Region = null;
		}

		private void ChildrenRegion_Changed(object sender, EventArgs e)
		{
			CalculateRegion();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);

			if (e.Control is ISkinChildrenRegion)
			{
				ISkinChildrenRegion child = (ISkinChildrenRegion)e.Control;
				child.ToParentRegionChanged += ChildrenRegion_Changed;
				child.RegionUpdated += ChildrenRegion_Changed;
				e.Control.VisibleChanged += ChildrenRegion_Changed;
				CalculateRegion();
			}
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);

			if (e.Control is ISkinChildrenRegion)
			{
				ISkinChildrenRegion child = (ISkinChildrenRegion)e.Control;
				child.ToParentRegionChanged -= ChildrenRegion_Changed;
				child.RegionUpdated -= ChildrenRegion_Changed;
				e.Control.VisibleChanged -= ChildrenRegion_Changed;
				CalculateRegion();
			}
		}

		/// <summary>
		/// A hit on the client area is answered with CurrentHitType when a child set it, else with
		/// the type of the hit panel under the point (hit panel types are the HT codes).
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			if (m.Msg == CPC.WmConst.WM_NCHITTEST && (int)m.Result == (int)HitPanelType.Client)
			{
				HitPanelType hit = _currentHitType;
				_currentHitType = HitPanelType.None;

				if (hit == HitPanelType.None)
				{
					long lParam = m.LParam.ToInt64();
					hit = GetHitType(this, new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF)));
				}

				if (hit != HitPanelType.None)
					m.Result = (IntPtr)(int)hit;
			}
		}

		private static HitPanelType GetHitType(Control control, Point screenPoint)
		{
			foreach (Control c in control.Controls)
			{
				HitPanel panel = c as HitPanel;

				if (panel != null && panel.HitType != HitPanelType.None && panel.IsClientPoint(screenPoint))
					return panel.HitType;

				if (c.Visible)
				{
					HitPanelType hit = GetHitType(c, screenPoint);
					if (hit != HitPanelType.None)
						return hit;
				}
			}

			return HitPanelType.None;
		}
		#endregion

		#region Visibility and drawing
		/// <summary>
		/// Shows or hides the form without telling its panels (IFormVisibleChanged).
		/// </summary>
		public void SetVisibleWithoutFormVisibleChanged(bool visible)
		{
			_noFormVisibleChanged = true;
			try
			{
				base.Visible = visible;
			}
			finally
			{
				_noFormVisibleChanged = false;
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			if (!_noFormVisibleChanged)
				NotifyFormVisibleChanged(this, base.Visible);
		}

		private static void NotifyFormVisibleChanged(Control control, bool visible)
		{
			foreach (Control c in control.Controls)
			{
				if (c is IFormVisibleChanged)
				{
					if (visible)
						((IFormVisibleChanged)c).OnFormShown();
					else
						((IFormVisibleChanged)c).OnFormHidden();
				}

				NotifyFormVisibleChanged(c, visible);
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			AeroHelper.Initialize(this);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			AeroHelper.PaintBackground(this, e.Graphics);
		}

		/// <summary>
		/// The client area as drawn now, the form hidden or not.
		/// </summary>
		public Bitmap GetRenderingBitmap()
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height));

			using (Graphics g = Graphics.FromImage(bitmap))
				RenderControl(g, this);

			return bitmap;
		}

		/// <summary>
		/// Draws the control and its own-visible children, back to front, at the graphics origin.
		/// OSD controls that paint themselves (IOSDControl) are asked to; others are drawn through
		/// DrawToBitmap.
		/// </summary>
		internal static void RenderControl(Graphics g, Control control)
		{
			Rectangle bounds = new Rectangle(Point.Empty, control.ClientSize);

			if (bounds.Width <= 0 || bounds.Height <= 0)
				return;

			IOSDControl osd = control as IOSDControl;

			if (osd != null && osd.UseUserPaint)
				osd.Paint(new PaintEventArgs(g, bounds));
			else if (control is Form)
			{
				g.Clear(control.BackColor);
				if (control.BackgroundImage != null)
					g.DrawImage(control.BackgroundImage, bounds);
			}
			else
			{
				using (Bitmap b = new Bitmap(control.Width, control.Height))
				{
					control.DrawToBitmap(b, new Rectangle(Point.Empty, control.Size));
					g.DrawImage(b, 0, 0);
				}
			}

			for (int i = control.Controls.Count - 1; i >= 0; i--)
			{
				Control c = control.Controls[i];

				if ((Winapi.GetWindowLong(c.Handle, Winapi.GWL_STYLE) & Winapi.WS_VISIBLE) == 0)
					continue;

				RenderControlAt(g, c, c.Location);
			}
		}

		/// <summary>
		/// Draws the control with its top left corner at location, clipped to its size.
		/// </summary>
		internal static void RenderControlAt(Graphics g, Control control, Point location)
		{
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.TranslateTransform(location.X, location.Y);
			g.IntersectClip(new Rectangle(Point.Empty, control.Size));
			RenderControl(g, control);
			g.Restore(state);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			lock (_forms)
				_forms.Remove(this);

			base.Dispose(disposing);
		}
	}
}
