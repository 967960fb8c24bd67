using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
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
		/// Removes what the program wrote (and the bindings and options it keeps in memory), and
		/// sets up a complete DiSEqC tree (an LNB at 19.2E on the satellite tuner, a cable list on
		/// the cable tuner) so that the start does not open the DiSEqC setup. The channel base gets
		/// the given channels.
		/// </summary>
		public static void Clean(params CChannel[] channels)
		{
			Forget();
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
					t.m_CableTrList = "Cable";
			}
			CManager.Manager.SaveTree();
			if (channels.Length > 0)
			{
				Directory.CreateDirectory(Dir + "Channels");
				ChFormat.List.SaveChannelList(ChannelList.GetChannelsPath(), new ArrayList(channels));
			}
		}

		/// <summary>As at a first start: nothing the program writes, default bindings and options.</summary>
		public static void Forget()
		{
			foreach (string f in new string[] { "ElmeVex.ini", "Controls.ini", "DiseqTree.ini" })
				File.Delete(Dir + f);
			if (Directory.Exists(Dir + "Channels"))
				Directory.Delete(Dir + "Channels", true);
			CActionList.list.CreateList();
			COptionsClass.o.SetDefault();
		}

		public static CDeviceID Tuner(ETunerTypes type)
		{
			ArrayList list = new ArrayList();
			Device.GetList(list, false);
			foreach (CDeviceInfo d in list)
				if (d.m_ID.m_Type == type)
					return d.m_ID;
			throw new InvalidOperationException(type.ToString());
		}

		/// <summary>The folder or channel node with this text.</summary>
		public static TreeNode Node(ChTreeView tree, string text)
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
			ch.m_ID.m_DevID = Tuner(ETunerTypes.DVB_S);
			ch.m_ID.SetDvbChannelID2(freq, false, 0, 192, sid);
			return ch;
		}

		public static MainForm Start()
		{
			// As at the program's start, the main window is the first open form (CExitAction closes it).
			foreach (Form open in new ArrayList(Application.OpenForms))
				open.Dispose();
			// A new process has no video window handlers of an earlier main window.
			CVideoWindow.OnMouseDown = CVideoWindow.OnMouseUp = CVideoWindow.OnMouseDoubleClick = null;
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
			point.m_DeviceID = Tuner(ETunerTypes.DVB_S);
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
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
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
			int next = 0;
			Answering(action, f => next++ < answers.Length ? answers[next - 1] : d => { throw new InvalidOperationException("unexpected dialog " + d.Text); });
			Assert.Equal(answers.Length, next);
		}

		/// <summary>
		/// Runs action; each modal form it opens is handed, once shown, to the answer that choose
		/// gives it (a form given none runs on its own).
		/// </summary>
		public static void Answering(Action action, Func<Form, Action<Form>> choose)
		{
			List<Form> seen = new List<Form>();
			Exception error = null;
			ThreadExceptionEventHandler failed = (s, e) => error = error ?? e.Exception;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (!f.Modal || !f.Visible || seen.Contains(f))
						continue;
					Action<Form> answer = choose(f);
					if (answer == null)
						continue;
					seen.Add(f);
					// Runs after the tick, so that a dialog the answer opens is seen too. A dialog
					// that the answer cannot handle, or one not expected, is cancelled.
					f.BeginInvoke((MethodInvoker)delegate
					{
						try
						{
							answer(f);
						}
						catch (Exception e)
						{
							error = error ?? e;
							f.DialogResult = DialogResult.Cancel;
						}
					});
				}
			};
			Application.ThreadException += failed;
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
				Application.ThreadException -= failed;
			}
			if (error != null)
				throw new Exception("dialog failed", error);
		}

		public static Control Find(Control parent, string name)
		{
			Control[] c = parent.Controls.Find(name, true);
			return c.Length > 0 ? c[0] : null;
		}

		/// <summary>Clicks the button with this name or text (without its '&amp;').</summary>
		public static void Press(Control parent, string button)
		{
			Button b = FindButton(parent, button);
			if (b == null)
				throw new InvalidOperationException(button + " not on " + parent.Text);
			b.PerformClick();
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

		/// <summary>The file dialog's answer: the file name typed, Open.</summary>
		public static Action<Form> OpenFile(string file)
		{
			return d =>
			{
				foreach (Control c in d.Controls)
					if (c.GetType() == typeof(ComboBox) && c.Text.IndexOf('(') < 0)
						c.Text = file;
				Press(d, "Open");
			};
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

		/// <summary>
		/// A press in the middle of the row at pressed and a move to over; the drag that this starts
		/// goes on to drop as the tree's DoDragDrop would (it needs a real mouse; its moves reach the
		/// tree with no button), and the button is released there.
		/// </summary>
		static void Drag(ChTreeView tree, Rectangle pressed, Point over, Point drop)
		{
			ItemDragEventHandler drag = (s, e) =>
			{
				Viewer.Set(tree, "m_DragTreeText", tree.CopyToText());
				Point screen = tree.PointToScreen(drop);
				DragEventArgs d = new DragEventArgs(new DataObject(e.Item), 1, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
				Viewer.Call(tree, "treeView1_DragOver", tree, d);
				Mouse(tree, 0x200, 0, drop);
				Viewer.Call(tree, "treeView1_DragDrop", tree, d);
			};
			tree.ItemDrag -= (ItemDragEventHandler)Delegate.CreateDelegate(typeof(ItemDragEventHandler), tree, "treeView1_ItemDrag");
			tree.ItemDrag += drag;
			Mouse(tree, 0x201, 1, new Point(pressed.X + 2, pressed.Y + pressed.Height / 2));
			Mouse(tree, 0x200, 1, over);
			Mouse(tree, 0x202, 0, drop);
			tree.ItemDrag -= drag;
		}

		/// <summary>A mouse message at p with these buttons down (1 the left one).</summary>
		static void Mouse(Control c, int msg, int buttons, Point p)
		{
			Viewer.Call(c, "WndProc", Message.Create(c.Handle, msg, (IntPtr)buttons, (IntPtr)((p.Y << 16) | p.X)));
		}

		static void Rename(ChTreeView tree, TreeNode node, string text)
		{
			tree.LabelEditEventProc(tree, new NodeLabelEditEventArgs(node, text));
		}

		[Fact]
		public void ListEditCommands_AreKeptAcrossRestart()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			TabControl tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			ChTreeView all = Viewer.Tree(f);
			Assert.Equal("Orbit North[Stadt TV,Valley News,Valley Sport,Valley Radio One]", Shape(all));

			// Channel list > New list: a static list named in its properties.
			Viewer.Answering(() => Viewer.Click(f, "newToolStripMenuItem"),
				d => { Viewer.Find(d, "CaptionTextBox").Text = "Favourites"; Viewer.Press(d, "OK"); });
			Assert.Equal("Favourites", tabs.TabPages[1].Text);
			ChTreeView fav = (ChTreeView)tabs.TabPages[1].Tag;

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
			// The press is on a channel while the folder is selected, and a quick move up is over the
			// channel above when the drag starts: the drag moves the pressed channel.
			fav.SelNode = fav.Nodes[0];
			fav.ExpandAll();
			Rectangle pressed = Viewer.Node(fav, "Valley Radio One").Bounds;
			Drag(fav, pressed, new Point(pressed.X + 2, pressed.Y - 6), fav.Nodes[1].Bounds.Location + new Size(2, 2));
			// The move is written at once, as every other edit of the list.
			ChFormat.CTreeNode moved = ChFormat.List.LoadTree(Viewer.Get<string>(fav, "m_NameForSave")).m_Nodes[1];
			Assert.Equal("New folder", moved.m_Caption);
			Assert.Single(moved.m_IDs);
			fav.SelNode = Viewer.Node(fav, "Valley Sport");
			Viewer.Click(f, "cutToolStripMenuItem");
			fav.SelNode = Viewer.Node(fav, "Valley Radio One");
			Viewer.Click(f, "pasteToolStripMenuItem");
			// Delete asks first.
			fav.SelNode = Viewer.Node(fav, "Stadt TV");
			Viewer.Answering(() => Viewer.Click(f, "deleteToolStripMenuItem1"), Viewer.Yes);
			Assert.Equal("Mine[Valley News] New folder[Valley Radio One,Valley Sport]", Shape(fav));
			// A channel pressed while another is selected and dropped below the last node goes to the end.
			fav.SelNode = Viewer.Node(fav, "Valley Sport");
			pressed = Viewer.Node(fav, "Valley News").Bounds;
			Drag(fav, pressed, new Point(pressed.X + 2, pressed.Bottom), new Point(pressed.X, fav.Nodes[1].LastNode.Bounds.Bottom + 20));
			Assert.Equal("Mine[] New folder[Valley Radio One,Valley Sport,Valley News]", Shape(fav));
			Viewer.Stop(f);

			f = Viewer.Start();
			tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			Assert.Equal(2, tabs.TabPages.Count);
			Assert.Equal("Favourites", tabs.SelectedTab.Text);
			Assert.Equal("Mine[] New folder[Valley Radio One,Valley Sport,Valley News]", Shape(Viewer.Tree(f)));
			Viewer.Stop(f);
		}

		[Fact]
		public void RenumberCaptionsAndFind_AreKeptAcrossRestart()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			ChTreeView all = Viewer.Tree(f);
			// Numbers run down the list; by SID they are the service ids.
			Viewer.Click(f, "reToolStripMenuItem");
			Assert.Equal(4, ((CChannel)Viewer.Node(all, "Valley Radio One").Tag).m_ChannelNumber);
			Viewer.Click(f, "renumberBySIDToolStripMenuItem");
			Assert.Equal(6103, ((CChannel)Viewer.Node(all, "Valley Radio One").Tag).m_ChannelNumber);
			// Renamed in place, then the captions come back from the service names.
			Rename(all, Viewer.Node(all, "Stadt TV"), "Stadt");
			Viewer.Click(f, "updateChannelCaptionsToolStripMenuItem");
			Assert.NotNull(Viewer.Node(all, "Stadt TV"));
			// Find selects the first match after the selection, Find next the one after it.
			all.SelNode = all.Nodes[0];
			Viewer.Answering(() => Viewer.Click(f, "findChannelToolStripMenuItem"),
				d => { Viewer.Find(d, "PatternTextBox").Text = "valley"; Viewer.Press(d, "Find"); });
			Assert.Equal("Valley News", all.SelNode.Text);
			Viewer.Click(f, "fineNextToolStripMenuItem");
			Assert.Equal("Valley Sport", all.SelectedNodes[0].Text);
			Viewer.Stop(f);

			f = Viewer.Start();
			all = Viewer.Tree(f);
			Assert.Equal("Orbit North[Stadt TV,Valley News,Valley Sport,Valley Radio One]", Shape(all));
			Assert.Equal(6201, ((CChannel)all.Nodes[0].Nodes[0].Tag).m_ChannelNumber);
			Viewer.Stop(f);
		}

		/// <summary>The language dialog's answer: the language, the PID, OK.</summary>
		static Action<Form> Language(string language, int pid)
		{
			return d =>
			{
				ComboBox lng = (ComboBox)Viewer.Find(d, "comboBox1");
				lng.SelectedIndex = lng.FindString("[" + language + "]");
				Viewer.Find(d, "textBox1").Text = pid.ToString();
				Viewer.Press(d, "OK");
			};
		}

		[Fact]
		public void ChannelPropertiesAndNewChannel_AreKeptAcrossRestart()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			ChTreeView all = Viewer.Tree(f);
			all.SelNode = Viewer.Node(all, "Valley News");
			// Properties: a new name, an English audio track and a subtitle added through the
			// language lists; an empty frequency is refused first and the dialog stays open.
			Viewer.Answering(() => Viewer.Click(f, "channelPropertyToolStripMenuItem"),
				d => { Control freq = Viewer.Find(d, "FreqTextBox"); string was = freq.Text; freq.Text = ""; Viewer.Press(d, "OK"); freq.Text = was;
					Viewer.Find(d, "CaptionTextBox").Text = "VN"; Viewer.Press(d, "Audio..."); Viewer.Press(d, "Subtitles..."); Viewer.Press(d, "OK"); },
				m => Viewer.Press(m, "OK"),
				l => { Viewer.Press(l, "Add..."); Viewer.Press(l, "OK"); }, Language("eng", 6113),
				l => { Viewer.Press(l, "Add..."); Viewer.Press(l, "OK"); }, Language("fra", 6115));
			Assert.NotNull(Viewer.Node(all, "VN"));
			// A new channel on the first scan point (19.2E).
			Viewer.Answering(() => Viewer.Click(f, "newChannelToolStripMenuItem"),
				d => { Viewer.Find(d, "CaptionTextBox").Text = "Own feed"; Viewer.Find(d, "FreqTextBox").Text = "11719000"; Viewer.Press(d, "OK"); });
			CChannel own = (CChannel)Viewer.Node(all, "Own feed").Tag;
			Assert.Equal(192, own.m_ID.GetPosition2());
			Viewer.Stop(f);

			f = Viewer.Start();
			CChannel vn = (CChannel)Viewer.Node(Viewer.Tree(f), "VN").Tag;
			Assert.Equal(new string[] { "Audio deu 6102", "Audio eng 6113", "Subtitle fra 6115" },
				Array.ConvertAll(vn.m_LngStreams, l => l.m_StreamType + " " + l.m_LanguageID.GetLanguageID() + " " + l.m_Pid));
			Assert.NotNull(ChannelList.List.FindChannel(own.m_ID));
			Viewer.Stop(f);
		}

		[Fact]
		public void RemoveChannelsFromBase_AndStatistics()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			// Statistics: 3 TV channels and a radio one, in the base and in the list.
			string[] rows = null;
			Viewer.Answering(() => Viewer.Click(f, "channelBaseStatisticToolStripMenuItem"), d =>
			{
				ListView lv = (ListView)Viewer.Find(d, "ListView");
				rows = new string[] { lv.Items[0].SubItems[1].Text + lv.Items[0].SubItems[3].Text, lv.Items[2].SubItems[1].Text, lv.Items[7].SubItems[1].Text };
				Viewer.Press(d, "OK");
			});
			Assert.Equal(new string[] { "33", "1", "4" }, rows);
			// Remove the TV channels of 19.2E from the base, after the confirmation.
			Viewer.Answering(() => Viewer.Click(f, "removeChannelFromBaseToolStripMenuItem"), d =>
			{
				((CheckedListBox)Viewer.Find(d, "PointsListBox")).SetItemChecked(0, true);
				((CheckBox)Viewer.Find(d, "RadioCheckBox")).Checked = false;
				Viewer.Press(d, "Remove");
			}, Viewer.Yes);
			Assert.Equal("Orbit North[Valley Radio One]", Shape(Viewer.Tree(f)));
			Viewer.Stop(f);

			f = Viewer.Start();
			Assert.Single(ChannelList.List.m_Channels);
			Assert.Equal("Orbit North[Valley Radio One]", Shape(Viewer.Tree(f)));
			Viewer.Stop(f);
		}

		/// <summary>The list properties dialog's answer for a dynamic list of 19.2E.</summary>
		static Action<Form> DynamicList(string caption, ChFormat.EGroupType group, ChFormat.ESortType sort, bool tv)
		{
			return d =>
			{
				Viewer.Find(d, "CaptionTextBox").Text = caption;
				((RadioButton)Viewer.Find(d, "DynamicRadioButton")).Checked = true;
				((ComboBox)Viewer.Find(d, "GroupComboBox")).SelectedIndex = (int)group;
				((ComboBox)Viewer.Find(d, "SortComboBox")).SelectedIndex = (int)sort + 1;
				((CheckBox)Viewer.Find(d, "TvCheckBox")).Checked = tv;
				((CheckedListBox)Viewer.Find(d, "PointsListBox")).SetItemChecked(0, true);
				Viewer.Press(d, "OK");
			};
		}

		[Fact]
		public void NewDeleteAndDynamicLists_AreKeptAcrossRestart()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			TabControl tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			// A new dynamic list grouped by provider, sorted by name; a spare static one deleted.
			Viewer.Answering(() => Viewer.Click(f, "newToolStripMenuItem"), DynamicList("By provider", ChFormat.EGroupType.ProviderName, ChFormat.ESortType.Caption, true));
			Viewer.Answering(() => Viewer.Click(f, "newToolStripMenuItem"), Viewer.Ok);
			tabs.SelectedIndex = 2;
			Viewer.Answering(() => Viewer.Click(f, "deleteToolStripMenuItem"), Viewer.Yes);
			// All channels: by transponder, without TV.
			tabs.SelectedIndex = 0;
			Viewer.Answering(() => Viewer.Click(f, "ChannelListPropertyToolStripMenuItem"), DynamicList("Radio", ChFormat.EGroupType.Tramsponder, ChFormat.ESortType.Caption, false));
			Viewer.Stop(f);

			f = Viewer.Start();
			tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			Assert.Equal(2, tabs.TabPages.Count);
			Assert.Equal("Radio", tabs.TabPages[0].Text);
			Assert.Equal("11538000 - H - 27500[Valley Radio One]", Shape((ChTreeView)tabs.TabPages[0].Tag));
			Assert.Equal("By provider", tabs.TabPages[1].Text);
			Assert.Equal("Stadt Media[Stadt TV] Valley Broadcast[Valley News,Valley Radio One,Valley Sport]", Shape((ChTreeView)tabs.TabPages[1].Tag));
			Viewer.Stop(f);
		}

		[Fact]
		public void WindowModesAndLayout_AreRestoredAtNextStart()
		{
			Viewer.Clean(Channels());
			MainForm f = Viewer.StartScanned();
			f.Location = new System.Drawing.Point(37, 41);
			Viewer.Answering(() => Viewer.Click(f, "newToolStripMenuItem"), Viewer.Ok);
			Viewer.Get<TabControl>(f, "ChannelsTabControl").SelectedIndex = 1;
			CActionList.list.OnChannelChangeByID(((CChannel)Viewer.Node((ChTreeView)Viewer.Get<TabControl>(f, "ChannelsTabControl").TabPages[0].Tag, "Valley Sport").Tag).m_ID);
			// View: the bars off, stay on top on.
			foreach (string item in new string[] { "toolbarToolStripMenuItem", "statusbarToolStripMenuItem", "navigationBarToolStripMenuItem", "stayOnTopToolStripMenuItem1" })
				Viewer.Click(f, item);
			Assert.False(Viewer.Get<Control>(f, "ToolBar").Visible);
			Assert.True(f.TopMost);
			// Full screen and back, then the TV window.
			Viewer.Click(f, "fullscreenToolStripMenuItem1");
			Assert.Equal(EMainFormMode.Fullscreen, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			Assert.False(Viewer.Get<Control>(f, "MainMenu").Visible);
			Viewer.Click(f, "normalScreenToolStripMenuItem");
			Assert.True(Viewer.Get<Control>(f, "MainMenu").Visible);
			Viewer.Click(f, "tVWindowToolStripMenuItem1");
			Assert.Equal(FormBorderStyle.None, f.FormBorderStyle);
			int width = Viewer.Get<Control>(f, "m_LeftPanel").Width;
			// File > Exit.
			Viewer.Click(f, "exitToolStripMenuItem");
			Assert.True(f.IsDisposed || !f.Visible);
			f.Dispose();

			f = Viewer.Start();
			Assert.Equal(EMainFormMode.TvWindow, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			Assert.False(Viewer.Get<Control>(f, "MainMenu").Visible);
			Assert.False(Viewer.Get<Control>(f, "ToolBar").Visible);
			Assert.False(Viewer.Get<Control>(f, "m_LeftPanel").Visible);
			Assert.True(f.TopMost);
			Assert.Equal("Valley Sport", Engine.GetCurrentChannel().m_Caption);
			Assert.Equal(1, Viewer.Get<TabControl>(f, "ChannelsTabControl").SelectedIndex);
			// Back to normal: the menus, the channel list; the bars stay off as chosen.
			Viewer.Click(f, "normalScreenToolStripMenuItem");
			Assert.True(Viewer.Get<Control>(f, "m_LeftPanel").Visible);
			Assert.Equal(width, Viewer.Get<Control>(f, "m_LeftPanel").Width);
			Assert.Equal(new System.Drawing.Point(37, 41), f.Location);
			Assert.False(Viewer.Get<ToolStripMenuItem>(f, "toolbarToolStripMenuItem").Checked);
			Viewer.Stop(f);
		}

		[Fact]
		public void ChangeSkin_AppliesTheFileAndKeepsItForTheNextStart()
		{
			Viewer.Clean();
			string file = Viewer.Dir + "Red.xskin";
			MainForm f = Viewer.Start();
			Viewer.Answering(() => Viewer.Click(f, "newToolStripMenuItem"), Viewer.Ok);
			TabControl tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			ToolStripItemCollection tools = Viewer.Get<ToolStrip>(f, "ToolBar").Items;
			object[] order = new ArrayList(tools).ToArray();
			object[] pages = new ArrayList(tabs.TabPages).ToArray();
			// A skin made from the main window with a red status bar.
			Control bar = Viewer.Get<Control>(f, "StatusBarPanel");
			System.Drawing.Color old = bar.BackColor;
			bar.BackColor = System.Drawing.Color.Red;
			DaldeRix.Skins.SkinObjectCollection.Create(new Dictionary<DaldeRix.Skins.SkinForm, Type> { { f, typeof(MainForm) } }).Save(file);
			bar.BackColor = old;
			// Settings > Change skin, the file chosen in the dialog.
			Viewer.Answering(() => Viewer.Click(f, "CHangeSkinToolStripMenuItem"), Viewer.OpenFile(file));
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), Viewer.Get<Control>(f, "StatusBarPanel").BackColor.ToArgb());
			// The tool bar and the channel-list tabs keep their order.
			Assert.Equal(order, new ArrayList(tools).ToArray());
			Assert.Equal(pages, new ArrayList(tabs.TabPages).ToArray());
			Viewer.Stop(f);

			f = Viewer.Start();
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), Viewer.Get<Control>(f, "StatusBarPanel").BackColor.ToArgb());
			Viewer.Stop(f);
		}

		[Fact]
		public void AudioVideoSettings_AreAppliedAndKept()
		{
			Viewer.Clean();
			MainForm f = Viewer.Start();
			// Record as transport stream, the process below normal, minimise to the tray, the renderer
			// "VMR-7 windowless" (a number the renderer type does not name).
			Viewer.Answering(() => Viewer.Click(f, "aduioAndVideoSettinsgToolStripMenuItem"), d =>
			{
				((ComboBox)Viewer.Find(d, "RenderCB")).SelectedIndex = 3;
				((ComboBox)Viewer.Find(d, "RecordFormatComboBox")).SelectedIndex = 1;
				((ComboBox)Viewer.Find(d, "PrioritycomboBox")).SelectedIndex = 1;
				((CheckBox)Viewer.Find(d, "MinimizeTrayBarCheckBox")).Checked = true;
				Viewer.Press(d, "OK");
			});
			Assert.Equal(ERecordFormat.RT_TS, CRecord.GetSettings().m_Mpeg2TvChannels);
			Assert.Equal(System.Diagnostics.ProcessPriorityClass.BelowNormal, System.Diagnostics.Process.GetCurrentProcess().PriorityClass);
			Assert.True(Viewer.Get<NotifyIcon>(f, "TrayIcon1").Visible);
			Viewer.Stop(f);

			COptionsClass.o.SetDefault();
			f = Viewer.Start();
			int[] shown = null;
			Viewer.Answering(() => Viewer.Click(f, "aduioAndVideoSettinsgToolStripMenuItem"), d =>
			{
				shown = new int[] { ((ComboBox)Viewer.Find(d, "RecordFormatComboBox")).SelectedIndex, ((ComboBox)Viewer.Find(d, "PrioritycomboBox")).SelectedIndex, ((ComboBox)Viewer.Find(d, "RenderCB")).SelectedIndex };
				((ComboBox)Viewer.Find(d, "PrioritycomboBox")).SelectedIndex = 2;
				Viewer.Press(d, "OK");
			});
			Assert.Equal(new int[] { 1, 1, 3 }, shown);
			Assert.True(COptionsClass.o.m_bMinimizeToTrey);
			Viewer.Stop(f);
		}

		/// <summary>The module list's answer: the module's check box set, OK.</summary>
		static Action<Form> ModuleEnabled(string name, bool enabled)
		{
			return d =>
			{
				foreach (ListViewItem i in ((ListView)Viewer.Find(d, "ModuleListView")).Items)
					if (i.Text == name)
						i.Checked = enabled;
				Viewer.Press(d, "OK");
			};
		}

		static List<string> ModuleItems(MainForm f)
		{
			List<string> items = new List<string>();
			foreach (ToolStripItem i in Viewer.Get<ToolStripMenuItem>(f, "serviceToolStripMenuItem").DropDownItems)
				if (i.Tag is CModuleInfo)
					items.Add(i.Text);
			return items;
		}

		[Fact]
		public void ModulesAndDeviceOptions()
		{
			Viewer.Clean();
			MainForm f = Viewer.Start();
			Assert.Equal(3, ModuleItems(f).Count);
			// Settings > Modules: the visualisation switched off leaves the Service menu.
			Viewer.Answering(() => Viewer.Click(f, "moudulesToolStripMenuItem"), ModuleEnabled("Audio visualisation", false));
			Assert.Equal(new List<string> { "Programme guide", "Teletext and subtitles" }, ModuleItems(f));
			// The module dialogs: from the Service menu, the EPG and Teletext buttons.
			List<string> shown = new List<string>();
			Action<Form> close = d => { shown.Add(d.Text); d.Close(); };
			ToolStripItemCollection service = Viewer.Get<ToolStripMenuItem>(f, "serviceToolStripMenuItem").DropDownItems;
			Viewer.Answering(() => service[service.Count - 1].PerformClick(), close);
			Viewer.Answering(() => Viewer.Click(f, "ToolButtonEpg"), close);
			Viewer.Answering(() => Viewer.Click(f, "ToolButtonTeletext"), close);
			Assert.Equal(new List<string> { "Teletext and subtitles", "Programme guide", "Teletext and subtitles" }, shown);
			// Settings > Device options: the current tuner's own dialog.
			Viewer.Answering(() => Viewer.Click(f, "deviceOptionsToolStripMenuItem"), close);
			Assert.StartsWith("Stand-in DVB", shown[3]);
			Viewer.Stop(f);

			f = Viewer.Start();
			Assert.Equal(2, ModuleItems(f).Count);
			Viewer.Answering(() => Viewer.Click(f, "moudulesToolStripMenuItem"), ModuleEnabled("Audio visualisation", true));
			Viewer.Stop(f);
		}

		[Fact]
		public void Controls_BindKeyRemoteAndMouse_KeptAndRun()
		{
			Viewer.Clean();
			MainForm f = Viewer.Start();
			// Without Controls.ini each action keeps the binding it was made with.
			Assert.Equal(Keys.F, CActionList.list.FindByAlias("FullScreen").m_Key);
			// A left double-click on the video (its second press) runs FullScreen's default binding.
			Control video = Viewer.Get<Control>(f, "m_VideoPanel").Controls[0];
			Viewer.Call(video, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Viewer.Call(video, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Viewer.Call(video, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
			Assert.Equal(EMainFormMode.Fullscreen, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			Viewer.Click(f, "normalScreenToolStripMenuItem");
			// Settings > Controls > the TV window action > Edit: a key, a remote code and a mouse
			// button assigned in turn, then OK.
			Action<Form> waitKey = d => Viewer.Call(d, "OnKeyDown", new KeyEventArgs(Keys.F7));
			Action<Form> waitRemote = d => CActionList.list.SendRemoteControlKey("Blue");
			Action<Form> waitMouse = d => Viewer.Call(d, "OnMouseClick", new MouseEventArgs(MouseButtons.XButton1, 1, 5, 5, 0));
			// The second click of a double click reaches the dialog only while it is still open.
			Action<Form> waitMouseDouble = d =>
			{
				waitMouse(d);
				if (d.DialogResult == DialogResult.None)
					Viewer.Call(d, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.XButton1, 2, 5, 5, 0));
			};
			Viewer.Answering(() => Viewer.Click(f, "controlsToolStripMenuItem"), d =>
			{
				ListView list = (ListView)Viewer.Find(d, "listView1");
				foreach (ListViewItem i in list.Items)
					i.Selected = i.SubItems[4].Text == "WindowMode";
				Viewer.Press(d, "Edit...");
				Assert.Equal("F7", list.SelectedItems[0].SubItems[1].Text);
				Viewer.Press(d, "OK");
			}, p =>
			{
				foreach (string button in new string[] { "KeyButton", "RcKeyButton", "MouseKeyButton" })
					Viewer.Press(p, button);
				Assert.Equal(CMouseKey.EKeys.XButton1Dbl, Viewer.Get<CAction>(p, "m_Action").m_MouseKey.m_Key);
				Viewer.Press(p, "MouseKeyButton");
				Viewer.Press(p, "OK");
			}, waitKey, waitRemote, waitMouseDouble, waitMouse);
			// Later codes run their own actions, and leave this binding as it is.
			CActionList.list.SendRemoteControlKey("Red");
			Assert.Equal("Blue", CActionList.list.FindByAlias("WindowMode").m_RcKey);
			Viewer.Stop(f);

			// The bindings come from Controls.ini at the next start, and each runs the action.
			CAction act = CActionList.list.FindByAlias("WindowMode");
			act.m_Key = Keys.None;
			act.m_RcKey = "";
			act.m_MouseKey.m_Key = CMouseKey.EKeys.None;
			f = Viewer.Start();
			// The remote code ran the action as soon as it was assigned: the TV window came back.
			Assert.Equal(EMainFormMode.TvWindow, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			Viewer.Call(f, "OnKeyDown", new KeyEventArgs(Keys.F7));
			Assert.Equal(EMainFormMode.Normal, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			CActionList.list.SendRemoteControlKey("blue");
			Assert.Equal(EMainFormMode.TvWindow, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			CActionList.list.SendMouseEvent(false, MouseButtons.XButton1, 0);
			Assert.Equal(EMainFormMode.Normal, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			Viewer.Stop(f);
		}

		[Fact]
		public void Tray_MinimiseRestoreAndMenu()
		{
			Viewer.Clean();
			MainForm f = Viewer.Start();
			NotifyIcon tray = Viewer.Get<NotifyIcon>(f, "TrayIcon1");
			Assert.False(tray.Visible);
			Viewer.Answering(() => Viewer.Click(f, "aduioAndVideoSettinsgToolStripMenuItem"),
				d => { ((CheckBox)Viewer.Find(d, "MinimizeTrayBarCheckBox")).Checked = true; Viewer.Press(d, "OK"); });
			Assert.True(tray.Visible);
			// Minimised, the window leaves the screen for the tray. Under Xvfb alone no window
			// manager minimises it, so the test hides it as MainForm_Resize does then.
			f.WindowState = FormWindowState.Minimized;
			if (f.WindowState != FormWindowState.Minimized)
				f.Hide();
			Application.DoEvents();
			Assert.False(f.Visible);
			// The tray menu offers Restore while the window is hidden; its Mute switches the sound.
			ContextMenuStrip menu = tray.ContextMenuStrip;
			Viewer.Call(f, "TrayContextMenuStrip1_Opening", menu, new System.ComponentModel.CancelEventArgs());
			Assert.True(Viewer.Get<ToolStripItem>(f, "restoreToolStripMenuItem").Enabled);
			bool mute = AV.GetMute();
			Viewer.Click(f, "muteToolStripMenuItem");
			Assert.Equal(!mute, AV.GetMute());
			Viewer.Click(f, "muteToolStripMenuItem");
			Viewer.Click(f, "restoreToolStripMenuItem");
			Assert.True(f.Visible);
			Assert.Equal(FormWindowState.Normal, f.WindowState);
			// Hidden again, a left click on the icon brings it back.
			f.Hide();
			Viewer.Call(f, "TrayIcon1_MouseClick", tray, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Assert.True(f.Visible);
			Viewer.Stop(f);
			COptionsClass.o.SetDefault();
			COptionsClass.o.Save();
		}

		[Fact]
		public void CommandLineSwitches_RunActions()
		{
			Viewer.Clean();
			MainForm f = Viewer.Start();
			// Without /debug the Debug menu stays hidden.
			Assert.False(Viewer.Get<ToolStripItem>(f, "debugToolStripMenuItem").Available);
			// As a second start hands its command line over: each /Name:param runs Name@param.
			CMeldaTraCommandWindow.ParseCommandLine("ElmeVex.exe /FullScreen /Normal:now /WindowMode /NoSuchAction:1");
			Assert.Equal(EMainFormMode.TvWindow, Viewer.Get<EMainFormMode>(f, "m_Mode"));
			Viewer.Stop(f);
		}

		[Theory]
		[InlineData(ChFormat.EGroupType.NetworkName, "Orbit North[Beta,Gamma] Retail[Alpha]")]
		[InlineData(ChFormat.EGroupType.ProviderName, "(Not Defined)[Beta] Retail[Alpha,Gamma]")]
		[InlineData(ChFormat.EGroupType.Tramsponder, "11538000 - H - 27500[Alpha,Beta] 11597000 - H - 27500[Gamma]")]
		[InlineData(ChFormat.EGroupType.SatName, "{sat}[Alpha,Beta,Gamma]")]
		public void DynamicList_GroupsChannels_TvBeforeRadio_ByName(ChFormat.EGroupType group, string shape)
		{
			// Network names "{noname=...}" fall back to the provider, which loses what follows
			// '#'; groups match without case, the first spelling names them.
			CChannel alpha = Viewer.Channel(1, "Alpha", "Retail#7", 11538000, 100);
			alpha.m_NetworkName = "{NoName=1}";
			CChannel beta = Viewer.Channel(2, "Beta", "", 11538000, 200);
			CChannel gamma = Viewer.Channel(3, "Gamma", "retail", 11597000, 0);
			gamma.m_NetworkName = "orbit north";
			Viewer.Clean(alpha, beta, gamma);
			ChannelList.List.Load(ChannelList.GetChannelsPath());
			ChTreeView tree = new ChTreeView(new DaldeRix.Skins.SkinTabPage());
			tree.New("x", ChFormat.ETreeType.Universal);
			tree.m_Parameters.m_GroupType = group;
			tree.SetScanPoints(new ArrayList { alpha.m_ID.GetScanPoint() });
			tree.RecreateTree();
			Assert.Equal(shape.Replace("{sat}", CManager.Manager.GetSatelliteName(192)), Shape(tree));
		}

		[Fact]
		public void TreeSelection_DragFromOneOfThePickedNodes_KeepsThemAll()
		{
			using (DaldeRix.Skins.MSTreeView tree = new DaldeRix.Skins.MSTreeView())
			{
				tree.CreateControl();
				TreeNode a = tree.Nodes.Add("a"), b = tree.Nodes.Add("b");
				tree.MultiSelect = DaldeRix.Skins.TreeViewMultiSelect.Multi;
				Viewer.Get<List<TreeNode>>(tree, "_selectedNodes").AddRange(new TreeNode[] { a, b });
				Viewer.Call(tree, "OnItemDrag", new ItemDragEventArgs(MouseButtons.Left, b));
				Assert.Equal(new TreeNode[] { a, b }, tree.SelectedNodes);
			}
		}

		[Fact]
		public void TreeSelection_RemovingThePickedNode_PicksNoOther()
		{
			using (DaldeRix.Skins.MSTreeView tree = new DaldeRix.Skins.MSTreeView())
			{
				tree.CreateControl();
				TreeNode group = tree.Nodes.Add("group");
				group.Nodes.Add("a");
				group.Nodes.Add("b");
				tree.SelNode = group.Nodes[0];
				group.Nodes[0].Remove();
				Assert.Empty(tree.SelectedNodes);
				tree.DeselectAllParentNodes(null, false);
				tree.SelectedNode = group.Nodes[0];
				Assert.Equal(new TreeNode[] { group.Nodes[0] }, tree.SelectedNodes);
			}
		}
	}
}
