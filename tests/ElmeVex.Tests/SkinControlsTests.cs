/*
 * Drives the skinned channel list, menu view and graph control in code, with no window around
 * them. A nested subclass feeds keys, clicks and the wheel through the list's protected handlers.
 * The tests then check selection, folder expansion, scroll position, menu level and the
 * per-position maximum that the graph keeps.
 */
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.Skins.Channels;
using DaldeRix.Skins.Menu;
using Xunit;

namespace ElmeVex.Tests
{
	public class SkinControlsTests
	{
		/// <summary>
		/// Hands keys and mouse input to the list as the window would.
		/// </summary>
		private class ChannelList : GUIChannelListView
		{
			public void Press(Keys key)
			{
				// Down then up, as one real key press, so a handler on either event sees it.
				OnKeyDown(new KeyEventArgs(key));
				OnKeyUp(new KeyEventArgs(key));
			}

			public void ClickAt(Point pt)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
				OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
			}

			public void Wheel(int delta)
			{
				// No button and no click; a positive delta such as 120 is one notch of the wheel
				// turned forward.
				OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, 5, 5, delta));
			}

			public Rectangle BoundsOf(ChannelNode node)
			{
				// Makes the protected on-screen bounds of a visible node available to the tests.
				return GetVisibleNodeBounds(node);
			}
		}

		private static ChannelNode Channel(string caption)
		{
			ChannelInfo info = new ChannelInfo(null);
			info.Caption = caption;
			info.Description = "programme";
			return new ChannelNode(info);
		}

		private static ChannelList CreateList(int height)
		{
			ChannelList list = new ChannelList();
			list.Size = new Size(200, height);
			// Creates the control's handle before any input, as a shown control would have.
			list.CreateControl();
			return list;
		}

		[Fact]
		public void ChannelList_KeysMoveSelection_EnterExpandsAndCollapsesFolders()
		{
			using (ChannelList list = CreateList(400))
			{
				ChannelNode folder = new ChannelNode("Folder");
				ChannelNode last = Channel("Last");
				list.Nodes.Add(folder);
				list.Nodes.Add(last);
				folder.Nodes.Add(Channel("A"));
				folder.Nodes.Add(Channel("B"));

				// With nothing selected, Down selects the first node.
				list.Press(Keys.Down);
				Assert.Same(folder, list.SelectedNode);
				list.Press(Keys.Down);
				Assert.Same(last, list.SelectedNode);

				list.Press(Keys.Up);
				// Up returns to the folder, and Return expands it.
				list.Press(Keys.Return);
				Assert.True(folder.IsExpanded);
				list.Press(Keys.Down);
				Assert.Same(folder.Nodes[0], list.SelectedNode);
				// End selects the last visible node, past the expanded children.
				list.Press(Keys.End);
				Assert.Same(last, list.SelectedNode);

				list.Press(Keys.Home);
				list.Press(Keys.Return);
				Assert.False(folder.IsExpanded);
				list.Press(Keys.Down);
				// Once the folder is collapsed, Down skips its children and selects the last node.
				Assert.Same(last, list.SelectedNode);
				Assert.Single(list.SelectedNodes);
			}
		}

		[Fact]
		public void ChannelList_ScrollingKeepsSelectionVisible_WheelAndClickScrollAndSelect()
		{
			// At 120 pixels high, not all 20 rows fit, so moving down has to scroll.
			using (ChannelList list = CreateList(120))
			{
				for (int i = 0; i < 20; i++)
					list.Nodes.Add(Channel("Channel " + i));

				// Fifteen presses from no selection land on index 14, because the first press
				// selects index 0.
				for (int i = 0; i < 15; i++)
					list.Press(Keys.Down);
				ChannelNode selected = list.Nodes[14];
				Assert.Same(selected, list.SelectedNode);
				Rectangle bounds = list.BoundsOf(selected);
				Assert.True(bounds.Top >= 0 && bounds.Bottom <= list.ClientSize.Height, bounds.ToString());
				ScrollBarValue scrolled = ((IStyleScrollableControl)list).Vertical;
				Assert.True(scrolled.Value > 0);

				// Turning the wheel forward scrolls back up without moving the selection.
				list.Wheel(120);
				Assert.True(((IStyleScrollableControl)list).Vertical.Value < scrolled.Value);
				Assert.Same(selected, list.SelectedNode);

				ChannelNode top = list.GetNodeAt(new Point(20, 5));
				list.ClickAt(new Point(20, 5));
				// After scrolling, the top row is a different node from the selected one.
				Assert.NotSame(selected, top);
				Assert.Same(top, list.SelectedNode);
			}
		}

		[Fact]
		public void MenuView_NodeClicks_OpenSubmenusRaiseClickAndReturn()
		{
			using (MenuView menu = new MenuView())
			{
				menu.Size = new Size(200, 300);
				// The number is the node's digit: GotoDigit(2) below opens Settings.
				MenuNode live = new MenuNode("Live", 1);
				MenuNode settings = new MenuNode("Settings", 2);
				MenuNode video = new MenuNode("Video", 1);
				MenuNode back = new MenuNode(MenuNodeType.Return);
				menu.Nodes.Add(live);
				menu.Nodes.Add(settings);
				settings.Nodes.Add(video);
				settings.Nodes.Add(back);
				string clicked = null;
				bool opened = false;
				live.Click += delegate { clicked = "Live"; };
				back.Click += delegate { clicked = "Return"; };
				settings.Opened += delegate { opened = true; };

				// Going to a leaf raises its Click and selects it.
				menu.GotoNode(live);
				Assert.Equal("Live", clicked);
				Assert.Same(live, menu.SelectedNode);

				// Opening Settings selects its first child and switches to submenu mode.
				menu.GotoDigit(2);
				Assert.True(opened);
				Assert.Same(video, menu.SelectedNode);
				Assert.Equal(MenuViewMode.SubMenu, menu.Mode);
				// Up in a level where nothing can be chosen keeps the selection.
				video.IsDisabled = back.IsDisabled = true;
				menu.GotoUp();
				Assert.Same(video, menu.SelectedNode);
				video.IsDisabled = back.IsDisabled = false;

				// The Return node raises its own Click, goes back to the main level and reselects
				// Settings.
				menu.GotoNode(back);
				Assert.Equal("Return", clicked);
				Assert.Same(settings, menu.SelectedNode);
				Assert.Equal(MenuViewMode.Main, menu.Mode);
			}
		}

		[Fact]
		public void GraphControl_KeepsTheHighestValueOfEachPosition()
		{
			using (GraphControl graph = new GraphControl())
			{
				graph.SetItems(new double[] { 1, 5, 3 });
				graph.SetItems(new double[] { 4, 2, 6 });
				// Maxima are kept per position, while Items holds only the last set.
				Assert.Equal(new double[] { 4, 5, 6 }, new[] { graph.MaximumItems[0].Value, graph.MaximumItems[1].Value, graph.MaximumItems[2].Value });
				Assert.Equal(new double[] { 4, 2, 6 }, graph.Items);

				graph.SetItems(new double[] { 0 });
				Assert.Single(graph.MaximumItems);
				// A shorter set shrinks the maxima to one entry, which keeps the earlier 4 because
				// max(4, 0) is 4.
				Assert.Equal(4, graph.MaximumItems[0].Value);
			}
		}
	}
}
