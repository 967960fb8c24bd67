/*
 * Shows one level of a menu tree at a time: the siblings of the selected node, or the top-level
 * nodes when the selection has no parent. GotoUp, GotoDown, GotoDigit, GotoSelected and GotoReturn
 * move the selection and raise node events. Each selection change scrolls the view through
 * FirstNodeIndex so the selected node stays inside the padded client area. Padding, resize and
 * selection changes only mark the vertical scrollbar as stale, and the next OnPaint rebuilds it
 * from node heights. Node heights come from the style for the current Mode and the node's selected
 * or disabled state, so selecting a node can change the layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.Menu;
using DaldeRix.Skins.StyleModes;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Menü görünümünü temsil eden bir denetimi herhangi biçimde
    /// barındırır.
    /// </summary>
    public class MenuView : SkinScrollableControl, IInitializeForEditor
    {
        #region Field

        /// <summary>
        /// Index, within SelectedCollection, of the node drawn at the top of the content area;
        /// OnSelectedNodeChanged moves it to scroll and keeps it inside the collection's range.
        /// </summary>
        private int _firstNodeIndex;
        /// <summary>
        /// Stays null until the SelectedNode getter fills it with the first top-level node.
        /// </summary>
        private MenuNode _selectedNode;
        /// <summary>
        /// Dirty flag that ResetVerticalScrollBarValue sets and OnPaint clears after recomputing
        /// the scrollbar.
        /// </summary>
        private bool _needToCalucateVerticalScrollBarValue;
        private string _returnText;
        /// <summary>
        /// Hidden parent node, created with this view, whose collection holds the top-level menu
        /// nodes.
        /// </summary>
        private MenuNode _root;
        private MenuViewStyleSettings _style;
        /// <summary>
        /// Null means no editor override, so Mode is derived from the selection.
        /// </summary>
        private MenuViewMode? _modeForEditor;
        private IContainer components;

        #endregion Field

        #region Constructors

        /// <summary>
        /// Yeni bir örnek oluşturur.
        /// </summary>
        public MenuView()
        {
            _needToCalucateVerticalScrollBarValue = true;
            FirstNodeIndex = 0;
            _returnText = "Return";
            // The root is bound to this view, and Nodes, Root and GetNodeRectangle all reach nodes
            // through it.
            _root = new MenuNode(this);
            _selectedNode = null;
            _style = new MenuViewStyleSettings(this);
            _modeForEditor = null;
            
            InitializeComponent();
            
            // Set after InitializeComponent so the designer-generated scrollbar settings cannot
            // overwrite it.
            ScrollBarStyleSettings.ShowHorizontalPadding = false;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Denetimin şeffaf olmasını ister.
        /// </summary>
        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor
        {
            // Overridden only to declare Transparent as the default value, matching what
            // InitializeComponent sets, so the designer does not persist it.
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Menü görünüm modunu belirtir.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MenuViewMode Mode
        {
            get
            {
                // The editor override is used only while the hosting SkinForm reports design mode;
                // at run time it is ignored.
                if (_modeForEditor != null)
                {
                    SkinForm skForm = FindForm() as SkinForm;
                    if (skForm != null && skForm.IsDesign)
                    {
                        return (MenuViewMode)_modeForEditor.Value;
                    }
                }
                // A selection with no Parent is treated as top level, which selects the main-menu
                // style. Outside the editor override, this getter never returns Small.
                if (SelectedNode.Parent == null)
                {
                    return MenuViewMode.Main;
                }
                else
                {
                    return MenuViewMode.SubMenu;
                }
            }
        }

        /// <summary>
        /// Menü düğümlerini temsil eden koleksiyonu alır.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [SkinProperty(true)]
        public virtual MenuNodeCollection Nodes
        {
            get { return Root.Nodes; }
        }

        /// <summary>
        /// Görünüm biçimini belirten nesneyi alır yada ayarlar.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual MenuViewStyleSettings Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Seçimdeki düğümü alır yada ayarlar.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MenuNode SelectedNode
        {
            get
            {
                // The first read selects the first top-level node. An empty menu gives null until
                // nodes are added.
                if (_selectedNode == null && Nodes.Count > 0)
                {
                    _selectedNode = Nodes[0];
                }
                return _selectedNode;
            }
            set
            {
                // Reassigning the same node raises no event and causes no repaint.
                if (_selectedNode != value)
                {
                    _selectedNode = value;
                    OnSelectedNodeChanged(EventArgs.Empty);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Geri dönüş düğümünün metnini alır yada ayarlar.
        /// </summary>
        [DefaultValue("Return")]
        [SkinProperty(false)]
        public virtual string ReturnText
        {
            get
            {
                return _returnText;
            }
            set
            {
                // Repaints only on a real change.
                if (_returnText != value)
                {
                    _returnText = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Görünüm düğümlerini kapsayan gizli ebeveyn düğümü alır.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected internal virtual MenuNode Root
        {
            get
            {
                return _root;
            }
        }

        /// <summary>
        /// Görünüm dikey alanının alt sınır değerini alır.
        /// </summary>
        private int BottomLine
        {
            // Client Y coordinate where the padded content area ends; for example, height 200 with
            // bottom padding 10 gives 190.
            get { return ClientSize.Height - Padding.Bottom; }
        }

        /// <summary>
        /// Görünümde en üstte görünecek düğümün indis numarasını 
        /// belirtir.
        /// </summary>
        internal virtual int FirstNodeIndex
        {
            get { return _firstNodeIndex; }
            set { _firstNodeIndex = value; }
        }

        /// <summary>
        /// Görünüm düğümlerinin genişlik değerini alır.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private int NodeWidth
        {
            get {
                // For example, width 300 with 5 pixels of padding on each side and a visible
                // 10-pixel scrollbar gives 280.
                int width = ClientSize.Width - Padding.Left - Padding.Right;
                if (IsVerticalScrollBarVisible)
                {
                    width -= ScrollBarStyleSettings.Width;
                }
                return width;
            }
        }

        /// <summary>
        /// Seçimdeki düğümün içinde bulunduğu düğüm kolleksiyonunu alır.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        MenuNodeCollection SelectedCollection
        {
            get
            {
                // Null and top-level selections both map to the root collection, which is the
                // level the view currently draws.
                if (SelectedNode == null || SelectedNode.Parent == null)
                {
                    return Nodes;
                }
                else
                {
                    return SelectedNode.Parent.Nodes;
                }
            }
        }

        /// <summary>
        /// Görünüm dikey alanının değerini alır.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private int VisibleHeight
        {
            get { return ClientSize.Height - Padding.Top - Padding.Bottom; }
        }

        /// <summary>
        /// Editor için menü görünüm modunu alır yada ayarlar.
        /// </summary>
        [Browsable(false)]
        [DisplayName("Mode")]
        [SkinProperty(SkinPropertyType.BrowsebleOnly)]
        public virtual MenuViewMode ModeForEditor
        {
            get
            {
                // Reads as Main when no override has been set.
                if (_modeForEditor == null)
                {
                    return MenuViewMode.Main;
                }
                return (MenuViewMode)_modeForEditor.Value;
            }
            set
            {
                _modeForEditor = value;
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// SelectedNode özelliği değiştıği zaman olusan olayı belirtir.
        /// </summary>
        public event EventHandler SelectedNodeChanged;

        #endregion Events

        #region Methods

        /// <summary>
        /// Seçimdeki düğümü, bir aksağı taşımaya çalışır.
        /// </summary>
        public virtual void GotoDown()
        {
            if (SelectedNode != null)
            {
                // Search starts at the next sibling and wraps with the modulo, so with 4 nodes and
                // the last one selected, index 4 maps back to node 0.
                int index = SelectedNode.Index + 1;
                // Limits the search to Count + 1 probes. If every sibling is a separator or
                // disabled, the counter runs out and the selection stays unchanged.
                int stopRecursTest = SelectedCollection.Count;
                while (stopRecursTest >= 0 && !CabSelectNode(SelectedCollection[index % SelectedCollection.Count]))
                {
                    index++;
                    stopRecursTest--;
                }
                if (stopRecursTest >= 0)
                {
                    SelectedNode = SelectedCollection[index % SelectedCollection.Count];
                }
            }
        }

        /// <summary>
        /// Belirtilen düğüme gider.
        /// </summary>
        /// <param name="node">Gidilecek düğüm.</param>
        public bool GotoNode(MenuNode node)
        {
            if (node != null)
            {
                // Return nodes first move the selection up one level and then raise Click with
                // IsRealClick preset to false, so the result is whatever a handler sets.
                if (node.Type == MenuNodeType.Return)
                {
                    GotoReturn();
                    RealClickEventArgs ev = new RealClickEventArgs();
                    ev.IsRealClick = false;
                    node.RaiseClick(ev);
                    return ev.IsRealClick;
                }
                else if (node.Nodes.Count > 0)
                {
                    // A node with children opens only when enabled and when no Opening handler
                    // cancels. Its first child then becomes the selection. Either way the result
                    // is false.
                    if (!node.IsDisabled)
                    {
                        OpeningEventArgs ev = new OpeningEventArgs();
                        node.RaiseOpening(ev);
                        if (!ev.Cancel)
                        {
                            SelectedNode = node.Nodes[0];
                            node.RaiseOpened();
                        }
                    }
                    return false;
                }
                else
                {
                    // For a leaf, Click is raised before the node becomes selected, so handlers
                    // still see the previous SelectedNode.
                    RealClickEventArgs ev = new RealClickEventArgs();
                    node.RaiseClick(ev);
                    SelectedNode = node;
                    return ev.IsRealClick;
                }
            }
            return false;
        }

        /// <summary>
        /// Belirtilen numaraya sahip düğüme gider.
        /// </summary>
        /// <param name="digit">Gidilecek düğümün numarası.</param>
        public virtual bool GotoDigit(int digit)
        {
            // The digit is looked up only among the current level's siblings. A node returned as
            // null makes GotoNode return false.
            return GotoNode(SelectedCollection.GetByDigit(digit));
        }

        /// <summary>
        /// Üst düzeye gider.
        /// </summary>
        public virtual void GotoReturn()
        {
            // At top level there is no parent to move to, so the call does nothing.
            if (SelectedNode != null && SelectedNode.Parent != null)
            {
                SelectedNode = SelectedNode.Parent;
            }
        }

        /// <summary>
        /// Seçimde bulunan düğüme gider.
        /// </summary>
        public virtual bool GotoSelected()
        {
            return GotoNode(SelectedNode);
        }

        /// <summary>
        /// Seçimdeki düğümü, bir yukarı taşımaya çalışır.
        /// </summary>
        public virtual void GotoUp()
        {
            if (SelectedNode != null)
            {
                // Adding Count keeps the first probe non-negative; for example, Count 4 with node
                // 0 selected starts at 3, the last node.
                int index = SelectedNode.Index - 1 + SelectedCollection.Count;
                int stopRecurs = SelectedCollection.Count;
                // The double modulo maps indexes that go negative after repeated decrements back
                // into range, wrapping backwards through the list. It uses the same Count + 1
                // probe limit as GotoDown.
                while (stopRecurs >= 0 && !CabSelectNode(SelectedCollection[(index % SelectedCollection.Count + SelectedCollection.Count) % SelectedCollection.Count]))
                {
                    index--;
                    stopRecurs--;
                }                
                if (stopRecurs >= 0)
                {
                    SelectedNode = SelectedCollection[(index % SelectedCollection.Count + SelectedCollection.Count) % SelectedCollection.Count];
                }
            }
        }

        /// <summary>
        /// Padding özelliği değiştiği zaman oluşan olayı gerçekleştirir.
        /// </summary>
        /// <param name="e">Olay verileri.</param>
        protected override void OnPaddingChanged(EventArgs e)
        {
            // Padding changes the visible height, so the scrollbar must be rebuilt before the
            // repaint requested below.
            ResetVerticalScrollBarValue();
            base.OnPaddingChanged(e);
            Invalidate();
        }

        /// <summary>
        /// Denetim çizilmek istediği zaman oluşan olayı gerçekleştirir.
        /// </summary>
        /// <param name="pe">Olay verileri.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // Recomputed here rather than in each setter, so several changes between paints cost
            // one recalculation, done before the base class paints.
            if (_needToCalucateVerticalScrollBarValue)
            {
                CalculateVerticalScrollBarValue();
                _needToCalucateVerticalScrollBarValue = false;
            }
            base.OnPaint(pe);
        }

        /// <summary>
        /// Denetim içeriği çizilmek istediği zaman oluşan olayı gerçekleştirir.
        /// </summary>
        /// <param name="pe">Olay verileri.</param>
        protected override void OnPaintContent(PaintEventArgs pe)
        {
            base.OnPaintContent(pe);
            // Nodes are drawn after the base content, on top of it.
            MenuViewRender.DrawNodes(pe, this);
        }

        protected override void OnResize(EventArgs e)
        {
            // A new height can change whether the nodes fit, so the scrollbar is marked stale.
            ResetVerticalScrollBarValue();
            base.OnResize(e);
        }

        /// <summary>
        /// SelectedNode özelliği değiştıği zaman olusan olayı gerçekleştirir.
        /// </summary>
        /// <param name="e">Olay verileri.</param>
        protected virtual void OnSelectedNodeChanged(EventArgs e)
        {
            // The new selection can change level and node heights, so the scrollbar is always
            // marked stale.
            ResetVerticalScrollBarValue();
            // After moving to another level, the old index may be past the new collection's end,
            // so it restarts at the top.
            if (this.FirstNodeIndex < 0 || this.FirstNodeIndex >= SelectedCollection.Count)
            {
                this.FirstNodeIndex = 0;
            }
            Rectangle selectedRec = GetNodeRectangle(SelectedNode, FirstNodeIndex);
            if (selectedRec.Top < 0)
            {
                // Scrolls up until the selected node's top is on screen. After each decrement, the
                // height of the newly revealed node is added. For example, with 20-pixel nodes,
                // first 3 and selection 1, the top is -40 and two steps leave FirstNodeIndex at 1.
                for (int i = selectedRec.Top; i < 0 && FirstNodeIndex >= 0; i += GetNodeHeight(SelectedCollection[FirstNodeIndex]))
                {
                    FirstNodeIndex--;
                }
            }
            else if(VisibleHeight>0 && selectedRec.Bottom > VisibleHeight)
            {
                // Scrolls down, subtracting the height of each node that leaves the top. For
                // example, with 20-pixel nodes, first 0, selection 2 and BottomLine 55, the bottom
                // is 60, so one step makes FirstNodeIndex 1.
                for (int i = selectedRec.Bottom; i > BottomLine && FirstNodeIndex < SelectedCollection.Count; i -= GetNodeHeight(SelectedCollection[FirstNodeIndex - 1]))
                {
                    FirstNodeIndex++;
                }
            }

            // Clamped again so the scrolling loops cannot leave an index outside the collection.
            if (this.FirstNodeIndex < 0 || this.FirstNodeIndex >= SelectedCollection.Count)
            {
                this.FirstNodeIndex = 0;
            }
            
            // Subscribers run only after scrolling is settled, so they see the final
            // FirstNodeIndex.
            if (SelectedNodeChanged != null)
            {
                SelectedNodeChanged(this, e);
            }
        }

        /// <summary>
        /// The editor-only mode is never written to designer code.
        /// </summary>
        private bool ShouldSerializeModeForEditor()
        {
            return false;
        }

        /// <summary>
        /// An empty menu is not serialized.
        /// </summary>
        private bool ShouldSerializeNodes()
        {
            return Nodes.Count > 0;
        }

        /// <summary>
        /// The style object decides whether it differs from its defaults.
        /// </summary>
        private bool ShouldSerializeStyle()
        {
            return Style.ShouldSerializeThis();
        }

        /// <summary>
        /// Dikey Kaydırma Çubuğunun değerini hesaplar ve belirler.
        /// </summary>
        private void CalculateVerticalScrollBarValue()
        {
            // Only the level being shown is measured. Heights use each node's current style, so
            // the selected node can count differently from the others.
            MenuNodeCollection nodes = SelectedCollection;
            int visibleHeight = VisibleHeight;
            int height = 0;
            int minValue = 0;
            int i = 0;            
            foreach (MenuNode node in nodes)
            {
                height += GetNodeHeight(node);
                // minValue sums the nodes scrolled out above the top; for example, five 20-pixel
                // nodes with FirstNodeIndex 2 give height 100 and minValue 40.
                if (i < FirstNodeIndex)
                {
                    minValue += GetNodeHeight(node);
                }
                i++;
            }
            // When every node fits, the scrollbar is emptied rather than given a zero-length
            // range.
            if (visibleHeight >= height)
            {
                VerticalScrollBarValue = ScrollBarValue.Empty;
            }
            else
            {
                // Built from the total height, the offset of the first visible node and the
                // visible height.
                VerticalScrollBarValue = new ScrollBarValue(height, 0d, minValue, visibleHeight);
            }
        }

        /// <summary>
        /// node düğümünün seçime geçebilecek durumda olup olmadığını belirten değeri döndürür.
        /// </summary>
        /// <param name="node">Denetlenmek üzere kabul edilen düğüm.</param>
        /// <returns>node düğümü seçime uygun ise true aksi halde false döndürür.</returns>
        private bool CabSelectNode(MenuNode node)
        {
            // Separators and disabled nodes are skipped by GotoUp and GotoDown.
            return node.Type != MenuNodeType.Separator && !node.IsDisabled;
        }

        /// <summary>
        /// Belirtilen düğümün o anki stilini alır.
        /// </summary>
        /// <param name="node">Stili alınmak iistenen düğüm.</param>
        /// <returns>Düğümün stili.</returns>
        internal MenuNodeStyleSettings GetNodeCurrentStyle(MenuNode node)
        {
            MenuStyleSettings BaseStyle;
            // The style group follows Mode, so the same node can have different metrics in main,
            // small and submenu display.
            switch (Mode)
            {
                case MenuViewMode.Main:
                    BaseStyle = Style.MainMenu;
                    break;
                case MenuViewMode.Small:
                    BaseStyle = Style.SmallMenu;
                    break;
                case MenuViewMode.SubMenu:
                    BaseStyle = Style.SubMenu;
                    break;
                default:
                    BaseStyle = null;
                    break;
            }
            // Selected takes precedence over Disabled, so a selected disabled node uses the
            // selected style.
            if (node.IsSelected)
            {
                return BaseStyle.Selected;
            }
            if (node.IsDisabled)
            {
                return BaseStyle.Disabled;
            }
            return BaseStyle.Normal;
        }

        /// <summary>
        /// Düğümün yükseklik değerini alır.
        /// </summary>
        /// <param name="node">Yüksekliği okunacka düğüm.</param>
        /// <returns>Yükseklik değeri.</returns>
        private int GetNodeHeight(MenuNode node)
        {
            MenuNodeStyleSettings settings = GetNodeCurrentStyle(node);
            // Separators take SeparatorHeight from the same state style rather than Height.
            if (node.Type == MenuNodeType.Separator)
            {
                return settings.SeparatorHeight;
            }
            else
            {
                return settings.Height;
            }
        }

        /// <summary>
        /// Düğümün kapladığı alan dikdörtgenini döndürür.
        /// </summary>
        /// <param name="node">Konumu istenen düğüm.</param>
        /// <param name="firstNodeIndex">Gözüken en üst düğümün indisi.</param>
        /// <returns>Düğümün kapladığı alan dikdörtgeni.</returns>
        private Rectangle GetNodeRectangle(MenuNode node, int firstNodeIndex)
        {
            // ParentInternal is used, so top-level nodes resolve to the root's collection even
            // though their Parent is null.
            MenuNodeCollection nodes = node.ParentInternal.Nodes;
            int _selectedIndex = node.Index;
            int point = 0;

            // Y is relative to the top of the first visible node, not the control, and excludes
            // Padding.Top. Nodes above the first get negative offsets.
            if (_selectedIndex < firstNodeIndex)
            {
                for (int i = firstNodeIndex; i >= 0; i--)
                {
                    if (i == _selectedIndex)
                    {
                        break;
                    }
                    point -= GetNodeHeight(nodes[i]);
                }
            }
            else
            {
                // For example, with FirstNodeIndex 0 and 20-pixel nodes, node 2 sits at Y 40 with
                // height 20.
                for (int i = firstNodeIndex; i < nodes.Count; i++)
                {
                    if (i == _selectedIndex)
                    {
                        break;
                    }
                    point += GetNodeHeight(nodes[i]);
                }
            }
            Rectangle vRec = new Rectangle(0, point, NodeWidth, GetNodeHeight(node));
            return vRec;
        }

        /// <summary>
        /// Bir görünüm düğümünü ve üzerinde bulunduğu dikdörtgen alanı
        /// belirtir.
        /// </summary>
        internal struct NodeRect
        {
            public MenuNode Node;
            public Rectangle Rectangle;

            public NodeRect(MenuNode node, Rectangle rectangle)
            {
                Node = node;
                Rectangle = rectangle;
            }
        }

        /// <summary>
        /// Görünümgorünür düğümlerin tümünün üzerinde bulundukları dikdörtgen
        /// alanlarını bulur.
        /// </summary>
        /// <param name="parentCollection">Düğümlerin ebeveyn nesneleri.</param>
        /// <returns>Görünür düğümlerin tümünün üzerinde bulundukları dikdörtgen alanları.</returns>
        internal NodeRect[] GetVisibleNodes(out MenuNodeCollection parentCollection)
        {
            // Also hands back the collection being shown, so callers know which level the
            // rectangles belong to.
            parentCollection = SelectedCollection;
            List<NodeRect> nodes = new List<NodeRect>();
            int top = 0;
            // Rectangles stack downward from Y 0, starting at FirstNodeIndex.
            for (int i = FirstNodeIndex; i < parentCollection.Count; i++)
            {
                MenuNode node = parentCollection[i];
                int height = GetNodeHeight(node);
                nodes.Add(new NodeRect(node, new Rectangle(0, top, NodeWidth, height)));
                top += height;
                // Stops after the first node that crosses the client height, so the last rectangle
                // may be only partly visible.
                if (top > ClientSize.Height)
                {
                    break;
                }
            }
            return nodes.ToArray();
        }

        /// <summary>
        /// Dikey Kaydırma Çubuğunun değerini bir sonraki sayfa döngüsünde hesaplamak üzere ayarlar.
        /// </summary>
        internal void ResetVerticalScrollBarValue()
        {
            // Only sets the flag; it does not request a repaint, so callers that need one
            // invalidate separately.
            _needToCalucateVerticalScrollBarValue = true;
        }

        /// <summary>
        /// The explicit interface member forwards to the internal virtual method, so subclasses can
        /// override the editor setup.
        /// </summary>
        void IInitializeForEditor.InitializeForEditor(object oldComponent)
        {
            InitializeForEditor(oldComponent);
        }
        internal virtual void InitializeForEditor(object oldComponent)
        {
            // The old component must be a MenuView, otherwise the cast throws
            // InvalidCastException. Its node tree is copied level by level into this view.
            MenuView oldControl = (MenuView)oldComponent;
            foreach (MenuNode node in oldControl.Nodes)
            {
                AddNodeRecursiv(Nodes, node);
            }
            // When there is nothing to copy, the menu is seeded with two items (the second
            // checked), a separator and a return node, so each node kind appears in the editor.
            if (Nodes.Count == 0)
            {
                Nodes.Add(new MenuNode("Menu Node 1", 1));
                MenuNode node = new MenuNode("Menu Node 2", 1);
                node.IsChecked = true;
                Nodes.Add(node);
                Nodes.Add(new MenuNode(MenuNodeType.Separator));
                Nodes.Add(new MenuNode(MenuNodeType.Return));
            }
        }

        /// <summary>
        /// Copies Text, Digit, Type, Image, IsDisabled and IsChecked depth-first. Each copy is
        /// added to its collection before its children are copied into it.
        /// </summary>
        private static void AddNodeRecursiv(MenuNodeCollection collection, MenuNode oldNode)
        {
            MenuNode node = new MenuNode(oldNode.Text);
            node.Digit = oldNode.Digit;
            node.Type = oldNode.Type;
            node.Image = oldNode.Image;
            node.IsDisabled = oldNode.IsDisabled;
            node.IsChecked = oldNode.IsChecked;
            collection.Add(node);
            foreach (MenuNode childNode in oldNode.Nodes)
            {
                AddNodeRecursiv(node.Nodes, childNode);
            }
        }

        #endregion Methods

        /// <summary>
        /// Releases the designer container when disposing managed resources, then lets the base
        /// class release its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the transparent background and a rectangular 10-pixel scrollbar with no padding.
        /// ResumeLayout(false) resumes layout without forcing an immediate pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MenuView
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.ScrollBarStyleSettings.HorizontalPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ScrollBarStyleSettings.Shape = ScrollBarShape.Rectangle;
            this.ScrollBarStyleSettings.VerticalPadding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ScrollBarStyleSettings.Width = 10;
            this.ResumeLayout(false);

        }
    }
}
