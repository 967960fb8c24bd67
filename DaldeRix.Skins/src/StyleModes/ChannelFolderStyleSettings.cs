/*
 * Style settings for the folder rows of a channel list, split into a Selected and an Unselected
 * state, each with its own font, colours and shadow. Every setter compares against the old value
 * and only then calls InvalidateHostControl, so the host repaints only on real changes. Unset
 * values are resolved when read: a state's Font falls back to the host's Font, and its ForeColor
 * to the state default and then the host's ForeColor. ItemHeight is derived from both fonts, so
 * changing either one, or the host font, changes the row height.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins.StyleModes
{
	/// <summary>
	/// Look of the folder rows of a channel list: the expanded or collapsed image and the folder
	/// name.
	/// </summary>
	public class ChannelFolderStyleSettings : ChannelNodeStyleSettingsBase
	{
		private Image _collapsedImage;
		private Image _expendedImage;
		private ContentAlignment _textAlign;
		private TextImageRelation _textImageRelation;
		private StateStyleSettings _selected;
		private StateStyleSettings _unselected;

		public ChannelFolderStyleSettings(Control hostControl)
			: base(hostControl)
		{
			// A null host is rejected because the state settings read its Font and ForeColor.
			if (hostControl == null) throw new ArgumentNullException("hostControl");
			_textAlign = ContentAlignment.MiddleLeft;
			_textImageRelation = TextImageRelation.ImageBeforeText;
			// Selected rows default to the system highlight colours. Unselected rows have a
			// transparent back and an Empty fore colour, which defers to the host.
			_selected = new StateStyleSettings(hostControl, SystemColors.Highlight, SystemColors.HighlightText);
			_unselected = new StateStyleSettings(hostControl, Color.Transparent, Color.Empty);
		}

		/// <summary>
		/// One line of the taller of the two state fonts, plus the row padding.
		/// </summary>
		public override int ItemHeight
		{
			// Example: ChannelPadding 2 with fonts 13 and 16 pixels high gives 2 * 2 + 16 = 20.
			get { return ChannelPadding * 2 + Math.Max(Selected.Font.Height, Unselected.Font.Height); }
		}

		[DefaultValue(null)]
		public Image CollapsedImage
		{
			get { return _collapsedImage; }
			set
			{
				if (_collapsedImage != value)
				{
					_collapsedImage = value;
					InvalidateHostControl();
				}
			}
		}

		[DefaultValue(null)]
		public Image ExpendedImage
		{
			get { return _expendedImage; }
			set
			{
				if (_expendedImage != value)
				{
					_expendedImage = value;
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

		[DefaultValue(TextImageRelation.ImageBeforeText)]
		public TextImageRelation TextImageRelation
		{
			get { return _textImageRelation; }
			set
			{
				if (_textImageRelation != value)
				{
					_textImageRelation = value;
					InvalidateHostControl();
				}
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
		/// Folder name text of one state. An unset Font or ForeColor follows the state default and
		/// then the host control.
		/// </summary>
		public class StateStyleSettings : StateStyleSettingsBase
		{
			/// <summary>
			/// Null means the host control's Font is used.
			/// </summary>
			private Font _font;
			private Color _foreColor;
			private Color _defaultForeColor;
			private bool _shadow;
			private Color _shadowColor;

			public StateStyleSettings(Control hostControl, Color defaultBackColor, Color defaultForeColor)
				: base(hostControl, defaultBackColor)
			{
				// Empty means unset, so ForeColor falls back to the default colour.
				_foreColor = Color.Empty;
				_defaultForeColor = defaultForeColor;
				_shadowColor = Color.Gray;
			}

			public Font Font
			{
				// A read never returns the stored null; ShouldSerializeFont checks the field, so
				// the inherited font is not saved.
				get { return _font ?? HostControl.Font; }
				set
				{
					if (_font != value)
					{
						_font = value;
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
					// Example: Unselected has an Empty default and gets the host's ForeColor;
					// Selected gets HighlightText.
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

			/// <summary>
			/// Matches the Gray set in the constructor.
			/// </summary>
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

			/// <summary>
			/// The designer finds ShouldSerializeFont and ResetFont by name, even though they are
			/// private.
			/// </summary>
			private bool ShouldSerializeFont()
			{
				return _font != null;
			}

			private void ResetFont()
			{
				// Resets through the property, so the host repaints when a font was set.
				Font = null;
			}

			private bool ShouldSerializeForeColor()
			{
				return _foreColor != Color.Empty;
			}

			private void ResetForeColor()
			{
				// Empty makes the getter fall back again, and the setter repaints.
				ForeColor = Color.Empty;
			}
		}
	}
}
