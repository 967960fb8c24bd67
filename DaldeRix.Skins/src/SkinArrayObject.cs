/*
 * Holds an ordered list of child skin objects as one skin value. The items come from one of two
 * sources. From an object array, SetValue wraps each element in a new unnamed skin object built
 * from the element's runtime type. From XML, every child element is parsed in turn. GetXmlElement
 * writes the items back as child elements in list order.
 */
using System;
using System.Collections;
using System.Xml;

namespace DaldeRix.Skins
{
	public sealed class SkinArrayObject : SkinObject, IEnumerable
	{
		private SkinObjectCollection _items;

		public SkinArrayObject(Type valueType)
			: this(string.Empty, valueType)
		{
		}

		public SkinArrayObject(Type valueType, object[] items)
			: this(string.Empty, valueType, items)
		{
		}

		/// <summary>
		/// The name is passed to SetValue, but SetValue ignores it. A null items array makes
		/// SetValue throw ArgumentNullException.
		/// </summary>
		public SkinArrayObject(string name, Type valueType, object[] items)
			: base(name, valueType)
		{
			SetValue(name, items);
		}

		public SkinArrayObject(string name, Type valueType)
			: this(name, valueType, new object[] { })
		{
		}

		internal SkinArrayObject(string name, Type valueType, SkinObjectCollection items)
			: base(name, valueType)
		{
			_items = items ?? new SkinObjectCollection();
		}

		internal SkinArrayObject(XmlElement xmlElement, SkinObjectCollection topCollection)
			: base(xmlElement, topCollection)
		{
			_items = new SkinObjectCollection();
			foreach (XmlNode childNode in xmlElement.ChildNodes)
			{
				///コメント スキップ
				if (childNode is XmlElement)
				{
					var element = (XmlElement)childNode;
					// Each element is parsed against the shared top collection, so nested objects
					// resolve within the same document.
					_items.Add(GetSkinObjectFromXml(element, topCollection));
				}
			}
		}

		public SkinObjectCollection Items { get { return _items; } }

		public int Length { get { return _items.Count; } }

		public SkinObject this[string name]
		{
			get
			{
				return _items[name];
			}
		}

		public SkinObject this[int index]
		{
			get
			{
				return _items[index];
			}
		}

		public void Add(SkinObject item)
		{
			Items.Add(item);
		}

		/// <summary>
		/// The (Name, ValueType) constructor first builds an empty list through SetValue, and the
		/// initializer then swaps in a copy of this object's list.
		/// </summary>
		public override SkinObject Clone()
		{
			return new SkinArrayObject(Name, ValueType) { _items = _items.Clone() };
		}

		public bool Contains(string name)
		{
			// True only when the name lookup on the item collection returns a non-null object.
			return this[name] != null;
		}

		public void Remove(SkinObject item)
		{
			Items.Remove(item);
		}

		protected internal override void SetValue(string name, object obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			// A value that is not an object[] fails this cast with InvalidCastException. The old
			// list is replaced, not extended.
			var array = (object[])obj;
			_items = new SkinObjectCollection();
			foreach (var o in array)
			{
				var skinObj = CreateSkinObject(null, o.GetType(), o);
				_items.Add(skinObj);
			}
		}

		protected internal override System.Xml.XmlElement GetXmlElement(System.Xml.XmlDocument xmlDocument)
		{
			var xmlElement = base.GetXmlElement(xmlDocument);
			if (_items != null)
			{
				foreach (SkinObject item in _items)
					xmlElement.AppendChild(item.GetXmlElement(xmlDocument));
			}
			return xmlElement;
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
