/*
 * Represents a skin entry whose recorded value is null. SetSkinProperties assigns null to the
 * matching property when it meets one of these, and SetValue accepts only null.
 */
#region Using directives

using System;
using System.Xml;
using System.Windows.Forms;

#endregion

// Класс для представления Null-объекта в Skin
namespace DaldeRix.Skins
{
    public sealed class SkinNullObject : SkinObject
    {
        public SkinNullObject(string name, Type valueType)
            : base(name, valueType)
        {
            if (name == null)
                throw new ArgumentNullException("name");
        }

        internal SkinNullObject(XmlElement xmlElement, SkinObjectCollection topCollection)
            : base(xmlElement, topCollection)
        {

        }

        public override SkinObject Clone()
        {
            return new SkinNullObject(Name, ValueType);
        }

        protected internal override void SetValue(string name, object obj)
        {
            // Any non-null value is rejected, because this entry can only stand for null.
            if (obj != null)
                throw new ArgumentException("Значение obj должно быть null");
        }
    }
}
