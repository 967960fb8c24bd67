/*
 * A design-time editor for Image properties that opens SkinBitmapEditor as a modal dialog through
 * the designer's editor service. It returns the dialog's image only when the user confirms.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;


namespace DaldeRix.Skins
{
    public class SkinBitmapTypeEditor : ImageEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService wfes = ( IWindowsFormsEditorService ) provider.GetService( typeof ( IWindowsFormsEditorService ) );
            
            SkinBitmapEditor editor = new SkinBitmapEditor();
            editor.Image = ( Image ) value;
            
            // On any result other than OK, the original value is returned unchanged, so edits made
            // in a cancelled dialog are discarded.
            if ( wfes.ShowDialog( editor ) == DialogResult.OK )
            {
                return editor.Image;
            }
            return value;
        }
    }
}
