/*
 * Captures a Windows Forms control as a skin tree and applies such a tree back to a live control.
 * Capturing stores the properties of ISkinObject controls in Items and wraps each named child in
 * Controls. While it runs, it switches on the static image list cache in SkinImageListObject. The
 * XML form puts items as direct children and controls under a Controls element, and the XML
 * constructor reads that layout back. SetSkinObject matches stored children to existing controls
 * by name and owner form, creates missing ones from their type, and passes the set to
 * SkinComponentEngine.SetSkinForComponents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
	/*XML SAMPLE

    <Item name="SkinControlObject" type="DaldeRix.Skins.SkinForm" ownerFormName="" ownerFormType="SkinForm">
		<Controls>
			<Item name="skinTabControl1" type="DaldeRix.Skins.SkinTabControl">
			</Item>
		</Controls>
	</Item>

	*/

	public sealed class SkinControlObject : SkinObject
	{
		internal static string ELEMENT_CONTROLS = "Controls";
		private static string OWNER_FORM_NAME = "ownerFormName";
		private static string OWNER_FORM_TYPE = "ownerFormType";
		private SkinObjectCollection _controls;
		private SkinObjectCollection _items;
		private string _ownerFormName;
		private bool _withChild;

		/// <summary>
		/// Used by Clone, which assigns the collections and owner name through its object
		/// initializer.
		/// </summary>
		SkinControlObject(string name, Type valueType)
			: base(name, valueType)
		{
			//ここで初期化してしまうと_controlsを構築してしまうので
			_controls = null;
			_items = null;
			_ownerFormName = null;
			_withChild = true;
		}

		internal SkinControlObject(string name, Type valueType, string ownerFormName, SkinObjectCollection items, SkinObjectCollection controls)
		: base(name, valueType)
		{
			_ownerFormName = ownerFormName;
			_items = items ?? new SkinObjectCollection();
			_controls = controls ?? new SkinObjectCollection();
			_withChild = true;
		}

		public SkinControlObject(string name, Type valueType, Control value)
			: this(name, valueType, value, true)
		{
		}

		public SkinControlObject(string name, Type valueType, Control value, bool withChilds)
			: base(name, valueType)
		{
			_withChild = withChilds;
			// The old flag is saved so that only the call that switched the cache on switches it
			// off again. A call made while it is already on keeps the current cache list.
			var fIL = SkinImageListObject.UsingImageListCash;
			SkinImageListObject.UsingImageListCash = true; /** 
														   ** 親となるフォームやコントロールからフォームを新規に作る際、元々のフォームの装飾情報も取り込んでしまう問題に対応
														   ** ImageListから同じ参照先を持つImageListを作る場合(装飾情報として保存する)、
														   **   一つのフォーマットの装飾情報取得過程において、ImageList名から参照を得るためのキャッシュを用意する
														   **/
			if (!fIL) SkinImageListObject.ImageListCash = new List<ImageList>();
			try
			{
				if (value == null)
					throw new ArgumentNullException("value");

				// A Form gets no owner name, because parentForm stays null. For other controls the
				// owner is the SkinForm's GetOwnerForm result, or else the plain parent form. With
				// no form found, the name stays null and is left out of the XML.
				Form parentForm = null;
				if (!(value is Form))
				{
					parentForm = SkinComponentEngine.GetParentForm(value);
				}
				Form ownerCtrl = null;
				if (parentForm is SkinForm)
				{
					ownerCtrl = ((SkinForm)parentForm).GetOwnerForm(value);
				}
				else ownerCtrl = parentForm;
				if (ownerCtrl != null)
				{
					_ownerFormName = ownerCtrl.Name;
				}
				SetValue(name, value);
			}
			finally
			{
				if (!fIL) SkinImageListObject.UsingImageListCash = fIL;
			}
		}

		internal SkinControlObject(XmlElement xmlElement, SkinObjectCollection topCollection)
			: base(xmlElement, topCollection)
		{
			_ownerFormName = xmlElement.GetAttribute(OWNER_FORM_NAME);
			var ownerFormType = xmlElement.GetAttribute(OWNER_FORM_TYPE);

			_items = new SkinObjectCollection();
			_controls = new SkinObjectCollection();

			///※XmlElemntのChildNodesは動的なのでイテレートしない
			var childNodes = new List<XmlNode>();
			foreach (XmlNode childNode in xmlElement.ChildNodes) childNodes.Add(childNode);
			XmlElement conMenuElem = null, dockFormsElem = null;
			foreach (XmlNode childNode in childNodes)
			{
				if (childNode is XmlElement)
				{
					var element = (XmlElement)childNode;
					var attrName = element.GetAttribute(ATTR_NAME);
					// The Controls element fills _controls. Context menu and dock form entries,
					// matched on their name attribute, are held back. Every other element becomes
					// an item unless parsing yields null.
					if (element.Name == ELEMENT_CONTROLS)
					{
						CreateControlsFromXml(element, topCollection);
					}
					else if (attrName == SkinForm.SKINTAG_CONTEXTMENUS)
					{
						conMenuElem = element;
					}
					else if (attrName == SkinForm.SKINTAG_DOCKFORMS)
					{
						dockFormsElem = element;
					}
					else
					{
						var skinObj = GetSkinObjectFromXml(element, topCollection);
						if (skinObj != null) _items.Add(skinObj);
					}
				}
			}
			//Skin置き換え時、ContextMenu、DockFormの参照を解消する時点で、他のSkinObjectの生成完了が必要。
			// よって、_item (SkinObjectCollection) の末尾へ追加する必要がある(SkinControlObject.SetSkinObject()の制御)
			if(conMenuElem != null)
			{
				var skinObj = GetSkinObjectFromXml(conMenuElem, topCollection);
				if (skinObj != null) _items.Add(skinObj);
			}
			if(dockFormsElem != null)
			{
				var skinObj = GetSkinObjectFromXml(dockFormsElem, topCollection);
				if (skinObj != null) _items.Add(skinObj);
			}
		}

		public SkinObjectCollection Controls { get { return _controls; } }
		public SkinObjectCollection Items { get { return _items; } }
		public string OwnerFormName { get { return _ownerFormName; } }

		public override SkinObject Clone()
		{
			return new SkinControlObject(Name, ValueType) { _controls = _controls.Clone(), _items = _items == null ? null : _items.Clone(), _ownerFormName = _ownerFormName };
		}

		private void CreateControlsFromXml(XmlElement xmlElement, SkinObjectCollection topCollection)
		{
			foreach (XmlNode childNode in xmlElement.ChildNodes)
			{
				///コメント スキップ  
				if (childNode is XmlElement)
				{
					var element = (XmlElement)childNode;
					_controls.Add(GetSkinObjectFromXml(element, topCollection));
				}
			}
		}

		/// <summary>
		/// Looks in three places in turn. First it checks direct children of control with the same
		/// name. Next it checks the parent form's components when that form is the recorded owner.
		/// Last it checks the owner form resolved by name, where a null or empty owner name means
		/// the parent form. Returns null when nothing matches; parentForm must not be null.
		/// </summary>
		internal static Control GetControl(SkinControlObject skinObject, SkinForm parentForm, Control control)
		{
			if (skinObject == null)
				return null;

			//まずはコントロールから
			foreach (Control ctrl in control.Controls)
			{
				if (ctrl.Name == skinObject.Name)
				{
					return ctrl;
				}
			}

			//下位 FormのControlも含むように
			if (parentForm.Name == skinObject.OwnerFormName)
			{
				var cmp = parentForm.GetComponentByName(skinObject.Name);
				if (cmp is Control)
					return (Control)cmp;
			}

			//異なる名前のフォームのコントロール
			SkinForm ownerForm = null;
			if (skinObject.OwnerFormName == null || skinObject.OwnerFormName == "" || skinObject.OwnerFormName == parentForm.Name)
				ownerForm = parentForm;
			else
				ownerForm = parentForm.GetOtherForm(skinObject.OwnerFormName);

			Control rtnCtrl = null;
			if (ownerForm != null) rtnCtrl = ownerForm.GetComponentByName(skinObject.Name) as Control;
			return rtnCtrl;
		}

		protected internal override XmlElement GetXmlElement(XmlDocument xmlDocument)
		{
			// For a Form subclass, the type attribute written by the base element is removed
			// again.
			var xmlElement = base.GetXmlElement(xmlDocument);
			///Typelibの場合
			if (ValueType.IsSubclassOf(typeof(Form)))
				xmlElement.RemoveAttribute(ATTR_VALUETYPE);

			if (_ownerFormName != null)
				xmlElement.SetAttribute(OWNER_FORM_NAME, _ownerFormName);

			if (_items != null)
			{
				foreach (SkinObject item in _items)
					xmlElement.AppendChild(item.GetXmlElement(xmlDocument));
			}
			// Even an empty control list produces an empty Controls element, which the XML
			// constructor reads back as an empty collection.
			if (_controls != null)
			{
				var controlsElement = xmlDocument.CreateElement(ELEMENT_CONTROLS);
				foreach (SkinObject control in _controls)
					controlsElement.AppendChild(control.GetXmlElement(xmlDocument));
				xmlElement.AppendChild(controlsElement);
			}

			return xmlElement;
		}

		protected internal override void SetValue(string name, object obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			// _items is replaced only for ISkinObject values; otherwise it keeps its previous
			// value, which is null after the public constructors. Children are skipped when
			// withChilds was false or the control's collection is read-only.
			_controls = new SkinObjectCollection();

			if (obj is ISkinObject) //Skinの場合
				_items = GetSkinProperties(ValueType, obj);

			if (_withChild && !((Control)obj).Controls.IsReadOnly)
			{
				foreach (Control ctrl in SkinComponentEngine.GetSkinControls((Control)obj))
				{
					///ImageListコンポーネントや,Timerなど,親を持たないコンポーネントはスキンにならないので,
					///この場合、名前が無く,foreachを通らない
					if (ctrl.Name != null && ctrl.Name != "")
					{
						_controls.Add(CreateSkinObject(ctrl.Name, ctrl.GetType(), ctrl));
					}
				}
			}
		}

		public static void SetSkinObject(Control control, Type type, SkinControlObject skinObject)
		{
			// A null skin detaches the control from its parent instead of styling it.
			if (skinObject == null)
			{
				control.Parent = null;
				return;
			}
			if (type == null)
				type = control.GetType();

			var skinObjects = skinObject.Items;
			// Empty sizes lift any earlier minimum and maximum, so the stored size is applied
			// without being clamped by old limits.
			control.MaximumSize = new Size();
			control.MinimumSize = new Size();
			SetSkinProperties(type, control, skinObjects);

			List<KeyValuePair<Control, SkinControlObject>> skinObjsfromLib = new List<KeyValuePair<Control, SkinControlObject>>();
			SkinForm parentFrom = SkinComponentEngine.GetParentForm(control) as SkinForm;
			List<Control> allControls = new List<Control>(control.Controls.Count);
			// Stored children are matched or created only when the control sits on a SkinForm.
			// Each entry must be a SkinControlObject, or the foreach cast throws.
			if (parentFrom != null)
			{
				foreach (SkinControlObject skinCtrl in skinObject.Controls)
				{
					var ctrl = GetControl(skinCtrl, parentFrom, control);
					if (ctrl == null)
					{
						if (skinCtrl == null) continue;
						// No matching control exists, so one is created by full type name from the
						// type's assembly. It is remembered for rescaling after the skin is
						// applied.
						ctrl = (Control)skinCtrl.ValueType.Assembly.CreateInstance(skinCtrl.ValueType.FullName);
						ctrl.Name = skinCtrl.Name;
						skinObjsfromLib.Add(new KeyValuePair<Control, SkinControlObject>(ctrl, skinCtrl));
					}
					// Only ISkinObject controls are attached and listed; others found or created
					// here are left out.
					if (ctrl is ISkinObject && ctrl != null)
					{
						if (!control.Controls.Contains(ctrl))
							control.Controls.Add(ctrl);
						allControls.Add(ctrl);
					}
				}
			}
			// overwrite single skin
			foreach (Control subCtrl in control.Controls)
			{
				// Children already on the control are appended after the stored ones, each at most
				// once, so SetSkinForComponents receives them too.
				if(!allControls.Contains(subCtrl))
					allControls.Add(subCtrl);
			}

			SkinComponentEngine.SetSkinForComponents(control, allControls.ToArray(), skinObject); //コントロールの置き換え				
			foreach (var c in skinObjsfromLib)
			{
				UpdateControlScale(c.Key, c.Value);
			}
		}

		/// <summary>
		/// Scales only the parts of the bounds the skin did not store. With a ratio of 1.5, no
		/// Location and a stored Size, bounds (10, 20, 100, 30) become (15, 30, 100, 30). The casts
		/// truncate, so 15 at 1.25 gives 18. Nothing changes at a ratio of exactly 1 or when both
		/// Location and Size are stored.
		/// </summary>
		private static void UpdateControlScale(Control ctrl, SkinControlObject skinObject)
		{
			if (ctrl == null) return;
			float rscale = MyGuiScale.g_FontScaleDivBySys;
			if (rscale == 1) return;
			bool noBounds = skinObject != null && skinObject.Items["Location"] != null
				 && skinObject.Items["Size"] != null;
			if (noBounds) return;
			var bounds = ctrl.Bounds;
			int x = bounds.X, y = bounds.Y, w = bounds.Width, h = bounds.Height;
			bool hasLoc = skinObject != null && skinObject.Items["Location"] != null;
			bool hasSize = skinObject != null && skinObject.Items["Size"] != null;
			int x2 = hasLoc ? x : (int)(x * rscale);
			int y2 = hasLoc ? y : (int)(y * rscale);
			int w2 = hasSize ? w : (int)(w * rscale);
			int h2 = hasSize ? h : (int)(h * rscale);
			if (x2 != x || y2 != y || w2 != w || h2 != h)
				ctrl.Bounds = new Rectangle(x2, y2, w2, h2);
		}

		public static void SetSkinObject(Control control, SkinControlObject skinObject)
		{
			SetSkinObject(control, null, skinObject);
		}
	}
}
