/*
 * Holds an ordered list of skin entries looked up by name, and loads and saves whole skins.
 * LoadFrom accepts a folder holding skin.json, a JSON skin, or an XML file. For XML, each child
 * element other than the main info element is rebuilt by SkinObject.GetSkinObjectFromXml with this
 * collection as its top collection, so references between entries resolve later through
 * FindByPath. Save writes the same structure back out. Every bulk operation turns on the shared
 * image-list cache and restores the previous flag afterwards.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DaldeRix.Skins.Common;

#endregion

namespace DaldeRix.Skins
{
    public sealed class SkinObjectCollection : IEnumerable
    {
        /// <summary>
        /// Separates names in a reference path; changing it breaks paths stored in saved skins.
        /// </summary>
        public static string SEPARATOR = ".-.";

        private List<SkinObject> _list;

        public SkinObjectCollection()
        {
            _list = new List<SkinObject>();
        }

        /// <summary>
        /// Copies the references only, so both collections hold the same SkinObject instances;
        /// Clone makes copies instead.
        /// </summary>
        public SkinObjectCollection(SkinObjectCollection items)
            : this()
        {
            _list.AddRange(items._list);
        }

        public SkinObject this[string name]
        {
            get
            {
                return GetSkinObject(name);
            }
        }

        public SkinObject this[int index]
        {
            get
            {
                return _list[index];
            }
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        public void Add(SkinObject  so)
        {
            _list.Add(so);
        }

        public void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Deep copy: every entry is cloned. Between StartCloneObjects and StopCloneObjects,
        /// property values go through the shared clone cache.
        /// </summary>
        public SkinObjectCollection Clone()
        {
            SkinObjectCollection so = new SkinObjectCollection();

            foreach (SkinObject item in this._list)
                so.Add(item.Clone());

            return so;
        }

        public bool Contains(SkinObject item)
        {
            return _list.Contains(item);
        }

        public bool Contains(string name)
        {
            return (GetSkinObject(name) != null);
        }

        /// <summary>
        /// Builds one entry per form from the form and its associated Type, sharing one image-list
        /// cache across all forms.
        /// </summary>
        public static SkinObjectCollection Create(Dictionary<SkinForm, Type> forms)
        {
            SkinObjectCollection skinObjectList = new SkinObjectCollection();

            bool oldUsingImageListCash = SkinImageListObject.UsingImageListCash;

            SkinImageListObject.UsingImageListCash = true;

            if (!oldUsingImageListCash)
                SkinImageListObject.ImageListCash = new List<ImageList>();

            try
            {

                foreach (SkinForm form in forms.Keys)
                    skinObjectList.Add(form.GetSkinObject(forms[form]));
            }
            finally
            {
                SkinImageListObject.UsingImageListCash = oldUsingImageListCash;
            }

            return skinObjectList;
        }

        /// <summary>
        /// Follows a SEPARATOR-joined path through nested SkinControlObject control lists. For
        /// example, Form1.-.panel1 finds Form1 here, then panel1 in Form1's Controls. If a part is
        /// not a SkinControlObject, the next lookup searches an empty collection, so the result is
        /// null.
        /// </summary>
        public SkinObject FindByPath(string path)
        {
            SkinObject so = null;
            string[] parts = path.Split(new string[] { SEPARATOR }, StringSplitOptions.None);
            SkinObjectCollection so2 = this;

            foreach (string part in parts)
            {
                so = so2.GetSkinObject(part);

                if (so is SkinControlObject)
                    so2 = ((SkinControlObject)so).Controls;
                else
                    so2 = new SkinObjectCollection();

                if (so == null)
                    break;
            }

            return so;
        }

        public void Remove(SkinObject so)
        {
            _list.Remove(so);
        }

        public void Remove(string name)
        {
            SkinObject so = GetSkinObject(name);

            if (so != null)
                _list.Remove(so);
        }

        /// <summary>
        /// Linear search by name; with duplicate names the first entry wins.
        /// </summary>
        public SkinObject GetSkinObject(string name)
        {
            foreach (SkinObject item in _list)
                if (item.Name == name)
                    return item;

            return null;
        }

        /// <summary>
        /// A folder containing skin.json is loaded as that file. JSON skins go to SkinJsonFormat,
        /// and anything else is parsed as XML. When requested, the version check runs after loading
        /// in both cases.
        /// </summary>
        public static SkinObjectCollection LoadFrom(string filename, out SkinInfo skinInfo, bool validateVersion)
        {
            if (Directory.Exists(filename))
            {
                string jsonPath = Path.Combine(filename, "skin.json");
                if (File.Exists(jsonPath))
                    filename = jsonPath;
            }

            if (SkinJsonFormat.IsJsonSkinFile(filename))
            {
                SkinObjectCollection jsonSkin = SkinJsonFormat.Load(filename, out skinInfo);
                if (validateVersion)
                    ValidateSkinVersion(skinInfo);
                return jsonSkin;
            }

            SkinFontObject.FontNotFoundHasBeenShown = false;

            SkinObjectCollection skinCollection = new SkinObjectCollection();

            bool oldUsingImageListCash = SkinImageListObject.UsingImageListCash;

            SkinImageListObject.UsingImageListCash = true;

            if (!oldUsingImageListCash)
                SkinImageListObject.ImageListCash = new List<ImageList>();

            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(filename);

                XmlElement xmlFile = xmlDocument.DocumentElement;
                XmlElement xmlMain = SkinInfo.GetMainElement(xmlDocument);

                // Не все скины содержат информация через export пометку - выдавать ошибку нельзя,
                // надо выставить по умолчанию.
                if (xmlMain == null)
                    skinInfo = new SkinInfo();
                else
                    skinInfo = new SkinInfo(xmlMain);

                foreach (XmlNode node in xmlFile.ChildNodes)
                    if (node is XmlElement)
                        if (node.Name != SkinInfo.ELEMENT_MAIN)
                        {
                            // Entries receive the collection while it is still being filled. A
                            // null result from a type that could not be loaded is added as well.
                            SkinObject so = SkinObject.GetSkinObjectFromXml((XmlElement)node, skinCollection);

                            skinCollection.Add(so);
                        }
            }
            finally
            {
                SkinImageListObject.UsingImageListCash = oldUsingImageListCash;
            }

            if (validateVersion)
                ValidateSkinVersion(skinInfo);

            return skinCollection;
        }

        /// <summary>
        /// Throws IncorrectSkinVersionException when the entry assembly declares a SkinVersion for
        /// the skin's mode and that version differs from the skin's major and minor version.
        /// Without such an attribute, any version is accepted.
        /// </summary>
        private static void ValidateSkinVersion(SkinInfo skinInfo)
        {
            Assembly entryAssembly = Assembly.GetEntryAssembly();
            SkinVersion sv1 = new SkinVersion(skinInfo.MajorVersion, skinInfo.MinorVersion);
            SkinVersion sv2 = SkinVersionAttribute.GetVersion(entryAssembly, skinInfo.Mode);

            if (sv2 != null && !sv1.Equals(sv2))
                throw new IncorrectSkinVersionException(sv2, sv1);
        }

        public static SkinObjectCollection LoadFrom(string filename)
        {
            SkinInfo skinInfo;
            return LoadFrom(filename, out skinInfo);
        }

        public static SkinObjectCollection LoadFrom(string filename, out SkinInfo skinInfo)
        {
            return LoadFrom(filename, out skinInfo, true);
        }

        /// <summary>
        /// With applyGuiScale false, MyGuiScale scaling is suspended for the load and resumed in
        /// finally, even if loading throws.
        /// </summary>
        public static SkinObjectCollection LoadFrom(string filename, out SkinInfo skinInfo, bool validateVersion, bool applyGuiScale)
        {
            if (applyGuiScale)
                return LoadFrom(filename, out skinInfo, validateVersion);

            MyGuiScale.SuspendScale();

            try
            {
                return LoadFrom(filename, out skinInfo, validateVersion);
            }
            finally
            {
                MyGuiScale.ResumeScale();
            }
        }

        public void Save(string fileName)
        {
            Save(fileName, null);
        }

        /// <summary>
        /// The root element is named SkinObjectCollection, followed by the optional info element
        /// and then one element per entry in list order. The file is written indented as UTF-16.
        /// </summary>
        public void Save(string fileName, SkinInfo skinInfo)
        {
            XmlDocument xmlDocument = new XmlDocument();

            XmlElement xmlFile = xmlDocument.CreateElement(typeof(SkinObjectCollection).Name);

            xmlDocument.AppendChild(xmlFile);

            if (skinInfo != null)
            {
                XmlElement xmlMain = skinInfo.GetXmlElement(xmlDocument);
                xmlFile.AppendChild(xmlMain);
            }

            foreach (SkinObject item in _list)
            {
                XmlElement xmlChild = item.GetXmlElement(xmlDocument);

                xmlFile.AppendChild(xmlChild);
            }

            XmlTextWriter writer = new XmlTextWriter(fileName, System.Text.Encoding.Unicode);
            writer.Formatting = Formatting.Indented;
            xmlDocument.Save(writer);
            writer.Close();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
