/*
 * Holds the look of a host control's horizontal and vertical scroll bars: gradient background
 * colors, foreground colors, paddings, thickness, minimum length, shape and visibility modes. The
 * bar rectangles are computed from the host's client size, the paddings and Width, and the two
 * background gradient brushes are built lazily over those rectangles. Because the brushes depend
 * on size, padding and color, they are disposed and cleared whenever a background color or a
 * padding changes and whenever the host resizes. Setters ignore unchanged values and otherwise
 * invalidate the host so it repaints.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace DaldeRix.Skins.StyleModes
{
    public class ScrollBarStyleSettings : StyleSettings
    {
        #region - Constructing and Destructing -
        /// <summary>
        /// The null check must come before the Resize subscription, which would otherwise fail on a
        /// null host. By this point the base constructor has already stored the argument.
        /// </summary>
        public ScrollBarStyleSettings(Control hostControl)
            :
            base(hostControl)
        {
            if (hostControl == null) throw new ArgumentNullException("hostControl");
            this.HostControl.Resize += new EventHandler(this.HostControl_Resize);
            this._backColor1 = Color.FromArgb(32, 32, 32);
            this._backColor2 = Color.Gray;
            this._foreColor1 = Color.White;
            this._foreColor2 = Color.Gray;
            this._horizontalPadding = new Padding(0);
            this._minLength = 20;
            this._separateColor = Color.Transparent;
            this._shape = ScrollBarShape.Rectangle;
            this._showHorizontalPadding = true;
            this._showVerticalPadding = true;
            this._verticalPadding = new Padding(0);
            this._visibleBackground = true;
            this._width = 10;
            this._hScrollBarVisibility = ScrollBarVisibility.Auto;
            this._vScrollBarVisibility = ScrollBarVisibility.Auto;
        }
        #endregion
        #region - Fields -
        private Brush _backBrushH;
        private Brush _backBrushV;
        private Color _backColor1;
        private Color _backColor2;
        private Color _foreColor1;
        private Color _foreColor2;
        private Padding _horizontalPadding;
        private ScrollBarVisibility _hScrollBarVisibility;
        private int _minLength;
        private Color _separateColor;
        private ScrollBarShape _shape;
        private bool _showHorizontalPadding;
        private bool _showVerticalPadding;
        private Padding _verticalPadding;
        private int _width;
        private bool _visibleBackground;
        private ScrollBarVisibility _vScrollBarVisibility;
        #endregion
        #region - Properties -
        /// <summary>
        /// Built on first read over GetHorizontalRect at 90 degrees, so the gradient runs from
        /// BackColor1 at the top to BackColor2 at the bottom, across the bar's thickness. When the
        /// rectangle is empty, for example when the client width is at or below the horizontal
        /// paddings, it returns null without caching. Callers must handle null, and a later read
        /// tries again.
        /// </summary>
        internal Brush BackBrushH
        {
            get
            {
                if (this._backBrushH == null)
                {
                    Rectangle rect = this.GetHorizontalRect();
                    if (rect.Width <= 0 || rect.Height <= 0) return null;
                    // TileFlipXY mirrors the gradient outside the rectangle, so areas painted
                    // beyond it repeat the colors instead of clamping to the edge color.
                    this._backBrushH = new LinearGradientBrush(rect, this.BackColor1, this.BackColor2, 90);
                    ((LinearGradientBrush)this._backBrushH).WrapMode = WrapMode.TileFlipXY;
                }
                return this._backBrushH;
            }
        }
        /// <summary>
        /// Works like BackBrushH but over GetVerticalRect at 0 degrees, which gives a left-to-right
        /// gradient across the bar's width. It also returns the null field when the host itself has
        /// no area.
        /// </summary>
        internal Brush BackBrushV
        {
            get
            {
                if (this._backBrushV == null && this.HostControl.Width > 0 && this.HostControl.Height > 0)
                {
                    Rectangle rect = this.GetVerticalRect();
                    if (rect.Width <= 0 || rect.Height <= 0) return null;
                    this._backBrushV = new LinearGradientBrush(rect, this.BackColor1, this.BackColor2, 0f);
                    ((LinearGradientBrush)this._backBrushV).WrapMode = WrapMode.TileFlipXY;
                }
                return this._backBrushV;
            }
        }
        [DefaultValue(typeof(Color), "32,32,32")]
        public Color BackColor1
        {
            get { return this._backColor1; }
            set
            {
                // Each LinearGradientBrush has its colors fixed when it is created, so the brushes
                // are disposed here and the next BackBrushH or BackBrushV read rebuilds them.
                if (this._backColor1 != value)
                {
                    this._backColor1 = value;
                    this.DisposeBackBrushes();
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(typeof(Color), "Gray")]
        public Color BackColor2
        {
            get { return this._backColor2; }
            set
            {
                if (this._backColor2 != value)
                {
                    this._backColor2 = value;
                    this.DisposeBackBrushes();
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(typeof(Color), "White")]
        public Color ForeColor1
        {
            get { return this._foreColor1; }
            // Only invalidates, because no brush is cached for the foreground colors in this
            // class.
            set
            {
                if (this._foreColor1 != value)
                {
                    this._foreColor1 = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(typeof(Color), "Gray")]
        public Color ForeColor2
        {
            get { return this._foreColor2; }
            set
            {
                if (this._foreColor2 != value)
                {
                    this._foreColor2 = value;
                    this.InvalidateHostControl();
                }
            }
        }
        /// <summary>
        /// The attribute names Shape and the Rectangle value. Changing this color itself only
        /// triggers a repaint.
        /// </summary>
        [CustomVisibleProperty("Shape", ScrollBarShape.Rectangle)]
        [DefaultValue(typeof(Color), "Transparent")]
        public Color SeparateColor
        {
            get { return this._separateColor; }
            set
            {
                if (this._separateColor != value)
                {
                    this._separateColor = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [CustomVisibleProperty("ShowHorizontalPadding", true)]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public Padding HorizontalPadding
        {
            get { return this._horizontalPadding; }
            // Padding moves and resizes the bar rectangle, so the brush built over the old
            // rectangle is disposed before repainting.
            set
            {
                if (this._horizontalPadding != value)
                {
                    this._horizontalPadding = value;
                    this.DisposeBackBrushes();
                    this.InvalidateHostControl();
                }
            }
        }
        [CustomVisibleProperty("ShowVerticalPadding", true)]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public Padding VerticalPadding
        {
            get { return this._verticalPadding; }
            set
            {
                if (this._verticalPadding != value)
                {
                    this._verticalPadding = value;
                    this.DisposeBackBrushes();
                    this.InvalidateHostControl();
                }
            }
        }
        /// <summary>
        /// Plain flags that trigger no invalidate. The CustomVisibleProperty attributes on the
        /// padding properties name them as strings.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool ShowHorizontalPadding
        {
            get { return this._showHorizontalPadding; }
            set { this._showHorizontalPadding = value; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal bool ShowVerticalPadding
        {
            get { return this._showVerticalPadding; }
            set { this._showVerticalPadding = value; }
        }
        [DefaultValue(ScrollBarVisibility.Auto)]
        public ScrollBarVisibility HScrollBarVisibility
        {
            get { return this._hScrollBarVisibility; }
            set
            {
                if (this._hScrollBarVisibility != value)
                {
                    this._hScrollBarVisibility = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(ScrollBarVisibility.Auto)]
        public ScrollBarVisibility VScrollBarVisibility
        {
            get { return this._vScrollBarVisibility; }
            set
            {
                if (this._vScrollBarVisibility != value)
                {
                    this._vScrollBarVisibility = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(20)]
        public int MinLength
        {
            get { return this._minLength; }
            set
            {
                if (this._minLength != value)
                {
                    this._minLength = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(ScrollBarShape.Rectangle)]
        public ScrollBarShape Shape
        {
            get { return this._shape; }
            set
            {
                if (this._shape != value)
                {
                    this._shape = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(true)]
        public bool VisibleBackground
        {
            get { return this._visibleBackground; }
            set
            {
                if (this._visibleBackground != value)
                {
                    this._visibleBackground = value;
                    this.InvalidateHostControl();
                }
            }
        }
        [DefaultValue(10)]
        public int Width
        {
            get { return this._width; }
            // The range check runs only when the value differs from the current one, so setting
            // the same value never throws. Zero or any negative width throws ArgumentException and
            // keeps the old width.
            set
            {
                if (this._width != value)
                {
                    if (value < 1) throw new ArgumentException("Width must be gress then 0");
                    this._width = value;
                    this.InvalidateHostControl();
                }
            }
        }
        #endregion
        #region - Methods -
        /// <summary>
        /// Disposes each brush that exists and always nulls both fields, so the lazy getters
        /// rebuild on their next read. With no brushes built, it only leaves the fields null.
        /// </summary>
        private void DisposeBackBrushes()
        {
            if (this._backBrushV != null)
            {
                this._backBrushV.Dispose();
            }
            this._backBrushV = null;
            if (this._backBrushH != null)
            {
                this._backBrushH.Dispose();
            }
            this._backBrushH = null;
        }
        /// <summary>
        /// Places the bar along the bottom of the client area, Width pixels thick and inset by the
        /// horizontal padding; Top is not used. Example: client 200x100, Width 10, padding Left 5,
        /// Right 5, Bottom 2 gives x 5, y 100-10-2 = 88, width 190, height 10. A client narrower
        /// than the side paddings yields a negative width.
        /// </summary>
        internal Rectangle GetHorizontalRect()
        {
            int width = this.HostControl.ClientSize.Width - this.HorizontalPadding.Left - this.HorizontalPadding.Right;
            int x = this.HorizontalPadding.Left;
            int y = this.HostControl.ClientSize.Height - this.Width - this.HorizontalPadding.Bottom;
            return new Rectangle(x, y, width, this.Width);
        }
        /// <summary>
        /// Places the bar along the right edge, Width pixels wide and inset by the vertical
        /// padding; Left is not used. Example: client 200x100, Width 10, padding Top 3, Bottom 3,
        /// Right 0 gives x 190, y 3, width 10, height 94.
        /// </summary>
        internal Rectangle GetVerticalRect()
        {
            int height = this.HostControl.ClientSize.Height - this.VerticalPadding.Top - this.VerticalPadding.Bottom;
            int x = this.HostControl.ClientSize.Width - this.Width - this.VerticalPadding.Right;
            int y = this.VerticalPadding.Top;
            return new Rectangle(x, y, this.Width, height);
        }
        /// <summary>
        /// Both bar rectangles depend on the client size, so brushes built for the old size are
        /// discarded here and the next getter read rebuilds them for the new size.
        /// </summary>
        private void HostControl_Resize(object sender, EventArgs e)
        {
            this.DisposeBackBrushes();
        }
        #endregion
    }
}
