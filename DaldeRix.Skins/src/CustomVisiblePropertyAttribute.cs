using System;
using System.Reflection;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Attribute set to display a property in property grid only for specified values and not otherwise.
	/// The attribute should be set to property getter.
	/// </summary>
	public class CustomVisiblePropertyAttribute : Attribute
	{
		private string _propertyName;
		private object[] _values;

		/// <summary>
		/// Constructor
		/// </summary>
		public CustomVisiblePropertyAttribute(string propertyName, params object[] values)
		{
			_propertyName = propertyName;
			_values = values;
		}

		/// <summary>
		/// Gets name of property
		/// </summary>
		public string PropertyName
		{
			get { return _propertyName; }
		}

		/// <summary>
		/// Gets the values on which the property should be displayed on property grid.
		/// </summary>
		public object[] Values
		{
			get { return _values; }
		}

		/// <summary>
		/// Tells is the given object is visible
		/// </summary>
		public bool IsVisible(object obj)
		{
			// Non-public instance properties count too; when the object has no such property, the
			// setting is always shown.
			PropertyInfo prop = obj.GetType().GetProperty(PropertyName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
			if (prop == null)
				return true;

			object propertyValue = prop.GetValue(obj, new object[] { });

			// Boxed Equals needs the listed value's exact type, so 1 will not match 1L; with no
			// listed values the setting is hidden.
			foreach (object value in Values)
			{
				if (object.Equals(propertyValue, value))
					return true;
			}

			return false;
		}
	}
}
