using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Owner-drawn tree view with multiple selection. In Multi mode Ctrl+click toggles a node and
	/// Shift+click selects the visible range from the last clicked node; a click, a key or SelNode
	/// picks one node. While no node is picked, the selection is the SelectedNode alone. The focused node that is not selected is
	/// framed with UnselnodeBorderColor. Node texts are drawn once into cached images.
	/// </summary>
	[ToolboxBitmap(typeof(TreeView))]
	public class MSTreeView : TreeView
	{
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONDBLCLK = 0x203;
		private const int WM_RBUTTONDOWN = 0x204;

		private TreeViewMultiSelect _multiSelect = TreeViewMultiSelect.Classic;
		private bool _expendCollapceByDoubleClick = true;
		private Color _unselnodeBorderColor = Color.Black;
		private Hashtable _checkedNodes = new Hashtable();

		private List<TreeNode> _selectedNodes = new List<TreeNode>();
		private TreeNode _anchorNode;
		private TreeNode _nodeBeforeClick;
		private TreeNode _pressedNode;
		private bool _inDoubleClick;

		private Dictionary<TreeNode, NodeImage> _nodeImages = new Dictionary<TreeNode, NodeImage>();

		/// <summary>
		/// A node text drawn for one state and size.
		/// </summary>
		private class NodeImage
		{
			public string Text;
			public bool Selected;
			public Bitmap Bitmap;
		}

		public MSTreeView()
		{
			DrawMode = TreeViewDrawMode.OwnerDrawText;
		}

		/// <summary>
		/// Occurs when a node is clicked, after the selection has been updated.
		/// </summary>
		public event MouseEventHandler MouseClickEx;

		protected virtual void OnMouseClickEx(MouseEventArgs e)
		{
			if (MouseClickEx != null)
				MouseClickEx(this, e);
		}

		[Category("Behavior")]
		[DefaultValue(true)]
		public virtual bool ExpendCollapceByDoubleClick
		{
			get { return _expendCollapceByDoubleClick; }
			set { _expendCollapceByDoubleClick = value; }
		}

		[Category("Behavior")]
		[DefaultValue(TreeViewMultiSelect.Classic)]
		public virtual TreeViewMultiSelect MultiSelect
		{
			get { return _multiSelect; }
			set
			{
				if (_multiSelect != value)
				{
					_multiSelect = value;
					_selectedNodes.Clear();
					EraceNodeImageCashe();
				}
			}
		}

		/// <summary>
		/// The checked nodes, as keys.
		/// </summary>
		[Browsable(false)]
		public Hashtable CheckedNodes
		{
			get { return _checkedNodes; }
			set { _checkedNodes = value ?? new Hashtable(); }
		}

		[Category("Appearance")]
		public Color UnselnodeBorderColor
		{
			get { return _unselnodeBorderColor; }
			set
			{
				if (_unselnodeBorderColor != value)
				{
					_unselnodeBorderColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The selected nodes in selection order.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNode[] SelectedNodes
		{
			get
			{
				// Nodes removed from the tree meanwhile are no longer selected, and the node the
				// tree selects in place of a removed one is not picked.
				if (_selectedNodes.Count > 0)
					return _selectedNodes.FindAll(delegate(TreeNode n) { return n.TreeView == this; }).ToArray();
				return SelectedNode != null ? new TreeNode[] { SelectedNode } : new TreeNode[0];
			}
		}

		/// <summary>
		/// The focused node; setting it makes it the only selected node.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNode SelNode
		{
			get { return SelectedNode; }
			set
			{
				_selectedNodes.Clear();
				if (value != null)
					_selectedNodes.Add(value);
				_anchorNode = value;
				SelectedNode = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Removes from the selection every node under parent, at any depth, or every node when
		/// parent is null.
		/// </summary>
		public void DeselectAllParentNodes(TreeNode parent, bool redraw)
		{
			if (parent == null)
				_selectedNodes.Clear();
			else
				_selectedNodes.RemoveAll(delegate(TreeNode n) { return IsUnder(n, parent); });

			if (redraw)
				Invalidate();
		}

		/// <summary>
		/// Drops the cached node images, so they are drawn again with the current look.
		/// </summary>
		public void EraceNodeImageCashe()
		{
			foreach (NodeImage image in _nodeImages.Values)
				image.Bitmap.Dispose();
			_nodeImages.Clear();
			Invalidate();
		}

		private bool IsNodeSelected(TreeNode node)
		{
			if (_selectedNodes.Count > 0)
				return _selectedNodes.Contains(node);
			return node != null && node == SelectedNode;
		}

		private static bool IsUnder(TreeNode node, TreeNode parent)
		{
			for (TreeNode n = node.Parent; n != null; n = n.Parent)
			{
				if (n == parent)
					return true;
			}
			return false;
		}

		/// <summary>
		/// The expanded nodes from first to last as they are shown.
		/// </summary>
		private List<TreeNode> GetVisibleOrder()
		{
			List<TreeNode> list = new List<TreeNode>();
			AddVisible(Nodes, list);
			return list;
		}

		private static void AddVisible(TreeNodeCollection nodes, List<TreeNode> list)
		{
			foreach (TreeNode node in nodes)
			{
				list.Add(node);
				if (node.IsExpanded)
					AddVisible(node.Nodes, list);
			}
		}

		protected override void WndProc(ref Message m)
		{
			// The node focused before a click decides what Ctrl and Shift extend; the pressed node is
			// the one a drag from this press moves.
			if (m.Msg == WM_LBUTTONDOWN)
				_nodeBeforeClick = SelectedNode;
			if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
				_pressedNode = GetNodeAt((short)(long)m.LParam, (short)((long)m.LParam >> 16));

			if (m.Msg == WM_LBUTTONDBLCLK && !_expendCollapceByDoubleClick)
			{
				_inDoubleClick = true;
				try
				{
					base.WndProc(ref m);
				}
				finally
				{
					_inDoubleClick = false;
				}
				return;
			}
			base.WndProc(ref m);
		}

		protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
		{
			if (_inDoubleClick)
				e.Cancel = true;
			base.OnBeforeExpand(e);
		}

		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
		{
			if (_inDoubleClick)
				e.Cancel = true;
			base.OnBeforeCollapse(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			// Keyboard moves start a new single selection; mouse clicks are handled in
			// OnNodeMouseClick, and a node set by code leaves the picked nodes as they are.
			if (e.Action == TreeViewAction.ByKeyboard)
			{
				_selectedNodes.Clear();
				_selectedNodes.Add(e.Node);
				_anchorNode = e.Node;
			}
			Invalidate();
			base.OnAfterSelect(e);
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			if (e.Node.Checked)
				_checkedNodes[e.Node] = true;
			else
				_checkedNodes.Remove(e.Node);
			base.OnAfterCheck(e);
		}

		protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Left && HitTest(e.Location).Location != TreeViewHitTestLocations.PlusMinus)
				SelectByClick(e.Node);

			base.OnNodeMouseClick(e);
			OnMouseClickEx(new MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, 0));
		}

		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			// Mono gives the node under the pointer at the drag's first move, .NET the pressed one: the
			// drag moves the pressed node. A drag from a node outside the selection picks it first, as a
			// click on it would.
			TreeNode node = _pressedNode ?? e.Item as TreeNode;
			if (node != null && !IsNodeSelected(node))
				SelectByClick(node);
			// Mono keeps a press on an unfocused node pending through the drag, and on each move away
			// reads the highlighted node, which a SelectedNode set to null clears: the drag ends the press.
			FieldInfo pending = typeof(TreeView).GetField("select_mmove", BindingFlags.Instance | BindingFlags.NonPublic);
			if (pending != null)
				pending.SetValue(this, false);
			base.OnItemDrag(node != null ? new ItemDragEventArgs(e.Button, node) : e);
		}

		private void SelectByClick(TreeNode node)
		{
			Keys keys = ModifierKeys;

			if (_multiSelect == TreeViewMultiSelect.Multi && (keys & Keys.Control) != 0)
			{
				// The single selection before the click becomes the first picked node.
				if (_selectedNodes.Count == 0 && _nodeBeforeClick != null)
					_selectedNodes.Add(_nodeBeforeClick);

				if (_selectedNodes.Contains(node))
					_selectedNodes.Remove(node);
				else
					_selectedNodes.Add(node);
				_anchorNode = node;
			}
			else if (_multiSelect == TreeViewMultiSelect.Multi && (keys & Keys.Shift) != 0)
			{
				TreeNode anchor = _anchorNode ?? _nodeBeforeClick ?? node;
				List<TreeNode> visible = GetVisibleOrder();
				int from = visible.IndexOf(anchor);
				int to = visible.IndexOf(node);
				if (from < 0)
					from = to;

				_selectedNodes.Clear();
				for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
					_selectedNodes.Add(visible[i]);
			}
			else
			{
				_selectedNodes.Clear();
				_selectedNodes.Add(node);
				_anchorNode = node;
			}

			if (SelectedNode != node)
				SelectedNode = node;
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			EraceNodeImageCashe();
			base.OnFontChanged(e);
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			EraceNodeImageCashe();
			base.OnForeColorChanged(e);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			EraceNodeImageCashe();
			base.OnBackColorChanged(e);
		}

		/// <summary>
		/// Draws the node text from its cached image, made again when the text, the selection state
		/// or the size changed. The focused node outside the selection gets a frame.
		/// </summary>
		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			if (DrawMode == TreeViewDrawMode.Normal || e.Node == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
			{
				e.DrawDefault = true;
				base.OnDrawNode(e);
				return;
			}

			bool selected = IsNodeSelected(e.Node) && (Focused || !HideSelection);

			NodeImage image;
			if (!_nodeImages.TryGetValue(e.Node, out image) || image.Text != e.Node.Text || image.Selected != selected
				|| image.Bitmap.Size != e.Bounds.Size)
			{
				if (image != null)
					image.Bitmap.Dispose();
				image = new NodeImage();
				image.Text = e.Node.Text;
				image.Selected = selected;
				image.Bitmap = DrawNodeImage(e.Node, e.Bounds.Size, selected);
				_nodeImages[e.Node] = image;
			}
			e.Graphics.DrawImage(image.Bitmap, e.Bounds.Location);

			if (!selected && e.Node == SelectedNode && _selectedNodes.Count > 0 && !_unselnodeBorderColor.IsEmpty)
			{
				using (Pen pen = new Pen(_unselnodeBorderColor))
					e.Graphics.DrawRectangle(pen, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
			}
			base.OnDrawNode(e);
		}

		private Bitmap DrawNodeImage(TreeNode node, Size size, bool selected)
		{
			Color back = selected ? SystemColors.Highlight : (node.BackColor.IsEmpty ? BackColor : node.BackColor);
			Color fore = selected ? SystemColors.HighlightText : (node.ForeColor.IsEmpty ? ForeColor : node.ForeColor);

			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(back);
				TextRenderer.DrawText(g, node.Text, node.NodeFont ?? Font, new Rectangle(Point.Empty, size), fore,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
			}
			return bitmap;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (NodeImage image in _nodeImages.Values)
					image.Bitmap.Dispose();
				_nodeImages.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
