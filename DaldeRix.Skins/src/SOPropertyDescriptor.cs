/*
 * Wraps another property descriptor and adds the skin settings from a SkinPropertyAttributes
 * object. Every PropertyDescriptor member passes straight through to the wrapped descriptor, and
 * the skin members pass through to the attributes. The default value is read from the attributes
 * the first time DefaultValue or HaveDefaultValue is read, then cached.
 */
using System;
using System.ComponentModel;

namespace DaldeRix.Skins
{
	public class SOPropertyDescriptor : PropertyDescriptor
	{
		#region Fields

		private PropertyDescriptor _pd;
		private SkinPropertyAttributes _spa;
		/// <summary>
		/// Set once FindDefaultValue has run, so the attribute default is read only on the first
		/// access of DefaultValue or HaveDefaultValue.
		/// </summary>
		private bool _dvFlag;
		private bool _haveDefaultValue;
		private object _defaultValue;

		#endregion
		#region Ctors

		/// <summary>
		/// Passing pd to base(pd) copies its name and attributes, while _pd keeps it for the value
		/// and type calls below.
		/// </summary>
		public SOPropertyDescriptor(PropertyDescriptor pd, SkinPropertyAttributes spa) : base(pd)
		{
			_pd = pd;
			_spa = spa;
			_dvFlag = false;
			_haveDefaultValue = false;
			_defaultValue = null;
		}

		#endregion
		#region Properties

		public object DefaultValue
		{
			get
			{
				// Both getters share this check, so whichever is read first fills both cached
				// values.
				if (!_dvFlag)
				{
					FindDefaultValue();
				}
				return _defaultValue;
			}
		}

		public bool HaveDefaultValue
		{
			get
			{
				if (!_dvFlag)
				{
					FindDefaultValue();
				}
				return _haveDefaultValue;
			}
		}

		#endregion
		#region Methods

		private void FindDefaultValue()
		{
			_dvFlag = true;
			// A null DefaultValue on the attributes means no default was declared; otherwise its
			// Value is cached, and that Value may itself be null.
			_haveDefaultValue = (_spa.DefaultValue != null);
			if (_haveDefaultValue)
			{
				_defaultValue = _spa.DefaultValue.Value;
			}
			else
			{
				_defaultValue = null;
			}
		}

		public override string ToString()
		{
			// Returns the property name, so lists and editors show the bare name.
			return this.Name;
		}

		#endregion
		#region SkinPropertyAttributes

		public bool CanSave
		{
			get
			{
				return _spa.CanSave;
			}
		}

		public bool CanSaveValue
		{
			get
			{
				return _spa.CanSaveValue;
			}
		}

		public bool CanShow
		{
			get
			{
				return _spa.CanShow;
			}
		}

		public bool IsBrowseble
		{
			get
			{
				return _spa.IsBrowseble;
			}
		}

		public bool IsReferenceComponent
		{
			get
			{
				return _spa.IsReferenceComponent;
			}
		}

		public SkinPropertyType SkinType
		{
			get
			{
				return _spa.SkinType;
			}
		}

		#endregion	
		#region PropertyDescriptor

		public override bool CanResetValue(object component)
		{
			return _pd.CanResetValue(component);
		}

		public override Type ComponentType
		{
			get
			{
				return _pd.ComponentType;
			}
		}

		public override object GetValue(object component)
		{
			return _pd.GetValue(component);
		}

		public override bool IsReadOnly
		{
			get
			{
				return _pd.IsReadOnly;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return _pd.PropertyType;
			}
		}

		public override void ResetValue(object component)
		{
			_pd.ResetValue(component);
		}

		public override void SetValue(object component, object value)
		{
			_pd.SetValue(component, value);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return _pd.ShouldSerializeValue(component);
		}

		#endregion
	}
}
