using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Context menu whose look and items' looks come from a skin. A form's skin keeps its context
	/// menus under SkinForm.SKINTAG_CONTEXTMENUS.
	/// </summary>
	[ToolboxBitmap(typeof(ContextMenuStrip))]
	public class SkinContextMenuStrip : ContextMenuStrip, ISkinComponent, ISkinObject
	{
		private SkinToolStripRenderer _renderer;

		public SkinContextMenuStrip()
		{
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
		/// Items added by text become skinnable items: "-" a separator, anything else a menu item.
		/// </summary>
		protected override ToolStripItem CreateDefaultItem(string text, Image image, EventHandler onClick)
		{
			if (text == "-")
				return new SkinToolStripSeparator();
			return new SkinToolStripMenuItem(text, image, onClick);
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
