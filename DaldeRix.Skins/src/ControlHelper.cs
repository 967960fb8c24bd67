/*
 * Passes a visibility change from a control up to its SkinPanel or SkinForm parent, and collects
 * the direct children that implement IVisibleReallyChanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    internal static class ControlHelper
    {
        /// <summary>
        /// Проверяет Visible родительской панели и меняет его
        /// </summary>
        public static void PanelParentVisibleChange(Control ctrl, bool hide, bool visible)
        {
            // Acts only when hide is true; the parent is changed only if its Visible differs from
            // visible, and a SkinForm parent goes through SetVisibleWithoutFormVisibleChanged
            // instead of the Visible setter.
            if (!hide)
            {
                return;
            }

            if (ctrl.Parent is SkinPanel || ctrl.Parent is SkinForm)
            {
                if (ctrl.Parent.Visible != visible)
                {
                    if (ctrl.Parent is SkinForm)
                    {
                        ((SkinForm)ctrl.Parent).SetVisibleWithoutFormVisibleChanged(visible);
                    }
                    else
                    {
                        ctrl.Parent.Visible = visible;
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Looks only at direct children, not nested ones; a SkinForm with IsMainDockForm set
        /// yields an empty array.
        /// </summary>
        public static IVisibleReallyChanged[] GetChildPanelsForVisibleChange(Control ctrl)
        {
            var result = new List<IVisibleReallyChanged>();
            if (!(ctrl is SkinForm) || !((SkinForm)ctrl).IsMainDockForm)
            {
                foreach (Control item in ctrl.Controls)
                {
                    if (item is IVisibleReallyChanged)
                        result.Add((IVisibleReallyChanged)item);
                }
            }

            return result.ToArray();
        }
    }

}
