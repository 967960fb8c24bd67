/*
 * Holds the layout and paint settings for a MultiVideoControl: border, selected-border, text and
 * text-shadow colors and widths, item padding, the gap between text and panel, and a panel ratio.
 * Pens and brushes are built lazily on first read from the matching color or width and then
 * cached; each setter that changes a color or width clears the cached object so the next read
 * rebuilds it. PanelAddX and PanelAddY turn the current widths, paddings and font height into the
 * extra pixels an item needs around its panel. Every setter ignores an unchanged value and
 * otherwise calls OnChanged, which recomputes the host's rectangles only while the control is
 * created and visible.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace DaldeRix.Skins.StyleModes
{
    public class MultiVideoStyleSettings : StyleSettings
    {
        #region - Constructing and Destructing -
        /// <summary>
        /// The base constructor stores the control before the null check runs, so a null argument
        /// still throws ArgumentNullException from here. The brush and pen fields start out null
        /// because the internal getters build them on first use from the colors set below.
        /// </summary>
        internal MultiVideoStyleSettings(MultiVideoControl multiVideoControl)
            : base(multiVideoControl)
        {
            if (multiVideoControl == null) throw new ArgumentNullException("multiVideoControl");
            this._borderColor = Color.Black;
            this._borderPen = null;
            this._borderWidth = 1;
            // Five pixels on every side. PanelAddX uses Left plus Right, and PanelAddY uses Top
            // plus Bottom.
            this._itemPadding = new Padding(5, 5, 5, 5);
            this._paddingBeetwenTextAndPanel = 10;
            // Stored as 0.75. Only the internal PanelRetio property reads or writes it.
            this._panelRatio = 3.0 / 4.0;
            this._selectedBorderColor = Color.Blue;
            this._selectedBorderPen = null;
            this._selectedBorderWidth = 2;
            this._selectedTextBrush = null;
            this._selectedTextColor = Color.Blue;
            this._selectedTextShadow = false;
            this._selectedTextShadowBrush = null;
            this._selectedTextShadowColor = Color.FromArgb(64, 64, 64);
            this._shadowWidth = 5;
            this._textBrush = null;
            this._textColor = Color.Black;
            this._textShadow = false;
            this._textShadowBrush = null;
            this._textShadowColor = Color.FromArgb(32, 32, 32);
        }
        #endregion
        #region - Fields -
        private Color _borderColor;
        private Pen _borderPen;
        private int _borderWidth;
        private Padding _itemPadding;
        private int _paddingBeetwenTextAndPanel;
        private double _panelRatio;
        private Color _selectedBorderColor;
        private Pen _selectedBorderPen;
        private int _selectedBorderWidth;
        private Brush _selectedTextBrush;
        private Color _selectedTextColor;
        private bool _selectedTextShadow;
        private Brush _selectedTextShadowBrush;
        private Color _selectedTextShadowColor;
        private int _shadowWidth;
        private Brush _textBrush;
        private Color _textColor;
        private bool _textShadow;
        private Brush _textShadowBrush;
        private Color _textShadowColor;
        #endregion
        #region - Properties -
        [DefaultValue(typeof(Color), "Black")]
        public Color BorderColor
        {
            get { return this._borderColor; }
            // Clearing _borderPen makes BorderPen rebuild with the new color on its next read.
            set
            {
                if (this._borderColor != value)
                {
                    this._borderColor = value;
                    this._borderPen = null;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Pen BorderPen
        {
            // Built on first read with the current color and width, then reused until BorderColor
            // or BorderWidth clears it. Inset alignment draws the whole stroke inside the
            // rectangle it outlines, so a wider border takes space from inside the item rather
            // than growing outward.
            get
            {
                if (this._borderPen == null)
                {
                    this._borderPen = new Pen(this._borderColor, this._borderWidth);
                    this._borderPen.Alignment = PenAlignment.Inset;
                }
                return this._borderPen;
            }
        }
        /// <summary>
        /// The setter clears _borderPen so the next BorderPen read picks up the new width, then
        /// raises OnChanged.
        /// </summary>
        [DefaultValue(1)]
        public int BorderWidth
        {
            get { return this._borderWidth; }
            set
            {
                if (this._borderWidth != value)
                {
                    this._borderWidth = value;
                    this._borderPen = null;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Font Font
        {
            // Read from the host every time and never cached, so TextHeight always follows the
            // control's current font.
            get { return this.MultiVideoControl.Font; }
        }
        [DefaultValue(typeof(Padding), "5,5,5,5")]
        public Padding ItemPadding
        {
            get { return this._itemPadding; }
            set
            {
                // Padding is a struct, so != compares all four sides, and changing only one side
                // still triggers OnChanged.
                if (this._itemPadding != value)
                {
                    this._itemPadding = value;
                    this.OnChanged();
                }
            }
        }
        public MultiVideoControl MultiVideoControl
        {
            // Casts the host stored by the base class. The constructor only accepts a
            // MultiVideoControl.
            get { return (MultiVideoControl)this.HostControl; }
        }
        [DefaultValue(10)]
        public int PaddingBeetwenTextAndPanel
        {
            get { return this._paddingBeetwenTextAndPanel; }
            set
            {
                if (this._paddingBeetwenTextAndPanel != value)
                {
                    this._paddingBeetwenTextAndPanel = value;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int PanelAddX
        {
            // Horizontal extra space around a panel. It is twice the larger of the two border
            // widths, so the same room is reserved whether or not the item is selected. To that it
            // adds the shadow width once and the left and right padding. With the defaults,
            // SelectedBorderWidth 2 beats BorderWidth 1, giving 2*2 + 5 + 5 + 5 = 19.
            get
            {
                int res = 0;

                // Equal widths fall to the else branch, which gives the same result.
                if (this.BorderWidth > this.SelectedBorderWidth)
                {
                    res += this.BorderWidth * 2;
                }
                else
                {
                    res += this.SelectedBorderWidth * 2;
                }
                //Добавляем ширину тени (справа и внизу тень рисуется)
                res += this.ShadowWidth;
                //Добавляем внутренние отступы
                res += this.ItemPadding.Left + this.ItemPadding.Right;
                return res;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int PanelAddY
        {
            // Vertical counterpart of PanelAddX. The text height and the text-to-panel gap are
            // added only here, not in PanelAddX. With the defaults and a font whose Height is 13:
            // 4 + 5 + 5 + 5 + 13 + 10 = 42.
            get
            {
                int res = 0;

                if (this.BorderWidth > this.SelectedBorderWidth)
                {
                    res += this.BorderWidth * 2;
                }
                else
                {
                    res += this.SelectedBorderWidth * 2;
                }
                //Добавляем ширину тени (справа и внизу тень рисуется)
                res += this.ShadowWidth;

                //Добавляем внутренние отступы
                res += this.ItemPadding.Top + this.ItemPadding.Bottom;
                //добавляем высоту текста
                res += this.TextHeight;
                //Добавляем отступ между текстом и панелью
                res += this.PaddingBeetwenTextAndPanel;
                return res;
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal double PanelRetio
        {
            // Internal and hidden from the designer, so it is neither shown in the property grid
            // nor serialized. The setter still calls OnChanged.
            get { return this._panelRatio; }
            set
            {
                if (this._panelRatio != value)
                {
                    this._panelRatio = value;
                    this.OnChanged();
                }
            }
        }
        [DefaultValue(typeof(Color), "Blue")]
        public Color SelectedBorderColor
        {
            get { return this._selectedBorderColor; }
            set
            {
                if (this._selectedBorderColor != value)
                {
                    this._selectedBorderColor = value;
                    this._selectedBorderPen = null;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Pen SelectedBorderPen
        {
            // The same lazy, inset pen as BorderPen, built from the selected color and width. With
            // the defaults, this is the wider of the two widths that PanelAddX and PanelAddY
            // reserve room for.
            get
            {
                if (this._selectedBorderPen == null)
                {
                    this._selectedBorderPen = new Pen(this._selectedBorderColor, this._selectedBorderWidth);
                    this._selectedBorderPen.Alignment = PenAlignment.Inset;
                }
                return this._selectedBorderPen;
            }
        }
        /// <summary>
        /// The setter clears _selectedBorderPen so the next SelectedBorderPen read picks up the new
        /// width, then raises OnChanged.
        /// </summary>
        [DefaultValue(2)]
        public int SelectedBorderWidth
        {
            get { return this._selectedBorderWidth; }
            set
            {
                if (this._selectedBorderWidth != value)
                {
                    this._selectedBorderWidth = value;
                    this._selectedBorderPen = null;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Brush SelectedTextBrush
        {
            // A SolidBrush in SelectedTextColor, built on first read and cached until that color
            // changes.
            get
            {
                if (this._selectedTextBrush == null)
                {
                    this._selectedTextBrush = new SolidBrush(this._selectedTextColor);
                }
                return this._selectedTextBrush;
            }
        }
        [DefaultValue(typeof(Color), "Blue")]
        public Color SelectedTextColor
        {
            get { return this._selectedTextColor; }
            set
            {
                if (this._selectedTextColor != value)
                {
                    this._selectedTextColor = value;
                    this._selectedTextBrush = null;
                    this.OnChanged();
                }
            }
        }
        [DefaultValue(false)]
        public bool SelectedTextShadow
        {
            get { return this._selectedTextShadow; }
            // Only a flag. No brush is cleared because SelectedTextShadowBrush depends on the
            // shadow color, not on this switch.
            set
            {
                if (this._selectedTextShadow != value)
                {
                    this._selectedTextShadow = value;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Brush SelectedTextShadowBrush
        {
            get
            {
                if (this._selectedTextShadowBrush == null)
                {
                    this._selectedTextShadowBrush = new SolidBrush(this._selectedTextShadowColor);
                }
                return this._selectedTextShadowBrush;
            }
        }
        [DefaultValue(typeof(Color), "64,64,64")]
        public Color SelectedTextShadowColor
        {
            get { return this._selectedTextShadowColor; }
            set
            {
                if (this._selectedTextShadowColor != value)
                {
                    this._selectedTextShadowColor = value;
                    this._selectedTextShadowBrush = null;
                    this.OnChanged();
                }
            }
        }
        /// <summary>
        /// Set to 5 by the constructor and has no setter, so the shadow allowance in PanelAddX and
        /// PanelAddY can only change there.
        /// </summary>
        internal int ShadowWidth
        {
            get { return this._shadowWidth; }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Brush TextBrush
        {
            // The same lazy SolidBrush pattern as the selected text brush, built from TextColor.
            get
            {
                if (this._textBrush == null)
                {
                    this._textBrush = new SolidBrush(this._textColor);
                }
                return this._textBrush;
            }
        }
        [DefaultValue(typeof(Color), "Black")]
        public Color TextColor
        {
            get { return this._textColor; }
            set
            {
                if (this._textColor != value)
                {
                    this._textColor = value;
                    this._textBrush = null;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int TextHeight
        {
            // Font.Height is the font's line spacing in pixels, so PanelAddY grows with the
            // control's font size.
            get { return this.Font.Height; }
        }
        [DefaultValue(false)]
        public bool TextShadow
        {
            get { return this._textShadow; }
            set
            {
                if (this._textShadow != value)
                {
                    this._textShadow = value;
                    this.OnChanged();
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Brush TextShadowBrush
        {
            // Built from TextShadowColor on first read and cached until that color changes.
            get
            {
                if (this._textShadowBrush == null)
                {
                    this._textShadowBrush = new SolidBrush(this._textShadowColor);
                }
                return this._textShadowBrush;
            }
        }
        [DefaultValue(typeof(Color), "32,32,32")]
        public Color TextShadowColor
        {
            get { return this._textShadowColor; }
            set
            {
                if (this._textShadowColor != value)
                {
                    this._textShadowColor = value;
                    this._textShadowBrush = null;
                    this.OnChanged();
                }
            }
        }
        #endregion
        #region - Methods -
        /// <summary>
        /// Skips the rectangle recalculation while the control is not yet created or is hidden.
        /// Settings applied during construction or designer loading therefore only store their
        /// values.
        /// </summary>
        private void OnChanged()
        {
            if (this.MultiVideoControl.Created && this.MultiVideoControl.Visible)
            {
                this.MultiVideoControl.ReinitializeRectangles();
            }
        }
        #endregion
    }
}
