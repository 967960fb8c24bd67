/*
 * Holds a skin's descriptive metadata and moves it between skin files and memory. Create resolves
 * a directory to its skin.json if one exists and passes JSON skins to SkinJsonFormat. For anything
 * else it loads the XML document, finds the first __SkinInfo element and fills the fields through
 * the internal constructor. CreateName first tries a cheap line scan for the Name element and
 * falls back to Create when that yields nothing. GetXmlElement writes the fields back as a
 * __SkinInfo element, which the XML constructor reads again. The screenshot is stored as base64
 * BinaryFormatter data and read back through ScreenShotBinder.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;

namespace DaldeRix.Skins
{
  public class SkinInfo
  {
    #region ** fields
    string _applicationVersion;
    string _version;
    string _interfaceVersion;
    /// <summary>
    /// Major and minor versions are numeric; when their XML text is missing or unparseable, they
    /// become 0 through ParseUint.
    /// </summary>
    uint _majorVersion;
    uint _minorVersion;
    string _author;
    string _comment;
    string _definition;
    string _fileName;
    string _mode;
    string _name;
    /// <summary>
    /// Null when the skin has no screenshot or when the stored one cannot be decoded.
    /// </summary>
    Image _screenShot;
    #endregion

    #region ** properties
    #region . ApplicationVersion .
    public string ApplicationVersion {
      get { return this._applicationVersion; }
      set { this._applicationVersion = value; }
    }
    #endregion

    #region . InterfaceVersion .
    public string InterfaceVersion {
      get { return this._interfaceVersion; }
      set { this._interfaceVersion = value; }
    }
    #endregion

    #region . MajorVersion .
    public uint MajorVersion {
      get { return this._majorVersion; }
      set { this._majorVersion = value; }
    }
    #endregion

    #region . MinorVersion .
    public uint MinorVersion {
      get { return this._minorVersion; }
      set { this._minorVersion = value; }
    }
    #endregion

    #region . Version .
    public string Version {
      get { return this._version; }
      set { this._version = value; }
    }
    #endregion

    #region . Author .
    public string Author {
      get { return this._author; }
      set { this._author = value; }
    }
    #endregion

    #region . Comment .
    public string Comment {
      get { return this._comment; }
      set { this._comment = value; }
    }
    #endregion

    #region . Definition .
    public string Definition {
      get { return this._definition; }
      set { this._definition = value; }
    }
    #endregion

    #region . FileName .
    /// <summary>
    /// Only code in this assembly can set this; Create assigns it after building the instance, and
    /// CreateName sets it in an object initializer.
    /// </summary>
    public string FileName {
      get { return this._fileName; }
      internal set { this._fileName = value; }
    }
    #endregion

    #region . Mode .
    public string Mode {
      get { return this._mode; }
      set { this._mode = value; }
    }
    #endregion

    #region . Name .
    public string Name {
      get { return this._name; }
      set { this._name = value; }
    }
    #endregion

    #region . ScreenShot .
    public Image ScreenShot {
      get { return this._screenShot; }
      set { this._screenShot = value; }
    }
    #endregion
    #endregion

    #region ** constructors
    /// <summary>
    /// Each element is looked up with GetElement, so it may sit at any depth below xmlElement and
    /// the first match wins. Any element that is missing yields an empty string, or 0 for the two
    /// numeric versions.
    /// </summary>
    internal SkinInfo(XmlElement xmlElement)
    {
      XmlElement xmlElementApplicationVersion = this.GetElement(xmlElement, ELEMENT_VERSION_APPLICATION);
      string text =
        (xmlElementApplicationVersion == null)
        ? ""
        : xmlElementApplicationVersion.InnerText;
      this._applicationVersion = text;

      XmlElement xmlElementVersion = this.GetElement(xmlElement, ELEMENT_VERSION_SKIN);
      text =
        (xmlElementVersion == null)
        ? ""
        : xmlElementVersion.InnerText;
      this._version = text;

      XmlElement xmlElementInterfaceVersion = this.GetElement(xmlElement, ELEMENT_VERSION_INTERFACE);
      text =
        (xmlElementInterfaceVersion == null)
        ? ""
        : xmlElementInterfaceVersion.InnerText;
      this._interfaceVersion = text;

      XmlElement xmlElementMajorVersion = this.GetElement(xmlElement, ELEMENT_VERSION_MAJOR);
      text =
        (xmlElementMajorVersion == null)
        ? ""
        : xmlElementMajorVersion.InnerText;
      // For example, "3" gives 3, while "", "-1" and "4294967296" all give 0, because TryParse
      // rejects them.
      this._majorVersion = this.ParseUint(text);

      XmlElement xmlElementMinorVersion = this.GetElement(xmlElement, ELEMENT_VERSION_MINOR);
      text =
        (xmlElementMinorVersion == null)
        ? ""
        : xmlElementMinorVersion.InnerText;
      this._minorVersion = this.ParseUint(text);

      XmlElement xmlElementAuthor = this.GetElement(xmlElement, ELEMENT_AUTHOR);
      text =
        (xmlElementAuthor == null)
        ? ""
        : xmlElementAuthor.InnerText;
      this._author = text;

      XmlElement xmlElementComment = this.GetElement(xmlElement, ELEMENT_COMMENT);
      text =
        (xmlElementComment == null)
        ? ""
        : xmlElementComment.InnerText;
      this._comment = text;

      XmlElement xmlElementDefinition = this.GetElement(xmlElement, ELEMENT_DEFINITION);
      text =
        (xmlElementDefinition == null)
        ? ""
        : xmlElementDefinition.InnerText;
      this._definition = text;

      XmlElement xmlElementMode = this.GetElement(xmlElement, ELEMENT_MODE);
      text =
        (xmlElementMode == null)
        ? ""
        : xmlElementMode.InnerText;
      this._mode = text;

      XmlElement xmlElementName = this.GetElement(xmlElement, ELEMENT_NAME);
      text =
        (xmlElementName == null)
        ? ""
        : xmlElementName.InnerText;
      this._name = text;

      XmlElement xmlElementScreenShot = this.GetElement(xmlElement, ELEMENT_SCREENSHOT);
      if (xmlElementScreenShot != null) {
        // Any failure while decoding the screenshot is swallowed and leaves ScreenShot null
        // instead of failing the whole load. This covers bad base64, corrupt data and a type
        // refused by ScreenShotBinder.
        try {
          BinaryFormatter binaryFormatter = new BinaryFormatter();
          binaryFormatter.Binder = new ScreenShotBinder();
          MemoryStream stream = new MemoryStream(Convert.FromBase64String(xmlElementScreenShot.InnerText));
          stream.Seek(0, SeekOrigin.Begin);
          this._screenShot = (Image)binaryFormatter.Deserialize(stream);
        }
        catch {
          this._screenShot = null;
        }
      }
      else
        this._screenShot = null;
    }

    /// <summary>
    /// Version defaults to "1.0" and the other strings assigned here to "". _interfaceVersion and
    /// _definition are not assigned, so they stay null, and both numeric versions stay 0.
    /// </summary>
    public SkinInfo()
    {
      this._applicationVersion = "";
      this._author = "";
      this._comment = "";
      this._fileName = "";
      this._name = "";
      this._screenShot = null;
      this._version = "1.0";
      this._mode = "";
    }
    #endregion

    #region ** Create
    // Fast path when only the Name is needed. XML skins: scans the
    // <__SkinInfo> stream line-by-line and returns as soon as the Name
    // element has been read, without parsing the whole file.
    public static SkinInfo CreateName(string fileName)
    {
      // A directory counts as a JSON skin only if it contains skin.json; otherwise fileName is
      // passed on unchanged to the JSON check and then to XML reading.
      if (Directory.Exists(fileName)) {
        string candidate = Path.Combine(fileName, "skin.json");
        if (File.Exists(candidate))
          fileName = candidate;
      }
      if (SkinJsonFormat.IsJsonSkinFile(fileName))
        return SkinJsonFormat.ReadInfoLight(fileName);
      // Only null triggers the full load; an empty Name found by the scan is accepted as is.
      string name = ReadNameFromXmlFile(fileName);
      if (name != null)
        return new SkinInfo { Name = name, FileName = fileName };
      // Fallback: full load.
      return Create(fileName);
    }

    // Scans the __SkinInfo section of an uncompressed XML skin file until
    // the Name element is met, and returns its value (empty string if the
    // element has no value). Returns null if nothing could be determined,
    // so the caller can fall back to the full load.
    private static string ReadNameFromXmlFile(string fileName)
    {
      try {
        // The final true lets a byte order mark override the UTF-8 default.
        using (StreamReader sr = new StreamReader(fileName, System.Text.Encoding.UTF8, true)) {
          bool inInfo = false;
          string line;
          while ((line = sr.ReadLine()) != null) {
            if (!inInfo) {
              // Lines before the one containing the opening __SkinInfo tag are skipped. That line
              // is skipped too, so a Name element sharing a line with the opening tag is not seen.
              if (line.IndexOf("<" + ELEMENT_MAIN, StringComparison.Ordinal) >= 0)
                inInfo = true;
              continue;
            }
            // The Name tags must open and close on one line. If the closing tag is not on the same
            // line, end is -1 and "" is returned rather than null. Example: in "  <Name>Blue &amp;
            // Gray</Name>", start is 2, so the text begins at 2+6=8 and has length end-2-6. The
            // raw text "Blue &amp; Gray" then decodes to "Blue & Gray".
            int start = line.IndexOf("<" + ELEMENT_NAME + ">", StringComparison.Ordinal);
            if (start >= 0) {
              int end = line.IndexOf("</" + ELEMENT_NAME + ">", start, StringComparison.Ordinal);
              // The raw text between the tags is still XML-escaped, so entities such as "&amp;"
              // are decoded to match what InnerText gives on the full load.
              return (end > start) ? System.Net.WebUtility.HtmlDecode(line.Substring(start + ("<" + ELEMENT_NAME + ">").Length, end - start - ("<" + ELEMENT_NAME + ">").Length)) : "";
            }
            // Reaching the closing __SkinInfo tag, or the end of the file, without a Name leads to
            // null, and the caller then does a full load.
            if (line.IndexOf("</" + ELEMENT_MAIN + ">", StringComparison.Ordinal) >= 0)
              break;
          }
        }
      } catch {
        // Unreadable file: let the caller decide how to fall back.
      }
      // Also reached after any read error, because the catch above falls through to here.
      return null;
    }

    public static SkinInfo Create(string fileName)
    {
      if (Directory.Exists(fileName)) {
        string candidate = Path.Combine(fileName, "skin.json");
        if (File.Exists(candidate))
          fileName = candidate;
      }
      if (SkinJsonFormat.IsJsonSkinFile(fileName))
        return SkinJsonFormat.ReadInfo(fileName);
      // Load failures, such as a missing file or malformed XML, are not caught here and reach the
      // caller.
      XmlDocument xmlDocument = new XmlDocument();
      xmlDocument.Load(fileName);
      XmlElement xmlElement = GetMainElement(xmlDocument);
      SkinInfo info;
      // A document without __SkinInfo still produces an instance, with the parameterless defaults;
      // FileName is set in both cases.
      if (xmlElement != null)
        info = new SkinInfo(xmlElement);
      else
        info = new SkinInfo();
      info._fileName = fileName;
      return info;
    }

    internal static XmlElement GetMainElement(XmlDocument xmlDocument)
    {
      // The search covers the whole document, and the first match in document order is used.
      XmlNodeList xmlNodeList = xmlDocument.GetElementsByTagName(ELEMENT_MAIN);
      if ((xmlNodeList != null) && (xmlNodeList.Count > 0))
        return (XmlElement)xmlNodeList[0];
      else
        return null;
    }
    #endregion

    #region ** methods
    /// <summary>
    /// The element is created by xmlDocument but not attached; the caller must insert it. Child
    /// order here differs from the reading order, which is harmless because reading looks elements
    /// up by tag name.
    /// </summary>
    public XmlElement GetXmlElement(XmlDocument xmlDocument)
    {
      XmlElement xmlElementInfo = xmlDocument.CreateElement(ELEMENT_MAIN);

      XmlElement xmlElementApplicationVersion = xmlDocument.CreateElement(ELEMENT_VERSION_APPLICATION);
      xmlElementApplicationVersion.InnerText = this._applicationVersion;
      xmlElementInfo.AppendChild(xmlElementApplicationVersion);

      XmlElement xmlElementInterfaceVersion = xmlDocument.CreateElement(ELEMENT_VERSION_INTERFACE);
      xmlElementInterfaceVersion.InnerText = this._interfaceVersion;
      xmlElementInfo.AppendChild(xmlElementInterfaceVersion);

      XmlElement xmlElementMajorVersion = xmlDocument.CreateElement(ELEMENT_VERSION_MAJOR);
      // Numbers are written as plain decimal text, which is the form ParseUint reads back.
      xmlElementMajorVersion.InnerText = this._majorVersion.ToString();
      xmlElementInfo.AppendChild(xmlElementMajorVersion);

      XmlElement xmlElementMinorVersion = xmlDocument.CreateElement(ELEMENT_VERSION_MINOR);
      xmlElementMinorVersion.InnerText = this._minorVersion.ToString();
      xmlElementInfo.AppendChild(xmlElementMinorVersion);

      XmlElement xmlElementVersion = xmlDocument.CreateElement(ELEMENT_VERSION_SKIN);
      xmlElementVersion.InnerText = this._version;
      xmlElementInfo.AppendChild(xmlElementVersion);

      XmlElement xmlElementAuthor = xmlDocument.CreateElement(ELEMENT_AUTHOR);
      xmlElementAuthor.InnerText = this._author;
      xmlElementInfo.AppendChild(xmlElementAuthor);

      XmlElement xmlElementComment = xmlDocument.CreateElement(ELEMENT_COMMENT);
      xmlElementComment.InnerText = this._comment;
      xmlElementInfo.AppendChild(xmlElementComment);

      XmlElement xmlElementDefinition = xmlDocument.CreateElement(ELEMENT_DEFINITION);
      xmlElementDefinition.InnerText = this._definition;
      xmlElementInfo.AppendChild(xmlElementDefinition);

      XmlElement xmlElementMode = xmlDocument.CreateElement(ELEMENT_MODE);
      xmlElementMode.InnerText = this._mode;
      xmlElementInfo.AppendChild(xmlElementMode);

      XmlElement xmlElementName = xmlDocument.CreateElement(ELEMENT_NAME);
      xmlElementName.InnerText = this._name;
      xmlElementInfo.AppendChild(xmlElementName);

      // No ScreenShot element is written for a null image, and a missing element reads back as
      // null, so the round trip holds.
      if (this._screenShot != null) {
        XmlElement xmlElementScreenShot = xmlDocument.CreateElement(ELEMENT_SCREENSHOT);
        BinaryFormatter binaryFormatter = new BinaryFormatter();
        MemoryStream stream = new MemoryStream();
        // Any Image type can be serialized, but on reading ScreenShotBinder accepts only Bitmap.
        // Other image types therefore come back as null.
        binaryFormatter.Serialize(stream, this._screenShot);
        stream.Seek(0, SeekOrigin.Begin);
        byte[] ba = new byte[stream.Length];
        stream.Read(ba, 0, (int)stream.Length);
        xmlElementScreenShot.InnerText = Convert.ToBase64String(ba);
        xmlElementInfo.AppendChild(xmlElementScreenShot);
      }

      return xmlElementInfo;
    }

    /// <summary>
    /// GetElementsByTagName searches all descendants, not just direct children, so a deeper element
    /// with the same name can be returned.
    /// </summary>
    private XmlElement GetElement(XmlElement mainElement, string name)
    {
      XmlNodeList xmlNodeList = mainElement.GetElementsByTagName(name);
      if ((xmlNodeList != null) && (xmlNodeList.Count > 0))
        return (XmlElement)xmlNodeList[0];
      else
        return null;
    }

    private uint ParseUint(string str)
    {
      uint value;
      if (UInt32.TryParse(str, out value))
        return value;
      else
        return 0;
    }
    #endregion

    #region ** ScreenShotBinder
    // Only lets the bitmap type through when reading a stored screenshot.
    sealed class ScreenShotBinder : SerializationBinder
    {
      /// <summary>
      /// Only the type name is compared, and the assembly name is ignored. Every other type causes
      /// a SerializationException, which the XML constructor catches.
      /// </summary>
      public override Type BindToType(string assemblyName, string typeName)
      {
        if (typeName == typeof(Bitmap).FullName)
          return typeof(Bitmap);
        throw new SerializationException("Unexpected type in screenshot: " + typeName);
      }
    }
    #endregion

    #region ** constants
    /// <summary>
    /// These strings are the tag names used both when reading and when writing, so renaming one
    /// changes the file format and makes older files lose that value.
    /// </summary>
    static string ELEMENT_VERSION_APPLICATION = "AppVer";
    static string ELEMENT_VERSION_INTERFACE = "InterfaceVersion";
    static string ELEMENT_VERSION_MAJOR = "MajorVersion";
    static string ELEMENT_VERSION_MINOR = "MinorVersion";
    static string ELEMENT_VERSION_SKIN = "Version";
    static string ELEMENT_AUTHOR = "Author";
    static string ELEMENT_COMMENT = "Comment";
    static string ELEMENT_DEFINITION = "Definition";
    /// <summary>
    /// ELEMENT_MAIN is also what the line scan in ReadNameFromXmlFile and GetMainElement look for.
    /// </summary>
    static internal string ELEMENT_MAIN = "__SkinInfo";
    static string ELEMENT_NAME = "Name";
    static string ELEMENT_SCREENSHOT = "ScreenShot";
    static string ELEMENT_MODE = "Mode";
    #endregion
  }
}
