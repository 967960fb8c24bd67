/*
 * Lets the default window procedure render a control into the device context carried in a
 * message's WParam, then draws a skinned border on top of that same context.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DaldeRix.Skins
{
    internal static class DrawEngine
    {
        /// <summary>
        /// Shared by all callers and null until something assigns it.
        /// </summary>
        private static Brush _clearBrush = null;
        internal static Brush ClearBrush
        {
            get { return _clearBrush; }
            set { _clearBrush = value; }
        }
        #region Draw

        public static void WmPrint(Control ctrl, ref Message m, WndProcHandler defWndProc)
        {
            // A control with zero or negative size gets only default processing and no border.
            if (ctrl.Width <= 0 || ctrl.Height <= 0)
            {
                defWndProc(ref m);
                return;
            }

            IntPtr hDC = m.WParam;

            // defWndProc gets a copy, so anything it writes into msg, such as Result, is not
            // passed back to m.
            Message msg = new Message();
            msg.HWnd = m.HWnd;
            msg.LParam = m.LParam;
            msg.Msg = m.Msg;
            msg.WParam = m.WParam;
            defWndProc(ref msg);

            // рисуем бордюр
            System.Reflection.PropertyInfo pi = ctrl.GetType().GetProperty("BorderStyle");
            // Any control type exposing a BorderStyle property gets the border; types without one
            // get only the default painting.
            if (pi != null)
            {
                using (Graphics gr = Graphics.FromHdc(hDC))
                {
                    BorderStyle bs = (BorderStyle)pi.GetValue(ctrl, null);
                    Rectangle rect = new Rectangle(0, 0, ctrl.Width, ctrl.Height);
                    // SkinLabel borders are drawn without the background rectangle.
                    bool drawBackRect = !(ctrl is SkinLabel);
                    SkinControlPaint.DrawBorder(gr, rect, bs, drawBackRect);
                }
            }
        }
        #endregion
    }
}
