using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Finds the forms, names and skinnable children of components, and hands skins to children.
	/// </summary>
	public static class SkinComponentEngine
	{
		/// <summary>
		/// The form a component sits on: for a control the form above it, for a tool strip item
		/// the form of its strip (drop-downs go up through their owner item), for a component
		/// outside the control tree (context menu, image list) the SkinForm that holds it.
		/// </summary>
		public static Form GetParentForm(object component)
		{
			Form form = null;

			if (component is ToolStripDropDown && ((ToolStripDropDown)component).OwnerItem != null)
				form = GetParentForm(((ToolStripDropDown)component).OwnerItem);
			else if (component is Control)
				form = ((Control)component).FindForm();
			else if (component is ToolStripItem && ((ToolStripItem)component).Owner != null)
				form = GetParentForm(((ToolStripItem)component).Owner);

			if (form == null && component is Component)
				form = SkinForm.FindHoldingForm((Component)component);

			return form;
		}

		/// <summary>
		/// The form that declares the component, else the form it sits on.
		/// </summary>
		public static Form GetOwnerForm(object component)
		{
			Form form = GetParentForm(component);
			SkinForm skinForm = form as SkinForm;

			if (skinForm != null && component is Component && !(component is Form))
				return skinForm.GetOwnerForm((Component)component) ?? form;

			return form;
		}

		public static string GetComponentName(object component)
		{
			PropertyDescriptor pd = TypeDescriptor.GetProperties(component)["Name"];

			if (pd != null && pd.PropertyType == typeof(string))
				return (string)pd.GetValue(component);

			Component c = component as Component;
			return c != null && c.Site != null ? c.Site.Name : null;
		}

		/// <summary>
		/// The skinnable (ISkinObject) child controls, in their z-order.
		/// </summary>
		public static Component[] GetSkinControls(Control control)
		{
			List<Component> list = new List<Component>();

			foreach (Control c in control.Controls)
				if (c is ISkinObject)
					list.Add(c);

			return list.ToArray();
		}

		/// <summary>
		/// Gives every skinnable child its skin from skin.Controls by name, in the skin's order. A
		/// child the skin does not name gets a null skin, which takes it off the owner.
		/// </summary>
		public static void SetSkinForComponents(Control owner, Control[] children, SkinControlObject skin)
		{
			int index = 0;

			foreach (Control child in children)
			{
				ISkinObject skinChild = child as ISkinObject;
				if (skinChild == null)
					continue;

				SkinObject so = skin.Controls[child.Name];

				if (so != null && child.Parent == owner)
					owner.Controls.SetChildIndex(child, index++);

				skinChild.SetSkinObject(so);
			}
		}

		/// <summary>
		/// Every component of the form the component sits on: its declared components, controls
		/// and tool strip items.
		/// </summary>
		public static object[] GetComponentContainer(object component)
		{
			if (component is SkinTypeDescriptor)
				component = ((SkinTypeDescriptor)component).Object;

			SkinForm form = GetParentForm(component) as SkinForm;

			if (form == null)
				return new object[0];

			return form.GetAllComponents().ToArray();
		}

		public static float ParseToFloat(string value)
		{
			return float.Parse(Invariant(value), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static double ParseToDouble(string value)
		{
			return double.Parse(Invariant(value), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		public static decimal ParseToDecimal(string value)
		{
			return decimal.Parse(Invariant(value), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		// Skins written under a culture with a decimal comma read the same.
		private static string Invariant(string value)
		{
			return value.Replace(',', '.');
		}
	}
}
