/*
 * Re-declares a set of inherited TabPage properties so that each can carry a SkinProperty
 * attribute, while reads and writes still go straight to the base TabPage member. Most are tagged
 * SkinProperty(false). ImageKey has no attribute and differs in its getter. Members that are
 * non-virtual in the base are hidden with new, and virtual ones are overridden. Controls,
 * DataBindings and DisplayRectangle stay read-only like their base counterparts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    partial class SkinTabPage
    {
        /// <summary>
        /// The base property is non-virtual, so new hides it only for code holding a SkinTabPage
        /// reference; calls made through a TabPage or Control reference go to the base member
        /// directly, and both paths reach the same value.
        /// </summary>
        [SkinProperty(false)]
        new public string AccessibleDescription
        {
            get
            {
                return base.AccessibleDescription;
            }

            set
            {
                base.AccessibleDescription = value;
            }
        }

        [SkinProperty(false)]
        new public string AccessibleName
        {
            get
            {
                return base.AccessibleName;
            }

            set
            {
                base.AccessibleName = value;
            }
        }

        [SkinProperty(false)]
        new public AccessibleRole AccessibleRole
        {
            get
            {
                return base.AccessibleRole;
            }

            set
            {
                base.AccessibleRole = value;
            }
        }

        /// <summary>
        /// AllowDrop is virtual in the base, so it is overridden; calls made through a TabPage or
        /// Control reference also run this forwarding code.
        /// </summary>
        [SkinProperty(false)]
        public override bool AllowDrop
        {
            get
            {
                return base.AllowDrop;
            }

            set
            {
                base.AllowDrop = value;
            }
        }

        [SkinProperty(false)]
        public override BindingContext BindingContext
        {
            get
            {
                return base.BindingContext;
            }

            set
            {
                base.BindingContext = value;
            }
        }

        [SkinProperty(false)]
        new public bool CausesValidation
        {
            get
            {
                return base.CausesValidation;
            }

            set
            {
                base.CausesValidation = value;
            }
        }

        /// <summary>
        /// No setter, as in the base; the getter returns the base collection object itself, so
        /// adding or removing children through it changes the page's real children.
        /// </summary>
        [SkinProperty(false)]
        new public Control.ControlCollection Controls
        {
            get
            {
                return base.Controls;
            }
        }

        [SkinProperty(false)]
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }

            set
            {
                base.ContextMenuStrip = value;
            }
        }

        /// <summary>
        /// Read-only; the getter returns the base binding collection, so bindings added through it
        /// act on the page.
        /// </summary>
        [SkinProperty(false)]
        new public System.Windows.Forms.ControlBindingsCollection DataBindings
        {
            get
            {
                return base.DataBindings;
            }
        }

        /// <summary>
        /// Read-only override that returns the base layout rectangle unchanged.
        /// </summary>
        [SkinProperty(false)]
        public override Rectangle DisplayRectangle
        {
            get
            {
                return base.DisplayRectangle;
            }
        }

        [SkinProperty(false)]
        new public ImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }

            set
            {
                base.ImeMode = value;
            }
        }

        /// <summary>
        /// Mono keeps null where Windows keeps "" and throws on any set when the tab control has
        /// no image list, so the skin reads "" and never sets the default back.
        /// </summary>
        new public string ImageKey
        {
            // Only this getter alters the base value, and unlike its neighbours this property
            // carries no SkinProperty attribute.
            get
            {
                return base.ImageKey ?? "";
            }

            set
            {
                // The value is handed to the base unchanged, including null or an empty string.
                base.ImageKey = value;
            }
        }

        [SkinProperty(false)]
        new public Padding Margin
        {
            get
            {
                return base.Margin;
            }

            set
            {
                base.Margin = value;
            }
        }

        [SkinProperty(false)]
        public override RightToLeft RightToLeft
        {
            get
            {
                return base.RightToLeft;
            }

            set
            {
                base.RightToLeft = value;
            }
        }

        [SkinProperty(false)]
        new public object Tag
        {
            get
            {
                return base.Tag;
            }

            set
            {
                base.Tag = value;
            }
        }

        /// <summary>
        /// Text is virtual in the base, so it is overridden; the tab caption is read and written
        /// through the base.
        /// </summary>
        [SkinProperty(false)]
        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
            }
        }

        [SkinProperty(false)]
        new public string ToolTipText
        {
            get
            {
                return base.ToolTipText;
            }

            set
            {
                base.ToolTipText = value;
            }
        }

        [SkinProperty(false)]
        new public bool UseWaitCursor
        {
            get
            {
                return base.UseWaitCursor;
            }

            set
            {
                base.UseWaitCursor = value;
            }
        }
    }
}
