/*
 * Drives the main window through DiSEqC setup, the device list, a channel search and a
 * single-transponder scan, then checks what each job leaves in the channel list, the DiSEqC tree
 * and the search menu. Each test first fixes the enabled tuners and the saved program data through
 * FirstRun or SetUp. It then starts the window and replies to the modal dialogs it opens through
 * Answering. Most tests then stop and restart the window to check that the change was saved. Tests
 * that change the tuner set restore satellite and cable in a finally block, so later tests start
 * from the same devices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ElmeVex.ChList;
using ElmeVex.Diseq;
using MinoBex;
using Xunit;

namespace ElmeVex.Tests
{
	/// <summary>
	/// ElmeVex's DiSEqC setup, device list, channel search and scan of one transponder, run
	/// from the main window's start in the test output folder on the engine stand-in.
	/// </summary>
	public class SetupAndScanJobsTests
	{
		/// <summary>Only the devices of these types stay enabled (the shipped choice: satellite and cable).</summary>
		static void Enable(params ETunerTypes[] types)
		{
			// all receives every known device and on collects only the ones to keep.
			ArrayList all = new ArrayList(), on = new ArrayList();
			Device.GetList(all, false);
			foreach (CDeviceInfo d in all)
				if (Array.IndexOf(types, d.m_ID.m_Type) >= 0)
					on.Add(d);
			// Only the matching devices are passed to Set, so Enable() with no types leaves no
			// tuner enabled, which the preset test uses for its no-tuner case.
			Device.Set(on);
		}

		/// <summary>A first start: nothing the program writes, the devices as shipped.</summary>
		static void FirstRun()
		{
			Viewer.Forget();
			// Uses the same tuner set as SetUp, so a first run and a set-up run differ only in
			// what Forget and Clean leave behind.
			Enable(ETunerTypes.DVB_S, ETunerTypes.DVB_C);
		}

		/// <summary>As set up once: an LNB at 19.2E, the cable list; the channel base holds channels.</summary>
		static void SetUp(params CChannel[] channels)
		{
			Enable(ETunerTypes.DVB_S, ETunerTypes.DVB_C);
			// With no arguments the channel base starts with no channels, as the device-list test
			// uses it.
			Viewer.Clean(channels);
		}

		/// <summary>A channel as a scan at that place finds it (position 0 off satellite).</summary>
		static CChannel Channel(ETunerTypes type, int freq, int position, ushort sid, string name)
		{
			CChannel ch = new CChannel();
			ch.m_Caption = name;
			// Provider and network start as "old", so an update from a scan shows as a changed
			// provider name ("scanned", "Northlight", "City Cable" in the tests below).
			ch.m_ProviderName = ch.m_NetworkName = "old";
			ch.m_Frequency = freq;
			ch.m_ID.m_DevID = Viewer.Tuner(type);
			// The service id tells channels on one transponder apart. For example, Channel(DVB_S,
			// 11494000, 192, 5001, …) and the same call with 5009 share frequency and position but
			// are two channels.
			ch.m_ID.SetDvbChannelID2(freq, false, 0, (ushort)position, sid);
			return ch;
		}

		/// <summary>
		/// Pairs the form type with an untyped reply that casts back to T. The cast holds because
		/// Answering only hands a form to a reply whose key equals the form's exact runtime type.
		/// </summary>
		static KeyValuePair<Type, Action<Form>> On<T>(Action<T> answer) where T : Form
		{
			return new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f));
		}

		/// <summary>
		/// Runs action; each modal form it opens gets, once shown, the first unused answer for its
		/// type (forms with none, like the scan progress, run on their own).
		/// </summary>
		static void Answering(Action action, params KeyValuePair<Type, Action<Form>>[] answers)
		{
			// Works on a copy, so removing used replies never changes the caller's array.
			List<KeyValuePair<Type, Action<Form>>> left = new List<KeyValuePair<Type, Action<Form>>>(answers);
			Viewer.Answering(action, f =>
			{
				// Matches the exact type, so a derived form gets no reply. Two replies for one
				// type are used in the order they are listed.
				int i = left.FindIndex(a => a.Key == f.GetType());
				// With no reply left, the form runs on its own.
				if (i < 0)
					return null;
				Action<Form> answer = left[i].Value;
				// The reply is removed, so a second form of that type gets the next reply or none.
				left.RemoveAt(i);
				return answer;
			});
			// A reply left over means its dialog never opened. For example, if the cable list had
			// not opened in the setup test, one entry would remain and the test would fail.
			Assert.Empty(left);
		}

		/// <summary>The channel search menu: "tuner[position,...]" per entry.</summary>
		static string SearchMenu(MainForm f)
		{
			List<string> s = new List<string>();
			foreach (ToolStripMenuItem it in Viewer.Get<ToolStripMenuItem>(f, "channelsearchToolStripMenuItem").DropDownItems)
			{
				List<string> sub = new List<string>();
				foreach (ToolStripItem p in it.DropDownItems)
					sub.Add(p.Text);
				s.Add(it.Text + "[" + string.Join(",", sub.ToArray()) + "]");
			}
			// A tuner with no positions gives "Name[]", and entries are separated by one space.
			return string.Join(" ", s.ToArray());
		}

		static ToolStripItem SearchItem(MainForm f, string tuner, string position)
		{
			foreach (ToolStripMenuItem it in Viewer.Get<ToolStripMenuItem>(f, "channelsearchToolStripMenuItem").DropDownItems)
				foreach (ToolStripItem p in it.DropDownItems)
					if (it.Text == tuner && p.Text == position)
						return p;
			// Callers use the result directly (PerformClick, Tag), so a missing entry fails there
			// with a null reference.
			return null;
		}

		static string Names(ListView list)
		{
			List<string> s = new List<string>();
			foreach (ListViewItem i in list.Items)
				s.Add(i.Text);
			// Item texts in list order, comma-separated without spaces. An empty list gives "",
			// which the second search asserts.
			return string.Join(",", s.ToArray());
		}

		[Fact]
		public void DiseqSetup_OpensAtFirstStart_IsSavedAndReadBack()
		{
			FirstRun();
			MainForm f = null;
			// With no saved tree, the start opens the DiSEqC manager modally; the replies below
			// answer it and the dialogs it opens in turn.
			Answering(() => f = Viewer.Start(),
				On<DiseqManagerForm>(d =>
				{
					TreeView tv = (TreeView)Viewer.Find(d, "TreeView");
					// A tone burst switch on the satellite tuner, an LNB on its second port.
					tv.SelectedNode = tv.Nodes[0].Nodes[0];
					Viewer.Press(d, "AddSwitchButton");
					tv.SelectedNode = tv.Nodes[0].Nodes[0].Nodes[1];
					Viewer.Press(d, "AddLnbButton");
					// Properties on the second top-level node opens the cable transponder list,
					// which the last reply closes.
					tv.SelectedNode = tv.Nodes[1];
					Viewer.Press(d, "PropertiesButton");
					Viewer.Press(d, "OkButton");
				}),
				On<SwitchSettingsForm>(s => { ((ComboBox)Viewer.Find(s, "TypeComboBox")).SelectedIndex = 3; Viewer.Press(s, "OkButton"); }),
				On<LnbSettingsForm>(l => { Viewer.Press(l, "SatListButton"); Viewer.Press(l, "OkButton"); }),
				On<SatelliteListForm>(s =>
				{
					ListView list = (ListView)Viewer.Find(s, "CheckedListBox");
					foreach (ListViewItem i in list.Items)
						i.Checked = true;
					// An alias that is no number keeps the list open.
					list.Items[0].Text = "x";
					Viewer.Press(s, "OkButton");
					// OK with the bad alias left the form visible.
					Assert.True(s.Visible);
					list.Items[0].Text = "";
					Viewer.Press(s, "OkButton");
				}),
				On<CableTrListForm>(c => Viewer.Press(c, "OkButton")));
			// Read before the search and restart so the menu can be compared after the next start.
			string menu = SearchMenu(f);
			// The menu entry's Tag carries the tree item for that position, read here while the
			// window is still running.
			CDiseqTreeItem astra = (CDiseqTreeItem)SearchItem(f, "Stand-in DVB-S2 tuner", "Astra 19.2E").Tag;
			// A first search there adds its own list beside the one made at the start.
			Answering(() => SearchItem(f, "Stand-in DVB-S2 tuner", "Astra 19.2E").PerformClick(),
				On<ScannerReportForm>(r => Viewer.Press(r, "Okbutton")));
			Viewer.Stop(f);
			Assert.Equal("Stand-in DVB-S2 tuner[Hot Bird 13.0E,Astra 19.2E] Stand-in DVB-C tuner[]", menu);
			Assert.Equal(EDiseqTypes.DT_TONE_BUST, astra.m_DiseqDevices[0].m_Type);
			// Port 1 is the switch's second port, where the LNB was added.
			Assert.Equal(1, astra.m_DiseqDevices[0].m_PortOrPosition);
			// The position is kept times ten: 19.2E becomes 192.
			Assert.Equal(192, astra.m_AngularPositionX10);

			// The next start reads DiseqTree.ini back: complete, so no setup opens, and the same menu.
			CManager.Manager.LoadTree();
			Assert.True(CManager.Manager.IsTreeComplited());
			f = Viewer.Start();
			Assert.Equal(menu, SearchMenu(f));
			TabControl tabs = Viewer.Get<TabControl>(f, "ChannelsTabControl");
			Assert.Equal("All channels", tabs.TabPages[0].Text);
			Assert.Equal("Astra 19.2E", tabs.TabPages[1].Text);
			// The position's tab already holds the channels from the search.
			Assert.NotEmpty(((ChTreeView)tabs.TabPages[1].Tag).Nodes);
			Viewer.Stop(f);
		}

		[Fact]
		public void DiseqPresets_NoTunerStaysCustom_OneSatelliteTunerBuildsTheChain()
		{
			try
			{
				FirstRun();
				// No tuner: the manager opens on the custom layout.
				Enable();
				CManager.Manager.LoadTree();
				DiseqManagerForm d = new DiseqManagerForm();
				d.Show();
				// DoEvents handles the messages queued while showing the form before the radio
				// buttons are read.
				Application.DoEvents();
				Assert.True(((RadioButton)Viewer.Find(d, "CustomRadioButton")).Checked);
				d.Dispose();

				// One satellite tuner: the presets build tuner > switch or positioner > LNB.
				Enable(ETunerTypes.DVB_S);
				CManager.Manager.LoadTree();
				d = new DiseqManagerForm();
				d.Show();
				Application.DoEvents();
				((RadioButton)Viewer.Find(d, "SwitchRadioButton")).Checked = true;
				// The port chain is tuner port 0, then switch port 0, then LNB.
				Assert.Equal(EObjID.LNB, CManager.Manager.GetPort(0).GetPort(0).GetPort(0).GetID());
				// The switch's properties closed with OK keep the LNB behind it.
				TreeView tv = (TreeView)Viewer.Find(d, "TreeView");
				tv.SelectedNode = tv.Nodes[0].Nodes[0];
				// Every form opened here is closed with OK.
				Viewer.Answering(() => Viewer.Press(d, "PropertiesButton"), s => Viewer.Press(s, "OkButton"));
				Assert.Equal(EObjID.LNB, CManager.Manager.GetPort(0).GetPort(0).GetPort(0).GetID());
				((RadioButton)Viewer.Find(d, "PositionerRadioButton")).Checked = true;
				((CLnb)CManager.Manager.GetPort(0).GetPort(0).GetPort(0)).SetDefaultPosition(130);
				Viewer.Press(d, "OkButton");
				d.Dispose();
				// Reloads the tree that the manager's OK saved.
				CManager.Manager.LoadTree();
				Assert.Equal(EObjID.Positioner, CManager.Manager.GetPort(0).GetPort(0).GetID());
				Assert.True(CManager.Manager.IsTreeComplited());
				CChannelID id = new CChannelID();
				id.m_DevID = Viewer.Tuner(ETunerTypes.DVB_S);
				id.SetDvbChannelID2(11000000, false, 0, 130, 1);
				// Full mode finds the tree item for the channel at 130; its second DiSEqC device
				// is the positioner.
				Assert.Equal(EDiseqTypes.DT_Positioner, CManager.Manager.FindObjectForChannel(id, EObjectFindMode.Full).m_DiseqDevices[1].m_Type);
			}
			finally
			{
				Enable(ETunerTypes.DVB_S, ETunerTypes.DVB_C);
			}
		}

		[Fact]
		public void DeviceList_ShowsStateAndCaps_EnablingIsKept()
		{
			try
			{
				SetUp();
				MainForm f = Viewer.Start();
				string caps = null;
				bool could = false;
				int icon = -1;
				Answering(() => Viewer.Click(f, "deviceListToolStripMenuItem"),
					On<DeviceListForm>(d =>
					{
						ListView list = (ListView)Viewer.Find(d, "m_DeviceList");
						// The third device is the terrestrial tuner, which then appears in the
						// search menu.
						list.Items[2].Selected = true;
						// Each capability is followed by ";", so a single "FullTs" gives
						// "FullTs;".
						foreach (object c in ((ListBox)Viewer.Find(d, "m_PropertyListBox")).Items)
							caps += c + ";";
						// Read before pressing, to prove that Start was allowed for this device.
						could = Viewer.Find(d, "StartButton").Enabled;
						Viewer.Press(d, "StartButton");
						icon = list.Items[2].ImageIndex;
						Viewer.Press(d, "CloseButton");
					}));
				Assert.Equal("FullTs;", caps);
				Assert.True(could);
				Assert.Equal(1, icon);
				// Enabling takes effect at once: the terrestrial tuner is in the menu before any
				// restart.
				Assert.Equal("Stand-in DVB-S2 tuner[Astra 19.2E] Stand-in DVB-C tuner[] Stand-in DVB-T tuner[]", SearchMenu(f));
				Viewer.Stop(f);

				// Kept: the next start has the terrestrial tuner; stopping it there is kept too.
				f = Viewer.Start();
				// One port per enabled tuner: satellite, cable and terrestrial.
				Assert.Equal(3, CManager.Manager.GetPortCount());
				Answering(() => Viewer.Click(f, "deviceListToolStripMenuItem"),
					On<DeviceListForm>(d =>
					{
						((ListView)Viewer.Find(d, "m_DeviceList")).Items[2].Selected = true;
						Viewer.Press(d, "StopButton");
						Viewer.Press(d, "CloseButton");
					}));
				Viewer.Stop(f);
				f = Viewer.Start();
				// Stopping the tuner is kept, so the next start has two ports again.
				Assert.Equal(2, CManager.Manager.GetPortCount());
				Viewer.Stop(f);
			}
			finally
			{
				Enable(ETunerTypes.DVB_S, ETunerTypes.DVB_C);
			}
		}

		[Fact]
		public void ChannelSearch_ReportsNewAndLost_OkAppliesWhatIsChecked()
		{
			CChannel mine = Channel(ETunerTypes.DVB_S, 11494000, 192, 5001, "My Northlight");
			// Same transponder as mine, but with a service id the scan does not find, so the
			// report lists it as lost.
			CChannel gone = Channel(ETunerTypes.DVB_S, 11494000, 192, 5009, "Gone");
			SetUp(mine, gone);
			MainForm f = Viewer.Start();
			string news = null, lost = null;
			// The lost channel is left unchecked: it stays.
			Answering(() => SearchItem(f, "Stand-in DVB-S2 tuner", "Astra 19.2E").PerformClick(),
				On<ScannerReportForm>(r =>
				{
					news = Names((ListView)Viewer.Find(r, "ListNewChannels"));
					lost = Names((ListView)Viewer.Find(r, "ListLostChannels"));
					Viewer.Press(r, "Okbutton");
				}));
			Assert.Contains("Northlight Two HD", news.Split(','));
			// Northlight HD matches mine by id, so it is updated and not reported as new.
			Assert.DoesNotContain("Northlight HD", news.Split(','));
			Assert.Equal("Gone", lost);
			int count = ChannelList.List.m_Channels.Count;
			// The new channels, plus mine, plus gone, which stays because it was left unchecked.
			Assert.Equal(news.Split(',').Length + 2, count);
			Assert.Equal("Northlight", ChannelList.List.FindChannel(mine.m_ID).m_ProviderName);
			// The scan takes over the provider name but keeps the caption the user gave.
			Assert.Equal("My Northlight", ChannelList.List.FindChannel(mine.m_ID).m_Caption);
			Viewer.Stop(f);

			// Saved; the next search finds nothing new, and the checked lost channel goes.
			f = Viewer.Start();
			Assert.Equal(count, ChannelList.List.m_Channels.Count);
			Assert.NotNull(Viewer.Tree(f).FindChannel(ChannelList.List.FindChannel(mine.m_ID)));
			Answering(() => SearchItem(f, "Stand-in DVB-S2 tuner", "Astra 19.2E").PerformClick(),
				On<ScannerReportForm>(r =>
				{
					news = Names((ListView)Viewer.Find(r, "ListNewChannels"));
					// Select all also checks the lost channel, so OK removes it.
					Viewer.Press(r, "SelectAllButton");
					Viewer.Press(r, "Okbutton");
				}));
			Assert.Equal("", news);
			Assert.Null(ChannelList.List.FindChannel(gone.m_ID));
			Viewer.Stop(f);
			f = Viewer.Start();
			// Only gone has left the saved list.
			Assert.Equal(count - 1, ChannelList.List.m_Channels.Count);
			Viewer.Stop(f);
		}

		[Fact]
		public void ScanTransponder_AddsNewAndUpdatesKnownChannels()
		{
			CChannel mine = Channel(ETunerTypes.DVB_C, 346000, 0, 101, "My City");
			SetUp(mine);
			MainForm f = Viewer.Start();
			string found = null;
			Answering(() => Viewer.Click(f, "scanTransponderToolStripMenuItem"),
				On<ScanTransponderForm>(d =>
				{
					ComboBox points = (ComboBox)Viewer.Find(d, "ScanPointsComboBox");
					// Selects the cable tuner's entry by its full text.
					points.SelectedIndex = points.FindStringExact("Stand-in DVB-C tuner");
					Viewer.Press(d, "ScanButton");
					found = Names((ListView)Viewer.Find(d, "listView"));
					Viewer.Press(d, "OkButton");
				}));
			Assert.Equal("City One,City Two,City Radio", found);
			// Mine matches one of the three found channels by id, so it is updated and not added
			// twice.
			Assert.Equal(3, ChannelList.List.m_Channels.Count);
			Assert.Equal("My City", ChannelList.List.FindChannel(mine.m_ID).m_Caption);
			Assert.Equal("City Cable", ChannelList.List.FindChannel(mine.m_ID).m_ProviderName);
			Viewer.Stop(f);
			f = Viewer.Start();
			Assert.Equal(3, ChannelList.List.m_Channels.Count);
			Viewer.Stop(f);
		}

		[Fact]
		public void UpdateChannels_WithoutReport_UpdatesKnownAddsNewKeepsTheRest()
		{
			ChFormat.CDynamicListFilterItem point = new ChFormat.CDynamicListFilterItem();
			point.m_DeviceID = Viewer.Tuner(ETunerTypes.DVB_S);
			point.m_Position = 192;
			CChannel known = Channel(ETunerTypes.DVB_S, 11494000, 192, 1, "Known");
			CChannel locked = Channel(ETunerTypes.DVB_S, 11494000, 192, 2, "Locked");
			locked.m_IsCanUpdate = false;
			CChannel other = Channel(ETunerTypes.DVB_S, 11494000, 192, 3, "Not on this transponder");
			// Sets the list directly, with no start or load.
			ChannelList.List.m_Channels = new ArrayList(new CChannel[] { known, locked, other });
			ChannelList.List.Sort();
			CChannel[] scan = { Channel(ETunerTypes.DVB_S, 11494000, 192, 4, "New"), Channel(ETunerTypes.DVB_S, 11494000, 192, 1, "noname 1"),
				Channel(ETunerTypes.DVB_S, 11494000, 192, 2, "x") };
			foreach (CChannel c in scan)
				c.m_ProviderName = "scanned";

			// false runs the update with no report. The scan is applied to the list directly.
			ChannelList.List.UpdateChannels(new ArrayList(scan), false, point);

			// Three channels before, plus New, gives four.
			Assert.Equal(4, ChannelList.List.m_Channels.Count);
			// The scanned name "noname 1" does not replace the existing caption.
			Assert.Equal("Known", known.m_Caption);
			Assert.Equal("scanned", known.m_ProviderName);
			// m_IsCanUpdate false leaves the locked channel as it was.
			Assert.Equal("old", locked.m_ProviderName);
			// A channel the scan did not see stays, as the same instance.
			Assert.Same(other, ChannelList.List.FindChannel(other.m_ID));
			Assert.Same(scan[0], ChannelList.List.FindChannel(scan[0].m_ID));
		}
	}
}
