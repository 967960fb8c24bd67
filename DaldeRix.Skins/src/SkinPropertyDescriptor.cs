/*
 * Wraps an existing property descriptor so that a property grid sees skin behaviour. Visibility
 * comes from SkinPropertyAttributes instead of the wrapped Browsable attribute. Image, image-list,
 * color and skin-collection properties get their own editors, and skin collections appear
 * expandable and read-only. Reads and writes pass through GetComponent, which unwraps a
 * SkinTypeDescriptor and, for properties declared on a ToolStrip subclass, swaps a ToolStripItem
 * for its owner. Before each set or reset it records the previous value and whether it needed
 * serializing. A set that does not throw then raises AfterSetValue, so subscribers can compare the
 * old state with the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    public class SkinPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor _descriptor;
        private SkinPropertyAttributes _spa;
        /// <summary>
        /// Snapshot of the state just before the latest SetValue or ResetValue; it stays false and
        /// null until one of them runs.
        /// </summary>
        private bool _lastShouldSerializeValue;
        private object _lastValue;
        private object _component;

        internal SkinPropertyDescriptor(PropertyDescriptor desc, object component)
            : base(desc)
        {
            _component = component;
            _descriptor = desc;
            // Attributes are evaluated once here; only the custom visibility rule inside CanShow
            // is rechecked later.
            _spa = new SkinPropertyAttributes(_descriptor, component);
            _lastValue = null;
        }

        public override AttributeCollection Attributes
        {
            get
            {
                // Rebuilt on every read. Every Browsable attribute is dropped, and for Color
                // properties every Editor attribute is dropped too; a single Browsable taken from
                // CanShow is then appended.
                List<Attribute> attributes = new List<Attribute>();

                foreach (Attribute attr in _descriptor.Attributes)
                {
                    if (!(_descriptor.PropertyType == typeof(Color) && attr is EditorAttribute))
                    {
                        if (!(attr is BrowsableAttribute))
                        {
                            attributes.Add(attr);
                        }
                    }

                }


                if (_spa.CanShow)
                {
                    attributes.Add(new BrowsableAttribute(true));
                }
                else
                {
                    attributes.Add(new BrowsableAttribute(false));
                }

                return new AttributeCollection(attributes.ToArray());
            }
        }

        public override Type ComponentType
        {
            get { return _descriptor.ComponentType; }
        }

        public override TypeConverter Converter
        {
            get
            {
                if (IsSkinCollection)
                {
                    // Lets the grid expand the collection's own members. Together with IsReadOnly
                    // and the plain UITypeEditor in GetEditor, the collection is edited member by
                    // member rather than replaced.
                    return new ExpandableObjectConverter();
                }
                else
                {
                    return base.Converter;
                }
            }
        }

        public PropertyDescriptor Descriptor
        {
            get { return _descriptor; }
        }

        bool IsSkinCollection
        {
            // Checked by reflection on each access, including attributes inherited by the property
            // type.
            get { return PropertyType.GetCustomAttributes(typeof(SkinCollectionAttribute), true).Length > 0; }
        }

        public override bool IsReadOnly
        {
            get
            {
                if (IsSkinCollection)
                {
                    return true;
                }

                return _descriptor.IsReadOnly;
            }
        }

        public bool LastShouldSerializeValue
        {
            get { return _lastShouldSerializeValue; }
        }

        public object LastValue
        {
            get { return _lastValue; }
        }

        public override Type PropertyType
        {
            get { return _descriptor.PropertyType; }
        }

        public event EventHandler AfterSetValue;
        protected void OnAfterSetValue()
        {
            if (AfterSetValue != null)
                AfterSetValue(this, new EventArgs());
        }

        public override bool CanResetValue(object component)
        {
            return _descriptor.CanResetValue(GetComponent(component));
        }

        private object GetComponent(object component)
        {
            object c = component;


            // Unwrapping happens first, so the ToolStripItem check below applies to the wrapped
            // object.
            if (component is SkinTypeDescriptor)
            {
                c = ((SkinTypeDescriptor)component).Object;
            }

            // Hack for ToolStripItem Descriptor
            if (c is ToolStripItem && _descriptor.ComponentType.IsSubclassOf( typeof(ToolStrip)))
            {
                c = ((ToolStripItem)c).Owner;
            }
            return c;
        }

        public override object GetEditor(Type editorBaseType)
        {
            object o;

            // Image and Bitmap share one editor; Color uses SkinColorTypeEditor, which matches the
            // Editor attributes stripped in Attributes.
            if (_descriptor.PropertyType == typeof(Image))
            {
                o = new SkinBitmapTypeEditor();
            }
            else if (_descriptor.PropertyType == typeof(Bitmap))
            {
                o = new SkinBitmapTypeEditor();
            }
            else if (_descriptor.PropertyType == typeof(ImageList))
            {
                o = new SkinImageListTypeEditor();
            }
            else if (_descriptor.PropertyType == typeof(ImageList.ImageCollection))
            {
                o = new ImageCollectionTypeEditor();
            }
            else if (_descriptor.PropertyType == typeof(Color))
            {
                o = new SkinColorTypeEditor();
            }
            else if (IsSkinCollection)
            {
                o = new UITypeEditor();
            }
            else
            {
                o = base.GetEditor(editorBaseType);
            }
            return o;
        }

        public override object GetValue(object component)
        {
            object value = null;
            // hack for ToolStripItem
            if (component is SkinTypeDescriptor)
            {
                object c = ((SkinTypeDescriptor)component).Object;
                // Visible is special-cased only for wrapped components. For a Control, it reads
                // the visible bit of the native window style (touching Handle creates the handle
                // if needed). For a ToolStripItem, it uses Available.
                if (_descriptor.Name == "Visible")
                {
                    if ( c is Control)
                    {
                        value = ((Winapi.GetWindowLong(((Control)c).Handle, Winapi.GWL_STYLE) & Winapi.WS_VISIBLE) != 0);
                    }
                    else if (c is ToolStripItem)
                    {
                        value = ((ToolStripItem)c).Available;
                    }
                }
            }
            // A genuinely null property value also falls through to the normal read.
            if (value == null)
            {
                value = _descriptor.GetValue(GetComponent(component));
                // Skin objects and image lists are returned wrapped. When they come back,
                // GetComponent unwraps them again.
                if (value is ISkinObject || value is ImageList)
                {
                    value = new SkinTypeDescriptor(value, value.GetType());
                }
            }
            return value;
        }

        public override void ResetValue(object component)
        {
            // Because it comes through GetValue, the stored value may be a SkinTypeDescriptor
            // wrapper rather than the raw object.
            _lastShouldSerializeValue = ShouldSerializeValue(component);
            _lastValue = GetValue(component);
            try
            {
                _descriptor.ResetValue(GetComponent(component));
            }
            catch (Exception ee)
            {
                // Errors are shown to the user instead of propagating. A reset never raises
                // AfterSetValue.
                MessageBox.Show(ee.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        public override void SetValue(object component, object value)
        {
            object c = GetComponent(component);

            // The snapshot is taken before the attempt, so after a failed set LastValue still
            // holds the unchanged current value.
            _lastShouldSerializeValue = ShouldSerializeValue(component);
            _lastValue = GetValue(component);

            try
            {
                _descriptor.SetValue(c, value);
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;

            }

            // Reached only when the wrapped set did not throw.
            OnAfterSetValue();
        }

        public override bool ShouldSerializeValue(object component)
        {
            return _descriptor.ShouldSerializeValue(GetComponent(component));
        }
    }
}
