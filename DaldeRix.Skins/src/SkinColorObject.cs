/*
 * Stores one ARGB color as a skin value and reads and writes it as four integer attributes A, R, G
 * and B, in the layout of the sample below.
 */
using System;
using System.Drawing;
using System.Xml;

namespace DaldeRix.Skins
{
	/*XML SAMPLE

	<Item name="SkinColorObject" type="System.Drawing.Color" A="255" R="73" G="102" B="160">
	</Item>

	*/

	public sealed class SkinColorObject : SkinObject
	{
		private Color _color;

		public SkinColorObject(string name, Color value)
			: base(name, typeof(Color))
		{
			SetValue(name, value);
		}

		internal SkinColorObject(XmlElement xmlElement, SkinObjectCollection topCollection)
			: base(xmlElement, topCollection)
		{
			// A missing or non-numeric attribute makes int.Parse throw, and Color.FromArgb throws
			// ArgumentException for any component outside 0 to 255. The sample gives alpha 255,
			// red 73, green 102, blue 160.
			var A = int.Parse(xmlElement.GetAttribute("A"));
			var R = int.Parse(xmlElement.GetAttribute("R"));
			var G = int.Parse(xmlElement.GetAttribute("G"));
			var B = int.Parse(xmlElement.GetAttribute("B"));
			_color = Color.FromArgb(A, R, G, B);
		}

		public Color Color
		{
			get { return _color; }
			set { _color = value; }
		}

		public override SkinObject Clone()
		{
			return new SkinColorObject(Name, Color);
		}

		protected internal override XmlElement GetXmlElement(XmlDocument xmlDocument)
		{
			var xmlElement = base.GetXmlElement(xmlDocument);
			xmlElement.SetAttribute("A", _color.A.ToString());
			xmlElement.SetAttribute("R", _color.R.ToString());
			xmlElement.SetAttribute("G", _color.G.ToString());
			xmlElement.SetAttribute("B", _color.B.ToString());
			return xmlElement;
		}

		protected internal override void SetValue(string name, object obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			// Unboxes the value, so anything other than a Color throws InvalidCastException.
			_color = (Color)obj;
		}
	}
}
