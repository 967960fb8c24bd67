using System;
using System.Xml;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Represents a group of objects.
	/// </summary>
	public sealed class SkinItemsObject: SkinObject
	{
		private SkinObjectCollection _items;

		/// <summary>
		/// Initializes a new instance of the <see cref="SkinItemsObject"/> class using the specified values.
		/// </summary>
		/// <param name="name">The name for this object.</param>
		/// <param name="valueType">The type of the values in items. For example, a <see cref="Type"/> of <see cref="String"/> for strings and a <see cref="Type"/> of <see cref="Image"/> for images.</param>
		/// <param name="items">A group of objects to be represented.</param>
		/// <exception cref="ArgumentNullException">Thrown when valueType is null.</exception>
		/// <exception cref="ArgumentNullException">Thrown when items is null.</exception>
		/// <exception cref="ArgumentNullException">Thrown when name is null or empty string.</exception>
		public SkinItemsObject(string name, Type valueType, SkinObjectCollection items) : base(name, valueType)
		{
			SetValue(name, items);
		}

		/// <summary>
		/// Each child element becomes one item, in document order; text and comment nodes are
		/// skipped.
		/// </summary>
		internal SkinItemsObject(XmlElement xmlElement, SkinObjectCollection topCollection) : base(xmlElement, topCollection)
		{
			_items = new SkinObjectCollection();
			foreach (XmlNode childNode in xmlElement.ChildNodes)
			{
				if (childNode is XmlElement)
				{
					XmlElement childElement = (XmlElement)childNode;
					_items.Add(SkinObject.GetSkinObjectFromXml(childElement, topCollection));
				}
			}
		}

		/// <summary>
		/// Gets a group of objects.
		/// </summary>
		/// <value>
		/// A <see cref="SkinObjectCollection"/> that is a group of objects.
		/// </value>
		public SkinObjectCollection Items
		{
			get 
			{
				return _items;
			}
		}

		/// <summary>
		/// Creates a clone of this instance.
		/// </summary>
		/// <returns>A clone of this instance.</returns>
		public override SkinObject Clone()
		{
			// The item collection is cloned, so the copy does not share the collection with this
			// instance.
			return new SkinItemsObject(this.Name, this.ValueType, this.Items.Clone());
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

			// The cast throws InvalidCastException when obj is not a SkinObjectCollection.
			_items = (SkinObjectCollection)obj;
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

			// Items are written in collection order, which is the order the XML constructor reads
			// them back.
			if (_items != null)
			{
				foreach (SkinObject skinObject in _items)
				{
					element.AppendChild(skinObject.GetXmlElement(xmlDocument));
				}
			}
			return element;
		}

	}
}
