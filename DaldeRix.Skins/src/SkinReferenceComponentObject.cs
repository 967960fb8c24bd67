/*
 * A skin value that points to a form, or to a component on a form, by name rather than by object.
 * It is filled from a live object through SetValue, from XML attributes, or from stored names.
 * GetXmlElement writes the names back as attributes. GetValue resolves them against a SkinForm
 * with GetOtherForm and then GetComponentByName.
 */
namespace DaldeRix.Skins;

using System;
using System.Xml;
using System.Windows.Forms;

/// <summary>
/// Represents a reference to another component.
/// </summary>
public sealed class SkinReferenceComponentObject : SkinObject
{
  /// <summary>
  /// Used by CreateFromParts and Clone. It fills the names directly, bypassing SetValue.
  /// </summary>
  private SkinReferenceComponentObject(string name, Type valueType) : base(name, valueType) { }

  internal static SkinReferenceComponentObject CreateFromParts(string name, Type valueType,
    string formName, string componentName)
  {
    return new SkinReferenceComponentObject(name, valueType) { _formName = formName, _componentName = componentName };
  }

  /// <summary>
  /// Initializes an instance of a SkinReferenceComponentObject.
  /// </summary>
  /// <param name="name">A member name.</param>
  /// <param name="valueType">A type of the member.</param>
  /// <param name="value">Value</param>
  public SkinReferenceComponentObject(string name, Type valueType, object value)
    : base(name, valueType)
  {
    // The form and component names are derived from value rather than stored from it.
    this.SetValue(name, value);
  }
  private static string FORM_NAME = "formName";
  private static string COMPONENT_NAME = "componentName";

  /// <summary>
  /// Initializes an instance.
  /// </summary>
  /// <param name="xmlElement">Xml element.</param>
  /// <param name="topCollection">Top collection.</param>
  internal SkinReferenceComponentObject(XmlElement xmlElement, SkinObjectCollection topCollection)
    : base(xmlElement, topCollection)
  {
    _formName = xmlElement.GetAttribute(FORM_NAME);
    // componentName is optional. When it is absent the field stays null, and GetValue then returns
    // the form itself.
    XmlAttribute classNameAttribute = xmlElement.GetAttributeNode(COMPONENT_NAME);
    if (classNameAttribute != null)
    {
      _componentName = classNameAttribute.Value;
    }
  }

  private string _componentName;
  public string ComponentName
  {
    get { return _componentName; }
    set { _componentName = value; }
  }

  private string _formName;
  public string FormName
  {
    get { return _formName; }
  }

  public override SkinObject Clone()
  {
    return new SkinReferenceComponentObject(Name, ValueType) { _componentName = this._componentName, _formName = this._formName };
  }

  protected internal override void SetValue(string name, object obj)
  {
    Form form = null;
    // A Form is its own owner and clears the component name. Any other object's owner is looked
    // up. If no owner form is found, both names keep their previous values.
    if (obj is Form)
    {
      form = (Form)obj;
    }
    else
    {
      form = SkinComponentEngine.GetOwnerForm(obj);
    }

    if (form != null)
    {
      _formName = form.Name;
      if (obj is Form)
      {
        _componentName = null;
      }
      else
      {
        _componentName = SkinComponentEngine.GetComponentName(obj);
      }
    }
  }

  public object GetValue(SkinForm form)
  {
    object result = null;
    SkinForm cForm = null;
    if (form != null)
    {
      cForm = form.GetOtherForm(_formName);
    }

    // A null form gives null. With a component name, the component is looked up on the resolved
    // form. Otherwise the resolved form is returned.
    if (cForm != null && _componentName != null)
    {
      result = cForm.GetComponentByName(_componentName);
    }
    else
    {
      result = cForm;
    }

    return result;
  }

  protected internal override XmlElement GetXmlElement(XmlDocument xmlDocument)
  {
    XmlElement element = base.GetXmlElement(xmlDocument);
    // Null names are left out, so a form reference is written with formName only and reads back
    // with a null component name.
    if (_formName != null)
    {
      element.SetAttribute(FORM_NAME, _formName);
    }

    if (_componentName != null)
    {
      element.SetAttribute(COMPONENT_NAME, _componentName);
    }

    return element;
  }
}
