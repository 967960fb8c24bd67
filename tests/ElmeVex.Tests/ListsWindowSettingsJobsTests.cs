using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ElmeVex.Actions;
using ElmeVex.ChList;
using ElmeVex.Diseq;
using MinoBex;
using Xunit;

namespace ElmeVex.Tests
{
	/// <summary>
	/// Starts ElmeVex's main window in the test output folder (the program's own folder) as
	/// Program.Main does, and drives its menus and the dialogs they open.
	/// </summary>
	internal static class Viewer
	{
		public static string Dir { get { return COptionsClass.GetMyPath(); } }

		/// <summary>
		/// Removes what the program wrote, and sets up a complete DiSEqC tree (an LNB at 19.2E on
		/// the satellite tuner, the first cable list on the cable tuner) so that the start does not
		/// open the DiSEqC setup. The channel base gets the given channels.
		/// </summary>
		public static void Clean(params CChannel[] channels)
		{
			foreach (string f in new string[] { "ElmeVex.ini", "Controls.ini", "DiseqTree.ini" })
				File.Delete(Dir + f);
			if (Directory.Exists(Dir + "Channels"))
				Directory.Delete(Dir + "Channels", true);
			CManager.Manager.LoadTree();
			for (int i = 0; i < CManager.Manager.GetPortCount(); i++)
			{
				CTuner t = (CTuner)CManager.Manager.GetPort(i);
				if (t.m_DeviceID.m_Type == ETunerTypes.DVB_S)
				{
					CLnb lnb = new CLnb(t);
					lnb.SetDefaultPosition(192);
					t.SetPort(0, lnb);
				}
				else
					t.m_CableTrList = "0";
			}
			CManager.Manager.SaveTree();
			if (channels.Length > 0)
			{
				Directory.CreateDirectory(Dir + "Channels");
				ChFormat.List.SaveChannelList(ChannelList.GetChannelsPath(), new ArrayList(channels));
			}
		}

		public static CDeviceID SatTuner()
		{
			ArrayList list = new ArrayList();
			Device.GetList(list, true);
			foreach (CDeviceInfo d in list)
				if (d.m_ID.m_Type == ETunerTypes.DVB_S)
					return d.m_ID;
			throw new InvalidOperationException("no satellite tuner");
		}

		/// <summary>A channel at 19.2E as a scan would bring it; radio when video is 0.</summary>
		public static CChannel Channel(ushort sid, string name, string provider, int freq, ushort video)
		{
			CChannel ch = new CChannel();
			ch.m_Caption = ch.m_ServiceLabel = name;
			ch.m_ProviderName = provider;
			ch.m_NetworkName = "Orbit North";
			ch.m_Frequency = freq;
			ch.m_SymbolRate = 27500000;
			ch.m_VideoPID = video;
			CChannelLngStream audio = new CChannelLngStream();
			audio.m_StreamType = EStreamTypes.Audio;
			audio.m_Pid = (short)(sid + 1);
			audio.m_LanguageID.SetByLanguage("German");
			ch.m_LngStreams = new CChannelLngStream[] { audio };
			ch.m_CurrentAudio = 0;
			ch.m_CurrentSubtitle = -1;
			ch.m_ID.m_DevID = SatTuner();
			ch.m_ID.SetDvbChannelID2(freq, false, 0, 192, sid);
			return ch;
		}

		public static MainForm Start()
		{
			MainForm f = new MainForm();
			f.Show();
			Application.DoEvents();
			return f;
		}

		/// <summary>
		/// Starts with the lists as a channel search at 19.2E leaves them: every dynamic list
		/// rebuilt from the base, and saved.
		/// </summary>
		public static MainForm StartScanned()
		{
			MainForm f = Start();
			ChFormat.CDynamicListFilterItem point = new ChFormat.CDynamicListFilterItem();
			point.m_DeviceID = SatTuner();
			point.m_Position = 192;
			ChannelList.List.UpdateDynamicTrees(point);
			ChannelList.List.Save();
			return f;
		}

		public static void Stop(MainForm f)
		{
			f.Close();
			f.Dispose();
			Application.DoEvents();
		}

		public static T Get<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (fi != null)
					return (T)fi.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static void Set(object o, string name, object value)
		{
			o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
		}

		public static object Call(object o, string method, params object[] args)
		{
			return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
		}

		public static void Click(object form, string item)
		{
			Get<ToolStripItem>(form, item).PerformClick();
			Application.DoEvents();
		}

		public static ChTreeView Tree(MainForm f)
		{
			return (ChTreeView)Get<TabControl>(f, "ChannelsTabControl").SelectedTab.Tag;
		}

		/// <summary>
		/// Runs action; each modal form it opens (a dialog, a message box) is handed, once shown,
		/// to the next answer in turn, which clicks or sets what the user would.
		/// </summary>
		public static void Answering(Action action, params Action<Form>[] answers)
		{
			List<Form> seen = new List<Form>();
			int next = 0;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Modal || !f.Visible || seen.Contains(f))
						continue;
					seen.Add(f);
					if (next < answers.Length)
					{
						Action<Form> answer = answers[next++];
						// Runs after the tick, so that a dialog the answer opens is seen too.
						f.BeginInvoke((MethodInvoker)delegate { answer(f); });
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			Assert.Equal(answers.Length, next);
		}

		public static Control Find(Control parent, string name)
		{
			Control[] c = parent.Controls.Find(name, true);
			return c.Length > 0 ? c[0] : null;
		}

		/// <summary>Clicks the button with this name or text (without its '&amp;').</summary>
		public static void Press(Control parent, string button)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && (c.Name == button || c.Text.Replace("&", "") == button))
				{
					((Button)c).PerformClick();
					return;
				}
				if (c.Controls.Count > 0 && FindButton(c, button) != null)
				{
					FindButton(c, button).PerformClick();
					return;
				}
			}
			throw new InvalidOperationException(button + " not on " + parent.Text);
		}

		static Button FindButton(Control parent, string button)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && (c.Name == button || c.Text.Replace("&", "") == button))
					return (Button)c;
				Button b = FindButton(c, button);
				if (b != null)
					return b;
			}
			return null;
		}

		public static readonly Action<Form> Yes = f => Press(f, "Yes");
		public static readonly Action<Form> Ok = f => Press(f, "OK");
	}

	public class ListsWindowSettingsJobsTests
	{
		static CChannel[] Channels()
		{
			return new CChannel[] {
				Viewer.Channel(6101, "Valley News", "Valley Broadcast", 11538000, 6111),
				Viewer.Channel(6102, "Valley Sport", "Valley Broadcast", 11538000, 6121),
				Viewer.Channel(6103, "Valley Radio One", "Valley Broadcast", 11538000, 0),
				Viewer.Channel(6201, "Stadt TV", "Stadt Media", 11597000, 6211) };
		}

		static TreeNode Node(ChTreeView tree, string text)
		{
			foreach (TreeNode g in tree.Nodes)
			{
				if (g.Text == text)
					return g;
				foreach (TreeNode n in g.Nodes)
					if (n.Text == text)
						return n;
			}
			return null;
		}

		/// <summary>Group texts, each with its channel texts: "A[x,y] B[]".</summary>
		static string Shape(ChTreeView tree)
		{
			List<string> groups = new List<string>();
			foreach (TreeNode g in tree.Nodes)
			{
				List<string> ch = new List<string>();
				foreach (TreeNode n in g.Nodes)
					ch.Add(n.Text);
				groups.Add(g.Text + "[" + string.Join(",", ch.ToArray()) + "]");
			}
			return string.Join(" ", groups.ToArray());
		}

		static void Rename(ChTreeView tree, TreeNode node, string text)
		{
			tree.LabelEditEventProc(tree, new NodeLabelEditEventArgs(node, text));
		}

		[Fact]
		public void Job6_ListEditCommands_AreKeptAcrossRestart()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			TabControl tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			ChTreeView all = Viewer.Tree(f);
			Assert.Equal("Orbit North[Valley News,Valley Radio One,Valley Sport,Stadt TV]", Shape(all));

			// Channel list > New list: a static list named in its properties.
			Viewer.Answering(() => Viewer.Click(f, "newToolStripMenuItem"),
				d => { Viewer.Find(d, "CaptionTextBox").Text = "Favourites"; Viewer.Press(d, "OK"); });
			ChTreeView fav = Viewer.Tree(f);
			Assert.Equal("Favourites", tabs.SelectedTab.Text);

			// Copy the group of the dynamic list, paste it into the new one, rename the folder.
			tabs.SelectedIndex = 0;
			all.SelNode = all.Nodes[0];
			Viewer.Click(f, "copyToolStripMenuItem");
			tabs.SelectedIndex = 1;
			Viewer.Click(f, "pasteToolStripMenuItem");
			fav.SelNode = fav.Nodes[0];
			Viewer.Click(f, "renameToolStripMenuItem");
			Rename(fav, fav.Nodes[0], "Mine");

			// A new folder after it; drag a channel into it, cut another and paste it there.
			Viewer.Click(f, "newFolderToolStripMenuItem");
			fav.Nodes[1].EndEdit(true);
			fav.SelNode = Node(fav, "Valley Radio One");
			Viewer.Set(fav, "m_DragTreeText", fav.CopyToText());
			Viewer.Call(fav, "treeView1_DragDrop", fav, new DragEventArgs(new DataObject(fav.SelNode), 0,
				fav.PointToScreen(fav.Nodes[1].Bounds.Location).X + 2, fav.PointToScreen(fav.Nodes[1].Bounds.Location).Y + 2,
				DragDropEffects.Move, DragDropEffects.Move));
			fav.SelNode = Node(fav, "Valley Sport");
			Viewer.Click(f, "cutToolStripMenuItem");
			fav.SelNode = Node(fav, "Valley Radio One");
			Viewer.Click(f, "pasteToolStripMenuItem");
			// Delete asks first.
			fav.SelNode = Node(fav, "Stadt TV");
			Viewer.Answering(() => Viewer.Click(f, "deleteToolStripMenuItem1"), Viewer.Yes);
			Assert.Equal("Mine[Valley News] New folder[Valley Radio One,Valley Sport]", Shape(fav));
			Viewer.Stop(f);

			f = Viewer.Start();
			tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			Assert.Equal(2, tabs.TabPages.Count);
			Assert.Equal("Favourites", tabs.SelectedTab.Text);
			Assert.Equal("Mine[Valley News] New folder[Valley Radio One,Valley Sport]", Shape(Viewer.Tree(f)));
			Viewer.Stop(f);
		}
	}
}
