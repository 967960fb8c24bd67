/*
 * Before normal mouse-down handling, climbs the parent chain to the nearest PageControl and
 * focuses that control's own parent.
 */
using System.Windows.Forms;

namespace DaldeRix.SkinEditor.Design
{
    internal class BaseControl: Control
    {
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Control parent = Parent;
            while (parent != null && !(parent is PageControl))
                parent = parent.Parent;
            // Nothing is focused if there is no PageControl ancestor or it has no parent.
            if (parent != null && parent.Parent != null)
                parent.Parent.Focus();
            base.OnMouseDown(e);
        }
    }
}
