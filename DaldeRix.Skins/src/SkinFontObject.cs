using System;
using System.Drawing;
using System.Xml;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Represents a font.
	/// </summary>
	/// <remarks>
	/// Examples:
	/// <example>
	/// <code>
	/// // load skin file
	/// SkinCollection skincollection = SkinCollection.FromFile(@"ExampleSkin.skn");
	/// FontFamily ff = new FontFamily("Courier New");
	/// Font font = new Font(ff, 12f, FontStyle.Bold);
	/// SkinFontObject skinobject = new SkinFontObject("PageFont", font);
	/// skincollection["Page"].Components["HeaderLabel"] = skinobject;
	/// // save skin file
	/// skincollection.Save(@"ExampleSkin.skn");
	/// </code>
	/// </example>
	/// </remarks>
	public sealed class SkinFontObject : SkinObject
	{

        /// <summary>
        /// Set once any font family fails to load and the sans-serif fallback is used; the flag is
        /// only ever set to true here, never cleared.
        /// </summary>
        internal static bool FontNotFoundHasBeenShown = false;

		private Font _font;

		/// <summary>
		/// Initializes a new instance of the <see cref="SkinFontObject"/> class using the specified values.
		/// </summary>
		/// <param name="name">The name for this object.</param>
		/// <param name="font">The font to be represented.</param>
		/// <exception cref="ArgumentNullException">Thrown when font is null.</exception>
		/// <exception cref="ArgumentNullException">Thrown when name is null or empty string.</exception>
		public SkinFontObject(string name, Font font): base(name, typeof(Font))
		{
			if (font == null)
			{
				throw new ArgumentNullException("font");
			}

			this.SetValue(name, font);
		}

		/// <summary>
		/// Builds a font from its parts with the same scaling and fallback as the XML constructor,
		/// so both paths yield the same font for the same input.
		/// </summary>
		internal static SkinFontObject CreateFromParts(string name, string familyName, float size,
			FontStyle style, GraphicsUnit unit, byte gdiCharSet, bool gdiVerticalFont)
		{
			// The stored size is multiplied by the current GUI scale, so a skin saved at size 10
			// with a scale of 1.5 loads as 15.
			float sizeFloat = size * DaldeRix.Skins.Common.MyGuiScale.g_FontScaleDivBySys;
			Font font;
			try
			{
				font = new Font(new FontFamily(familyName), sizeFloat, style, unit, gdiCharSet, gdiVerticalFont);
			}
			catch (System.ArgumentException)
			{
				FontNotFoundHasBeenShown = true;
				font = new Font(FontFamily.GenericSansSerif, sizeFloat, style, unit, gdiCharSet, gdiVerticalFont);
			}
			return new SkinFontObject(name, font);
		}

		internal SkinFontObject(XmlElement xmlElement, SkinObjectCollection topCollection) : base(xmlElement, topCollection)
		{
			string fontFamily = xmlElement.GetAttribute("FontFamily");
			// The scale is applied on load, and GetXmlElement divides it out again, so the
			// stored value stays unscaled.
			float sizeFloat = SkinComponentEngine.ParseToFloat(xmlElement.GetAttribute("Size")) * DaldeRix.Skins.Common.MyGuiScale.g_FontScaleDivBySys;
			// Enum.Parse, byte.Parse and bool.Parse throw on a missing or malformed attribute;
			// only the font creation below has a fallback.
			FontStyle fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), xmlElement.GetAttribute("Style"));
			GraphicsUnit graphicsUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), xmlElement.GetAttribute("Unit"));
			byte gdiCharSet = byte.Parse(xmlElement.GetAttribute("GdiCharSet"));
			bool gdiVerticalFont = bool.Parse(xmlElement.GetAttribute("GdiVerticalFont"));

		        try
		        {
		            _font = new Font(new FontFamily(fontFamily), sizeFloat, fontStyle, graphicsUnit, gdiCharSet, gdiVerticalFont);
		        }
		        catch (ArgumentException)
		        {
		            if (!FontNotFoundHasBeenShown)
		            {
		                FontNotFoundHasBeenShown = true;
		            }
		            _font = new Font(FontFamily.GenericSansSerif, sizeFloat, fontStyle, graphicsUnit, gdiCharSet, gdiVerticalFont);
		        }
		}

		/// <summary>
		/// Gets or sets the font being represented.
		/// </summary>
		/// <value>
		/// The font being represented.
		/// <br/>If no font has been previously set, the value is <b>null</b>.
		/// </value>
		public Font Font
		{
			get
			{
				return _font;
			}
			set
			{
				_font = value;
			}
		}

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>A clone of this instance.</returns>
		public override SkinObject Clone()
		{
            object value = null;
            // With a clone cache, every clone of the same Font shares one copy; without one, the
            // clone shares this Font instance itself.
            if (Font != null && CloneCash != null)
            {
                if (!CloneCash.TryGetValue(Font, out value))
                {
                    value = Font.Clone();
                    CloneCash.Add(Font, value);
                }
            }
            else
            {
              value = Font;
            }
			return new SkinFontObject(this.Name, (Font)value);
		}

		/// <summary>
		/// Returns the XML element for this instance to place in a skin file.
		/// </summary>
		/// <param name="xmlDocument">The XML document to use to create the element.</param>
		/// <returns> The XML element for this type.</returns>
		/// <exception cref="ArgumentNullException">Thrown when xmlDocument is null.</exception>
		protected internal override XmlElement GetXmlElement(XmlDocument xmlDocument)
		{
			XmlElement element = base.GetXmlElement(xmlDocument); // exception if xmlDocument is null
			element.SetAttribute("FontFamily", _font.FontFamily.Name);
			// Size is written with the current culture, so ParseToFloat must accept that format
			// when the file is read back.
			element.SetAttribute("Size", (_font.Size / DaldeRix.Skins.Common.MyGuiScale.g_FontScaleDivBySys).ToString());
			element.SetAttribute("Style", _font.Style.ToString());
			element.SetAttribute("Unit", _font.Unit.ToString());
			element.SetAttribute("GdiCharSet", _font.GdiCharSet.ToString());
			element.SetAttribute("GdiVerticalFont", _font.GdiVerticalFont.ToString());
			return element;
		}

		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="name">Component object name.</param>
		/// <param name="obj">Value object.</param>
		/// <exception cref="ArgumentNullException">Thrown when obj object is null.</exception>
		protected internal override void SetValue(string name, object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}

			_font = (Font)obj;
		}

	}
}
