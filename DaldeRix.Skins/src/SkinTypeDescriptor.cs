using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace DaldeRix.Skins
{
	/// <summary>
	/// <para>Skin Type Base Descriptor</para>
	/// Skin Type Base Descriptor.
	/// </summary>
	public class SkinTypeDescriptor : ICustomTypeDescriptor, IDisposable
	{

        /// <summary>
        /// <para>Locaiton of the object.</para>
        /// Locaiton of the object.
        /// </summary>
		private Point _location;

        /// <summary>
        /// <para>Underlying Object</para>
        /// Underlying Object.
        /// </summary>
		private Object _object;
        /// <summary>
        /// <para>Type of Object</para>
        /// Type of Object.
        /// </summary>
		private Type   _type;

		public SkinTypeDescriptor(Object obj)
			: this(obj, obj.GetType())
		{
		}

        /// <summary>
        /// <para>Initializes a new Descriptor Base.</para>
        /// Initializes a new Descriptor Base.
        /// </summary>
        /// <param name="obj">Object to reference</param>
        /// <param name="type">Type of Object</param>
		public SkinTypeDescriptor(Object obj, Type type)
		{
			// The object and type are stored as given: neither is checked for null, and the type
			// is not checked against the object, so the descriptor reports whatever type the
			// caller passes.
			_object = obj;
			_type   = type;

			// Location is captured only for a Form; for any other object it stays Point.Empty.
			if(_object is Form)
			{
				_location = ((Form)_object).Location;
			}
		}

        /// <summary>
        /// <para>Does the type have the Skin Collection Attribute?</para>
        /// Does the type have the Skin Collection Attribute?
        /// </summary>
		protected bool IsSkinCollection
		{
			get
			{
				// Inherited attributes count, so a type derived from a skin collection is also
				// listed item by item.
				return _type.GetCustomAttributes(typeof(SkinCollectionAttribute), true).Length != 0;
			}
		}

        /// <summary>
        /// <para>Reference to the Object.</para>
        /// Reference to the Object.
        /// </summary>
		public Object Object
		{
			get
			{
				return _object;
			}
		}

        /// <summary>
        /// <para>Type of Object.</para>
        /// Type of Object.
        /// </summary>
		public Type Type
		{
			get
			{
				return _type;
			}
		}

        /// <summary>
        /// <para>Gets the Custom Type Description Attributes.</para>
        /// Gets the custom type description attributes.
        /// </summary>
        /// <returns></returns>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(_type);
		}

        /// <summary>
        /// <para>Gets the Class Name</para>
        /// Gets the custom type description class name.
        /// </summary>
        /// <returns></returns>
		public String GetClassName()
		{
			return TypeDescriptor.GetClassName(_type);
		}

        /// <summary>
        /// <para>Gets the Component Name.</para>
        /// Gets the custom type description component name.
        /// </summary>
        /// <returns></returns>
		public String GetComponentName()
		{
			return TypeDescriptor.GetComponentName(_object);
		}

        /// <summary>
        /// <para>Gets the Type Converter.</para>
        /// Gets the custom type description Type Converter.
        /// </summary>
        /// <returns></returns>
		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(_type);
		}

        /// <summary>
        /// <para>Gets the Default Event</para>
        /// Gets the custom type dsecription default event.
        /// </summary>
        /// <returns></returns>
		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(_type);
		}

        /// <summary>
        /// <para>Gets the Default Property</para>
        /// Gets the custom type description default property.
        /// </summary>
        /// <returns></returns>
		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(_type);
		}

        /// <summary>
        /// <para>Gets the editor for the object.</para>
        /// Gets the editor for the object for the given base editor type.
        /// </summary>
        /// <param name="editorBaseType"></param>
        /// <returns></returns>
		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(_type, editorBaseType);
		}

        /// <summary>
        /// <para>Gets the events for the given type with given attributes..</para>
        /// Gets the events that matches a given type and is applied the given attributes..
        /// </summary>
        /// <param name="attributes">Attributes to apply to type.</param>
        /// <returns></returns>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(_type, attributes);
		}

        /// <summary>
        /// <para>Gets all the events for the object.</para>
        /// Gets the events for the type of the underlaying object.
        /// </summary>
        /// <returns></returns>
		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(_type);
		}

        /// <summary>
        /// <para>Gets the all the properties for this type.</para>
        /// Gets the all the properties for a given type, ignoring any browsable attribute in the filter.
        /// </summary>
        /// <param name="attributes"></param>
        /// <returns></returns>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// Skin collections skip attribute filtering entirely and require the object to
			// implement IList, or the cast below throws.
			if (IsSkinCollection)
			{
				return GetCollectionAsProperties();
			}

            // Browsable filters are dropped so properties hidden from the normal editor still
            // appear; other filters such as SkinPropertyAttribute still apply. A null array throws
            // here.
            List<Attribute> modifiedAttibutes = new List<Attribute>(attributes.Length);
            foreach (Attribute attibute in attributes)
            {
                if (!(attibute is BrowsableAttribute))
                {
                    modifiedAttibutes.Add(attibute);
                }
            }

            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(_type, modifiedAttibutes.ToArray());
			return GetSkinPropertyDescriptors(pdc);
		}

        /// <summary>
        /// <para>Get the properties for the object.</para>
        /// Get the properties for the object type.
        /// </summary>
        /// <returns></returns>
		public PropertyDescriptorCollection GetProperties()
		{ 
			// By default only properties matching SkinPropertyAttribute are listed.
			Attribute[] editors = new Attribute[] { new SkinPropertyAttribute() };
			return GetProperties(editors);
		}

        /// <summary>
        /// <para>Get Owner of the Property</para>
        /// Gets the owner for a given property descriptor.
        /// </summary>
        /// <param name="pd"></param>
        /// <returns></returns>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// The descriptor itself is the owner, so the editor goes through it rather than the
			// raw object.
			return this;
		}

        /// <summary>
        /// <para>Used to dispose the type descriptor.</para>
        /// Used to dispose the descriptor.
        /// </summary>
		public void Dispose()
		{
			// Disposing the descriptor disposes the wrapped object, so one wrapped around a live
			// control also disposes that control.
			if (_object is IDisposable)
			{
				((IDisposable)_object).Dispose();
			}
		}

        /// <summary>
        /// <para>Get Collection as Properties.</para>
        /// Get the collection as a collection of properties.
        /// </summary>
        /// <returns></returns>
		private PropertyDescriptorCollection GetCollectionAsProperties()
		{
			PropertyDescriptorCollection pdc = new PropertyDescriptorCollection(null);
			IList collection = (IList)Object;

			// Each entry is named by its index, for example three items give entries 0, 1 and 2. A
			// null item throws on GetType.
			for (int i = 0; i<collection.Count; i++)
			{
				pdc.Add(new ItemAsPropertyDescriptor(i, Type, collection[i].GetType()));
			}
			return pdc;
		}

        /// <summary>
        /// <para>Get all the skin attributed Property Descriptors.</para>
        /// Get all the Skin Property Descriptors.
        /// </summary>
        /// <param name="pdc"></param>
        /// <returns></returns>
		private PropertyDescriptorCollection GetSkinPropertyDescriptors(PropertyDescriptorCollection pdc)
		{
			List<PropertyDescriptor> list = new List<PropertyDescriptor>();
			foreach(var d in pdc)
				list.Add(new SkinPropertyDescriptor((PropertyDescriptor)d, Object));

			// Strip layout settings are offered only for an item whose owner is an auto-created
			// SkinToolStrip holding this single item.
			if (Object is ToolStripItem && ((ToolStripItem)Object).Owner is SkinToolStrip)
			{
				var skinToolStrip = (SkinToolStrip)((ToolStripItem)Object).Owner as SkinToolStrip;
				if(skinToolStrip != null && SkinForm.IsAutoCreated(skinToolStrip))
				{
					if(skinToolStrip.Items.Count == 1)
					{
						// The list is copied first because removing from it while enumerating it
						// would throw.
						var props = new PropertyDescriptor[list.Count];
						list.CopyTo(props);
						foreach(var pd in props)
						{
							// The item's own Size and AutoSize are removed so the strip's Size
							// added below is the only entry of that name.
							if(pd.Name == "Size" || pd.Name == "AutoSize")
							{
								list.Remove(pd);
							}
						}


						PropertyDescriptor pp;

						// These are built on SkinToolStrip's type, yet paired with the item object
						// like every other entry.
						pp = TypeDescriptor.CreateProperty(typeof(SkinToolStrip), "Anchor",           typeof(AnchorStyles));
						list.Add(new SkinPropertyDescriptor(pp, Object));

						pp = TypeDescriptor.CreateProperty(typeof(SkinToolStrip), "Dock",             typeof(DockStyle));
						list.Add(new SkinPropertyDescriptor(pp, Object));

						pp = TypeDescriptor.CreateProperty(typeof(SkinToolStrip), "ImageScalingSize", typeof(Size));
						list.Add(new SkinPropertyDescriptor(pp, Object));

						pp = TypeDescriptor.CreateProperty(typeof(SkinToolStrip), "Size",             typeof(Size));
						list.Add(new SkinPropertyDescriptor(pp, Object));
					}
				}
			}

			return new PropertyDescriptorCollection(list.ToArray());
		}

        /// <summary>
        /// <para>To String.</para>
        /// Returns a string of the object.
        /// </summary>
        /// <returns></returns>
		public override String ToString()
		{
			// Throws if the descriptor was created with a null object.
			return _object.ToString();
		}
		
	}
}
