using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Label Control with a undefined shape,align image and aero glasss here.
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class SkinLabel : Label, ISkinComponent, ISkinObject, ISkinPaintControl
    {
        private int _glowSize;
        private bool _useAero;
        private ImageStretchType _imageStretchType;
        /// <summary>
        /// Kept within 0..100 by the ImageOpacity setter. It is applied as a transparency amount,
        /// not an opacity amount.
        /// </summary>
        private int _imageOpacity;

        #region MyEvents

        /// <summary>
        /// Occurs when the skin has been finished.this event only happened once.
        /// </summary>
        public event SkinedHandler Skined;

        /// <summary>
        /// Raises the <see cref="E:Skined"/> event.
        /// </summary>
        protected virtual void OnSkined()
        {
            // Handlers are read from the field at the moment of the check, so with no subscribers
            // nothing is raised.
            if (Skined != null)
                Skined(this, new EventArgs());
        }

        /// <summary>
        /// Occurs when the skining process need 
        /// test whether the control can be skined or not.
        /// </summary>
        public event SkiningHandler Skining;

        /// <summary>
        /// Raises the <see cref="E:Skining"/> event.
        /// </summary>
        /// <param name="e">The <see cref="SkiningEventArgs"/> instance containing the event data.</param>
        protected virtual void OnSkining(SkiningEventArgs e)
        {
            // Handlers may set e.Cancel. SetSkinObject reads it after this returns to decide
            // whether to apply the skin.
            if (Skining != null)
                Skining(this, e);
        }
        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SkinLabel()
        {
            _useAero = true;
            _glowSize = 0;

            // UserPaint and SupportsTransparentBackColor allow BackColor to be Transparent, so
            // glass or the parent can show through behind the text.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
            // Rescales the current font once, at construction, by the MyGuiScale factor. A font
            // assigned later is not rescaled here.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the type of image stretch.
        /// </summary>
        /// <value></value>
        public ImageStretchType ImageStretch
        {
            get
            {
                return _imageStretchType;
            }
            set
            {
                _imageStretchType = value;
            }
        }

        /// <summary>
        /// Gets or sets the image opacity.
        /// </summary>
        /// <value></value>
        public int ImageOpacity
        {
            get
            {
                return _imageOpacity;
            }
            set
            {
                // Out-of-range input is clamped instead of rejected: 150 is stored as 100, and -5
                // as 0.
                _imageOpacity = value;

                if (_imageOpacity > 100)
                    _imageOpacity = 100;

                if (_imageOpacity < 0)
                    _imageOpacity = 0;
            }
        }

		#region Property	

		/// <summary>
		/// Gets or sets the glow size which user by aero glasses in windows vista.
		/// </summary>
		/// <value></value>
		[DefaultValue(0), Description("Gets or sets the glow size which user by aero glasses in windows vista.")]
		public int GlowSize
		{
			get
			{
				return _glowSize;
			}
			set
			{
				// Invalidates only on a real change, so assigning the same size does not trigger a
				// repaint.
				if (_glowSize != value)
				{
					_glowSize = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the AccessibleDescription.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets the AccessibleName.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets the AccessibleRole.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets the AllowDrop.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// gets or sets the background image.
		/// </summary>
		/// <value></value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public override Image BackgroundImage
		{
			// Label hides BackgroundImage and BackgroundImageLayout from the designer. These
			// overrides show them again and let the designer serialize them.
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the BackgroundImageLayout.
		/// </summary>
		/// <value></value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public override ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		/// <summary>
		/// Gets or sets the BindingContext.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets the CausesValidation.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public bool CausesValidation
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

		/// <summary>
		/// Gets or sets the ContextMenuStrip.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets the DataBindings.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public ControlBindingsCollection DataBindings
		{
			get
			{
				return base.DataBindings;
			}
		}

		/// <summary>
		/// get or set the DisplayRectangle.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		public override Rectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
		}

		/// <summary>
		/// Gets or sets the Enabled.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public bool Enabled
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

		/// <summary>
		/// Gets or sets the Margin.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets the RightToLeft.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets the Tag.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public Object Tag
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

		/// <summary>
		/// Gets or sets the Text.
		/// </summary>
		/// <value></value>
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

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="T:SkinLabel"/> is a aero glasses control.
		/// </summary>
		/// <value><c>true</c> if use aero; otherwise, <c>false</c>.</value>
		[DefaultValue(true)]
		public bool UseAero
		{
			get
			{
				return _useAero;
			}
			set
			{ 
				// A change repaints right away, because it switches between the normal paint path
				// and the glass path in WndProc.
				if (_useAero != value)
				{
					_useAero = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the UseCompatibleTextRendering.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public bool UseCompatibleTextRendering
		{
			get
			{
				return base.UseCompatibleTextRendering;
			}
			set
			{
				base.UseCompatibleTextRendering = value;
			}
		}

		/// <summary>
		/// Gets or sets the UseMnemonic.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public bool UseMnemonic
		{
			get
			{
				return base.UseMnemonic;
			}
			set
			{
				base.UseMnemonic = value;
			}
		}

		/// <summary>
		/// Gets or sets the UseWaitCursor.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public bool UseWaitCursor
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

		/// <summary>
		/// Gets or sets the Visible.
		/// </summary>
		/// <value></value>
		[SkinProperty(false)]
		new public bool Visible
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

        /// <summary>
        /// Resets the text.
        /// </summary>
        public override void ResetText()
        {
            base.ResetText();
        }

        /// <summary>
        /// Draws the label image.
        /// </summary>
        /// <param name="g">The System.Drawing.Graphics object used to draw the label.</param>
        public void DrawLabelImage(Graphics g)
        {
            Bitmap image = null;

            // An assigned ImageList takes precedence over Image. If ImageIndex is out of range,
            // nothing is drawn, even when Image is set.
            if (this.ImageList != null)
            {
                if (this.ImageIndex >= 0 && this.ImageIndex < this.ImageList.Images.Count)
                {
                    image = new Bitmap(this.ImageList.Images[this.ImageIndex]);
                }
            }
            else if (this.Image != null)
            {
                image = new Bitmap(this.Image);
            }

            if (image != null)
            {
                ColorMatrix matrix = new ColorMatrix();
                // A higher ImageOpacity gives a more transparent image: 30 scales alpha by 0.7, 0
                // keeps it fully opaque, and 100 makes it invisible.
                matrix.Matrix33 = (100 - _imageOpacity) * 0.01f;
                ImageAttributes imageAttr = new ImageAttributes();
                imageAttr.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

                // Coordinates are offset by Left and Top, in the parent's space. The image lands
                // on the label only when g draws in the parent's coordinates. Any stretch type not
                // handled below keeps this rectangle and stretches the image to the whole control.
                Point dstPoint = new Point(this.Left, this.Top);
                Size dstSize = new Size(this.Width, this.Height);

                switch (_imageStretchType)
                {
                    case ImageStretchType.None:

                        // Draws at the image's own size. Integer division truncates the centring
                        // offset. An image larger than the control gets a negative offset and
                        // spills past the left and top edges. MiddleCenter and any other value go
                        // through the default case.
                        switch (this.ImageAlign)
                        {
                            case ContentAlignment.TopLeft:
                                dstPoint.X = this.Left;
                                dstPoint.Y = this.Top;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.TopCenter:
                                dstPoint.X = this.Left + (this.Width - image.Width) / 2;
                                dstPoint.Y = this.Top;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.TopRight:
                                dstPoint.X = this.Left + this.Width - image.Width;
                                dstPoint.Y = this.Top;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.MiddleLeft:
                                dstPoint.X = this.Left;
                                dstPoint.Y = this.Top + (this.Height - image.Height) / 2;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.MiddleRight:
                                dstPoint.X = this.Left + this.Width - image.Width;
                                dstPoint.Y = this.Top + (this.Height - image.Height) / 2;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.BottomLeft:
                                dstPoint.X = this.Left;
                                dstPoint.Y = this.Top + this.Height - image.Height;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.BottomCenter:
                                dstPoint.X = this.Left + (this.Width - image.Width) / 2;
                                dstPoint.Y = this.Top + this.Height - image.Height;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            case ContentAlignment.BottomRight:
                                dstPoint.X = this.Left + this.Width - image.Width;
                                dstPoint.Y = this.Top + this.Height - image.Height;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;

                            default:
                                dstPoint.X = this.Left + (this.Width - image.Width) / 2;
                                dstPoint.Y = this.Top + (this.Height - image.Height) / 2;
                                dstSize.Width = image.Width;
                                dstSize.Height = image.Height;
                                break;
                        }

                        break;

                    case ImageStretchType.ProportionStretch:

                        // Fits the image inside the control, keeping its aspect ratio, and centres
                        // it. For a 200x100 control and a 50x50 image, scaleX is 4 and scaleY is
                        // 2, so the scale is 2. The image is drawn 100x100 at offset (50, 0).
                        float scale = 1;
                        float scaleX = (float)this.Width / (float)image.Width;
                        float scaleY = (float)this.Height / (float)image.Height;

                        if (scaleX <= scaleY)
                        {
                            scale = scaleX;
                        }
                        else if (scaleX > scaleY)
                        {
                            scale = scaleY;
                        }

                        float dstWidth = this.Width * 0.5f;
                        float dstHeight = this.Height * 0.5f;

                        float srcWidth = (float)image.Width;
                        float srcHeight = (float)image.Height;

                        float destWidth = srcWidth * scale;
                        float destHeight = srcHeight * scale;
                        float x = dstWidth - destWidth * 0.5f;
                        float y = dstHeight - destHeight * 0.5f;

                        dstPoint.X = (int)x + this.Left;
                        dstPoint.Y = (int)y + this.Top;
                        dstSize.Width = (int)destWidth;
                        dstSize.Height = (int)destHeight;

                        break;
                }

                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                // The source rectangle is the full image. Only the destination rectangle and the
                // alpha matrix change what is drawn.
                g.DrawImage(image, new Rectangle(dstPoint.X, dstPoint.Y, dstSize.Width, dstSize.Height),
                    0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imageAttr);
                image.Dispose();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"></see> event.
        /// </summary>
        /// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Under active glass, normal painting is skipped because WndProc draws the image and
            // text onto the glass after the base WM_PAINT handling.
            if (!UseAero || !AeroHelper.IsAeroEnable(this))
            {
                base.OnPaint(pe);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.PaintBackground"></see> event.
        /// </summary>
        /// <param name="pe">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
        }

        /// <summary>
        /// Overrides the <see cref="M:System.Windows.Forms.Control.WndProc(System.Windows.Forms.Message@)"></see> method.
        /// </summary>
        /// <param name="m">The Windows <see cref="T:System.Windows.Forms.Message"></see> to process.</param>
        protected override void WndProc(ref Message m)
        {
            switch ((int)m.Msg)
            {
                case 0xF:  // WM_PAINT:

                    try
                    {
                        // Base handling runs first, so background and OnPaint output exist before
                        // the glass drawing goes on top.
                        base.WndProc(ref m);
                    }
                    catch (System.Exception err)
                    {
                        CPC.UILog.Log("Label::WM_PAINT Error! " + err.ToString());
                        // If base painting throws, the error is logged, glass drawing is skipped
                        // for this message and the exception goes no further.
                        return;
                    }

                    if (UseAero && AeroHelper.IsAeroEnable(this))
                    {
                        IntPtr hdc = Winapi.GetWindowDC(Handle);

                        // Padding shrinks the area: a 100-wide client with left and right padding
                        // of 5 gives 90 pixels for image and text.
                        Rectangle clientRectangle = new Rectangle(ClientRectangle.Left + Padding.Left, ClientRectangle.Top + Padding.Top,
                            ClientRectangle.Width - Padding.Left - Padding.Right, ClientRectangle.Height - Padding.Top - Padding.Bottom);

                        AeroHelper.DrawImageAndTextOnGlass(hdc, Image, Text, Font, clientRectangle, 
                            true, ImageAlign, TextAlign, ForeColor, AutoEllipsis, GlowSize);

                        Winapi.ReleaseDC(Handle, hdc);
                    }

                    // Returns so that base.WndProc is not called a second time for WM_PAINT.
                    return;

                case 0x0317:  // WM_PRINT

                    // WM_PRINT goes only to DrawEngine.WmPrint and is not passed on to
                    // base.WndProc.
                    DrawEngine.WmPrint(this, ref m, this.DefWndProc);
                    return;
            }

            base.WndProc(ref m);
        }


        #region ISkinComponent Members

        /// <summary>
        /// get all skin components embed this control.
        /// </summary>
        /// <returns></returns>
        public System.ComponentModel.Component[] GetSkinComponents()
        {
			// Returns whatever SkinComponentEngine finds inside this control, in place of a fixed
			// empty array.
			Component[] comps = SkinComponentEngine.GetSkinControls(this);

			return comps;
        }

        #endregion

        #region ISkinObject Members

        /// <summary>
        /// Gets the skin object which which is the skin data of this object.
        /// </summary>
        /// <returns></returns>
        public SkinObject GetSkinObject()
        {
            // Keyed by Name, so the saved skin data is tied to the control's designer name.
            SkinControlObject skinObj = new SkinControlObject(this.Name, GetType(), this);

            return (SkinObject)skinObj;
        }

        /// <summary>
        /// Sets the skin object to control.
        /// </summary>
        /// <param name="skinObject">The skin object.</param>
        public void SetSkinObject(SkinObject skinObject)
        {
            // If a Skining handler cancels, the control is left unchanged and Skined is not
            // raised.
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining(e);
            if (e.Cancel)
                return;

            // The cast throws InvalidCastException for any SkinObject that is not a
            // SkinControlObject.
            SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);

            OnSkined();
        }

        #endregion

        #region ISkinPaintControl 成员

        /// <summary>
        /// hook my paint method
        /// </summary>
        /// <param name="e"></param>
        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            // Under active glass, OnPaint draws nothing, so this path then adds only what
            // MyPaintHelper2 paints.
            OnPaint(e);
            SkinPanel.MyPaintHelper2(this, e);
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The null check keeps Dispose valid when the components container was never created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            var label_font = this.Font;
            var size = label_font.Size * MyGuiScale.g_FontScaleDivBySys;
            this.Font = new System.Drawing.Font(label_font.Name, size, label_font.Style);

            this.ResumeLayout(false);

        }

        #endregion

    }
}
