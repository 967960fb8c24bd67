/*
 * Holds a single property value as a skin entry. Primitives, enums and strings are stored in a
 * value attribute and parsed back by ConvertFromString. Anything else is binary-serialized to
 * Base64 in the element text. Every path that sets the value passes it through
 * MyGuiScale.UpdateValue. Clone goes through SkinObject's clone cache while that cache is active.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using DaldeRix.Skins.Common;

#endregion

// Класс для представления свойства объекта Skin
namespace DaldeRix.Skins
{
    public sealed class SkinPropertyObject : SkinObject
    {
        private static string ATTR_VALUE = "value";
        private static string SERIALIZEBLE = "serializeble";
        private object _value;

        /// <summary>
        /// A null name throws ArgumentNullException and a null value throws ArgumentException.
        /// Cloneable values are stored as a clone and, like isClone values, reach
        /// MyGuiScale.UpdateValue with an empty name. Only an uncloned, non-cloneable value is
        /// passed with its property name.
        /// </summary>
        public SkinPropertyObject(string name, Type valueType, object value, bool isClone)
            : base(name, valueType)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            if (value == null)
                throw new ArgumentException("value");

            if (value is ICloneable)
                SetValue("", ((ICloneable)value).Clone());
            else
                SetValue(isClone ? "" : name, value);
        }

        private SkinPropertyObject(string name, Type valueType)
            : base(name, valueType)
        {
        }

        /// <summary>
        /// Skips the constructor's null checks and cloning: the value is stored as given, then
        /// passed with its name to MyGuiScale.UpdateValue.
        /// </summary>
        internal static SkinPropertyObject CreateFromValue(string name, Type valueType, object value)
        {
            SkinPropertyObject spo = new SkinPropertyObject(name, valueType) { _value = value };
            MyGuiScale.UpdateValue(ref spo._value, name);
            return spo;
        }

        internal SkinPropertyObject(XmlElement xmlElement, SkinObjectCollection topCollection)
            : base(xmlElement, topCollection)
        {
            // The property name comes from the element name, which GetXmlElement writes in place
            // of a name attribute.
            SetName(xmlElement.Name);

            string value = null;

            if (CanStringConvert(ValueType))
            {
                value = xmlElement.GetAttribute(ATTR_VALUE);
                _value = ConvertFromString(value);
            }
            else
            {
                value = xmlElement.InnerText;

                // Empty element text means no value was serialized.
                if (value == null || value == string.Empty)
                    _value = null;
                else
                    _value = Deserialize(value);
            }

            MyGuiScale.UpdateValue(ref _value, xmlElement.Name);
        }

        public object Value
        {
            get
            {
                return _value;
            }
        }

        public override SkinObject Clone()
        {
            object obj = null;

            // Without an active clone cache, or for a value that is not cloneable, the value
            // itself is reused. Otherwise the cache returns the one copy made for Value in this
            // session, and the constructor below clones cloneable values once more.
            if (!(Value is ICloneable) || (SkinObject.CloneCash == null))
                obj = Value;
            else
            {
                if (!SkinObject.CloneCash.TryGetValue(Value, out obj))
                {
                    obj = ((ICloneable)Value).Clone();
                    SkinObject.CloneCash.Add(Value, obj);
                }
            }

            return new SkinPropertyObject(Name, ValueType, obj, true);
        }

        protected internal override void SetValue(string name, object obj)
        {
            _value = obj;
            MyGuiScale.UpdateValue(ref _value, name);
        }

        protected internal override XmlElement GetXmlElement(XmlDocument xmlDocument)
        {
            XmlElement xmlElement = xmlDocument.CreateElement(Name);
            SetAttributes(xmlElement);

            // Because the element name carries the name, the name attribute added by SetAttributes
            // is removed; Name must therefore be a valid XML element name.
            XmlAttribute attr = xmlElement.GetAttributeNode(ATTR_NAME);

            if (attr != null)
                xmlElement.Attributes.Remove(attr);

            // A null value writes neither a value attribute nor element text.
            if (_value != null)
            {
                if (CanStringConvert(ValueType))
                    xmlElement.SetAttribute(ATTR_VALUE, _value.ToString());
                else
                {
                    xmlElement.InnerText = Serialize(_value);
                    xmlElement.SetAttribute(SERIALIZEBLE, "true");
                }
            }

            return xmlElement;
        }

        /// <summary>
        /// Decides the storage form both when writing and when reading, so the two sides agree.
        /// </summary>
        private bool CanStringConvert(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string);
        }

        //string convert
        private object ConvertFromString(string value)
        {
            if (ValueType == typeof(string))
                return value;

            if (ValueType == typeof(double))
                return SkinComponentEngine.ParseToDouble(value);

            if (ValueType == typeof(decimal))
                return SkinComponentEngine.ParseToDecimal(value);

            if (ValueType == typeof(float))
                return SkinComponentEngine.ParseToFloat(value);

            if (ValueType.IsPrimitive)
                return Convert.ChangeType(value, ValueType);

            // The remaining case is an enum; a name not defined in it yields null instead of
            // throwing.
            try
            {
                return Enum.Parse(ValueType, value);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        //Deserialize
        private object Deserialize(string value)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            // The same surrogate selector is used by Serialize, so data written there reads back
            // here.
            serializer.SurrogateSelector = CursorSurrogate.Selector;

            MemoryStream ms = new MemoryStream(Convert.FromBase64String(value));
            ms.Seek(0, SeekOrigin.Begin);
            object obj = serializer.Deserialize(ms);

            return obj;
        }

        //Serialize
        private string Serialize(object obj)
        {
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.SurrogateSelector = CursorSurrogate.Selector;

            MemoryStream ms = new MemoryStream();
            serializer.Serialize(ms, obj);
            ms.Seek(0, SeekOrigin.Begin);

            byte[] buf = new byte[ms.Length];
            ms.Read(buf, 0, (int)ms.Length);

            return Convert.ToBase64String(buf);
        }

        #region Overrides

        public override string ToString()
        {
            return Name + " = " + Value.ToString();
        }

        #endregion
    }
}
