/*
 * Provides two design-time property editors. SkinColorTypeEditor reuses the stock color drop-down
 * and adds a tab with an "Empty" button that makes editing return Color.Empty.
 * SkinImageListTypeEditor walks the edited control's form, gathers every named component whose
 * ImageList property is set, and offers them in a drop-down list after "(none)" and "Create new"
 * entries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Collections;

using System.Security.Permissions;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Collections.Generic;

namespace DaldeRix.Skins {
	public class SkinColorTypeEditor : ColorEditor {
		Type _type = typeof(ColorEditor);
		Type _uiType;
		object _colorUI;

		TabPage _tabPage;
		Button _button;
		bool _isEmptyColor;
		IWindowsFormsEditorService _wfes;

		public SkinColorTypeEditor() {
			// Builds ColorEditor's non-public nested ColorUI, passing this editor to its
			// constructor, and stores it in the base's private colorUI field so base.EditValue
			// shows this instance with the added tab.
			_uiType = _type.GetNestedType("ColorUI", BindingFlags.Instance | BindingFlags.NonPublic);
			ConstructorInfo ctor = _uiType.GetConstructor(new Type[] { _type });
			_colorUI = ctor.Invoke(new object[] { this });
			_type.GetField("colorUI", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, _colorUI);

			_button = new Button();
			_button.Text = "Empty";
			_button.Location = new Point(10, 10);
			_button.Size = new Size(100, 30);
			_button.Click += _button_Click;

			_isEmptyColor = false;
	
			_tabPage = new TabPage("SkinPage");
			_tabPage.Controls.Add(_button);

			// Gets the UI's tab control through its private field so the extra page can be added
			// to it.
			TabControl tabControl = (TabControl)_uiType.GetField("tabControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_colorUI);
			tabControl.TabPages.Add(_tabPage);
		}

		/// <summary>
		/// The flag is set before closing so that EditValue, still blocked inside base.EditValue,
		/// sees it when the drop-down returns.
		/// </summary>
		void _button_Click(object sender, EventArgs e) {
			_isEmptyColor = true;
			_wfes.CloseDropDown();
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			// The flag is reset on every call because the editor instance is reused; otherwise one
			// Empty click would affect later edits.
			_isEmptyColor = false;
			_wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			Color c = (Color)base.EditValue(context, provider, value);

			if (_isEmptyColor) {
				return Color.Empty;
			} else {
				return c;
			}
		}
	}

	public class SkinImageListTypeEditor : UITypeEditor {
		private IWindowsFormsEditorService wfes;

		public SkinImageListTypeEditor() {
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			Control control = null;
			// The instance may be wrapped in a SkinTypeDescriptor, whose Object is the control.
			if (context.Instance is SkinTypeDescriptor) {
				control = (Control)((SkinTypeDescriptor)context.Instance).Object;
			} else {
				control = (Control)context.Instance;
			}
			Form form = control.FindForm();
			// For a SkinForm the search starts from its MainDockForm.
			if (form is SkinForm) {
				form = ((SkinForm)form).MainDockForm;
			}
			SortedList<string, ImageList> list = new SortedList<string, ImageList>();
			// Keys are component names, so the list is sorted by name, and a repeated name makes
			// Add throw.
			FindImageList(form, list);
			ListBox listBox = new ListBox();
			listBox.Width = 200;
			listBox.ScrollAlwaysVisible = true;
			listBox.Items.Add("(none)");
			listBox.Items.Add("Create new");
			string[] keys = new string[list.Keys.Count];
			list.Keys.CopyTo(keys, 0);
			listBox.Items.AddRange(keys);
			listBox.SelectedIndexChanged += new System.EventHandler(listBox_SelectedIndexChanged);
			// Blocks until the drop-down closes; choosing any item closes it through the handler.
			wfes.DropDownControl(listBox);
			listBox.SelectedIndexChanged -= new System.EventHandler(listBox_SelectedIndexChanged);
			// Index -1 means nothing was chosen, so the old value is kept; found lists start at
			// index 2 and are looked up by their name.
			switch (listBox.SelectedIndex) {
				case -1:
					return value;
				case 0:
					return null;
				case 1: {
						ImageList newl = new ImageList();
						newl.ColorDepth = ColorDepth.Depth32Bit;
						return newl;
					}
			}

			string key = (string)listBox.SelectedItem;
			return list[key];
		}

		/// <summary>
		/// Recurses through child components of an ISkinComponent, or through child controls
		/// otherwise, but never both.
		/// </summary>
		private static void FindImageList(Component component, SortedList<string, ImageList> list) {
			PropertyInfo propImageList = component.GetType().GetProperty("ImageList");

			if (propImageList != null) {
				string id = GetComponentName(component);
				if (id != null) {
					ImageList l = propImageList.GetValue(component, null) as ImageList;
					if (l != null) {
						list.Add(id, l);
					}
				}

			}

			if (component is ISkinComponent) {
				foreach (Component c in ((ISkinComponent)component).GetSkinComponents()) {
					FindImageList(c, list);
				}
			} else if (component is Control) {
				foreach (Control c in ((Control)component).Controls) {
					FindImageList(c, list);
				}
			}
		}

		/// <summary>
		/// A missing Name property yields null, so FindImageList skips that component.
		/// </summary>
		private static string GetComponentName(Component component) {
			PropertyInfo propName = component.GetType().GetProperty("Name");

			if (propName != null) {
				return (string)propName.GetValue(component, null);
			}

			return null;
		}

		void listBox_SelectedIndexChanged(object sender, EventArgs e) {
			wfes.CloseDropDown();
		}
	}
}
