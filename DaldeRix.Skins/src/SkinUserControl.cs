/*
 * A UserControl base for skinnable composite controls. Like SkinTextBox, it re-declares inherited
 * properties only to carry SkinProperty(false) and applies skin objects between Skining and Skined
 * events. Unlike the text box, it reports its child skin controls by asking SkinComponentEngine to
 * search its own control tree. The designer-style components container is created in the
 * constructor and disposed with the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace DaldeRix.Skins
{
    public class SkinUserControl : UserControl , ISkinComponent , ISkinObject , ISkinPaintControl
    {
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose. Derived designer code can add
        /// components to it.
        /// </summary>
        private IContainer components = null;

        #region Constructors

        /// <summary>
        /// InitializeComponent must run here, so that components exists before any derived
        /// constructor adds to it.
        /// </summary>
        public SkinUserControl()
        {
            InitializeComponent();            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Declared with new, so the attribute is only seen when looked up on SkinUserControl or a
        /// subclass. A Control reference reaches the base member directly. The other new properties
        /// below work the same way.
        /// </summary>
        [ SkinProperty( false ) ]
        public new string AccessibleDescription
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

        [ SkinProperty( false ) ]
        public new string AccessibleName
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

        [ SkinProperty( false ) ]
        public new AccessibleRole AccessibleRole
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

        [ SkinProperty( false ) ]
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

        /// <summary>
        /// AutoValidate is an override, so it is reached through any reference type, and reflection
        /// on the runtime type sees the attribute.
        /// </summary>
        [ SkinProperty( false ) ]
        public override AutoValidate AutoValidate
        {
            get
            {
                return base.AutoValidate;
            }
            set
            {
                base.AutoValidate = value;
            }
        }

        [ SkinProperty( false ) ]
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

        [ SkinProperty( false ) ]
        public new bool CausesValidation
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

        [ SkinProperty( false ) ]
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

        [ SkinProperty( false ) ]
        public new ControlBindingsCollection DataBindings
        {
            get
            {
                return base.DataBindings;
            }
        }

        [ SkinProperty( false ) ]
        public override Rectangle DisplayRectangle
        {
            get
            {
                return base.DisplayRectangle;
            }
        }

        [ SkinProperty( false ) ]
        public new ImeMode ImeMode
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
        /// Browsable(false) also hides TabStop from the designer's property grid. The getter and
        /// setter still just forward to the base.
        /// </summary>
        [ SkinProperty( false ) , Browsable( false ) ]
        public new bool TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }

        [ SkinProperty( false ) ]
        public new object Tag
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

        [ SkinProperty( false ) ]
        public new bool UseWaitCursor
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

        [ SkinProperty( false ) ]
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }

        #endregion

        #region ISkinComponent Members

        /// <summary>
        /// The result is whatever SkinComponentEngine.GetSkinControls finds under this control, so
        /// children added at run time are included when it is called after they are added.
        /// </summary>
        public virtual Component[] GetSkinComponents()
        {
            Component[] components = SkinComponentEngine.GetSkinControls ( this );
            return components;
        }

        #endregion

        #region ISkinPaintControl Members

        /// <summary>
        /// Runs the control's own OnPaint first, so anything SkinPanel.MyPaintHelper2 draws comes
        /// after it.
        /// </summary>
        public virtual void SkinPaintControl_OnMyPaint( PaintEventArgs e )
        {            
            this.OnPaint( e );
            SkinPanel.MyPaintHelper2 ( this , e );
        }

        #endregion

        #region ISkinObject Members

        public virtual SkinObject GetSkinObject()
        {
            return new SkinControlObject( Name , GetType ( ) , this );
        }

        /// <summary>
        /// Skining goes first and can cancel. The skin object is applied only when no handler set
        /// Cancel, and Skined then fires.
        /// </summary>
        public virtual void SetSkinObject( SkinObject skinObject )
        {
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining( e );
            if ( e.Cancel == true )
            {
                return;
            }
            // The cast requires a SkinControlObject. Any other SkinObject subtype throws
            // InvalidCastException after Skining has already been raised.
            SkinControlObject.SetSkinObject( this , ( SkinControlObject ) skinObject );
            OnSkined();
        }

        public event SkinedHandler Skined;

        /// <summary>
        /// Skined carries EventArgs.Empty, so handlers learn only which control was skinned.
        /// </summary>
        protected virtual void OnSkined()
        {
            if ( Skined != null )
            {
                Skined ( this , EventArgs.Empty );
            }
        }

        public event SkiningHandler Skining;

        protected virtual void OnSkining( SkiningEventArgs e )
        {
            if ( Skining != null )
            {
                Skining ( this , e );
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the components container only on an explicit dispose, not during finalization,
        /// before the base cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// This only creates the empty container. No child controls are laid out here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
