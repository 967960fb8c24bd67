/*
 * Implements a skinned channel list control on top of ChannelListViewBase. It adds multi-node
 * selection, in-place text editing, hover tool tips, keyboard paging and a delayed refresh after
 * wheel scrolling. The selection lives in _selectedNodes. Assigning CurrentNode reaches
 * OnCurrentNodeChanged, which makes that node the only selected one unless _changeSelectedNodes is
 * off, so many methods save, clear and restore that flag around the assignment. Mouse handling
 * runs in three steps: OnMouseDown records the pressed node and point, OnMouseMove picks a drag, a
 * drag-selection or Ctrl toggling once the pointer passes a threshold, and OnMouseUp commits a
 * plain click and resets that state. Ctrl and Shift flags come from key events and are cleared on
 * key up and on focus loss.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using DaldeRix.Skins.Channels;
using DaldeRix.Skins.StyleModes;
using DaldeRix.Skins.HelpControls;
using DaldeRix.DVBLib_PE.MeldaTra.Station;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Every change to the selection ends in OnSelectedNodesChanged, which raises
	/// SelectedNodesChanged, hides the tool tip and repaints.
	/// </summary>
	public class GUIChannelListView : ChannelListViewBase, ISkinPaintControl
	{
		#region ToolTipTag private class

		/// <summary>
		/// Holds the values a tool tip shows and is stored in the tool tip's Tag, so ShowToolTip
		/// can tell by value equality whether the tip under the cursor has changed.
		/// </summary>
		private class ToolTipTag
		{
			private Color _backColor;
			private Rectangle _bounds;
			private Font _font;
			private Color _foreColor;
			private string _text;

			public ToolTipTag(Rectangle bounds, string text, Color backColor, Color foreColor, Font font)
			{
				_bounds = bounds;
				_text = text;
				_backColor = backColor;
				_foreColor = foreColor;
				_font = font;
			}

			public Color BackColor
			{
				get { return _backColor; }
				set { _backColor = value; }
			}
			public Rectangle Bounds
			{
				get { return _bounds; }
			}
			public Font Font
			{
				get { return _font; }
			}
			public Color ForeColor
			{
				get { return _foreColor; }
				set { _foreColor = value; }
			}
			public string Text
			{
				get { return _text; }
			}

			public override bool Equals(object obj)
			{
				if (obj is ToolTipTag)
				{
					ToolTipTag tttObj = (ToolTipTag)obj;
					// Two tags are equal only when all five values match, so two spots with the
					// same text but different bounds still count as a change.
					return Bounds == tttObj.Bounds && Font == tttObj.Font && Text == tttObj.Text && BackColor == tttObj.BackColor && ForeColor == tttObj.ForeColor;
				}
				return false;
			}

			public override int GetHashCode()
			{
				// Combines the same five fields that Equals compares, so equal tags hash alike.
				return Bounds.GetHashCode() ^ Font.GetHashCode() ^ Text.GetHashCode() ^ BackColor.GetHashCode() ^ ForeColor.GetHashCode();
			}
		}

		#endregion

		/// <summary>
		/// Pointer distance in pixels, measured on the larger axis, that must be exceeded after a
		/// press before OnMouseMove treats the motion as a gesture; with 2, a move of 3 pixels
		/// counts.
		/// </summary>
		private const int MinimumMouseMoveLegnth = 2;
		private const int MouseWheelCount = 3;
		/// <summary>
		/// Number of visible-node steps taken by Page Up and Page Down.
		/// </summary>
		private const int PageLength = 10;
		/// <summary>
		/// Width in pixels at the right edge of a node's visible bounds where IsNodePoint never
		/// reports a hit; with bounds Right at 200, points with X above 190 miss.
		/// </summary>
		private const int RightSelectionArray = 10;

		private NodeTextEditor _editTextBox;
		/// <summary>
		/// Set once the move threshold is passed during a press; while set, OnMouseUp does not
		/// treat the release as a click.
		/// </summary>
		private bool _isMouseMoved;
		private bool _keyCtrl;
		private bool _keyShift;
		/// <summary>
		/// Node under the pointer at the last press, or null; reset in OnMouseUp.
		/// </summary>
		private ChannelNode _mouseDownNode;
		private Point _mouseDownPoint;
		/// <summary>
		/// True while a left-button drag extends the selection from CurrentNode to the node under
		/// the pointer.
		/// </summary>
		private bool _mouseSelecting;
		/// <summary>
		/// Node under the pointer at the previous move event, so a Ctrl drag toggles each node once
		/// on entering it rather than on every move.
		/// </summary>
		private ChannelNode _lastMouseMoveNode;
		/// <summary>
		/// When true, assigning CurrentNode replaces the selection with that node; it is turned off
		/// briefly where the current node must move without touching the selection.
		/// </summary>
		private bool _changeSelectedNodes;
		/// <summary>
		/// Set after a Ctrl-click or a drag-selection; the next Shift navigation first clears the
		/// old selection through ClearSelectedNodesIfNeed.
		/// </summary>
		private bool _doesNeedToClearSelectedNodes;
		/// <summary>
		/// Selection in insertion order; SelectedNode returns its last element.
		/// </summary>
		private List<ChannelNode> _selectedNodes;
		private ExtendedToolTip _toolTip;
		private Color _defaultToolTipBackColor;
		private StringFormat _textStringFormat;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Process-wide switch: when true, a caption tool tip is moved down by the caption height
		/// so it appears below the caption.
		/// </summary>
		public static bool g_ShowCaptionToolTipBottom = true;
		/// <summary>
		/// Process-wide switch that makes ShowToolTip(node, point) return at once.
		/// </summary>
		public static bool g_DisableToolTip = false;

		public GUIChannelListView()
		{
			_changeSelectedNodes = true;
			_defaultToolTipBackColor = SystemColors.Info;
			_doesNeedToClearSelectedNodes = false;
			_keyCtrl = false;
			_keyShift = false;
			_selectedNodes = new List<ChannelNode>();
			_lastMouseMoveNode = null;
			InitializeComponent();
		}

		/// <summary>
		/// Also drops the selection, so SelectedNodes holds no disposed nodes.
		/// </summary>
		public override void ClearAndDisposeNodes()
		{
			base.ClearAndDisposeNodes();
			_selectedNodes.Clear();
		}

		protected override double DefaultDeltaValue
		{
			get { return 3; }
		}

		[Bindable(true), DefaultValue(typeof(Color), "Info")]
		public Color DefaultToolTipBackColor
		{
			get { return _defaultToolTipBackColor; }
			set { _defaultToolTipBackColor = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsEditing
		{
			// Editing is active exactly while the NodeTextEditor created by BeginEditNode exists;
			// EndEditNode disposes it and resets the field to null.
			get { return _editTextBox != null; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChannelNode SelectedNode
		{
			// Returns the most recently added selected node, or null when nothing is selected.
			get
			{
				ChannelNode[] selNodes = SelectedNodes;
				return selNodes.Length > 0 ? selNodes[selNodes.Length - 1] : null;
			}
			set
			{
				// A collapsed direct parent is expanded first, so the node is visible before it
				// becomes current; only the direct parent is checked.
				if (value != null)
				{
					if (value.Parent != null)
					{
						if (!value.Parent.IsExpanded)
						{
							value.Parent.ExpandInternal();
						}
					}
				}
				// This assignment normally also makes the node the only selected one, through
				// OnCurrentNodeChanged.
				CurrentNode = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ChannelNode[] SelectedNodes
		{
			get { return _selectedNodes.ToArray(); }
			// Replaces the whole selection and raises the change notification even when the
			// contents are unchanged; a null array makes AddRange throw after the list has already
			// been cleared.
			set
			{
				_selectedNodes.Clear();
				_selectedNodes.AddRange(value);
				OnSelectedNodesChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Created on first use with top-left alignment and ellipsis trimming; ShowToolTip measures
		/// tip text with it.
		/// </summary>
		private StringFormat TextStringFormat
		{
			get
			{
				if (_textStringFormat == null)
				{
					_textStringFormat = SkinControlPaint.ContentAlignmentToStringFormat(ContentAlignment.TopLeft);
					_textStringFormat.Trimming = StringTrimming.EllipsisCharacter;
				}
				return _textStringFormat;
			}
		}

		public event ChannelNodesDragEventHandler ItemDrag;
		public event ChannelNodeMouseClickEventHandler NodeMouseClick;
		public event ChannelNodeMouseClickEventHandler NodeMouseDoubleClick;
		public event ChannelNodeEventHandler NodeMouseHover;
		public event ChannelNodeEventHandler NodeTextChanged;
		public event EventHandler SelectedNodesChanged;

		/// <summary>
		/// Maps each saved tag to a root index and an optional child index; a child index below
		/// zero means a top-level node, and tags the mapper cannot resolve are skipped.
		/// </summary>
		public override void internalRestoreState(IGetNodeTagIndexes gni, ChannelListViewState state)
		{
			base.internalRestoreState(gni, state);
			List<ChannelNode> selNodes = new List<ChannelNode>();
			foreach (object selNodeTag in state.SelectedNodes)
			{
				int rootIndex;
				int childIndex;
				if (gni.IGetNodeTagIndexes_Get(selNodeTag, out rootIndex, out childIndex))
				{
					if (childIndex >= 0)
					{
						selNodes.Add(Nodes[rootIndex].Nodes[childIndex]);
					}
					else
					{
						selNodes.Add(Nodes[rootIndex]);
					}
				}
			}
			SelectedNodes = selNodes.ToArray();
		}

		/// <summary>
		/// Saves the selection as node Tag values in selection order, which internalRestoreState
		/// maps back to nodes.
		/// </summary>
		public override ChannelListViewState internalSaveState()
		{
			ChannelListViewState state = base.internalSaveState();
			foreach (ChannelNode selNode in _selectedNodes)
			{
				state.SelectedNodes.Add(selNode.Tag);
			}
			return state;
		}

		protected virtual void OnItemDrag(ChannelNodesDragEventArgs e)
		{
			if (ItemDrag != null)
			{
				ItemDrag(this, e);
			}
		}

		/// <summary>
		/// Node of the last click; OnMouseMove shows no hover tip while the pointer stays over it,
		/// so the tip closed by the click does not reappear at once.
		/// </summary>
		ChannelNode LastClickedNode = null;
		protected virtual void OnNodeMouseClick(ChannelNodeMouseClickEventArgs e)
		{
			HideToolTip();
			LastClickedNode = e.Node;
			if (NodeMouseClick != null)
			{
				NodeMouseClick(this, e);
			}
		}

		protected virtual void OnNodeMouseDoubleClick(ChannelNodeMouseClickEventArgs e)
		{
			if (NodeMouseDoubleClick != null)
			{
				NodeMouseDoubleClick(this, e);
			}
		}

		protected virtual void OnNodeMouseHover(ChannelNodeEventArgs e)
		{
			if (NodeMouseHover != null)
			{
				NodeMouseHover(this, e);
			}
		}

		protected virtual void OnNodeTextChanged(ChannelNodeEventArgs e)
		{
			if (NodeTextChanged != null)
			{
				NodeTextChanged(this, e);
			}
		}

		/// <summary>
		/// With no current node, the first selected node becomes current while _changeSelectedNodes
		/// is off, so that assignment does not shrink the selection to one node; the flag's old
		/// value is then restored.
		/// </summary>
		protected virtual void OnSelectedNodesChanged(EventArgs e)
		{
			if (CurrentNode == null)
			{
				if (_selectedNodes.Count > 0)
				{
					bool changeSelectedNodes = _changeSelectedNodes;
					_changeSelectedNodes = false;
					CurrentNode = _selectedNodes[0];
					_changeSelectedNodes = changeSelectedNodes;
				}
			}

			if (SelectedNodesChanged != null)
			{
				SelectedNodesChanged(this, e);
			}
			HideToolTip();
			Invalidate();
		}

		/// <summary>
		/// Hit test that decides whether a drag starts on a node's content: channels hit only on a
		/// visible caption, and folders hit on the image or on the measured text width.
		/// </summary>
		protected bool IsNodePoint(ChannelNode node, Point pt)
		{
			Rectangle nodeBounds = GetVisibleNodeBounds(node);
			if (nodeBounds == Rectangle.Empty)
			{
				return false;
			}
			if (pt.X > nodeBounds.Right - RightSelectionArray)
			{
				return false;
			}
			Point ptWithoutOffset = pt;
			switch (node.NodeType)
			{
				case ChannelNodeType.Folder:
					return IsNodePoint_Folder(node, ptWithoutOffset, nodeBounds, FolderStyle);
				default:
					if (Mode == ChannelListViewMode.Compact)
					{
						return IsNodePoint_Channel(node, ptWithoutOffset, nodeBounds, ChannelCompactStyle);
					}
					return IsNodePoint_Channel(node, ptWithoutOffset, nodeBounds, ChannelLargeStyle);
			}
		}

		/// <summary>
		/// Проверка точки на вхождение в Caption
		/// </summary>
		private bool IsNodePoint_Channel(ChannelNode node, Point pt, Rectangle nodeBounds, ChannelNodeStyleSettings style)
		{
			// The caption rectangle is taken from the selected or the unselected style, matching
			// how the node is currently drawn.
			ChannelNodeStyleSettings.StateStyleSettings stateStyle = node.IsSelected ? style.Selected : style.Unselected;
			Rectangle rectCaption = ChannelListViewRender.CalcCaptionRect(nodeBounds, stateStyle, Mode == ChannelListViewMode.Compact, node);

			if (stateStyle.Caption.Visible && rectCaption.Contains(pt))
				return true;

			return false;
		}

		private bool IsNodePoint_Folder(ChannelNode node, Point pt, Rectangle nodeBounds, ChannelFolderStyleSettings style)
		{
			Image image;
			if (node.IsExpanded)
			{
				image = style.ExpendedImage;
			}
			else
			{
				image = style.CollapsedImage;
			}

			Font font;
			if (node.IsSelected)
			{
				font = style.Selected.Font;
			}
			else
			{
				font = style.Unselected.Font;
			}
			Rectangle imageBounds;
			Rectangle textBounds;
			// Splits the node bounds into text and image areas according to TextImageRelation.
			SkinControlPaint.GetTextImageRectangles(nodeBounds, image, node.Text, style.TextImageRelation, out textBounds, out imageBounds);
			if (imageBounds.Contains(pt))
			{
				return true;
			}
			if (textBounds.Contains(pt))
			{
				Size textSize;
				// The text rectangle can be wider than the text itself, so the measured width
				// decides the hit; left-aligned text 60 pixels wide in bounds starting at X 20
				// hits only up to X 80.
				textSize = TextRenderer.MeasureText(node.Text, font, textBounds.Size);
				if (style.TextAlign == ContentAlignment.BottomLeft || style.TextAlign == ContentAlignment.MiddleLeft || style.TextAlign == ContentAlignment.TopLeft)
				{
					if (pt.X > textBounds.X + textSize.Width)
					{
						return false;
					}
					return true;
				}
				else if (style.TextAlign == ContentAlignment.BottomRight || style.TextAlign == ContentAlignment.MiddleRight || style.TextAlign == ContentAlignment.TopRight)
				{
					if (pt.X < textBounds.Right - textSize.Width)
					{
						return false;
					}
					return true;
				}
				else
				{
					// For centred text with bounds at X 0, width 200 and text 60 wide, the hit
					// range is X 70 to 130.
					int center = textBounds.X + textBounds.Width / 2;
					int halfTextLength = textSize.Width / 2;
					if (pt.X < center - halfTextLength || pt.X > center + halfTextLength)
					{
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Throws when the node belongs to another view. Makes the node current, or, if it already
		/// is current, the only selected node with the scroll point recalculated; then places a
		/// NodeTextEditor over its text area with matching font and alignment.
		/// </summary>
		public void BeginEditNode(ChannelNode node)
		{
			if (node.ChannelView != this)
			{
				throw new IncorrectParentChannelViewException();
			}
			if (CurrentNode != node)
			{
				CurrentNode = node;
			}
			else
			{
				if (SelectedNodes.Length != 1 || !node.IsSelected)
				{
					SelectedNodes = new ChannelNode[] { node };
				}
				CalculateScrollPoint();
			}
			Font textFont;
			Rectangle textBounds;
			HorizontalAlignment textAlign;
			GetNodeTextParams(node, out textFont, out textBounds, out textAlign);

			_editTextBox = new NodeTextEditor();
			_editTextBox.Bounds = textBounds;
			_editTextBox.Font = textFont;
			_editTextBox.Tag = node;
			_editTextBox.Text = node.Text;
			_editTextBox.TextAlign = textAlign;
			// When the editor ends editing, control returns to EndEditNode with the editor's
			// accept flag.
			_editTextBox.EndEdit += EditTextBox_EndEdit;
			_editTextBox.Parent = this;
			_editTextBox.Focus();
		}

		/// <summary>
		/// Does nothing when no edit is active. Otherwise it writes the editor text to the node
		/// only when accept is true and the text differs, raising NodeTextChanged, then unhooks,
		/// detaches and disposes the editor.
		/// </summary>
		public void EndEditNode(bool accept)
		{
			if (_editTextBox != null)
			{
				_editTextBox.EndEdit -= EditTextBox_EndEdit;
				ChannelNode node = (ChannelNode)_editTextBox.Tag;
				if (accept)
				{
					if (node.Text != _editTextBox.Text)
					{
						node.Text = _editTextBox.Text;
						OnNodeTextChanged(new ChannelNodeEventArgs(node));
					}
				}
				_editTextBox.Parent = null;
				_editTextBox.Dispose();
				_editTextBox = null;
			}
		}

		/// <summary>
		/// Unless _changeSelectedNodes is off, a new non-null current node becomes the only
		/// selection; a null current node leaves the selection as it is.
		/// </summary>
		protected override void OnCurrentNodeChanged(EventArgs e)
		{
			base.OnCurrentNodeChanged(e);
			if (_changeSelectedNodes)
			{
				if (CurrentNode != null)
				{
					_selectedNodes.Clear();
					_selectedNodes.Add(CurrentNode);
					OnSelectedNodesChanged(EventArgs.Empty);
				}
			}

			CompleteVisibleNodes();
		}

		protected override void OnNodeCollapsed(ChannelNodeEventArgs e)
		{
			// Any active edit is committed before the layout changes under it.
			EndEditNode(true);
			base.OnNodeCollapsed(e);
		}

		protected override void OnNodeExpanded(ChannelNodeEventArgs e)
		{
			EndEditNode(true);
			base.OnNodeExpanded(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			// Modifier flags are cleared on focus loss because the matching key release may go to
			// another control.
			_keyCtrl = false;
			_keyShift = false;
			base.OnLostFocus(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			ChannelNode node = GetNodeAt(e.Location);
			if (node != null)
			{
				OnNodeMouseDoubleClick(new ChannelNodeMouseClickEventArgs(node, e.Button, e.Clicks, e.X, e.Y));
			}
		}

		/// <summary>
		/// Ctrl with the left button toggles the node and makes it current without replacing the
		/// selection. Shift with the left button selects the visible run from the current node.
		/// Otherwise a press on an unselected node makes it the only selection; a press on a node
		/// already selected changes nothing here, so the whole selection can still be dragged.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			EndEditNode(true);
			_mouseDownPoint = e.Location;
			_isMouseMoved = false;
			_mouseSelecting = false;
			_mouseDownNode = GetNodeAt(e.Location);
			if (_mouseDownNode != null)
			{
				if (e.Button == MouseButtons.Left && _keyCtrl)
				{
					_mouseDownNode.IsSelected = !_mouseDownNode.IsSelected;
					_changeSelectedNodes = false;
					CurrentNode = _mouseDownNode;
					_changeSelectedNodes = true;
					// The next Shift navigation must start from a fresh selection.
					_doesNeedToClearSelectedNodes = true;
				}
				else if (e.Button == MouseButtons.Left && _keyShift)
				{
					SelectNodesFromCurrent(_mouseDownNode);
				}
				else if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
				{
					if (!_mouseDownNode.IsSelected)
					{
						CurrentNode = _mouseDownNode;
					}
				}
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// The tip is hidden only when the cursor is really outside the client area.
			if ((ClientRectangle.Contains(PointToClient(Cursor.Position))) == false)
				HideToolTip();
			base.OnMouseLeave(e);
		}

		/// <summary>
		/// With a button held, the first move past the threshold picks the gesture: drag the
		/// selection, start a drag-selection, or, when no node was pressed, start a drag-selection
		/// from the node now under the pointer. Later moves extend that selection or, with Ctrl,
		/// toggle each newly entered node. Without a button, a hover tip is shown.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			ChannelNode node = GetNodeAt(e.Location);
			if (e.Button != MouseButtons.None)
			{
				HideToolTip();
				if (node != null)
				{
					if (!_isMouseMoved)
					{
						int xDistance = _mouseDownPoint.X - e.Location.X;
						int yDistance = _mouseDownPoint.Y - e.Location.Y;
						// The larger of the horizontal and vertical offsets; a move of (-1, 4)
						// gives 4, which exceeds the threshold.
						int moveDistance = Math.Abs(xDistance) > Math.Abs(yDistance) ? Math.Abs(xDistance) : Math.Abs(yDistance);

						if (moveDistance > MinimumMouseMoveLegnth)
						{
							_isMouseMoved = true;
							if (!_keyCtrl)
							{
								if (_mouseDownNode != null)
								{
									ChannelNode[] selNodes = SelectedNodes;
									// A drag starts when the node under the pointer is part of a
									// multi-node selection or the pointer is on its caption or
									// folder label; otherwise a left drag selects a range instead.
									if (_keyShift == false && ((node.IsSelected && selNodes.Length > 1) || IsNodePoint(node, e.Location)))
									{
										OnItemDrag(new ChannelNodesDragEventArgs(e.Button, selNodes));
									}
									else if (e.Button == MouseButtons.Left)
									{
										_mouseSelecting = true;
									}
								}
								else if (!_keyShift && !_keyCtrl && e.Button == MouseButtons.Left)
								{
									Rectangle viewNodes = ContentBounds;
									// Only a press left of the content area's right edge and above
									// its bottom edge may start this selection.
									if (_mouseDownPoint.X < viewNodes.Right && _mouseDownPoint.Y < viewNodes.Bottom)
									{
										CurrentNode = node;
										_mouseSelecting = true;
									}
								}
							}
						}
					}
					else if (_mouseSelecting)
					{
						if (node != null)
						{
							_doesNeedToClearSelectedNodes = true;
							SelectNodesFromCurrent(node);
						}
					}
					else if (_keyCtrl && _lastMouseMoveNode != node)
					{
						node.IsSelected = !node.IsSelected;
					}
				}
			}
			else
			{
				// No tip appears while the pointer stays over the node last clicked; once it
				// reaches another node, that memory is cleared.
				if (LastClickedNode == null || LastClickedNode != node)
				{
					LastClickedNode = null;
					ShowToolTip(node, e.Location);
				}
			}
			_lastMouseMoveNode = node;
			base.OnMouseMove(e);
		}

		/// <summary>
		/// A release without movement or modifiers is a click. Left makes the pressed node current,
		/// and so the only selection, or reduces the selection to it if it was already current;
		/// right makes it current while keeping the selection. Either way NodeMouseClick is raised.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				if (!_isMouseMoved && !_keyCtrl && !_keyShift && _mouseDownNode != null)
				{
					if (CurrentNode != _mouseDownNode)
					{
						if (e.Button == MouseButtons.Left)
						{
							CurrentNode = _mouseDownNode;
						}
						else
						{
							_changeSelectedNodes = false;
							CurrentNode = _mouseDownNode;
							_changeSelectedNodes = true;
						}
					}
					else if (e.Button == MouseButtons.Left && SelectedNodes.Length != 1)
					{
						SelectedNodes = new ChannelNode[] { _mouseDownNode };
					}
					OnNodeMouseClick(new ChannelNodeMouseClickEventArgs(_mouseDownNode, e.Button, e.Clicks, e.X, e.Y));
				}
			}
			_mouseDownNode = null;
			_isMouseMoved = false;
			_mouseSelecting = false;
			base.OnMouseUp(e);
			CompleteVisibleNodes();
			Invalidate();
			// For a right release with a context menu, when the pointer is over a node other than
			// SelectedNode, the menu opens at the cursor's X, vertically centred on SelectedNode's
			// row.
			if (e.Button == MouseButtons.Right)
			{
				if (ContextMenuStrip != null)
				{
					ChannelNode nodeAt = GetNodeAt(PointToClient(Control.MousePosition));
					if (nodeAt != null && nodeAt != SelectedNode && Array.IndexOf(SelectedNodes, SelectedNode) >= 0)
					{
						Rectangle vb = GetVisibleNodeBounds(SelectedNode);
						Rectangle rect = RectangleToScreen(vb);
						ContextMenuStrip.Show(new Point(Control.MousePosition.X, rect.Y + rect.Height / 2));
					}
				}
			}
		}

		// обновление
		Timer colmpleteTimer;
		Timer EpgRefreshTimer;
		/// <summary>
		/// Each wheel event restarts the 500 ms timer, so CompleteVisibleNodes and a repaint run
		/// once after scrolling stops rather than for every event.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			colmpleteTimer.Enabled = false;
			colmpleteTimer.Enabled = true;
		}

		/// <summary>
		/// Navigation keys are handled only without Alt and Ctrl, and Shift extends the selection.
		/// The modifier flags record whether the pressed key is the modifier itself, so pressing
		/// any other key clears them.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (!e.Alt && !e.Control)
			{
				switch (e.KeyCode)
				{
					case Keys.Down:
						KeyDown_Down(e.Shift);
						break;
					case Keys.End:
						KeyDown_End(e.Shift);
						break;
					case Keys.Home:
						KeyDown_Home(e.Shift);
						break;
					case Keys.Next:
						KeyDown_PageDown(e.Shift);
						break;
					case Keys.Prior:
						KeyDown_PageUp(e.Shift);
						break;
					case Keys.Up:
						KeyDown_Up(e.Shift);
						break;
				}

				// Enter without Shift expands or collapses the current node.
				if (!e.Shift && e.KeyCode == Keys.Return)
				{
					KeyDown_Enter();
				}
				_keyShift = e.KeyCode == Keys.ShiftKey;
			}
			_keyCtrl = e.KeyCode == Keys.ControlKey;
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Shift+Down moves the current node with selection replacement switched off. It then adds
		/// the new node, or, when that node was already selected (moving back over a range),
		/// deselects the node left behind.
		/// </summary>
		private void KeyDown_Down(bool shift)
		{
			if (shift == true)
			{
				bool changeSel = _changeSelectedNodes;
				_changeSelectedNodes = false;
				ChannelNode prevNode = CurrentNode;
				GotoDown();
				if (prevNode != CurrentNode)
				{
					ClearSelectedNodesIfNeed(prevNode);
					if (CurrentNode.IsSelected)
					{
						prevNode.IsSelected = false;
					}
					else
					{
						CurrentNode.IsSelected = true;
					}
				}
				_changeSelectedNodes = changeSel;
			}
			else
			{
				GotoDown();
				if (_selectedNodes.Count <= 1)
				{
					_doesNeedToClearSelectedNodes = false;
				}
			}
			// иначе на некоторых нодах всё сбивается
			_doesNeedToClearSelectedNodes = false;
		}

		/// <summary>
		/// End jumps to the last expanded node. With Shift it walks forward over every visible
		/// node, adding unselected ones or removing the node just left when the next one is already
		/// selected, then makes the last node current without touching the selection.
		/// </summary>
		private void KeyDown_End(bool shift)
		{
			ChannelNode lastChannelNode = GetLastExpandedNode();
			if (CurrentNode == null || !shift)
			{
				CurrentNode = lastChannelNode;
				_doesNeedToClearSelectedNodes = false;
			}
			else
			{
				ClearSelectedNodesIfNeed(CurrentNode);
				ChannelNode changeNode = CurrentNode;
				for (;;)
				{
					ChannelNode nextNode = GetNextVisibleNode(changeNode);
					if (nextNode == null)
					{
						break;
					}
					if (nextNode.IsSelected)
					{
						_selectedNodes.Remove(changeNode);
					}
					else
					{
						_selectedNodes.Add(nextNode);
					}
					changeNode = nextNode;
				}
				bool changeSelectedNodes = _changeSelectedNodes;
				_changeSelectedNodes = false;
				CurrentNode = lastChannelNode;
				_changeSelectedNodes = changeSelectedNodes;
				OnSelectedNodesChanged(EventArgs.Empty);
			}
			CompleteVisibleNodes();
			Invalidate();
		}

		private void KeyDown_Enter()
		{
			if (CurrentNode != null)
			{
				if (CurrentNode.IsExpanded)
				{
					CurrentNode.Collapse();
				}
				else
				{
					CurrentNode.Expand();
				}
			}
		}

		private void KeyDown_Home(bool shift)
		{
			// Home needs at least one top-level node, because Nodes[0] is read before any check.
			ChannelNode firstChannelNode = Nodes[0];
			if (CurrentNode == null || !shift)
			{
				CurrentNode = firstChannelNode;
				_doesNeedToClearSelectedNodes = false;
			}
			else
			{
				ClearSelectedNodesIfNeed(CurrentNode);
				ChannelNode changeNode = CurrentNode;
				for (;;)
				{
					ChannelNode prevNode = GetPrevVisibleNode(changeNode);
					if (prevNode == null)
					{
						break;
					}
					if (prevNode.IsSelected)
					{
						_selectedNodes.Remove(changeNode);
					}
					else
					{
						_selectedNodes.Add(prevNode);
					}
					changeNode = prevNode;
				}
				bool changeSelectedNodes = _changeSelectedNodes;
				_changeSelectedNodes = false;
				CurrentNode = firstChannelNode;
				_changeSelectedNodes = changeSelectedNodes;
				OnSelectedNodesChanged(EventArgs.Empty);
			}
			CompleteVisibleNodes();
			Invalidate();
		}

		/// <summary>
		/// Moves up to PageLength visible nodes forward and stops early at the end; with Shift the
		/// visited nodes are selected as for End. If the current node cannot move, only
		/// CalculateScrollPoint runs.
		/// </summary>
		private void KeyDown_PageDown(bool shift)
		{
			if (CurrentNode == null)
			{
				if (Nodes.Count > 0)
				{
					CurrentNode = Nodes[0];
				}
			}
			else
			{
				if (shift)
				{
					ClearSelectedNodesIfNeed(CurrentNode);
				}
				else
				{
					_doesNeedToClearSelectedNodes = false;
				}
				ChannelNode changeNode = CurrentNode;
				for (int i = 0; i < PageLength; i++)
				{
					ChannelNode nextNode = GetNextVisibleNode(changeNode);
					if (nextNode == null)
					{
						break;
					}
					if (shift)
					{
						if (nextNode.IsSelected)
						{
							_selectedNodes.Remove(changeNode);
						}
						else
						{
							_selectedNodes.Add(nextNode);
						}
					}
					changeNode = nextNode;
				}
				if (CurrentNode != changeNode)
				{
					if (shift)
					{
						bool changeSelectedNodes = _changeSelectedNodes;
						_changeSelectedNodes = false;
						CurrentNode = changeNode;
						_changeSelectedNodes = changeSelectedNodes;
						OnSelectedNodesChanged(EventArgs.Empty);
					}
					else
					{
						CurrentNode = changeNode;
					}
				}
				else
				{
					CalculateScrollPoint();
				}
			}
			CompleteVisibleNodes();
			Invalidate();
		}

		/// <summary>
		/// Mirror of KeyDown_PageDown, moving backward with GetPrevVisibleNode.
		/// </summary>
		private void KeyDown_PageUp(bool shift)
		{
			if (CurrentNode == null)
			{
				if (Nodes.Count > 0)
				{
					CurrentNode = Nodes[0];
				}
			}
			else
			{
				if (shift)
				{
					ClearSelectedNodesIfNeed(CurrentNode);
				}
				else
				{
					_doesNeedToClearSelectedNodes = false;
				}
				ChannelNode changeNode = CurrentNode;
				for (int i = 0; i < PageLength; i++)
				{
					ChannelNode prevNode = GetPrevVisibleNode(changeNode);
					if (prevNode == null)
					{
						break;
					}
					if (shift)
					{
						if (prevNode.IsSelected)
						{
							_selectedNodes.Remove(changeNode);
						}
						else
						{
							_selectedNodes.Add(prevNode);
						}
					}
					changeNode = prevNode;
				}
				if (CurrentNode != changeNode)
				{
					if (shift)
					{
						bool changeSelectedNodes = _changeSelectedNodes;
						_changeSelectedNodes = false;
						CurrentNode = changeNode;
						_changeSelectedNodes = changeSelectedNodes;
						OnSelectedNodesChanged(EventArgs.Empty);
					}
					else
					{
						CurrentNode = changeNode;
					}
				}
				else
				{
					CalculateScrollPoint();
				}
			}
			CompleteVisibleNodes();
			Invalidate();
		}

		/// <summary>
		/// Mirror of KeyDown_Down, moving upward with GotoUp.
		/// </summary>
		private void KeyDown_Up(bool shift)
		{
			if (shift == true)
			{
				bool changeSelectedNodes = _changeSelectedNodes;
				_changeSelectedNodes = false;
				ChannelNode prevNode = CurrentNode;
				GotoUp();
				if (prevNode != CurrentNode)
				{
					ClearSelectedNodesIfNeed(prevNode);
					if (CurrentNode.IsSelected)
					{
						prevNode.IsSelected = false;
					}
					else
					{
						CurrentNode.IsSelected = true;
					}
				}
				_changeSelectedNodes = changeSelectedNodes;
			}
			else
			{
				GotoUp();
				if (_selectedNodes.Count <= 1)
				{
					_doesNeedToClearSelectedNodes = false;
				}
			}
		}

		/// <summary>
		/// Any key release clears both modifier flags.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			_keyCtrl = false;
			_keyShift = false;
			base.OnKeyUp(e);
		}

		protected override void OnResize(EventArgs e)
		{
			EndEditNode(true);
			base.OnResize(e);
		}

		/// <summary>
		/// Base-class hook for selection membership, answered by a linear search of _selectedNodes.
		/// </summary>
		protected internal override bool IsSelected(ChannelNode node)
		{
			return _selectedNodes.Contains(node);
		}

		/// <summary>
		/// Adds a node of this view only once; null, foreign and already selected nodes are ignored
		/// without raising the change event.
		/// </summary>
		protected internal override void SelectNode(ChannelNode node)
		{
			if (node != null)
			{
				if (node.ChannelView == this)
				{
					if (!IsSelected(node))
					{
						_selectedNodes.Add(node);
						OnSelectedNodesChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Removes the node when it is selected in this view and raises the change event; foreign
		/// or unselected nodes are ignored.
		/// </summary>
		protected internal override void UnSelectNode(ChannelNode node)
		{
			if (node.ChannelView == this)
			{
				if (IsSelected(node))
				{
					_selectedNodes.Remove(node);
					OnSelectedNodesChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Up and Down are not processed as dialog keys, so they reach OnKeyDown instead of moving
		/// focus. The test is bitwise, so key data containing all the bits of either key also
		/// returns false.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			int intDown = (int)Keys.Down;
			int intUp = (int)Keys.Up;
			int intKey = (int)keyData;
			if ((intKey & intDown) == intDown || (intKey & intUp) == intUp)
			{
				return false;
			}

			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Shifts the first visible node by scrollCount visible nodes, toward the top when up is
		/// true, and stops at either end. deltaCounter moves from 0 toward +scrollCount (previous
		/// nodes) or -scrollCount (next nodes); scrolling down by 3 takes three GetNextVisibleNode
		/// steps.
		/// </summary>
		private void Scroll(int scrollCount, bool up)
		{
			EndEditNode(true);
			HideToolTip();
			Rectangle firstVisibleNodeBounds;
			ChannelNode firstVisibleNode = GetFirstVisibleNode(out firstVisibleNodeBounds);
			ChannelNode changedFirstNode = firstVisibleNode;
			if (changedFirstNode != null)
			{
				ChannelNode tempNode;
				int deltaCounter = 0;
				int lastDelta;
				if (up)
				{
					lastDelta = scrollCount;
				}
				else
				{
					lastDelta = -scrollCount;
				}
				while (deltaCounter != lastDelta)
				{
					if (deltaCounter > lastDelta)
					{
						// next
						tempNode = GetNextVisibleNode(changedFirstNode);
						deltaCounter--;
					}
					else
					{
						// prev
						tempNode = GetPrevVisibleNode(changedFirstNode);
						deltaCounter++;
					}
					if (tempNode == null)
					{
						break;
					}
					changedFirstNode = tempNode;
				}
				// Reaching the first top-level node uses the overload without bounds.
				if (changedFirstNode == Nodes[0])
				{
					SetFirstVisibleNode(changedFirstNode);
				}
				if (changedFirstNode != firstVisibleNode)
				{
					// Keeps the old first node's position but uses the new node's height.
					firstVisibleNodeBounds.Height = GetNodeHeight(changedFirstNode);
					SetFirstVisibleNode(changedFirstNode, firstVisibleNodeBounds);
				}
			}

		}

		protected override void ScrollDown(double deltaVelue)
		{
			// Rounds the delta up to a whole node count: 2.1 becomes 3, and 3.0 stays 3.
			int intVelue = (int)deltaVelue;
			if (intVelue < deltaVelue)
				intVelue++;

			Scroll(intVelue, false);
			if (CalculateVerticalScrollBarValue())
			{
				ContainerResized();
			}
			CompleteVisibleNodes();
		}

		protected override void ScrollUp(double deltaVelue)
		{
			int intVelue = (int)deltaVelue;
			if (intVelue < deltaVelue)
				intVelue++;
			Scroll(intVelue, true);
			if (CalculateVerticalScrollBarValue())
			{
				ContainerResized();
			}
			CompleteVisibleNodes();
		}

		/// <summary>
		/// Selects every node depth-first, each parent before its children, including nodes inside
		/// collapsed folders; Root itself is left out.
		/// </summary>
		public void SelectAllNodes()
		{
			List<ChannelNode> selNodes = new List<ChannelNode>();
			SelectAllNodes(selNodes, Root);
			SelectedNodes = selNodes.ToArray();
		}

		private void SelectAllNodes(List<ChannelNode> selNodes, ChannelNode node)
		{
			if (node != Root)
			{
				selNodes.Add(node);
			}
			foreach (ChannelNode childNode in node.Nodes)
			{
				SelectAllNodes(selNodes, childNode);
			}
		}

		/// <summary>
		/// Hides and disposes the current tip; when none exists, it only resets the field.
		/// </summary>
		private void HideToolTip()
		{
			if (_toolTip != null)
			{
				_toolTip.Hide(this);
				_toolTip.Dispose();
			}
			_toolTip = null;
		}
		/// <summary>
		/// Picks what to show for the hovered spot. For channels this is the caption, with the
		/// description appended in compact mode, or the description; for folders it is the node
		/// text. Empty bounds mean no tip.
		/// </summary>
		private void ShowToolTip(ChannelNode node, Point cursorPoint)
		{
			if (g_DisableToolTip)
				return;

			Rectangle bounds;
			string text;
			Color backColor;
			Color foreColor;
			Font font;
			bool IsDescriptionToolTip = false;
			if (node != null)
			{
				Rectangle nodeBounds = GetVisibleNodeBounds(node);
				if (node.NodeType == ChannelNodeType.Channel)
				{
					ChannelNodeStyleSettings style = Mode == ChannelListViewMode.Compact ? ChannelCompactStyle : ChannelLargeStyle;
					ChannelNodeStyleSettings.StateStyleSettings stateStyle = node.IsSelected ? style.Selected : style.Unselected;
					Rectangle rectCaption = ChannelListViewRender.CalcCaptionRect(nodeBounds, stateStyle, Mode == ChannelListViewMode.Compact, node);
					Rectangle rectDescription = ChannelListViewRender.CalcDescriptionRect(nodeBounds, stateStyle, Mode == ChannelListViewMode.Compact, node.Info.IsLogoPresent, node.IsRoot);
					if (stateStyle.Caption.Visible && rectCaption.Contains(cursorPoint))
					{
						bounds = rectCaption;
						text = node.Info.Caption;
						// In compact mode a caption tip also carries the description, so it is
						// shown even when the caption fits.
						IsDescriptionToolTip = (Mode == ChannelListViewMode.Compact && !String.IsNullOrEmpty(node.Info.Description));
						if (IsDescriptionToolTip)
							text += "\n" + node.Info.Description;

						backColor = stateStyle.BackColor;
						foreColor = stateStyle.Caption.ForeColor;
						font = stateStyle.Caption.Font;
						if( g_ShowCaptionToolTipBottom == true )
						bounds.Y += bounds.Height;
					}
					else if (stateStyle.Description.Visible && rectDescription.Contains(cursorPoint))
					{
						bounds = rectDescription;
						text = node.Info.Description;
						backColor = stateStyle.BackColor;
						foreColor = stateStyle.Description.ForeColor;
						font = stateStyle.Description.Font;
					}
					else
					{
						bounds = Rectangle.Empty;
						text = null;
						backColor = Color.Empty;
						foreColor = Color.Empty;
						font = null;
					}
				}
				else
				{
					Image img;
					if (node.IsExpanded)
					{
						img = FolderStyle.ExpendedImage;
					}
					else
					{
						img = FolderStyle.CollapsedImage;
					}

					if (node.IsSelected)
					{
						backColor = FolderStyle.Selected.BackColor;
						foreColor = FolderStyle.Selected.ForeColor;
						font = FolderStyle.Selected.Font;
					}
					else
					{
						backColor = FolderStyle.Unselected.BackColor;
						foreColor = FolderStyle.Unselected.ForeColor;
						font = FolderStyle.Unselected.Font;
					}

					text = node.Text;
					Rectangle imageBounds;
					Rectangle textBounds;
					SkinControlPaint.GetTextImageRectangles(nodeBounds, img, text, FolderStyle.TextImageRelation, out imageBounds, out textBounds);
					bounds = imageBounds;
				}
			}
			else
			{
				bounds = Rectangle.Empty;
				text = null;
				backColor = Color.Empty;
				foreColor = Color.Empty;
				font = null;
			}
			// Other tips appear only for truncated text: 80 pixels of measured text in a 120-pixel
			// caption empties the bounds, so no tip is shown.
			if (IsDescriptionToolTip == false && bounds != Rectangle.Empty)
			{
				using (Graphics g = Graphics.FromHwnd(Handle))
				{
					SizeF textSize = g.MeasureString(text, font, PointF.Empty, TextStringFormat);
					if (textSize.Width < bounds.Width)
					{
						bounds = Rectangle.Empty;
					}
				}
			}
			ShowToolTip(bounds, text, backColor, foreColor, font);
		}


		/// <summary>
		/// Empty bounds hide any open tip. A different tag while a tip is open only hides the old
		/// tip, and the new one appears on a later mouse move once _toolTip is null. An equal tag
		/// leaves the shown tip as it is, so repeated moves over one spot do not show it again.
		/// </summary>
		private void ShowToolTip(Rectangle rect, string text, Color backColor, Color foreColor, Font font)
		{
			if (rect == Rectangle.Empty)
			{
				if (_toolTip != null)
				{
					HideToolTip();
				}
			}
			else
			{
				ToolTipTag tag = new ToolTipTag(rect, text, backColor, foreColor, font);
				if (_toolTip == null || !tag.Equals(_toolTip.Tag))
				{
					if (_toolTip != null)
					{
						HideToolTip();
						return;
					}
					else
					{
						_toolTip = new ExtendedToolTip();
					}

					// A transparent style colour is replaced by DefaultToolTipBackColor, which
					// starts as SystemColors.Info.
					if (backColor == Color.Transparent)
					{
						backColor = DefaultToolTipBackColor;
					}
					_toolTip.BackColor = backColor;
					_toolTip.ForeColor = foreColor;
					_toolTip.Font = font;
					_toolTip.Tag = tag;

					_toolTip.Show(text, this, rect.Location);
				}
			}
		}

		private void EditTextBox_EndEdit(object sender, AcceptEventArgs e)
		{
			EndEditNode(e.Accept);
		}

		private void EpgRefreshTimer_Tick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs once: the timer disables itself, then visible nodes are completed and the control
		/// repaints.
		/// </summary>
		private void colmpleteTimer_Tick(object sender, EventArgs e)
		{
			colmpleteTimer.Enabled = false;
			CompleteVisibleNodes();
			Invalidate();
		}
		/// <summary>
		/// Restarts the 500 ms delayed completion; when the control is disabled, this only stops
		/// the timer.
		/// </summary>
		public void StartCompitedUpdateTimer()
		{
			colmpleteTimer.Enabled = false;
			colmpleteTimer.Enabled = Enabled;
		}
		/// <summary>
		/// When a fresh selection is pending, keeps only those exceptNodes that are already
		/// selected, clears the rest and drops the pending flag; otherwise leaves the selection
		/// alone. It raises no SelectedNodesChanged event.
		/// </summary>
		private void ClearSelectedNodesIfNeed(params ChannelNode[] exceptNodes)
		{
			if (_doesNeedToClearSelectedNodes)
			{
				List<ChannelNode> exceptSelList = new List<ChannelNode>(exceptNodes.Length);
				foreach (ChannelNode exceptNode in exceptNodes)
				{
					if (_selectedNodes.Contains(exceptNode))
					{
						exceptSelList.Add(exceptNode);
					}
				}
				_selectedNodes.Clear();
				foreach (ChannelNode exceptSel in exceptSelList)
				{
					_selectedNodes.Add(exceptSel);
				}
				_doesNeedToClearSelectedNodes = false;
			}
		}

		/// <summary>
		/// Supplies the editor's font, rectangle and horizontal alignment: the caption area with
		/// the selected style's caption settings for channels, or the folder text area with the
		/// folder's selected font.
		/// </summary>
		private void GetNodeTextParams(ChannelNode node, out Font font, out Rectangle bounds, out HorizontalAlignment textAlign)
		{
			Rectangle nodeBounds = GetVisibleNodeBounds(node);
			switch (node.NodeType)
			{
				case ChannelNodeType.Channel:
					ChannelNodeStyleSettings style = Mode == ChannelListViewMode.Compact ? ChannelCompactStyle : ChannelLargeStyle;
					ChannelNodeStyleSettings.StateStyleSettings stateStyle;
					if (Mode == ChannelListViewMode.Compact)
					{
						stateStyle = style.Selected;
					}
					else
					{
						stateStyle = style.Selected;
					}
					textAlign = SkinControlPaint.ContentToHorizontalAlignment(stateStyle.Caption.TextAlign);
					bounds = ChannelListViewRender.CalcCaptionRect(nodeBounds, stateStyle, style.IsCompact, node);
					font = stateStyle.Caption.Font;
					return;
				default:
					Rectangle imageBounds;
					Rectangle textBounds;
					Image folderImg;
					if (node.IsExpanded)
					{
						folderImg = FolderStyle.ExpendedImage;
					}
					else
					{
						folderImg = FolderStyle.CollapsedImage;
					}
					SkinControlPaint.GetTextImageRectangles(nodeBounds, folderImg, node.Text, FolderStyle.TextImageRelation, out textBounds, out imageBounds);
					textAlign = SkinControlPaint.ContentToHorizontalAlignment(FolderStyle.TextAlign);
					font = FolderStyle.Selected.Font;
					bounds = textBounds;
					return;
			}
		}

		/// <summary>
		/// Selects the visible run from CurrentNode to node inclusive, walking backward when
		/// GetHigherNode returns node and forward otherwise. With the current node at row 5 and
		/// node at row 2 this yields rows 5, 4, 3 and 2 in that order, so SelectedNode becomes
		/// node.
		/// </summary>
		private void SelectNodesFromCurrent(ChannelNode node)
		{
			List<ChannelNode> selNodes = new List<ChannelNode>();
			ChannelNode changeNode = CurrentNode;
			ChannelNode higherNode = GetHigherNode(CurrentNode, node);
			selNodes.Add(changeNode);
			while (changeNode != node)
			{
				if (higherNode == node)
				{
					changeNode = GetPrevVisibleNode(changeNode);
				}
				else
				{
					changeNode = GetNextVisibleNode(changeNode);
				}
				if (changeNode != null)
				{
					selNodes.Add(changeNode);
				}
			}
			SelectedNodes = selNodes.ToArray();
		}

		/// <summary>
		/// Paint entry for the skin framework; it runs the normal OnPaint with the supplied
		/// arguments.
		/// </summary>
		public override void SkinPaintControl_OnMyPaint(PaintEventArgs e)
		{
			OnPaint(e);
		}

		/// <summary>
		/// Disposing the designer container also disposes both timers created on it.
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
			this.components = new System.ComponentModel.Container();
			this.colmpleteTimer = new System.Windows.Forms.Timer(this.components);
			this.EpgRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// colmpleteTimer
			// 
			this.colmpleteTimer.Interval = 500;
			this.colmpleteTimer.Tick += new System.EventHandler(this.colmpleteTimer_Tick);
			// 
			// EpgRefreshTimer
			// 
			this.EpgRefreshTimer.Interval = 5000;
			this.EpgRefreshTimer.Tick += new System.EventHandler(this.EpgRefreshTimer_Tick);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
