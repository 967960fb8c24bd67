/*
 * Reduces a property descriptor's attributes to a skin category, a browsable flag, a
 * reference-component flag, a default value and an optional custom-visibility rule. All of this is
 * read once, in the constructor. The getters then decide whether the property is shown in the
 * editor, whether it is saved, and whether its value is saved. When no attribute decides,
 * browsability falls back to writability, and the skin category falls back to browsability.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CPC;

namespace DaldeRix.Skins
{
    public class SkinPropertyAttributes
    {
        SkinPropertyType _skinType;
        bool _isBrowseble;
        bool _isReferenceComponent;
        DefaultValueAttribute _defaultValue;
        object _component;
        private CustomVisiblePropertyAttribute _cvpAttribute;

        public SkinPropertyAttributes(PropertyDescriptor pd, object component)
        {
            // These flags record whether an attribute explicitly decided each setting, so the
            // fallbacks after the loop run only when none did.
            bool isSetSkinProperty = false;
            bool isSetBrowseable = false;

            _skinType = SkinPropertyType.IsNotSkinProperty;
            _isReferenceComponent = false;
            _defaultValue = null;
            _component = component;

            try
            {

                // The checks are an else-if chain, so when several matching attributes appear, the
                // last one in the collection wins for _skinType.
                foreach (Attribute attr in pd.Attributes)
                {

                    if (attr is BrowsableAttribute)
                    {
                        isSetBrowseable = true;
                        _isBrowseble = ((BrowsableAttribute)attr).Browsable;
                    }
                    else if (attr is SkinReferenceComponentAttribute)
                    {
                        isSetSkinProperty = true;
                        _isReferenceComponent = true;
                        _skinType = ((SkinReferenceComponentAttribute)attr).SkinType;
                    }
                    else if (attr is SkinPropertyAttribute)
                    {
                        isSetSkinProperty = true;
                        _skinType = ((SkinPropertyAttribute)attr).SkinType;
                    }
                    else if (attr is DefaultValueAttribute)
                    {
                        _defaultValue = (DefaultValueAttribute)attr;
                    }
                    else if (attr is CustomVisiblePropertyAttribute)
                    {
                        _cvpAttribute = (CustomVisiblePropertyAttribute)attr;
                    }

                }
            }
            catch (Exception ee)
            {
                // A failure while enumerating is logged and construction continues, so whatever
                // was collected before it still feeds the fallbacks below.
                UILog.Log("SkinPropertyAttributes Error! " + ee.ToString());
            }

            if (!isSetBrowseable)
            {
                // ImageList.Images is read-only, so without this case the rule below would hide
                // it.
                if (pd.ComponentType == typeof(ImageList) && pd.PropertyType == typeof(ImageList.ImageCollection))
                {
                    _isBrowseble = true;
                }
                else
                {
                    // For example, a read-only property with no Browsable attribute becomes
                    // non-browsable, and the next block then makes it IsNotSkinProperty.
                    _isBrowseble = !pd.IsReadOnly;
                }
            }

            if (!isSetSkinProperty)
            {
                // An explicit Browsable(false) with no skin attribute therefore gives
                // IsNotSkinProperty.
                if (_isBrowseble)
                {
                    _skinType = SkinPropertyType.IsSkinProperty;
                }
                else
                {
                    _skinType = SkinPropertyType.IsNotSkinProperty;
                }
            }
        }

        public bool CanShow
        {
            get
            {
                // BrowsebleOnly is shown but not saved, while SaveOnly is saved but not shown.
                bool isVisible = _skinType == SkinPropertyType.IsSkinProperty ||
                    _skinType == SkinPropertyType.BrowsebleOnly;

                // The custom rule can only hide a property that is already visible, never reveal
                // one. It is evaluated on every read and is skipped when there is no component.
                if (isVisible && _component != null && _cvpAttribute != null)
                {
                    isVisible = _cvpAttribute.IsVisible(_component);
                }

                return isVisible;
            }
        }

        public bool CanSave
        {
            get
            {
                return _skinType == SkinPropertyType.IsSkinProperty ||
                    _skinType == SkinPropertyType.SaveOnly;
            }
        }

        public bool CanSaveValue
        {
            get
            {
                // A reference component counts as saved, but its value is excluded, so the
                // reference rather than the contents is persisted.
                return CanSave && !_isReferenceComponent;
            }
        }

        /// <summary>
        /// Null when the property has no DefaultValueAttribute.
        /// </summary>
        internal DefaultValueAttribute DefaultValue
        {
            get { return _defaultValue; }
        }

        public bool IsBrowseble
        {
            get { return _isBrowseble; }
        }

        public SkinPropertyType SkinType
        {
            get { return _skinType; }
        }

        public bool IsReferenceComponent
        {
            get { return _isReferenceComponent; }
        }
    }
}
