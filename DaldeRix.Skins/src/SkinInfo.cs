/*
 * Holds a skin's descriptive metadata, reads it from skin files, and writes it into an XML
 * document. Create and CreateName accept a folder that holds skin.json, a JSON skin handled by
 * SkinJsonFormat, or an XML skin whose __SkinInfo element is read into the fields. CreateName
 * first tries a plain line scan that pulls out only the name. GetXmlElement writes the same child
 * elements back. The screenshot is stored as base64 text of a binary-serialized image, and
 * ScreenShotBinder limits the types allowed when that text is read back.
 */
using System;
using System.Drawing;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;
using System.Text;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Represents an information of skin.
	/// </summary>
	public class SkinInfo
	{
		#region Private static members

		/// <summary>
		/// Names of the child elements under __SkinInfo. Reading and writing both use them, so
		/// renaming one stops files that are already saved from loading that field.
		/// </summary>
		private static string ELEMENT_VERSION_APPLICATION = "AppVer";
		private static string ELEMENT_VERSION_INTERFACE = "InterfaceVersion";
		private static string ELEMENT_VERSION_MAJOR = "MajorVersion";
		private static string ELEMENT_VERSION_MINOR = "MinorVersion";
		private static string ELEMENT_VERSION_SKIN = "Version";
		private static string ELEMENT_AUTHOR = "Author";
		private static string ELEMENT_COMMENT = "Comment";
		private static string ELEMENT_DEFINITION = "Definition";
		/// <summary>
		/// Internal so that other skin code can locate the same root element.
		/// </summary>
		internal static string ELEMENT_MAIN = "__SkinInfo";
		private static string ELEMENT_NAME = "Name";
		private static string ELEMENT_SCREENSHOT = "ScreenShot";
		private static string ELEMENT_MODE = "Mode";

		#endregion

		#region Private members

		private string _applicationVersion;
		private string _version;
		private string _interfaceVersion;
		/// <summary>
		/// Stored as numbers; missing or non-numeric XML text becomes 0.
		/// </summary>
		private uint _majorVersion;
		private uint _minorVersion;
		private string _author;
		private string _comment;
		private string _definition;
		/// <summary>
		/// Set only by the loaders; it is never read from XML or written by GetXmlElement.
		/// </summary>
		private string _fileName;
		private string _mode;
		private string _name;
		private Image _screenShot;

		#endregion

		#region Public properties

		/// <summary>
		/// Gets or sets a version for application for which skin is designed.
		/// </summary>
		public string ApplicationVersion
		{
			get { return _applicationVersion; }
			set { _applicationVersion = value; }
		}

		/// <summary>
		/// Gets or sets skin interface versuion.
		/// </summary>
		public string InterfaceVersion
		{
			get { return _interfaceVersion; }
			set { _interfaceVersion = value; }
		}

		/// <summary>
		/// Gets or sets skin major version.
		/// </summary>
		public uint MajorVersion
		{
			get { return _majorVersion; }
			set { _majorVersion = value; }
		}

		/// <summary>
		/// Gets or sets skin minor version.
		/// </summary>
		public uint MinorVersion
		{
			get { return _minorVersion; }
			set { _minorVersion = value; }
		}

		/// <summary>
		/// Gets or sets skin version.
		/// </summary>
		public string Version
		{
			get { return _version; }
			set { _version = value; }
		}

		/// <summary>
		/// Gets or sets an author of skin.
		/// </summary>
		public string Author
		{
			get { return _author; }
			set { _author = value; }
		}

		/// <summary>
		/// Gets or sets a comment for skin.
		/// </summary>
		public string Comment
		{
			get { return _comment; }
			set { _comment = value; }
		}

		/// <summary>
		/// Gets or sets a deffinition name of type for which skin is designed.
		/// </summary>
		public string Definition
		{
			get { return _definition; }
			set { _definition = value; }
		}

		/// <summary>
		/// Gets a name of file with path on disk from which information is loaded.
		/// </summary>
		public string FileName
		{
			get { return _fileName; }
			internal set { _fileName = value; }
		}

		/// <summary>
		/// Gets or sets a mode of styling.
		/// </summary>
		public string Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		/// <summary>
		/// Gets or sets a name of skin.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Gets or sets the skin screenshot.
		/// </summary>
		public Image ScreenShot
		{
			get { return _screenShot; }
			set { _screenShot = value; }
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Every text element is optional, and a missing one gives an empty string. GetElement
		/// searches all descendants, so a nested element with the same name also matches.
		/// </summary>
		internal SkinInfo(System.Xml.XmlElement xmlElement)
		{
			// _applicationVersion
			XmlElement el = GetElement(xmlElement, ELEMENT_VERSION_APPLICATION);
			string str = (el != null ? el.InnerText : "");
			_applicationVersion = str;

			// _version
			el = GetElement(xmlElement, ELEMENT_VERSION_SKIN);
			str = (el != null ? el.InnerText : "");
			_version = str;

			// _interfaceVersion
			el = GetElement(xmlElement, ELEMENT_VERSION_INTERFACE);
			str = (el != null ? el.InnerText : "");
			_interfaceVersion = str;

			// _majorVersion
			el = GetElement(xmlElement, ELEMENT_VERSION_MAJOR);
			str = (el != null ? el.InnerText : "");
			_majorVersion = ParseUint(str);

			// _minorVersion
			el = GetElement(xmlElement, ELEMENT_VERSION_MINOR);
			str = (el != null ? el.InnerText : "");
			_minorVersion = ParseUint(str);

			// _author
			el = GetElement(xmlElement, ELEMENT_AUTHOR);
			str = (el != null ? el.InnerText : "");
			_author = str;

			// _comment
			el = GetElement(xmlElement, ELEMENT_COMMENT);
			str = (el != null ? el.InnerText : "");
			_comment = str;

			// _definition
			el = GetElement(xmlElement, ELEMENT_DEFINITION);
			str = (el != null ? el.InnerText : "");
			_definition = str;

			// _mode
			el = GetElement(xmlElement, ELEMENT_MODE);
			str = (el != null ? el.InnerText : "");
			_mode = str;

			// _name
			el = GetElement(xmlElement, ELEMENT_NAME);
			str = (el != null ? el.InnerText : "");
			_name = str;

			// _screenShot
			el = GetElement(xmlElement, ELEMENT_SCREENSHOT);
			if (el != null)
			{
				try
				{
					// The binder limits the types the formatter may create to Bitmap and byte
					// arrays. Any other type throws, and the catch below handles it.
					System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
					bf.Binder = new ScreenShotBinder();
					byte[] md = Convert.FromBase64String(el.InnerText);
					MemoryStream ms = new MemoryStream(md);
					ms.Seek(0, SeekOrigin.Begin);
					_screenShot = (Image)bf.Deserialize(ms);
				}
				catch
				{
					// Any decoding or deserialization failure leaves the skin without a
					// screenshot.
					_screenShot = null;
				}
			}
			else
				_screenShot = null;
		}

		/// <summary>
		/// Default for a new skin; _interfaceVersion and _definition stay null, and both version
		/// numbers stay 0.
		/// </summary>
		public SkinInfo()
		{
			_applicationVersion = "";
			_author = "";
			_comment = "";
			_fileName = "";
			_name = "";
			_screenShot = null;
			_version = "1.0";
			_mode = "";
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Creates an object from standard skin or advanced skin (.ssk) or from .xml file.
		/// </summary>
		public static SkinInfo CreateName(string fileName)
		{
			// A folder is treated as a JSON skin only if it contains skin.json; otherwise the
			// folder path is passed on unchanged.
			if (System.IO.Directory.Exists(fileName))
			{
				string jsonPath = System.IO.Path.Combine(fileName, "skin.json");
				if (System.IO.File.Exists(jsonPath))
					fileName = jsonPath;
			}

			if (SkinJsonFormat.IsJsonSkinFile(fileName))
				return SkinJsonFormat.ReadInfoLight(fileName);

			// Fast path: avoid loading the whole (possibly large, base64 embedded) plain-XML
			// skin when only the `<Name>` section is required (e.g. to display the current
			// skin name). Fall back to the full XML parser for unusual layouts or compressed
			// (.ssk) plain-XML variants.
			string name = ReadNameFromXmlFile(fileName);
			if (name != null)
			{
				// Only Name and FileName are filled in; every other field keeps the default
				// constructor's value, such as Version "1.0".
				return new SkinInfo
				{
					Name = name,
					FileName = fileName
				};
			}

			// The line scan found nothing, so the whole document is parsed.
			return Create(fileName);
		}

		/// <summary>
		/// Reads the <c>&lt;__SkinInfo&gt;&lt;Name&gt;</c> element of an un-compressed,
		/// UTF-8 encoded XML skin file without loading the rest of the document.
		/// Returns <c>null</c> if the element cannot be located in a plain-text layout
		/// (caller should fall back to the full XML parser for formats such as compressed
		/// <c>.ssk</c> files or unusual layouts).
		/// </summary>
		private static string ReadNameFromXmlFile(string fileName)
		{
			try
			{
				// The true argument lets a byte order mark override UTF-8.
				using (System.IO.StreamReader reader = new System.IO.StreamReader(fileName, Encoding.UTF8, true))
				{
					bool inInfoSection = false;
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						if (!inInfoSection)
						{
							// Lines are skipped until one contains the opening tag, and the rest
							// of that same line is never searched for Name.
							if (line.IndexOf("<__SkinInfo", StringComparison.Ordinal) >= 0)
								inInfoSection = true;
							continue;
						}

						// Only the first Name tag in the section counts, and its closing tag must
						// be on the same line; otherwise an empty string is returned.
						int openTagIdx = line.IndexOf("<Name>", StringComparison.Ordinal);
						if (openTagIdx >= 0)
						{
							int closeTagIdx = line.IndexOf("</Name>", openTagIdx, StringComparison.Ordinal);
							if (closeTagIdx > openTagIdx)
								return System.Net.WebUtility.HtmlDecode(line.Substring(openTagIdx + "<Name>".Length, closeTagIdx - openTagIdx - "<Name>".Length));
							return "";
						}

						// Section closed without a <Name> element.
						if (line.IndexOf("</__SkinInfo>", StringComparison.Ordinal) >= 0)
							break;
					}
				}
			}
			catch
			{
				// Fall back to the full XML parser in the caller.
			}

			// Null means the file could not be read, had no __SkinInfo section, or had a section
			// that closed without a Name.
			return null;
		}

		/// <summary>
		/// Creates an object from standard skin, advanced skin (.ssk) or from .xml file.
		/// </summary>
		public static SkinInfo Create(string fileName)
		{
			if (System.IO.Directory.Exists(fileName))
			{
				string jsonPath = System.IO.Path.Combine(fileName, "skin.json");
				if (System.IO.File.Exists(jsonPath))
					fileName = jsonPath;
			}

			if (SkinJsonFormat.IsJsonSkinFile(fileName))
				return SkinJsonFormat.ReadInfo(fileName);

			// Unlike in CreateName, load and parse errors here reach the caller.
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

			doc.Load(fileName);

			XmlElement xmlElement = GetMainElement(doc);
			SkinInfo info;

			if (xmlElement != null)
			{
				info = new SkinInfo(xmlElement);
			}
			else
			{
				// A document without __SkinInfo still produces an object, filled with defaults.
				info = new SkinInfo();
			}
			info._fileName = fileName;
			return info;
		}

		#endregion

		#region Internal methods

		internal static System.Xml.XmlElement GetMainElement(System.Xml.XmlDocument xmlDocument)
		{
			// Searches the whole document and takes the first match at any nesting depth.
			System.Xml.XmlNodeList nl = xmlDocument.GetElementsByTagName(ELEMENT_MAIN);
			if (nl != null && nl.Count > 0)
			{
				return (System.Xml.XmlElement)nl[0];
			}
			else
				return null;
		}

		public System.Xml.XmlElement GetXmlElement(System.Xml.XmlDocument xmlDocument)
		{
			// Builds a detached element that the caller must append. The reader does not depend on
			// the order of the children, because it looks each one up by name.
			System.Xml.XmlElement root2 = xmlDocument.CreateElement(ELEMENT_MAIN);

			System.Xml.XmlElement el = xmlDocument.CreateElement(ELEMENT_VERSION_APPLICATION);
			el.InnerText = _applicationVersion;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_VERSION_INTERFACE);
			el.InnerText = _interfaceVersion;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_VERSION_MAJOR);
			el.InnerText = _majorVersion.ToString();
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_VERSION_MINOR);
			el.InnerText = _minorVersion.ToString();
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_VERSION_SKIN);
			el.InnerText = _version;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_AUTHOR);
			el.InnerText = _author;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_COMMENT);
			el.InnerText = _comment;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_DEFINITION);
			el.InnerText = _definition;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_MODE);
			el.InnerText = _mode;
			root2.AppendChild(el);

			el = xmlDocument.CreateElement(ELEMENT_NAME);
			el.InnerText = _name;
			root2.AppendChild(el);

			// The screenshot element is left out when there is no image, and the reader turns that
			// back into null.
			if (_screenShot != null)
			{
				el = xmlDocument.CreateElement(ELEMENT_SCREENSHOT);
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				MemoryStream ms = new MemoryStream();
				// Serializes the image object itself, so reading it back succeeds only for the
				// types ScreenShotBinder accepts.
				bf.Serialize(ms, _screenShot);
				ms.Seek(0, SeekOrigin.Begin);
				byte[] md = new byte[ms.Length];
				ms.Read(md, 0, (int)ms.Length);
				el.InnerText = Convert.ToBase64String(md);
				root2.AppendChild(el);
			}

			return root2;
		}

		#endregion

		#region Private methods

		private XmlElement GetElement(XmlElement mainElement, string name)
		{
			System.Xml.XmlNodeList nl = mainElement.GetElementsByTagName(name);
			if (nl != null && nl.Count > 0)
			{
				return (System.Xml.XmlElement)nl[0];
			}
			else
				return null;
		}

		/// <summary>
		/// Example: "12" gives 12, while an empty string, "-1" or "4294967296" gives 0.
		/// </summary>
		private uint ParseUint(string str)
		{
			if (uint.TryParse(str, out uint val))
				return val;
			return 0;
		}

		#endregion

		#region Private classes

		/// <summary>
		/// Restricts deserialization of the embedded screenshot to bitmap data only.
		/// </summary>
		private sealed class ScreenShotBinder : SerializationBinder
		{
			/// <summary>
			/// Matches on the full type name only; the assembly name is ignored.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(Bitmap).FullName)
					return typeof(Bitmap);
				if (typeName == typeof(byte[]).FullName)
					return typeof(byte[]);
				throw new SerializationException("Unexpected type in skin screenshot.");
			}
		}

		#endregion
	}
}
