/*
 * A skin button that acts on the form holding it when clicked, choosing the action by HitType.
 * Close hides or closes the form, Maximize toggles the window state, and Minimize minimizes it.
 * The constructor wires the Click, GotFocus and RegionChanged handlers. Taking focus clears the
 * form's ActiveControl. Each of the three actions ends with a call to ResetSetPrintStatus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace DaldeRix.Skins
{
    /// <summary>
    ///  Represents a hit button (can be used as window Close, Maximize or Minimize buttons).
    /// </summary>
    [ToolboxBitmap(typeof(HitButton), "HitButton.bmp")]
    public class HitButton : SkinButton
    {
        /// <summary>
        /// Starts as None, in which case a click matches no case and does nothing.
        /// </summary>
        private HitButtonType _hitType;

        /// <summary>
        ///  Gets or sets the type of hit.
        /// </summary>
        [Category("Skin properties")]
        [DefaultValue(HitButtonType.None)]
        public HitButtonType HitType
        {
            get
            {
                return _hitType;
            }
            set
            {
                _hitType = value;
            }
        }

        /// <summary>
        ///  Gets or sets hit button text alignment.
        /// </summary>
        [SkinProperty(false)]
        public override ContentAlignment TextAlign
        {
            // Passes straight through to the base; the override differs only by its
            // SkinProperty(false) attribute.
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// Gets or sets the position of the text and image relative to each other.
        /// </summary>
        [SkinProperty(false)]
        public new System.Windows.Forms.TextImageRelation TextImageRelation
        {
            // Hides the base property only to carry SkinProperty(false); reads and writes go to
            // the base value.
            get
            {
                return base.TextImageRelation;
            }
            set
            {
                base.TextImageRelation = value;
            }
        }

        /// <summary>
        ///  Initializes a new instance of the <see cref="HitButton" />
        ///  class.
        /// </summary>
        public HitButton()
        {
            _hitType = HitButtonType.None;
            this.Click += new EventHandler(HitButton_Click);
            this.GotFocus += new EventHandler(HitButton_GotFocus);

            this.RegionChanged += new EventHandler(HitButton_RegionChanged);
        }

        private void HitButton_GotFocus(object sender, EventArgs e)
        {
            // Clearing the form's active control stops the button from holding keyboard focus.
            this.FindForm().ActiveControl = null;
        }

        private void HitButton_RegionChanged(object sender, EventArgs e)
        {
            
        }

        private void HitButton_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Form frm = this.FindForm();
            // A button not placed on any form ignores clicks.
            if (frm == null)
                return;

            switch (_hitType)
            {
                case HitButtonType.Close:
                    // A SkinForm that is not the main dock form is only hidden, so it can be shown
                    // again. The main dock form and every other Form are closed.
                    if (frm is SkinForm && !((SkinForm)frm).IsMainDockForm)
                        frm.Visible = false;
                    else
                        frm.Close();
                    ResetSetPrintStatus();
                    break;
                case HitButtonType.Maximize:
                    // Normal goes to Maximized; any other state, including Minimized, goes back to
                    // Normal.
                    if (frm.WindowState == System.Windows.Forms.FormWindowState.Normal)
                        frm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    else
                        frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    ResetSetPrintStatus();
                    break;
                case HitButtonType.Minimize:
                    frm.WindowState = System.Windows.Forms.FormWindowState.Minimized;
                    ResetSetPrintStatus();
                    break;
            }
        }
    }
}
