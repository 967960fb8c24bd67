/*
 * A ToolStrip whose background and outline come from a SkinRegionCollection, and which relays the
 * skin events of a default drop-down menu. The collection is sized to the strip and resized on
 * every Resize. Its Changed event reapplies the outline through SkinRegions_Changed, which falls
 * back to the region saved at construction, and OnPaintBackground draws its bitmap instead of the
 * stock background. Choosing RenderMode Custom installs a SkinToolStripRenderer. The skin object
 * includes the strip's items, read and written through SkinToolStripItemEngine, with a cancellable
 * Skining raised before and Skined after.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Tool bar whose background, outline, grip and overflow images come from a skin, and whose
	/// items are skinned through the "Items" array of its skin.
	/// </summary>
	[ToolboxBitmap(typeof(ToolStrip))]
	public class SkinToolStrip : ToolStrip, ISkinComponent, ISkinObject, ISkinToolStrip, ISkinPaintControl
	{
		private Region _controlRegion;
		/// <summary>
		/// Created on the first switch to Custom and reused after that.
		/// </summary>
		private SkinToolStripRenderer _renderer;
		private SkinToolStripDropDownMenu _defaultDropDown;
		/// <summary>
		/// Created by the SkinRegions getter. Resize and painting read the field directly, so they
		/// never create it.
		/// </summary>
		private SkinRegionCollection _skinRegions;
		private Image _gripImage;
		private Color _gripImageTransparentColor = Color.Empty;
		private Image _overflowImage;
		private Color _overflowImageTransparentColor = Color.Empty;

		public SkinToolStrip()
		{
			// Kept so that SkinRegions_Changed can restore it when the skin gives no outline.
			_controlRegion = Region;
			// Listens to its own Resize event so the regions follow every size change.
			Resize += new EventHandler(SkinToolStrip_Resize);
		}

		/// <summary>
		/// These members only forward to base and carry SkinProperty(false).
		/// </summary>
		[SkinProperty(false)]
		public override BindingContext BindingContext
		{
			get { return base.BindingContext; }
			set { base.BindingContext = value; }
		}

		[SkinProperty(false)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		[SkinProperty(false)]
		public new ControlBindingsCollection DataBindings
		{
			get { return base.DataBindings; }
		}

		[SkinProperty(false)]
		public override Rectangle DisplayRectangle
		{
			get { return base.DisplayRectangle; }
		}

		[SkinProperty(false)]
		public override ToolStripItemCollection Items
		{
			get { return base.Items; }
		}

		[SkinProperty(false)]
		public override LayoutEngine LayoutEngine
		{
			get { return base.LayoutEngine; }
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

		[SkinProperty(true)]
		[Editor(typeof(ToolStripRenderModeEditor), typeof(UITypeEditor))]
		public new ToolStripRenderMode RenderMode
		{
			get { return base.RenderMode; }
			set
			{
				// An equal value is ignored.
				if (base.RenderMode != value)
				{
					// base.RenderMode does not accept Custom; assigning the skin renderer switches
					// the strip to Custom.
					if (value == ToolStripRenderMode.Custom)
					{
						// Later switches back to Custom reuse the same renderer.
						if (_renderer == null)
							_renderer = new SkinToolStripRenderer();
						Renderer = _renderer;
					}
					else
					{
						// Every mode other than Custom goes straight to the base property.
						base.RenderMode = value;
					}
				}
			}
		}

		#region ISkinToolStrip Members

		[Category("Skin options")]
		[DefaultValue(null)]
		[Editor(typeof(SkinCreateUITypeEditor), typeof(UITypeEditor))]
		public SkinToolStripDropDownMenu DefaultDropDown
		{
			get { return _defaultDropDown; }
			set
			{
				// Assigning the same menu again does nothing, so its handlers are never added
				// twice.
				if (_defaultDropDown != value)
				{
					// The old drop-down is unhooked first, so it stops forwarding its events.
					if (_defaultDropDown != null)
					{
						_defaultDropDown.Skined -= new SkinedHandler(DefaultDropDown_Skined);
						_defaultDropDown.SkinRegions.Changed -= new SkinRergionChangedEventHandler(DefaultDropDownSkinRegions_Changed);
					}
					_defaultDropDown = value;
					if (_defaultDropDown != null)
					{
						// The new menu's Skined and region changes are forwarded as
						// DefaultDropDownSkined and DefaultDropDownSkinRegionsChanged.
						_defaultDropDown.Skined += new SkinedHandler(DefaultDropDown_Skined);
						_defaultDropDown.SkinRegions.Changed += new SkinRergionChangedEventHandler(DefaultDropDownSkinRegions_Changed);
					}
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[SkinProperty]
		[DefaultValue(null)]
		public Image GripImage
		{
			get { return _gripImage; }
			set
			{
				if (_gripImage != value)
				{
					_gripImage = value;
					// The grip and overflow settings below each repaint the strip on a real
					// change.
					Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[SkinProperty]
		public Color GripImageTransparentColor
		{
			get { return _gripImageTransparentColor; }
			set
			{
				if (_gripImageTransparentColor != value)
				{
					_gripImageTransparentColor = value;
					Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[SkinProperty]
		[DefaultValue(null)]
		public Image OverflowImage
		{
			get { return _overflowImage; }
			set
			{
				if (_overflowImage != value)
				{
					_overflowImage = value;
					Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Category("Skin options")]
		[SkinProperty]
		public Color OverflowImageTransparentColor
		{
			get { return _overflowImageTransparentColor; }
			set
			{
				if (_overflowImageTransparentColor != value)
				{
					_overflowImageTransparentColor = value;
					Invalidate();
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
				// Created lazily at the current size.
				if (_skinRegions == null)
				{
					// Sized from Width and Height at the first read; SkinToolStrip_Resize keeps it
					// in step after that.
					_skinRegions = new SkinRegionCollection(Width, Height);
					_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
				}
				return _skinRegions;
			}
			set
			{
				if (_skinRegions != value)
				{
					// The old collection is unhooked, so its changes no longer reset this strip's
					// Region.
					if (_skinRegions != null)
						_skinRegions.Changed -= new SkinRergionChangedEventHandler(SkinRegions_Changed);

					_skinRegions = value;

					if (_skinRegions != null)
						_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);

					// Applied at once, so clearing the collection restores the saved region.
					SkinRegions_Changed(this, new EventArgs());
					// Repaints, so OnPaintBackground uses the new collection's bitmap.
					Invalidate();
				}
			}
		}

		public event SkinRergionChangedEventHandler DefaultDropDownSkinRegionsChanged;
		protected virtual void OnDefaultDropDownSkinRegionsChanged(SkinRergionChangedEventArgs e)
		{
			// The sender is this strip's own SkinRegions, which is created here if it did not
			// exist yet.
			if (DefaultDropDownSkinRegionsChanged != null)
				DefaultDropDownSkinRegionsChanged(SkinRegions, e);
		}

		public event DropDownSkinedEventHandler DefaultDropDownSkined;
		protected virtual void OnDefaultDropDownSkined()
		{
			if (DefaultDropDownSkined != null)
				DefaultDropDownSkined(this, new DropDownSkinedEventArgs(DefaultDropDown));
		}

		#endregion

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The bitmap is drawn at its own size from the top-left corner, not stretched. Without
			// a collection or bitmap, the stock background is drawn.
			Bitmap bitmap = _skinRegions != null ? _skinRegions.GetBitmap() : null;
			if (bitmap != null)
				e.Graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
			else
				base.OnPaintBackground(e);
		}

		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			// The background comes first so OnPaint draws over it; SkinPanel.MyPaintHelper2 runs
			// last.
			OnPaintBackground(e);
			OnPaint(e);
			SkinPanel.MyPaintHelper2(this, e);
		}

		private void SkinToolStrip_Resize(object sender, EventArgs e)
		{
			// Only an existing collection is resized; none is created here.
			if (_skinRegions != null)
				_skinRegions.ChangeParentSize(Width, Height);
		}

		private void SkinRegions_Changed(object sender, EventArgs e)
		{
			Region region = _skinRegions != null ? _skinRegions.GetRegion() : null;
			// A null region, or no collection, restores the region saved in the constructor.
			Region = region != null ? region : _controlRegion;
		}

		private void DefaultDropDown_Skined(object sender, EventArgs e)
		{
			OnDefaultDropDownSkined();
		}

		private void DefaultDropDownSkinRegions_Changed(object sender, SkinRergionChangedEventArgs e)
		{
			OnDefaultDropDownSkinRegionsChanged(e);
		}

		#region ISkinComponent Members

		public Component[] GetSkinComponents()
		{
			// A snapshot: later changes to Items do not change the returned array.
			ToolStripItem[] items = new ToolStripItem[Items.Count];
			Items.CopyTo(items, 0);
			return items;
		}

		#endregion

		#region ISkinObject Members

		/// <summary>
		/// The strip's properties, with the skinnable items under "Items".
		/// </summary>
		public SkinObject GetSkinObject()
		{
			// The engine builds the strip's object and adds the items under "Items".
			return SkinToolStripItemEngine.GetSkinObjectWithItems(this, Items);
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel)
				return;

			// Throws InvalidCastException for a SkinObject that is not a SkinControlObject, after
			// Skining has been raised.
			SkinToolStripItemEngine.SetSkinObjectWithItems(this, Items, (SkinControlObject)skinObject);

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

		#endregion
	}
}
