/*
 * A TextBox that takes part in the skin system. It re-declares many inherited properties only to
 * mark them with SkinProperty(false), and each one still passes straight through to the base. It
 * reports a skin object built from its name and type, and applies a skin object between a
 * cancellable Skining event and a Skined event. It also lets editing keys and the copy, paste and
 * cut shortcuts through PreProcessMessage. It has no skin child components.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

namespace DaldeRix.Skins
{
    [ToolboxBitmap( typeof ( System.Windows.Forms.TextBox ) ) ]
    public class SkinTextBox : TextBox, ISkinComponent, ISkinObject, ISkinPaintControl
    {
        /// <summary>
        /// Rebuilds the font with its size multiplied by Common.MyGuiScale.g_FontScaleDivBySys,
        /// keeping the name and style. For example, a factor of 1.5 turns a 9-point font into 13.5
        /// points. This runs once per instance, on whatever font the control has at construction.
        /// </summary>
        public SkinTextBox()
        {
            this.Font = new Font( this.Font.Name , this.Font.Size * Common.MyGuiScale.g_FontScaleDivBySys , this.Font.Style );
        }

        /// <summary>
        /// Declared with new, so the attribute and this wrapper are only seen when the member is
        /// looked up on SkinTextBox. Code holding a TextBox reference reaches the base property
        /// directly. The same applies to every other new property here.
        /// </summary>
        [ SkinProperty( false ) ]
        public new bool AcceptsReturn
        {
            get
            {
                return base.AcceptsReturn;
            }
            set
            {
                base.AcceptsReturn = value;
            }
        }

        [ SkinProperty( false ) ]
        public new bool AcceptsTab
        {
            get
            {
                return base.AcceptsTab;
            }
            set
            {
                base.AcceptsTab = value;
            }
        }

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

        /// <summary>
        /// Declared with override, unlike the new ones. Calls through a base-typed reference still
        /// come here, and reflection on the runtime type sees the attribute.
        /// </summary>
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

        [ SkinProperty( false ) ]
        public new AutoCompleteStringCollection AutoCompleteCustomSource
        {
            get
            {
                return base.AutoCompleteCustomSource;
            }
            set
            {
                base.AutoCompleteCustomSource = value;
            }
        }

        [ SkinProperty( false ) ]
        public new AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return base.AutoCompleteMode;
            }
            set
            {
                base.AutoCompleteMode = value;
            }
        }

        [ SkinProperty( false ) ]
        public new AutoCompleteSource AutoCompleteSource
        {
            get
            {
                return base.AutoCompleteSource;
            }
            set
            {
                base.AutoCompleteSource = value;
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

        /// <summary>
        /// Read-only, like DataBindings and DisplayRectangle. Only a getter is re-declared, so the
        /// marked member can't be assigned through SkinTextBox.
        /// </summary>
        [ SkinProperty( false ) ]
        public new ControlCollection Controls
        {
            get
            {
                return base.Controls;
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

        /// <summary>
        /// Enabled and Visible are hidden with new. Setting them through a Control reference
        /// bypasses this wrapper but has the same effect, since the wrapper only forwards.
        /// </summary>
        [ SkinProperty( false ) ]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        [ SkinProperty( false ) ]
        public new bool HideSelection
        {
            get
            {
                return base.HideSelection;
            }
            set
            {
                base.HideSelection = value;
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

        [ SkinProperty( false ) ]
        public new string[] Lines
        {
            get
            {
                return base.Lines;
            }
            set
            {
                base.Lines = value;
            }
        }

        [ SkinProperty( false ) ]
        public new Padding Margin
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

        [ SkinProperty( false ) ]
        public override int MaxLength
        {
            get
            {
                return base.MaxLength;
            }
            set
            {
                base.MaxLength = value;
            }
        }

        [ SkinProperty( false ) ]
        public override bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                base.Multiline = value;
            }
        }

        [ SkinProperty( false ) ]
        public new char PasswordChar
        {
            get
            {
                return base.PasswordChar;
            }
            set
            {
                base.PasswordChar = value;
            }
        }

        [ SkinProperty( false ) ]
        public new bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        [ SkinProperty( false ) ]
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

        [ SkinProperty( false ) ]
        public new ScrollBars ScrollBars
        {
            get
            {
                return base.ScrollBars;
            }
            set
            {
                base.ScrollBars = value;
            }
        }

        [ SkinProperty( false ) ]
        public override bool ShortcutsEnabled
        {
            get
            {
                return base.ShortcutsEnabled;
            }
            set
            {
                base.ShortcutsEnabled = value;
            }
        }

        /// <summary>
        /// Text is virtual on the base, so this override is reached from any reference type. The
        /// getter and setter add nothing beyond carrying the attribute.
        /// </summary>
        [ SkinProperty( false ) ]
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
        public new bool UseSystemPasswordChar
        {
            get
            {
                return base.UseSystemPasswordChar;
            }
            set
            {
                base.UseSystemPasswordChar = value;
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

        [ SkinProperty( false ) ]
        public new bool WordWrap
        {
            get
            {
                return base.WordWrap;
            }
            set
            {
                base.WordWrap = value;
            }
        }

        #region ISkinComponent Members

        /// <summary>
        /// Always returns a new empty array, so any caller walking skin components finds no
        /// children below a text box.
        /// </summary>
        public virtual Component[] GetSkinComponents()
        {
            return new Component[ 0 ];
        }

        #endregion

        #region ISkinPaintControl Members

        /// <summary>
        /// Runs the control's own OnPaint with the supplied arguments first, so anything
        /// SkinPanel.MyPaintHelper2 draws comes after it.
        /// </summary>
        public virtual void SkinPaintControl_OnMyPaint( PaintEventArgs e )
        {
            this.OnPaint( e );
            SkinPanel.MyPaintHelper2 ( this , e );
        }

        #endregion

        #region ISkinObject Members

        /// <summary>
        /// Skined is raised after a skin object has been applied. Skining is raised before, and a
        /// handler can cancel it.
        /// </summary>
        public event SkinedHandler Skined;

        public event SkiningHandler Skining;

        /// <summary>
        /// Built from the current Name, the runtime type (so a subclass reports its own type) and
        /// this instance.
        /// </summary>
        public virtual SkinObject GetSkinObject()
        {
            
            return new SkinControlObject( Name , GetType ( ) , this );
        }

        /// <summary>
        /// The order matters: Skining handlers see the request first, then the object is applied,
        /// and Skined fires only if nothing cancelled.
        /// </summary>
        public virtual void SetSkinObject( SkinObject skinObject )
        {
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining( e );
            // A cancel by any Skining handler skips both the apply step and the Skined event.
            if ( e.Cancel == true )
            {
                return;
            }
            // The cast requires a SkinControlObject. Any other SkinObject subtype throws
            // InvalidCastException here, after Skining has already run.
            SkinControlObject.SetSkinObject( this , ( SkinControlObject ) skinObject );
            OnSkined();
        }

        /// <summary>
        /// Skined carries EventArgs.Empty, so handlers learn only which control was skinned.
        /// </summary>
        protected virtual void OnSkined()
        {
            if ( Skined != null )
            {
                Skined( this , EventArgs.Empty );
            }
        }

        /// <summary>
        /// The same SkiningEventArgs instance is passed to every handler, so a later handler sees
        /// and can overwrite an earlier one's Cancel.
        /// </summary>
        protected virtual void OnSkining( SkiningEventArgs e )
        {
            if ( Skining != null )
            {
                Skining( this , e );
            }
        }

        #endregion
        /// <summary>
        /// Returning false tells WinForms the message was not preprocessed, so it goes on to normal
        /// dispatch and reaches the text box's own key handling. Returning true would treat it as
        /// consumed.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            //KeyDownハンドラでは「Delete」キーなどの入力を受け取れない。
            //PreProcessMessage()をオーバーライドすることで受け取れるようになる。
            //詳しくは以下のMSDNを参照してください。
            //http://msdn.microsoft.com/ja-jp/library/system.windows.forms.control.preprocessmessage(VS.80).aspx#cproperly_substitute_keytest
            if (msg.Msg == 0x100 || msg.Msg == 257) //WM_KEYDOWN or WM_KEYUP			
            {
                // Masking with Keys.KeyCode drops modifier bits and leaves only the key itself,
                // for example Delete.
                Keys keyCode = (Keys)((int)msg.WParam) & Keys.KeyCode;
                // These four keys skip base preprocessing whether or not any modifier is held.
                if (keyCode == Keys.Delete
                    || keyCode == Keys.Back
                    || keyCode == Keys.Home
                    || keyCode == Keys.End)
                {
                    return (false);
                }
                // ModifierKeys reads the keyboard state at the time of the call, not state stored
                // in the message. Ctrl plus C, V or X then skips base preprocessing.
                if ((ModifierKeys & Keys.Control) == Keys.Control)
                {
                    switch (keyCode)
                    {
                        case Keys.C: //copy
                        case Keys.V: //paste
                        case Keys.X: //cut                
                            return (false);
                    }

                }
                // Every other key, including Ctrl with any other letter, gets the usual TextBox
                // preprocessing.
                return (base.PreProcessMessage(ref msg));
            }
            else
            {
                // Messages other than key down and key up are left to the base unchanged.
                return (base.PreProcessMessage(ref msg));
            }
        }
    }
}
