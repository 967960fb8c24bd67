/*
 * Event-argument classes that carry data from the skinned controls, channel tree, menus and track
 * bars to their event handlers. Most store constructor values for read-only properties. Several
 * also expose a settable flag or value (Click, Cancel, IsRealClick, Node, ChangedValue, Updated,
 * Bitmap) that a handler can change and the raising code can read back after the handlers return.
 * The track-bar classes share a base that records whether the change came from the mouse, the keys
 * or the program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.Channels;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Holds the ChannelNode reference exactly as passed, so Node is null if the constructor got
	/// null.
	/// </summary>
	public class ChannelNodeEventArgs : EventArgs
	{
		private ChannelNode	_node;

		public ChannelNodeEventArgs(ChannelNode node)
		{
			_node	= node;
		}

		public ChannelNode Node
		{
			get
			{
				return _node;
			}
		}
	}

	public class ChannelNodeMouseClickEventArgs : MouseEventArgs
	{
		private ChannelNode _node;

		/// <summary>
		/// The wheel delta passed to MouseEventArgs is always 0, so Delta never carries wheel
		/// movement here.
		/// </summary>
		public ChannelNodeMouseClickEventArgs(ChannelNode node, MouseButtons button, int clicks, int x, int y) : base(button, clicks, x, y, 0)
		{
			_node	= node;
		}

		public ChannelNode Node
		{
			get
			{
				return _node;
			}
		}
	}

	/// <summary>
	/// The nodes array is kept by reference, not copied, so later changes to its elements show
	/// through Nodes.
	/// </summary>
	public class ChannelNodesDragEventArgs:	EventArgs
	{
		private MouseButtons _buttons;
		private	ChannelNode[]	_nodes;

		public ChannelNodesDragEventArgs(MouseButtons buttons, ChannelNode[] nodes)
		{
			_buttons = buttons;
			_nodes	= nodes;
		}

		public MouseButtons Buttons
		{
			get
			{
				return _buttons;
			}
		}

		public ChannelNode[] Nodes
		{
			get
			{
				return _nodes;
			}
		}
	}

	/// <summary>
	/// Summary description for DrawOSDEventArgs.
	/// </summary>
	public class DrawOSDEventArgs : EventArgs
	{
		private Bitmap _bitmap;
		/// <summary>
		/// Keeps the Bitmap reference that handlers draw on or read; it is not cloned.
		/// </summary>
		public DrawOSDEventArgs(Bitmap bitmap) 
		{
			_bitmap = bitmap;
		}

		public Bitmap Bitmap 
		{
			get { return _bitmap; }
		}
	}

	public class DrawTreeArgs : EventArgs
	{
		private Graphics _graphics;
		private Rectangle _bounds;
		private TreeNode _node;
		private Rectangle _nodeBounds;

		/// <summary>
		/// Graphics and node are stored as references, while the two Rectangle structs are copied,
		/// so Bounds and NodeBounds cannot change afterwards.
		/// </summary>
		public DrawTreeArgs(Graphics gr, Rectangle bounds, TreeNode node, Rectangle nodeBounds)
		{
			_graphics = gr;
			_bounds = bounds;
			_node = node;
			_nodeBounds = nodeBounds;
		}

		public Graphics Graphics 
		{
			get { return _graphics; }
		}

		public Rectangle Bounds 
		{
			get { return _bounds; }
		}

		public TreeNode Node 
		{
			get { return _node; }
		}

		public Rectangle NodeBounds 
		{
			get { return _nodeBounds; }
		}
	}

	public class DropDownSkinedEventArgs : EventArgs
	{
		private SkinToolStripDropDownMenu _dropDown;
		public DropDownSkinedEventArgs(SkinToolStripDropDownMenu dropDown) 
		{
			_dropDown = dropDown;
		}

		public SkinToolStripDropDownMenu DropDown 
		{
			get { return _dropDown; }
		}
	}

	/// <summary>
	/// Summary description for MenuNodeClickEventArgs.
	/// </summary>
	public class MenuNodeClickEventArgs : EventArgs
	{
		private bool _click;

		/// <summary>
		/// Click starts as true, so it stays true unless a handler sets it to false.
		/// </summary>
		public MenuNodeClickEventArgs() 
		{
			_click = true;
		}

		public bool Click 
		{
			get 
			{
				return _click;
			}
			set 
			{
				_click = value;
			}
		}
	}

	public class OpeningEventArgs : EventArgs
	{
		private bool _cancel;

		/// <summary>
		/// Cancel starts false; only a handler can set it to true.
		/// </summary>
		public OpeningEventArgs() 
		{
			_cancel = false;
		}

		public bool Cancel
		{
			get 
			{
				return _cancel;
			}
			set 
			{
				_cancel = value;
			}
		}
	}

	public class RealClickEventArgs : EventArgs
	{
		private bool _isRealClick;

		/// <summary>
		/// IsRealClick defaults to true until a handler clears it.
		/// </summary>
		public RealClickEventArgs() 
		{
			_isRealClick = true;
		}

		public bool IsRealClick
		{
			get { return _isRealClick; }
			set { _isRealClick = value; }
		}
	}

	public class RetrieveVirtualChannelNodeEventArgs : EventArgs
	{
		private int _index;
		private ChannelNode _node;
		private ChannelNode _parent;

		/// <summary>
		/// Node is not set here and stays null until a handler assigns it through the setter; Index
		/// and Parent are fixed.
		/// </summary>
		public RetrieveVirtualChannelNodeEventArgs(int index, ChannelNode parent)
		{
			_index = index;
			_parent = parent;
		}

		public int Index 
		{
			get { return _index; }
		}

		public ChannelNode Node 
		{
			get { return _node; }
			set { _node = value; }
		}

		public ChannelNode Parent 
		{
			get { return _parent; }
		}
	}

	/// <summary>
	/// Summary description for SkiningEventArgs.
	/// </summary>
	public class SkiningEventArgs : EventArgs
	{
		/// <summary>
		/// With no constructor, Cancel starts at the bool default of false.
		/// </summary>
		private bool _cancel;

		public bool Cancel 
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}

	public class SkinRergionChangedEventArgs : EventArgs
	{
		private bool _parentSizeChanged;
		
		/// <summary>
		/// Leaves ParentSizeChanged at false.
		/// </summary>
		public SkinRergionChangedEventArgs()
		{
		}

		public SkinRergionChangedEventArgs(bool parentSizeChanged)
		{
			_parentSizeChanged = parentSizeChanged;
		}

		public bool ParentSizeChanged 
		{
			get { return _parentSizeChanged; }
		}
	}

	public class SkinTrackBarValueChangedEventArgs : SkinTrackBarValueEventArgs
	{
		private bool _complete;

		/// <summary>
		/// The three source flags go to the base class; cmpl is exposed as Complete.
		/// </summary>
		public SkinTrackBarValueChangedEventArgs(bool byM, bool byK, bool byP, bool cmpl)
			: base(byM, byK, byP)
		{
			_complete = cmpl;
		}

		public bool Complete 
        {
			get { return _complete; }
		}
	}

	public class SkinTrackBarValueChangingEventArgs : SkinTrackBarValueEventArgs
	{
		private double _changedValue;
		private double _newValue;

		public SkinTrackBarValueChangingEventArgs(bool byM, bool byK, bool byP, double newValue)
			: base(byM, byK, byP)

		{
			// Both fields start at newValue, e.g. 5.0 and 5.0; if a handler sets ChangedValue to
			// 4.0, NewValue still reads 5.0, so the two can be compared.
			_changedValue = newValue;
			_newValue = newValue;
		}

		public double ChangedValue 
		{
			get { return _changedValue; }
			set { _changedValue = value; }
		}

		public double NewValue 
		{
			get { return _newValue; }
		}
	}

	public class SkinTrackBarValueEventArgs : EventArgs
	{
		private bool _byMouse;
		private bool _byKeys;
		private bool _byProgram;

		/// <summary>
		/// Stores any combination of the three flags as given; nothing requires exactly one of them
		/// to be true.
		/// </summary>
		public SkinTrackBarValueEventArgs(bool byM, bool byK, bool byP)
		{
			_byMouse = byM;
			_byKeys = byK;
			_byProgram = byP;
		}

		public bool ByMouse 
		{
			get { return _byMouse; }
		}

		public bool ByKeys 
		{
			get { return _byKeys; }
		}

		public bool ByProgram 
		{
			get { return _byProgram; }
		}
	}

    /// <summary>
    /// Does not derive from EventArgs and uses public fields; Bitmap stays null until something
    /// assigns it.
    /// </summary>
    public class TimeShiftIconRequestEventArgs
    {
        public DateTime UtcTime;
        public Bitmap Bitmap;

        public TimeShiftIconRequestEventArgs(DateTime time)
        {
            // The time is stored as passed, with no conversion of its Kind.
            UtcTime = time;
        }
    }

	public class UpdateChannelInfoEventArgs : EventArgs
	{
		private ChannelNode _node;
		private bool _update;

		public UpdateChannelInfoEventArgs(ChannelNode node)
		{
			_node = node;
			// Updated starts false and becomes true only when a handler sets it.
			_update = false;
		}

		public ChannelNode Node 
		{
			get { return _node; }
		}

		public bool Updated 
		{
			get { return _update; }
			set { _update = value; }
		}
	}
}
