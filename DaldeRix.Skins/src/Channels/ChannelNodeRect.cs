/*
 * Pairs a ChannelNode with a rectangle. The node is fixed at construction, and the bounds can be
 * changed only from inside the assembly.
 */
using System.Drawing;

namespace DaldeRix.Skins.Channels
{
	public class ChannelNodeRect
	{
		private Rectangle _bounds;
		private ChannelNode _node;

		internal ChannelNodeRect( ChannelNode node, Rectangle bounds )
		{
			_bounds = bounds;
			_node = node;
		}

		public Rectangle Bounds
		{
			get { return _bounds; }
			internal set { _bounds = value; }
		}

        public ChannelNode Node
        {
            get { return _node; }
        }
    }
}
