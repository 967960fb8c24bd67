/*
 * Gives a splitter a shape and background taken from a skin region collection. The collection's
 * Changed event drives SkinRegions_Changed, which sets Region from the collection or restores the
 * region captured at construction when the collection yields none, and OnPaintBackground draws the
 * collection's bitmap. Resizing refits the collection to the control, and resize, move and region
 * changes each raise RegionUpdated for listeners. SetSkinObject switches the region handler off
 * while a skin is applied, then refits the collection to the current size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	[ToolboxBitmap(typeof(Splitter))]
	public class SkinSpliter : Splitter, ISkinObject, ISkinComponent, ISkinChildrenRegion, ISkinPaintControl
	{
		/// <summary>
		/// The Region the control had at construction, captured before InitializeComponent; it is
		/// restored whenever the skin regions yield no region.
		/// </summary>
		private System.Drawing.Region _controlRegion;
		private SkinRegionCollection _skinRegions;
		/// <summary>
		/// Backing field for ToParentRegion; changing it raises ToParentRegionChanged.
		/// </summary>
		private bool _toParentRegion;
		/// <summary>
		/// Cleared while SetSkinObject applies a skin, so SkinRegions_Changed leaves Region
		/// untouched until the skin is fully set.
		/// </summary>
		private bool _runSkinRegions_Changed = true;
		private System.ComponentModel.IContainer components = null;

		#region Суперклассовые свойства
		#region без Browsable

		/// <summary>
		/// From here to Visible each member passes straight through to the base member, so only the
		/// SkinProperty attribute differs from the inherited one.
		/// </summary>
		[SkinProperty(false)]
		public new string AccessibleDescription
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
		public new string AccessibleName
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
		public new AccessibleRole AccessibleRole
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
		public new bool CausesValidation
		{
			get
			{
				return base.CausesValidation;
			}
			set
			{
				base.CausesValidation = value;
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
		public new ControlBindingsCollection DataBindings
		{
			get
			{
				return base.DataBindings;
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
		public new bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
			}
		}

		[SkinProperty(false)]
		public new Padding Margin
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
		public new Padding Padding
		{
			get
			{
				return base.Padding;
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
				return base.RightToLeft;
			}
			set
			{
				base.RightToLeft = value;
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

		[SkinProperty(false)]
		public new bool UseWaitCursor
		{
			get
			{
				return base.UseWaitCursor;
			}
			set
			{
				base.UseWaitCursor = value;
			}
		}

		[SkinProperty(false)]
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}
		#endregion
		#endregion

		#region Skin properties

		[Category("Skin properties")]
		[Description("SkinRegion.")]
		[SkinProperty()]
		public SkinRegionCollection SkinRegions
		{
			get
			{
				if (_skinRegions == null)
				{
					// Created lazily at the current size and subscribed, so reading the property
					// always returns a collection.
					_skinRegions = new SkinRegionCollection(this.Width, this.Height);
					_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
				}
				return _skinRegions;
			}
			set
			{

				if (_skinRegions != value)
				{
					if (_skinRegions != null)
					{
						_skinRegions.Changed -= new SkinRergionChangedEventHandler(SkinRegions_Changed);
					}
					_skinRegions = value;
					// Unlike the getter, the setter accepts and keeps null; the shape then falls
					// back to the construction region.
					if (_skinRegions != null)
					{
						_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
					}
					// Called directly because the handler reads _skinRegions and ignores the
					// sender, so the new shape is applied even if the collection raises nothing.
					SkinRegions_Changed(this, new System.EventArgs());
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Перекрытые функции суперкласса
		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);
			// Moving, region changes and resizing each raise RegionUpdated after base processing.
			OnRegionUpdated(e);
		}

		protected override void OnPaintBackground(PaintEventArgs pe)
		{
			// The skin bitmap is drawn at its own size from the top-left corner; without a
			// collection or a bitmap, the standard splitter background is painted.
			if (_skinRegions != null)
			{
				Bitmap bm = _skinRegions.GetBitmap();
				if (bm != null)
				{
					pe.Graphics.DrawImage(bm, 0, 0, bm.Width, bm.Height);
				}
				else
				{
					base.OnPaintBackground(pe);
				}
			}
			else
			{
				base.OnPaintBackground(pe);
			}
		}

		protected override void OnRegionChanged(EventArgs e)
		{
			base.OnRegionChanged(e);
			OnRegionUpdated(e);
		}

		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			// base.OnResize raises Resize, whose handler refits the collection, so RegionUpdated
			// fires after the refit.
			OnRegionUpdated(eventargs);
		}
		#endregion

		public SkinSpliter()
		{
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this._controlRegion = this.Region;
			InitializeComponent();
		}

		#region ISkinComponent Members

		public Component[] GetSkinComponents()
		{
			return new Component[0];
		}

		#endregion

		#region ISkinObject Members

		public SkinObject GetSkinObject()
		{
			return new SkinControlObject(this.Name, this.GetType(), this);
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (!e.Cancel)
			{
				// The region handler is off while properties are copied in, and back on before the
				// refit below.
				_runSkinRegions_Changed = false;
				SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);
				_runSkinRegions_Changed = true;
				// Необходимо переразметить регионы повторно,
				SkinRegions.ChangeParentSize(this.Width, this.Height);
				OnSkined();
			}
		}

		public event SkinedHandler Skined;
		protected virtual void OnSkined()
		{
			if (Skined != null)
			{
				Skined(this, new EventArgs());
			}
		}

		public event SkiningHandler Skining;
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
			{
				Skining(this, e);
			}
		}

		#endregion

		#region ISkinChildrenRegion Members

		[Category("Skin properties")]
		[DefaultValue(false)]
		[Description("Добавлять ли регион панели к родитльскому региону")]
		public bool ToParentRegion
		{
			get
			{
				return _toParentRegion;
			}
			set
			{
				if (_toParentRegion != value)
				{
					_toParentRegion = value;
					OnToParentRegionChanged();
				}
			}
		}

		public event EventHandler RegionUpdated;
		/// <summary>
		/// Raised with a new EventArgs; the e passed in is not forwarded.
		/// </summary>
		protected virtual void OnRegionUpdated(EventArgs e)
		{
			if (RegionUpdated != null)
			{
				RegionUpdated(this, new EventArgs());
			}
		}

		public event EventHandler ToParentRegionChanged;
		protected void OnToParentRegionChanged()
		{
			if (ToParentRegionChanged != null)
			{
				ToParentRegionChanged(this, new EventArgs());
			}
		}



		#endregion

		#region ISkinPaintControl Members

		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			this.OnPaint(e);
			SkinPanel.MyPaintHelper2(this, e);
		}

		#endregion

		private void SkinSpliter_Resize(object sender, System.EventArgs e)
		{
			// Only an existing collection is refitted; the getter is not used, so no collection is
			// created here.
			if (_skinRegions != null)
			{
				_skinRegions.ChangeParentSize(this.Width, this.Height);
			}
		}

		private void SkinRegions_Changed(object sender, EventArgs e)
		{
			if (_runSkinRegions_Changed)
			{
				SkinRegionCollection regions = _skinRegions;
				// Reads the field rather than the sender, so direct calls and event calls behave
				// the same; a null collection or null region restores the construction region.
				System.Drawing.Region tmp = regions == null ? null : regions.GetRegion();
				if (tmp == null)
				{
					this.Region = _controlRegion;
				}
				else
				{
					this.Region = tmp;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SkinSpliter
			// 
			this.Resize += new System.EventHandler(this.SkinSpliter_Resize);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
