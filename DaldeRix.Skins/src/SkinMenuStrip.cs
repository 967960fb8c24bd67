/*
 * SkinMenuStrip is a MenuStrip that draws its own skinned background, can clip itself to a shape
 * built from a skin region collection, and passes on notifications from a default drop-down,
 * default menu item and default separator. Painting runs through OnPaint only: the normal
 * background pass is switched off, and PaintBackground chooses between a flat colour from
 * SkinToolStripRenderer, the bitmap from the region collection, or the base background. The region
 * collection is shared state. Its Changed event resets the control's Region, the Resize handler
 * keeps its size in step with the control, and the Region captured in the constructor is the
 * fallback when the collection produces no shape. Applying a skin raises Skining, which can cancel
 * it, then copies the values, then raises Skined.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace DaldeRix.Skins
{
    [ToolboxBitmap(typeof(MenuStrip))]
    public class SkinMenuStrip : MenuStrip, ISkinComponent, ISkinObject, ISkinToolStrip, ISkinDefaultItems, ISkinPaintControl
    {
        /// <summary>
        /// Region the control had at construction, before any skin shape was applied.
        /// SkinRegions_Changed puts it back whenever the region collection is missing or returns no
        /// region.
        /// </summary>
        private Region _controlRegion = null;

        /// <summary>
        /// Renderer created only the first time RenderMode is set to Custom. Later switches back to
        /// Custom reuse this same instance.
        /// </summary>
        private SkinToolStripRenderer _renderer = null;

        /// <summary>
        /// Skin drop-down whose Skined and SkinRegions.Changed events are forwarded through this
        /// control's own events. The DefaultDropDown setter moves both subscriptions from the old
        /// value to the new one.
        /// </summary>
        private SkinToolStripDropDownMenu _defaultDropDown = null;
        
        /// <summary>
        /// Stays null until the SkinRegions getter or setter fills it. Painting and resizing test
        /// for null, so an unskinned strip never creates a collection just by being drawn or
        /// resized.
        /// </summary>
        private SkinRegionCollection _skinRegions = null;

        /// <summary>
        /// Grip image; its setter stores the value and repaints, and the painting code in this
        /// class does not read it.
        /// </summary>
        private Image _gripImage = null;

        private Image _overflowImage = null;
        /// <summary>
        /// Empty means no transparent colour has been chosen for the grip image.
        /// </summary>
        private Color _gripImageTransparentColor = Color.Empty;
        private Color _overflowImageTransparentColor = Color.Empty;

        private SkinToolStripMenuItem _defaultMenuItem = null;

        private SkinToolStripSeparator _defaultSeparator = null;

        private List<ToolStrip> _openedStrips = new List<ToolStrip>();

        /// <summary>
        /// Designer container, disposed in Dispose only when it has been created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// The control styles turn on user painting and double buffering. AllPaintingInWmPaint
        /// means the background is requested during the paint message, which works together with
        /// the empty OnPaintBackground so that every pass goes through OnPaint.
        /// </summary>
        public SkinMenuStrip()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | 
                ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            _defaultMenuItem = null;
            _defaultSeparator = null;

            // Captured before InitializeComponent and before any skin is applied, so it holds the
            // base control's own region, which is normally null for a new control.
            _controlRegion = this.Region;

            // Rescales the font by the GUI scale factor and hooks the Resize handler. It must run
            // after the region capture above.
            InitializeComponent();
        }
        #region ISkinObject Members
        // Only those properties that are common for all controls are tunred on...
        // ... the others - are tuned off
        [SkinProperty(false)]
        new public string AccessibleDescription
        {
            // Like the other wrappers in this region, it only forwards to the base member. The
            // SkinProperty attribute is what marks a property as included in or left out of
            // skinning.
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
                return base.AllowDrop;
            }
            set
            {
                base.AllowDrop = value;
            }
        }
        /// <summary>
        /// One of the few properties marked SkinProperty(true). The base setter is skipped when the
        /// colour is unchanged.
        /// </summary>
        [SkinProperty(true)]
        new public Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                if (base.BackColor != value)
                {
                    base.BackColor = value;
                }
            }
        }
        /// <summary>
        /// The image is drawn only when PaintBackground falls back to base.OnPaintBackground, that
        /// is when the colours mode is off and the region collection gives no bitmap.
        /// </summary>
        [Editor(typeof(SkinBitmapEditor), typeof(UITypeEditor))]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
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
        new public Control.ControlCollection Controls
        {
            get
            {
                return base.Controls;
            }
        }
        [SkinProperty(false)]
        new public ControlBindingsCollection DataBindings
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
        /// <summary>
        /// Carries no SkinProperty attribute, unlike the wrappers around it, and just forwards to
        /// the base.
        /// </summary>
        override public DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }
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
        /// Font is also changed in InitializeComponent, where it is scaled, and its change handling
        /// is re-run whenever the default menu item is skinned.
        /// </summary>
        override public Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        [SkinProperty(false)]
        public ImeMode ImeMode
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
        [SkinProperty(false)]
        new public ToolStripLayoutStyle LayoutStyle
        {
            get
            {
                return base.LayoutStyle;
            }
            set
            {
                base.LayoutStyle = value;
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
        new public ToolStripMenuItem MdiWindowListItem
        {
            get
            {
                return base.MdiWindowListItem;
            }
            set
            {
                base.MdiWindowListItem = value;
            }
        }
        [SkinProperty(true)]
        [Editor(typeof(ToolStripRenderModeEditor), typeof(UITypeEditor))]
        new public ToolStripRenderMode RenderMode
        {
            get
            {
                return base.RenderMode;
            }
            // Assigning Custom to base.RenderMode is rejected by ToolStrip, so Custom is reached
            // by assigning a renderer instead. For example, setting Custom on a strip in System
            // mode clears Renderer, creates _renderer if needed and assigns it. Setting Custom
            // again changes nothing, because the mode already matches.
            set
            {
                if (base.RenderMode != value)
                {
                    if (value == ToolStripRenderMode.Custom)
                    {
                        Renderer = null;

                        if (_renderer == null)
                        {
                            _renderer = new SkinToolStripRenderer();
                        }

                        Renderer = _renderer;
                    }
                    else
                    {
                        // Every mode other than Custom goes straight to the base, which picks its
                        // own renderer. _renderer is kept for the next switch back to Custom.
                        base.RenderMode = value;
                    }
                }
            }
        }
        [SkinProperty(false)]
        override public RightToLeft RightToLeft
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
        [SkinProperty(false)]
        override public string Text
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
        #endregion //ISkinObject Members


        /// <summary>
        /// Makes Items.Add(text, image, onClick) and similar helpers create skin menu items instead
        /// of plain ToolStripMenuItems.
        /// </summary>
        protected override ToolStripItem CreateDefaultItem(string text, Image image, EventHandler onClick)
        {
            return new SkinToolStripMenuItem(text, image, onClick);
        }
        /// <summary>
        /// The background is drawn first so that the base pass paints the items over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            PaintBackground(pe);
            
            base.OnPaint(pe);
        }
        /// <summary>
        /// Picks one of three backgrounds. If SkinToolStripRenderer.g_bProgTVColorsMode is true,
        /// the whole surface is cleared to g_MenuBackColor even when skin regions exist. Otherwise
        /// the skin bitmap is drawn at the top-left corner at its own size, without stretching. If
        /// there is no bitmap or no collection, the base background is drawn.
        /// </summary>
        private void PaintBackground(PaintEventArgs pe)
        {

            if (SkinToolStripRenderer.g_bProgTVColorsMode == true)
            {
                pe.Graphics.Clear(SkinToolStripRenderer.g_MenuBackColor);
            }
            else
            {
                if (_skinRegions != null)
                {
                    Bitmap bitmap2 = _skinRegions.GetBitmap();
                    if (bitmap2 != null)
                    {
                        pe.Graphics.DrawImage(bitmap2, 0, 0, bitmap2.Width, bitmap2.Height);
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
        }
        /// <summary>
        /// Left empty so the framework's background pass draws nothing. Otherwise the background
        /// would be painted twice and could cover the skin bitmap drawn in PaintBackground.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #region ISkin Members
        /// <summary>
        /// The strip reports no child skin components.
        /// </summary>
        public Component[] GetSkinComponents()
        {
            return new System.ComponentModel.Component[] { };
        }
        #endregion

        #region ISkinPaintControl Members
        /// <summary>
        /// Paints through the same OnPaint path as a normal paint, then passes the same arguments
        /// to SkinPanel.MyPaintHelper2.
        /// </summary>
        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            OnPaint(e);
            SkinPanel.MyPaintHelper2(this, e);
        }
        #endregion // ISkinPaintControl Members
        
        #region ISkinSerializable Members
        /// <summary>
        /// The skin object is keyed by the control's Name and runtime type, and it also holds the
        /// control itself.
        /// </summary>
        public SkinObject GetSkinObject()
        {
            return new SkinControlObject(Name, GetType(), (Control)this);
        }

        /// <summary>
        /// If a Skining handler sets Cancel, the method returns before anything is changed and
        /// Skined is not raised. A skinObject that is not a SkinControlObject makes the cast throw.
        /// </summary>
        public void SetSkinObject(SkinObject skinObject)
        {
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining(e);

            if (e.Cancel)
            {
                return;
            }

            SkinControlObject skinControlObject = (SkinControlObject)skinObject;
            
            SkinControlObject.SetSkinObject((Control)this, skinControlObject);
            
            OnSkined();
        }
        #endregion  //ISkinSerializable Members

        #region Skin events
        public event SkinedHandler Skined;
        /// <summary>
        /// Raised only after SetSkinObject has applied the values, with empty event data.
        /// </summary>
        protected virtual void OnSkined()
        {
            if (Skined != null)
                Skined(this, new EventArgs());
        }

        public event SkiningHandler Skining;
        /// <summary>
        /// Handlers receive the same args object that SetSkinObject checks afterwards, so setting
        /// Cancel here stops the skin from being applied.
        /// </summary>
        protected virtual void OnSkining(SkiningEventArgs e)
        {
            if (Skining != null)
                Skining(this, e);
        }
        #endregion -----//---- Skin events
        
        
        #region ISkinToolStrip Members
        [
            Category("Skin options"),
            DefaultValue(null),
            Editor(typeof(SkinCreateUITypeEditor), typeof(UITypeEditor))
        ]
        public SkinToolStripDropDownMenu DefaultDropDown
        {
            get
            {
                return _defaultDropDown;
            }
            // Unsubscribing with a newly created delegate works because delegates compare equal by
            // target and method. A non-null drop-down only triggers DefaultDropDownSkined later,
            // when it raises Skined itself. Setting null raises it at once, with a null DropDown
            // in the event data.
            set
            {
                if (_defaultDropDown != value)
                {
                    if (_defaultDropDown != null)
                    {
                        _defaultDropDown.Skined -= new SkinedHandler(DefaultDropDown_Skined);
                        _defaultDropDown.SkinRegions.Changed -= new SkinRergionChangedEventHandler(DefaultDropDownSkinRegions_Changed);
                    }

                    _defaultDropDown = value;

                    if (_defaultDropDown != null)
                    {
                        _defaultDropDown.Skined += new SkinedHandler(DefaultDropDown_Skined);
                        _defaultDropDown.SkinRegions.Changed += new SkinRergionChangedEventHandler(DefaultDropDownSkinRegions_Changed);
                    }
                    else
                    {
                        OnDefaultDropDownSkined();
                    }
                }
            }
        }
        #endregion //ISkinToolStrip Members

        #region ISkinControl Members
        [
            Browsable(true),
            Category("Skin options"),
            Description("SkinRegion."),
            SkinProperty()
        ]
        public SkinRegionCollection SkinRegions
        {
            // Reading this property creates the collection at the current Width and Height if
            // there is none, and hooks its Changed event. That makes the collection visible to
            // painting and resizing from then on.
            get
            {
                if (_skinRegions == null)
                {
                    _skinRegions = new SkinRegionCollection(Width, Height);

                    _skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
                }

                return _skinRegions;
            }
            // After moving the Changed subscription, the region is recomputed straight away and
            // the control repainted. Setting null therefore restores the region captured in the
            // constructor.
            set
            {
                if (_skinRegions != value)
                {
                    if (_skinRegions != null)
                    {
                        _skinRegions.Changed -= new SkinRergionChangedEventHandler(SkinRegions_Changed);
                    }

                    _skinRegions = value;

                    if (_skinRegions != null)
                    {
                        _skinRegions.Changed += new SkinRergionChangedEventHandler(SkinRegions_Changed);
                    }

                    SkinRegions_Changed(this, new EventArgs());

                    Invalidate();
                }
            }
        }
        #endregion //ISkinControl Members
        
        
        #region ISkinToolStrip Members
        [
            Browsable(true),
            Category("Skin options"),
            Description("Изображение grip'а."),
            SkinProperty(),
            DefaultValue(null)
        ]
        public Image GripImage
        {
            get
            {
                return _gripImage;
            }
            // Only a different image causes a repaint. Setting the same instance again does
            // nothing.
            set
            {
                if (_gripImage != value)
                {
                    _gripImage = value;
                    Invalidate();
                }
            }
        }

        [
            Browsable(true),
            Category("Skin options"),
            Description("Изображение кнопки overflow."),
            SkinProperty(),
            DefaultValue(null)
        ]
        public Image OverflowImage
        {
            get
            {
                return _overflowImage;
            }
            // Same pattern as GripImage: store the value and repaint only when it changes.
            set
            {
                if (_overflowImage != value)
                {
                    _overflowImage = value;
                    Invalidate();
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
                if (_gripImageTransparentColor != value)
                {
                    _gripImageTransparentColor = value;
                    Invalidate();
                }
            }
        }
        [
            Browsable(true),
            Category("Skin options"),
            Description("Прозрачный цвет для изображение кнопки overflow."),
            SkinProperty()
        ]
        public Color OverflowImageTransparentColor
        {
            get
            {
                return _overflowImageTransparentColor;
            }
            // Color comparison is by value, so setting an equal colour does not repaint.
            set
            {
                if (_overflowImageTransparentColor != value)
                {
                    _overflowImageTransparentColor = value;
                    Invalidate();
                }
            }
        }
        #endregion //ISkinToolStrip Members

        #region Skin events
        //ISkinToolStrip Members
        public event SkinRergionChangedEventHandler DefaultDropDownSkinRegionsChanged;
        /// <summary>
        /// The sender is this strip's own SkinRegions collection, not the drop-down's. Reading it
        /// creates the collection if it does not exist yet.
        /// </summary>
        protected virtual void OnDefaultDropDownSkinRegionsChanged(SkinRergionChangedEventArgs e)
        {
            if (DefaultDropDownSkinRegionsChanged != null)
            {
                DefaultDropDownSkinRegionsChanged(SkinRegions, e);
            }
        }

        //ISkinMenuStrip Members
        public event DropDownSkinedEventHandler DefaultDropDownSkined;
        /// <summary>
        /// Passes whatever DefaultDropDown currently holds, which is null when the event comes from
        /// clearing the property.
        /// </summary>
        protected virtual void OnDefaultDropDownSkined()
        {
            if (DefaultDropDownSkined != null)
                DefaultDropDownSkined(this, new DropDownSkinedEventArgs(DefaultDropDown));
        }
        #endregion//-----//----- Skin events
        
        #region ISkinDefaultItems Members
        [
            Browsable(false),
            Category("Skin properties"),
            DefaultValue(null),
            Description("Get or set the default item for main menu."),
            Editor(typeof(SkinCreateUITypeEditor), typeof(UITypeEditor)),
            SkinProperty()
        ]
        public SkinToolStripMenuItem DefaultMenuItem
        {
            get
            {
                return _defaultMenuItem;
            }
            // The font-change handling runs after every real swap, including a change to null, not
            // only when the item raises Skined.
            set
            {
                if (_defaultMenuItem != value)
                {
                    if (_defaultMenuItem != null)
                    {
                        _defaultMenuItem.Skined -= new SkinedHandler(DefaultMenuItem_Skined);
                    }

                    _defaultMenuItem = value;

                    if (_defaultMenuItem != null)
                    {
                        _defaultMenuItem.Skined += new SkinedHandler(DefaultMenuItem_Skined);
                    }

                    DefaultMenuItem_Skined(this, new EventArgs());
                }
            }
        }

        [
            Browsable(false),
            Category("Skin properties"),
            DefaultValue(null),
            Description("Get or set the default separator for main menu."),
            Editor(typeof(SkinCreateUITypeEditor), typeof(UITypeEditor)),
            SkinProperty()
        ]
        public SkinToolStripSeparator DefaultSeparator
        {
            get
            {
                return _defaultSeparator;
            }
            // Same subscription swap as DefaultMenuItem. The handler is called once after the swap
            // whatever the new value is.
            set
            {
                if (_defaultSeparator != value)
                {
                    if (_defaultSeparator != null)
                    {
                        _defaultSeparator.Skined -= new SkinedHandler(DefaultSeparator_Skined);
                    }

                    _defaultSeparator = value;

                    if (_defaultSeparator != null)
                    {
                        _defaultSeparator.Skined += new SkinedHandler(DefaultSeparator_Skined);
                    }

                    DefaultSeparator_Skined(this, new EventArgs());
                }
            }
        }
        #endregion // ISkinDefaultItems Members

        #region Private Members
        /// <summary>
        /// Keeps an existing region collection sized to the control. A strip that never created one
        /// is left alone.
        /// </summary>
        private void SkinMenuStrip_Resize(object sender, EventArgs e)
        {
            if (_skinRegions != null)
            {
                _skinRegions.ChangeParentSize(Width, Height);
            }
        }
        /// <summary>
        /// For example, if GetRegion returns null because no region is defined, Region goes back to
        /// _controlRegion. If it returns a shape, the control is clipped to that shape.
        /// </summary>
        private void SkinRegions_Changed(object sender, EventArgs e)
        {
            Region region = _skinRegions != null ? _skinRegions.GetRegion() : null;

            if (region == null)
            {
                Region = _controlRegion;
            }
            else
            {
                Region = region;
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
        /// Raising the font-changed notification makes the strip re-run its font handling after the
        /// default item's skin changes.
        /// </summary>
        private void DefaultMenuItem_Skined(object sender, EventArgs e)
        {
            OnFontChanged(new EventArgs());
        }
        private void DefaultSeparator_Skined(object sender, EventArgs e)
        {
        }

        #endregion  //---------- Private Members


        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components is disposed only for an explicit Dispose call, not from a finalizer, and
            // the base cleanup always runs afterwards.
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
            // 
            // SkinMenuStrip
            // 
            Font = new Font(Font.Name, Font.Size * Common.MyGuiScale.g_FontScaleDivBySys, Font.Style);
            this.Resize += new System.EventHandler(this.SkinMenuStrip_Resize);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
