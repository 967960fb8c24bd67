/*
 * Holds a saved view of a channel list: the first visible node and its bounds, plus lists of
 * expanded folders and selected nodes.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins.Channels
{
	public class ChannelListViewState
	{
		internal object FirstVisibleNode;
		internal Rectangle FistVisibleBounds = Rectangle.Empty;
		internal List<object> ExpandedFolders = new List<object>();
		internal List<object> SelectedNodes = new List<object>();
	}
}
