/*
 * A design-time drop-down that lists every ToolStripRenderMode value and closes as soon as the
 * user picks one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace DaldeRix.Skins
{
    public class ToolStripRenderModeEditor : UITypeEditor
    {
        /// <summary>
        /// Kept in a field so that the selection handler can close the drop-down opened in
        /// EditValue.
        /// </summary>
        private IWindowsFormsEditorService wfes;

        public ToolStripRenderModeEditor()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// DropDownControl blocks until the drop-down closes. If nothing was selected, for example
        /// when the user clicks away, the original value is kept.
        /// </summary>
        public override object EditValue( ITypeDescriptorContext context , IServiceProvider provider , object value )
        {
            wfes = ( IWindowsFormsEditorService ) provider.GetService( typeof ( IWindowsFormsEditorService ) );
            ListBox listBox = new ListBox ( );
            listBox.ScrollAlwaysVisible = true;
            foreach ( ToolStripRenderMode renderMode in Enum.GetValues ( typeof ( ToolStripRenderMode ) ) )
            {
                listBox.Items.Add ( renderMode );
            }                       
            listBox.SelectedIndexChanged += new EventHandler( listBox_SelectedIndexChanged );
            wfes.DropDownControl ( listBox );
            return listBox.SelectedItem ?? value;
        }

        private void listBox_SelectedIndexChanged( object sender , EventArgs e )
        {
            wfes.CloseDropDown();
        }
    }
}
