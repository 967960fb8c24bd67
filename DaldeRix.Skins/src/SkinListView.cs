using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.Common;

namespace DaldeRix.Skins
{
    /// <summary>
    /// The class defines a SkinListView, which is able to be skinned.
    /// </summary>
    [ToolboxBitmap(typeof(ListView))]
    public class SkinListView : ListView, ISkinComponent, ISkinObject, ISkinPaintControl
    {
        /// <summary>
        /// Created in InitializeComponent and disposed with the control in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Default Constructor, creates a new instance of the SkinListView class. 
        /// </summary>
        public SkinListView()
        {
            // Creates the components container, so Dispose(bool) has something to release for this
            // control.
            InitializeComponent();
        }
		
        #region Property

        /// <summary>
        /// Gets or sets the AccessibleDescription.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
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

        /// <summary>
        /// Gets or sets the AccessibleName.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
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

        /// <summary>
        /// Gets or sets the AccessibleRole.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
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
        /// Gets or sets the AllowDrop.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the BindingContext.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the CausesValidation.
        /// </summary>
        /// <value></value>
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
        /// Gets or sets the CheckBoxes.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public bool CheckBoxes
        {
            get
            {
                return base.CheckBoxes;
            }
            set
            {
                base.CheckBoxes = value;
            }
        }

        /// <summary>
        /// Gets or sets the ContextMenuStrip.
        /// </summary>
        /// <value></value>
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
        /// Gets the Controls.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        public new Control.ControlCollection Controls
        {
            get
            {
                return base.Controls;
            }
        }

        /// <summary>
        /// Gets the DataBindings.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        public new ControlBindingsCollection DataBindings
        {
            get
            {
                return base.DataBindings;
            }
        }

        /// <summary>
        /// get or set the DisplayRectangle.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        public override Rectangle DisplayRectangle
        {
            get
            {
                return base.DisplayRectangle;
            }
        }

        /// <summary>
        /// Gets or sets the Enabled.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public bool Enabled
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

        /// <summary>
        /// Gets or sets the ImeMode.
        /// </summary>
        /// <value></value>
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
        /// Gets the Items.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public ListViewItemCollection Items
        {
            get
            {
                return base.Items;
            }
        }

        /// <summary>
        /// Gets or sets the LabelEdit.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public bool LabelEdit
        {
            get
            {
                return base.LabelEdit;
            }
            set
            {
                base.LabelEdit = value;
            }
        }

        /// <summary>
        /// Gets or sets the Margin.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the RightToLeft.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the RightToLeftLayout.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        public override bool RightToLeftLayout
        {
            get
            {
                return base.RightToLeftLayout;
            }
            set
            {
                base.RightToLeftLayout = value;
            }
        }

        /// <summary>
        /// Gets or sets the StateImageList.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public ImageList StateImageList
        {
            get
            {
                return base.StateImageList;
            }
            set
            {
                base.StateImageList = value;
            }
        }

        /// <summary>
        /// Gets or sets the Text.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public Object Tag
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
        /// Gets or sets the UseWaitCursor.
        /// </summary>
        /// <value></value>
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

        /// <summary>
        /// Gets or sets the Visible.
        /// </summary>
        /// <value></value>
        [SkinProperty(false)]
        new public bool Visible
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

        #region Events

        /// <summary>
        /// Occurs when the skin has been finished.this event only happend once.
        /// </summary>
        public event SkinedHandler Skined;

        /// <summary>
        /// Raises the <see cref="E:Skined"/> event.
        /// </summary>
        protected virtual void OnSkined()
        {
            // Handlers are read from the field at the moment of the check. With no subscribers,
            // nothing is raised and no EventArgs is allocated.
            if (Skined != null)
                Skined(this, new EventArgs());
        }

        /// <summary>
        /// Occurs when the skining process need 
        /// test whether the control can be skinned or not.
        /// </summary>
        public event SkiningHandler Skining;

        /// <summary>
        /// Raises the <see cref="E:Skining"/> event.
        /// </summary>
        /// <param name="e">The <see cref="DaldeRix.Skins.SkiningEventArgs"/> instance containing the event data.</param>
        protected virtual void OnSkining(SkiningEventArgs e)
        {
            // Handlers may set e.Cancel. SetSkinObject checks it after all handlers have run and
            // stops before any skin data is applied.
            if (Skining != null)
                Skining(this, e);
        }

        #endregion

        #region ISkinComponent Members

        /// <summary>
        /// Gets the skin components.
        /// because this control embeded not any skin components.
        /// this method returns a 0-length array.
        /// </summary>
        /// <returns></returns>
        public virtual System.ComponentModel.Component[] GetSkinComponents()
        {
            // Returns a new empty array on every call, never null, so callers can enumerate the
            // result without a null check. It is virtual so a subclass that embeds skin components
            // can report them.
            return new Component[0];
        }
        #endregion

        #region ISkinObject Members

        /// <summary>
        /// Gets the skin object which which is the skin data of this object.
        /// </summary>
        /// <returns></returns>
        public virtual SkinObject GetSkinObject()
        {		
            // The skin data is keyed by the control's Name and records its runtime type, so a
            // subclass is saved under its own type and not under SkinListView.
            SkinControlObject skinObj = new SkinControlObject(Name, GetType(), this);

            return (SkinObject)skinObj;
        }

        /// <summary>
        /// Sets the skin object.
        /// </summary>
        /// <param name="skinObject">The skin object.</param>
        public virtual void SetSkinObject(SkinObject skinObject)
        {
            // The order matters: Skining is raised first so subscribers can veto, then the skin is
            // applied, then Skined is raised. A cancelled request leaves the list view untouched
            // and raises no Skined.
            SkiningEventArgs e = new SkiningEventArgs();
            OnSkining(e);
            if (e.Cancel)
                return;

            // The cast throws InvalidCastException when the given SkinObject is not a
            // SkinControlObject. In that case Skined is not raised.
            SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);

			OnSkined();
        }

        #endregion

        #region ISkinPaintControl 成员

        /// <summary>
        /// 转嫁OnMyPaint请求
        /// </summary>
        /// <param name="e"></param>
        public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
        {
            // Runs the list view's own OnPaint first, so its normal painting and Paint handlers
            // come before the shared helper draws on the same PaintEventArgs.
            OnPaint(e);
            SkinPanel.MyPaintHelper2(this, e);
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the container created in InitializeComponent only on explicit disposal. The
            // finalizer path skips managed components and goes straight to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion

    }
}
