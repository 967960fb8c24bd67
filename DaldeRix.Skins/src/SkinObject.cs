/*
 * Serves as the base for every skin entry and holds the static logic that turns an object's
 * savable properties into entries and applies them back. GetSkinProperties walks the cached
 * descriptor list from GetSkinPropertyInfos and builds entries through CreateSkinObject.
 * SetSkinProperties walks the same list in the same order and writes values, defaults or nulls
 * back onto an object. Entries are written by GetXmlElement and SetAttributes and rebuilt by
 * GetSkinObjectFromXml, which picks the subclass from the stored object-type attribute and
 * resolves value types through GetType's caches. Static state is shared across calls: the type and
 * descriptor caches, the clone cache bracketed by StartCloneObjects and StopCloneObjects, and the
 * image-list cache flag that each entry point turns on and then restores.
 */
#region Using directives

using System;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;

#endregion

namespace DaldeRix.Skins
{
    public abstract class SkinObject
    {
        /// <summary>
        /// These attribute names are written by SetAttributes and read back by the XML constructor
        /// and GetSkinObjectFromXml, so changing them breaks reading of skins already saved.
        /// </summary>
        internal static string ATTR_NAME = "name";
        internal static string ATTR_OBJTYPE = "skinObjectType";
        internal static string ATTR_VALUETYPE = "valueType";
        internal static string ATTR_REFERENCESKIN = "referenceSkin";

        /// <summary>
        /// Non-null only between StartCloneObjects and StopCloneObjects. It maps each cloneable
        /// source value to the one clone made for it in that session.
        /// </summary>
        internal static Dictionary<Object, Object> CloneCash = null;

        /// <summary>
        /// Fallback form used by SetSkinProperties to resolve reference components of objects that
        /// have no parent form. Every constructor of this class clears it, so it only holds a form
        /// set since the last entry was created.
        /// </summary>
        private static SkinForm _lastSkinForm;

        public static event SkinObjectCloneHandler StartCloneEvent;

        public static event SkinObjectCloneHandler StopCloneEvent;

        /// <summary>
        /// Per-type cache of savable descriptors, filled once by GetSkinPropertyInfos and never
        /// invalidated.
        /// </summary>
        private static Dictionary<Type, SOPropertyDescriptor[]> _propertyInfoDir = new Dictionary<Type, SOPropertyDescriptor[]>();
        private static System.Reflection.Assembly[] _assemblies = null;
        /// <summary>
        /// Cache of full type names resolved by GetType; only successful lookups are stored.
        /// </summary>
        private static Dictionary<string, Type> _typeDir = null;

        private string _name;
        private Type _valueType;
        private SkinObject _referenceSkin = null;
        private string _referenceSkinPath = null;
        private SkinObjectCollection _topCollection = null;
        /// <summary>
        /// Maps short type names to types across all loaded assemblies. BuildShortTypeDirectory
        /// builds it and rebuilds it whenever a short-name lookup misses.
        /// </summary>
        private static Dictionary<string, Type> _shortTypeDir = null;


        protected SkinObject(string name, Type valueType)
        {
            _lastSkinForm = null;
            _name = name;
            _valueType = valueType;
        }

        /// <summary>
        /// Restores the common fields from an element written by SetAttributes. GetType may throw
        /// TypeLoadException for an unknown value type, and GetSkinObjectFromXml catches that to
        /// drop the entry.
        /// </summary>
        protected SkinObject(XmlElement xmlElement, SkinObjectCollection topCollection)
        {
            _lastSkinForm = null;

            string strValueType = xmlElement.GetAttribute(ATTR_VALUETYPE);
            _valueType = GetType(strValueType);

            if (_valueType != null)
            {
                // A value type marked with RealTypeAttribute is replaced by the type that
                // attribute names, and the entry then works with that type.
                object[] attrs = _valueType.GetCustomAttributes(typeof(RealTypeAttribute), false);

                if (attrs.Length > 0 && attrs[0] is RealTypeAttribute)
                    _valueType = ((RealTypeAttribute)attrs[0]).RealType;
            }

            _name = xmlElement.GetAttribute(ATTR_NAME);
            _referenceSkinPath = xmlElement.GetAttribute(ATTR_REFERENCESKIN);
            _topCollection = topCollection;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public Type ValueType
        {
            get
            {
                return _valueType;
            }
        }

        /// <summary>
        /// Resolved lazily through the top collection's FindByPath and then cached. A failed lookup
        /// leaves it null and is retried on the next access. Resolving on demand lets an entry
        /// refer to entries loaded after it.
        /// </summary>
        internal SkinObject ReferenceSkin
        {
            get
            {
                if (_referenceSkin != null)
                    return _referenceSkin;

                if (_topCollection != null && _referenceSkinPath != null && _referenceSkinPath != "")
                    _referenceSkin = _topCollection.FindByPath(_referenceSkinPath);

                return _referenceSkin;
            }
        }

        public string ReferenceSkinPath
        {
            get
            {
                return _referenceSkinPath;
            }
            set
            {
                if (_referenceSkinPath != value)
                {
                    // Dropping the cached target forces the next ReferenceSkin read to resolve the
                    // new path.
                    _referenceSkinPath = value;
                    _referenceSkin = null;
                }
            }
        }

        internal SkinObjectCollection TopCollection
        {
            get
            {
                return _topCollection;
            }
            set
            {
                _topCollection = value;
            }
        }

        /// <summary>
        /// Must precede StopCloneObjects; StartCloneEvent handlers run after the cache already
        /// exists.
        /// </summary>
        public static void StartCloneObjects()
        {
            CloneCash = new Dictionary<object, object>();

            if (StartCloneEvent != null)
                StartCloneEvent();
        }

        /// <summary>
        /// Discards the clone cache so later Clone calls copy values independently again, then
        /// raises StopCloneEvent.
        /// </summary>
        public static void StopCloneObjects()
        {
            CloneCash.Clear();
            CloneCash = null;

            if (StopCloneEvent != null)
                StopCloneEvent();
        }

        public abstract SkinObject Clone();

        protected internal virtual XmlElement GetXmlElement(XmlDocument xmlDocument)
        {
            // The element is named after the runtime class's short name. Readers pick the class
            // from the object-type attribute, not from this name.
            XmlElement xmlElement = xmlDocument.CreateElement(GetType().Name);
            SetAttributes(xmlElement);

            return xmlElement;
        }

        internal void SetAttributes(XmlElement xmlElement)
        {
            if (_name != null)
                xmlElement.SetAttribute(ATTR_NAME, _name);

            // The full class name stored here is what GetSkinObjectFromXml compares to choose
            // which subclass to rebuild.
            xmlElement.SetAttribute(ATTR_OBJTYPE, GetType().FullName);
            if (_valueType != null)
                xmlElement.SetAttribute(ATTR_VALUETYPE, _valueType.FullName);

            if (_referenceSkinPath != null && _referenceSkinPath != "")
                xmlElement.SetAttribute(ATTR_REFERENCESKIN, _referenceSkinPath);
        }

        protected internal abstract void SetValue(string name, object obj);

        internal void SetName(string name)
        {
            _name = name;
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Chooses the entry class from the value. Null gives SkinNullObject; an ISkinObject
        /// supplies its own entry, renamed to name; Font and ImageList get their own entries;
        /// Control subclasses get SkinControlObject; anything else becomes a SkinPropertyObject.
        /// For example, a Color value passed with a null valueType takes its type from
        /// value.GetType() and ends as a SkinPropertyObject.
        /// </summary>
        public static SkinObject CreateSkinObject(string name, Type valueType, object value)
        {
            SkinObject so = null;
            // Turns the image-list cache on for the whole call. Only an outermost caller, whose
            // flag was off, starts a fresh ImageListCash, so nested calls share one cache. The
            // finally block restores the previous flag.
            bool oldUsingImageListCash = SkinImageListObject.UsingImageListCash;

            SkinImageListObject.UsingImageListCash = true;

            if (!oldUsingImageListCash)
                SkinImageListObject.ImageListCash = new List<ImageList>();

            try
            {
                // With neither a type nor a value there is nothing to derive the property type
                // from.
                if (valueType == null && value == null)
                {
                    SkinImageListObject.UsingImageListCash = oldUsingImageListCash;
                    throw new ArgumentException("Не удаётся ни как определить из этих значений тип свойства.");
                }

                if (valueType == null)
                    valueType = value.GetType();

                if (value == null)
                    so = new SkinNullObject(name, valueType);
                else if (value is ISkinObject)
                {
                    so = ((ISkinObject)value).GetSkinObject();
                    so._name = name;
                }
                else if (value is Font)
                    so = new SkinFontObject(name, (Font)value);
                else if (value is ImageList)
                    so = new SkinImageListObject(name, (ImageList)value);
                else
                    if (valueType.IsSubclassOf(typeof(Control)))
                        so = new SkinControlObject(name, valueType, (Control)value);
                    else
                        so = new SkinPropertyObject(name, valueType, value, true);
            }
            finally
            {
                SkinImageListObject.UsingImageListCash = oldUsingImageListCash;
            }

            return so;
        }

        /// <summary>
        /// Returns null for a null object. Otherwise it returns one entry per savable property of
        /// type, in GetSkinPropertyInfos order, which is the same order SetSkinProperties later
        /// walks.
        /// </summary>
        public static SkinObjectCollection GetSkinProperties(Type type, object obj)
        {
            if (obj == null)
                return null;

            SkinObjectCollection skinObjectList = new SkinObjectCollection();

            foreach (SOPropertyDescriptor property in GetSkinPropertyInfos(type))
            {
                object value = property.GetValue(obj);
                SkinObject so = null;

                if (value == null)
                    so = new SkinNullObject(property.Name, property.PropertyType);
                else
                    if (property.Name == "Visible")
                    {
                        // For Visible, a Control's own WS_VISIBLE window-style bit is read,
                        // because Control.Visible also reports false while a parent is hidden.
                        // ToolStripItem.Available plays the same role for tool strip items.
                        // Reading Handle creates the window handle if it does not exist yet.
                        object o = null;

                        if (obj is Control)
                            o = (Winapi.GetWindowLong(((Control)obj).Handle, Winapi.GWL_STYLE) & Winapi.WS_VISIBLE) != 0;
                        else if (obj is ToolStripItem)
                            o = ((ToolStripItem)obj).Available;

                        if (o != null)
                            so = new SkinPropertyObject(property.Name, property.PropertyType, o, false);
                    }
                    else if (property.Name == "BackColor")
                    {
                        // A BackColor that is not explicitly set and has no declared default is
                        // stored as Color.Empty rather than as its current, possibly inherited,
                        // colour.
                        if (!property.ShouldSerializeValue(obj) && !property.HaveDefaultValue)
                            so = new SkinPropertyObject(property.Name, property.PropertyType, Color.Empty, false);
                    }

                // Values not handled above end up here, including Visible on objects that are
                // neither controls nor tool strip items. Reference components are stored by
                // reference rather than by value.
                if (so == null)
                {
                    if (property.IsReferenceComponent)
                        so = new SkinReferenceComponentObject(property.Name, value.GetType(), value);
                    else
                        so = CreateSkinObject(property.Name, property.PropertyType, property.GetValue(obj));
                }

                skinObjectList.Add(so);
            }

            return skinObjectList;
        }

        /// <summary>
        /// Picks the subclass by comparing the stored object-type attribute with each known class's
        /// full name. An unknown name is created by reflection through its (XmlElement,
        /// SkinObjectCollection) constructor. If a known constructor throws TypeLoadException, null
        /// is returned. The image-list cache is handled as in CreateSkinObject.
        /// </summary>
        internal static SkinObject GetSkinObjectFromXml(XmlElement xmlElement, SkinObjectCollection topCollection)
        {
            SkinObject so = null;
            bool typeNotFound = false;

            bool oldUsingImageListCash = SkinImageListObject.UsingImageListCash;

            SkinImageListObject.UsingImageListCash = true;

            if (!oldUsingImageListCash)
                SkinImageListObject.ImageListCash = new List<ImageList>();

            try
            {
                string mode = xmlElement.GetAttribute(ATTR_OBJTYPE);

                try
                {
                    if (mode == typeof(SkinPropertyObject).FullName)
                        so = new SkinPropertyObject(xmlElement, topCollection);

                    if (mode == typeof(SkinControlObject).FullName)
                        so = new SkinControlObject(xmlElement, topCollection);

                    if (mode == typeof(SkinNullObject).FullName)
                        so = new SkinNullObject(xmlElement, topCollection);

                    if (mode == typeof(SkinItemsObject).FullName)
                        so = new SkinItemsObject(xmlElement, topCollection);

                    if (mode == typeof(SkinArrayObject).FullName)
                        so = new SkinArrayObject(xmlElement, topCollection);

                    if (mode == typeof(SkinColorObject).FullName)
                        so = new SkinColorObject(xmlElement, topCollection);

                    if (mode == typeof(SkinImageListObject).FullName)
                        so = new SkinImageListObject(xmlElement, topCollection);

                    if (mode == typeof(SkinFontObject).FullName)
                        so = new SkinFontObject(xmlElement, topCollection);

                    if (mode == typeof(SkinReferenceComponentObject).FullName)
                        so = new SkinReferenceComponentObject(xmlElement, topCollection);
                }
                catch (TypeLoadException)
                {
                    so = null;
                    typeNotFound = true;
                }

                // Reached for a class outside the known set; GetType throws TypeLoadException if
                // that class cannot be found among the loaded assemblies.
                if (so == null && !typeNotFound)
                    so = (SkinObject)GetType(mode).Assembly.CreateInstance(mode, false, System.Reflection.BindingFlags.CreateInstance, null, new object[] { xmlElement, topCollection }, null, null);
            }
            finally
            {
                SkinImageListObject.UsingImageListCash = oldUsingImageListCash;
            }

            return so;
        }

        /// <summary>
        /// Builds, once per type, the list of properties whose SkinPropertyAttributes allow saving,
        /// then serves it from _propertyInfoDir.
        /// </summary>
        public static SOPropertyDescriptor[] GetSkinPropertyInfos(Type type)
        {
            SOPropertyDescriptor[] properties;

            if (_propertyInfoDir.TryGetValue(type, out properties))
                return properties;

            List<SOPropertyDescriptor> props = new List<SOPropertyDescriptor>();

            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(type))
            {
                SkinPropertyAttributes skinProperty = new SkinPropertyAttributes(property, null);

                if (skinProperty.CanSave)
                    props.Add(new SOPropertyDescriptor(property, skinProperty));
            }

            // These two are moved to the end, so SetSkinProperties assigns them after every other
            // property.
            MoveToDown(props, "UseVisualStyleBackColor");
            MoveToDown(props, "AutoSize");

            properties = props.ToArray();

            _propertyInfoDir.Add(type, properties);

            return properties;
        }

        /// <summary>
        /// Moves the first descriptor named prop to the end of the list; a name that is not present
        /// leaves the list unchanged.
        /// </summary>
        private static void MoveToDown(List<SOPropertyDescriptor> list, string prop)
        {
            SOPropertyDescriptor uvsbc = null;

            foreach (SOPropertyDescriptor item in list)
            {
                if (item.Name == prop)
                {
                    uvsbc = item;
                    break;
                }
            }

            if (uvsbc != null)
            {
                list.Remove(uvsbc);
                list.Add(uvsbc);
            }
        }

        /// <summary>
        /// Resolves a stored type name. Empty gives null, and a bare short name goes to
        /// GetTypeByShortName. A full name is looked up in _typeDir, then with Type.GetType, then
        /// in every loaded assembly. A name that cannot be resolved throws TypeLoadException.
        /// </summary>
        internal static Type GetType(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;

            // No namespace + no assembly separator → look up by short name.
            if (typeName.IndexOf('.') < 0 && typeName.IndexOf(',') < 0)
                return GetTypeByShortName(typeName);

            // Some very old skins reference a type that no longer exists; preserve the
            // original fallback so those files still load instead of throwing.
            if (typeName == "DaldeRix.Skins.StyleModes.ChannelNodeStyleSettings+NumberStyleSettings")
                return null;

            if (_typeDir == null)
                _typeDir = new Dictionary<string, Type>();

            Type result;

            _typeDir.TryGetValue(typeName, out result);

            if (result != null)
                return result;

            // Unless the name is assembly-qualified, Type.GetType searches only the calling
            // assembly and the core library, hence the scan of loaded assemblies below.
            result = Type.GetType(typeName);

            if (result == null)
            {
                // Re-read on every miss, so assemblies loaded since the last lookup are included.
                _assemblies = AppDomain.CurrentDomain.GetAssemblies();

                foreach (System.Reflection.Assembly assembly in _assemblies)
                {
                    result = assembly.GetType(typeName);

                    if (result != null)
                        break;
                }

                if (result == null)
                    throw new TypeLoadException(typeName);
            }

            _typeDir.Add(typeName, result);

            return result;
        }

        /// <summary>
        /// Handles names without a namespace. A trailing [] is stripped and re-applied, so Color[]
        /// looks up Color and returns Color's array type. A miss rebuilds the directory from the
        /// currently loaded assemblies before namespace prefixes are tried.
        /// </summary>
        private static Type GetTypeByShortName(string typeName)
        {
            if (typeName == "NumberStyleSettings")
                return null;

            bool isArray = typeName.EndsWith("[]", StringComparison.Ordinal);
            string baseName = isArray ? typeName.Substring(0, typeName.Length - 2) : typeName;

            Type found;

            if (_shortTypeDir == null || !_shortTypeDir.TryGetValue(baseName, out found))
            {
                BuildShortTypeDirectory();

                if (!_shortTypeDir.TryGetValue(baseName, out found))
                {
                    // Last attempt: try prefixing the common namespaces in the app.
                    found = TryGetTypeFromCommonNamespace(baseName);

                    if (found == null)
                        throw new TypeLoadException(typeName);
                }
            }

            return isArray ? found.MakeArrayType() : found;
        }

        /// <summary>
        /// Tries each prefix through GetType's full-name path. The TypeLoadException thrown for a
        /// prefix that does not match is swallowed so the next prefix is tried. Returns null when
        /// none matches.
        /// </summary>
        private static Type TryGetTypeFromCommonNamespace(string typeName)
        {
            string[] prefixes = new string[]
            {
                "System.",
                "System.Drawing.",
                "System.Windows.Forms.",
                "DaldeRix.Skins.",
                "ElmeVex.",
                "UIC.",
                "CPC."
            };

            foreach (string prefix in prefixes)
            {
                try
                {
                    Type t = GetType(prefix + typeName);

                    if (t != null)
                        return t;
                }
                catch
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Indexes every loadable type by its short name. An assembly whose types partly fail to
        /// load still contributes the types that did load; an assembly that fails in any other way
        /// is skipped.
        /// </summary>
        private static void BuildShortTypeDirectory()
        {
            Dictionary<string, Type> dir = new Dictionary<string, Type>(StringComparer.Ordinal);

            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;

                try
                {
                    types = assembly.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException ex)
                {
                    types = ex.Types;
                }
                catch
                {
                    continue;
                }

                if (types == null)
                    continue;

                foreach (Type t in types)
                {
                    try
                    {
                        if (t == null || string.IsNullOrEmpty(t.Name))
                            continue;

                        // If there are multiple types with the same short name, prefer
                        // System-namespace types so legacy skins keep resolving BCL
                        // primitives correctly.
                        Type existing;

                        // A later type replaces an earlier one only with strictly higher priority,
                        // so among equal priorities the first type met keeps the name. Example: a
                        // type named Color in System.Drawing (90) beats one in a namespace outside
                        // the ranked list (10).
                        if (!dir.TryGetValue(t.Name, out existing)
                            || GetTypePriority(t) > GetTypePriority(existing))
                        {
                            dir[t.Name] = t;
                        }
                    }
                    catch
                    {
                    }
                }
            }

            _shortTypeDir = dir;
        }

        /// <summary>
        /// Ranks namespaces for short-name clashes: System 100, System.Drawing 90,
        /// System.Windows.Forms 80, this skin library 70, two application prefixes 60, and
        /// everything else 10.
        /// </summary>
        private static int GetTypePriority(Type type)
        {
            string ns = type.Namespace ?? "";

            if (ns == "System")
                return 100;

            if (ns == "System.Drawing" || ns.StartsWith("System.Drawing.", StringComparison.Ordinal))
                return 90;

            if (ns == "System.Windows.Forms" || ns.StartsWith("System.Windows.Forms.", StringComparison.Ordinal))
                return 80;

            if (ns == "DaldeRix.Skins" || ns.StartsWith("DaldeRix.Skins.", StringComparison.Ordinal))
                return 70;

            if (ns.StartsWith("ElmeVex", StringComparison.Ordinal) || ns.StartsWith("UIC", StringComparison.Ordinal))
                return 60;

            return 10;
        }

        /// <summary>
        /// True only when the type has a savable descriptor with that name whose SkinType is
        /// SaveOnly or IsSkinProperty; unknown names give false.
        /// </summary>
        public static bool IsSkinPropertySaved(Type type, string propertyName)
        {
            foreach (SOPropertyDescriptor sopi in GetSkinPropertyInfos(type))
                if (sopi.Name == propertyName)
                    return (sopi.SkinType == SkinPropertyType.SaveOnly || sopi.SkinType == SkinPropertyType.IsSkinProperty);

            return false;
        }

        /// <summary>
        /// Applies entries to obj by walking the same descriptor list that GetSkinProperties uses.
        /// A property with no entry is reset to its default, if it has one and differs from it.
        /// SkinNullObject sets null, and reference components are looked up on the parent form.
        /// ISkinObject-typed properties receive the entry itself, and fonts and image lists are
        /// assigned directly. Other values are written only when they differ and their runtime type
        /// fits the property. A null items does nothing.
        /// </summary>
        public static void SetSkinProperties(Type type, object obj, SkinObjectCollection items)
        {
            if (items == null)
                return;

            if (obj == null)
                throw new ArgumentNullException("obj");

            if (type == null)
                type = obj.GetType();

            // Remembered as the fallback form for reference components of objects whose parent
            // form cannot be found.
            if (obj is SkinForm)
                _lastSkinForm = (SkinForm)obj;

            foreach (SOPropertyDescriptor property in GetSkinPropertyInfos(type))
            {
                SkinObject value = items.GetSkinObject(property.Name);

                object objValue = property.GetValue(obj);

                if (value == null)
                {
                    object def = property.DefaultValue;

                    // Written only when the current value differs from the default; a current
                    // value equal to the default leaves the property untouched.
                    if (property.HaveDefaultValue && (((objValue == null) && (def != null)) || ((objValue != null) && (!objValue.Equals(def)))))
                        property.SetValue(obj, property.DefaultValue);
                }
                else
                    if (value is SkinNullObject)
                        property.SetValue(obj, null);
                    else
                        if (value is SkinReferenceComponentObject)
                        {
                            SkinForm tf = SkinComponentEngine.GetParentForm(obj) as SkinForm;

                            if (tf == null)
                                tf = _lastSkinForm;

                            property.SetValue(obj, ((SkinReferenceComponentObject)value).GetValue(tf));
                        }
                        else
                            if (property.PropertyType.GetInterface(typeof(ISkinObject).FullName) != null)
                            {
                                if (objValue == null)
                                {
                                    // An empty ISkinObject property is first filled with a new
                                    // instance of the entry's value type, created through its
                                    // parameterless constructor.
                                    objValue = value.ValueType.Assembly.CreateInstance(value.ValueType.FullName);

                                    property.SetValue(obj, objValue);
                                }

                                ((ISkinObject)objValue).SetSkinObject(value);
                            }
                            else
                                if (value is SkinFontObject)
                                    property.SetValue(obj, ((SkinFontObject)value).Font);
                                else
                                    if (value is SkinImageListObject)
                                        property.SetValue(obj, ((SkinImageListObject)value).ImageList);
                                    else
                                    {
                                        object soValue = ((SkinPropertyObject)value).Value;

                                        // The assignment is skipped when the current and stored
                                        // values are already equal.
                                        if (((objValue == null) && (soValue != null)) || ((objValue != null) && (!objValue.Equals(soValue))))
                                        {
                                            if (soValue == null)
                                                property.SetValue(obj, null);
                                            else
                                            {
                                                Type soObjType = ((SkinPropertyObject)value).Value.GetType();

                                                // A value whose runtime type is neither the property
                                                // type nor derived from it is skipped. For example,
                                                // an Int32 value is not written to an Int64
                                                // property.
                                                if (soObjType == property.PropertyType || soObjType.IsSubclassOf(property.PropertyType))
                                                    property.SetValue(obj, soValue);
                                            }
                                        }
                                    }

            }
        }

        /// <summary>
        /// Hands the entry to components that implement ISkinObject; other components are left
        /// unchanged.
        /// </summary>
        public static void SetSkinForComponent(System.ComponentModel.Component component, SkinObject skin)
        {
            if (component is ISkinObject)
                ((ISkinObject)component).SetSkinObject(skin);
        }
    }
}
