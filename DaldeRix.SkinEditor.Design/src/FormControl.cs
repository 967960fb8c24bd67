/*
 * Provides a design surface that paints a snapshot of the edited skin form and turns mouse,
 * keyboard and context-menu input into selection and editing commands on the FormHost. FormHost,
 * Form and MoveControl are all read through the PageControl, so the constructor stores it before
 * wiring events to them. Selection flows through SelectComponent: a context menu strip is drawn as
 * a preview and the control grows to fit it, while any other component goes to MoveControl and the
 * control returns to the form's dock size. The context menu is rebuilt on every opening from the
 * current selection, and Dispose unhooks the events the constructor added.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.Skins.Docking;

namespace DaldeRix.SkinEditor.Design
{
	internal class FormControl : BaseControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem tofrontMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tobackMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem selectitemMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem applyMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem addMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;

		private PageControl _pageControl;
		/// <summary>
		/// Non-null only while a context menu strip is being previewed; OnPaintBackground draws it
		/// over the form snapshot, and MoveControl has no selection during that time.
		/// </summary>
		private SkinContextMenuStrip _selectedMenu;

		public FormControl(PageControl pageControl)
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Must be assigned before the event wiring below, because FormHost, Form and
			// MoveControl all dereference PageControl.
			_pageControl = pageControl;

			FormHost.ComponentDeleted += new ComponentHostEventHandler(_formHost_ComponentDeleted);
			Form.DrawOSD += new DrawOSDEventHandler(_form_DrawOSD);
			Form.DockResize += new EventHandler(Form_DockResize);

			// The shared MoveControl is reparented into this surface so that its handles are drawn
			// over the form snapshot.
			MoveControl.Parent = this;
			MoveControl.Resize += new EventHandler(moveControl_Resize);
			_selectedMenu = null;

			InitializeComponent();

			BackColor = Color.Transparent;
			DoubleBuffered = true;
			// Set after InitializeComponent, which would otherwise leave the designer size of
			// 230x170 in place.
			Size = Form.SizeDock;
			Parent = pageControl;
		}

		#region Properties

		protected ExForm Form
		{
			get { return FormHost.Form;}
		}

		public FormHost FormHost
		{
			get { return PageControl.FormHost;}
		}

		public MoveControl MoveControl
		{
			get { return PageControl.MoveControl;}
		}

		public PageControl PageControl
		{
			get { return _pageControl;}
		}

		/// <summary>
		/// Comes from MoveControl's current selection and is null when nothing is selected, for
		/// example while a menu preview is shown.
		/// </summary>
		internal ComponentHost SelectedComponentHost
		{
			get {return MoveControl.SelectedComponentHost;}
		}
		#endregion

		#region Functions

		internal void SelectComponent(Component comp)
		{
			SelectComponent(comp, true);
		}
		#endregion

		#region Events overrides

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			// Starts with the form itself selected, passing false so that FormHost is not notified
			// during creation.
			SelectComponent(Form, false);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Ctrl+X returns before base.OnKeyDown runs, while Ctrl+V falls through to the Delete
			// check and the base call.
			if (e.Control && e.KeyCode == Keys.X)
			{
				if (SelectedComponentHost != null && SelectedComponentHost.CanCut)
					FormHost.Cut(SelectedComponentHost);
				return;
			}
			else if (e.Control && e.KeyCode == Keys.V)
			{
				if (SelectedComponentHost != null && SelectedComponentHost.CanPaste(FormHost.CutComponent))
					FormHost.PasteTo(SelectedComponentHost);
			}
			
			if (e.KeyCode == Keys.Delete)
			{
				if (SelectedComponentHost != null && SelectedComponentHost.CanDelete)
					FormHost.Delete(SelectedComponentHost);
			}

			base.OnKeyDown (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// The hit test works in screen coordinates, so the mouse point is converted first and
			// then mapped back into each control's client space.
			Point ptClientHost = PointToScreen(new Point(e.X, e.Y));
			Component comp;
			
			Control control = ControlEngine.GetControlAtPoint(Form, this, ptClientHost);
			if (control is SkinToolStrip)
			{
				SkinToolStrip st = (SkinToolStrip) control;
				Point ptClientForm = ControlEngine.PointToClient((ExForm)control.FindForm(), this, control, ptClientHost);
				
				ToolStripItem stItem = (ToolStripItem) st.GetItemAt(ptClientForm);
				// A ToolStrip item is selected only if its runtime type is public; otherwise the
				// click selects the strip that owns it.
				if (stItem != null && stItem.GetType().IsPublic)
					comp = stItem;
				else
					comp = control;
			}
			else
				comp = control;
			
			SelectComponent(comp);
			base.OnMouseDown (e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// When the move handles extend past the form, the base background is painted so the
			// transparent back colour applies; otherwise the whole surface is filled with white.
			if (MoveControl.Width > Form.Width || MoveControl.Height > Form.Height)
				base.OnPaintBackground(e);
			else
				e.Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, Width, Height));

			if (Form != null && Form.LastBitmap != null && !DesignMode)
			{
				if (PageControl != null && PageControl.Controls.Count >= 2)
				{
					if (PageControl.Controls[1].BackgroundImage != null)
					{
						// draw desktop background
						Image imgBk = PageControl.Controls[1].BackgroundImage;
						TextureBrush tb = new TextureBrush(imgBk);
						// Offsets the tiled desktop image by this control's position plus
						// scrolling so the tiles line up with the page behind it. For example,
						// Left 30, scroll 100 and an image 64 wide give 130 % 64 = 2, so the brush
						// shifts 2 pixels left.
						int n = (Left + PageControl.HorizontalScroll.Value) % imgBk.Width;
						int m = (Top + PageControl.VerticalScroll.Value) % imgBk.Height;
						tb.TranslateTransform(-n, -m);
						e.Graphics.FillRectangle(tb, 0, 0, Width, Height);
					}
				}

				float opacity = 1;
				if (Form != null)
					opacity = (float) Form.Opacity;
				System.Drawing.Imaging.ColorMatrix newColorMatrix = new System.Drawing.Imaging.ColorMatrix();
				// Matrix33 scales alpha. A form opacity of 0.5 draws the snapshot half
				// transparent, while 1 leaves the identity matrix unchanged.
				newColorMatrix.Matrix33 = opacity;
				System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();
				imgAttributes.SetColorMatrix(newColorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
				e.Graphics.DrawImage(Form.LastBitmap, new Rectangle(0, 0, Form.LastBitmap.Width, Form.LastBitmap.Height), 0, 0, Form.LastBitmap.Width, Form.LastBitmap.Height, GraphicsUnit.Pixel, imgAttributes);
			}

			if (_selectedMenu != null)
			{
				// The previewed menu is rendered to a temporary bitmap at the top-left corner, and
				// the bitmap is disposed once it has been drawn.
				using (Bitmap bmp = new Bitmap(_selectedMenu.Width, _selectedMenu.Height))
				{
					_selectedMenu.DrawToBitmap(bmp, new Rectangle(0, 0, _selectedMenu.Width, _selectedMenu.Height));
					e.Graphics.DrawImage(bmp, 0, 0);
				}
			}
		}
		#endregion

		#region Private functions

		/// <summary>
		/// Recursively copies a menu item and its ToolStripMenuItem children, skipping separators
		/// and other item types. Each copy's Tag points back to its source item, and each copy is
		/// wired to selectsubitemMenuItem_Click.
		/// </summary>
		private ToolStripMenuItem CreateSelectItem(ToolStripMenuItem item)
		{
			ToolStripMenuItem newItem = new ToolStripMenuItem(item.Text);
			foreach(ToolStripItem itemsub in item.DropDownItems)
			{
				if (itemsub is ToolStripMenuItem)
				{
					ToolStripMenuItem newItemsub = CreateSelectItem((ToolStripMenuItem) itemsub);
					newItem.DropDownItems.Add(newItemsub);
				}
			}

			newItem.Tag = item;
			newItem.Click += new EventHandler(selectsubitemMenuItem_Click);
			return newItem;
		}

		private void SelectComponent(Component comp, bool globalSelect)
		{
			if (comp is SkinContextMenuStrip)
			{
				_selectedMenu = (SkinContextMenuStrip) comp;
				// Clears the MoveControl selection so that no handles are shown around the
				// previewed menu.
				MoveControl.SelectedComponent = null;

				// Grows the surface to whichever is larger in each dimension. For example, a
				// 200x300 menu on a 400x250 surface gives 400x300.
				int cx = _selectedMenu.Width > Width ? _selectedMenu.Width : Width;
				int cy = _selectedMenu.Height > Height ? _selectedMenu.Height : Height;

				Size newSize = new Size(cx, cy);
				if (Size != newSize)
					Size = newSize;

				Invalidate();
			}
			else
			{
				if (comp is SkinTabPage && ((SkinTabPage) comp).Parent is TabControl)
				{
					SkinTabPage tab = (SkinTabPage) comp;
					((SkinTabControl) tab.Parent).SelectedTab = tab;
					// Makes the clicked tab the active page and raises DrawOSD so the form
					// snapshot is redrawn with that page visible.
					FormHost.Form.RaiseDrawOSD("SelectComponent");
				}

				Size size = Form.SizeDock;
				if (Size != size)
					Size = size;

				_selectedMenu = null;
				MoveControl.SelectedComponent = comp;
				Invalidate();
			}

			if (globalSelect)
				FormHost.SelectComponentHost(SelectedComponentHost);
		}

		private void SelectMenuItem(ToolStripMenuItem item)
		{
		}
		#endregion

		#region Event handlers

		private void _formHost_ComponentDeleted(object sender, ComponentHostEventArgs e)
		{
			// If the deleted component was selected, selection falls back to the form and FormHost
			// is notified.
			if (MoveControl.SelectedComponent == e.ComponentHost.Component)
				SelectComponent(Form);
		}

		private void _form_DrawOSD(object sender, DrawOSDEventArgs e)
		{
			Invalidate();		// redraw the form with the new updated bitmap
		}

		private void Form_DockResize(object sender, EventArgs e)
		{
			Size = Form.SizeDock;
		}

		private void moveControl_Resize(object sender, EventArgs e)
		{
			// Only while the form itself is selected, the surface grows so it covers the move
			// handles. For example, a dock size of 300x200 with MoveControl at Right 350 and
			// Bottom 180 gives 350x200.
			if (MoveControl.SelectedComponent is SkinForm && Form != null)
			{
				int newCx = MoveControl.Right > Form.SizeDock.Width ? MoveControl.Right : Form.SizeDock.Width;
				int newCy = MoveControl.Bottom > Form.SizeDock.Height ? MoveControl.Bottom : Form.SizeDock.Height;

				Size = new Size(newCx, newCy);
			}
		}

		private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The menu is cleared and rebuilt on each opening, so items from the designer layout,
			// such as selectitemMenuItem, appear only if they are added again here.
			contextMenuStrip.Items.Clear();
			contextMenuStrip.Items.Add(tofrontMenuItem);

			if (SelectedComponentHost != null && SelectedComponentHost.CanBringToFront)
				tofrontMenuItem.Enabled = true;
			else
				tofrontMenuItem.Enabled = false;
            
			contextMenuStrip.Items.Add(tobackMenuItem);
			if (SelectedComponentHost != null && SelectedComponentHost.CanSendToBack)
				tobackMenuItem.Enabled = true;
			else
				tobackMenuItem.Enabled = false;
            
			contextMenuStrip.Items.Add(toolStripSeparator1);

			bool needSeparator = false;
			if (MoveControl.SelectedComponent is Control || MoveControl.SelectedComponent is ToolStripItem)
			{
				if (MoveControl.SelectedComponent != Form)
				{
					Control ancestorControl;
					// For a ToolStrip item, the walk starts at its owning strip, or at the strip's
					// parent when the strip was created automatically. For a control, it starts at
					// the parent, and one "Select" entry is added per ancestor up to the top.
					if (MoveControl.SelectedComponent is ToolStripItem)
					{
						ancestorControl = ((ToolStripItem) MoveControl.SelectedComponent).Owner;
						if (SkinForm.IsAutoCreated(ancestorControl))
							ancestorControl = ancestorControl.Parent;
					}
					else
						ancestorControl = ((Control) MoveControl.SelectedComponent).Parent;

					while (ancestorControl != null)
					{
						ToolStripMenuItem selectMenu = new ToolStripMenuItem("Select '" + ancestorControl.Name + "'");
						selectMenu.Tag = ancestorControl;
						selectMenu.Click += new EventHandler(selectMenuItem_Click);
						contextMenuStrip.Items.Add(selectMenu);
                
						ancestorControl = ancestorControl.Parent;
					}

					needSeparator = true;
				}
			}

			if (needSeparator)
				contextMenuStrip.Items.Add(toolStripSeparator2);

			contextMenuStrip.Items.Add(copyMenuItem);
			if (SelectedComponentHost != null)
			{
				copyMenuItem.Enabled = SelectedComponentHost.CanCopyProperties;
				// Apply is enabled only when the host supports it and properties have already been
				// copied into FormHost.
				applyMenuItem.Enabled = SelectedComponentHost.CanApplyProperties && FormHost.CopiedProperties != null;
			}
			else
			{
				copyMenuItem.Enabled = false;
				applyMenuItem.Enabled = false;
			}

			contextMenuStrip.Items.Add(applyMenuItem);
			contextMenuStrip.Items.Add(toolStripSeparator3);

			ToolStripMenuItem[] items;
			if (SelectedComponentHost != null)
				items = FormHost.Manager.CreateAddItems(SelectedComponentHost);
			else
				items = new ToolStripMenuItem[0];

			if (items.Length > 0)
				addMenuItem.Enabled = true;
			else
				addMenuItem.Enabled = false;

			// The previous opening's add entries are removed first. The menu items from
			// CreateAddItems carry the component Type in Tag, and addMenuItem_Click reads it from
			// there.
			addMenuItem.DropDownItems.Clear();
			foreach (ToolStripMenuItem item in items)
			{
				item.Click += new EventHandler(addMenuItem_Click);
				addMenuItem.DropDownItems.Add(item);
			}
			contextMenuStrip.Items.Add(addMenuItem);

			contextMenuStrip.Items.Add(cutMenuItem);
			if (SelectedComponentHost != null && SelectedComponentHost.CanCut)
				cutMenuItem.Enabled = true;
			else
				cutMenuItem.Enabled = false;

			contextMenuStrip.Items.Add(pasteMenuItem);
			if (FormHost.CutComponent != null)
				pasteMenuItem.Text = "Paste '" + FormHost.CutComponent.Name + "'";
			else
				pasteMenuItem.Text = "Paste";

			// Paste requires a cut component to exist and the selected host to accept it.
			if (SelectedComponentHost != null && SelectedComponentHost.CanPaste(FormHost.CutComponent) && FormHost.CutComponent != null)
				pasteMenuItem.Enabled = true;
			else
				pasteMenuItem.Enabled = false;

			contextMenuStrip.Items.Add(deleteMenuItem);
			if (SelectedComponentHost != null && SelectedComponentHost.CanDelete)
				deleteMenuItem.Enabled = true;
			else
				deleteMenuItem.Enabled = false;

			// At this point the last item is deleteMenuItem, so the separator and Refresh entries
			// are appended.
			if (!(contextMenuStrip.Items[contextMenuStrip.Items.Count - 1] is ToolStripSeparator))
			{
				contextMenuStrip.Items.Add(toolStripSeparator4);
				contextMenuStrip.Items.Add(refreshMenuItem);
			}
		}

		private void tofrontMenuItem_Click(object sender, EventArgs e)
		{
			FormHost.BringToFront(SelectedComponentHost);
		}

		private void tobackMenuItem_Click(object sender, EventArgs e)
		{
			FormHost.SendToBack(SelectedComponentHost);
		}

		private void selectMenuItem_Click(object sender, EventArgs e)
		{
			Component ctrl = (Component) ((ToolStripMenuItem) sender).Tag;
			SelectComponent(ctrl);
		}

		private void selectsubitemMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem) (((ToolStripMenuItem) sender).Tag);
			SelectMenuItem(item);
			// The context menu is closed explicitly once the sub-item click has been handled.
			contextMenuStrip.Close();
		}

		private void copyMenuItem_Click(object sender, EventArgs e)
		{
			FormHost.CopyProperties(SelectedComponentHost);
		}

		private void applyMenuItem_Click(object sender, EventArgs e)
		{
			FormHost.ApplyProperties(SelectedComponentHost);
		}

		private void addMenuItem_Click(object sender, EventArgs e)
		{
			Type type = (Type) ((ToolStripMenuItem) sender).Tag;
			Control ctrlParent = (Control) SelectedComponentHost.Component;
			Point point = new Point(0, 0);
			// A new component of the chosen type is placed at the host's origin with a default
			// size of 50x50.
			FormHost.AddComponent(SelectedComponentHost, type, point, new Size(50, 50));
		}

		private void cutMenuItem_Click(object sender, EventArgs e)
		{
			FormHost.Cut(SelectedComponentHost);
		}

		private void pasteMenuItem_Click(object sender, EventArgs e)
		{
			ComponentHost host = SelectedComponentHost;
			// Refuses the paste when the cut component is not in this host but another component
			// with the same name already exists.
			if (!FormHost.ContainsComponentHost(FormHost.CutComponent) && FormHost.GetComponentHost(FormHost.CutComponent.Name) != null)
			{
				MessageBox.Show("Component '" + FormHost.CutComponent.Name + "' is already exist on '" + host.Name + "'");
				return;
			}
            
			FormHost.PasteTo(host);
		}

		private void deleteMenuItem_Click(object sender, EventArgs e)
		{
			FormHost.Delete(SelectedComponentHost);
		}

		private void refreshMenuItem_Click(object sender, System.EventArgs e)
		{
			FormHost.Refresh();
		}
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();

					// Removing a new delegate detaches the handler added in the constructor
					// because delegates compare equal by target and method. These removals run
					// only when components is non-null.
					FormHost.ComponentDeleted -= new ComponentHostEventHandler(_formHost_ComponentDeleted);
					Form.DrawOSD -= new DrawOSDEventHandler(_form_DrawOSD);
					Form.DockResize -= new EventHandler(Form_DockResize);
					MoveControl.Resize -= new EventHandler(moveControl_Resize);
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tofrontMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tobackMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.selectitemMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.applyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.addMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tofrontMenuItem,
            this.tobackMenuItem,
            this.toolStripSeparator1,
            this.selectitemMenuItem,
            this.toolStripSeparator2,
            this.copyMenuItem,
            this.applyMenuItem,
            this.toolStripSeparator3,
            this.addMenuItem,
            this.cutMenuItem,
            this.pasteMenuItem,
            this.deleteMenuItem,
            this.toolStripSeparator4,
            this.refreshMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(169, 248);
			this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
			// 
			// tofrontMenuItem
			// 
			this.tofrontMenuItem.Image = global::DaldeRix.SkinEditor.Design.Properties.Resources.BringToFront;
			this.tofrontMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.tofrontMenuItem.Name = "tofrontMenuItem";
			this.tofrontMenuItem.Size = new System.Drawing.Size(168, 22);
			this.tofrontMenuItem.Text = "Bring to Front";
			this.tofrontMenuItem.Click += new System.EventHandler(this.tofrontMenuItem_Click);
			// 
			// tobackMenuItem
			// 
			this.tobackMenuItem.Image = global::DaldeRix.SkinEditor.Design.Properties.Resources.SendToFront;
			this.tobackMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.tobackMenuItem.Name = "tobackMenuItem";
			this.tobackMenuItem.Size = new System.Drawing.Size(168, 22);
			this.tobackMenuItem.Text = "Send to Back";
			this.tobackMenuItem.Click += new System.EventHandler(this.tobackMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(165, 6);
			// 
			// selectitemMenuItem
			// 
			this.selectitemMenuItem.Name = "selectitemMenuItem";
			this.selectitemMenuItem.Size = new System.Drawing.Size(168, 22);
			this.selectitemMenuItem.Text = "Select Menu Item";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(165, 6);
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Name = "copyMenuItem";
			this.copyMenuItem.Size = new System.Drawing.Size(168, 22);
			this.copyMenuItem.Text = "Copy Properties";
			this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
			// 
			// applyMenuItem
			// 
			this.applyMenuItem.Name = "applyMenuItem";
			this.applyMenuItem.Size = new System.Drawing.Size(168, 22);
			this.applyMenuItem.Text = "Apply Properties";
			this.applyMenuItem.Click += new System.EventHandler(this.applyMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(165, 6);
			// 
			// addMenuItem
			// 
			this.addMenuItem.Name = "addMenuItem";
			this.addMenuItem.Size = new System.Drawing.Size(168, 22);
			this.addMenuItem.Text = "Add Component";
			// 
			// cutMenuItem
			// 
			this.cutMenuItem.Image = global::DaldeRix.SkinEditor.Design.Properties.Resources.Cut;
			this.cutMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.cutMenuItem.Name = "cutMenuItem";
			this.cutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.cutMenuItem.Size = new System.Drawing.Size(168, 22);
			this.cutMenuItem.Text = "Cut";
			this.cutMenuItem.Click += new System.EventHandler(this.cutMenuItem_Click);
			// 
			// pasteMenuItem
			// 
			this.pasteMenuItem.Image = global::DaldeRix.SkinEditor.Design.Properties.Resources.Paste;
			this.pasteMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pasteMenuItem.Name = "pasteMenuItem";
			this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteMenuItem.Size = new System.Drawing.Size(168, 22);
			this.pasteMenuItem.Text = "Paste";
			this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
			// 
			// deleteMenuItem
			// 
			this.deleteMenuItem.Image = global::DaldeRix.SkinEditor.Design.Properties.Resources.Delete;
			this.deleteMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.deleteMenuItem.Name = "deleteMenuItem";
			this.deleteMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
			this.deleteMenuItem.Size = new System.Drawing.Size(168, 22);
			this.deleteMenuItem.Text = "Delete";
			this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(165, 6);
			// 
			// refreshMenuItem
			// 
			this.refreshMenuItem.Name = "refreshMenuItem";
			this.refreshMenuItem.Size = new System.Drawing.Size(168, 22);
			this.refreshMenuItem.Text = "Refresh";
			this.refreshMenuItem.Click += new System.EventHandler(this.refreshMenuItem_Click);
			// 
			// FormControl
			// 
			this.ContextMenuStrip = this.contextMenuStrip;
			this.Size = new System.Drawing.Size(230, 170);
			this.contextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
