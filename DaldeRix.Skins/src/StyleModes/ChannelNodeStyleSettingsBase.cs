using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins.StyleModes
{
	/// <summary>
	/// Common part of the channel and folder row styles of a channel list: the row height, the
	/// row geometry shared by the renderer and the background of a row state.
	/// </summary>
	public abstract class ChannelNodeStyleSettingsBase : StyleSettings
	{
		/// <summary>
		/// Space between the row edge and its content, above and below.
		/// </summary>
		public static int ChannelPadding = 2;
		/// <summary>
		/// Height of the EPG progress bar under the description.
		/// </summary>
		public static int GuideProgressHeight = 6;
		/// <summary>
		/// Extra indent of the logo of a channel that sits in a folder.
		/// </summary>
		public static int SubFolderLeft = 10;

		protected ChannelNodeStyleSettingsBase(Control hostControl)
			: base(hostControl)
		{
		}

		/// <summary>
		/// Height of one row, measured from the fonts of the row content.
		/// </summary>
		[Browsable(false)]
		public abstract int ItemHeight { get; }

		/// <summary>
		/// True when any value differs from its default, so the host need not save the style.
		/// </summary>
		internal bool ShouldSerializeThis()
		{
			return ShouldSerializeSettings(this);
		}

		/// <summary>
		/// Asks every writable property whether it holds a non-default value, and goes into the
		/// nested settings, which are read-only properties.
		/// </summary>
		internal static bool ShouldSerializeSettings(StyleSettings settings)
		{
			foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(settings))
			{
				if (property.IsReadOnly)
				{
					StyleSettings nested = property.GetValue(settings) as StyleSettings;
					if (nested != null && ShouldSerializeSettings(nested))
						return true;
				}
				else if (property.ShouldSerializeValue(settings))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Background of a row in one state. An unset (Empty) BackColor falls back to the default
		/// the owner gives for that state.
		/// </summary>
		public class StateStyleSettingsBase : StyleSettings
		{
			private Color _backColor;
			private Color _defaultBackColor;
			private Image _backgroundImage;
			private ImageLayout _backgroundImageLayout;

			public StateStyleSettingsBase(Control hostControl, Color defaultBackColor)
				: base(hostControl)
			{
				_backColor = Color.Empty;
				_defaultBackColor = defaultBackColor;
				_backgroundImageLayout = ImageLayout.Stretch;
			}

			public Color BackColor
			{
				get { return _backColor == Color.Empty ? _defaultBackColor : _backColor; }
				set
				{
					if (_backColor != value)
					{
						_backColor = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(null)]
			public Image BackgroundImage
			{
				get { return _backgroundImage; }
				set
				{
					if (_backgroundImage != value)
					{
						_backgroundImage = value;
						InvalidateHostControl();
					}
				}
			}

			[DefaultValue(ImageLayout.Stretch)]
			public ImageLayout BackgroundImageLayout
			{
				get { return _backgroundImageLayout; }
				set
				{
					if (_backgroundImageLayout != value)
					{
						_backgroundImageLayout = value;
						InvalidateHostControl();
					}
				}
			}

			private bool ShouldSerializeBackColor()
			{
				return _backColor != Color.Empty;
			}

			private void ResetBackColor()
			{
				BackColor = Color.Empty;
			}
		}
	}
}
