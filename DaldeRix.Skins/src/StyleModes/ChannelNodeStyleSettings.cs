using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins.StyleModes
{
	/// <summary>
	/// Look of the channel rows of a channel list, in its large or compact layout. A large row
	/// holds the caption, the description and the EPG progress bar; a compact row the caption
	/// only.
	/// </summary>
	public class ChannelNodeStyleSettings : ChannelNodeStyleSettingsBase
	{
		private bool _isCompact;
		private int _itemHeight;
		private StateStyleSettings _selected;
		private StateStyleSettings _unselected;

		public ChannelNodeStyleSettings(Control hostControl, bool compact)
			: base(hostControl)
		{
			if (hostControl == null) throw new ArgumentNullException("hostControl");
			_isCompact = compact;
			_selected = new StateStyleSettings(hostControl, SystemColors.Highlight, SystemColors.HighlightText);
			_unselected = new StateStyleSettings(hostControl, Color.Transparent, Color.Empty);
		}

		[Browsable(false)]
		public bool IsCompact
		{
			get { return _isCompact; }
		}

		/// <summary>
		/// Measured once from the fonts of both states, the taller one wins, and kept until
		/// ContainerResized. For example, two 13-pixel fonts give 2 + 13 + 13 + 6 + 2 = 36 in the
		/// large layout and 2 + 13 + 2 = 17 in the compact one.
		/// </summary>
		public override int ItemHeight
		{
			get
			{
				if (_itemHeight <= 0)
					_itemHeight = ChannelPadding * 2 + Math.Max(GetContentHeight(Selected), GetContentHeight(Unselected));
				return _itemHeight;
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StateStyleSettings Selected
		{
			get { return _selected; }
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StateStyleSettings Unselected
		{
			get { return _unselected; }
		}

		/// <summary>
		/// The list lays out again (it was resized, its font or scroll bar changed), so the row
		/// height is measured again on the next read.
		/// </summary>
		public void ContainerResized()
		{
			_itemHeight = 0;
		}

		protected override void OnSkined()
		{
			_itemHeight = 0;
			base.OnSkined();
		}

		private int GetContentHeight(StateStyleSettings state)
		{
			if (IsCompact)
				return state.Caption.Font.Height;
			return state.Caption.Font.Height + state.Description.Font.Height + GuideProgressHeight;
		}

		public class StateStyleSettings : StateStyleSettingsBase
		{
			private CaptionStyleSettings _caption;
			private DescriptionStyleSettings _description;
			private EpgStateStyleSettings _epgState;
			private FavoriteAttrStyleSettings _favoriteAttr;

			public StateStyleSettings(Control hostControl, Color defaultBackColor, Color defaultForeColor)
				: base(hostControl, defaultBackColor)
			{
				_caption = new CaptionStyleSettings(hostControl, defaultForeColor);
				_description = new DescriptionStyleSettings(hostControl, defaultForeColor);
				_epgState = new EpgStateStyleSettings(hostControl);
				_favoriteAttr = new FavoriteAttrStyleSettings(hostControl, defaultForeColor);
			}

			[Browsable(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public CaptionStyleSettings Caption
			{
				get { return _caption; }
			}

			[Browsable(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public DescriptionStyleSettings Description
			{
				get { return _description; }
			}

			[Browsable(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public EpgStateStyleSettings EpgState
			{
				get { return _epgState; }
			}

			[Browsable(true)]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public FavoriteAttrStyleSettings FavoriteAttr
			{
				get { return _favoriteAttr; }
			}
		}

		/// <summary>
		/// One text line of a row. An unset Font or ForeColor follows the state default and then
		/// the host control.
		/// </summary>
		public class TextStyleSettings : StyleSettings
		{
			private Font _font;
			private Color _foreColor;
			private Color _defaultForeColor;
			private ContentAlignment _textAlign;
			private bool _shadow;
			private Color _shadowColor;
			private bool _visible;

			public TextStyleSettings(Control hostControl, Color defaultForeColor)
				: base(hostControl)
			{
				_foreColor = Color.Empty;
				_defaultForeColor = defaultForeColor;
				_textAlign = ContentAlignment.MiddleLeft;
				_shadowColor = Color.Gray;
				_visible = true;
			}

			public Font Font
			{
				get { return _font ?? HostControl.Font; }
				set
				{
					if (_font != value)
					{
						_font = value;
						// The row height follows the font; the host measures it again when it lays
						// out.
						HostControl.PerformLayout();
						InvalidateHostControl();
					}
				}
			}

			public Color ForeColor
			{
				get
				{
					if (_foreColor != Color.Empty)
						return _foreColor;
					return _defaultForeColor != Color.Empty ? _defaultForeColor : HostControl.ForeColor;
				}
				set
				{
					if (_foreColor != value)
					{
						_foreColor = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(ContentAlignment.MiddleLeft)]
			public ContentAlignment TextAlign
			{
				get { return _textAlign; }
				set
				{
					if (_textAlign != value)
					{
						_textAlign = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(false)]
			public bool Shadow
			{
				get { return _shadow; }
				set
				{
					if (_shadow != value)
					{
						_shadow = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(typeof(Color), "Gray")]
			public Color ShadowColor
			{
				get { return _shadowColor; }
				set
				{
					if (_shadowColor != value)
					{
						_shadowColor = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(true)]
			public bool Visible
			{
				get { return _visible; }
				set
				{
					if (_visible != value)
					{
						_visible = value;
						InvalidateHostControl();
					}
				}
			}

			private bool ShouldSerializeFont()
			{
				return _font != null;
			}

			private void ResetFont()
			{
				Font = null;
			}

			private bool ShouldSerializeForeColor()
			{
				return _foreColor != Color.Empty;
			}

			private void ResetForeColor()
			{
				ForeColor = Color.Empty;
			}
		}

		public class CaptionStyleSettings : TextStyleSettings
		{
			public CaptionStyleSettings(Control hostControl, Color defaultForeColor)
				: base(hostControl, defaultForeColor)
			{
			}
		}

		public class DescriptionStyleSettings : TextStyleSettings
		{
			public DescriptionStyleSettings(Control hostControl, Color defaultForeColor)
				: base(hostControl, defaultForeColor)
			{
			}
		}

		/// <summary>
		/// The favourite mark drawn in the top-right corner of a favourite channel.
		/// </summary>
		public class FavoriteAttrStyleSettings : TextStyleSettings
		{
			private Image _image;

			public FavoriteAttrStyleSettings(Control hostControl, Color defaultForeColor)
				: base(hostControl, defaultForeColor)
			{
			}

			[DefaultValue(null)]
			public Image Image
			{
				get { return _image; }
				set
				{
					if (_image != value)
					{
						_image = value;
						InvalidateHostControl();
					}
				}
			}
		}

		/// <summary>
		/// The EPG progress bar: a bordered box filled from the left by a gradient from Color1 to
		/// Color2 at the angle Angel.
		/// </summary>
		public class EpgStateStyleSettings : StyleSettings
		{
			private bool _visible;
			private Color _backColor;
			private Color _borderColor;
			private Color _color1;
			private Color _color2;
			private float _angel;

			public EpgStateStyleSettings(Control hostControl)
				: base(hostControl)
			{
				_visible = true;
				_backColor = Color.White;
				_borderColor = Color.Gray;
				_color1 = Color.LightSteelBlue;
				_color2 = Color.SteelBlue;
				_angel = 0f;
			}

			[DefaultValue(true)]
			public bool Visible
			{
				get { return _visible; }
				set
				{
					if (_visible != value)
					{
						_visible = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(typeof(Color), "White")]
			public Color BackColor
			{
				get { return _backColor; }
				set
				{
					if (_backColor != value)
					{
						_backColor = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(typeof(Color), "Gray")]
			public Color BorderColor
			{
				get { return _borderColor; }
				set
				{
					if (_borderColor != value)
					{
						_borderColor = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(typeof(Color), "LightSteelBlue")]
			public Color Color1
			{
				get { return _color1; }
				set
				{
					if (_color1 != value)
					{
						_color1 = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(typeof(Color), "SteelBlue")]
			public Color Color2
			{
				get { return _color2; }
				set
				{
					if (_color2 != value)
					{
						_color2 = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(0f)]
			public float Angel
			{
				get { return _angel; }
				set
				{
					if (_angel != value)
					{
						_angel = value;
						InvalidateHostControl();
					}
				}
			}
		}
	}
}
