/*
 * A status strip that takes part in the skinning system: it saves its own state and its skinnable
 * items into a SkinControlObject and applies one back, raising Skining before and Skined after.
 * Its window shape follows a SkinRegionCollection, which is created lazily at the current size,
 * resized on every Resize, and turned into the control's Region whenever it changes. Hit-testing
 * in WndProc either lets mouse input pass through or reports the sizing-grip corner to the parent
 * SkinForm. A linked default drop-down has its Skined and region-change events forwarded through
 * this strip's own events.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.ComponentModel;

namespace DaldeRix.Skins
{
	[ToolboxBitmap(typeof(StatusStrip))]
	public class SkinStatusStrip : StatusStrip, ISkinComponent, ISkinObject, ISkinToolStrip, ISkinPaintControl
	{
        /// <summary>
        /// Region the control had when constructed, restored whenever the skin regions yield no
        /// region.
        /// </summary>
        private Region _controlRegion;
		private SkinToolStripRenderer _renderer;
		private Image _sizingGripImage;
		private Color _sizinGripTransparentColor = Color.Empty;
		private bool _transparentForMouse;

		private SkinToolStripDropDownMenu _defaultDropDown;
		private Image _gripImage;
		private Color _gripImageTransparentColor = Color.Empty;
		private Image _overflowImage;
		private Color _overflowImageTransparentColor = Color.Empty;

        private SkinRegionCollection _skinRegions;

        private System.ComponentModel.IContainer components;

		public SkinStatusStrip()
		{
            // Captured before InitializeComponent and before any skin region exists, so it holds
            // the control's own shape rather than a skinned one.
            _controlRegion = this.Region;
            
            InitializeComponent();
			// Kept so RenderMode can switch back to the skin renderer later; choosing Custom
			// assigns this instance.
			_renderer = new SkinToolStripRenderer();
		}

		[SkinProperty(true)]
		public new Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				if(base.BackColor != value)
				{
					base.BackColor = value;
				}
			}
		}

        /// <summary>
        /// Pass-through overrides like this one leave behaviour to the base; only the SkinProperty
        /// flag differs from the inherited member.
        /// </summary>
        [SkinProperty(false)]
        public override BindingContext BindingContext
        {
            get
            {
                return base.BindingContext;
            }
            set
            {
                base.BindingContext = value;
            }
        }

        [SkinProperty(false)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                base.ContextMenuStrip = value;
            }
        }

		[SkinProperty(false)]
		public new Control.ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		[SkinProperty(false)]
		public new ControlBindingsCollection DataBindings
		{
			get
			{
				return base.DataBindings;			}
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
		public override ToolStripItemCollection Items
		{
			get
			{
				return base.Items;
			}
		}

		[SkinProperty(false)]
		public override LayoutEngine LayoutEngine
		{
			get
			{
				return base.LayoutEngine;
			}
		}

		[SkinProperty(true)]
		[System.ComponentModel.Editor(typeof(ToolStripRenderModeEditor), typeof(UITypeEditor))]
		public new ToolStripRenderMode RenderMode
		{
			get
			{
				return base.RenderMode;
			}
			set
			{
				if(base.RenderMode != value)
				{
					// The base RenderMode setter rejects Custom, so the skin renderer is assigned
					// through Renderer instead, which also makes the base report Custom.
					if(value == ToolStripRenderMode.Custom) // Skin renderer - 0
					{
						Renderer = _renderer;
					}
					else
					{
						base.RenderMode = value;
					}
				}
			}
		}

		[SkinProperty(false)]
		public new object Tag
		{
			get
			{
				return base.Tag;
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
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		[SkinProperty]
		[DefaultValue(null)]
		public Image SizingGripImage
		{
			get
			{
				return _sizingGripImage;
			}
			set
			{
				if(_sizingGripImage != value)
				{
					_sizingGripImage = value;
					// Repaint only while the grip is shown; with SizingGrip off the change is just
					// stored.
					if(SizingGrip)
					{
						this.Invalidate();
					}
				}
			}
		}

		[SkinProperty]
		public Color SizingGripTransparentColor
		{
			get
			{
				return _sizinGripTransparentColor;
			}
			set
			{
				if(_sizinGripTransparentColor != value)
				{
					_sizinGripTransparentColor = value;
					if(SizingGrip)
					{
						this.Invalidate();
					}
				}
			}
		}

		[Category("Skin properties")]
		[Description("Transparent for mouse events.")]
		[DefaultValue(false)]
		[SkinProperty]
		public bool TransparentForMouse
		{
			get
			{
				return _transparentForMouse;
			}
			set
			{
				// Read in WndProc on every hit-test; no repaint is needed because it changes only
				// how mouse input is routed.
				_transparentForMouse = value;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			PaintBackground(pe);
		}

		private void PaintBackground(PaintEventArgs pe)
		{
			base.OnPaintBackground(pe);
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// 0x84 is the Windows non-client hit-test message; answering -1 (transparent) hands
			// the mouse input to the window underneath.
			if(m.Msg == 0x84)
			{
				if(_transparentForMouse)
				{
					m.Result = new IntPtr(-1);
					return;
				}
				else
				{
					// Cursor.Position is in screen coordinates, so it is converted before testing
					// the grip bounds. Example: a cursor inside SizeGripBounds makes the parent
					// SkinForm record a bottom-right hit while the strip reports transparent, so
					// the form beneath receives the message.
					Point position = Cursor.Position;
					position = this.PointToClient( position );
					if(SizeGripBounds.Contains(position))
					{
						if(SkinComponentEngine.GetParentForm(this) is SkinForm form)
						{
                            form.CurrentHitType = HitPanelType.BottomRight;
						}
						m.Result = new IntPtr(-1);
						return;
					}
				}
			}
			// Other messages, and hit-tests outside the grip when not transparent, get standard
			// status-strip handling.
			base.WndProc (ref m);
		}

		public System.ComponentModel.Component[] GetSkinComponents()
		{
			// Copies the current items into a fresh array; ToolStripItem[] converts to Component[]
			// through array covariance.
			ToolStripItem[] components = new ToolStripItem[Items.Count];
			Items.CopyTo(components, 0);
			return components;
		}

		public virtual void SkinPaintControl_OnMyPaint(System.Windows.Forms.PaintEventArgs e)
		{
			this.OnPaint(e);
			SkinPanel.MyPaintHelper2(this, e);
		}

		public DaldeRix.Skins.SkinObject GetSkinObject()
		{
			SkinControlObject skin = new SkinControlObject(this.Name, this.GetType(), this);
			SkinArrayObject items = new SkinArrayObject("Items", typeof(ToolStripItem[]));
			// Only items implementing ISkinObject are saved; others are skipped, so the array can
			// be shorter than Items and its entries may not match item indexes.
			foreach(ToolStripItem item in Items)
			{
				if(item is ISkinObject)
				{
					items.Items.Add(((ISkinObject)item).GetSkinObject());
				}
			}
			skin.Items.Add(items);
			return skin;
		}

		public void SetSkinObject(DaldeRix.Skins.SkinObject skinObject)
		{
			SkiningEventArgs skinArgs = new SkiningEventArgs();
			// Handlers may cancel; a cancelled call leaves the control untouched and raises no
			// Skined.
			OnSkining(skinArgs);
			if(skinArgs.Cancel)
			{
				return;
			}

			// A skin object of another type throws InvalidCastException here; null passes on to
			// the static helper, and item skinning is then skipped.
			SkinControlObject skin = (SkinControlObject)skinObject;
			SkinControlObject.SetSkinObject(this, skin);
			if(skin != null)
			{
				// Looks up the array under the same name GetSkinObject writes and hands it, with
				// the live items, to the item engine.
				SkinArrayObject items = (SkinArrayObject)skin.Items["Items"];
				SkinToolStripItemEngine.SetSkinObjectForItems(this, Items, items);
			}
			OnSkined();
		}

		public event SkinedHandler Skined;
		protected virtual void OnSkined()
		{
			if(Skined != null)
			{
				Skined(this, new EventArgs());
			}
		}

		public event SkiningHandler Skining;
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if(Skining != null)
			{
				Skining(this, e);
			}
		}

		[Category("Skin options")]
		[DefaultValue(null)]
		[Editor(typeof(SkinCreateUITypeEditor), typeof(UITypeEditor))]
		public SkinToolStripDropDownMenu DefaultDropDown
		{
			get
			{
				return _defaultDropDown;
			}
			set
			{
				if(_defaultDropDown != value)
				{
					// Handlers come off the previous drop-down first, so its later skinning or
					// region changes no longer reach this strip's events.
					if(_defaultDropDown != null)
					{
						_defaultDropDown.Skined -= new SkinedHandler(DefaultDropDown_Skined);
						_defaultDropDown.SkinRegions.Changed -= new SkinRergionChangedEventHandler(DefaultDropDownSkinRegions_Changed);
					}
					_defaultDropDown = value;
					if(_defaultDropDown != null)
					{
						_defaultDropDown.Skined += new SkinedHandler(DefaultDropDown_Skined);
						_defaultDropDown.SkinRegions.Changed += new SkinRergionChangedEventHandler(DefaultDropDownSkinRegions_Changed);
					}
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[Description("Изображение grip'а.")]
		[SkinProperty]
		[DefaultValue(null)]
		public Image GripImage
		{
			get
			{
				return _gripImage;
			}
			set
			{
				if(_gripImage != value)
				{
					_gripImage = value;
					this.Invalidate();
				}
			}
		}

		public Color GripImageTransparentColor
		{
			get
			{
				return _gripImageTransparentColor;
			}
			set
			{
				if(_gripImageTransparentColor != value)
				{
					_gripImageTransparentColor = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[Description("Изображение кнопки overflow.")]
		[SkinProperty]
		[DefaultValue(null)]
		public Image OverflowImage
		{
			get
			{
				return _overflowImage;
			}
			set
			{
				if(_overflowImage != value)
				{
					_overflowImage = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[Description("Прозрачный цвет для изображение кнопки overflow.")]
		[SkinProperty]
		public Color OverflowImageTransparentColor
		{
			get
			{
				return _overflowImageTransparentColor;
			}
			set
			{
				if(_overflowImageTransparentColor != value)
				{
					_overflowImageTransparentColor = value;
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[Description("SkinRegion.")]
		[SkinProperty]
		public SkinRegionCollection SkinRegions
		{
			get
			{
				if(_skinRegions == null)
				{
					// Created on first access at the strip's current size and hooked to
					// SkinRegions_Changed, so merely reading this property starts region tracking.
					_skinRegions = new SkinRegionCollection(this.Width, this.Height);
					_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
				}
				return _skinRegions;
			}
			set
			{
				if(_skinRegions != value)
				{
					if(_skinRegions != null)
					{
						_skinRegions.Changed -= new SkinRergionChangedEventHandler(SkinRegions_Changed);
					}
					_skinRegions = value;
					if(_skinRegions != null)
					{
						_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
					}
					// Applied at once so the new collection's region, or the saved original when
					// it is null, takes effect without waiting for a Changed event.
					SkinRegions_Changed(this, new EventArgs());
					Invalidate();
				}
			}
		}

		public event SkinRergionChangedEventHandler DefaultDropDownSkinRegionsChanged;

		protected virtual void OnDefaultDropDownSkinRegionsChanged(SkinRergionChangedEventArgs e)
		{
			if(DefaultDropDownSkinRegionsChanged != null)
			{
				// The sender passed is this strip's own SkinRegions collection, not the
				// drop-down's; reading it here may create that collection.
				DefaultDropDownSkinRegionsChanged(SkinRegions, e);
			}
		}

		public event DropDownSkinedEventHandler DefaultDropDownSkined;
		protected virtual void OnDefaultDropDownSkined()
		{
			if(DefaultDropDownSkined != null)
			{
				DefaultDropDownSkined(this, new DropDownSkinedEventArgs(DefaultDropDown));
			}
		}

        /// <summary>
        /// Wired in InitializeComponent; keeps the region collection's parent size in step with the
        /// control, and a collection not yet created is left alone.
        /// </summary>
        private void SkinStatusStrip_Resize(object sender, EventArgs e)
        {
            // Check skin regions and change sizes
            if (_skinRegions != null)
            {
                _skinRegions.ChangeParentSize(this.Width, this.Height);
            }
        }

        private void SkinRegions_Changed(object sender, EventArgs e)
        {
            // A null region, or no collection at all, restores the shape captured at construction.
            Region region = _skinRegions != null ? _skinRegions.GetRegion() : null;
            if (region == null)
            {
                this.Region = _controlRegion;
            }
            else
            {                
                this.Region = region;
            }
        }

		private void DefaultDropDown_Skined(object sender, EventArgs e)
		{
			OnDefaultDropDownSkined();
		}

		private void DefaultDropDownSkinRegions_Changed(object sender, SkinRergionChangedEventArgs e)
		{
			OnDefaultDropDownSkinRegionsChanged(e);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless designer components were added; the base call runs for
			// both disposing and finalizing.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            this.SuspendLayout();

            this.Resize += SkinStatusStrip_Resize;

            this.ResumeLayout(false);
		}
		#endregion
	}
}
