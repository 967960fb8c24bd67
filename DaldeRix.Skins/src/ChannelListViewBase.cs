/*
 * Shows top-level nodes and their child nodes as rows in a skinned scrollable panel, scrolling by
 * whole rows instead of pixels. The scroll position is an anchor (_firstVisibleNode plus its
 * rectangle). GetVisibleNodes lays out rows from that anchor into the _visibleNodes cache, and
 * GetFirstVisibleNodePrivate first moves the anchor onto a valid top row. Any change to the
 * anchor, mode, size or expansion clears the cache through ResetVisibleNodes, and the next query
 * rebuilds it. CalculateVerticalScrollBarValue turns the laid-out rows into a row-based scroll bar
 * value. Node data is filled in and refreshed through events: completion for visible rows, and a
 * timer that asks handlers to update the rows painted last.
 */
namespace DaldeRix.Skins
{
  using DaldeRix.Skins.Channels;
  using DaldeRix.Skins.Common;
  using DaldeRix.Skins.StyleModes;
  using System;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Drawing;
  using System.Drawing.Text;
  using System.Windows.Forms;

  [ToolboxBitmap(typeof(TreeView))]
  public class ChannelListViewBase : SkinScrollableControl, IInitializeForEditor, IOSDControl
  {
    /// <summary>
    /// Win32 extended style that lets dialog keyboard navigation descend into this window's child
    /// controls.
    /// </summary>
    private const int WS_EX_CONTROLPARENT = 0x10000;
    /// <summary>
    /// Win32 extended style for the sunken 3D edge; CreateParams adds it only for Fixed3D.
    /// </summary>
    private const int WS_EX_CLIENTEDGE = 0x200;
    /// <summary>
    /// Win32 thin-line border style; CreateParams adds it only for FixedSingle, and OnPaint then
    /// redraws that line in BorderColor.
    /// </summary>
    private const int WS_BORDER = 0x800000;

    /// <summary>
    /// Keyboard cursor moved by GotoUp and GotoDown; it is null until the first move and is set
    /// back to null by DisposeNodes.
    /// </summary>
    private ChannelNode _currentNode;
    /// <summary>
    /// Scroll anchor: the node meant to be the top row and its client rectangle. The rectangle's Y
    /// can lie above Padding.Top when that row is partly scrolled out.
    /// </summary>
    private ChannelNode _firstVisibleNode;
    private Rectangle _firstVisibleNodeRect;
    private ImageList _imageList;
    /// <summary>
    /// Rows polled on every updateTimer tick through UpdateNode; cleared whenever channels are
    /// reset or nodes disposed.
    /// </summary>
    private System.Collections.Generic.List<ChannelNode> _lastPaintedNodes;
    /// <summary>
    /// Invisible container whose Nodes are the top-level rows; it is expanded on creation so its
    /// children count as visible.
    /// </summary>
    private ChannelNode _root;
    /// <summary>
    /// Cached row layout, where null means stale; it is read and replaced only under lock(this).
    /// </summary>
    private System.Collections.Generic.List<ChannelNodeRect> _visibleNodes;
    private ExpandMode _expandMode;
    /// <summary>
    /// Holds VirtualSize in the designer so design-time edits never reach Root.
    /// </summary>
    private int _designVirtualSize;
    private Color _borderColor;
    private BorderStyle _borderStyle;
    private ChannelNodeStyleSettings _channelCompactStyle;
    private ChannelNodeStyleSettings _channelLargeStyle;
    private ChannelFolderStyleSettings _folderStyle;
    private ChannelListViewMode _mode;
    /// <summary>
    /// Passed unchanged to ChannelListViewRender.DrawNodes on every content paint.
    /// </summary>
    protected bool m_bIsOSDList;
    private IContainer components;
    private Timer updateTimer;

    /// <summary>
    /// Raised once per visible node whose Info is not yet completed; see
    /// OnCompleteRetriveVirtualChannelNode.
    /// </summary>
    public event ChannelNodeEventHandler CompleteRetriveVirtualChannelNode;

    protected event EventHandler CurrentNodeChanged;

    public event ChannelNodeEventHandler NodeCollapsed;

    public event ChannelNodeEventHandler NodeExpanded;

    public event RetrieveVirtualChannelNodeEventHandler RetriveVirtualChannelNode;

    public event EventHandler VisibleNodesUpdated;

    /// <summary>
    /// Raised for each last painted node on every timer tick; a handler that sets Updated causes
    /// one repaint for that tick.
    /// </summary>
    public event UpdateChannelInfoEventHandler UpdateNode;

    /// <summary>
    /// Root, the painted list and the cache exist before InitializeComponent, because setting
    /// BackColor and Size there may run resize and layout handlers that read Nodes. The style
    /// objects are created after it, which is why ContainerResized tolerates a null
    /// ChannelCompactStyle. The font is rescaled by MyGuiScale.g_FontScaleDivBySys.
    /// </summary>
    public ChannelListViewBase()
    {
      _currentNode = null;
      _expandMode = ExpandMode.Every;
      _root = new ChannelNode(this);
      _root.Expand();
      _lastPaintedNodes = new System.Collections.Generic.List<ChannelNode>();
      _borderColor = Color.Black;
      _borderStyle = BorderStyle.Fixed3D;
      _mode = ChannelListViewMode.Large;
      ResetVisibleNodes();
      InitializeComponent();
      Font = new Font(Font.FontFamily, Font.Size * MyGuiScale.g_FontScaleDivBySys, Font.Style);
      _channelLargeStyle = new ChannelNodeStyleSettings(this, false);
      _channelCompactStyle = new ChannelNodeStyleSettings(this, true);
      _folderStyle = new ChannelFolderStyleSettings(this);
      ScrollBarStyleSettings.ShowHorizontalPadding = false;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected ChannelNode CurrentNode
    {
      get
      {
        return _currentNode;
      }
      // The equality guard prevents a repeated scroll and a repeated CurrentNodeChanged when the
      // same node is assigned again; OnCurrentNodeChanged scrolls the node into view before
      // handlers run.
      set
      {
        if (_currentNode == value)
          return;
        _currentNode = value;
        OnCurrentNodeChanged(EventArgs.Empty);
        Invalidate();
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [SkinProperty(false)]
    public ChannelNodeCollection Nodes
    {
      get
      {
        return Root.Nodes;
      }
    }

    /// <summary>
    /// Milliseconds between update ticks of the Windows Forms timer.
    /// </summary>
    [DefaultValue(5000)]
    [SkinProperty(false)]
    public int UpdateInterval
    {
      get
      {
        return updateTimer.Interval;
      }
      set
      {
        updateTimer.Interval = value;
      }
    }

    [SkinProperty(false)]
    [DefaultValue(0)]
    public int VirtualSize
    {
      get
      {
        if (DesignMode)
          return _designVirtualSize;
        return Root.VirtualSize;
      }
      // In design mode the value is only stored locally. At run time the cache is cleared before
      // Root.VirtualSize changes so the next layout uses the new size.
      set
      {
        if (DesignMode)
        {
          _designVirtualSize = value;
          return;
        }
        if (Root.VirtualSize == value)
          return;
        ResetVisibleNodes();
        Root.VirtualSize = value;
        Invalidate();
      }
    }

    [DefaultValue(typeof(Color), "Window")]
    public override Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }

    /// <summary>
    /// Only drawn when BorderStyle is FixedSingle (see OnPaint).
    /// </summary>
    [CustomVisibleProperty("BorderStyle", new object[] { System.Windows.Forms.BorderStyle.FixedSingle })]
    [DefaultValue(typeof(Color), "Black")]
    public Color BorderColor
    {
      get
      {
        return _borderColor;
      }
      set
      {
        if (_borderColor == value)
          return;
        _borderColor = value;
        Invalidate();
      }
    }

    [DefaultValue(System.Windows.Forms.BorderStyle.Fixed3D)]
    public BorderStyle BorderStyle
    {
      get
      {
        return _borderStyle;
      }
      // UpdateStyles makes the window read CreateParams again so its frame matches the new style.
      set
      {
        if (_borderStyle == value)
          return;
        _borderStyle = value;
        UpdateStyles();
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ChannelNodeStyleSettings ChannelCompactStyle
    {
      get
      {
        return _channelCompactStyle;
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ChannelNodeStyleSettings ChannelLargeStyle
    {
      get
      {
        return _channelLargeStyle;
      }
    }

    /// <summary>
    /// With OnlyOne, ValidateExpanding collapses the other top-level nodes and ExpandAll does
    /// nothing.
    /// </summary>
    [DefaultValue(DaldeRix.Skins.ExpandMode.Every)]
    [SkinProperty(false)]
    public ExpandMode ExpandMode
    {
      get
      {
        return _expandMode;
      }
      set
      {
        if (_expandMode == value)
          return;
        _expandMode = value;
      }
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ChannelFolderStyleSettings FolderStyle
    {
      get
      {
        return _folderStyle;
      }
    }

    [DefaultValue((string) null)]
    public ImageList ImageList
    {
      get
      {
        return _imageList;
      }
      set
      {
        _imageList = value;
      }
    }

    [DefaultValue(ChannelListViewMode.Large)]
    [SkinProperty(SkinPropertyType.BrowsebleOnly)]
    public ChannelListViewMode Mode
    {
      get
      {
        return _mode;
      }
      // Every channel row height may change with the mode, so the cached layout is dropped.
      set
      {
        if (_mode == value)
          return;
        _mode = value;
        ResetVisibleNodes();
        Invalidate();
      }
    }

    /// <summary>
    /// Lowest client y a row may reach while counting as fully visible.
    /// </summary>
    private int BottomLine
    {
      get
      {
        return ClientSize.Height - Padding.Bottom;
      }
    }

    internal System.Collections.Generic.List<ChannelNode> LastPaintedNodes
    {
      get
      {
        return _lastPaintedNodes;
      }
    }

    internal ChannelNode Root
    {
      get
      {
        return _root;
      }
    }

    /// <summary>
    /// Highest client y a row may start at while counting as fully visible.
    /// </summary>
    private int TopLine
    {
      get
      {
        return Padding.Top;
      }
    }

    /// <summary>
    /// Strips all border bits first, then adds back the one for the chosen style. Any other
    /// BorderStyle returns base.CreateParams instead of the adjusted createParams.
    /// </summary>
    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams createParams = base.CreateParams;
        createParams.ExStyle |= WS_EX_CONTROLPARENT;
        createParams.ExStyle &= ~WS_EX_CLIENTEDGE;
        createParams.Style &= ~WS_BORDER;
        switch (BorderStyle)
        {
          case BorderStyle.FixedSingle:
            createParams.Style |= WS_BORDER;
            return createParams;
          case BorderStyle.Fixed3D:
            createParams.ExStyle |= WS_EX_CLIENTEDGE;
            return createParams;
          default:
            return base.CreateParams;
        }
      }
    }

    /// <summary>
    /// Replaces the disposed root with a new, already expanded one so Nodes can be filled again.
    /// </summary>
    public virtual void ClearAndDisposeNodes()
    {
      DisposeNodes();
      _root = new ChannelNode(this);
      _root.Expand();
    }

    /// <summary>
    /// Clears the scroll bar and painted list before disposing Root. The cursor is cleared
    /// directly, so CurrentNodeChanged is not raised. Clearing the anchor also empties the cache.
    /// </summary>
    protected virtual void DisposeNodes()
    {
      VerticalScrollBarValue = ScrollBarValue.Empty;
      LastPaintedNodes.Clear();
      Root.Dispose();
      _currentNode = null;
      SetFirstVisibleNode(null, Rectangle.Empty);
    }

    /// <summary>
    /// Top-level nodes (null Parent) are refreshed through Nodes, and children through their
    /// parent's collection.
    /// </summary>
    public void ResetChannels(ChannelNode node)
    {
      if (node.Parent == null)
        Nodes.RefteshNode(node);
      else
        node.Parent.Nodes.RefteshNode(node);
      Invalidate();
    }

    /// <summary>
    /// Channel nodes are removed and reloaded, so a channel anchor is remembered as the index path
    /// from its top-level folder down, then looked up again afterwards. For example, channel 3 in
    /// folder 2 gives [2, 3] and resolves to Nodes[2].Nodes[3]. A folder anchor is kept as the same
    /// object.
    /// </summary>
    public void ResetChannels()
    {
      System.Collections.Generic.List<int> intList;
      if (_firstVisibleNode != null && _firstVisibleNode.NodeType == ChannelNodeType.Channel)
      {
        ChannelNode[] parents = GetParents(_firstVisibleNode);
        intList = new System.Collections.Generic.List<int>(parents.Length);
        foreach (ChannelNode channelNode in parents)
          intList.Add(channelNode.Index);
      }
      else
        intList = null;
      ResetChannels(Nodes);
      // The painted nodes were just removed, so the timer must not keep polling them.
      LastPaintedNodes.Clear();
      ChannelNodeCollection channelNodeCollection = Nodes;
      ChannelNode channelNode1 = null;
      if (intList != null)
      {
        foreach (int index in intList)
        {
          channelNode1 = channelNodeCollection[index];
          channelNodeCollection = channelNode1.Nodes;
        }
      }
      else if (_firstVisibleNode != null && _firstVisibleNode.NodeType != ChannelNodeType.Channel)
        channelNode1 = _firstVisibleNode;
      // Reusing the old rectangle keeps the view at the same pixel offset.
      SetFirstVisibleNode(channelNode1, _firstVisibleNodeRect);
      CalculateVerticalScrollBarValue();
      ContainerResized();
      Invalidate();
    }

    /// <summary>
    /// Recursive: channels are removed from the loaded items and their Info is reset, while folders
    /// are descended into.
    /// </summary>
    private void ResetChannels(ChannelNodeCollection collection)
    {
      foreach (ChannelNode channelNode in collection.GetAllLoadedItems())
      {
        if (channelNode.NodeType == ChannelNodeType.Channel)
        {
          collection.RemoveLoadedItem(channelNode);
          channelNode.Info.Reset();
        }
        else
          ResetChannels(channelNode.Nodes);
      }
    }

    /// <summary>
    /// With no cursor, the first top-level node is chosen. At the last row the cursor stays put and
    /// CalculateScrollPoint only brings it into view. CompleteVisibleNodes then raises completion
    /// for any rows that have newly appeared.
    /// </summary>
    public void GotoDown()
    {
      if (CurrentNode == null)
      {
        if (Nodes.Count > 0)
          CurrentNode = Nodes[0];
      }
      else
      {
        ChannelNode nextVisibleNode = GetNextVisibleNode(CurrentNode);
        if (nextVisibleNode != null)
          CurrentNode = nextVisibleNode;
        else
          CalculateScrollPoint();
      }
      CompleteVisibleNodes();
      Invalidate();
    }

    /// <summary>
    /// GetPrevVisibleNode returns the parent for a first child, and null for the first top-level
    /// node, where only scrolling happens.
    /// </summary>
    public void GotoUp()
    {
      if (CurrentNode == null)
      {
        if (Nodes.Count > 0)
          CurrentNode = Nodes[0];
      }
      else
      {
        ChannelNode prevVisibleNode = GetPrevVisibleNode(CurrentNode);
        if (prevVisibleNode != null)
          CurrentNode = prevVisibleNode;
        else
          CalculateScrollPoint();
      }
      CompleteVisibleNodes();
      Invalidate();
    }

    /// <summary>
    /// Expands top-level folders only. In OnlyOne mode it returns at once because only one folder
    /// may be open.
    /// </summary>
    public void ExpandAll()
    {
      if (ExpandMode == ExpandMode.OnlyOne)
        return;
      foreach (ChannelNode node in Nodes)
      {
        if (node.NodeType == ChannelNodeType.Folder)
          node.Expand();
      }
      CalculateScrollPoint();
    }

    /// <summary>
    /// Called with the node being expanded. In OnlyOne mode it collapses every other expanded
    /// top-level loaded item through CollapseInternal, and drops the layout only if something
    /// actually collapsed.
    /// </summary>
    internal void ValidateExpanding(ChannelNode expandedNode)
    {
      if (ExpandMode != ExpandMode.OnlyOne)
        return;
      bool collapsed = false;
      foreach (ChannelNode channelNode in Nodes.GetAllLoadedItems())
      {
        if (channelNode != expandedNode && channelNode.IsExpanded)
        {
          collapsed = true;
          channelNode.CollapseInternal();
        }
      }
      if (!collapsed)
        return;
      ResetVisibleNodes();
    }

    /// <summary>
    /// The null check covers calls made during construction before the style objects exist.
    /// </summary>
    internal void ContainerResized()
    {
      if (ChannelCompactStyle == null)
        return;
      ChannelCompactStyle.ContainerResized();
      ChannelLargeStyle.ContainerResized();
    }

    /// <summary>
    /// The base class has no selection; derived lists override these three.
    /// </summary>
    protected internal virtual bool IsSelected(ChannelNode node)
    {
      return false;
    }

    protected internal virtual void SelectNode(ChannelNode node)
    {
      Invalidate();
    }

    protected internal virtual void UnSelectNode(ChannelNode node)
    {
      Invalidate();
    }

    /// <summary>
    /// IsCompleted is set after the handlers even when there are none, so each node is completed at
    /// most once.
    /// </summary>
    protected virtual void OnCompleteRetriveVirtualChannelNode(ChannelNodeEventArgs e)
    {
      if (CompleteRetriveVirtualChannelNode != null)
        CompleteRetriveVirtualChannelNode(this, e);
      e.Node.Info.IsCompleted = true;
    }

    protected virtual void OnCurrentNodeChanged(EventArgs e)
    {
      CalculateScrollPoint();
      if (CurrentNodeChanged == null)
        return;
      CurrentNodeChanged(this, e);
    }

    /// <summary>
    /// The cache is dropped only if the collapsed node was on screen. A changed scroll bar can
    /// change the content area, so the styles are told through ContainerResized.
    /// </summary>
    protected virtual void OnNodeCollapsed(ChannelNodeEventArgs e)
    {
      if (IsVisibleNode(e.Node, false))
        ResetVisibleNodes();
      if (CalculateVerticalScrollBarValue())
        ContainerResized();
      if (NodeCollapsed != null)
        NodeCollapsed(this, e);
      CompleteVisibleNodes();
      Invalidate();
    }

    /// <summary>
    /// Positions an opened folder block (folder row plus all its child rows). If the block is at
    /// least the viewport height, the folder becomes the top row. If it would run past the bottom,
    /// the view moves up by whole rows until it fits or the folder reaches the top. Root expansion
    /// skips all positioning.
    /// </summary>
    protected virtual void OnNodeExpanded(ChannelNodeEventArgs e)
    {
      if (e.Node != Root)
      {
        int nodeHeight = GetNodeHeight(e.Node);
        int channelsHeight = e.Node.Nodes.Count * GetChannelHeight();
        int blockHeight = nodeHeight + channelsHeight;
        int viewportHeight = ClientSize.Height - Padding.Top - Padding.Bottom;
        int minHeight;
        int maxHeight;
        GetMinAndMaxHeight(out minHeight, out maxHeight);
        // Block too tall to fit: show the folder at the top and as many children as fit.
        if (blockHeight >= viewportHeight)
        {
          SetFirstVisibleNode(e.Node, GetDefaultFirstVisibleNodeBounds(e.Node, false));
        }
        else
        {
          Rectangle rect;
          ChannelNode firstVisibleNodePrivate = GetFirstVisibleNodePrivate(out rect, false);
          // folderTop is the folder's current top relative to the anchor. For example, with the
          // anchor at y 0 and the folder 250 pixels below it, a 120-pixel block would end at 370,
          // past a bottom of 300.
          int folderTop = GetDistance(firstVisibleNodePrivate, e.Node) + rect.Y;
          int bottom = Height - Padding.Bottom;
          // The loop starts the folder at its current top and subtracts row heights taken from the
          // first visible row onward. With 40-pixel rows the example moves 250 to 170, where 170 +
          // 120 = 290 fits.
          if (folderTop + blockHeight > bottom)
          {
            rect = GetDefaultFirstVisibleNodeBounds(e.Node, false);
            rect.Y = folderTop;
            for (ChannelNode node = firstVisibleNodePrivate;
              !(node == e.Node) && rect.Y + blockHeight > bottom;
              node = GetNextVisibleNode(node))
            {
              rect.Y -= GetNodeHeight(node);
            }
            SetFirstVisibleNode(e.Node, rect);
          }
          else if (IsVisibleNode(e.Node, false))
            ResetVisibleNodes();
        }
        if (CalculateVerticalScrollBarValue())
          ContainerResized();
      }
      if (NodeExpanded != null)
        NodeExpanded(this, e);
      CompleteVisibleNodes();
      Invalidate();
    }

    protected virtual void OnRetrieveVirtualChannelNode(RetrieveVirtualChannelNodeEventArgs e)
    {
      if (RetriveVirtualChannelNode == null)
        return;
      RetriveVirtualChannelNode(this, e);
    }

    /// <summary>
    /// Invalidation comes first so the list repaints even without handlers.
    /// </summary>
    protected virtual void OnVisibleNodesUpdated(EventArgs e)
    {
      Invalidate();
      if (VisibleNodesUpdated == null)
        return;
      VisibleNodesUpdated(this, e);
    }

    internal virtual void OnUpdateNode(UpdateChannelInfoEventArgs e)
    {
      if (UpdateNode == null)
        return;
      UpdateNode(this, e);
    }

    /// <summary>
    /// Internal entry points that let other code in the assembly reach the protected virtual
    /// handlers.
    /// </summary>
    internal void RaiseRetrieveVirtualChannelNode(RetrieveVirtualChannelNodeEventArgs e)
    {
      OnRetrieveVirtualChannelNode(e);
    }

    internal void RaiseNodeCollapsed(ChannelNodeEventArgs e)
    {
      OnNodeCollapsed(e);
    }

    internal void RaiseNodeExpanded(ChannelNodeEventArgs e)
    {
      OnNodeExpanded(e);
    }

    /// <summary>
    /// Signed pixel distance from node1's top to node2's top, negative when node2 is above node1.
    /// </summary>
    private int GetDistance(ChannelNode node1, ChannelNode node2)
    {
      return GetHigherNode(node1, node2) == node1 ? GetDistanceHigher(node1, node2) : -GetDistanceHigher(node2, node1);
    }

    /// <summary>
    /// Requires node1 to be at or above node2. Top-level siblings add up every row in between,
    /// including children of expanded folders. For example, with a 30-pixel folder that has three
    /// 20-pixel children, the next folder is 90 below it. Child siblings differ by whole channel
    /// rows, and a parent is one folder row plus the preceding children above its child. The other
    /// cases go through node2's parent, or, for a top-level node2, measure from node1's parent and
    /// subtract node1's own offset.
    /// </summary>
    private int GetDistanceHigher(ChannelNode node1, ChannelNode node2)
    {
      if (node1 == node2)
        return 0;
      if (node1.Parent == node2.Parent)
      {
        if (node1.Parent == null)
        {
          int distance = 0;
          int index = node1.Index;
          while (index < node2.Index)
          {
            ChannelNode node = Nodes[index];
            distance += GetNodeHeight(node);
            if (node.IsExpanded)
              distance += node.Nodes.Count * GetChannelHeight();
            ++index;
          }
          return distance;
        }
        return (node2.Index - node1.Index) * GetChannelHeight();
      }
      if (node1 == node2.Parent)
        return GetNodeHeight(node1) + GetChannelHeight() * node2.Index;
      // A child can never be above its own parent.
      if (node1.Parent == node2)
        throw new ArgumentException("node1 must be higher then node2");
      if (node1.Parent == null)
        return GetDistanceHigher(node1, node2.Parent) + GetDistanceHigher(node2.Parent, node2);
      return node2.Parent == null ? GetDistanceHigher(node1.Parent, node2) - GetDistanceHigher(node1.Parent, node1) : GetDistanceHigher(node1, node2.Parent) + GetDistanceHigher(node2.Parent, node2);
    }

    /// <summary>
    /// Compares the root-to-node paths. If one path is a prefix of the other, that node is an
    /// ancestor and therefore higher. Otherwise the first differing level decides by index; for
    /// example, [folder 2, channel 5] against [folder 3] picks node1.
    /// </summary>
    protected ChannelNode GetHigherNode(ChannelNode node1, ChannelNode node2)
    {
      if (node1 == node2)
        return node1;
      ChannelNode[] parents1 = GetParents(node1);
      ChannelNode[] parents2 = GetParents(node2);
      int length = 0;
      while (length < parents1.Length && length < parents2.Length && parents1[length] == parents2[length])
        ++length;
      if (length == parents1.Length)
        return node1;
      if (length == parents2.Length)
        return node2;
      return parents1[length].Index <= parents2[length].Index ? node1 : node2;
    }

    /// <summary>
    /// A top-row rectangle at the padded origin. Width stays 0 unless correctWidth is set and
    /// ContentBounds is known, because GetVisibleNodes can stretch widths later.
    /// </summary>
    private Rectangle GetDefaultFirstVisibleNodeBounds(ChannelNode node, bool correctWidth)
    {
      if (node == null)
        return Rectangle.Empty;
      int width = 0;
      if (correctWidth)
      {
        Rectangle contentBounds = ContentBounds;
        if (contentBounds != Rectangle.Empty)
          width = contentBounds.Width;
      }
      return new Rectangle(Padding.Left, Padding.Top, width, GetNodeHeight(node));
    }

    /// <summary>
    /// Any mode other than Compact uses the Large style's height.
    /// </summary>
    private int GetChannelHeight()
    {
      return Mode != ChannelListViewMode.Compact ? ChannelLargeStyle.ItemHeight : ChannelCompactStyle.ItemHeight;
    }

    private int GetFolderHeight()
    {
      return FolderStyle.ItemHeight;
    }

    private void GetMinAndMaxHeight(out int minHeight, out int maxHeight)
    {
      int channelHeight = GetChannelHeight();
      int folderHeight = GetFolderHeight();
      if (channelHeight > folderHeight)
      {
        maxHeight = channelHeight;
        minHeight = folderHeight;
      }
      else
      {
        maxHeight = folderHeight;
        minHeight = channelHeight;
      }
    }

    /// <summary>
    /// Points outside the padded area return null without building a layout. Layout errors are
    /// logged and also give null.
    /// </summary>
    public ChannelNode GetNodeAt(Point pt)
    {
      if (pt.X < Padding.Left || pt.X > ClientSize.Width - Padding.Right || (pt.Y < TopLine || pt.Y > BottomLine))
        return null;
      try
      {
        foreach (ChannelNodeRect visibleNode in GetVisibleNodes(true))
        {
          if (visibleNode.Bounds.Contains(pt))
            return visibleNode.Node;
        }
      }
      catch (Exception ex)
      {
        CPC.UILog.Log("GetNodeAt Error! " + ex);
      }
      return null;
    }

    internal int GetNodeHeight(ChannelNode node)
    {
      return node.NodeType == ChannelNodeType.Channel ? GetChannelHeight() : GetFolderHeight();
    }

    /// <summary>
    /// Returns Rectangle.Empty when the node is not among the current rows.
    /// </summary>
    protected Rectangle GetVisibleNodeBounds(ChannelNode node)
    {
      foreach (ChannelNodeRect visibleNode in GetVisibleNodes(true))
      {
        if (visibleNode.Node == node)
          return visibleNode.Bounds;
      }
      return Rectangle.Empty;
    }

    /// <summary>
    /// Nodes with null Info are skipped. The wrapper GetVisibleNodes() logs layout errors and
    /// returns no rows.
    /// </summary>
    internal void CompleteVisibleNodes()
    {
      foreach (ChannelNodeRect visibleNode in GetVisibleNodes())
      {
        ChannelNode node = visibleNode.Node;
        if (node.Info != null && !node.Info.IsCompleted)
          OnCompleteRetriveVirtualChannelNode(new ChannelNodeEventArgs(node));
      }
    }

    /// <summary>
    /// Returns the total row count: each top-level index plus the children of expanded loaded
    /// items. Also outputs the row index of the first fully visible row and the number of fully
    /// visible rows. For example, with [F0 expanded with 3 children, F1, F2] and F0's child 1
    /// first, the total is 6 and valueNodeNumber is 0 + 1 + 1 = 2.
    /// </summary>
    private int GetExpendedNodesCount(out int valueNodeNumber, out int length)
    {
      int bottomLine = BottomLine;
      // Width does not affect vertical positions, so the uncorrected layout is enough.
      System.Collections.Generic.List<ChannelNodeRect> channelNodeRectList = new System.Collections.Generic.List<ChannelNodeRect>(GetVisibleNodes(false));
      while (channelNodeRectList.Count > 0 && channelNodeRectList[0].Bounds.Top < Padding.Top)
        channelNodeRectList.RemoveAt(0);
      while (channelNodeRectList.Count > 0 && channelNodeRectList[channelNodeRectList.Count - 1].Bounds.Bottom > bottomLine)
        channelNodeRectList.RemoveAt(channelNodeRectList.Count - 1);
      length = channelNodeRectList.Count;
      if (length <= 0)
      {
        valueNodeNumber = 0;
        return 0;
      }
      ChannelNode node1 = channelNodeRectList[0].Node;
      valueNodeNumber = 0;
      int rowCount = 0;
      for (int index = 0; index < Nodes.Count; ++index)
      {
        ChannelNode loadedItem = Nodes.GetLoadedItem(index);
        // The zero check stops the search once a row number has been found; a first row at index 0
        // leaves it 0, which is already correct.
        if (loadedItem != null && node1 != null && valueNodeNumber == 0)
        {
          if (loadedItem == node1)
            valueNodeNumber = rowCount;
          else if (node1.Parent == loadedItem)
            valueNodeNumber = rowCount + node1.Index + 1;
        }
        if (loadedItem != null && loadedItem.IsExpanded)
          rowCount += loadedItem.Nodes.Count;
        ++rowCount;
      }
      return rowCount;
    }

    /// <summary>
    /// The returned rectangle may start above TopLine when the first row is partly hidden.
    /// </summary>
    protected ChannelNode GetFirstVisibleNode(out Rectangle rect)
    {
      ChannelNodeRect[] visibleNodes = GetVisibleNodes(true);
      if (visibleNodes.Length != 0)
      {
        ChannelNodeRect channelNodeRect = visibleNodes[0];
        rect = channelNodeRect.Bounds;
        return channelNodeRect.Node;
      }
      rect = Rectangle.Empty;
      return null;
    }

    /// <summary>
    /// Moves the stored anchor onto a valid top row. A node whose parent is collapsed steps back
    /// with its rectangle kept. An anchor below the top padding that is not the first node steps
    /// back one row at a time, moving the rectangle up. An anchor that ends above the padding steps
    /// forward unless it is the last visible node. For example, Y 45 with top padding 5 and
    /// 40-pixel rows ends at the previous node with Y 5. The result is stored again, which also
    /// clears the cache.
    /// </summary>
    private ChannelNode GetFirstVisibleNodePrivate(out Rectangle rect, bool correctWidth)
    {
      ChannelNode firstVisibleNode = _firstVisibleNode;
      Rectangle firstVisibleNodeRect = _firstVisibleNodeRect;
      if (Nodes.Count == 0)
      {
        rect = Rectangle.Empty;
        return null;
      }
      if (firstVisibleNode == null && Nodes.Count > 0)
      {
        firstVisibleNode = Nodes[0];
        firstVisibleNodeRect = GetDefaultFirstVisibleNodeBounds(firstVisibleNode, correctWidth);
      }
      if (firstVisibleNode != null)
      {
        ChannelNode node = Nodes[0];
        ChannelNode lastExpandedNode = GetLastExpandedNode();
        while (firstVisibleNode.Parent != null && !firstVisibleNode.Parent.IsExpanded || (firstVisibleNode != node && firstVisibleNodeRect.Y > Padding.Top || firstVisibleNode != lastExpandedNode && firstVisibleNodeRect.Bottom < Padding.Top))
        {
          if (firstVisibleNode.Parent != null && !firstVisibleNode.Parent.IsExpanded)
            firstVisibleNode = GetPrevVisibleNode(firstVisibleNode);
          else if (firstVisibleNode != node && firstVisibleNodeRect.Y > Padding.Top)
          {
            firstVisibleNode = GetPrevVisibleNode(firstVisibleNode);
            int nodeHeight = GetNodeHeight(firstVisibleNode);
            firstVisibleNodeRect = new Rectangle(firstVisibleNodeRect.X, firstVisibleNodeRect.Y - nodeHeight, firstVisibleNodeRect.Width, nodeHeight);
          }
          else
          {
            firstVisibleNode = GetNextVisibleNode(firstVisibleNode);
            firstVisibleNodeRect = new Rectangle(firstVisibleNodeRect.X, firstVisibleNodeRect.Bottom, firstVisibleNodeRect.Width, GetNodeHeight(firstVisibleNode));
          }
        }
      }
      rect = firstVisibleNodeRect;
      SetFirstVisibleNode(firstVisibleNode, firstVisibleNodeRect);
      return firstVisibleNode;
    }

    /// <summary>
    /// Descends from Root into the last child while the current node is expanded, giving the
    /// bottom-most visible row. Returns Root when Nodes is empty, and null if the indexer yields
    /// null.
    /// </summary>
    internal ChannelNode GetLastExpandedNode()
    {
      ChannelNode root = Root;
      for (ChannelNodeCollection channelNodeCollection = Nodes; channelNodeCollection.Count > 0 && root.IsExpanded; channelNodeCollection = root.Nodes)
      {
        root = channelNodeCollection[channelNodeCollection.Count - 1];
        if (root == null)
          return null;
      }
      return root;
    }

    /// <summary>
    /// An expanded node with children continues at its first child. Otherwise it climbs until some
    /// ancestor level has a following sibling, so the last channel of folder 1 leads to Nodes[2].
    /// It returns null after the final row.
    /// </summary>
    protected internal ChannelNode GetNextVisibleNode(ChannelNode node)
    {
      if (node == null)
        return null;
      if (node.IsExpanded && node.Nodes.Count > 0)
        return node.Nodes[0];
      ChannelNode node1 = node;
      int index;
      ChannelNodeCollection channelNodeCollection;
      do
      {
        index = node1.Index;
        node1 = node1.Parent;
        channelNodeCollection = node1 == null ? Nodes : node1.Nodes;
      }
      while (index >= channelNodeCollection.Count - 1 && node1 != null);
      return index + 1 < channelNodeCollection.Count ? channelNodeCollection[index + 1] : null;
    }

    /// <summary>
    /// A first child goes back to its parent, and the first top-level node gets null. Otherwise it
    /// returns the deepest last visible descendant of the previous sibling. The node must not be
    /// null.
    /// </summary>
    protected ChannelNode GetPrevVisibleNode(ChannelNode node)
    {
      if (node.Index <= 0)
        return node.Parent;
      ChannelNodeCollection channelNodeCollection = node.Parent == null ? Nodes : node.Parent.Nodes;
      ChannelNode node1 = channelNodeCollection[node.Index - 1];
      while (node1.IsExpanded && node1.Nodes.Count > 0)
        node1 = node1.Nodes[node1.Nodes.Count - 1];
      return node1;
    }

    /// <summary>
    /// Logs any layout exception and returns an empty array instead of throwing.
    /// </summary>
    protected internal ChannelNodeRect[] GetVisibleNodes()
    {
      try
      {
        return GetVisibleNodes(true);
      }
      catch (Exception ex)
      {
        CPC.UILog.Log("GetVisibleNodes Error! " + ex);
      }
      return new ChannelNodeRect[0];
    }

    /// <summary>
    /// Rebuilds the cache only when it is null. Rows are laid downward from the normalized anchor.
    /// If the last row leaves a gap above BottomLine, earlier rows are prepended and everything
    /// shifts down to close it. Rows wholly outside the padded area are then dropped, and the first
    /// remaining row becomes the anchor. The returned array is new but shares its ChannelNodeRect
    /// objects with the cache.
    /// </summary>
    private ChannelNodeRect[] GetVisibleNodes(bool correctWidth)
    {
      lock (this)
      {
        if (_visibleNodes == null)
        {
          Rectangle rect;
          ChannelNode firstVisibleNodePrivate = GetFirstVisibleNodePrivate(out rect, correctWidth);
          ChannelNode node = firstVisibleNodePrivate;
          Rectangle bounds = rect;
          _visibleNodes = new System.Collections.Generic.List<ChannelNodeRect>();
          while (node != null)
          {
            _visibleNodes.Add(new ChannelNodeRect(node, bounds));
            node = GetNextVisibleNode(node);
            if (node != null)
            {
              int nodeHeight = GetNodeHeight(node);
              int bottom = bounds.Bottom;
              // The row that crosses the bottom edge is still included, so the list ends with a
              // row at or past that edge.
              if (bottom > Height - Padding.Bottom)
                node = null;
              else
                bounds = new Rectangle(bounds.X, bottom, bounds.Width, nodeHeight);
            }
          }
          if (_visibleNodes.Count > 0)
          {
            ChannelNodeRect channelNodeRect1 = _visibleNodes[0];
            ChannelNodeRect channelNodeRect2 = _visibleNodes[_visibleNodes.Count - 1];
            int shift = 0;
            node = channelNodeRect1.Node;
            bounds = channelNodeRect1.Bounds;
            // Walks backwards while the last row plus the accumulated shift plus one more row
            // still ends above the bottom line. For example, with the bottom line at 300, the last
            // row ending at 220 and 40-pixel rows, two earlier rows are added and shift becomes 80.
            while (channelNodeRect2.Bounds.Bottom + shift + bounds.Height < BottomLine)
            {
              ChannelNode prevVisibleNode = GetPrevVisibleNode(node);
              if (prevVisibleNode != null)
              {
                node = prevVisibleNode;
                int nodeHeight = GetNodeHeight(node);
                shift += nodeHeight;
                bounds = new Rectangle(bounds.X, bounds.Y - nodeHeight, bounds.Width, nodeHeight);
                _visibleNodes.Insert(0, new ChannelNodeRect(node, bounds));
              }
              else
              {
                // No earlier node exists. Once the first row reaches the top padding, the shift is
                // reset so that row starts exactly at Padding.Top; for example, Y -10 with padding
                // 0 gives shift 10. Until then, the shift grows by one row height per pass.
                if (bounds.Bottom + shift >= Padding.Top)
                {
                  shift = Padding.Top - bounds.Y;
                  break;
                }
                shift += bounds.Height;
              }
            }
            if (shift > 0)
            {
              foreach (ChannelNodeRect visibleNode in _visibleNodes)
              {
                Rectangle bounds1 = visibleNode.Bounds;
                visibleNode.Bounds = new Rectangle(bounds1.X, bounds1.Y + shift, bounds1.Width, bounds1.Height);
              }
            }
            // Rows wholly above or below the padded area are dropped, while partly visible rows
            // stay.
            while (_visibleNodes.Count > 0 && _visibleNodes[0].Bounds.Bottom <= TopLine)
              _visibleNodes.RemoveAt(0);
            while (_visibleNodes.Count > 0 && _visibleNodes[_visibleNodes.Count - 1].Bounds.Top >= BottomLine)
              _visibleNodes.RemoveAt(_visibleNodes.Count - 1);
            if (_visibleNodes.Count > 0)
            {
              ChannelNodeRect channelNodeRect3 = _visibleNodes[0];
              _firstVisibleNode = channelNodeRect3.Node;
              _firstVisibleNodeRect = channelNodeRect3.Bounds;
            }
            else
            {
              _firstVisibleNode = firstVisibleNodePrivate;
              _firstVisibleNodeRect = rect;
            }
          }
        }
        // Widths are stretched to ContentBounds on the cached objects themselves, on every call
        // that asks for it.
        if (correctWidth)
        {
          Rectangle contentBounds = ContentBounds;
          if (contentBounds != Rectangle.Empty)
          {
            foreach (ChannelNodeRect visibleNode in _visibleNodes)
            {
              if (visibleNode != null)
              {
                Rectangle bounds = visibleNode.Bounds;
                visibleNode.Bounds = new Rectangle(bounds.X, bounds.Y, contentBounds.Width, bounds.Height);
              }
            }
          }
        }
        return _visibleNodes.ToArray();
      }
    }

    /// <summary>
    /// Consults only the existing cache and never builds a layout, so a stale cache answers false.
    /// fullVisible requires the row to lie wholly between TopLine and BottomLine.
    /// </summary>
    private bool IsVisibleNode(ChannelNode node, bool fullVisible)
    {
      lock (this)
      {
        if (_visibleNodes == null)
          return false;
        foreach (ChannelNodeRect visibleNode in _visibleNodes)
        {
          if (visibleNode.Node == node)
          {
            if (!fullVisible)
              return true;
            return visibleNode.Bounds.Bottom <= BottomLine && visibleNode.Bounds.Top >= TopLine;
          }
        }
        return false;
      }
    }

    internal void ResetVisibleNodes()
    {
      lock (this)
        _visibleNodes = null;
    }

    /// <summary>
    /// Puts the node at the top of the padded area, full content width.
    /// </summary>
    protected void SetFirstVisibleNode(ChannelNode node)
    {
      SetFirstVisibleNode(node, GetDefaultFirstVisibleNodeBounds(node, true));
    }

    /// <summary>
    /// Every anchor change clears the cached layout, so the next query lays rows out again.
    /// </summary>
    protected void SetFirstVisibleNode(ChannelNode node, Rectangle bounds)
    {
      _firstVisibleNode = node;
      _firstVisibleNodeRect = bounds;
      ResetVisibleNodes();
    }

    /// <summary>
    /// Path from the topmost ancestor down to the node itself; empty for null.
    /// </summary>
    private ChannelNode[] GetParents(ChannelNode node)
    {
      System.Collections.Generic.List<ChannelNode> channelNodeList = new System.Collections.Generic.List<ChannelNode>();
      for (; node != null; node = node.Parent)
        channelNodeList.Insert(0, node);
      return channelNodeList.ToArray();
    }

    /// <summary>
    /// In the designer, sample nodes are added once a handle exists.
    /// </summary>
    protected override void CreateHandle()
    {
      base.CreateHandle();
      if (!DesignMode)
        return;
      ((IInitializeForEditor) this).InitializeForEditor(null);
    }

    /// <summary>
    /// Focus first so keyboard navigation targets this list.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
      Focus();
      base.OnMouseClick(e);
    }

    /// <summary>
    /// GetWindowDC covers the whole window including the non-client frame, so a Width × Height
    /// rectangle drawn from 0,0 repaints the WS_BORDER line in BorderColor. The Graphics is
    /// disposed before the DC is released.
    /// </summary>
    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);
      if (BorderStyle != BorderStyle.FixedSingle)
        return;
      IntPtr hdc = Winapi.GetWindowDC(Handle);
      Graphics graphics = Graphics.FromHdc(hdc);
      int borderWidth = 1;
      ControlPaint.DrawBorder(graphics, new Rectangle(0, 0, Width, Height), BorderColor, borderWidth, ButtonBorderStyle.Solid, BorderColor, borderWidth, ButtonBorderStyle.Solid, BorderColor, borderWidth, ButtonBorderStyle.Solid, BorderColor, borderWidth, ButtonBorderStyle.Solid);
      graphics.Dispose();
      Winapi.ReleaseDC(Handle, hdc);
    }

    protected override void OnPaintContent(PaintEventArgs pe)
    {
      base.OnPaintContent(pe);
      ChannelListViewRender.DrawNodes(pe, this, this.m_bIsOSDList);
    }

    /// <summary>
    /// The anchor rectangle was based on the old padding, so the layout restarts from the first
    /// node.
    /// </summary>
    protected override void OnPaddingChanged(EventArgs e)
    {
      base.OnPaddingChanged(e);
      SetFirstVisibleNode(null, Rectangle.Empty);
      CompleteVisibleNodes();
      Invalidate();
    }

    /// <summary>
    /// The cache is dropped and the scroll bar recomputed before base.OnResize runs; completion
    /// then covers rows that newly fit.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      ResetVisibleNodes();
      CalculateVerticalScrollBarValue();
      base.OnResize(e);
      CompleteVisibleNodes();
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
      ContainerResized();
      base.OnLayout(levent);
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (!Visible)
        return;
      CompleteVisibleNodes();
    }

    public override void SetSkinObject(SkinObject skinObject)
    {
      base.SetSkinObject(skinObject);
    }

    /// <summary>
    /// Folder tags are mapped by gni to indexes, and only those found are expanded. For the first
    /// visible tag, a negative grIndex means a top-level node, otherwise child grIndex of folder
    /// chIndex. The saved rectangle restores the pixel offset.
    /// </summary>
    public virtual void internalRestoreState(IGetNodeTagIndexes gni, ChannelListViewState state)
    {
      int chIndex;
      int grIndex;
      foreach (object expandedFolder in state.ExpandedFolders)
      {
        if (gni.IGetNodeTagIndexes_Get(expandedFolder, out chIndex, out grIndex))
          Nodes[chIndex].ExpandInternal();
      }
      if (gni.IGetNodeTagIndexes_Get(state.FirstVisibleNode, out chIndex, out grIndex))
      {
        ChannelNode node;
        if (grIndex >= 0)
          node = Nodes[chIndex].Nodes[grIndex];
        else
          node = Nodes[chIndex];
        SetFirstVisibleNode(node, state.FistVisibleBounds);
      }
      CalculateVerticalScrollBarValue();
      ContainerResized();
      CompleteVisibleNodes();
    }

    /// <summary>
    /// Saves the anchor's Tag (null when the list is empty) and rectangle, plus the Tags of
    /// expanded top-level loaded items.
    /// </summary>
    public virtual ChannelListViewState internalSaveState()
    {
      ChannelListViewState state = new ChannelListViewState()
      {
        FirstVisibleNode = Nodes.Count != 0 ? (_firstVisibleNode == null ? null : _firstVisibleNode.Tag) : null,
        FistVisibleBounds = _firstVisibleNodeRect
      };
      foreach (ChannelNode node in Nodes.GetAllLoadedItems())
      {
        if (node.IsExpanded)
          state.ExpandedFolders.Add(node.Tag);
      }
      return state;
    }

    /// <summary>
    /// Only acts when the cursor is not fully visible. A cursor above the anchor becomes the top
    /// row. Otherwise it is anchored at the bottom row's rectangle, or the second-to-last if the
    /// last one overflows, and normalization then walks back to a new top. If that top row is cut
    /// off, the second row becomes the anchor instead.
    /// </summary>
    protected void CalculateScrollPoint()
    {
      if (CurrentNode == null)
        return;
      Rectangle rect1;
      ChannelNode firstVisibleNodePrivate = GetFirstVisibleNodePrivate(out rect1, false);
      ChannelNodeRect[] visibleNodes = GetVisibleNodes(false);
      if (!IsVisibleNode(CurrentNode, true))
      {
        if (GetHigherNode(CurrentNode, firstVisibleNodePrivate) == CurrentNode)
        {
          SetFirstVisibleNode(CurrentNode, GetDefaultFirstVisibleNodeBounds(CurrentNode, false));
        }
        else
        {
          if (visibleNodes.Length > 0)
          {
            ChannelNodeRect channelNodeRect = visibleNodes[visibleNodes.Length - 1];
            if (channelNodeRect.Bounds.Bottom > BottomLine && visibleNodes.Length > 1)
              channelNodeRect = visibleNodes[visibleNodes.Length - 2];
            SetFirstVisibleNode(CurrentNode, channelNodeRect.Bounds);
            firstVisibleNodePrivate = GetFirstVisibleNodePrivate(out rect1, false);
            visibleNodes = GetVisibleNodes(false);
            if (!IsVisibleNode(firstVisibleNodePrivate, true) && visibleNodes.Length > 1)
            {
              ChannelNode node = visibleNodes[1].Node;
              SetFirstVisibleNode(node, GetDefaultFirstVisibleNodeBounds(node, false));
            }
          }
        }
      }
      if (!CalculateVerticalScrollBarValue())
        return;
      ContainerResized();
    }

    /// <summary>
    /// Units are rows: page is the viewport height divided by the taller row height, and value
    /// scales the first fully visible row number. For example, 6 rows, a 120-pixel viewport and
    /// 40-pixel rows give page 3; with 3 fully visible rows and first row 2, value = (6 - 3) / (6 -
    /// 3) × 2 = 2. Returns true only when the value changed; the cache is then dropped and callers
    /// call ContainerResized.
    /// </summary>
    internal bool CalculateVerticalScrollBarValue()
    {
      int valueNodeNumber;
      int length;
      int expendedNodesCount = GetExpendedNodesCount(out valueNodeNumber, out length);
      ScrollBarValue scrollBarValue;
      if (ShowVerticalScrollBar(expendedNodesCount))
      {
        int minHeight;
        int maxHeight;
        GetMinAndMaxHeight(out minHeight, out maxHeight);
        double page = (double) (BottomLine - TopLine) / maxHeight;
        double value = (expendedNodesCount - page) / (expendedNodesCount - length) * valueNodeNumber;
        scrollBarValue = new ScrollBarValue(expendedNodesCount, 0.0, value, page);
      }
      else
        scrollBarValue = ScrollBarValue.Empty;
      if (!(VerticalScrollBarValue != scrollBarValue))
        return false;
      ResetVisibleNodes();
      VerticalScrollBarValue = scrollBarValue;
      return true;
    }

    /// <summary>
    /// In Auto mode, it hides the bar if even the tallest rows fit and shows it if even the
    /// shortest overflow. Otherwise it sums real row heights in visible order. For example, three
    /// rows of at most 30 pixels in a 100-pixel viewport need no bar. An unknown setting throws.
    /// </summary>
    private bool ShowVerticalScrollBar(int nodesCount)
    {
      switch (ScrollBarStyleSettings.VScrollBarVisibility)
      {
        case ScrollBarVisibility.Always:
          return true;
        case ScrollBarVisibility.Auto:
          if (nodesCount > 0)
          {
            int minHeight;
            int maxHeight;
            GetMinAndMaxHeight(out minHeight, out maxHeight);
            int viewportHeight = ClientSize.Height - Padding.Top - Padding.Bottom;
            if (maxHeight * nodesCount < viewportHeight)
              return false;
            if (minHeight * nodesCount > viewportHeight)
              return true;
            ChannelNode node = Nodes[0];
            int rowsHeight = 0;
            int rowCount = 0;
            while (node != null && rowsHeight <= viewportHeight && rowCount <= nodesCount)
            {
              rowsHeight += GetNodeHeight(node);
              node = GetNextVisibleNode(node);
              ++rowCount;
            }
            return rowsHeight > viewportHeight || rowCount > nodesCount;
          }
          return false;
        case ScrollBarVisibility.Never:
          return false;
        default:
          throw new ArgumentException("Unknown ScrollBarVisibility.");
      }
    }

    /// <summary>
    /// Windows Forms ShouldSerialize pattern: the designer writes each style object only when the
    /// style reports changes.
    /// </summary>
    private bool ShouldSerializeChannelLargeStyle()
    {
      return ChannelLargeStyle.ShouldSerializeThis();
    }

    private bool ShouldSerializeChannelCompactStyle()
    {
      return ChannelCompactStyle.ShouldSerializeThis();
    }

    private bool ShouldSerializeFolderStyle()
    {
      return FolderStyle.ShouldSerializeThis();
    }

    internal void StartUpdateTimer()
    {
      updateTimer.Start();
    }

    internal void StopUpdateTimer()
    {
      updateTimer.Stop();
    }

    /// <summary>
    /// Polls every last painted node and repaints at most once per tick, only when some handler
    /// reported an update.
    /// </summary>
    private void updateTimer_Tick(object sender, EventArgs e)
    {
      bool updated = false;
      foreach (ChannelNode lastPaintedNode in LastPaintedNodes)
      {
        UpdateChannelInfoEventArgs e1 = new UpdateChannelInfoEventArgs(lastPaintedNode);
        OnUpdateNode(e1);
        if (e1.Updated)
          updated = true;
      }
      if (!updated)
        return;
      OnVisibleNodesUpdated(EventArgs.Empty);
    }

    /// <summary>
    /// Adds sample folders and channels for the designer, only when the list is empty.
    /// </summary>
    void IInitializeForEditor.InitializeForEditor(object oldComponent)
    {
      if (Nodes.Count != 0)
        return;
      ChannelInfo channelInfo1 = new ChannelInfo(null);
      channelInfo1.Caption = "channle #1";
      channelInfo1.Description = "some description of channel #1";
      channelInfo1.EpgState = 50;
      channelInfo1.Type = 1;
      ChannelInfo channelInfo2 = new ChannelInfo(null);
      channelInfo2.Caption = "channle #2";
      channelInfo2.Description = "some description of channel #2";
      channelInfo2.EpgState = 100;
      channelInfo2.Type = 1;
      ChannelNode channelNode1 = new ChannelNode(channelInfo1);
      ChannelNode channelNode2 = new ChannelNode(channelInfo2);
      ChannelNode channelNode3 = new ChannelNode("folder 1");
      channelNode3.Nodes.Add(channelNode1);
      channelNode3.Expand();
      ChannelNode channelNode4 = new ChannelNode("folder 2");
      Nodes.Add(channelNode3);
      Nodes.Add(channelNode4);
      Nodes.Add(channelNode2);
      channelNode2.IsSelected = true;
    }

    bool IOSDControl.UseUserPaint
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Paints the background and then the control itself for the OSD caller.
    /// </summary>
    void IOSDControl.Paint(PaintEventArgs e)
    {
      OnPaintBackground(e);
      OnPaint(e);
    }

    /// <summary>
    /// Nodes are disposed only with disposing and a components container, which InitializeComponent
    /// always creates.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
        DisposeNodes();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the update timer inside the components container so Dispose releases it, and sets
    /// the default look and size.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.updateTimer = new System.Windows.Forms.Timer(this.components);
      this.SuspendLayout();
      // 
      // updateTimer
      // 
      this.updateTimer.Interval = 5000;
      this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
      // 
      // ChannelListViewBase
      // 
      this.BackColor = System.Drawing.SystemColors.Window;
      this.ScrollBarStyleSettings.HorizontalPadding = new System.Windows.Forms.Padding(0);
      this.ScrollBarStyleSettings.Shape = DaldeRix.Skins.ScrollBarShape.Rectangle;
      this.ScrollBarStyleSettings.VerticalPadding = new System.Windows.Forms.Padding(0);
      this.ScrollBarStyleSettings.Width = 10;
      this.Size = new System.Drawing.Size(209, 100);
      this.ResumeLayout(false);

    }
  }
}
