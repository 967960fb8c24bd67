/*
 * Wraps MSTreeView as a skinnable tree control. SetSkinObject applies a SkinControlObject to the
 * tree between a cancelable Skining event and a Skined event. GetSkinObject builds that kind of
 * object from the control's name, its runtime type and the control itself. Most public properties
 * are redeclared only to carry SkinPropertyAttribute(false), and each one reads and writes the
 * base member unchanged. Outside code can also drive painting through the ISkinPaintControl
 * method, which forwards to OnPaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace DaldeRix.Skins
{
	[ToolboxBitmap(typeof(TreeView))]
	public class SkinTreeView : MSTreeView, ISkinObject, ISkinComponent, ISkinPaintControl
	{
		#region Members
		#region Component Designer generated code

		/// <summary>
		/// Checked for null and disposed in Dispose(bool) only when disposing is true;
		/// InitializeComponent does not assign it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#endregion
		#region Constructors

		public SkinTreeView() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#endregion
		#region Events
         /// <summary>
         /// Raised by OnSkined at the very end of SetSkinObject, only when the skin was actually
         /// applied.
         /// </summary>
         public event SkinedHandler Skined;
         /// <summary>
         /// Raised first in SetSkinObject, before anything on the control changes.
         /// </summary>
         public event SkiningHandler Skining;

         protected virtual void OnSkined()
         {
             if (Skined != null)
             {
                 // A new EventArgs is created for every raise, so handlers cannot carry data
                 // between calls through it.
                 Skined(this, new EventArgs());
             }
         }

         /// <summary>
         /// A handler that sets e.Cancel to true stops SetSkinObject before the skin is applied,
         /// and Skined is then not raised.
         /// </summary>
         protected virtual void OnSkining(SkiningEventArgs e)
         {
             if (Skining != null)
             {
                 Skining(this, e);
             }
         }

		#endregion
		#region Properties
		/// <summary>
		/// Each redeclared property below forwards straight to its base member. Those declared
		/// without override hide the inherited member, so code that holds a base-typed reference
		/// reads and writes the base member directly.
		/// </summary>
		[SkinPropertyAttribute(false)] 
		public System.Boolean CheckBoxes 
		{ 
			get { return base.CheckBoxes;} 
			set { base.CheckBoxes = value;} 
		}

		[SkinPropertyAttribute(false)]
		public string AccessibleDescription 
		{ 
			get { return base.AccessibleDescription;} 
			set { base.AccessibleDescription = value;} 
		} 

		[SkinPropertyAttribute(false)]
		public string AccessibleName 
		{ 
			get { return base.AccessibleName;} 
			set { base.AccessibleName = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Windows.Forms.AccessibleRole AccessibleRole 		
		{ 
			get { return base.AccessibleRole;} 
			set { base.AccessibleRole = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override System.Boolean AllowDrop 
		{ 
			get { return base.AllowDrop;} 
			set { base.AllowDrop = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override System.Windows.Forms.BindingContext BindingContext 
		{ 
			get { return base.BindingContext;} 
			set { base.BindingContext = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Boolean CausesValidation 
		{ 
			get { return base.CausesValidation;} 
			set { base.CausesValidation = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override System.Windows.Forms.ContextMenuStrip ContextMenuStrip 
		{ 
			get { return base.ContextMenuStrip;} 
			set { base.ContextMenuStrip = value;} 
		}

		[SkinPropertyAttribute(false)]
		public Control.ControlCollection Controls
		{ 
			get { return  base.Controls; } 
		}

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams p= base.CreateParams;
				// ORs the 0x100000 bit into the style the base class built, leaving every other
				// style bit it set intact.
				p.Style |= 0x100000;
				return p;
			}
		}

		[SkinPropertyAttribute(false)]
		public ControlBindingsCollection DataBindings
		{
			get { return base.DataBindings; }
		}

		[SkinPropertyAttribute(false)]
		public override System.Drawing.Rectangle DisplayRectangle
		{
			get { return base.DisplayRectangle; }
		}

		[SkinPropertyAttribute(false)]
		public TreeViewDrawMode DrawMode 
		{
			get { return base.DrawMode; }
			set { base.DrawMode = value; }
		}

		[SkinPropertyAttribute(false)]
		public System.Boolean Enabled 
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[SkinPropertyAttribute(false)]
		public override bool ExpendCollapceByDoubleClick
		{
			get { return base.ExpendCollapceByDoubleClick; }
			set { base.ExpendCollapceByDoubleClick = value; }
		}

		[SkinPropertyAttribute(false)]
		public System.Windows.Forms.ImeMode ImeMode 
		{ 
			get { return base.ImeMode;} 
			set { base.ImeMode = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Boolean LabelEdit 
		{ 
			get { return base.LabelEdit;} 
			set { base.LabelEdit = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Windows.Forms.Padding Margin 
		{ 
			get { return base.Margin;} 
			set { base.Margin = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override TreeViewMultiSelect MultiSelect
		{ 
			get { return base.MultiSelect;} 
			set { base.MultiSelect = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Windows.Forms.TreeNodeCollection Nodes
		{ 
			get { return base.Nodes; } 
		}

		[SkinPropertyAttribute(false)]
		public System.String PathSeparator 
		{ 
			get { return base.PathSeparator;} 
			set { base.PathSeparator = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override System.Windows.Forms.RightToLeft RightToLeft
		{ 
			get { return base.RightToLeft;} 
			set { base.RightToLeft = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override System.Boolean RightToLeftLayout
		{ 
			get { return base.RightToLeftLayout;} 
			set { base.RightToLeftLayout = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Windows.Forms.ImageList StateImageList 
		{ 
			get { return base.StateImageList;} 
			set { base.StateImageList = value;} 
		}

		[SkinPropertyAttribute(false)]
		public override System.String Text 
		{ 
			get { return base.Text;} 
			set { base.Text = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Object Tag 
		{ 
			get { return base.Tag;} 
			set { base.Tag = value;} 
		}
		
		[SkinPropertyAttribute(false)]
		public System.Boolean UseWaitCursor 
		{ 
			get { return base.UseWaitCursor;} 
			set { base.UseWaitCursor = value;} 
		}

		[SkinPropertyAttribute(false)]
		public System.Boolean Visible 
		{ 
			get { return base.Visible;} 
			set { base.Visible = value;} 
		}

		#endregion
		#region ISkinComponent Members

		public virtual System.ComponentModel.Component[] GetSkinComponents()
		{
			// Reports no child components, so callers receive an empty array rather than null.
			return new System.ComponentModel.Component[] {};
		}

		#endregion

		#region ISkinObject Members

		public virtual SkinObject GetSkinObject()
		{
			// Creates a new object on each call, and GetType returns the runtime type, so a
			// subclass is described by its own type rather than SkinTreeView.
			return new SkinControlObject(this.Name, this.GetType(), this);
		}

		public virtual void SetSkinObject(SkinObject skinObject)
		{
			// The args start uncanceled; only a Skining handler can set Cancel.
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel) { return; }

			
			// The cast throws InvalidCastException for any other SkinObject subtype. A null
			// argument passes the cast as null and is handed on to the static SetSkinObject.
			SkinControlObject o = (SkinControlObject)skinObject;
			SkinControlObject.SetSkinObject(this, o);
			// Runs after the skin values are applied and before Skined is raised, so Skined
			// handlers see the tree with this cache already cleared.
			this.EraceNodeImageCashe();
			
			OnSkined();
		}

		#endregion

		
		#region ISkinPaintControl Members

		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs pe)
		{
			// Lets an outside painter run this control's OnPaint with PaintEventArgs it supplies,
			// including its own Graphics and clip rectangle.
			OnPaint(pe);
		}
		#endregion

		#region event override

		protected override void OnResize(EventArgs e)
		{
			// Adds nothing to the base resize handling.
			base.OnResize(e);
		}

		protected override void Dispose(bool disposing)
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called whether or not disposing is true, so the base class always gets to release
            // its own resources.
            base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SkinTreeView
            // 

            this.ResumeLayout(false);
        }

		#endregion
	}
}
