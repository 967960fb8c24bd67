/*
 * Design-time drop-down editor that sets a property to another component of exactly the property's
 * type, taken from the edited instance's container, or clears it. EditValue lists the candidates
 * in a ListBox shown through the editor service, and the selection handler closes the drop-down so
 * the chosen row decides the result.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using System.ComponentModel.Design;

namespace DaldeRix.Skins
{
    public class SkinInheriteUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Set at each EditValue call; the selection handler uses it to close the drop-down.
        /// </summary>
        IWindowsFormsEditorService wfes;

        public SkinInheriteUITypeEditor()
        {
        }


        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
            
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            object[] comps = SkinComponentEngine.GetComponentContainer(context.Instance);

            SortedList<string, object> controls = new SortedList<string, object>();

            foreach (object c in comps)
            {
				// Exact type match excludes subclasses, and skipping the edited instance stops it
				// referencing itself.
				if (c.GetType() == context.PropertyDescriptor.PropertyType &&
                    c != context.Instance)
                {
                    // Keyed by ToString, so items appear alphabetically; SortedList.Add throws on
                    // a repeated key.
                    controls.Add(c.ToString(), c);
                }
            }
            
            ListBox lb = new ListBox();
			lb.Width = 200;
			lb.ScrollAlwaysVisible = true;

            object[] strArray = new object[controls.Count] ;
			controls.Values.CopyTo(strArray, 0);
            
			lb.Items.Add("(none)");
			lb.Items.AddRange(strArray);
            lb.SelectedIndexChanged += new EventHandler(listBox_SelectedIndexChanged);
            // Blocks until the drop-down closes.
            wfes.DropDownControl(lb);
            lb.SelectedIndexChanged -= new EventHandler(listBox_SelectedIndexChanged);
            
            // -1 means closed without choosing, so the old value stays; 0 is "(none)".
            switch (lb.SelectedIndex)
            {
                case -1:
                    return value;
                case 0:
                    return null;
                default:
                    break;
            }
			
            return lb.SelectedItem;
        }


        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            wfes.CloseDropDown();
        }

    }
}
