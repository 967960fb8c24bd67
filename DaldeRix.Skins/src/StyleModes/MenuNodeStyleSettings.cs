/*
 * Stores the look of one menu entry, such as arrows, background gradient, checkbox, digit column,
 * separator, shadow and text layout, and resolves each value on read. Each setting is held three
 * ways: an optional stored value, a built-in fallback set in the constructor, and a public
 * property whose getter picks the stored value when set and the fallback otherwise. Setters store
 * the value and redraw the control reached through the owner, which is passed to the base
 * constructor. Private Reset and ShouldSerialize methods clear a value and report whether it was
 * set, and ShouldSerializeThis combines those reports so the owner can skip saving an untouched
 * block.
 */
using DaldeRix.Skins.Menu;
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins.StyleModes
{
	/// <summary>
	/// Holds the look of one menu entry. A null nullable field, Color.Empty, a null reference or
	/// Padding.Empty all mean "unset": the getter then returns the default, and the designer does
	/// not save the value.
	/// </summary>
	public class MenuNodeStyleSettings : StyleSettings
	{
		/// <summary>
		/// Back-reference to the menu-level settings that created this instance. It is assigned
		/// once in the constructor and only read through Owner; the host control used for redraws
		/// and for the Font and ForeColor fallbacks comes from owner.HostControl via the base
		/// constructor.
		/// </summary>
		private MenuStyleSettings _owner;

		/// <summary>
		/// Each field here backs one public property, one Reset method that puts it back to its
		/// unset marker, and one ShouldSerialize method that tests for that marker. Most also have
		/// a matching _default field below. Adding a setting means adding all of these and a line
		/// in ShouldSerializeThis, or it is neither resettable nor saved.
		/// </summary>
		private bool? _arrows;
		private Color _arrowsColor;
		private int? _arrowsHeight;
		private int? _arrowsOffsetX;
		private int? _arrowsWidth;
		private float? _backAngle;
		private Color _backColor1;
		private Color _backColor2;
		private int? _centerPaddingLeft;
		private int? _centerPaddingRight;
		private float? _checkboxAngle;
		private Color _checkboxBorderColor;
		private Color _checkboxColor1;
		private Color _checkboxColor2;
		/// <summary>
		/// Unlike the other settings, CheckboxImage has no _default field, so its unset state and
		/// its returned value are both null.
		/// </summary>
		private Image _checkboxImage;
		private int? _checkboxWidth;
		private Color _digitColor;
		private Font _digitFont;
		private int? _digitWidth;
		private MenuElementsOrder? _elementOrder;
		private Font _font;
		private Color _foreColor;
		private int? _height;
		private ContentAlignment? _imageAlign;
		private Padding _padding;
		private Color _separatorColor1;
		private Color _separatorColor2;
		private int? _separatorHeight;
		private bool? _shadow;
		private Color _shadowColor;
		private ContentAlignment? _textAlign;
		private TextImageRelation? _textImageRelation;

		/// <summary>
		/// These non-nullable fields hold the fallbacks that getters return for unset values. They
		/// have no unset marker of their own; only the constructor and the internal Default*
		/// setters write them.
		/// </summary>
		private bool _defaultArrows;
		private Color _defaultArrowsColor;
		private int _defaultArrowsHeight;
		private int _defaultArrowsOffsetX;
		private int _defaultArrowsWidth;
		private float _defaultBackAngle;
		private Color _defaultBackColor1;
		private Color _defaultBackColor2;
		private int _defaultCenterPaddingLeft;
		private int _defaultCenterPaddingRight;
		private float _defaultCheckboxAngle;
		private Color _defaultCheckboxBorderColor;
		private Color _defaultCheckboxColor1;
		private Color _defaultCheckboxColor2;
		private int _defaultCheckboxWidth;
		private Color _defaultDigitColor;
		private Font _defaultDigitFont;
		private int _defaultDigitWidth;
		private MenuElementsOrder _defaultElementOrder;
		private Font _defaultFont;
		private Color _defaultForeColor;
		private int _defaultHeight;
		private ContentAlignment _defaultImageAlign;
		private Padding _defaultPadding;
		private Color _defaultSeparatorColor1;
		private Color _defaultSeparatorColor2;
		private int _defaultSeparatorHeight;
		private bool _defaultShadow;
		private Color _defaultShadowColor;
		private ContentAlignment _defaultTextAlign;
		private TextImageRelation _defaultTextImageRelation;

		/// <summary>
		/// Internal, so only code in this assembly can create an instance, and it does so with the
		/// owning menu settings that also supply the host control.
		/// </summary>
		internal MenuNodeStyleSettings(MenuStyleSettings owner)
			: base(owner.HostControl)
		{
			// The base constructor has already read owner.HostControl by the time this check runs,
			// so a null owner surfaces from that call rather than from this throw.
			if (owner == null)
				throw new ArgumentNullException("owner");

			_owner = owner;

			// These built-in defaults apply whenever a value is unset. The internal Default*
			// setters can replace them, which changes every unset value without marking anything
			// for saving.
			_defaultArrows = true;
			// Colours here are named colours; a named default and an ARGB colour with the same
			// channels compare as different Color values, which matters only if code compares a
			// returned colour by equality.
			_defaultArrowsColor = Color.White;
			_defaultArrowsHeight = 10;
			_defaultArrowsOffsetX = 50;
			_defaultArrowsWidth = 20;
			_defaultBackAngle = 90;
			_defaultBackColor1 = Color.Transparent;
			_defaultBackColor2 = Color.Transparent;
			_defaultCheckboxWidth = 30;
			_defaultCheckboxAngle = 120;
			_defaultCheckboxBorderColor = Color.Black;
			_defaultCheckboxColor1 = Color.WhiteSmoke;
			_defaultCheckboxColor2 = Color.DarkGray;
			// Leaving DigitColor, DigitFont, Font and ForeColor without a built-in default makes
			// their getters fall through to the next level in the chain instead.
			_defaultDigitColor = Color.Empty;
			_defaultDigitFont = null;
			_defaultDigitWidth = 20;
			// ElementOrder falls back to this value until assigned, so the digit, text and
			// checkbox are laid out in this order by default.
			_defaultElementOrder = MenuElementsOrder.DigitTextCheckbox;
			_defaultFont = null;
			_defaultForeColor = Color.Empty;
			_defaultHeight = 40;
			_defaultImageAlign = ContentAlignment.MiddleCenter;
			// new Padding(5) sets all four sides to 5. It is not Padding.Empty, so the Padding
			// getter returns left, top, right and bottom of 5 while nothing is assigned.
			_defaultPadding = new Padding(5);
			_defaultSeparatorColor1 = Color.DarkGray;
			_defaultSeparatorColor2 = Color.WhiteSmoke;
			_defaultSeparatorHeight = 25;
			_defaultShadow = true;
			// This is half-transparent grey: alpha 128 and each channel 128.
			_defaultShadowColor = Color.FromArgb(128, 128, 128, 128);
			_defaultTextAlign = ContentAlignment.MiddleCenter;
			_defaultTextImageRelation = TextImageRelation.ImageBeforeText;

			// Every value starts unset, so each getter returns its default and nothing is saved
			// until a value is assigned.
			this.ResetArrows();
			this.ResetArrowsColor();
			this.ResetArrowsHeight();
			this.ResetArrowsOffsetX();
			this.ResetArrowsWidth();
			this.ResetBackAngle();
			this.ResetBackColor1();
			this.ResetBackColor2();
			this.ResetCheckboxAngle();
			this.ResetCheckboxBorderColor();
			this.ResetCheckboxColor1();
			this.ResetCheckboxColor2();
			this.ResetCheckboxImage();
			this.ResetCheckboxWidth();
			this.ResetDigitColor();
			this.ResetDigitFont();
			this.ResetDigitWidth();
			this.ResetElementOrder();
			this.ResetFont();
			this.ResetForeColor();
			this.ResetHeight();
			this.ResetImageAlign();
			this.ResetPadding();
			this.ResetSeparatorColor1();
			this.ResetSeparatorColor2();
			this.ResetSeparatorHeight();
			this.ResetShadow();
			this.ResetShadowColor();
			this.ResetTextAlign();
			this.ResetTextImageRelation();
		}

		/// <summary>
		/// Each public property below follows one pattern. The getter returns the stored value, or
		/// the default when it is unset. The setter stores the value and redraws the host control
		/// when the value changes.
		/// </summary>
		public bool Arrows
		{
			get
			{
				// HasValue is false both after construction and after ResetArrows, so both states
				// read the same default.
				if (!_arrows.HasValue)
					return this.DefaultArrows;

				return _arrows.Value;
			}
			set
			{
				// Comparing the nullable field with the value means the first assignment always
				// counts as a change, even if it equals the default. It stores the value, which
				// will then be saved. The host control is redrawn only when the stored value
				// actually changes.
				if (_arrows != value)
				{
					// Assigning the value stores it, so ShouldSerializeArrows becomes true from
					// here on, even when the value equals DefaultArrows.
					_arrows = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color ArrowsColor
		{
			get
			{
				// Color.Empty is the "unset" marker for every colour here. Assigning Color.Empty
				// clears the value back to the default, and the value is then no longer saved.
				// Color.Transparent is a real value and is kept.
				if (_arrowsColor == Color.Empty)
					return this.DefaultArrowsColor;

				return _arrowsColor;
			}
			set
			{
				// Color equality covers more than the ARGB channels: Color.Red and
				// Color.FromArgb(255, 0, 0) are different values here, so replacing one with the
				// other stores the new value and redraws even though the pixels match.
				if (_arrowsColor != value)
				{
					_arrowsColor = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int ArrowsHeight
		{
			get
			{
				// Example: right after construction, _arrowsHeight is null, so this returns
				// DefaultArrowsHeight, 10. Assigning 12 makes it return 12 until ResetArrowsHeight
				// sets the field back to null.
				if (!_arrowsHeight.HasValue)
					return this.DefaultArrowsHeight;

				return _arrowsHeight.Value;
			}
			set
			{
				// The int? field is compared with the int value through lifted equality, so null
				// against 10 counts as a change. Assigning 10 to an unset height therefore stores
				// it and makes it saved, although the getter returned 10 before as well.
				if (_arrowsHeight != value)
				{
					_arrowsHeight = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int ArrowsOffsetX
		{
			get
			{
				// Returns DefaultArrowsOffsetX, 50 by default, until a value is assigned.
				if (!_arrowsOffsetX.HasValue)
					return this.DefaultArrowsOffsetX;

				return _arrowsOffsetX.Value;
			}
			set
			{
				if (_arrowsOffsetX != value)
				{
					_arrowsOffsetX = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int ArrowsWidth
		{
			get
			{
				// Returns DefaultArrowsWidth, 20 by default, until a value is assigned.
				if (!_arrowsWidth.HasValue)
					return this.DefaultArrowsWidth;

				return _arrowsWidth.Value;
			}
			set
			{
				if (_arrowsWidth != value)
				{
					_arrowsWidth = value;
					this.InvalidateHostControl();
				}
			}
		}

		public float BackAngle
		{
			get
			{
				if (!_backAngle.HasValue)
					return this.DefaultBackAngle;

				return _backAngle.Value;
			}
			set
			{
				// With floats, a stored NaN never equals an incoming NaN, so assigning float.NaN
				// again counts as a change each time and redraws every time.
				if (_backAngle != value)
				{
					_backAngle = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color BackColor1
		{
			get
			{
				// DefaultBackColor1 is Color.Transparent, which is not Color.Empty, so this getter
				// returns Transparent rather than Empty while unset. It returns Empty only if
				// DefaultBackColor1 itself is set to Color.Empty.
				if (_backColor1 == Color.Empty)
					return this.DefaultBackColor1;

				return _backColor1;
			}
			set
			{
				if (_backColor1 != value)
				{
					_backColor1 = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color BackColor2
		{
			get
			{
				// Same rule as BackColor1: with both colours unset, both read as
				// Color.Transparent.
				if (_backColor2 == Color.Empty)
					return this.DefaultBackColor2;

				return _backColor2;
			}
			set
			{
				if (_backColor2 != value)
				{
					_backColor2 = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int CenterPaddingLeft
		{
			get
			{
				// HasValue is false until the setter runs, so the getter returns
				// DefaultCenterPaddingLeft until then.
				if (!_centerPaddingLeft.HasValue)
					return this.DefaultCenterPaddingLeft;

				return _centerPaddingLeft.Value;
			}
			set
			{
				if (_centerPaddingLeft != value)
				{
					_centerPaddingLeft = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int CenterPaddingRight
		{
			get
			{
				if (!_centerPaddingRight.HasValue)
					return this.DefaultCenterPaddingRight;

				return _centerPaddingRight.Value;
			}
			set
			{
				if (_centerPaddingRight != value)
				{
					_centerPaddingRight = value;
					this.InvalidateHostControl();
				}
			}
		}

		public float CheckboxAngle
		{
			get
			{
				// Returns DefaultCheckboxAngle, 120 by default, until a value is assigned.
				if (!_checkboxAngle.HasValue)
					return this.DefaultCheckboxAngle;

				return _checkboxAngle.Value;
			}
			set
			{
				if (_checkboxAngle != value)
				{
					_checkboxAngle = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color CheckboxBorderColor
		{
			get
			{
				// Returns DefaultCheckboxBorderColor, Color.Black by default, while the stored
				// colour is Color.Empty.
				if (_checkboxBorderColor == Color.Empty)
					return this.DefaultCheckboxBorderColor;

				return _checkboxBorderColor;
			}
			set
			{
				if (_checkboxBorderColor != value)
				{
					_checkboxBorderColor = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color CheckboxColor1
		{
			get
			{
				if (_checkboxColor1 == Color.Empty)
					return this.DefaultCheckboxColor1;

				return _checkboxColor1;
			}
			set
			{
				if (_checkboxColor1 != value)
				{
					_checkboxColor1 = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color CheckboxColor2
		{
			get
			{
				if (_checkboxColor2 == Color.Empty)
					return this.DefaultCheckboxColor2;

				return _checkboxColor2;
			}
			set
			{
				if (_checkboxColor2 != value)
				{
					_checkboxColor2 = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Image CheckboxImage
		{
			get
			{
				// CheckboxImage has no default: a null value stays null and is returned as such.
				return _checkboxImage;
			}
			set
			{
				// Image is a class compared by reference here, so a different Image object with
				// identical pixels still counts as a change. The caller's object itself is stored,
				// not a copy.
				if (_checkboxImage != value)
				{
					_checkboxImage = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int CheckboxWidth
		{
			get
			{
				// Returns DefaultCheckboxWidth, 30 by default, until a value is assigned.
				if (!_checkboxWidth.HasValue)
					return this.DefaultCheckboxWidth;

				return _checkboxWidth.Value;
			}
			set
			{
				if (_checkboxWidth != value)
				{
					_checkboxWidth = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color DigitColor
		{
			get
			{
				// Three-step fallback. The stored colour comes first, then DefaultDigitColor, then
				// this instance's ForeColor, which has its own chain. Example: with nothing set
				// and DefaultDigitColor left as Color.Empty, DigitColor reads ForeColor, which
				// reads HostControl.ForeColor, so digits take the control's text colour.
				if (_digitColor == Color.Empty)
					return (this.DefaultDigitColor == Color.Empty) ? this.ForeColor : this.DefaultDigitColor;

				return _digitColor;
			}
			set
			{
				if (_digitColor != value)
				{
					_digitColor = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Font DigitFont
		{
			get
			{
				// Same chain for fonts: the stored font, then DefaultDigitFont, then this
				// instance's Font property, which ends at HostControl.Font. With nothing set,
				// digits use the same font as the entry text.
				if (_digitFont == null)
					return (this.DefaultDigitFont == null) ? this.Font : this.DefaultDigitFont;

				return _digitFont;
			}
			set
			{
				if (_digitFont != value)
				{
					_digitFont = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int DigitWidth
		{
			get
			{
				// Returns DefaultDigitWidth, 20 by default, until a value is assigned.
				if (!_digitWidth.HasValue)
					return this.DefaultDigitWidth;

				return _digitWidth.Value;
			}
			set
			{
				if (_digitWidth != value)
				{
					_digitWidth = value;
					this.InvalidateHostControl();
				}
			}
		}

		public MenuElementsOrder ElementOrder
		{
			get
			{
				// Returns DefaultElementOrder, DigitTextCheckbox by default, until a value is
				// assigned.
				if (!_elementOrder.HasValue)
					return this.DefaultElementOrder;

				return _elementOrder.Value;
			}
			set
			{
				if (_elementOrder != value)
				{
					_elementOrder = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Font Font
		{
			get
			{
				// When both the stored font and DefaultFont are null, the host control's current
				// Font is read on each call. An unset value therefore follows later changes to
				// that control's font instead of keeping the font that applied when this instance
				// was built.
				if (_font == null)
					return (this.DefaultFont == null) ? this.HostControl.Font : this.DefaultFont;

				return _font;
			}
			set
			{
				// Fonts are compared by reference here, so assigning a new Font with the same
				// family and size still stores it and redraws.
				if (_font != value)
				{
					_font = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color ForeColor
		{
			get
			{
				// Same pattern as Font: with no stored colour and DefaultForeColor left as
				// Color.Empty, the host control's ForeColor is read on each call.
				if (_foreColor == Color.Empty)
					return (this.DefaultForeColor == Color.Empty) ? this.HostControl.ForeColor : this.DefaultForeColor;

				return _foreColor;
			}
			set
			{
				if (_foreColor != value)
				{
					_foreColor = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int Height
		{
			get
			{
				// Returns DefaultHeight, 40 by default, until a value is assigned.
				if (!_height.HasValue)
					return this.DefaultHeight;

				return _height.Value;
			}
			set
			{
				if (_height != value)
				{
					_height = value;
				}
			}
		}

		public ContentAlignment ImageAlign
		{
			get
			{
				// Returns DefaultImageAlign, MiddleCenter by default, until a value is assigned.
				if (!_imageAlign.HasValue)
					return this.DefaultImageAlign;

				return _imageAlign.Value;
			}
			set
			{
				if (_imageAlign != value)
				{
					_imageAlign = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Padding Padding
		{
			get
			{
				// Padding.Empty is the "unset" marker. Assigning a padding of all zeros is
				// therefore the same as clearing it, and the getter returns DefaultPadding, which
				// is 5 on every side, rather than zero.
				if (_padding == Padding.Empty)
					return this.DefaultPadding;

				return _padding;
			}
			set
			{
				// Padding equality compares all four sides. new Padding(0, 0, 0, 1) is therefore
				// not Padding.Empty, so it is stored and saved as a real value.
				if (_padding != value)
				{
					_padding = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color SeparatorColor1
		{
			get
			{
				// Returns DefaultSeparatorColor1, DarkGray by default, while the stored colour is
				// Color.Empty; SeparatorColor2 falls back to WhiteSmoke the same way.
				if (_separatorColor1 == Color.Empty)
					return this.DefaultSeparatorColor1;

				return _separatorColor1;
			}
			set
			{
				if (_separatorColor1 != value)
				{
					_separatorColor1 = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color SeparatorColor2
		{
			get
			{
				if (_separatorColor2 == Color.Empty)
					return this.DefaultSeparatorColor2;

				return _separatorColor2;
			}
			set
			{
				if (_separatorColor2 != value)
				{
					_separatorColor2 = value;
					this.InvalidateHostControl();
				}
			}
		}

		public int SeparatorHeight
		{
			get
			{
				// Returns DefaultSeparatorHeight, 25 by default, until a value is assigned.
				if (!_separatorHeight.HasValue)
					return this.DefaultSeparatorHeight;

				return _separatorHeight.Value;
			}
			set
			{
				if (_separatorHeight != value)
				{
					_separatorHeight = value;
					this.InvalidateHostControl();
				}
			}
		}

		public bool Shadow
		{
			get
			{
				// Returns DefaultShadow, true by default, so a shadow is on unless false is
				// assigned or DefaultShadow is changed.
				if (!_shadow.HasValue)
					return this.DefaultShadow;

				return _shadow.Value;
			}
			set
			{
				if (_shadow != value)
				{
					_shadow = value;
					this.InvalidateHostControl();
				}
			}
		}

		public Color ShadowColor
		{
			get
			{
				// Color.Empty unsets. Assigning a fully transparent ARGB colour such as
				// Color.FromArgb(0, 0, 0, 0) does not unset, because it is not equal to
				// Color.Empty, so it is stored and saved.
				if (_shadowColor == Color.Empty)
					return this.DefaultShadowColor;

				return _shadowColor;
			}
			set
			{
				if (_shadowColor != value)
				{
					_shadowColor = value;
					this.InvalidateHostControl();
				}
			}
		}

		public ContentAlignment TextAlign
		{
			get
			{
				// Returns DefaultTextAlign, MiddleCenter by default, until a value is assigned.
				if (!_textAlign.HasValue)
					return this.DefaultTextAlign;

				return _textAlign.Value;
			}
			set
			{
				if (_textAlign != value)
				{
					_textAlign = value;
					this.InvalidateHostControl();
				}
			}
		}

		public TextImageRelation TextImageRelation
		{
			get
			{
				// Returns DefaultTextImageRelation, ImageBeforeText by default, until a value is
				// assigned.
				if (!_textImageRelation.HasValue)
					return this.DefaultTextImageRelation;

				return _textImageRelation.Value;
			}
			set
			{
				if (_textImageRelation != value)
				{
					_textImageRelation = value;
					this.InvalidateHostControl();
				}
			}
		}

		/// <summary>
		/// The Default* properties are internal so that owning style code can tune the fallbacks.
		/// They do not redraw the host control, so a change shows on the next repaint.
		/// </summary>
		internal bool DefaultArrows
		{
			get
			{
				return _defaultArrows;
			}
			set
			{
				// Changing a default changes what every unset property reads, but it does not
				// change ShouldSerializeArrows, because only the nullable field decides what is
				// saved.
				_defaultArrows = value;
			}
		}
		internal Color DefaultArrowsColor
		{
			get
			{
				return _defaultArrowsColor;
			}
			set
			{
				_defaultArrowsColor = value;
			}
		}
		internal int DefaultArrowsHeight
		{
			get
			{
				return _defaultArrowsHeight;
			}
			set
			{
				_defaultArrowsHeight = value;
			}
		}
		internal int DefaultArrowsOffsetX
		{
			get
			{
				return _defaultArrowsOffsetX;
			}
			set
			{
				_defaultArrowsOffsetX = value;
			}
		}
		internal int DefaultArrowsWidth
		{
			get
			{
				return _defaultArrowsWidth;
			}
			set
			{
				_defaultArrowsWidth = value;
			}
		}
		internal float DefaultBackAngle
		{
			get
			{
				return _defaultBackAngle;
			}
			set
			{
				_defaultBackAngle = value;
			}
		}
		internal Color DefaultBackColor1
		{
			get
			{
				return _defaultBackColor1;
			}
			set
			{
				_defaultBackColor1 = value;
			}
		}
		internal Color DefaultBackColor2
		{
			get
			{
				return _defaultBackColor2;
			}
			set
			{
				_defaultBackColor2 = value;
			}
		}
		internal int DefaultCenterPaddingLeft
		{
			get
			{
				return _defaultCenterPaddingLeft;
			}
			set
			{
				_defaultCenterPaddingLeft = value;
			}
		}
		internal int DefaultCenterPaddingRight
		{
			get
			{
				return _defaultCenterPaddingRight;
			}
			set
			{
				_defaultCenterPaddingRight = value;
			}
		}
		internal float DefaultCheckboxAngle
		{
			get
			{
				return _defaultCheckboxAngle;
			}
			set
			{
				_defaultCheckboxAngle = value;
			}
		}
		internal Color DefaultCheckboxBorderColor
		{
			get
			{
				return _defaultCheckboxBorderColor;
			}
			set
			{
				_defaultCheckboxBorderColor = value;
			}
		}
		internal Color DefaultCheckboxColor1
		{
			get
			{
				return _defaultCheckboxColor1;
			}
			set
			{
				_defaultCheckboxColor1 = value;
			}
		}
		internal Color DefaultCheckboxColor2
		{
			get
			{
				return _defaultCheckboxColor2;
			}
			set
			{
				_defaultCheckboxColor2 = value;
			}
		}
		internal int DefaultCheckboxWidth
		{
			get
			{
				return _defaultCheckboxWidth;
			}
			set
			{
				_defaultCheckboxWidth = value;
			}
		}
		/// <summary>
		/// Leaving this as Color.Empty is what sends DigitColor through to ForeColor. Setting any
		/// other colour stops that fallback, and digits stop following the text colour.
		/// </summary>
		internal Color DefaultDigitColor
		{
			get
			{
				return _defaultDigitColor;
			}
			set
			{
				_defaultDigitColor = value;
			}
		}
		/// <summary>
		/// A null value here makes DigitFont fall back to Font. A non-null value replaces that
		/// fallback for unset digit fonts.
		/// </summary>
		internal Font DefaultDigitFont
		{
			get
			{
				return _defaultDigitFont;
			}
			set
			{
				_defaultDigitFont = value;
			}
		}
		internal int DefaultDigitWidth
		{
			get
			{
				return _defaultDigitWidth;
			}
			set
			{
				_defaultDigitWidth = value;
			}
		}
		internal MenuElementsOrder DefaultElementOrder
		{
			get
			{
				return _defaultElementOrder;
			}
			set
			{
				_defaultElementOrder = value;
			}
		}
		/// <summary>
		/// A null value here is what makes Font fall back to HostControl.Font.
		/// </summary>
		internal Font DefaultFont
		{
			get
			{
				return _defaultFont;
			}
			set
			{
				_defaultFont = value;
			}
		}
		/// <summary>
		/// Color.Empty here is what makes ForeColor fall back to HostControl.ForeColor.
		/// </summary>
		internal Color DefaultForeColor
		{
			get
			{
				return _defaultForeColor;
			}
			set
			{
				_defaultForeColor = value;
			}
		}
		internal int DefaultHeight
		{
			get
			{
				return _defaultHeight;
			}
			set
			{
				_defaultHeight = value;
			}
		}
		internal ContentAlignment DefaultImageAlign
		{
			get
			{
				return _defaultImageAlign;
			}
			set
			{
				_defaultImageAlign = value;
			}
		}
		/// <summary>
		/// If this is set to Padding.Empty, an unset Padding reads as all zeros, because the getter
		/// returns this default without checking it.
		/// </summary>
		internal Padding DefaultPadding
		{
			get
			{
				return _defaultPadding;
			}
			set
			{
				_defaultPadding = value;
			}
		}
		internal Color DefaultSeparatorColor1
		{
			get
			{
				return _defaultSeparatorColor1;
			}
			set
			{
				_defaultSeparatorColor1 = value;
			}
		}
		internal Color DefaultSeparatorColor2
		{
			get
			{
				return _defaultSeparatorColor2;
			}
			set
			{
				_defaultSeparatorColor2 = value;
			}
		}
		internal int DefaultSeparatorHeight
		{
			get
			{
				return _defaultSeparatorHeight;
			}
			set
			{
				_defaultSeparatorHeight = value;
			}
		}
		internal bool DefaultShadow
		{
			get
			{
				return _defaultShadow;
			}
			set
			{
				_defaultShadow = value;
			}
		}
		internal Color DefaultShadowColor
		{
			get
			{
				return _defaultShadowColor;
			}
			set
			{
				_defaultShadowColor = value;
			}
		}
		internal ContentAlignment DefaultTextAlign
		{
			get
			{
				return _defaultTextAlign;
			}
			set
			{
				_defaultTextAlign = value;
			}
		}
		internal TextImageRelation DefaultTextImageRelation
		{
			get
			{
				return _defaultTextImageRelation;
			}
			set
			{
				_defaultTextImageRelation = value;
			}
		}

		/// <summary>
		/// Owner is hidden from the property grid and from designer code generation. It is a
		/// back-reference set once in the constructor and has no setter.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuStyleSettings Owner
		{
			// Returns the reference given to the constructor, so reading Owner never yields null.
			get
			{
				return _owner;
			}
		}

		/// <summary>
		/// The Reset* and ShouldSerialize* pairs are private but follow the naming pattern the
		/// Windows Forms designer finds by reflection. They give the property grid its "Reset"
		/// command and decide what goes into generated code. Renaming a property without renaming
		/// its pair silently breaks both.
		/// </summary>
		private void ResetArrows()
		{
			// Clearing the field makes the getter return DefaultArrows and ShouldSerializeArrows
			// return false. No redraw is requested here, unlike the setter.
			_arrows = null;
		}

		private void ResetArrowsColor()
		{
			_arrowsColor = Color.Empty;
		}

		private void ResetArrowsHeight()
		{
			_arrowsHeight = null;
		}

		private void ResetArrowsOffsetX()
		{
			_arrowsOffsetX = null;
		}

		private void ResetArrowsWidth()
		{
			_arrowsWidth = null;
		}

		private void ResetBackAngle()
		{
			_backAngle = null;
		}

		private void ResetBackColor1()
		{
			_backColor1 = Color.Empty;
		}

		private void ResetBackColor2()
		{
			_backColor2 = Color.Empty;
		}

		/// <summary>
		/// This clears CenterPaddingLeft back to DefaultCenterPaddingLeft, the same way the other
		/// nullable settings are cleared.
		/// </summary>
		private void ResetCenterPaddingLeft()
		{
			_centerPaddingLeft = null;
		}

		private void ResetCenterPaddingRight()
		{
			_centerPaddingRight = null;
		}

		private void ResetCheckboxAngle()
		{
			_checkboxAngle = null;
		}

		private void ResetCheckboxBorderColor()
		{
			_checkboxBorderColor = Color.Empty;
		}

		private void ResetCheckboxColor1()
		{
			_checkboxColor1 = Color.Empty;
		}

		private void ResetCheckboxColor2()
		{
			_checkboxColor2 = Color.Empty;
		}

		private void ResetCheckboxImage()
		{
			// Dropping the reference does not dispose the image. The object stays with whoever
			// created it.
			_checkboxImage = null;
		}

		private void ResetCheckboxWidth()
		{
			_checkboxWidth = null;
		}

		private void ResetDigitColor()
		{
			_digitColor = Color.Empty;
		}

		private void ResetDigitFont()
		{
			_digitFont = null;
		}

		private void ResetDigitWidth()
		{
			_digitWidth = null;
		}

		private void ResetElementOrder()
		{
			_elementOrder = null;
		}

		private void ResetFont()
		{
			_font = null;
		}

		private void ResetForeColor()
		{
			// Clearing this also changes DigitColor when DigitColor and DefaultDigitColor are both
			// unset, because DigitColor then reads ForeColor.
			_foreColor = Color.Empty;
		}

		private void ResetHeight()
		{
			_height = null;
		}

		private void ResetImageAlign()
		{
			_imageAlign = null;
		}

		/// <summary>
		/// Padding.Empty is the unset marker here, matching the getter and ShouldSerializePadding.
		/// </summary>
		private void ResetPadding()
		{
			_padding = Padding.Empty;
		}

		private void ResetSeparatorColor1()
		{
			_separatorColor1 = Color.Empty;
		}

		private void ResetSeparatorColor2()
		{
			_separatorColor2 = Color.Empty;
		}

		private void ResetSeparatorHeight()
		{
			_separatorHeight = null;
		}

		private void ResetShadow()
		{
			_shadow = null;
		}

		private void ResetShadowColor()
		{
			_shadowColor = Color.Empty;
		}

		private void ResetTextAlign()
		{
			_textAlign = null;
		}

		private void ResetTextImageRelation()
		{
			_textImageRelation = null;
		}

		/// <summary>
		/// A value is saved only when it has been explicitly assigned. Assigning a value equal to
		/// the default still counts as set, so it is saved.
		/// </summary>
		private bool ShouldSerializeArrows()
		{
			// Reports the nullable field, not the resolved value. In the property grid, an unset
			// value reads as its default and is not flagged as changed.
			return _arrows.HasValue;
		}

		private bool ShouldSerializeArrowsColor()
		{
			return (_arrowsColor != Color.Empty);
		}

		private bool ShouldSerializeArrowsHeight()
		{
			return _arrowsHeight.HasValue;
		}

		private bool ShouldSerializeArrowsOffsetX()
		{
			return _arrowsOffsetX.HasValue;
		}

		private bool ShouldSerializeArrowsWidth()
		{
			return _arrowsWidth.HasValue;
		}

		private bool ShouldSerializeBackAngle()
		{
			return _backAngle.HasValue;
		}

		private bool ShouldSerializeBackColor1()
		{
			return (_backColor1 != Color.Empty);
		}

		private bool ShouldSerializeBackColor2()
		{
			return (_backColor2 != Color.Empty);
		}

		private bool ShouldSerializeCenterPaddingLeft()
		{
			return _centerPaddingLeft.HasValue;
		}

		private bool ShouldSerializeCenterPaddingRight()
		{
			return _centerPaddingRight.HasValue;
		}

		private bool ShouldSerializeCheckboxAngle()
		{
			return _checkboxAngle.HasValue;
		}

		private bool ShouldSerializeCheckboxBorderColor()
		{
			return (_checkboxBorderColor != Color.Empty);
		}

		private bool ShouldSerializeCheckboxColor1()
		{
			return (_checkboxColor1 != Color.Empty);
		}

		private bool ShouldSerializeCheckboxColor2()
		{
			return (_checkboxColor2 != Color.Empty);
		}

		private bool ShouldSerializeCheckboxImage()
		{
			// A non-null image is saved whenever it is set, since there is no default to compare
			// it with.
			return _checkboxImage != null;
		}

		private bool ShouldSerializeCheckboxWidth()
		{
			return _checkboxWidth.HasValue;
		}

		private bool ShouldSerializeDigitColor()
		{
			return (_digitColor != Color.Empty);
		}

		private bool ShouldSerializeDigitFont()
		{
			return (_digitFont != null);
		}

		private bool ShouldSerializeDigitWidth()
		{
			return _digitWidth.HasValue;
		}

		private bool ShouldSerializeElementOrder()
		{
			return _elementOrder.HasValue;
		}

		private bool ShouldSerializeFont()
		{
			return _font != null;
		}

		private bool ShouldSerializeForeColor()
		{
			return _foreColor != Color.Empty;
		}

		private bool ShouldSerializeHeight()
		{
			return _height.HasValue;
		}

		private bool ShouldSerializeImageAlign()
		{
			return _imageAlign.HasValue;
		}

		private bool ShouldSerializePadding()
		{
			// Uses the same Padding.Empty marker as the getter and ResetPadding, so an all-zero
			// padding is never saved.
			return _padding != Padding.Empty;
		}

		private bool ShouldSerializeSeparatorColor1()
		{
			return (_separatorColor1 != Color.Empty);
		}

		private bool ShouldSerializeSeparatorColor2()
		{
			return (_separatorColor2 != Color.Empty);
		}

		private bool ShouldSerializeSeparatorHeight()
		{
			return _separatorHeight.HasValue;
		}

		private bool ShouldSerializeShadow()
		{
			return _shadow.HasValue;
		}

		private bool ShouldSerializeShadowColor()
		{
			return _shadowColor != Color.Empty;
		}

		private bool ShouldSerializeTextAlign()
		{
			return _textAlign.HasValue;
		}

		private bool ShouldSerializeTextImageRelation()
		{
			// Each ShouldSerialize method here is also called from ShouldSerializeThis, which
			// reads them in one || chain.
			return _textImageRelation.HasValue;
		}

		/// <summary>
		/// This reports whether any explicitly set value exists, so the owner can decide whether
		/// this whole block of settings needs saving. A new property only affects this result if
		/// its ShouldSerialize call is added to the list.
		/// </summary>
		internal bool ShouldSerializeThis()
		{
			// The || chain stops at the first set value, so the order of the checks only affects
			// speed, not the result.
			return (this.ShouldSerializeArrows() ||
					this.ShouldSerializeArrowsColor() ||
				    this.ShouldSerializeArrowsHeight() ||
				    this.ShouldSerializeArrowsOffsetX() ||
				    this.ShouldSerializeArrowsWidth() ||
				    this.ShouldSerializeBackAngle() ||
				    this.ShouldSerializeBackColor1() ||
				    this.ShouldSerializeBackColor2() ||
				    this.ShouldSerializeCenterPaddingLeft() ||
				    this.ShouldSerializeCenterPaddingRight() ||
				    this.ShouldSerializeCheckboxAngle() ||
				    this.ShouldSerializeCheckboxBorderColor() ||
				    this.ShouldSerializeCheckboxColor1() ||
				    this.ShouldSerializeCheckboxColor2() ||
					this.ShouldSerializeCheckboxImage() ||
				    this.ShouldSerializeCheckboxWidth() ||
				    this.ShouldSerializeDigitColor() ||
				    this.ShouldSerializeDigitFont() ||
				    this.ShouldSerializeDigitWidth() ||
				    this.ShouldSerializeElementOrder() ||
				    this.ShouldSerializeFont() ||
				    this.ShouldSerializeForeColor() ||
				    this.ShouldSerializeHeight() ||
				    this.ShouldSerializeImageAlign() ||
				    this.ShouldSerializePadding() ||
				    this.ShouldSerializeSeparatorColor1() ||
				    this.ShouldSerializeSeparatorColor2() ||
				    this.ShouldSerializeSeparatorHeight() ||
				    this.ShouldSerializeShadow() ||
				    this.ShouldSerializeShadowColor() ||
				    this.ShouldSerializeTextAlign() ||
				    this.ShouldSerializeTextImageRelation());
		}
	}
}
