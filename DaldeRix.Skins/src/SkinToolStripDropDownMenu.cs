using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Drop-down menu whose background and outline come from skin regions, and whose items without
	/// their own InheriteFrom refer to DefaultInheriteFrom.
	/// </summary>
	[ToolboxBitmap(typeof(ToolStripDropDownMenu))]
	public class SkinToolStripDropDownMenu : ToolStripDropDownMenu, ISkinComponent, ISkinObject, ISkinRegions, ISkinToolStripDropDownMenuItem, ISkinPaintControl
	{
		private Region _controlRegion;
		private SkinToolStripRenderer _renderer;
		private SkinRegionCollection _skinRegions;
		private SkinToolStripMenuItem _defaultInheriteFrom;

		public SkinToolStripDropDownMenu()
		{
			// Kept so that SkinRegions_Changed can restore it when the skin gives no outline.
			_controlRegion = Region;
			Resize += new EventHandler(SkinToolStripDropDownMenu_Resize);
		}

		[SkinProperty(false)]
		public override ToolStripItemCollection Items
		{
			get { return base.Items; }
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
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[SkinProperty(true)]
		[Editor(typeof(ToolStripRenderModeEditor), typeof(UITypeEditor))]
		public new ToolStripRenderMode RenderMode
		{
			get { return base.RenderMode; }
			set
			{
				if (base.RenderMode != value)
				{
					// base.RenderMode does not accept Custom; assigning the skin renderer switches
					// the menu to Custom.
					if (value == ToolStripRenderMode.Custom)
					{
						if (_renderer == null)
							_renderer = new SkinToolStripRenderer();
						Renderer = _renderer;
					}
					else
					{
						base.RenderMode = value;
					}
				}
			}
		}

		/// <summary>
		/// The item the menu items without their own InheriteFrom refer to.
		/// </summary>
		[Category("Skin options")]
		[DefaultValue(null)]
		[Editor(typeof(SkinInheriteUITypeEditor), typeof(UITypeEditor))]
		[SkinReferenceComponent]
		public SkinToolStripMenuItem DefaultInheriteFrom
		{
			get { return _defaultInheriteFrom; }
			set
			{
				if (_defaultInheriteFrom != value)
				{
					_defaultInheriteFrom = value;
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
					_skinRegions = new SkinRegionCollection(Width, Height);
					_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
				}
				return _skinRegions;
			}
			set
			{
				if (_skinRegions != value)
				{
					if (_skinRegions != null)
						_skinRegions.Changed -= new SkinRergionChangedEventHandler(SkinRegions_Changed);

					_skinRegions = value;

					if (_skinRegions != null)
						_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);

					// Applied at once, so clearing the collection restores the saved region.
					SkinRegions_Changed(this, new EventArgs());
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Items added by text become skinnable items: "-" a separator, anything else a menu item.
		/// </summary>
		protected override ToolStripItem CreateDefaultItem(string text, Image image, EventHandler onClick)
		{
			if (text == "-")
				return new SkinToolStripSeparator();
			return new SkinToolStripMenuItem(text, image, onClick);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Bitmap bitmap = _skinRegions != null ? _skinRegions.GetBitmap() : null;
			if (bitmap != null)
				e.Graphics.DrawImage(bitmap, 0, 0, bitmap.Width, bitmap.Height);
			else
				base.OnPaintBackground(e);
		}

		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			OnPaintBackground(e);
			OnPaint(e);
		}

		private void SkinToolStripDropDownMenu_Resize(object sender, EventArgs e)
		{
			if (_skinRegions != null)
				_skinRegions.ChangeParentSize(Width, Height);
		}

		private void SkinRegions_Changed(object sender, EventArgs e)
		{
			Region region = _skinRegions != null ? _skinRegions.GetRegion() : null;
			Region = region != null ? region : _controlRegion;
		}

		#region ISkinComponent Members

		public Component[] GetSkinComponents()
		{
			ToolStripItem[] items = new ToolStripItem[Items.Count];
			Items.CopyTo(items, 0);
			return items;
		}

		#endregion

		#region ISkinObject Members

		/// <summary>
		/// The menu's properties, with the skinnable items under "Items".
		/// </summary>
		public SkinObject GetSkinObject()
		{
			return SkinToolStripItemEngine.GetSkinObjectWithItems(this, Items);
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel)
				return;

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
