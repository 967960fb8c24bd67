/*
 * Records one edit that can be undone and redone: setting or resetting a property, replacing a
 * collection's contents, adding or removing one item, or calling a method, together with the old
 * and new values. Redo applies the new side and Undo the old side, both through reflection or
 * PropertyDescriptor, on the target that InstancePrivate gives. CreateFromGridItem builds a
 * property record from a PropertyGrid item after the edit, and CreateCollection builds a
 * collection record.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;

namespace DaldeRix.SkinEditor.Design
{
	public class Rudo
	{
		/// <summary>
		/// Shared base constructor called by the others; it records the creation time and the kind
		/// of edit.
		/// </summary>
		private Rudo(RudoType type)
		{
			_dateTime = DateTime.Now;
			_methodInfo = null;
			_newResetValue = false;
			_oldResetValue = false;
			_property = null;
			_type = type;
		}

		/// <summary>Initializes a new instance of Rudo to work with the property.</summary>
		internal Rudo(RudoType type, Form form, Component component, PropertyDescriptor property, object instance, 
			bool oldResetValue, object oldValue, bool newResetValue, object newValue) : this(type)
		{
			_component = component;
			_form = form;
			_newResetValue = newResetValue;
			_newValue = newValue;
			_instance = instance;
			_oldResetValue = oldResetValue;
			_oldValue = oldValue;
			_property = property;
		}

		/// <summary>Initializes a new instance of Rudo to work with the method.</summary>
		internal Rudo(Form form, Component component, MethodInfo methodInfo, object instance, 
			object[] oldParams, object[] newParams) : this(RudoType.Method)
		{
			_component = component;
			_form = form;
			_instance = instance;
			_methodInfo = methodInfo;
			_newValue = newParams;
			_oldValue = oldParams;
		}

		#region Properties (9) 

		/// <summary>Gets the form</summary>
		public Form Form { get{return _form;} }

		/// <summary>Gets the component</summary>
		public Component Component { get{return _component;} }

		/// <summary>Gets the method</summary>
		public MethodInfo Method { get{return _methodInfo;} }

		/// <summary>Gets the friendly name of the Instance.</summary>
		public string Name { 
			get{
				return ComponentHost.GetComponentName(_component);
			}
		}

		/// <summary>Gets the new value</summary>
		public object NewValue { get{return _newValue;} }

		/// <summary>Gets the instance</summary>
		public object Instance { get{return _instance;} }

		/// <summary>Gets the instance will be set.</summary>
		private object InstancePrivate
		{
			get
			{
				// A property declared on a ToolStrip subclass but recorded against a ToolStripItem
				// is applied to the item's owner strip.
				if(this.Instance is ToolStripItem && this.Property != null && this.Property.ComponentType.IsSubclassOf(typeof(ToolStrip)))
				{
					return ((ToolStripItem)this.Instance).Owner;
				}
				else
				{
					return this.Instance;
				}
			}
		}

		/// <summary>Gets the old value</summary>
		public object OldValue { get{return _oldValue;} }

		/// <summary>Gets the RudoProperty.</summary>
		public PropertyDescriptor Property { get { return _property;} }

		/// <summary>Gets the Rudo type.</summary>
		public RudoType Type { get{return _type;} }
		#endregion Properties 

		#region Methods (5) 

		/// <summary>
		/// Called after the grid has already applied a change, with oldValue holding the value
		/// before the edit. It returns null when neither the value nor the reset state changed.
		/// </summary>
		internal static Rudo CreateFromGridItem(Form form, Component component, GridItem item, object oldValue)
		{
			PropertyDescriptor pd;
			object value;

			// For a field of a struct, the parent's boxed current value gets the old field value
			// written into it, so the record covers the whole struct. For example, a Size changed
			// from (80,50) to (100,50) by editing Width becomes old (80,50), new (100,50).
			while(item.Parent != null && item.Parent.Value.GetType().IsValueType == true)
			{
				object valueTemp = item.Parent.Value;
				item.PropertyDescriptor.SetValue(valueTemp, oldValue);
				item = item.Parent;
				oldValue = valueTemp;
			}

			// A Font sub-property edit is recorded against the whole Font, with the old font taken
			// from the descriptor's LastValue.
			if(item.Parent.PropertyDescriptor != null && item.Parent.PropertyDescriptor.PropertyType == typeof(Font))
			{
				item = item.Parent;
				oldValue = ((SkinPropertyDescriptor)item.PropertyDescriptor).LastValue;
			}

			// The owning object, unwrapped from SkinTypeDescriptor so Undo and Redo act on the
			// real object.
			value = item.Parent.Value;
			if(value is SkinTypeDescriptor)
			{
				value = ((SkinTypeDescriptor)value).Object;
			}

			// The inner descriptor is stored so the edit is replayed on the real property, not on
			// the skin wrapper.
			pd = item.PropertyDescriptor;
			if(pd is SkinPropertyDescriptor)
			{
				pd = ((SkinPropertyDescriptor)pd).Descriptor;
			}

			// A property that ShouldSerializeValue reports false for is at its default, so it
			// counts as reset.
			bool oldResetValue = !item.PropertyDescriptor.ShouldSerializeValue(value);
			object newValue = item.Value;
			if(newValue is SkinTypeDescriptor)
			{
				newValue = ((SkinTypeDescriptor)newValue).Object;
			}
			bool newResetValue = false;
			if(item.PropertyDescriptor is SkinPropertyDescriptor)
			{
				newResetValue = !((SkinPropertyDescriptor)item.PropertyDescriptor).LastShouldSerializeValue;
			}

			if(oldValue is SkinTypeDescriptor)
			{
				oldValue = ((SkinTypeDescriptor)oldValue).Object;
			}
			Rudo redoundo = null;
			// A record is made only when the value differs or the reset state flipped; two nulls
			// with no reset change give null.
			if((oldValue == null && newValue != null) || 
				(oldValue != null && oldValue.Equals(newValue) == false) || 
				newResetValue != oldResetValue)
			{
				redoundo = new Rudo(RudoType.Property, form, component, pd, value, newResetValue, oldValue, oldResetValue, newValue); 
			}

			return redoundo;
		}

		/// <summary>
		/// The descriptor is built from the collection's name and type on the parent control's
		/// type; neither side is a reset.
		/// </summary>
		internal static Rudo CreateCollection(string collectionName, Type collectionType, Form form, Control parentControl, object[] oldValue, object[] newValue)
		{
			PropertyDescriptor pd = TypeDescriptor.CreateProperty(parentControl.GetType(), collectionName, collectionType);
			return new Rudo(RudoType.Collection, form, parentControl, pd, parentControl, false, oldValue, false, newValue);
		}

		internal void Redo()
		{
			switch(_type)
			{
				// Property
				case RudoType.Property:
					// A reset state takes precedence over the stored value.
					if(_newResetValue == true)
					{
						_property.ResetValue(this.InstancePrivate);
					}
					else
					{
						_property.SetValue(this.InstancePrivate, _newValue);
					}
					break;

				case RudoType.Collection:
					SetCollection(_property, this.InstancePrivate, _newValue);
					break;

				// For Add and Remove, _newValue holds the single item in both directions.
				case RudoType.Add:
					AddToCollection(this.InstancePrivate, _newValue);
					break;
					
				case RudoType.Remove:
					RemoveFromCollection(this.InstancePrivate, _newValue);
					break;

				// Function
				case RudoType.Method:
					// For Method records, _newValue is the argument array.
					_methodInfo.Invoke(this.InstancePrivate, (object[])_newValue);
					break;
			}
		}

		internal void Undo()
		{
			switch(_type)
			{
				// Property
				case RudoType.Property:
					if(_oldResetValue == true)
					{
						_property.ResetValue(this.InstancePrivate);
					}
					else
					{
						_property.SetValue(this.InstancePrivate, _oldValue);
					}
					break;

				case RudoType.Collection:
					SetCollection(_property, this.InstancePrivate, _oldValue);
					break;

				case RudoType.Add:
					// An add is undone by removing the same item, and a removal by adding it back.
					RemoveFromCollection(this.InstancePrivate, _newValue);
					break;

				case RudoType.Remove:
					AddToCollection(this.InstancePrivate, _newValue);
					break;

				// Function
				case RudoType.Method:
					_methodInfo.Invoke(this.InstancePrivate, (object[])_oldValue);
					break;
			}
		}

		 //  Private Methods (4) 

		private static void AddToCollection(object instance, object item)
		{
			// Finds Contains and Add overloads that take exactly the item's runtime type, and
			// throws if the item is already in the collection.
			Type instanceType = instance.GetType();
			if((bool)(instanceType.GetMethod("Contains", new Type[] {item.GetType()}).Invoke(instance, new object[]{item})))
			{
				throw new Exception("Item already exists");
			}
			else
			{
				instanceType.GetMethod("Add", new Type[]{item.GetType()}).Invoke(instance, new object[] {item});
			}
		}

		private static void RemoveFromCollection(object instance, object item)
		{
			// Remove is looked up by name only, with no parameter types.
			instance.GetType().GetMethod("Remove").Invoke(instance, new object[] {item});
		}

		private static void SetCollection(PropertyDescriptor pd, object instance, object value)
		{
			// The collection is read from the property and then cleared and refilled with
			// AddRange. AddRange is looked up on the property's declared type and must accept the
			// array's exact runtime type.
			object collInstance = pd.GetValue(instance);
			Type instanceType = pd.PropertyType;
			MethodInfo clearMethod = instanceType.GetMethod("Clear");
			MethodInfo addMethod = instanceType.GetMethod("AddRange", new Type[] {value.GetType()});
			clearMethod.Invoke(collInstance, new object[0]);
			addMethod.Invoke(collInstance, new object[] { value });
		}

		#endregion Methods 

		#region Fields (13) 

		private Component _component;
		private DateTime _dateTime;
		private Form _form;
		private object _instance;
		private MethodInfo _methodInfo;
		private bool _newResetValue;
		/// <summary>
		/// The new value, the item for Add and Remove, or the argument array for Method; _oldValue
		/// mirrors it.
		/// </summary>
		private object _newValue;
		private bool _oldResetValue;
		private object _oldValue;
		private PropertyDescriptor _property;
		private RudoType _type;

		#endregion Fields 
	}
}
