/*
 * Provides the scrollable design surface for one form. It fills its parent and holds a FormControl
 * standing for the edited form, an optional PageControlBorder sized to the skin definition, and a
 * MoveControl created hidden for selection. When the form's location changes, the FormControl is
 * moved with the scroll offset taken into account. When the FormControl is resized, the scroll
 * bars are nudged toward its growing edge. Dispose unhooks the form event and disposes the child
 * controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.Skins.Docking;

namespace DaldeRix.SkinEditor.Design
{
	/// <summary>Provides PageControl component.</summary>
	public class PageControl :UserControl
	{
		#region Fields (5) 

		private FormHost _formHost;
		private FormControl _formControl;
		private MoveControl _moveControl;
		private PageControlBorder _pageControlBorder;
		/// <summary>
		/// Last seen FormControl size, so FormControl_Resize reacts only on the axis that changed.
		/// </summary>
		private int _oldFormControlHeight;
		private int _oldFormControlWidth;
		private IContainer components;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>Initializes a new instance of PageControl.</summary>
		public PageControl(FormHost formHost)
		{
			_formHost = formHost;			
			_oldFormControlHeight = 0;
			_oldFormControlWidth = 0;
			// Runs before Dock is set and before ChangeBorderSize, which parents the border to
			// this control.
			InitializeComponent();
			this.Dock = DockStyle.Fill;
			
			_pageControlBorder = null;
			ChangeBorderSize();

			_moveControl = new MoveControl(this.FormHost);
			_moveControl.Visible = false;
			
			// Anchored top-left so the FormControl keeps its place when the page is resized,
			// starting at the form's own Left and Top.
			_formControl = new FormControl(this);
			_formControl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			_formControl.Location = new Point(Form.Left, Form.Top);
			_formControl.BringToFront();
			_formControl.Resize += FormControl_Resize;
			Form.LocationChanged += Form_LocationChanged;
		}

		#endregion Constructors 

		#region Properties (3) 

		/// <summary>Gets the managed form.</summary>
		internal ExForm Form { get {return _formHost.Form;} }

		/// <summary>Gets the FormControl.</summary>
		internal FormControl FormControl { get {return _formControl;} }
		
		/// <summary>Gets the FormHost.</summary>
		public FormHost FormHost { get {return _formHost;} }

		/// <summary>Gets the MoveControl.</summary>
		internal MoveControl MoveControl { get { return _moveControl; } }

		/// <summary>Gets the SelectedComponent of FormControl.</summary>
		internal ComponentHost SelectedComponentHost { get { return FormControl.SelectedComponentHost; } }

		#endregion Properties 

		#region Methods (9) 
		/// <summary>Called when FormControl added control.</summary>
		public void Added()
		{
			// The FormControl takes the form's SizeDock.
			Size size = Form.SizeDock;
			this.FormControl.Size = size;
		}

		/// <summary>Change the border Size.</summary>
		internal void ChangeBorderSize()
		{
			// The border exists only while a skin definition is set. It is created once with a
			// fixed pen width, resized to the definition on each call, and sent to the back so the
			// FormControl paints above it. When the definition is undefined it is only detached.
			if(this.FormHost.Manager.Definition != SkinDefinition.Undefined)
			{
				if(_pageControlBorder == null)
				{
					_pageControlBorder = new PageControlBorder(SkinDefinition.BorderWidth);
				}

				_pageControlBorder.Size = this.FormHost.Manager.Definition.Size;
				_pageControlBorder.Parent = this;
				_pageControlBorder.SendToBack();
			}
			else
			{
				if(_pageControlBorder != null)
				{
					_pageControlBorder.Parent = null;
				}
			}
		}

		/// <summary>Select the component</summary>
		internal void SelectComponent(Component comp)
		{
			FormControl.SelectComponent(comp);
		}
		// Protected Methods  
						
		protected override void OnScroll(ScrollEventArgs se)
		{
			// Writes the new position into the matching scroll bar before the base raises Scroll.
			switch(se.ScrollOrientation)
			{
				case ScrollOrientation.HorizontalScroll:
					this.HorizontalScroll.Value = se.NewValue;
					break;

				case ScrollOrientation.VerticalScroll:
					this.VerticalScroll.Value = se.NewValue;
					break;
			}
			base.OnScroll(se);
		}

		// Private Methods  

		private void Form_LocationChanged(object sender, EventArgs e)
		{
			// With AutoScroll, DisplayRectangle's X and Y are the negated scroll offsets. For
			// example, scrolled 40 pixels right with Form.Left at 10, the FormControl's X becomes
			// -30.
			Point p = new Point(this.DisplayRectangle.X + Form.Left, 
				this.DisplayRectangle.Y + Form.Top);
			FormControl.Location = p;
		}

		private void FormControl_Resize(object sender, EventArgs e)
		{
			// When the width changed and the FormControl reaches past the page's right edge, the
			// horizontal scroll moves by one pixel, but only while the value plus LargeChange
			// stays within the border's width. The vertical block below does the same for height.
			if(_oldFormControlWidth != FormControl.Width)
			{
				if(this.Width <= FormControl.Bounds.Right)
				{
					if(this.HorizontalScroll.Value <= this.Width)
					{
						if(_pageControlBorder != null && this.HorizontalScroll.Value + 
							this.HorizontalScroll.LargeChange <= _pageControlBorder.Width)
						{
							this.HorizontalScroll.Value++;
						}
					}
				}
			}
			if(_oldFormControlHeight != FormControl.Height)
			{
				if(this.Height <= FormControl.Bounds.Bottom)
				{
					if(this.VerticalScroll.Value <= this.Height)
					{
						if(_pageControlBorder != null && this.VerticalScroll.Value + 
							this.VerticalScroll.LargeChange <= _pageControlBorder.Height)
						{
							this.VerticalScroll.Value++;
						}
					}
				}
			}

			// Stored after both checks, so the next resize compares against this size.
			_oldFormControlHeight = FormControl.Height;
			_oldFormControlWidth = FormControl.Width;
		}

		#endregion Methods 


		#region IDisposable Members

		/// <summary>
		/// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
					// Unhooked so the form no longer calls back into this disposed page.
					Form.LocationChanged -= Form_LocationChanged;
					_formHost = null;
					_formControl.Dispose();
					_moveControl.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Code được generate bởi Window Form Designer

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PageControl
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.DoubleBuffered = true;
			this.Name = "PageControl";
			this.Size = new System.Drawing.Size(300, 300);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
