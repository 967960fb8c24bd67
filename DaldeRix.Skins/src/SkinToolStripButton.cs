/*
 * A toolbar button whose background comes from one of four state images, which it offers as skin
 * properties along with a transparent color. GetBackgroundBitmap picks the image for the current
 * state and returns a copy with that color made transparent. SetSkinObject raises Skining, which a
 * handler may cancel, then turns AutoSize off, writes the skin values through
 * SkinObject.SetSkinProperties and raises Skined. GetSkinObject reads the current values back into
 * a SkinItemsObject under the button's Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
namespace DaldeRix.Skins
{
	[ToolboxBitmap(typeof(ToolStripButton))]
	public class SkinToolStripButton : ToolStripButton, ISkinComponent, ISkinObject, ISkinPaintControl
	{
		public SkinToolStripButton()
		{
			InitializeComponent();
		}
		#region Button

		#region SkinProperty disabled
		/// <summary>
		/// Each property in this region only forwards to the base member; it is redeclared so that
		/// it can carry SkinProperty(false). The ones declared with new hide the base member, so
		/// access through a ToolStripButton reference skips the wrapper but gets the same value.
		/// </summary>
		[SkinProperty(false)]
		public new string AccessibleDescription
		{
			get { return base.AccessibleDescription; }
			set { base.AccessibleDescription = value; }
		}

		[SkinProperty(false)]
		public new string AccessibleName
		{
			get { return base.AccessibleName; }
			set { base.AccessibleName = value; }
		}

		[SkinProperty(false)]
		public new AccessibleRole AccessibleRole
		{
			get { return base.AccessibleRole; }
			set { base.AccessibleRole = value; }
		}
		[SkinProperty(false)]
		public new bool Checked
		{
			get { return base.Checked; }
			set { base.Checked = value; }
		}

		[SkinProperty(false)]
		public new bool CheckOnClick
		{
			get { return base.CheckOnClick; }
			set { base.CheckOnClick = value; }
		}

		[SkinProperty(false)]
		public new CheckState CheckState
		{
			get { return base.CheckState; }
			set { base.CheckState = value; }
		}

		[SkinProperty(false)]
		public new bool DoubleClickEnabled
		{
			get { return base.DoubleClickEnabled; }
			set { base.DoubleClickEnabled = value; }
		}

		[SkinProperty(false)]
		public override bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		[SkinProperty(false)]
		public new MergeAction MergeAction
		{
			get { return base.MergeAction; }
			set { base.MergeAction = value; }
		}

		[SkinProperty(false)]
		public new int MergeIndex
		{
			get { return base.MergeIndex; }
			set { base.MergeIndex = value; }
		}

		[SkinProperty(false)]
		public new ToolStripItemOverflow Overflow
		{
			get { return base.Overflow; }
			set { base.Overflow = value; }
		}

		[SkinProperty(false)]
		public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		[SkinProperty(false)]
		public new bool RightToLeftAutoMirrorImage
		{
			get { return base.RightToLeftAutoMirrorImage; }
			set { base.RightToLeftAutoMirrorImage = value; }
		}

		[SkinProperty(false)]
		public new object Tag
		{
			get { return base.Tag; }
			set { base.Tag = value; }
		}

		[SkinProperty(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		[SkinProperty(false)]
		public new string ToolTipText
		{
			get { return base.ToolTipText; }
			set { base.ToolTipText = value; }
		}

		[SkinProperty(false)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		#endregion


		/// <summary>
		/// Image for the hovered (Selected) state. Image does not overload the inequality operator,
		/// so this compares references and setting the same instance again does nothing. It
		/// repaints only while Selected, because the image is not drawn in any other state.
		/// </summary>
		[SkinProperty]
		[DefaultValue(null)]
		public Image ButtonActive
		{
			get { return _buttonActive; }
			set
			{
				if (_buttonActive != value)
				{
					_buttonActive = value;

					if (Selected)
					{
						Invalidate();
					}

				}
			}
		}


		[SkinProperty]
		[DefaultValue(null)]
		public Image ButtonDisable
		{
			get { return _buttonDisable; }
			set
			{
				if (_buttonDisable != value)
				{
					_buttonDisable = value;
					// The disabled image is drawn only while the button is disabled, so repainting
					// in any other state would change nothing on screen.
					if (!Enabled)
					{
						Invalidate();
					}

				}
			}
		}


		[SkinProperty]
		[DefaultValue(null)]
		public Image ButtonNormal
		{
			get { return _buttonNormal; }
			set
			{
				if (_buttonNormal != value)
				{
					_buttonNormal = value;
					if (!Pressed && !Selected)
					{
						Invalidate();
					}

				}
			}
		}

		[SkinProperty]
		[DefaultValue(null)]
		public Image ButtonPressed
		{
			get { return _buttonPressed; }
			set
			{
				if (_buttonPressed != value)
				{
					_buttonPressed = value;
					if (!Pressed && Selected)
					{
						Invalidate();
					}

				}
			}
		}
		/// <summary>
		/// It always repaints, because the color applies to whichever state image is drawn.
		/// Color.Empty means that no color is made transparent.
		/// </summary>
		[SkinProperty]
		public Color ButtonTransparentColor
		{
			get { return _transparentColor; }
			set
			{
				if (_transparentColor != value)
				{
					_transparentColor = value;
					Invalidate();

				}
			}
		}

		/// <summary>
		/// Precedence is disabled, then pressed or checked, then selected, then normal. For
		/// example, an enabled button that is Checked but not hovered gets _buttonPressed. A state
		/// image that is not a Bitmap, such as a metafile, gives null, as does an unset one. Each
		/// call returns a new object that the caller owns.
		/// </summary>
		internal Bitmap GetBackgroundBitmap()
		{
			Bitmap bitmap = null;

			Image img = null;

			if (!Enabled)
			{
				img = _buttonDisable;
			}
			else
			{
				if (Pressed || Checked)
				{
					img = _buttonPressed;
				}
				else
				{
					if (Selected)
					{
						img = _buttonActive;
					}
					else
					{
						img = _buttonNormal;
					}
				}
			}

			if (img != null)
			{
				if (img is Bitmap)
				{
					bitmap = (Bitmap)img;
				}
			}

			#region Clone and MakeTransparent
			// It clones first, so that MakeTransparent changes only the copy and the stored image
			// stays as it was.
			if (bitmap != null)
				bitmap = (Bitmap)bitmap.Clone();

			if (bitmap != null && _transparentColor != Color.Empty)
				bitmap.MakeTransparent(_transparentColor);
			#endregion

			return bitmap;
		}


		#region Private fields

		private Color _transparentColor = Color.Empty;

		private Image _buttonNormal = null;
		private Image _buttonActive = null;
		private Image _buttonPressed = null;
		private Image _buttonDisable = null;
		#endregion


		#endregion


		#region ToString

		/// <summary>
		/// For example, an instance named saveButton gives "DaldeRix.Skins.SkinToolStripButton
		/// saveButton".
		/// </summary>
		public override string ToString()
		{
			return this.GetType().FullName + " " + this.Name;
		}
		#endregion ToString

		#region ISkinComponent implementation

		#region GetSkinComponents

		/// <summary>
		/// The button has no child components to skin, so it returns an empty array rather than
		/// null.
		/// </summary>
		public System.ComponentModel.Component[] GetSkinComponents()
		{
			return new System.ComponentModel.Component[0];
		}

		#endregion GetSkinComponents
		#endregion ISkinComponent implementation

		#region ISkinPaintControl implementation
		/// <summary>
		/// Gives an outside painter a way into the ordinary OnPaint path. Subclasses may override
		/// it.
		/// </summary>
		public virtual void SkinPaintControl_OnMyPaint(System.Windows.Forms.PaintEventArgs e)
		{
			OnPaint(e);
		}

		#endregion ISkinPaintControl implementation

		#region ISkinItem implementation

		#region GetSkinObject

		/// <summary>
		/// SkinObject.GetSkinProperties reflects over the runtime type, so subclass properties are
		/// included as well.
		/// </summary>
		public SkinObject GetSkinObject()
		{
			SkinObjectCollection skinProperties = SkinObject.GetSkinProperties(this.GetType(), this);

			return new SkinItemsObject(this.Name, this.GetType(), skinProperties);
		}
		#endregion GetSkinObject

		#region SetSkinObject

		/// <summary>
		/// A handler that sets Cancel stops the method before any property changes and before
		/// Skined is raised.
		/// </summary>
		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs skiningEventArgs = new SkiningEventArgs();
			OnSkining(skiningEventArgs);
			if (skiningEventArgs.Cancel)
				return;


			// A direct cast, so any other SkinObject type throws InvalidCastException. A null
			// argument gets past the cast and the null check, and Skined is still raised.
			SkinItemsObject skinItemObject = (SkinItemsObject)skinObject;

			if (skinItemObject != null)
			{
				// With AutoSize off, sizes applied by the skin are not recalculated from the text
				// and image.
				this.AutoSize = false;

				SkinObject.SetSkinProperties(this.GetType(), this, skinItemObject.Items);
			}

			OnSkined();
		}
		#endregion SetSkinObject

		#region Skined


		#region event Skined

		/// <summary>
		/// Occurs when the skined.
		/// </summary>
		public event SkinedHandler Skined;
		#endregion event Skined

		#region OnSkined

		/// <summary>
		/// Called when skined.
		/// </summary>
		protected virtual void OnSkined()
		{
			// The null check avoids a NullReferenceException when no handler is attached.
			if (Skined != null)
			{
				Skined(this, new System.EventArgs());
			}
		}
		#endregion // OnSkined
		#endregion Skined

		#region Skining

		#region event Skining

		/// <summary>
		/// Occurs when the skining.
		/// </summary>
		public event SkiningHandler Skining;
		#endregion event Skining

		#region OnSkining

		/// <summary>
		/// Called when skining.
		/// </summary>
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
			{
				Skining(this, e);
			}
		}
		#endregion // OnSkining
		#endregion //Skining


		#endregion DaldeRix.Skins.ISkinItem implementation

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components stays null because InitializeComponent creates nothing, so the check
				// is what keeps this path from throwing.
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
		}
		#endregion Component Designer generated code


	}
}
