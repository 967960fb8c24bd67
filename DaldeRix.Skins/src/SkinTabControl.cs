/*
 * A WinForms tab control that either keeps the native look or paints its own tab headers and page
 * border from a TabCustomStyle, can collapse its tab strip when only one page exists, and can
 * apply skin objects to itself and to its pages. ResetUserPaintStyle turns UserPaint on or off, so
 * OnPaint either defers to the native painting or draws the border and then each tab. The native
 * scroll arrows window is found by FindUpDown and hooked through the nested SubClass, whose
 * WM_PAINT callback draws custom arrows through DrawIcons. SetSkinObject detaches the page
 * children, applies the skin properties, reattaches the children and then skins each SkinTabPage
 * through SetSkinForPage. BeginUpdate and EndUpdate batch the tab-visibility resets that GetItems
 * would otherwise run on every call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using CSharpCustomTabControl;

namespace DaldeRix.Skins
{
	/// <summary>
	/// The designer is a ParentControlDesigner subclass, so the control can hold child controls on
	/// the design surface.
	/// </summary>
	[ToolboxBitmap(typeof(TabControl))]
	[Designer(typeof(SkinTabControl.SkinTabControlDesigner))]
	public class SkinTabControl : TabControl, ISkinComponent, ISkinObject, IVisibleReallyChanged, IFormVisibleChanged, ISkinPaintControl
	{
		/// <summary>
		/// Created lazily by the CustomStyle getter; the constructor reads CustomStyle, so the
		/// field is non-null once construction has finished.
		/// </summary>
		private TabCustomStyle _customStyle = null;
		/// <summary>
		/// Cloned from the applied skin's child control objects in SetSkinObject, and only when
		/// that list is non-empty, so index 0 exists whenever this is non-null. OnControlAdded
		/// skins new pages only while it is set.
		/// </summary>
		private SkinObjectCollection _defaultPageSkins = null;
		private bool _dynamicPages = true;
		/// <summary>
		/// True while ResetTabVisible has shrunk the tab strip to a 1x1 item size; during that time
		/// ItemSize reads and writes _tempItemSize instead of the native size.
		/// </summary>
		private bool _isHideTabs = false;
		/// <summary>
		/// Re-entrancy guard for ResetTabVisible: a nested call made while one is already running
		/// returns at once instead of toggling the strip a second time.
		/// </summary>
		private bool _isRun_ResetTabVisible = false;
		/// <summary>
		/// Set by FindUpDown when a scroll-arrow child window was found; UpdateUpDown checks it
		/// before it uses _scUpDown.
		/// </summary>
		private bool _isUpDown = false;
		/// <summary>
		/// Mirrors the current UserPaint style bit, so ResetUserPaintStyle calls SetStyle only when
		/// the mode really changes.
		/// </summary>
		private bool _isUserPaintSet = false;
		/// <summary>
		/// Lets the first OnPaint look for the scroll-arrow window once.
		/// </summary>
		private bool _firstOnPaint = true;
		/// <summary>
		/// Hook on the native scroll-arrow window; FindUpDown releases the previous hook before it
		/// creates a new one.
		/// </summary>
		private SubClass _scUpDown = null;
		private bool _setSkinForPageControls = true;
		private bool _showOnlyOneTab = true;
		private List<SkinTabPage> _skinedPages = new List<SkinTabPage>();
		private TabControlStyle _styleMode = TabControlStyle.Classic;
		/// <summary>
		/// Item size saved while the strip is hidden and restored when it is shown again;
		/// Size.Empty means nothing is saved.
		/// </summary>
		private Size _tempItemSize = Size.Empty;

		private const int TCM_FIRST = 0x1300;
		/// <summary>
		/// 0x1300 + 40 = 0x1328; WndProc intercepts this message when the border cut is wanted.
		/// </summary>
		private const int TCM_ADJUSTRECT = TCM_FIRST + 40;

		/// <summary>
		/// Double buffering and all-in-WM_PAINT painting reduce flicker when OnPaint draws tabs
		/// itself. The Changed subscription makes any CustomStyle edit invalidate the control.
		/// </summary>
		public SkinTabControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			InitializeComponent();
			CustomStyle.Changed += new EventHandler(_customStyle_Changed);
		}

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

		public new TabAlignment Alignment
		{
			get { return base.Alignment; }
			set
			{
				// A new alignment moves the tab strip and its arrows, so the hook is rebuilt and
				// the arrows are repainted; assigning the same value does nothing.
				if (base.Alignment != value)
				{
					base.Alignment = value;
					FindUpDown();
					UpdateUpDown();
				}
			}
		}

		[SkinProperty(false)]
		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set { base.AllowDrop = value; }
		}

		#region BackColor

		private Color _backColor = SystemColors.Control;

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Color BackColor
		{
			get
			{
				// Falls back to the parent's color when no color was ever set and a parent exists,
				// or when the color is Transparent and the parent is an ISkinRegions with no
				// regions. Example: on an unset control inside a red form, this getter returns
				// red.
				if ((_backColor == Color.Transparent &&
				     Parent is ISkinRegions && ((ISkinRegions) Parent).SkinRegions.Count < 1) || (!_isSetBackColor && Parent != null))
					return Parent.BackColor;
				else
					return _backColor;
			}
			set
			{
				// The first assignment goes through even when it equals the stored default, so
				// that _isSetBackColor becomes true and ShouldSerializeBackColor makes the
				// designer write the value.
				if (!_isSetBackColor || _backColor != value)
				{
					_isSetBackColor = true;
					_backColor = value;
					OnBackColorChanged(new EventArgs());
				}
			}
		}

		private bool _isSetBackColor = false;

		private bool ShouldSerializeBackColor()
		{
			return _isSetBackColor;
		}

		#endregion BackColor

		[SkinProperty(false)]
		public override BindingContext BindingContext
		{
			get { return base.BindingContext; }
			set { base.BindingContext = value; }
		}

		[SkinProperty(false)]
		public new bool CausesValidation
		{
			get { return base.CausesValidation; }
			set { base.CausesValidation = value; }
		}

		[SkinProperty(false)]
		public override ContextMenuStrip ContextMenuStrip
		{
			get { return base.ContextMenuStrip; }
			set { base.ContextMenuStrip = value; }
		}

		[SkinProperty(false)]
		public new Control.ControlCollection Controls => base.Controls;

		[Category("Skin properties")]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[CustomVisibleProperty("StyleMode", TabControlStyle.Custom)]
		public TabCustomStyle CustomStyle
		{
			get
			{
				if (_customStyle == null)
				{
					_customStyle = new TabCustomStyle();
				}

				return _customStyle;
			}
		}

		[SkinProperty(false)]
		public new ControlBindingsCollection DataBindings
		{
			get { return base.DataBindings; }
		}

		[SkinProperty(false)]
		public override Rectangle DisplayRectangle
		{
			get { return base.DisplayRectangle; }
		}

		[SkinProperty(false)]
		public new TabDrawMode DrawMode
		{
			get { return base.DrawMode; }
			set { base.DrawMode = value; }
		}

		[Category("Skin properties")]
		[Description("���������� � ������ ������� ����, ��� �������� ��������� �����������.")]
		[DefaultValue(true)]
		[SkinProperty(false)]
		public bool DynamicPages
		{
			get { return _dynamicPages; }
			set { _dynamicPages = value; }
		}

		[SkinProperty(false)]
		public new bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		public override Font Font 
		{ 
			get { return base.Font; } 
			set { base.Font=value; }
		}

		[SkinProperty(false)]
		public new ImeMode ImeMode
		{
			get { return base.ImeMode; }
			set { base.ImeMode = value; }
		}

		public new Size ItemSize
		{
			get
			{
				// While the strip is hidden, the native size is 1x1, so callers see the saved size
				// instead.
				if (_isHideTabs)
					return _tempItemSize;
				else
					return base.ItemSize;
			}
			set
			{
				// Writes made while hidden go into _tempItemSize, so ResetTabVisible restores the
				// newest value; Size.Empty is ignored, so it cannot wipe a saved size.
				if (_isHideTabs)
				{
					if (value != Size.Empty)
						_tempItemSize = value;
				}
				else
					base.ItemSize = value;
			}
		}

		[SkinProperty(false)]
		public new Padding Margin
		{
			get { return base.Margin; }
			set { base.Margin = value; }
		}

		[SkinProperty(false)]
		public override RightToLeft RightToLeft
		{
			get { return base.RightToLeft; }
			set { base.RightToLeft = value; }
		}

		[SkinProperty(false)]
		public override bool RightToLeftLayout
		{
			get { return base.RightToLeftLayout; }
			set { base.RightToLeftLayout = value; }
		}

		[Category("Skin properties")]
		[Description("���������� � ������ ������� ����, ��� ����� ����������� ���� � ����� ���� ��� ��������� ������������� �� ���������. �������� ������� ������ ��� DynamicPages=true")]
		[DefaultValue(true)]
		[SkinProperty(false)]
		public bool SetSkinForPageControls
		{
			get { return _setSkinForPageControls; }
			set { _setSkinForPageControls = value; }
		}

		[Category("Skin properties")]
		[DefaultValue(true)]
		public bool ShowOnlyOneTab
		{
			get { return _showOnlyOneTab; }
			set
			{
				// False means that a lone page loses its strip, through ResetTabVisible; setting
				// true brings it back. Setting the same value does nothing.
				if (_showOnlyOneTab != value)
				{
					_showOnlyOneTab = value;
					ResetTabVisible();
				}
			}
		}

		[SkinProperty(false)]
		public new TabSizeMode SizeMode
		{
			get { return base.SizeMode; }
			set { base.SizeMode = value; }
		}

		[Category("Skin properties")]
		[DefaultValue(TabControlStyle.Classic)]
		public TabControlStyle StyleMode
		{
			get { return _styleMode; }
			set
			{
				if (_styleMode != value)
				{
					_styleMode = value;
                    // Resets Appearance to Normal. UserPaint is switched only for a created
                    // control, because OnCreateControl applies it later otherwise. Recreating the
                    // handle destroys the old native child windows, so FindUpDown must run after
                    // it.
                    Appearance = TabAppearance.Normal;

                    if (Created)
                    {
                        ResetUserPaintStyle();
                    }

                    if (this.IsHandleCreated)
                    {
                        this.RecreateHandle();
                        FindUpDown();
                    }

					Invalidate();
				}
			}
		}

		[Editor(typeof(SkinTabPageCollectionEditor), typeof(UITypeEditor))]
		[SkinProperty(false)]
		public new TabPageCollection TabPages
		{
			get { return base.TabPages; }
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
		public new bool UseWaitCursor
		{
			get { return base.UseWaitCursor; }
			set { base.UseWaitCursor = value; }
		}

		[SkinProperty(false)]
		public new bool Visible
		{
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		internal event EventHandler SelectedFirst = null;

		protected override void OnPaint(PaintEventArgs pe)
		{
			// The scroll-arrow window is looked up on the first paint, when the native control
			// exists.
			if (_firstOnPaint)
			{
				_firstOnPaint = false;
				FindUpDown();
			}

			// ��� ����� ������������� ����������� ���������� ������������������ � ��������� �������?
			if (StyleMode == TabControlStyle.Classic && !_isHideTabs)
			{
				// Classic style with a visible strip keeps native painting. Custom style, or a
				// hidden strip, draws the selected page's border and draws tabs only if the strip
				// is shown.
				base.OnPaint(pe);
			}
			else
			{
				PaintTabPageBorder(pe);
				if (!_isHideTabs)
					PaintAllTabs(pe);
			}
		}

        protected override object[] GetItems()
        {
            // Each call is used as the moment to re-evaluate whether the strip is hidden. Inside a
            // BeginUpdate batch, the call only counts a delayed change, which EndUpdate then runs
            // once.
            if (m_BeginUpdate > 0)
            {
                ++m_DelayedChanges;
            }
            else
            {
                ResetTabVisible();
            }

            return base.GetItems();
        }


        protected override void OnPaintBackground(PaintEventArgs pe)
        {
            base.OnPaintBackground(pe);
        }

    #region Paint

        /// <summary>
        /// Nesting depth of BeginUpdate calls.
        /// </summary>
        int m_BeginUpdate = 0;
        /// <summary>
        /// GetItems calls skipped during the current batch; a positive count makes EndUpdate run
        /// ResetTabVisible.
        /// </summary>
        int m_DelayedChanges = 0;
		
		/// <summary>
		/// ���������� ���� �������
		/// </summary>
		/// <param name="pe"></param>
		private void PaintAllTabs(PaintEventArgs pe)
		{
			// Tabs are drawn in index order, so a later tab overlaps an earlier one where their
			// rectangles meet.
			if (TabCount > 0)
				for (int i = 0; i < TabCount; i++)
					PaintTab(pe, i);
		}

		/// <summary>
		/// ���������� ���� �������
		/// </summary>
		/// <param name="e"></param>
		/// <param name="index"></param>
		private void PaintTab(PaintEventArgs e, int index)
		{
			Rectangle paintBounds = GetTabRect(index);

			// A tab with an empty rectangle is not drawn at all.
			if (paintBounds != Rectangle.Empty)
			{
				PaintTabBackground(e.Graphics, index, paintBounds);
				PaintTabImageText(e.Graphics, index, paintBounds);
			}
		}

		/// <summary>
		/// ������ ��� ������� ������
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="index"></param>
		/// <param name="rect"></param>
		private void PaintTabBackground(Graphics graph, int index, Rectangle rect)
		{
			SizingImage bg;

			// The selected tab uses BackgroundImageSelected and every other tab uses
			// BackgroundImage; if the chosen image is null, the tab gets no background.
			if (index == SelectedIndex)
				bg = CustomStyle.BackgroundImageSelected;
			else
				bg = CustomStyle.BackgroundImage;

			if (bg != null)
			{
				// The style's image is cloned before it is resized, so the shared instance keeps
				// its own size; each tab gets a copy stretched to its rectangle, for example
				// 80x24.
				bg = (SizingImage) bg.Clone();
				bg.Width = rect.Width;
				bg.Height = rect.Height;
				var img = bg.GetImage();
				if (img != null)
					graph.DrawImage(img, rect);
			}
		}

		/// <summary>
		/// ������ ������������ �������:
		/// � ���� ������ �������� ����������� �� ������
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="index"></param>
		/// <param name="rect"></param>
		private void PaintTabImageText(Graphics graph, int index, Rectangle rect)
		{
			// Insets the tab rectangle by the style padding. Example: tab (10,2,80,24) with
			// Padding(4,2,4,2) becomes (14,4,72,20).
			var padding = CustomStyle.Padding;
			rect = new Rectangle(rect.X + padding.Left, rect.Y + padding.Top, rect.Width - padding.Right - padding.Left,
			                     rect.Height - padding.Bottom - padding.Top);

			var tab = TabPages[index];
			Image image = null;

			// An image is used only when an ImageList is set and the page has a non-negative
			// ImageIndex; ImageKey is not consulted.
			if (ImageList != null && tab.ImageIndex >= 0)
				image = ImageList.Images[tab.ImageIndex];

			// Font comes from the control, while colors, alignment, vertical text and shadow come
			// from CustomStyle; RightToLeft.Yes is passed as the last flag.
			SkinControlPaint.DrawImageAndText(graph, rect, image, tab.Text, Font, CustomStyle.TextColor,
			                                  CustomStyle.TextImageRelation, CustomStyle.TextAlign, CustomStyle.ImageAlign, true,
			                                  CustomStyle.Vertical, CustomStyle.TextShadow, CustomStyle.TextShadowColor, false,
			                                  RightToLeft == RightToLeft.Yes);
		}


		/// <summary>
		/// �������������� ����� ������� ��������� ������� �������.
		/// </summary>
		/// <param name="pe"></param>
		private void PaintTheSelectedTab(PaintEventArgs pe)
		{
		}

		private void PaintTabPageBorder(PaintEventArgs pe)
		{
			if (TabCount > 0)
			{
				// ������ ������ ��������:
				// - ��� ��������� ������� �������� ������������ �������:
				//  - ������-��� ������� ������������
				//  - + ��������� �����
				//  - + ��������� �������� ��������
				// - ��� ��������� - ������ ����� �����
				if (!_isHideTabs || StyleMode == TabControlStyle.Custom)
				{
					// ������ ������������� �����. 
					// ����� ������� � ��������� �������� ����� ������ �������� ������������ ������� ����������� ������.
					if (SelectedTab != null)
					{
						// Inflating by one pixel puts the border just outside the page. Example:
						// page (4,26,200,100) gives border (3,25,202,102).
						Rectangle brect = SelectedTab.Bounds;
						brect.Inflate(1, 1);
						ControlPaint.DrawBorder(pe.Graphics, brect, CustomStyle.BorderColor, CustomStyle.BorderStyle);
					}
				}
			}
		}

    #endregion Paint

    #region Events

        protected override void OnControlAdded(ControlEventArgs e)
		{
			// Only SkinTabPage instances added while DynamicPages is on and a page skin is stored
			// get skinned.
			if (e.Control is SkinTabPage)
				if (_dynamicPages)
					if (_defaultPageSkins != null)
					{
						var tp = (SkinTabPage) e.Control;
						// SetSkinForPage itself detaches the page and adds it back, which raises
						// this handler again; the page is already in _skinedPages by then, so it
						// is not skinned twice.
						if (!_skinedPages.Contains(tp)) // NB: OnControlAdded ����� ����������, ���� SetSkinObject - ������������� ��������� ��������� ��������
							SetSkinForPage(tp);
					}

			base.OnControlAdded(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// A size change can change whether the native control shows its scroll arrows, so the
			// hook is rebuilt and the arrows are repainted, but only once the control is created.
			base.OnResize(e);

			if (this.Created)
			{
				FindUpDown();
				UpdateUpDown();
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Applies the UserPaint mode that the StyleMode setter and ResetTabVisible skip before
			// creation.
			ResetUserPaintStyle();
		}

		protected override void OnSelected(TabControlEventArgs e)
		{
			// SelectedFirst handlers run before base.OnSelected raises the public Selected event.
			if (SelectedFirst != null)
			{
				SelectedFirst(this, e);
			}
			base.OnSelected(e);
		}

        /// <summary>
        /// When true and the control has no pages, WM_PAINT is answered by filling the area black
        /// instead of native painting.
        /// </summary>
        public bool bBlackIfNoTabs = false;
		
        protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
			    case 0x0F: // WM_PAINT
			        if (TabCount == 0 && bBlackIfNoTabs)
			        {
			            // The fill goes into the window DC with a client-sized rectangle.
			            // ValidateRect marks that area painted, so Windows stops resending
			            // WM_PAINT, and the message never reaches the base handler.
			            var hWnd = m.HWnd;

			            var rcClient = new Rectangle();
			            Winapi.GetClientRect(hWnd, ref rcClient);
			            var hDC = Winapi.GetWindowDC(hWnd);
			            using (var gr = Graphics.FromHdc(hDC))
			            {
			                using (var brush = new SolidBrush(Color.Black))
			                {
			                    gr.FillRectangle(brush, rcClient);
			                }
			            }

			            Winapi.ReleaseDC(hWnd, hDC);
			            Winapi.ValidateRect(hWnd, ref rcClient);
			            m.Result = IntPtr.Zero;
			            return;
			        }

			        break;
			    case TCM_ADJUSTRECT:
			        // With exactly one page and IsCutTabControlBorder set, the message is answered
			        // without base processing, so the rectangle passed in lParam is not adjusted
			        // by the native control.
			        if (TabCount == 1)
			        {
			            if (IsCutTabControlBorder)
			            {
			                m.Result = (IntPtr) 1;
			                return;
			            }
			        }

			        break;
			}

			base.WndProc(ref m);
		}
		#endregion Events

		/// <summary>
		/// Draws the custom arrows into an off-screen bitmap the size of the arrows window, then
		/// copies the bitmap to gr at 0,0. Called from the arrows WM_PAINT hook, so _scUpDown is
		/// set.
		/// </summary>
		internal void DrawIcons(Graphics gr)
		{
			Rectangle client = ClientRectangle;

			Rectangle rcUpDownClient = new Rectangle();
			Winapi.GetClientRect(_scUpDown.Handle, ref rcUpDownClient);
			Rectangle rcUpDownWin = new Rectangle();
			Winapi.GetWindowRect(_scUpDown.Handle, ref rcUpDownWin);
			if ((rcUpDownWin.Width <= 0) || (rcUpDownWin.Height <= 0))
				return;

			using (Bitmap bitmap_updown = new Bitmap(rcUpDownWin.Width, rcUpDownWin.Height))
			{
				using (Graphics gfx = Graphics.FromImage(bitmap_updown))
				{
					// A non-transparent panel BackColor fills the area; a transparent one lets
					// this control's Paint handlers draw the background into the bitmap instead.
					if (CustomStyle.UpDownPanel.BackColor != Color.Transparent)
					{
						using (Brush brush = new SolidBrush(CustomStyle.UpDownPanel.BackColor))
							gfx.FillRectangle(brush, rcUpDownClient);
					}
					else
						RaisePaintEvent(this,
						                new PaintEventArgs(gfx,
						                                   new Rectangle(Left - rcUpDownWin.Left, Top - rcUpDownWin.Top, rcUpDownWin.Width,
						                                                 rcUpDownWin.Height)));

					// A one-pixel border, one pixel narrower and two pixels shorter than the
					// client area.
					Pen pen = new Pen(CustomStyle.UpDownPanel.BorderColor);
					Rectangle rc =
						new Rectangle(rcUpDownClient.X, rcUpDownClient.Y, rcUpDownClient.Width - 1, rcUpDownClient.Height - 2);
					gfx.DrawRectangle(pen, rc);
					pen.Dispose();

					// ����������� ������
					int bw = 17;
					int bh = 17;
					// Each half of the width holds one 17x17 button centered in it. Example:
					// client 40x20 gives bm=20, bv=1, bt=1, so the left button is at (1,1) and the
					// right one at (21,1).
					int bm = rcUpDownClient.Width / 2;
					int bv = (rcUpDownClient.Height - bh) / 2;
					int bt = (bm - bw) / 2;
					var rcLeft = new Rectangle(bt, bv, bw, bh);
					var rcRight = new Rectangle(bm + bt, bv, bw, bh);

					Image theImage = null;
					// With no pages, neither arrow image is drawn. The back arrow shows ImageBack
					// when the first tab starts left of or above the client area, and ImageNoback
					// otherwise.
					if (TabCount > 0)
					{
						// ��������� ������ �� ������� (������ ������ � ������ ��������)
						if (GetTabRect(0).Left < client.Left || GetTabRect(0).Top < client.Top)
						{
							theImage = CustomStyle.UpDownPanel.ImageBack;
							if (theImage != null) gfx.DrawImage(theImage, rcLeft);
						}
						else
						{
							theImage = CustomStyle.UpDownPanel.ImageNoback;
							if (theImage != null) gfx.DrawImage(theImage, rcLeft);
						}

						// ��������� ������� �� ������� (������ ������ � ������ ��������)
						if (GetTabRect(TabCount - 1).Right > client.Right || GetTabRect(TabCount - 1).Bottom > client.Bottom)
						{
							theImage = CustomStyle.UpDownPanel.ImageForward;
							if (theImage != null) gfx.DrawImage(theImage, rcRight);
						}
						else
						{
							theImage = CustomStyle.UpDownPanel.ImageNoforward;
							if (theImage != null) gfx.DrawImage(theImage, rcRight);
						}
					}
				}

				gr.DrawImage(bitmap_updown, 0, 0);
			}
		}

		private void FindUpDown()
		{
			bool find = false;
			// The old hook is detached and released first, so a stale window no longer feeds
			// scUpDown_SubClassedWndProc.
			if (_scUpDown != null)
			{
				_scUpDown.SubClassedWndProc -= new SubClass.SubClassWndProcEventHandler(scUpDown_SubClassedWndProc);
				_scUpDown.ReleaseHandle();
			}

			// Walks the direct child windows of the control and hooks the first one whose class
			// name, read up to 32 characters, is the common-controls up-down class. Reading Handle
			// creates the window if it does not exist yet.
			IntPtr h = Winapi.GetWindow(Handle, Winapi.GW_CHILD);
			while (h != IntPtr.Zero)
			{
				char[] cname = new char[33];
				int icnt = Winapi.GetClassName(h, cname, 32);
				string cn = new string(cname, 0, icnt);
				if (cn == "msctls_updown32")
				{
					find = true;
					_scUpDown = new SubClass(h, true);
					_scUpDown.SubClassedWndProc += new SubClass.SubClassWndProcEventHandler(scUpDown_SubClassedWndProc);
					_isUpDown = true;
					break;
				}

				h = Winapi.GetWindow(h, Winapi.GW_HWNDNEXT);
			}

			// If no arrows window exists now, _isUpDown drops back to false, so UpdateUpDown stops
			// touching the hook.
			if (!find && _isUpDown)
				_isUpDown = false;
		}



		/// <summary>
		/// �������� ������� �������� ������������ �� ������
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		private Rectangle GetTabRectp(int index)
		{
			Rectangle rec = GetTabRect(index);

			// Left � Top �� ������ ��� ������� �� ������� ����� 0
			int x = rec.Left;
			int y = rec.Top;

			if (x + rec.Width < 3)
				x = -rec.Width - 1; // ���� �� �����, �� ������������ ������ ������, ����� ��� ����� ����� ������� ����������. NB: rec.Location=Point.Empty;

			if (y + rec.Height < 3)
				y = -rec.Height - 1; // ���� �� �����, �� ������������ ������ ������, ����� ��� ����� ����� ������� ����������

			int A = 2;
			int B = 1;
			switch (Alignment)
			{
				case TabAlignment.Bottom:
					y -= A;
					x += B;
					break;
				case TabAlignment.Left:
					x += A;
					y += A;
					break;
				case TabAlignment.Right:
					x -= A;
					y += B;
					break;
				case TabAlignment.Top:
					y += A;
					x += B;
					break;
			}

			rec.Location = new Point(x, y);

			// ����� ��������� ��������� �� ������� �������� ��������, ��������� ��� �������� 
			// ����������� ������� � �������������� ������������.

			// ����������� ������ updown, ���� �� �����
			int x_ud = 0;
			if (_scUpDown != null && Winapi.IsWindowVisible(_scUpDown.Handle))
			{
				var rcWndRect = new Rectangle();
				Winapi.GetWindowRect(_scUpDown.Handle, ref rcWndRect);
				var pnt = PointToClient(rcWndRect.Location);
				x_ud = Width - pnt.X;
			}

			// ������ ������� ������, ��� �������� ���������� �����
			if (rec.Right >= Width - x_ud
			    && index > 0
			)
			{
				// ���� ���� ������� ������, ������� ����� �� ������� ��������, ������ ������� �� ��, � ��� ��� ���� updown,
				// ���� ����� ������� ������ � ������ ������� ������.
				if (GetTabRectp(index - 1).Left > 0)
					return Rectangle.Empty; // ��� ������� �� �������

				// NB: � �� ������ �������� ����������� ��� ������� ������������� �������������� ������ ��� ��������.
				// ����� ��� �������� ����� ��� ��������� ����������� ������� ������ ���� �������.
				rec.Size = new Size(Width - x_ud - rec.X, rec.Height);
			}

			return rec;
		}

		private bool IsDynamicPage(SkinTabPage page)
		{
			return IsDynamicPage(page.Name);
		}

		private bool IsDynamicPage(string name)
		{
			if (String.IsNullOrEmpty(name))
				return true;

			var f = FindForm() as SkinForm;

			if (f == null)
				return true;

			if (f.GetComponentByName(name) == null)
				return true;

			return false;
		}

		private void ResetTabVisible()
		{
			// Does nothing before creation or while already running; the flag is cleared at the
			// end, so the next call can proceed.
			if (!Created)
				return;

			if (_isRun_ResetTabVisible)
				return;

			_isRun_ResetTabVisible = true;

			// ������ ������� �����, ��������� ������ ���������� ����, ����������� ������ ����� �������
			if (!ShowOnlyOneTab && TabCount == 1 && _isHideTabs)
			{
				// First case: the strip is already hidden, but the native size has grown above one
				// pixel again, so the new size is saved and the strip is collapsed again.
				if (base.ItemSize.Height > 1)
				{
					_tempItemSize = base.ItemSize;
					base.ItemSize = new Size(1, 1);
				}
			}
			else if (!ShowOnlyOneTab && TabCount == 1 && !_isHideTabs)
			{
				// Second case: one page, the strip is shown and a lone page should lose its strip.
				// The size is saved and shrunk to 1x1, or the saved size is set to Empty if it was
				// already one pixel high. The control is then marked hidden and switched to
				// UserPaint.
				SuspendLayout();

				if (base.ItemSize.Height > 1)
				{
					_tempItemSize = base.ItemSize;
					base.ItemSize = new Size(1, 1);
				}
				else
				{
					_tempItemSize = Size.Empty;
				}

				_isHideTabs = true;

				ResetUserPaintStyle();

				ResumeLayout();
			}
			else if (ShowOnlyOneTab || (TabCount != 1 && _isHideTabs))
			{
				SuspendLayout();

				if (_tempItemSize != Size.Empty)
				{
					base.ItemSize = _tempItemSize;
					_tempItemSize = Size.Empty;
				}

				_isHideTabs = false;

				ResetUserPaintStyle();

				ResumeLayout();
			}

			_isRun_ResetTabVisible = false;
		}

		private void ResetUserPaintStyle()
		{
			// ��� ����� ������������� ����������� ���������� ������������������ � ��������� �������?
			if (StyleMode == TabControlStyle.Classic && !_isHideTabs)
			{
				// Native painting is used only for Classic style with a visible strip; any other
				// combination turns UserPaint on, so OnPaint draws everything.
				if (_isUserPaintSet)
				{
					SetStyle(ControlStyles.UserPaint, false);
					_isUserPaintSet = false;
				}
			}
			else if (!_isUserPaintSet)
			{
				SetStyle(ControlStyles.UserPaint, true);
				_isUserPaintSet = true;
			}
		}

		/// <summary>
		/// Relies on _defaultPageSkins being set, as SetSkinObject and OnControlAdded ensure. The
		/// page is recorded before it is detached, so the re-add by Parent=this does not recurse
		/// through OnControlAdded.
		/// </summary>
		private void SetSkinForPage(SkinTabPage page)
		{
			_skinedPages.Add(page);
			page.Parent = null;
			if (SetSkinForPageControls)
			{
				// With SetSkinForPageControls on, every page receives the first stored page skin,
				// whatever its name.
				page.SetSkinObject(_defaultPageSkins[0]);
			}
			else
			{
				// Otherwise the skin is looked up by page name, and a page without a match is left
				// as is. A skin with no child controls applies only its property items; one with
				// children goes through the page's full SetSkinObject.
				var ps = (SkinControlObject) _defaultPageSkins[page.Name];
				if (ps != null)
				{
					if (ps.Controls.Count == 0)
						SkinObject.SetSkinProperties(page.GetType(), page, ps.Items);
					else
						page.SetSkinObject(ps);
				}
			}
			page.Parent = this;
		}

		private void UpdateUpDown()
		{
			// Invalidating the arrows' client area with erase makes the window repaint, which goes
			// through the WM_PAINT hook.
			if (_isUpDown && Winapi.IsWindowVisible(_scUpDown.Handle))
			{
				var rc = new Rectangle();
				Winapi.GetClientRect(_scUpDown.Handle, ref rc);
				Winapi.InvalidateRect(_scUpDown.Handle, ref rc, true);
			}
		}



	#region IFormVisibleChanged

		public event EventHandler FormHidden;
		public event EventHandler FormShown;

		protected virtual void OnFormHidden()
		{
			if (FormHidden != null)
				FormHidden(this, new EventArgs());
		}

		/// <summary>
		/// The explicit interface members forward to protected virtual methods, so subclasses can
		/// override what happens on form show and hide.
		/// </summary>
		void IFormVisibleChanged.OnFormHidden()
		{
			OnFormHidden();
		}

		protected virtual void OnFormShown()
		{
			if (FormShown != null)
				FormShown(this, new EventArgs());
		}

		void IFormVisibleChanged.OnFormShown()
		{
			OnFormShown();
		}
	#endregion IFormVisibleChanged
	#region ISkinComponent interface

		public virtual Component[] GetSkinComponents()
		{
			var comps = SkinComponentEngine.GetSkinControls(this);

			return comps;
		}

		public virtual SkinObject GetSkinObject()
		{
			return new SkinControlObject(Name, GetType(), this);
		}

		public virtual void SetSkinObject(SkinObject skinObject)
		{
			// Skining handlers can cancel the whole operation before anything changes.
			var e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel)
				return;

			var skinControl = (SkinControlObject) skinObject;

			SuspendLayout();

			// UserPaint is cleared during skinning and set again at the end through
			// ResetUserPaintStyle; for a control not yet created, it stays off until
			// OnCreateControl.
			SetStyle(ControlStyles.UserPaint, false);
			_isUserPaintSet = false;

			if (!DynamicPages || skinControl == null)
			{
				// Without dynamic pages, or with a null skin, the whole control, including its
				// pages, is skinned in one step.
				SkinControlObject.SetSkinObject(this, skinControl);
			}
			else
			{
                var childrenControlsParents = new List<ChildrenControlsParent>();
                foreach (TabPage page in TabPages)
                {
                    // Each page's children are snapshot in an ArrayList because detaching them
                    // changes page.Controls. Their parents are recorded and they are detached, so
                    // applying the control's own properties does not touch them. MultiVideoControl
                    // children are moved with ChangeParentWithoutFreeItems instead of Parent.
                    foreach (Control control in new System.Collections.ArrayList(page.Controls))
                    {
                        childrenControlsParents.Add(new ChildrenControlsParent(control, control.Parent));

                        if (control is MultiVideoControl)
                        {
                            ((MultiVideoControl)control).ChangeParentWithoutFreeItems(null);
                        }
                        else
                        {
                            control.Parent = null;
                        }
                    }
                }

                SkinObject.SetSkinProperties(GetType(), this, skinControl.Items);

                // Each detached child goes back to the parent it had before skinning.
                foreach (ChildrenControlsParent childrenControlsParent in childrenControlsParents)
                {
                    if (childrenControlsParent.Control is MultiVideoControl)
                    {
                        ((MultiVideoControl)childrenControlsParent.Control).ChangeParentWithoutFreeItems(childrenControlsParent.Parent);
                    }
                    else
                    {
                        childrenControlsParent.Control.Parent = childrenControlsParent.Parent;
                    }
                }

				if (skinControl.Controls.Count > 0)
				{
					_skinedPages.Clear();
					// The child skins are cloned, and their Text items are dropped, so page skins
					// do not overwrite the page captions; _skinedPages is cleared, so every
					// current page is skinned again.
					_defaultPageSkins = skinControl.Controls.Clone();
					foreach (SkinControlObject ps in _defaultPageSkins)
						ps.Items.Remove("Text");
					// SetSkinForPage moves each page to the end: the pages are gone through as they
					// stood before (Mono's page enumerator follows the moves).
					foreach (TabPage page in new System.Collections.ArrayList(TabPages))
						if (page is SkinTabPage)
							SetSkinForPage((SkinTabPage) page);
				}
			}

			if (Created)
				ResetUserPaintStyle();

			// ResumeLayout(false) skips an immediate layout; the handle recreation that follows
			// rebuilds the native control with the new settings and new child windows, so the
			// arrows hook is found again afterwards.
			ResumeLayout(false);

			OnSkined();

            if (this.IsHandleCreated)
            {
                this.RecreateHandle();
            }

			FindUpDown();
			UpdateUpDown();
		}

		public event SkinedHandler Skined;

		protected virtual void OnSkined()
		{
			if (Skined != null)
				Skined(this, new EventArgs());
		}

		public event SkiningHandler Skining;

		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
				Skining(this, e);
		}
	#endregion ISkinComponent interface
	#region IVisibleReallyChanged

		public event EventHandler VisibleReallyChanged;

		void IVisibleReallyChanged.OnVisibleReallyChanged()
		{
			OnVisibleReallyChanged();
		}

		protected internal virtual void OnVisibleReallyChanged()
		{
			// Raises this control's event first, then forwards the call to each child returned by
			// ControlHelper.GetChildPanelsForVisibleChange.
			if (VisibleReallyChanged != null)
				VisibleReallyChanged(this, new EventArgs());
			foreach (IVisibleReallyChanged child in ControlHelper.GetChildPanelsForVisibleChange(this))
				child.OnVisibleReallyChanged();
		}
	#endregion IVisibleReallyChanged
	#region UpDown

		/// <summary>
		/// Return value for SubClass: nonzero means the message is handled and the arrows' default
		/// procedure is skipped. In Classic style, 0 lets native painting run.
		/// </summary>
		private int scUpDown_SubClassedWndProc(ref Message m)
		{
			int res = 0;

			switch (m.Msg)
			{
				case 0x0F: // WM_PAINT
				{
					if(StyleMode != TabControlStyle.Classic)
					{
						// Draws the arrows into the arrows window's own DC, releases it, then
						// validates the client area, so the same WM_PAINT is not sent again.
						IntPtr wdc = Winapi.GetWindowDC(_scUpDown.Handle);
						Graphics gr = Graphics.FromHdc(wdc);
						DrawIcons(gr);
						gr.Dispose();
						Winapi.ReleaseDC(_scUpDown.Handle, wdc);
						m.Result = IntPtr.Zero;

						Rectangle rc = new Rectangle();
						Winapi.GetClientRect(_scUpDown.Handle, ref rc);
						Winapi.ValidateRect(_scUpDown.Handle, ref rc);
						res = 1;
					}
					break;
				}
			}
			return res;
		}

		private void SkinTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (SelectedIndex == TabCount - 1)
			{
				UpdateUpDown();
			}
		}

		#endregion UpDown

		#region Internal classes

		/// <summary>
		/// Every setter raises Changed only when the value really differs, and UpDownPanel changes
		/// are passed on through _upDown_Changed. The control then needs one Changed handler to
		/// repaint on any style edit. ExpandableObjectConverter shows the style as an expandable
		/// node in the property grid.
		/// </summary>
		[TypeConverter(typeof (ExpandableObjectConverter))]
		public class TabCustomStyle : ISkinObject
		{
			public TabCustomStyle()
			{
				_upDown = new UpDownCustomStyle();
				_upDown.Changed += new EventHandler(_upDown_Changed);
			}

			private void _upDown_Changed(object sender, EventArgs e)
			{
				OnChanged();
			}

			#region BackgroundImage

			private SizingImage _backgroundImage = null;

			[DefaultValue(null)]
			public SizingImage BackgroundImage
			{
				get { return _backgroundImage; }
				set
				{
					if (_backgroundImage != value)
					{
						_backgroundImage = value;
						OnChanged();
					}
				}
			}

			#endregion BackgroundImage

			#region BackgroundImageSelected

			private SizingImage _backgroundImageSelected = null;

			[DefaultValue(null)]
			public SizingImage BackgroundImageSelected
			{
				get { return _backgroundImageSelected; }
				set
				{
					if (_backgroundImageSelected != value)
					{
						_backgroundImageSelected = value;
						OnChanged();
					}
				}
			}

			#endregion BackgroundImageSelected

			#region BorderColor

			private Color _borderColor = SystemColors.ActiveBorder;

			public Color BorderColor
			{
				// While BorderXpColor is true, which is the default, the getter returns
				// ThemedColors.ToolBorder, so a stored color shows only after BorderXpColor is set
				// to false.
				get { return _borderXpColor ? ThemedColors.ToolBorder : _borderColor; }
				set
				{
					if (_borderColor != value)
					{
						_borderColor = value;
						OnChanged();
					}
				}
			}

			private void ResetBorderColor()
			{
				_borderColor = SystemColors.ActiveBorder;
			}

			private bool ShouldSerializeBorderColor()
			{
				return _borderColor != SystemColors.ActiveBorder;
			}

			#endregion BorderColor

			#region BorderStyle

			private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;

			[DefaultValue(ButtonBorderStyle.Solid)]
			public ButtonBorderStyle BorderStyle
			{
				get { return _borderStyle; }
				set
				{
					if (_borderStyle != value)
					{
						_borderStyle = value;
						OnChanged();
					}
				}
			}

			#endregion BorderStyle

			#region BorderXpColor

			private bool _borderXpColor = true;

			[DefaultValue(true)]
			public bool BorderXpColor
			{
				get { return _borderXpColor; }
				set
				{
					if (_borderXpColor != value)
					{
						_borderXpColor = value;
						OnChanged();
					}
				}
			}

			#endregion BorderXpColor

			#region ImageAlign

			private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;

			[DefaultValue(ContentAlignment.MiddleCenter)]
			public ContentAlignment ImageAlign
			{
				get { return _imageAlign; }
				set
				{
					if (_imageAlign != value)
					{
						_imageAlign = value;
						OnChanged();
					}
				}
			}

			#endregion ImageAlign

			#region Padding

			private Padding _padding = new Padding(0, 0, 0, 0);

			[DefaultValue(typeof (Padding), "0,0,0,0")]
			public Padding Padding
			{
				get { return _padding; }
				set
				{
					if (_padding != value)
					{
						_padding = value;
						OnChanged();
					}
				}
			}

			#endregion Padding

			#region TextAlign

			private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;

			[DefaultValue(ContentAlignment.MiddleCenter)]
			public ContentAlignment TextAlign
			{
				get { return _textAlign; }
				set
				{
					if (_textAlign != value)
					{
						_textAlign = value;
						OnChanged();
					}
				}
			}

			#endregion TextAlign

			#region TextColor

			private Color _textColor = Color.Yellow;

			[DefaultValue(typeof (Color), "Yellow")]
			public Color TextColor
			{
				get { return _textColor; }
				set
				{
					if (_textColor != value)
					{
						_textColor = value;
						OnChanged();
					}
				}
			}

			#endregion TextColor

			#region TextImageRelation

			private TextImageRelation _textImageRelation = TextImageRelation.ImageBeforeText;

			[DefaultValue(TextImageRelation.ImageBeforeText)]
			public TextImageRelation TextImageRelation
			{
				get { return _textImageRelation; }
				set
				{
					if (_textImageRelation != value)
					{
						_textImageRelation = value;
						OnChanged();
					}
				}
			}

			#endregion TextImageRelation

			#region TextShadow

			private bool _textShadow = true;

			[DefaultValue(true)]
			public bool TextShadow
			{
				get { return _textShadow; }
				set
				{
					if (_textShadow != value)
					{
						_textShadow = value;
						OnChanged();
					}
				}
			}

			#endregion TextShadow

			#region TextShadowColor

			/// <summary>
			/// Default shadow is black at alpha 192, matching the "192,0,0,0" DefaultValue string.
			/// </summary>
			private Color _textShadowColor = Color.FromArgb(192, Color.Black);

			[DefaultValue(typeof (Color), "192,0,0,0")]
			public Color TextShadowColor
			{
				get { return _textShadowColor; }
				set
				{
					if (_textShadowColor != value)
					{
						_textShadowColor = value;
						OnChanged();
					}
				}
			}

			#endregion TextShadowColor

			#region Updown

			private UpDownCustomStyle _upDown;

			[Bindable(true)]
			[SkinProperty]
			[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
			public UpDownCustomStyle UpDownPanel
			{
				get { return _upDown; }
			}

			#endregion Updown

			#region Vertical

			private bool _vertical = false;

			[DefaultValue(false)]
			public bool Vertical
			{
				get { return _vertical; }
				set
				{
					if (_vertical != value)
					{
						_vertical = value;
						OnChanged();
					}
				}
			}

			#endregion Vertical

		#region ISkinObject Members

			public event EventHandler Changed;

			protected virtual void OnChanged()
			{
				if (Changed != null)
					Changed(this, new EventArgs());
			}

			/// <summary>
			/// Captures the properties that SkinObject.GetSkinProperties picks as a
			/// SkinItemsObject; SetSkinObject writes such items back after the cancelable Skining
			/// event.
			/// </summary>
			public SkinObject GetSkinObject()
			{
				var t = GetType();
				var pp = SkinObject.GetSkinProperties(t, this);

				return new SkinItemsObject(null, t, pp);
			}

			public void SetSkinObject(SkinObject skinObject)
			{
				var e = new SkiningEventArgs();
				OnSkining(e);
				if (e.Cancel)
					return;

				var io = (SkinItemsObject) skinObject;
				SkinObject.SetSkinProperties(GetType(), this, io.Items);

				OnSkined();
			}

			public event SkinedHandler Skined;

			protected virtual void OnSkined()
			{
				if (Skined != null)
					Skined(this, new EventArgs());
			}

			public event SkiningHandler Skining;

			protected virtual void OnSkining(SkiningEventArgs e)
			{
				if (Skining != null)
					Skining(this, e);
			}
		#endregion ISkinObject Members
		}

		[TypeConverter(typeof (ExpandableObjectConverter))]
		public class UpDownCustomStyle : ISkinObject
		{
			#region BackColor

			/// <summary>
			/// A Transparent value makes DrawIcons paint the tab control's background behind the
			/// arrows instead of a solid fill.
			/// </summary>
			private Color _backColor = SystemColors.Control;

			[Browsable(true)]
			[DefaultValue(typeof (Color), "Control")]
			public Color BackColor
			{
				get { return _backColor; }
				set
				{
					if (_backColor != value)
					{
						_backColor = value;
						// BackColorChanged fires before the general Changed event.
						OnBackColorChanged();
						OnChanged();
					}
				}
			}

			public event EventHandler BackColorChanged;

			protected virtual void OnBackColorChanged()
			{
				if (BackColorChanged != null)
					BackColorChanged(this, new EventArgs());
			}

			#endregion BackColor

		#region Borderstyle

			private Color _borderColor = SystemColors.ControlDark;

			[DefaultValue(typeof (Color), "ControlDark")]
			public Color BorderColor
			{
				get { return _borderColor; }
				set
				{
					if (_borderColor != value)
					{
						_borderColor = value;
						OnChanged();
					}
				}
			}

		#endregion Borderstyle
		#region ImageBack

			private Image _imageBack;

			[DefaultValue(null)]
			public Image ImageBack
			{
				get { return _imageBack; }
				set
				{
					if (_imageBack != value)
					{
						_imageBack = value;
						OnChanged();
					}
				}
			}

		#endregion ImageBack
		#region ImageNoback

			private Image _imageNoback;

			[DefaultValue(null)]
			public Image ImageNoback
			{
				get { return _imageNoback; }
				set
				{
					if (_imageNoback != value)
					{
						_imageNoback = value;
						OnChanged();
					}
				}
			}

		#endregion ImageNoback
		#region ImageForward

			private Image _imageForward;

			[DefaultValue(null)]
			public Image ImageForward
			{
				get { return _imageForward; }
				set
				{
					if (_imageForward != value)
					{
						_imageForward = value;
						OnChanged();
					}
				}
			}

		#endregion ImageForward
		#region ImageNoforward

			private Image _imageNoforward;

			[DefaultValue(null)]
			public Image ImageNoforward
			{
				get { return _imageNoforward; }
				set
				{
					if (_imageNoforward != value)
					{
						_imageNoforward = value;
						OnChanged();
					}
				}
			}

		#endregion ImageNoforward
		#region ISkinObject Members

			public event EventHandler Changed;

			protected virtual void OnChanged()
			{
				if (Changed != null)
				{
					Changed(this, new EventArgs());
				}
			}

			public SkinObject GetSkinObject()
			{
				var t = GetType();
				var pp = SkinObject.GetSkinProperties(t, this);

				return new SkinItemsObject(null, t, pp);
			}

			public void SetSkinObject(SkinObject skinObject)
			{
				var e = new SkiningEventArgs();
				OnSkining(e);
				if (e.Cancel)
					return;

				var io = (SkinItemsObject) skinObject;
				SkinObject.SetSkinProperties(GetType(), this, io.Items);

				OnSkined();
			}

			public event SkinedHandler Skined;

			protected virtual void OnSkined()
			{
				if (Skined != null)
					Skined(this, new EventArgs());
			}

			public event SkiningHandler Skining;

			protected virtual void OnSkining(SkiningEventArgs e)
			{
				if (Skining != null)
					Skining(this, e);
			}
		#endregion ISkinObject Members
		}

		/// <summary>
		/// Summary description for SkinTabPageCollectionEditor.
		/// </summary>
		internal class SkinTabPageCollectionEditor : CollectionEditor
		{
			public SkinTabPageCollectionEditor(Type type) : base (type)
			{
			}

			/// <summary>
			/// Pages added through the designer's collection editor are SkinTabPage instances, the
			/// only page type that OnControlAdded and SetSkinObject skin.
			/// </summary>
			protected override Type CreateCollectionItemType()
			{
				return typeof (SkinTabPage);
			}
		}
	#endregion Internal classes

		/// <summary>
		/// NativeWindow attached to an existing window handle. While SubClassed is true, each
		/// message is offered first to SubClassedWndProc, and a nonzero result swallows it.
		/// </summary>
		private class SubClass : NativeWindow
		{
			bool IsSubClassed = false;

			public event SubClassWndProcEventHandler SubClassedWndProc;

			public SubClass(IntPtr Handle, bool _SubClass)
			{
				AssignHandle(Handle);
				IsSubClassed = _SubClass;
			}

			public bool SubClassed
			{
				get => this.IsSubClassed;
				set { this.IsSubClassed = value; }
			}

			protected override void WndProc(ref Message m)
			{
				if (this.IsSubClassed)
				{
					if (OnSubClassedWndProc(ref m) != 0) // The message was handled
						return;
				}

				// if IsSubClassed==false
				// or IsSubClassed==true, but was not handled
				base.WndProc(ref m);
			}

			public void CallDefaultWndProc(ref Message m)
			{
				base.WndProc(ref m);
			}

			public int HiWord(int Number)
			{
				return ((Number >> 16) & 0xffff);
			}

			public int LoWord(int Number)
			{
				return (Number & 0xffff);
			}

			public int MakeLong(int LoWord, int HiWord)
			{
				return ((HiWord << 16) | (LoWord & 0xffff));
			}

			public IntPtr MakeLParam(int LoWord, int HiWord)
			{
				return ((IntPtr)((HiWord << 16) | (LoWord & 0xffff)));
			}

			public delegate int SubClassWndProcEventHandler(ref Message m);

			private int OnSubClassedWndProc(ref Message m)
			{
				// With no subscriber, the result is 0 and the message gets default processing.
				if (SubClassedWndProc != null)
				{
					return SubClassedWndProc(ref m);
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Pairs a detached child with its former parent, so SetSkinObject can put it back after
		/// skinning.
		/// </summary>
		private struct ChildrenControlsParent
		{
			public Control Control;
			public Control Parent;

			public ChildrenControlsParent(Control control, Control parent)
			{
				Control = control;
				Parent = parent;
			}
		}

		internal class SkinTabControlDesigner : ParentControlDesigner
		{
			public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
			{
				base.InitializeNewComponent(defaultValues);
			}
		}

		private void _customStyle_Changed(object sender, EventArgs e)
		{
			// Any CustomStyle or UpDownPanel change repaints the control.
			this.Invalidate();
		}

		/// <summary> 
		/// �������� ����� ����� ����������� ������.
		/// ���������� ������, ����� � �������� ��������� ���������� ������ ���� �������� ��������� ����������.
		/// ��������� ������� ������� �������� � ���� ������ ��� ����, �� ������� ������� ������� ������� ������.
		/// </summary>
		public void BeginUpdate()
		{
			// Calls nest: each BeginUpdate needs a matching EndUpdate, and layout is suspended on
			// every call.
			++m_BeginUpdate;
			this.SuspendLayout();
		}

		/// <summary> 
		/// ��������� ����� ����������� ������.
		/// ���������� ������, ����� � �������� ��������� ���������� ������ ���� �������� ��������� ����������.
		/// </summary>
		public void EndUpdate()
		{
			// The depth never goes below zero. Only the outermost call resumes layout and runs a
			// single ResetTabVisible if GetItems was called during the batch. Example: two begins,
			// three GetItems calls, two ends give one reset.
			if (m_BeginUpdate > 0)
			{
				--m_BeginUpdate;
			}

			if (m_BeginUpdate > 0)
			{
				return;
			}

			this.ResumeLayout();

			if (m_DelayedChanges > 0)
			{
				ResetTabVisible();
			}

			m_DelayedChanges = 0;
		}

		/// <summary>
		/// Read by WndProc: with one page and this set, TCM_ADJUSTRECT is answered without native
		/// adjustment.
		/// </summary>
		public bool IsCutTabControlBorder;

		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			// Runs this control's own OnPaint on the given arguments, then hands the same
			// arguments to SkinPanel.MyPaintHelper2.
			this.OnPaint(e);
			SkinPanel.MyPaintHelper2(this, e);
		}

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
