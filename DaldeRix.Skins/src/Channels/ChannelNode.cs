using System;
using System.ComponentModel;

namespace DaldeRix.Skins.Channels
{
    /// <summary>
    /// Class the stands for a channel or a folder.
    /// </summary>
    /// <remarks>
    /// The ChannelNode class stands for each folder or channel in the ChannelListView.
    /// </remarks>
    public class ChannelNode : TreeNodeBase<ChannelNode, ChannelNodeCollection>, IDisposable
    {
        #region Construction

        /// <summary>
        /// -1 until the owning collection assigns a position through SetIndex.
        /// </summary>
        private int _index;
        private ChannelInfo _info;
        private bool _isExpanded;

        private ChannelNode(ChannelListViewBase channelView, ChannelInfo info, string text)
            : base(channelView, text)
        {
            _info = info;
            _index = -1;
            _isExpanded = false;
        }

        /// <summary>
        /// Create a channel or folder node in the ChannelListView.
        /// </summary>
        public ChannelNode()
            : this(null, null, null)
        {
        }

        /// <summary>
        /// Create a folder node in the ChannelListView.
        /// </summary>
        /// <remarks>
        /// The folder node only has caption information but no channel information.
        /// </remarks>
        /// <param name="text">The content on the folder node.</param>
        public ChannelNode(string text)
            : this(null, null, text)
        {
        }

        /// <summary>
        /// Create a channel node in the ChannelListView.
        /// </summary>
        /// <param name="info">The channel on the channel node.</param>
        public ChannelNode(ChannelInfo info)
            : this(null, info, null)
        {
        }

        #endregion

        /// <summary>
        /// Unlike the public constructors, this one binds the node to a host control.
        /// </summary>
        internal ChannelNode(ChannelListViewBase channelView)
            : this(channelView, null, null)
        {
        }

        #region Public Properties

        /// <summary>
        /// The control that contains this node.
        /// </summary>
        [Browsable(false)]
        public ChannelListViewBase ChannelView
        {
            get { return (ChannelListViewBase)HostControl; }
        }

        /// <summary>
        /// The index of the current node in its tree.
        /// </summary>
        public override int Index
        {
            get { return _index; }
        }

        [Browsable(false)]
        public ChannelInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// Get whether the current node is expanded.
        /// </summary>
        /// <remarks>
        /// If this is a channel node, it is always returned false.
        /// </remarks>
        public bool IsExpanded
        {
            // Channel nodes always report false, even after ExpandInternal has set the flag.
            get
            {
                if (NodeType == ChannelNodeType.Channel)
                    return false;
                return _isExpanded;
            }
        }

        /// <summary>
        /// Gets or sets whether the current node is selected.
        /// </summary>
        /// <remarks>
        /// This property can be set by users.
        /// </remarks>
        public bool IsSelected
        {
            get { return ChannelView != null && ChannelView.IsSelected(this); }
            // Does nothing while the node has no host control.
            set
            {
                if (ChannelView != null)
                    if (value)
                        ChannelView.SelectNode(this);
                    else
                        ChannelView.UnSelectNode(this);
            }
        }

        /// <summary>
        /// Gets the type of the current node.
        /// </summary>
        [Browsable(false)]
        public ChannelNodeType NodeType
        {
            // The type depends only on Info. Assigning or clearing Info switches the node between
            // channel and folder.
            get
            {
                if (Info == null)
                    return ChannelNodeType.Folder;
                else
                    return ChannelNodeType.Channel;
            }
        }
        /// <summary>
        /// Gets or sets the caption on the current node.
        /// </summary>
        public override string Text
        {
            get
            {
                if (Info != null)
                    return Info.Caption;
                else
                    return base.Text;
            }
            // A channel caption is stored in Info, and the host is repainted only when the value
            // actually changes. Folder text goes to the base node.
            set
            {
                if (Info != null)
                {
                    if (Info.Caption != value) 
                    {
                        Info.Caption = value;
                        InvalidateHostControl();
                    }
                } else
                    base.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets the virtual size of the current folder node.
        /// </summary>
        [DefaultValue(0)]
        public int VirtualSize
        {
            get { return Nodes.VirtualSize; }
            set { Nodes.VirtualSize = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Collapses the current folder node.
        /// </summary>
        public virtual void Collapse()
        {
            // The collapsed event is raised only on a real state change and only with a host
            // control.
            if (IsExpanded)
            {
                _isExpanded = false;
                if (ChannelView != null)
                    ChannelView.RaiseNodeCollapsed(new ChannelNodeEventArgs(this));
            }
        }

        /// <summary>
        /// Changes state without raising NodeCollapsed.
        /// </summary>
        internal void CollapseInternal()
        {
            _isExpanded = false;
        }

        /// <summary>
        /// Create a new node collection.
        /// </summary>
        /// <returns>A new node collection.</returns>
        /// <remarks>
        /// The user can overload this function to create a custom node collection.
        /// </remarks>
        protected override ChannelNodeCollection CreateNodeCollection()
        {
            return new ChannelNodeCollection(this);
        }

        /// <summary>
        /// Expands the current folder node.
        /// </summary>
        public virtual void Expand()
        {
            // ValidateExpanding runs before NodeExpanded is raised, so handlers see a validated
            // state.
            if (!IsExpanded && NodeType == ChannelNodeType.Folder)
            {
                _isExpanded = true;
                if (ChannelView != null)
                {
                    ChannelView.ValidateExpanding(this);
                    ChannelView.RaiseNodeExpanded(new ChannelNodeEventArgs(this));
                }
            }
        }

        /// <summary>
        /// Raises no event, ignores the node type and requires ChannelView to be set.
        /// </summary>
        internal void ExpandInternal()
        {
            _isExpanded = true;
            ChannelView.ValidateExpanding(this);
        }

        internal void SetIndex(int index)
        {
            _index = index;
        }

        /// <summary>
        /// Provide the description of the current node.
        /// </summary>
        /// <returns>The description of the current node.</returns>
        public override string ToString()
        {
            // For channels Text is the caption, so the formatted form is reached only when the
            // caption is null or empty.
            if (!string.IsNullOrEmpty(Text))
                return base.ToString();

            if (Info != null)
                return string.Format("{0} : \"{1}\"", GetType().Name, Info.Caption);
            return GetType().Name;
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            if (Info != null)
                Info.Reset();

            // Takes a snapshot before Clear empties the dictionary, then disposes the children
            // recursively. Only loaded children are disposed; virtual entries never created are
            // left alone.
            ChannelNode[] nodes = Nodes.GetAllLoadedItems();
            Nodes.Clear();

            foreach (ChannelNode node in nodes)
                node.Dispose();

        }

        #endregion

    }
}
