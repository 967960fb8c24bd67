/*
 * Builds one skinned form filled with sample data for several DaldeRix.Skins controls and runs it.
 * The sample has three channel folders of six channels each, a four-item menu with a separator, a
 * graph with two value sets, a time-shift bar starting an hour back, and a tab control whose last
 * page holds a multi-video control. When a file is given, SetSkins applies it after every control
 * is on the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins;
using DaldeRix.Skins.Channels;
using DaldeRix.Skins.Controls;
using DaldeRix.Skins.Menu;

namespace SkinsExample
{
	/// <summary>
	/// Shows the channel list, menu view, graph, time-shift track bar and multi-video controls of
	/// DaldeRix.Skins on one skinned form. Usage: SkinsExample.exe [skin file]
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			SkinForm form = new SkinForm();
			form.Name = "ExampleForm";
			form.Text = "DaldeRix.Skins example";
			form.ClientSize = new Size(700, 420);

			GUIChannelListView channels = new GUIChannelListView();
			channels.Name = "channelList";
			channels.Bounds = new Rectangle(10, 10, 220, 400);
			for (int f = 1; f <= 3; f++)
			{
				ChannelNode folder = new ChannelNode("Folder " + f);
				channels.Nodes.Add(folder);
				for (int c = 1; c <= 6; c++)
				{
					ChannelInfo info = new ChannelInfo(null);
					info.Caption = "Channel " + f + "." + c;
					info.Description = "Programme " + c;
					// EpgState grows by 15 per channel, from 15 for the first to 90 for the sixth.
					info.EpgState = c * 15;
					folder.Nodes.Add(new ChannelNode(info));
				}
			}
			// Only the first two folders start expanded, and the selection is the second channel
			// of the first folder, Channel 1.2.
			channels.Nodes[0].Expand();
			channels.Nodes[1].Expand();
			channels.SelectedNode = channels.Nodes[0].Nodes[1];

			MenuView menu = new MenuView();
			menu.Name = "menuView";
			menu.Bounds = new Rectangle(240, 10, 200, 200);
			menu.Nodes.Add(new MenuNode("Live TV", 1));
			menu.Nodes.Add(new MenuNode("Recordings", 2));
			menu.Nodes.Add(new MenuNode(MenuNodeType.Separator));
			menu.Nodes.Add(new MenuNode("Settings", 3));

			GraphControl graph = new GraphControl();
			graph.Name = "graph";
			graph.Bounds = new Rectangle(240, 220, 200, 120);
			graph.BackColor = Color.Black;
			graph.ForeColor = Color.LimeGreen;
			graph.GraphStyle = GraphControlStyle.Simple;
			// The second set draws under the red lines of the first, higher one.
			graph.SetItems(new double[] { 30, 80, 55, 90, 40, 65, 20, 75 });
			graph.SetItems(new double[] { 20, 60, 45, 70, 35, 50, 15, 60 });

			TimeshiftTrackBar timeshift = new TimeshiftTrackBar();
			timeshift.Name = "timeshift";
			timeshift.Bounds = new Rectangle(240, 350, 200, 40);
			timeshift.StartTimeUtc = DateTime.UtcNow.AddHours(-1);
			timeshift.Maximum = 3600;
			// Value 2400 of Maximum 3600 puts the position two-thirds along the bar.
			timeshift.Value = 2400;

			// The multi-video control shows the video panels of the other pages of its tab control.
			SkinTabControl tabs = new SkinTabControl();
			tabs.Name = "tabs";
			tabs.Bounds = new Rectangle(450, 10, 240, 400);
			for (int i = 1; i <= 3; i++)
			{
				SkinTabPage page = new SkinTabPage("TV " + i);
				Panel video = new Panel();
				// Each TV page holds one filling panel with this shared name. Its red part differs
				// by page: 20, 40 and 60.
				video.Name = MultiVideoControl.VideoPanelName;
				video.Dock = DockStyle.Fill;
				video.BackColor = Color.FromArgb(20 * i, 40, 80);
				page.Controls.Add(video);
				tabs.TabPages.Add(page);
			}
			SkinTabPage mosaicPage = new SkinTabPage("Mosaic");
			tabs.TabPages.Add(mosaicPage);
			// The mosaic page is selected, so the multi-video control is the one visible at start.
			tabs.SelectedTab = mosaicPage;
			MultiVideoControl multiVideo = new MultiVideoControl();
			multiVideo.Name = "multiVideo";
			multiVideo.Dock = DockStyle.Fill;
			mosaicPage.Controls.Add(multiVideo);

			form.Controls.AddRange(new Control[] { channels, menu, graph, timeshift, tabs });
			// Without an argument the controls keep their default look.
			if (args.Length > 0)
				form.SetSkins(args[0]);
			Application.Run(form);
		}
	}
}
