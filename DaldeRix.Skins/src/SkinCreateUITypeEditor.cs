using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Drop-down editor for a skin default object (default drop-down, menu item, separator): it
    /// clears the value or creates a new object of the property's type.
    /// </summary>
    public class SkinCreateUITypeEditor : UITypeEditor
    {
        IWindowsFormsEditorService wfes;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            ListBox lb = new ListBox();
            lb.Width = 200;
            lb.Items.Add("(none)");
            lb.Items.Add("(create)");
            lb.SelectedIndexChanged += new EventHandler(listBox_SelectedIndexChanged);
            // Blocks until a pick closes the drop-down; closed with no pick keeps the value.
            wfes.DropDownControl(lb);
            lb.SelectedIndexChanged -= new EventHandler(listBox_SelectedIndexChanged);

            switch (lb.SelectedIndex)
            {
                case 0:
                    return null;
                case 1:
                    return Activator.CreateInstance(context.PropertyDescriptor.PropertyType);
                default:
                    return value;
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            wfes.CloseDropDown();
        }
    }
}
