/*
 * Fixed set of named skin resolutions: SD at 720x576 and HD at 1920x1080, each created lazily on
 * first access and then shared. It also offers an Undefined value with an empty name and an empty
 * size. GetByName compares names exactly against SD and HD and returns Undefined for any other
 * name, and SD serves as the default.
 */
using System.Drawing;

namespace DaldeRix.SkinEditor.Design
{
	public sealed class SkinDefinition
	{
		private string _name;
		private Size _size;

		private static SkinDefinition _hd;
		private static SkinDefinition _sd;
		private static SkinDefinition _undefined;

		private SkinDefinition(string name, Size size)
		{
			_name		= name;
			_size		= size;
		}

		public string Name
		{
			get { return _name; }
		}
		public Size Size
		{
			get { return _size; }
		}

		public static int BorderWidth 
		{
			get { return 8; }
		}
		public static SkinDefinition Default
		{
			get { return SD; }
		}
		public static SkinDefinition HD
		{
			get 
			{ 
				if (_hd == null)
				{
					_hd = new SkinDefinition("HD", new Size(1920, 1080));
				}
				return _hd; 
			}
		}
		public static SkinDefinition SD
		{
			get 
			{ 
				if (_sd == null)
				{
					_sd = new SkinDefinition("SD", new Size(720, 576));
				}
				return _sd; 
			}
		}
		public static SkinDefinition Undefined
		{
			get 
			{ 
				if (_undefined == null)
				{
					_undefined = new SkinDefinition("", Size.Empty);
				}
				return _undefined; 
			}
		}

		public static SkinDefinition[] GetAllDefinitions()
		{
			// Undefined is left out, so it never matches in GetByName.
			return new SkinDefinition[] { SD, HD };
		}
		public static SkinDefinition GetByName(string name)
		{
			foreach (SkinDefinition definition in GetAllDefinitions())
			{
				if (definition.Name == name)
					return definition;
			}
			return Undefined;
		}

		public override string ToString()
		{
			// Example: HD formats as "HD (1920x1080)".
			return Name + " (" + Size.Width + "x" + Size.Height + ")";
		}
	}
}
