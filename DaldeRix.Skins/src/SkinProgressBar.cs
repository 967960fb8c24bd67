/*
 * Draws a skinnable progress bar whose look is chosen by StyleMode: ProgTV, Skin, or any other
 * value. In ProgTV mode, OnPaint fills two flat rectangles in renderer colors. In Skin mode it
 * paints the built-in three-piece background in _initSkinRegions and the built-in progress image.
 * In any other mode it paints the user's SkinRegions and a transparent copy of Image. Both region
 * collections report to SkinRegions_Changed, which sets the control's Region only from the
 * collection that matches the current mode, and the Resize handler refits that same collection to
 * the control size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.Properties;

namespace DaldeRix.Skins
{
	[ToolboxBitmap(typeof(ProgressBar))]
	public class SkinProgressBar : System.Windows.Forms.UserControl, ISkinComponent, ISkinObject, ISkinPaintControl
	{
		/// <summary>
		/// Empty means SetTransparentImage makes no color transparent in its copy of Image.
		/// </summary>
		private Color _imageTransparentColor = Color.Empty;
		/// <summary>
		/// Neither bound setter checks that Minimum is below Maximum, and Value is never clamped to
		/// them; OnPaint uses all three as stored.
		/// </summary>
		private double _minValue;
		private double _maxValue = 100; 
		/// <summary>
		/// Built-in progress image, painted instead of Image while StyleMode is Skin.
		/// </summary>
		private System.Drawing.Image _initImage;
		private System.Drawing.Image _image;
		private bool _showText = true;

		/// <summary>
		/// Copy of _image with ImageTransparentColor made transparent, owned by this control;
		/// SetTransparentImage disposes and rebuilds it whenever Image or the color changes.
		/// </summary>
		private Image _transparenImage;
		private System.Drawing.ContentAlignment _textAlign = System.Drawing.ContentAlignment.MiddleCenter;
		/// <summary>
		/// Built-in left, center and right background made in the constructor; it replaces
		/// _skinRegions for painting, shaping and resizing whenever StyleMode is Skin.
		/// </summary>
		private SkinRegionCollection _initSkinRegions;
		/// <summary>
		/// User-set background regions, active in every mode except Skin; created lazily by the
		/// SkinRegions getter.
		/// </summary>
		private SkinRegionCollection _skinRegions;
		private SkinProgressBarStyleMode _styleMode;
		private double _value;
		/// <summary>
		/// True tiles the progress image at its own width; false stretches a matching slice of it
		/// into the filled width.
		/// </summary>
		private bool _repeatImage = true;
		private System.ComponentModel.IContainer components = null;

		#region Skin properties

		/// <summary>
		/// From here to Visible each member passes straight through to the base member, so only the
		/// attributes set here differ from the inherited one.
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
		public override bool AllowDrop
		{
			get
			{
				return base.AllowDrop;
			}
			set
			{
				base.AllowDrop = value;
			}
		}

		[SkinProperty(false), Browsable(false)]
		public override bool AutoScroll
		{
			get
			{
				return base.AutoScroll;
			}
			set
			{
				base.AutoScroll = value;
			}
		}

		[Browsable(false), SkinProperty(false)]
		public new Size AutoScrollMargin
		{
			get
			{
				return base.AutoScrollMargin;
			}
			set
			{
				base.AutoScrollMargin = value;
			}
		}

		[Browsable(false), SkinProperty(false)]
		public new Size AutoScrollMinSize
		{
			get
			{
				return base.AutoScrollMinSize;
			}
			set
			{
				base.AutoScrollMinSize = value;
			}
		}

		[SkinProperty(false), Browsable(false)]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}

		[Browsable(false), SkinProperty(false)]
		public new AutoSizeMode AutoSizeMode
		{
			get
			{
				return base.AutoSizeMode;
			}
			set
			{
				base.AutoSizeMode = value;
			}
		}

		[SkinProperty(false)]
		public override AutoValidate AutoValidate
		{
			get
			{
				return base.AutoValidate;
			}
			set
			{
				base.AutoValidate = value;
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

		[Browsable(false), SkinProperty(false)]
		public new BorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
			set
			{
				base.BorderStyle = value;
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
		public override Rectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
		}

		[SkinProperty(false)]
		public new ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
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

		[SkinProperty(false), Browsable(false)]
		public new bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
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

		[Category("Skin options")]
		[DefaultValue(null)]
		[Description("Image.")]
		[SkinProperty()]
		public Image Image
		{
			get
			{
				return _image;
			}
			set
			{
				if (_image != value)
				{
					// The transparent copy is rebuilt before Invalidate so the next paint already
					// uses the new image.
					_image = value;
					SetTransparentImage();
					this.Invalidate();
				}
			}
		}

		[Category("Skin options")]
		[Description("Image transparent color.")]
		[SkinProperty()]
		public Color ImageTransparentColor
		{
			get
			{
				return _imageTransparentColor;
			}
			set
			{
				if (_imageTransparentColor != value)
				{
					_imageTransparentColor = value;
					SetTransparentImage();
					this.Invalidate();
				}
			}
		}

		[Category("Skin options")]
		[DefaultValue(0)]
		[Description("Minimum of value.")]
		[SkinProperty(false)]
		public double Minimum
		{
			get
			{
				return _minValue;
			}
			set
			{
				if (_minValue != value)
				{
					_minValue = value;
					this.Invalidate();
				}
			}
		}

		[Category("Skin options")]
		[DefaultValue(100)]
		[Description("Maximum of value.")]
		[SkinProperty(false)]
		public double Maximum
		{
			get
			{
				return _maxValue;
			}
			set
			{
				if (_maxValue != value)
				{
					_maxValue = value;
					this.Invalidate();
				}
			}
		}

		public Boolean ShowText
		{
			set
			{
				if (_showText != value)
				{
					_showText = value;
					this.Invalidate();
				}
			}
			get
			{
				return _showText;
			}
		}

		[Category("Skin options")]
		[DefaultValue(null)]
		[Description("SkinRegion.")]
		[SkinProperty()]
		[Browsable(true)]
		public SkinRegionCollection SkinRegions
		{
			get
			{
				if (_skinRegions == null)
				{
					// Created lazily at the current control size and subscribed, so a collection
					// read before any assignment still drives the Region.
					_skinRegions = new SkinRegionCollection(this.Width, this.Height);
					_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
				}
				else if (StyleMode == SkinProgressBarStyleMode.Skin)
				{
					// Only in Skin mode is an existing collection refitted on read; in other modes
					// it is returned as last sized by the Resize handler.
					_skinRegions.ChangeParentSize(this.Width, this.Height);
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
					// Null is replaced by an empty collection sized to the control, so
					// _skinRegions is never left null after an assignment.
					if (_skinRegions == null)
					{
						_skinRegions = new SkinRegionCollection(this.Width, this.Height);
					}
					_skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
					// ChangeRegion applies the shape of the collection that fits StyleMode, so
					// assigning regions while in Skin mode leaves the built-in shape in place.
					this.ChangeRegion();
					this.Invalidate();
				}
			}
		}

		public SkinProgressBarStyleMode StyleMode
		{
			set
			{
				if (_styleMode != value)
				{
					_styleMode = value;
					// Switching mode reapplies the window region from the collection that now
					// applies.
					this.ChangeRegion();
					this.Invalidate();
				}
			}
			get
			{
				return _styleMode;
			}
		}

		[Category("Skin options")]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		[SkinProperty()]
		public ContentAlignment TextAlign
		{
			set
			{
				if (_textAlign != value)
				{
					_textAlign = value;
					this.Invalidate();
				}
			}
			get
			{
				return _textAlign;
			}
		}

		[Category("Skin options")]
		[DefaultValue(0)]
		[Description("Value.")]
		[SkinProperty(false)]
		public double Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (_value != value)
				{
					_value = value;
					this.Invalidate();
				}
			}
		}

		[Category("Skin options")]
		[DefaultValue(true)]
		[SkinProperty()]
		public bool RepeateImage
		{
			get
			{
				return _repeatImage;
			}
			set
			{
				if (_repeatImage != value)
				{
					_repeatImage = value;
					this.Invalidate();
				}
			}
		}
		#endregion

		public SkinProgressBar()
		{
			ResizeRedraw = true;
			_transparenImage = null;
			// InitializeComponent runs before the built-in regions are built, so ChangeParentSize
			// below fits them to the designer size of 100 by 20.
			InitializeComponent();
			this.TabStop = false;
			this.AutoSize = false;
			System.Drawing.Bitmap imgLeft = Properties.Resources.ProgressBar_left;
			SkinRegion regionLeft = new SkinRegion("Left", imgLeft, SkinRegion.DEFAULT_TRANSPARENTCOLOR);
			regionLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			System.Drawing.Bitmap imgCenter = Properties.Resources.ProgressBar_center;
			SkinRegion regionCenter = new SkinRegion("Center", imgCenter, SkinRegion.DEFAULT_TRANSPARENTCOLOR);
			// Pieces sit side by side: the center starts where the left piece ends and the right
			// piece where the center ends, and both take the left piece's height.
			regionCenter.PositionX = regionLeft.Width;
			regionCenter.Height = regionLeft.Height;
			// The left piece is anchored left, the center to both sides and the right piece right,
			// each also to top and bottom.
			regionCenter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			System.Drawing.Bitmap imgRight = Properties.Resources.ProgressBar_right;
			SkinRegion regionRigth = new SkinRegion("Right", imgRight, SkinRegion.DEFAULT_TRANSPARENTCOLOR);
			regionRigth.PositionX = regionCenter.PositionX + regionCenter.Width;
			regionRigth.Height = regionLeft.Height;
			regionRigth.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			// The collection starts at the summed width of the three pieces by the left piece's
			// height, before ChangeParentSize fits it to the control.
			_initSkinRegions = new SkinRegionCollection(regionRigth.PositionX + regionRigth.Width, regionLeft.Height);
			_initSkinRegions.Add(regionLeft);
			_initSkinRegions.Add(regionCenter);
			_initSkinRegions.Add(regionRigth);
			// Subscribed so that changes to the built-in collection reach SkinRegions_Changed,
			// which uses them only in Skin mode.
			_initSkinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
			_initSkinRegions.ChangeParentSize(this.Width, this.Height);

			// The built-in image has the default transparent color applied here once, while copies
			// of Image get theirs in SetTransparentImage.
			_initImage = Properties.Resources.ProgressBar_image;
			if (_initImage is Bitmap)
			{
				((Bitmap)_initImage).MakeTransparent(SkinRegion.DEFAULT_TRANSPARENTCOLOR);
			}
		}

		private void ChangeRegion()
		{
			// Reading SkinRegions first ensures the user collection exists, and refits it in Skin
			// mode, even when the built-in collection is chosen next.
			SkinRegionCollection skinRegions = SkinRegions;
			if (StyleMode == SkinProgressBarStyleMode.Skin)
			{
				skinRegions = _initSkinRegions;
			}
			// The handler is called directly with the chosen collection as sender, because it
			// decides from the sender whether to set Region.
			SkinRegions_Changed(skinRegions, new System.EventArgs());
		}

		#region Skining

		private void SetTransparentImage()
		{
			if (_transparenImage != null)
			{
				// The previous copy is disposed before it is replaced, so at most one copy is
				// held.
				_transparenImage.Dispose();
			}
			if (_image == null)
			{
				_transparenImage = null;
			}
			else
			{
				// MakeTransparent works on this clone, so the Image the caller assigned is left
				// unchanged.
				_transparenImage = (Image)this.Image.Clone();
			}
			if (_imageTransparentColor != Color.Empty)
			{
				if (_transparenImage is Bitmap)
				{
					((Bitmap)_transparenImage).MakeTransparent(_imageTransparentColor);
				}
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (this.StyleMode == SkinProgressBarStyleMode.ProgTV)
			{
				//Решение проблемы "не прорисовываеться часть прогресса" - обрататываем событие OnPaintBackground
				base.OnPaintBackground(pe);

				// The fill area is the client area less Padding; with the default 100 by 20 and
				// padding 3 that is 94 by 14 at (3, 3).
				Rectangle rectFill = new Rectangle(this.Padding.Left, this.Padding.Top, this.Width - this.Padding.Left - this.Padding.Right, this.Height - this.Padding.Top - this.Padding.Bottom);
				using (Brush brushBackground = new SolidBrush(SkinToolStripRenderer.g_ProgressBackgroundColor))
				{
					pe.Graphics.FillRectangle(brushBackground, rectFill);
				}
				// Only Value and Maximum scale the bar here, and Minimum plays no part: a width of
				// 94 with Value 50 and Maximum 100 gives (int)(94 × 50 / 100) = 47 pixels.
				rectFill.Width = (int)(rectFill.Width * Value / Maximum);
				using (Brush brushForeground = new SolidBrush(SkinToolStripRenderer.g_ProgressForegroundColor))
				{
					pe.Graphics.FillRectangle(brushForeground, rectFill);
				}
			}
			else
			{
				// The background comes from the active region collection and is painted before the
				// progress image is drawn over it.
				PaintBackground(pe);
				Image img = null;
				if (this.StyleMode == SkinProgressBarStyleMode.Skin)
				{
					img = this._initImage;
				}
				else
				{
					// The copy is rebuilt on demand if none exists; with a null Image it stays
					// null, and base.OnPaint runs below instead.
					if (_transparenImage == null)
					{
						SetTransparentImage();
					}
					img = _transparenImage;
				}
				// No progress image is drawn for a missing image or an empty clip rectangle;
				// base.OnPaint runs instead.
				if (img != null && pe.ClipRectangle.Width > 0 && pe.ClipRectangle.Height > 0)
				{
					// The fill fraction is Value divided by the range Maximum − Minimum, without
					// subtracting Minimum from Value. For example, Value 25, Minimum 0 and Maximum
					// 100 give 0.25, and with w = 94 the filled width is (int)(94 × 0.25) = 23.
					double percentValue = _value / (_maxValue - _minValue);
					int x = this.Padding.Left;
					int y = this.Padding.Top;
					int w = this.Width - this.Padding.Left - this.Padding.Right;
					int h = this.Height - this.Padding.Top - this.Padding.Bottom;
					int width = (int)(w * percentValue);
					#region Draw progress image
					if (_repeatImage)
					{
						// Рисуем изображение циклом
						int imageWidth = img.Width;
						Rectangle srcRect = new Rectangle(0, 0, imageWidth, img.Height);
						// Tiles run left to right, each at the image's width but stretched to
						// height h. The last tile is cut to what remains: image width 10 and width
						// 23 give full tiles at 0 and 10, then i = 2, where 30 > 23, so ccc = 10 +
						// 23 − 30 = 3 pixels are taken from the image's left edge.
						for (int i = 0; i * imageWidth < width; i++)
						{
							Rectangle destRect;
							if ((i + 1) * imageWidth > width)
							{
								int ccc = imageWidth + width - (i + 1) * imageWidth;
								srcRect = new Rectangle(0, 0, ccc, img.Height);
								destRect = new Rectangle(x + i * imageWidth, y, ccc, h);
							}
							else
							{
								destRect = new Rectangle(x + i * imageWidth, y, imageWidth, h);
							}
							pe.Graphics.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
						}
					}
					else
					{
						// Масштабируем изображение региона в соответствии со значениями свойств Value и Maximum
						int ww = (int)(img.Width * percentValue);
						// The left ww source pixels form the same fraction of the image as of the
						// bar and are stretched into the filled width. A 200-pixel image at 0.25
						// gives ww = 50, drawn into 23 pixels; a zero-width slice draws nothing.
						Rectangle srcRect = new Rectangle(0, 0, ww, img.Height);
						if (ww > 0)
						{
							Rectangle destRect = new Rectangle(x, y, width, h);
							pe.Graphics.DrawImage(img, destRect, srcRect, GraphicsUnit.Pixel);
						}
					}
					#endregion
				}
				else
				{
					base.OnPaint(pe);
				}
			}
			// Text is drawn in every mode over the whole control, not just the padded area, placed
			// by the StringFormat that SkinControlPaint builds from TextAlign.
			if (Text != string.Empty && _showText)
			{
				System.Drawing.StringFormat sF = SkinControlPaint.ContentAlignmentToStringFormat(_textAlign);
				using (SolidBrush textBrush = new SolidBrush(this.ForeColor))
				{
					pe.Graphics.DrawString(this.Text, this.Font, textBrush, new RectangleF(0, 0, this.Width, this.Height), sF);
				}
			}
		}

		private void PaintBackground(PaintEventArgs pe)
		{
			SkinRegionCollection skinRegions = this.SkinRegions;
			if (this.StyleMode == SkinProgressBarStyleMode.Skin)
			{
				skinRegions = this._initSkinRegions;
			}
			// The collection's bitmap is drawn at its own size from the top-left corner; a null
			// bitmap falls back to the base background paint.
			Bitmap bm = skinRegions.GetBitmap();
			if (bm == null)
			{
				base.OnPaintBackground(pe);
			}
			else
			{
				pe.Graphics.DrawImage(bm, 0, 0, bm.Width, bm.Height);
			}
		}

		protected override void OnPaddingChanged(System.EventArgs e)
		{
			// Padding bounds the fill area in every mode, so the bar is repainted when it changes.
			base.OnPaddingChanged(e);
			this.Invalidate();
		}

		/// <summary>
		/// Left empty because the background is painted inside OnPaint instead, through
		/// PaintBackground or the direct base.OnPaintBackground call in ProgTV mode.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pe)
		{
		}

		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
		}

		private void SkinRegions_Changed(object sender, EventArgs e)
		{
			SkinRegionCollection regions = (SkinRegionCollection)sender;
			// In Skin mode only the built-in collection may shape the control, so changes from any
			// other collection are dropped.
			if (this.StyleMode == SkinProgressBarStyleMode.Skin && regions != this._initSkinRegions)
			{
				return;
			}
			// Outside Skin mode the built-in collection is ignored and any other sender sets
			// Region. The pairs that take effect are Skin with the built-in collection and other
			// modes with the user collection.
			if (this.StyleMode == SkinProgressBarStyleMode.Skin || regions != this._initSkinRegions)
			{
				this.Region = regions.GetRegion();
			}
		}

		#endregion

		#region ISkinComponent Members

		/// <summary>
		/// Returns an empty array: this control has no child components for the skin system to
		/// visit.
		/// </summary>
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
			// Skining handlers may set Cancel to skip applying the skin; Skined is then not raised
			// either.
			this.OnSkining(e);
			if (!e.Cancel)
			{
				SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);
				// Необходимо принудительно переразметить регионы повторно,
				SkinRegions.ChangeParentSize(this.Width, this.Height);
				this.OnSkined();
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

		#region ISkinPaintControl Members

		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			// Paints through the normal OnPaint with the caller's arguments, then passes the same
			// arguments to SkinPanel.MyPaintHelper2.
			this.OnPaint(e);
			SkinPanel.MyPaintHelper2(this, e);
		}

		#endregion

		private void SkinProgressBar_Resize(object sender, EventArgs e)
		{
			// Fits whichever collection StyleMode makes active to the new size; ResizeRedraw, set
			// in the constructor, then repaints the control.
			SkinRegionCollection skinRegions = this.SkinRegions;
			if (this.StyleMode == SkinProgressBarStyleMode.Skin)
			{
				skinRegions = this._initSkinRegions;
			}
			skinRegions.ChangeParentSize(this.Width, this.Height);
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

		/// <summary>
		/// Sets the defaults the constructor relies on: a 100 by 20 size, padding 3, double
		/// buffering and the Resize handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SkinProgressBar
			// 
			this.DoubleBuffered = true;
			this.Name = "SkinProgressBar";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.Size = new System.Drawing.Size(100, 20);
			this.Resize += new System.EventHandler(this.SkinProgressBar_Resize);
			this.ResumeLayout(false);
		}

		#endregion

	}

}
