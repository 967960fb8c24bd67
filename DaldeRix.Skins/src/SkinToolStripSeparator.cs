using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Separator drawn from a skin image, or as a line in its ForeColor over its BackColor. A
	/// separator without its own InheriteFrom takes its look from the strip's DefaultSeparator.
	/// </summary>
	[ToolboxBitmap(typeof(ToolStripSeparator))]
	public class SkinToolStripSeparator : ToolStripSeparator, ISkinObject
	{
		private Image _separatorImage;
		private Color _separatorTransparentColor = Color.Empty;
		private SkinToolStripSeparator _inheriteFrom;

		public SkinToolStripSeparator()
		{
		}

		[SkinProperty(false)]
		public new object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		[SkinProperty(false)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		[SkinProperty]
		[DefaultValue(null)]
		public Image SeparatorImage
		{
			get { return _separatorImage; }
			set
			{
				if (_separatorImage != value)
				{
					_separatorImage = value;
					Invalidate();
				}
			}
		}

		[SkinProperty]
		public Color SeparatorTransparentColor
		{
			get { return _separatorTransparentColor; }
			set
			{
				if (_separatorTransparentColor != value)
				{
					_separatorTransparentColor = value;
					if (_separatorImage != null)
						Invalidate();
				}
			}
		}

		/// <summary>
		/// Specifies to which SkinToolStripSeparator properties to refer to.
		/// </summary>
		[DefaultValue(null)]
		[Editor(typeof(SkinInheriteUITypeEditor), typeof(UITypeEditor))]
		[SkinReferenceComponent]
		public SkinToolStripSeparator InheriteFrom
		{
			get { return _inheriteFrom; }
			set
			{
				if (_inheriteFrom != value)
				{
					_inheriteFrom = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns the real InheriteFrom: the separator's own InheriteFrom, else the DefaultSeparator
		/// of the strip its menu hangs from, followed until one refers to none or to itself.
		/// </summary>
		internal static SkinToolStripSeparator GetInheriteFrom(SkinToolStripSeparator item)
		{
			if (item == null)
				return null;

			SkinToolStripSeparator from = item.InheriteFrom;

			if (from == null && SkinToolStripMenuItem.GetRootStrip(item) is ISkinDefaultItems)
				from = ((ISkinDefaultItems)SkinToolStripMenuItem.GetRootStrip(item)).DefaultSeparator;

			if (from == null || from == item)
				return item;

			return GetInheriteFrom(from);
		}

		#region ISkinObject Members

		public SkinObject GetSkinObject()
		{
			return new SkinItemsObject(Name, GetType(), SkinObject.GetSkinProperties(GetType(), this));
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel)
				return;

			SkinItemsObject item = skinObject as SkinItemsObject;
			if (item != null)
				SkinObject.SetSkinProperties(GetType(), this, item.Items);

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
