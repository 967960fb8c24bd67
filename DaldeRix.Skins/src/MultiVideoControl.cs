/*
 * Lays out video item controls, one per video panel found on the other pages of the tab control
 * that hosts this control's own tab page. Items are arranged either as an equal grid (Table) or as
 * one large selected item plus a scrollable strip of the rest (OneMain). ReinitializeItems builds
 * the items from the sibling pages. ReinitializeRectangles positions them, and it runs again
 * whenever size, mode, selection or strip settings change. Handlers on the parent's ParentChanged
 * and the tab control's SelectedFirst rebuild or free the items as the hosting tab changes.
 * Skinning goes through SetSkinObject, which raises a cancelable Skining event before applying
 * properties and Skined after.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.StyleModes;

namespace DaldeRix.Skins
{
	public class MultiVideoControl : UserControl, ISkinComponent, ISkinObject, ISkinPaintControl
	{
		public MultiVideoControl()
		{
			this._items = new MultiVideoItemControl.MultiVideoItemControlCollection(this);
			this._mode = MultiVideoControlMode.Table;
			this._selectedPanel = null;
			this._scrollPanelSize = 20;
			this._style = new MultiVideoStyleSettings(this);
			// The default item size is a 100x75 picture plus the style's PanelAddX and PanelAddY
			// extras, so the style must exist before this line.
			this._itemSize = new System.Drawing.Size(100 + this._style.PanelAddX, 75 + this._style.PanelAddY);
			this.InitializeComponent();
		}

		public Size ItemSize
		{
			get
			{
				return this._itemSize;
			}
			set
			{
				// A change re-runs layout here only in Table mode, and it repaints in every mode.
				if (this._itemSize != value)
				{
					this._itemSize = value;
					if (this.Mode == MultiVideoControlMode.Table)
					{
						this.ReinitializeRectangles();
					}
					this.Invalidate();
				}
			}
		}

		[SkinProperty(SkinPropertyType.BrowsebleOnly)]
		public MultiVideoControlMode Mode
		{
			get
			{
				return this._mode;
			}
			set
			{
				if (this._mode != value)
				{
					this._mode = value;
					this.ReinitializeRectangles();
					this.Invalidate();
				}
			}
		}

		[Browsable(true)]
		[Description("For 'Mode = OneMain' only.")]
		public int ScrollPanelSize
		{
			get
			{
				return this._scrollPanelSize;
			}
			set
			{
				if (this._scrollPanelSize != value)
				{
					this._scrollPanelSize = value;
					this.ReinitializeRectangles();
					this.Invalidate();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Panel SelectedPanel
		{
			get
			{
				return this._selectedPanel;
			}
			set
			{
				if (this._selectedPanel != value)
				{
					this._selectedPanel = value;
					// Selection changes the layout only in OneMain, where the selected item fills
					// the main rectangle; in Table mode it just repaints.
					if (this.Mode == MultiVideoControlMode.OneMain)
					{
						this.ReinitializeRectangles();
					}
					this.Invalidate();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedPanelIndex
		{
			get
			{
				// The collection is indexed by panel here. A null item, meaning no item holds the
				// current panel, gives -1.
				MultiVideoItemControl multiVideoItemControl = this._items[this._selectedPanel];
				if (multiVideoItemControl == null)
				{
					return -1;
				}
				return multiVideoItemControl.Index;
			}
			set
			{
				// Negative values clear the selection, and values at or above Count are ignored.
				if (value < 0)
				{
					this.SelectedPanel = null;
					return;
				}
				if (value < this._items.Count)
				{
					this.SelectedPanel = this._items[value].Panel;
					return;
				}
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MultiVideoStyleSettings Style
		{
			get
			{
				return this._style;
			}
		}

		protected bool IsTabSelected
		{
			get
			{
				// True only when this control's own tab page is the tab currently selected in its
				// tab control.
				return this.TabControl != null && this.TabControl.SelectedTab == this.TabPage;
			}
		}

		protected SkinTabControl TabControl
		{
			get
			{
				// The tab control is the grandparent, reached through the parent tab page; either
				// link being absent gives null.
				SkinTabPage tabPage = this.TabPage;
				if (tabPage != null)
				{
					return tabPage.Parent as SkinTabControl;
				}
				return null;
			}
		}

		protected SkinTabPage TabPage
		{
			get
			{
				return base.Parent as SkinTabPage;
			}
		}

		public Component[] GetSkinComponents()
		{
			return new Component[0];
		}

		public virtual SkinObject GetSkinObject()
		{
			return new SkinControlObject(this.Name, base.GetType(), this, false);
		}

		public void SetSkinObject(SkinObject skinObject)
		{
			// A Skining handler can set Cancel, in which case no properties are applied and Skined
			// is not raised.
			SkiningEventArgs skiningEventArgs = new SkiningEventArgs();
			this.OnSkining(skiningEventArgs);
			if (skiningEventArgs.Cancel)
			{
				return;
			}
			// The cast requires the skin object to be a SkinControlObject, and its Items are
			// applied to this control's properties.
			SkinObject.SetSkinProperties(base.GetType(), this, ((SkinControlObject)skinObject).Items);
			this.OnSkined();
		}

		public event SkinedHandler Skined;

		protected virtual void OnSkined()
		{
			if (this.Skined != null)
			{
				this.Skined(this, new EventArgs());
			}
		}

		public event SkiningHandler Skining;

		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (this.Skining != null)
			{
				this.Skining(this, e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
		}

		protected override void OnParentChanged(EventArgs e)
		{
			// _needFreeItems is false only inside ChangeParentWithoutFreeItems, so the items
			// survive that move.
			if (this._needFreeItems)
			{
				this.FreeItems();
			}
			// Handlers on the previous tab control and parent are removed before new ones are
			// added, so repeated reparenting never leaves duplicate or stale subscriptions.
			if (this._oldTabControl != null)
			{
				this._oldTabControl.SelectedFirst -= this.OldTabControl_SelectedFirst;
			}
			if (this._oldParent != null)
			{
				this._oldParent.ParentChanged -= this._oldParent_ParentChanged;
			}
			this._oldTabControl = this.TabControl;
			this._oldParent = this.Parent;
			if (this._oldTabControl != null)
			{
				this._oldTabControl.SelectedFirst += this.OldTabControl_SelectedFirst;
			}
			if (this._oldParent != null)
			{
				// The parent's own ParentChanged is watched because the tab control is found
				// through the parent, so moving the tab page changes it without changing this
				// control's parent.
				this._oldParent.ParentChanged += this._oldParent_ParentChanged;
			}
			SkinForm skinForm = this.FindForm() as SkinForm;
			// Items are built only when this control's tab is the selected one, or in a
			// design-mode SkinForm whose tab control has no selected tab yet.
			if (this.Parent != null && this.TabControl != null && (this.TabControl.SelectedTab == this.TabPage || (skinForm != null && skinForm.IsDesign && this.TabControl.SelectedTab == null)))
			{
				this.ReinitializeItems();
			}
			this.ReinitializeSelectedTabPanel();
			base.OnParentChanged(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Layout is recomputed before the base handler so the items match the new size.
			this.ReinitializeRectangles();
			base.OnResize(e);
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
		}

		protected override void WndProc(ref Message m)
		{
			// This message is handed to DrawEngine.WmPrint, which is given DefWndProc as its
			// fallback, and it skips the base WndProc.
			if (m.Msg == 791)
			{
				DrawEngine.WmPrint(this, ref m, new WndProcHandler(this.DefWndProc));
				return;
			}
			base.WndProc(ref m);
		}

		private void FreeItems()
		{
			this._items.Clear();
		}

		/// <summary>
		/// Returns count-1 strip slots in coordinates local to panelRect, since strip items are
		/// parented to the strip panel. With fewer than two items the selected one gets the whole
		/// area and there is no strip.
		/// </summary>
		private static Rectangle[] GetRectanglesOneMain(Size size, Size itemSize, int scrollPanelSize, int count, int addX, int addY, double ratio, out Rectangle selectedRectangle, out Rectangle panelRect)
		{
			if (count < 2)
			{
				selectedRectangle = new Rectangle(0, 0, size.Width, size.Height);
				panelRect = Rectangle.Empty;
				return new Rectangle[0];
			}
			// These are the sizes left for the main picture if the strip sits to the right
			// (mainWidth) or along the bottom (mainHeight). Both are fitted to the aspect ratio, and
			// the layout that gives the larger picture is used.
			int mainWidth = size.Width - itemSize.Width - scrollPanelSize;
			int mainHeight = size.Height - itemSize.Height - scrollPanelSize;
			Size rightStripPicture = MultiVideoItemControl.CalculatePanelSize(mainWidth, size.Height, addX, addY, ratio);
			Size bottomStripPicture = MultiVideoItemControl.CalculatePanelSize(size.Width, mainHeight, addX, addY, ratio);
			List<Rectangle> list = new List<Rectangle>(count - 1);
			// On a tie, or when the right layout is wider, the strip goes on the right.
			if (rightStripPicture.Width < bottomStripPicture.Width)
			{
				selectedRectangle = new Rectangle(0, 0, size.Width, mainHeight);
				// The bottom strip is one item high plus ScrollPanelSize, which leaves room below
				// the items for a horizontal scrollbar; the right strip does the same with width.
				panelRect = new Rectangle(0, mainHeight, size.Width, itemSize.Height + scrollPanelSize);
				int width = itemSize.Width;
				int x = 0;
				for (int i = 0; i < count - 1; i++)
				{
					list.Add(new Rectangle(x, 0, width, itemSize.Height));
					x += width;
				}
			}
			else
			{
				selectedRectangle = new Rectangle(0, 0, mainWidth, size.Height);
				panelRect = new Rectangle(mainWidth, 0, itemSize.Width + scrollPanelSize, size.Height);
				int height = itemSize.Height;
				int y = 0;
				for (int j = 0; j < count - 1; j++)
				{
					list.Add(new Rectangle(0, y, itemSize.Width, height));
					y += height;
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Tries every column count from 1 to count and keeps the one whose fitted picture is
		/// widest. For count 0 the loop never runs, rows stays 0, and an empty array results.
		/// </summary>
		private static Rectangle[] GetRectanglesTable(Size size, int count, int addX, int addY, double ratio)
		{
			Size bestItemSize = Size.Empty;
			int cols = 0;
			int rows = 0;
			for (int i = 1; i <= count; i++)
			{
				// Example for count 5: 1 column needs 5 rows, 2 need 3, 3 and 4 need 2, and 5 need
				// 1.
				int rowsNeeded = (int)Math.Ceiling(count / (double)i);
				Size itemSizeForTable = MultiVideoControl.GetItemSizeForTable(size, i, rowsNeeded, addX, addY, ratio);
				// Since i only grows, i < cols never holds after the first pick. A candidate
				// therefore must also differ in row count, so among column counts with equal rows
				// the smallest wins; with 5 items, 4 columns cannot replace 3.
				if (bestItemSize.Width < itemSizeForTable.Width && (rowsNeeded != rows || i < cols))
				{
					bestItemSize = itemSizeForTable;
					cols = i;
					rows = rowsNeeded;
				}
			}
			List<Rectangle> list = new List<Rectangle>(count);
			int y = 0;
			for (int j = 0; j < rows; j++)
			{
				// Dividing the remaining height by the remaining rows spreads the rounding. For a
				// height of 278 and 3 rows, this gives 92, then 186/2 = 93, then 93, which totals
				// exactly 278. Columns are sized the same way.
				int rowHeight = (size.Height - y) / (rows - j);
				int x = 0;
				for (int k = 0; k < cols; k++)
				{
					int cellWidth = (size.Width - x) / (cols - k);
					list.Add(new Rectangle(x, y, cellWidth, rowHeight));
					x += cellWidth;
				}
				y += rowHeight;
			}
			// The grid has rows*cols cells, which can be more than count; the extra cells stay
			// empty.
			return list.ToArray();
		}

		private static Size GetItemSizeForTable(Size size, int cols, int rows, int addX, int addY, double ratio)
		{
			// The cell size comes from integer division of the area, and CalculatePanelSize then
			// fits it to the style's extras and ratio.
			return MultiVideoItemControl.CalculatePanelSize(size.Width / cols, size.Height / rows, addX, addY, ratio);
		}

		private void ReinitializeItems()
		{
			this.ReinitializePanels();
			if (this._panels.Count <= 0)
			{
				this._items.Clear();
				return;
			}
			List<Pair<Panel, Control>> list = new List<Pair<Panel, Control>>(this._panels.Count);
			foreach (TabPage tabPage in this._panels.Keys)
			{
				list.Add(new Pair<Panel, Control>(this._panels[tabPage], tabPage));
			}
			// Each pair joins a video panel with the tab page it came from, and Update brings the
			// item collection in line with them.
			this._items.Update(list.ToArray());
		}

		private void ReinitializeSelectedTabPanel()
		{
			// Runs only while another tab is selected. It records that tab's panel as the
			// selection without re-running layout or repainting.
			if (this.IsTabSelected || this.TabControl == null || this.TabControl.SelectedTab == null)
			{
				return;
			}
			Panel panel = null;
			if (this.TabControl.SelectedTab.Controls.Count > 0)
			{
				// The selected tab's first control is preferred if it is a Panel; otherwise the
				// cached panel for that tab is used.
				panel = (this.TabControl.SelectedTab.Controls[0] as Panel);
			}
			if (panel == null)
			{
				this._panels.TryGetValue(this.TabControl.SelectedTab, out panel);
			}
			if (panel == null)
			{
				return;
			}
			this._selectedPanel = panel;
		}

		private bool IsTargetPanel(TabPage tabPage, out Panel targetPanel)
		{
			targetPanel = (tabPage as ITargetPanel)?.TargetPanel as Panel;

			return targetPanel != null;
		}

		/// <summary>
		/// Rebuilds the page-to-panel map from every tab page except this control's own. Cached
		/// entries are reused; new pages are checked through ITargetPanel first, then their first
		/// control.
		/// </summary>
		private void ReinitializePanels()
		{
			Dictionary<TabPage, Panel> dictionary = new Dictionary<TabPage, Panel>();
			if (this.TabControl != null)
			{
				foreach (TabPage tabPage in this.TabControl.TabPages)
				{
					if (this.TabPage != tabPage)
					{
						Panel panel = null;
						if (!this._panels.TryGetValue(tabPage, out panel))
						{
							Panel targetPanel;
							if (IsTargetPanel(tabPage, out targetPanel))
							{
								panel = targetPanel;
							}
							if (panel == null && tabPage.Controls.Count > 0)
							{
								panel = (tabPage.Controls[0] as Panel);
							}
							// A newly found panel is accepted only if its Name equals
							// VideoPanelName; cached entries skip this check.
							if (panel != null && panel.Name != MultiVideoControl.VideoPanelName)
							{
								panel = null;
							}
						}
						if (panel != null)
						{
							dictionary.Add(tabPage, panel);
						}
					}
				}
			}
			this._panels = dictionary;
			// In design mode with no video pages, five placeholder pages are made, and the first
			// is selected so the layout has something to show.
			if (this._panels.Count == 0)
			{
				SkinForm skinForm = this.FindForm() as SkinForm;
				if (skinForm != null && skinForm.IsDesign)
				{
					for (int i = 1; i <= 5; i++)
					{
						TabPage tabPage2;
						Panel panel2;
						this.SkinCreatePanel("Page #" + i.ToString(), out tabPage2, out panel2);
						this._panels.Add(tabPage2, panel2);
						if (i == 1)
						{
							this._selectedPanel = panel2;
						}
					}
				}
			}
		}

		private void ReinitializeRectanglesOneMain()
		{
			Rectangle selectedRectangle;
			Rectangle panelRect;
			// The item count includes the selected item, so the strip receives count-1 slots.
			Rectangle[] rectanglesOneMain = MultiVideoControl.GetRectanglesOneMain(base.Size, this.ItemSize, this.ScrollPanelSize, this._items.Count, this.Style.PanelAddX, this.Style.PanelAddY, this.Style.PanelRetio, out selectedRectangle, out panelRect);
			if (this._oneMainPanel == null)
			{
				this._oneMainPanel = new SkinPanel();
				this._oneMainPanel.BackColor = Color.Transparent;
			}
			else if ((panelRect.Top != 0 && this._oneMainPanel.Top == 0) || (panelRect.Left != 0 && this._oneMainPanel.Left == 0))
			{
				this._oneMainPanel.AutoScroll = false;
			}
			this._oneMainPanel.AutoScroll = true;
			this._oneMainPanel.Bounds = panelRect;
			this._oneMainPanel.Parent = this;
			// A strip at the top is the right-hand strip and stays anchored to the right edge;
			// otherwise it is the bottom strip and is anchored to the bottom.
			if (panelRect.Top == 0)
			{
				this._oneMainPanel.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
			}
			else
			{
				this._oneMainPanel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			}
			int slot = 0;
			foreach (MultiVideoItemControl multiVideoItemControl in this._items)
			{
				bool selected = multiVideoItemControl.Selected;
				// The selected item takes the main rectangle, and only unselected items use strip
				// slots. For that reason slot does not advance for the selected item. Items beyond
				// the available slots are hidden.
				if (slot < rectanglesOneMain.Length || selected)
				{
					// Each item is hidden while its bounds and parent change, then shown again.
					multiVideoItemControl.Visible = false;
					if (selected)
					{
						multiVideoItemControl.Bounds = selectedRectangle;
						multiVideoItemControl.Parent = this;
					}
					else
					{
						multiVideoItemControl.Bounds = rectanglesOneMain[slot];
						multiVideoItemControl.Parent = this._oneMainPanel;
					}
					multiVideoItemControl.Visible = true;
				}
				else
				{
					multiVideoItemControl.Visible = false;
				}
				if (!selected)
				{
					slot++;
				}
			}
		}

		private void ReinitializeRectanglesTable()
		{
			// Table mode has no strip, so the strip panel is detached and every item is parented
			// directly to this control.
			if (this._oneMainPanel != null)
			{
				this._oneMainPanel.Parent = null;
			}
			Rectangle[] rectanglesTable = MultiVideoControl.GetRectanglesTable(base.Size, this._items.Count, this.Style.PanelAddX, this.Style.PanelAddY, this.Style.PanelRetio);
			int slot = 0;
			foreach (MultiVideoItemControl multiVideoItemControl in this._items)
			{
				multiVideoItemControl.Parent = this;
				if (slot < rectanglesTable.Length)
				{
					multiVideoItemControl.Bounds = rectanglesTable[slot];
					multiVideoItemControl.Visible = true;
				}
				else
				{
					multiVideoItemControl.Visible = false;
				}
				slot++;
			}
		}

		/// <summary>
		/// Makes a placeholder tab page that holds one dark, fill-docked panel. The panel is
		/// unnamed, so the VideoPanelName check does not apply because it is added to the map
		/// directly.
		/// </summary>
		private void SkinCreatePanel(string name, out TabPage tabTage, out Panel panel)
		{
			panel = new Panel();
			panel.Dock = DockStyle.Fill;
			panel.BackColor = Color.FromArgb(16, 16, 16);
			tabTage = new TabPage(name);
			tabTage.Controls.Add(panel);
		}

		/// <summary>
		/// The flag is cleared only for the duration of the Parent assignment, so OnParentChanged
		/// keeps the items; it is then restored for later moves.
		/// </summary>
		internal void ChangeParentWithoutFreeItems(Control parent)
		{
			this._needFreeItems = false;
			base.Parent = parent;
			this._needFreeItems = true;
		}

		/// <summary>
		/// A linear search of the items, giving -1 for null or for a panel no item holds.
		/// </summary>
		public int GetPanelIndex(Panel panel)
		{
			if (panel == null)
			{
				return -1;
			}
			foreach (MultiVideoItemControl multiVideoItemControl in this._items)
			{
				if (multiVideoItemControl.Panel == panel)
				{
					return multiVideoItemControl.Index;
				}
			}
			return -1;
		}

		public void RefreshItems()
		{
			// Nothing happens unless this control's own tab is selected, since items exist only
			// then.
			if (this.IsTabSelected)
			{
				this.ReinitializeItems();
				this.ReinitializeRectangles();
				this.Invalidate();
			}
		}

		internal void ReinitializeRectangles()
		{
			MultiVideoControlMode mode = this.Mode;
			if (mode == MultiVideoControlMode.OneMain)
			{
				this.ReinitializeRectanglesOneMain();
				return;
			}
			if (mode != MultiVideoControlMode.Table)
			{
				// Any mode other than OneMain and Table throws rather than leaving the items
				// unpositioned.
				throw new ApplicationException("Mode '" + this.Mode.ToString() + "' is unknown");
			}
			this.ReinitializeRectanglesTable();
		}

		/// <summary>
		/// Raised when the parent tab page is moved. The items are freed, the SelectedFirst handler
		/// is moved to the new tab control, and the selection is re-read.
		/// </summary>
		private void _oldParent_ParentChanged(object sender, EventArgs e)
		{
			this.FreeItems();
			if (this._oldTabControl != null)
			{
				this._oldTabControl.SelectedFirst -= this.OldTabControl_SelectedFirst;
			}
			this._oldTabControl = this.TabControl;
			if (this._oldTabControl != null)
			{
				this._oldTabControl.SelectedFirst += this.OldTabControl_SelectedFirst;
			}
			this.ReinitializeSelectedTabPanel();
		}

		/// <summary>
		/// Builds and lays out the items when this control's tab is the selected one, and frees
		/// them otherwise, so items exist only while visible.
		/// </summary>
		private void OldTabControl_SelectedFirst(object sender, EventArgs e)
		{
			if (this.TabControl.SelectedTab == this.TabPage)
			{
				this.ReinitializeItems();
				this.ReinitializeRectangles();
			}
			else
			{
				this.FreeItems();
			}
			this.ReinitializeSelectedTabPanel();
		}

		/// <summary>
		/// Paints through OnPaint and then lets SkinPanel's helper finish painting this control.
		/// </summary>
		public virtual void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			this.OnPaint(e);
			SkinPanel.MyPaintHelper2(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.BackColor = Color.White;
			this.DoubleBuffered = true;
			this.Name = "MultiVideoControl";
			this.Size = new Size(362, 278);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The name a sibling page's panel must carry to be picked up as a video panel.
		/// </summary>
		public static string VideoPanelName = "VideoPanel";

		private IContainer components;

		private MultiVideoItemControl.MultiVideoItemControlCollection _items;

		private Size _itemSize;

		private MultiVideoControlMode _mode;

		/// <summary>
		/// True except during ChangeParentWithoutFreeItems.
		/// </summary>
		private bool _needFreeItems = true;

		/// <summary>
		/// The parent whose ParentChanged event is currently hooked, kept so the handler can be
		/// removed later.
		/// </summary>
		private Control _oldParent = null;

		/// <summary>
		/// The tab control whose SelectedFirst event is currently hooked.
		/// </summary>
		private SkinTabControl _oldTabControl = null;

		/// <summary>
		/// The scrollable strip used in OneMain mode. It is created lazily and detached in Table
		/// mode.
		/// </summary>
		private Panel _oneMainPanel;

		/// <summary>
		/// Maps each sibling tab page to its video panel, and doubles as the cache that
		/// ReinitializePanels reuses.
		/// </summary>
		private Dictionary<TabPage, Panel> _panels = new Dictionary<TabPage, Panel>();

		private int _scrollPanelSize;

		private Panel _selectedPanel = null;

		private MultiVideoStyleSettings _style;

	}
}
