/*
 * Hosts a SkinProgressBar inside a tool strip item, offered in the designer for status strips, and
 * passes Minimum, Maximum and Value straight through to that hosted bar. The skinning contract is
 * handled by the host itself. GetSkinObject gathers this type's skin properties into a
 * SkinItemsObject named after the item. SetSkinObject raises Skining, stops if a handler cancels,
 * applies the stored properties and then raises Skined. The hosted bar is reported as the item's
 * only skin component, so it is skinned as a separate component from the host.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DaldeRix.Skins
{
    /// <summary>
    ///  Puts a SkinProgressBar control into a ToolStrip.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
    public class SkinToolStripProgressBar : ToolStripControlHost, ISkinComponent, ISkinPaintControl
    {
        /// <summary>
        /// The new SkinProgressBar passed to the base becomes Control, and the ProgressBar property
        /// casts that same instance back for the range properties below.
        /// </summary>
        public SkinToolStripProgressBar() : base(new SkinProgressBar())
        {
            InitializeComponent();
        }

        #region ToolStripControlHost properties supported

        /// <summary>
        /// Tag, Text and ToolTipText are re-declared only to carry the SkinProperty(false)
        /// attribute; each one reads and writes the base item unchanged.
        /// </summary>
        [SkinProperty(false)]
        new public object Tag
        {
            get => base.Tag;

            set => base.Tag = value;
        }

        [SkinProperty(false)]
        public override string Text
        {
            get => base.Text;

            set => base.Text = value;
        }

        [SkinProperty(false)]
        public string ToolTipText
        {
            get => base.ToolTipText;

            set => base.ToolTipText = value;
        }

        #endregion
        // ToolStripControlHost properties supported

        #region SkinProgressBar properties exposed

        // we use this to allow our other properties access to the underlying control
        [SkinProperty(false)]
        public SkinProgressBar ProgressBar => (SkinProgressBar)Control;

        [SkinProperty(false)]
        public double Maximum
        {
            // Reads and writes go to the hosted bar, so this value and ProgressBar.Maximum are
            // always the same; Minimum and Value below work the same way.
            get => ProgressBar.Maximum;

            set => ProgressBar.Maximum = value;
        }

        [SkinProperty(false)]
        public double Minimum
        {
            get => ProgressBar.Minimum;

            set => ProgressBar.Minimum = value;
        }

        [SkinProperty(false)]
        public double Value
        {
            get => ProgressBar.Value;

            set => ProgressBar.Value = value;
        }

        #endregion

        #region ISkinComponent Members

        public Component[] GetSkinComponents()
        {
            // A new one-element array is built on each call, so callers cannot change the item's
            // component list through it.
            return new Component[] { ProgressBar };
        }

        #endregion

        #region ISkinObject Members

        public SkinObject GetSkinObject()
        {
            var items = SkinObject.GetSkinProperties(GetType(), this);

            return new SkinItemsObject(Name, GetType(), items);
        }

        public void SetSkinObject(SkinObject skinObject)
        {
            var e = new SkiningEventArgs();

            // Handlers see the event before anything is applied, and setting Cancel leaves every
            // property as it was and suppresses Skined.
            OnSkining(e);

            if (e.Cancel)
                return;

            // A skin object of any other type applies nothing, but Skined is still raised.
            if (skinObject is SkinItemsObject item)
                SkinObject.SetSkinProperties(GetType(), this, item.Items);

            OnSkined();
        }

        public event SkinedHandler Skined;

        protected virtual void OnSkined()
        {
            Skined?.Invoke(this, new EventArgs());
        }

        public event SkiningHandler Skining;

        protected virtual void OnSkining(SkiningEventArgs e)
        {
            Skining?.Invoke(this, e);
        }

        #endregion

        #region ISkinPaintControl Members

        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            // Lets an outside painter draw this item through the protected OnPaint with the
            // arguments it supplies.
            OnPaint(e);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer
            // call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
