/*
 * Defines a normally hidden, red, frame-shaped control that marks a rectangular hit area and takes
 * part in skinning. The Resize handler clips the control's Region to a two-pixel border, so only
 * the outline is drawn and receives mouse input. IsClientPoint tests screen points against the
 * panel's interior. Skinning goes through SetSkinObject, which raises Skining, stops if a handler
 * cancels, applies the SkinControlObject, then raises Skined. Most inherited Control properties
 * are re-declared only to carry SkinProperty(false).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DaldeRix.Skins
{
	/// <summary>
	/// HitPanel
	/// </summary>
	[ToolboxBitmap(typeof(HitPanel), "HitPanel.bmp")]	
	public class HitPanel :  Control, ISkinObject, ISkinComponent, ISkinPaintControl, IDisposable
	{
		#region Constructors and destructor
		public HitPanel()
		{			
			// InitializeComponent turns off TabStop and attaches HitPanel_Resize, so the frame
			// Region is only applied once a Resize event fires after this point.
			InitializeComponent();	
			Visible = false;
			BackColor = Color.Red;	
		}
		#endregion

		#region SkinPaintControl Members
		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			// Lets skin painting code draw the panel with its own PaintEventArgs by running the
			// normal OnPaint path.
			OnPaint(e);
		}
		#endregion
		#region Hide and override properties
		/// <summary>
		/// Every member in this region only forwards to the base Control member; overrides and
		/// new-shadowed members alike add the SkinProperty(false) attribute and no behaviour.
		/// </summary>
		[SkinProperty(false)]
		new public string AccessibleDescription
		{
			get
			{
				return base.AccessibleDescription;
			}
			set
			{
				base.AccessibleDescription = value;
			}
		}
		[SkinProperty(false)]
		new public string AccessibleName
		{
			get
			{
				return base.AccessibleName;
			}
			set
			{
				base.AccessibleName = value;
			}
		}
		[SkinProperty(false)]
		new public AccessibleRole AccessibleRole
		{
			get
			{
				return base.AccessibleRole;
			}
			set
			{
				base.AccessibleRole = value;
			}
		}
		[SkinProperty(false)]
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop ;
			}
			set
			{
				base.AllowDrop = value;
			}
		}
		[SkinProperty(false)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor ;
			}
			set
			{
				base.BackColor = value;
			}
		}
		[SkinProperty(false)]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage ;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}
		[SkinProperty(false)]
		public override ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout ;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}
		[SkinProperty(false)]
		public override BindingContext BindingContext
		{
			get
			{
				return base.BindingContext ;
			}
			set
			{
				base.BindingContext = value;
			}
		}
		[SkinProperty(false)]
		new public bool CausesValidation
		{
			get
			{
				return base.CausesValidation ;
			}
			set
			{
				base.CausesValidation = value;
			}
		}
		[SkinProperty(false)]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor ;
			}
			set
			{
				base.Cursor = value;
			}
		}
		[SkinProperty(false)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return base.ContextMenuStrip ;
			}
			set
			{
				base.ContextMenuStrip = value;
			}
		}
		[SkinProperty(false)]
		new public ControlBindingsCollection DataBindings
		{
			get
			{
				return base.DataBindings ;
			}
		}
		[SkinProperty(false)]
		public override Rectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
		}
		[SkinProperty(false)]
		new public bool Enabled
		{
			get
			{
				return base.Enabled ;
			}
			set
			{
				base.Enabled = value;
			}
		}
		[SkinProperty(false)]
		public override Font Font
		{
			get
			{
				return base.Font ;
			}
			set
			{
				base.Font = value;
			}
		}
		[SkinProperty(false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor ;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		[SkinProperty(false)]
		new public ImeMode ImeMode
		{
			get
			{
				return base.ImeMode ;
			}
			set
			{
				base.ImeMode = value;
			}
		}
		[SkinProperty(false)]
		new public Padding Margin
		{
			get
			{
				return base.Margin;
			}
			set
			{
				base.Margin = value;
			}
		}
		[SkinProperty(false)]
		public override Size MaximumSize
		{
			get
			{
				return base.MaximumSize;
			}
			set
			{
				base.MaximumSize = value;
			}
		}
		[SkinProperty(false)]
		public override Size MinimumSize
		{
			get
			{
				return base.MinimumSize;
			}
			set
			{
				base.MinimumSize = value;
			}
		}
		[SkinProperty(false)]
		new public Padding Padding
		{
			get
			{
				return base.Padding ;
			}
			set
			{
				base.Padding = value;
			}
		}
		[SkinProperty(false)]
		public override RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft ;
			}
			set
			{
				base.RightToLeft = value;
			}
		}
		[SkinProperty(false)]
		new public int TabIndex
		{
			get
			{
				return base.TabIndex ;
			}
			set
			{
				base.TabIndex = value;
			}
		}
		[SkinProperty(false)]
		new public bool TabStop
		{
			get
			{
				return base.TabStop ;
			}
			set
			{
				base.TabStop = value;
			}
		}
		[SkinProperty(false)]
		new public Object Tag
		{
			get
			{
				return base.Tag ;
			}
			set
			{
				base.Tag = value;
			}
		}
		[SkinProperty(false)]
		public override string Text
		{
			get
			{
				return base.Text ;
			}
			set
			{
				base.Text = value;
			}
		}
		[SkinProperty(false)]
		new public bool UseWaitCursor
		{
			get
			{
				return base.UseWaitCursor ;
			}
			set
			{
				base.UseWaitCursor = value;
			}
		}
		[SkinProperty(false)]
		new public bool Visible
		{
			get
			{
				return base.Visible ;
			}
			set
			{
				base.Visible = value;
			}
		}
		#endregion				

		#region Public properties and tags
		/// <summary>
		/// Plain backing field with no validation; the setter stores any HitPanelType value as is.
		/// </summary>
		HitPanelType _hitType;
		/// <summary>
		/// HitPanelType
		/// </summary>
		[SkinProperty, Category("Skin options"), Description("Type of panel."), Browsable(true)]
		public HitPanelType HitType
		{
			get { return _hitType; }
			set { _hitType = value; }
		}		
		#endregion

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // HitPanel
            this.TabStop = false;
            this.Resize += new System.EventHandler(this.HitPanel_Resize);
            this.ResumeLayout(false);

        }
        #endregion

		#region Methods

		/// <summary>
		/// IsClientPoint
		/// </summary>
		public bool IsClientPoint(Point p)
		{
			// The argument is in screen coordinates; PointToClient makes it relative to the
			// panel's top-left corner.
			Point r = PointToClient(p);
			// The bounds are strict, so edge points are outside: with Width 100, client X 0 and X
			// 100 give false while X 1 and X 99 pass.
			if(r.X > 0 && r.X < Width && r.Y > 0 && r.Y < Height)
				return true;
			return false;
		}

		#endregion

		#region ISkinObject Members

		public SkinObject GetSkinObject()
		{
			return new SkinControlObject(Name, GetType(), this);
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			// Handlers can set Cancel to leave the panel untouched; Skined is then not raised
			// either.
			OnSkining(e);
			if(e.Cancel)
				return;
			// The cast throws if a SkinObject that is not a SkinControlObject is passed.
			SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);
			OnSkined();
		}

		public event SkinedHandler Skined;
		protected virtual void OnSkined()
		{
			if(Skined != null)
				Skined(this, new EventArgs());
		}

		public event SkiningHandler Skining;
		protected virtual  void OnSkining(SkiningEventArgs e)
		{
			if(Skining != null)
				Skining(this, e);
		}

		void IDisposable.Dispose()
		{
			// The explicit interface implementation sends IDisposable calls to Control's Dispose.
			base.Dispose();
		}
		#endregion		

		
		#region ISkinComponent Members

		public Component[] GetSkinComponents()
		{
			
			// The panel owns no child components to skin, so callers always get an empty array.
			return new Component[0];
		}

		#endregion

        #region HitPanel_Resize
        private void HitPanel_Resize(object sender, EventArgs e)
        {
            // Border thickness in pixels for all four sides of the frame.
            int z = 2;

            // Starts from an empty region so the union below covers only the four strips.
            Region r = new Region(Rectangle.Empty);

            // With Width 50 and Height 30 the strips are (0,0,50,2), (0,0,2,30), (48,0,2,30) and
            // (0,28,50,2), leaving the interior from 2 to 47 by 2 to 27 outside the region.
            r.Union(new Rectangle(0, 0, Width, z));
            r.Union(new Rectangle(0,0, z, Height));

            r.Union(new Rectangle(Width - z, 0, z, Height));
            r.Union(new Rectangle(0, Height - z, Width, z));

            // Control clipping hides the unioned interior, so only the red outline paints and
            // mouse input inside it reaches whatever lies beneath.
            this.Region = r;
        }
        #endregion

        #region OnVisibleChanged
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            // For example, "DaldeRix.Skins.HitPanel hitPanel1".
            return this.GetType().FullName + " " + this.Name;
        }
        #endregion
    }
}
