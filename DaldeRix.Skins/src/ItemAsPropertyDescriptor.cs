/*
 * Exposes one element of an IList as a property, so a property grid can show a collection's items
 * as rows named "0", "1" and so on. GetList unwraps a SkinTypeDescriptor to reach the list
 * underneath. GetValue wraps ISkinObject elements in a new SkinTypeDescriptor, and SetValue
 * unwraps such a wrapper before storing, so the list itself holds the raw objects. The value can
 * be written, is always serialized and cannot be reset.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Shows item number index of a skin collection (an IList) as a property named by the index.
    /// </summary>
    public class ItemAsPropertyDescriptor : PropertyDescriptor
    {
        private int _index;
        private Type _componentType;
        private Type _itemType;

        /// <summary>
        /// The index also becomes the property name through ToString, so item 3 shows as "3".
        /// </summary>
        public ItemAsPropertyDescriptor(int index, Type componentType, Type itemType)
            : base(index.ToString(), null)
        {
            _index = index;
            _componentType = componentType;
            _itemType = itemType;
        }

        public override Type ComponentType
        {
            get { return _componentType; }
        }

        public override Type PropertyType
        {
            get { return _itemType; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override TypeConverter Converter
        {
            // A new ExpandableObjectConverter on each read lets the grid expand the item into its
            // own properties.
            get { return new ExpandableObjectConverter(); }
        }

        private static IList GetList(object component)
        {
            if (component is SkinTypeDescriptor)
                component = ((SkinTypeDescriptor)component).Object;
            // The cast throws InvalidCastException when the unwrapped component is not an IList.
            return (IList)component;
        }

        public override object GetValue(object component)
        {
            object value = GetList(component)[_index];
            // Skin objects are wrapped so that their own skin properties are shown.
            if (value is ISkinObject)
                value = new SkinTypeDescriptor(value, value.GetType());
            return value;
        }

        public override void SetValue(object component, object value)
        {
            if (value is SkinTypeDescriptor)
                value = ((SkinTypeDescriptor)value).Object;
            GetList(component)[_index] = value;
            // ValueChanged is raised only after the element is stored, so listeners read the new
            // value.
            OnValueChanged(component, EventArgs.Empty);
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return true;
        }
    }
}
