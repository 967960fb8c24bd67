using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DaldeRix.Skins;
using ElmeVex.Actions;
using ElmeVex.ChList;
using ElmeVex.Properties;
using MinoBex;
using Xunit;

namespace ElmeVex.Tests
{
	/// <summary>
	/// Watching, sound, recording, file playback, snapshot and help, run from the program's start
	/// (Viewer) with the engine stand-in answering.
	/// </summary>
	public class WatchAndRecordJobsTests : IDisposable
	{
		public WatchAndRecordJobsTests()
		{
			Dispose();
		}

		/// <summary>
		/// Each main window joins the engine's and the action list's events, and the channel history
		/// lives as long as the program: both are let go, as the program's end does.
		/// </summary>
		public void Dispose()
		{
			Engine.OnAfterChannelChange = null;
			Engine.OnUpdateMuteAndVolume = null;
			Engine.OnAfterRenderInit = null;
			// The engine calls this one unchecked.
			Engine.OnRecordStatusUpdate = delegate { };
			Engine.OnEpgLineUpdate = null;
			CActionList.list.OnUpdateControlsState = null;
			CActionList.list.OnChannelChangeByID = null;
			CActionList.list.OnMainWindowModeChange = null;
			CActionList.list.OnGetMainWindowModeChange = null;
			CActionList.list.OnSelectChannelInTree = null;
			CActionList.list.OnIsKeyboardUsedByGUI = null;
			CChannelsHistory.history = (CChannelsHistory)Activator.CreateInstance(typeof(CChannelsHistory), true);
		}

		/// <summary>
		/// Starts with two channels of the 11494 MHz H transponder at 19.2E: Northlight HD (free, with a
		/// programme guide) and Fjord Cinema HD (scrambled, German and English sound).
		/// </summary>
		static MainForm Start()
		{
			CChannel free = Viewer.Channel(5001, "Northlight HD", "Northlight", 11494000, 5101);
			CChannel crypted = Viewer.Channel(5003, "Fjord Cinema HD", "Fjord Media", 11494000, 5301);
			crypted.m_LngStreams = new CChannelLngStream[] { crypted.m_LngStreams[0], crypted.m_LngStreams[0] };
			crypted.m_LngStreams[1].m_Pid = 5303;
			crypted.m_LngStreams[1].m_LanguageID.SetByLanguage("English");
			Viewer.Clean(free, crypted);
			MainForm f = Viewer.StartScanned();
			Viewer.Tree(f).ExpandAll();
			return f;
		}

		/// <summary>Lets the engine's events (sent to the main window) arrive until done holds.</summary>
		static void Until(Func<bool> done, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
		{
			for (DateTime end = DateTime.Now.AddSeconds(5); !done() && DateTime.Now < end; Thread.Sleep(10))
				Application.DoEvents();
			Assert.True(done(), "line " + line);
		}

		/// <summary>The mouse on the channel's node of the tree, then a double click (or a left click).</summary>
		static void Choose(MainForm f, string channel, bool singleClick = false)
		{
			ChTreeView tree = Viewer.Tree(f);
			TreeNode node = Viewer.Node(tree, channel);
			Cursor.Position = tree.PointToScreen(new Point(node.Bounds.X + 4, node.Bounds.Y + node.Bounds.Height / 2));
			if (singleClick)
				Viewer.Call(tree, "OnMouseClickEx", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			else
				Viewer.Call(tree, "OnDoubleClick", EventArgs.Empty);
			Application.DoEvents();
		}

		/// <summary>The context menu on the screen (Mono keeps every tool strip in ToolStripManager.toolstrips).</summary>
		static ToolStrip Shown()
		{
			FieldInfo list = typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic);
			foreach (WeakReference w in (System.Collections.IEnumerable)list.GetValue(null))
			{
				ContextMenuStrip m = w.Target as ContextMenuStrip;
				if (m != null && m.Visible)
					return m;
			}
			return null;
		}

		static string Caption(MainForm f)
		{
			return Viewer.Get<Control>(f, "StatusBar_ChannelCaption").Text;
		}

		static string Playing()
		{
			CChannel ch = Engine.GetCurrentChannel();
			return ch == null ? null : ch.m_Caption;
		}

		static void Tick(MainForm f)
		{
			Viewer.Call(f, "SignalTimer_Tick", null, EventArgs.Empty);
		}

		[Fact]
		public void ChannelChosenInTree_IsTunedAndShown_HistoryGoesBackAndForth()
		{
			MainForm f = Start();
			try
			{
				Choose(f, "Northlight HD");
				Until(() => Caption(f) == "Northlight HD");
				Assert.Equal("Northlight HD", Playing());
				Assert.Equal("MeldaTra [Northlight HD]", f.Text);
				Tick(f);
				Assert.Equal("82%", Viewer.Get<Control>(f, "StatusBar_Level").Text);
				Assert.Equal("82%", Viewer.Get<Control>(f, "StatusBar_Quality").Text);
				Assert.Equal(0, Viewer.Get<Label>(f, "StatusBar_ChannelStatus").ImageIndex);
				Until(() => Viewer.Get<Control>(f, "StatusBar_EpgLine").Text.Length > 0);

				Choose(f, "Fjord Cinema HD");
				Until(() => Caption(f) == "Fjord Cinema HD");
				Tick(f);
				// Scrambled with no key; no programme guide on this channel.
				Assert.Equal(1, Viewer.Get<Label>(f, "StatusBar_ChannelStatus").ImageIndex);
				Until(() => Viewer.Get<Control>(f, "StatusBar_EpgLine").Text == "");

				ToolStripSplitButton back = Viewer.Get<ToolStripSplitButton>(f, "ToolButtonPrevChannel");
				ToolStripSplitButton forward = Viewer.Get<ToolStripSplitButton>(f, "ToolButtonNexhChannel");
				Until(() => back.Enabled && !forward.Enabled);
				back.PerformButtonClick();
				Until(() => Caption(f) == "Northlight HD" && forward.Enabled);
				forward.PerformButtonClick();
				Until(() => Caption(f) == "Fjord Cinema HD" && !forward.Enabled);
				Assert.Equal(1, CActionList.list.ExecCmdLine("LastChannel"));
				Until(() => Caption(f) == "Northlight HD");
				Assert.Equal("Northlight HD", Playing());
			}
			finally
			{
				Viewer.Stop(f);
			}
		}

		[Fact]
		public void Option_DecidesWhetherSingleOrDoubleClickTunes()
		{
			MainForm f = Start();
			try
			{
				COptionsClass.o.m_bSingleClickChannelSelect = true;
				Choose(f, "Northlight HD");
				Assert.Null(Playing());
				Choose(f, "Northlight HD", true);
				Until(() => Playing() == "Northlight HD");

				COptionsClass.o.m_bSingleClickChannelSelect = false;
				Choose(f, "Fjord Cinema HD", true);
				Assert.Equal("Northlight HD", Playing());
				Choose(f, "Fjord Cinema HD");
				Until(() => Playing() == "Fjord Cinema HD");
			}
			finally
			{
				COptionsClass.o.m_bSingleClickChannelSelect = false;
				Viewer.Stop(f);
			}
		}

		[Fact]
		public void VolumeBarMuteButtonAndAudioTrackMenu()
		{
			MainForm f = Start();
			try
			{
				SkinTrackBar volume = Viewer.Get<SkinTrackBar>(f, "VolumeTrackBar");
				Button mute = Viewer.Get<Button>(f, "MuteButton");
				AV.SetVolume2(50, true);
				Until(() => volume.Value == 50 && mute.ImageIndex == 0);

				// Right arrow on the volume bar: one step up, and the sound is on again.
				Viewer.Call(volume, "OnKeyDown", new KeyEventArgs(Keys.Right));
				Assert.Equal(51, AV.GetVolume());
				Assert.False(AV.GetMute());
				Until(() => mute.ImageIndex == 1);

				mute.PerformClick();
				Until(() => AV.GetMute() && mute.ImageIndex == 0);
				Assert.Equal(51, AV.GetVolume());
				mute.PerformClick();
				Until(() => !AV.GetMute() && mute.ImageIndex == 1);

				// The audio track button lists the channel's sound tracks; English is the second.
				Choose(f, "Fjord Cinema HD");
				Until(() => Playing() == "Fjord Cinema HD");
				Viewer.Get<Button>(f, "ChangeAudioTrackButton").PerformClick();
				Application.DoEvents();
				ToolStrip menu = Shown();
				Assert.Equal(2, menu.Items.Count);
				Assert.Equal("German", menu.Items[0].Text);
				Assert.Equal("English", menu.Items[1].Text);
				menu.Items[1].PerformClick();
				Until(() => Engine.GetCurrentChannel().m_CurrentAudio == 1);
			}
			finally
			{
				Viewer.Stop(f);
			}
		}

		[Fact]
		public void Recording_AsksFolder_StartsStopsCancels_ShowsItAndAsksOnLeaving()
		{
			MainForm f = Start();
			CRecord rec = CGraph.GetCurrentValue().Record;
			string dir = Path.Combine(Path.GetTempPath(), "ElmeVex records");
			Directory.CreateDirectory(dir);
			CRecord.SetCurrentDirectory(dir);
			Directory.Delete(dir, true);
			ToolStripButton button = Viewer.Get<ToolStripButton>(f, "ToolButtonRecord");
			Control size = Viewer.Get<Control>(f, "StatusBar_RecordSize");
			try
			{
				Choose(f, "Northlight HD");
				Until(() => Playing() == "Northlight HD" && button.Enabled);

				// The kept folder is gone, so Start asks for one; cancelled, nothing records.
				Viewer.Call(f, "serviceToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
				Viewer.Answering(() => Viewer.Click(f, "startRecordToolStripMenuItem"), d => d.DialogResult = DialogResult.Cancel);
				Assert.False(rec.IsRecording());
				// Asked again, the user makes the folder and takes it.
				Viewer.Answering(() => Viewer.Click(f, "startRecordToolStripMenuItem"),
					d => { Directory.CreateDirectory(dir); Viewer.Ok(d); });
				Assert.True(rec.IsRecording());
				string file = rec.GetStatus().m_FileName;
				Assert.Equal(dir, Path.GetDirectoryName(file));

				// Toolbar button down, size and free space in the status bar, the tray icon blinks.
				Until(() => button.Checked && size.Visible);
				Assert.Equal(1, Viewer.Get<int>(f, "m_TrayIconIndex"));
				Tick(f);
				Assert.StartsWith(Resources.StatusBar_Size, size.Text);
				Assert.StartsWith(Resources.StatusBar_Free, Viewer.Get<Control>(f, "StatusBar_RecordFree").Text);
				Assert.StartsWith("00:00:", Caption(f));
				Assert.Equal(0, Viewer.Get<int>(f, "m_TrayIconIndex"));
				// The tuner records: no other channel meanwhile.
				Choose(f, "Fjord Cinema HD");
				Assert.Equal("Northlight HD", Playing());

				// Leaving asks; No keeps the program recording.
				Viewer.Answering(() => f.Close(), d => Viewer.Press(d, "No"));
				Assert.True(f.Visible && rec.IsRecording());

				Viewer.Call(f, "serviceToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
				Viewer.Click(f, "stopRecordToolStripMenuItem");
				Assert.False(rec.IsRecording());
				Assert.True(File.Exists(file));
				Until(() => !button.Checked && !size.Visible && Caption(f) == "Northlight HD");

				button.PerformClick();
				Assert.True(rec.IsRecording());
				button.PerformClick();
				Assert.False(rec.IsRecording());

				// Cancel removes the file it recorded, and no other.
				File.WriteAllText("take", "");
				Assert.Equal(1, CActionList.list.ExecCmdLine("StartRecord@take.ts"));
				Assert.True(File.Exists(Path.Combine(dir, "take.ts")));
				Viewer.Call(f, "serviceToolStripMenuItem_DropDownOpening", null, EventArgs.Empty);
				Viewer.Click(f, "cancelRecordToolStripMenuItem");
				Assert.False(rec.IsRecording());
				Assert.False(File.Exists(Path.Combine(dir, "take.ts")));
				Assert.True(File.Exists("take"));
			}
			finally
			{
				rec.Stop();
				Viewer.Stop(f);
				File.Delete("take");
				Directory.Delete(dir, true);
			}
		}

		/// <summary>The view position in bytes from the file's start, to the byte (the engine counts in seconds).</summary>
		static void ViewAt(long expected)
		{
			CPlayback.CTimeShiftStatus st = CPlayback.NavGetTimeShiftStatus();
			Assert.InRange(st.m_ViewTime.ToFileTime() - st.m_BeginTime.ToFileTime(), expected - 1, expected + 1);
		}

		[Fact]
		public void FilePlayback_OpenPauseNavigateStop_AndStatusWindow()
		{
			MainForm f = Start();
			string file = Path.Combine(Path.GetTempPath(), "ElmeVex playback.ts");
			File.WriteAllBytes(file, new byte[32 << 20]);
			try
			{
				Viewer.Answering(() => Viewer.Click(f, "openFileToolStripMenuItem"), Viewer.OpenFile(file));
				Assert.True(CPlayback.IsRun());
				Tick(f);
				Assert.Equal(32, Viewer.Get<SkinTrackBar>(f, "NavigationTrackBar").Maximum);

				CVideoWindow video = new CVideoWindow(CGraph.GetCurrentValue());
				Viewer.Get<Button>(f, "NavigationPauseButton").PerformClick();
				Assert.True(video.IsPaused());
				// Next and Previous step a live channel's time shift only: a played file stays where it is.
				CPlayback.CTimeShiftStatus st = CPlayback.NavGetTimeShiftStatus();
				long at = st.m_ViewTime.ToFileTime() - st.m_BeginTime.ToFileTime();
				Viewer.Get<Button>(f, "NavigationNextSectionButton").PerformClick();
				ViewAt(at);
				Viewer.Get<Button>(f, "NavigationLastSectionButton").PerformClick();
				ViewAt(32L << 20);
				Viewer.Get<Button>(f, "NavigationFirstSectionButton").PerformClick();
				ViewAt(0);

				Viewer.Get<Button>(f, "NavigationStatusDlgButton").PerformClick();
				Form status = Application.OpenForms["TimeShiftBufferStatusForm"];
				ListView rows = Viewer.Get<ListView>(status, "StatusListView");
				Assert.Equal("32 MB", rows.Items[1].SubItems[1].Text);
				Assert.Equal("0 MB", rows.Items[2].SubItems[1].Text);
				status.Close();

				Viewer.Get<Button>(f, "NavigationPlayButton").PerformClick();
				Assert.False(video.IsPaused());
				Viewer.Get<Button>(f, "NavigationStopButton").PerformClick();
				Assert.False(CPlayback.IsRun());
			}
			finally
			{
				Viewer.Stop(f);
				File.Delete(file);
			}
		}

		[Fact]
		public void TimeShift_NavigationTrackBarAndPrevNextMoveInTheBuffer()
		{
			MainForm f = Start();
			try
			{
				Choose(f, "Northlight HD");
				Until(() => Playing() == "Northlight HD");
				Thread.Sleep(3000);
				Tick(f);
				SkinTrackBar bar = Viewer.Get<SkinTrackBar>(f, "NavigationTrackBar");
				Assert.True(bar.Maximum >= 3 && bar.Value >= 2);
				// The user moves the bar to its start with the arrow keys; the view goes there.
				while (bar.Value > 0)
					Viewer.Call(bar, "OnKeyDown", new KeyEventArgs(Keys.Left));
				Viewer.Call(bar, "OnKeyUp", new KeyEventArgs(Keys.Left));
				CPlayback.CTimeShiftStatus st = CPlayback.NavGetTimeShiftStatus();
				Assert.True((st.m_ViewTime - st.m_BeginTime).TotalSeconds < 1);
				Assert.True((st.m_EndTime - st.m_ViewTime).TotalSeconds >= 2);
				// Next steps a minute on, to the live end; Previous a minute back, to the buffer's start.
				Viewer.Get<Button>(f, "NavigationNextSectionButton").PerformClick();
				st = CPlayback.NavGetTimeShiftStatus();
				Assert.True((st.m_EndTime - st.m_ViewTime).TotalSeconds < 1);
				Viewer.Get<Button>(f, "NavigationPrevSectionButton").PerformClick();
				st = CPlayback.NavGetTimeShiftStatus();
				Assert.True((st.m_ViewTime - st.m_BeginTime).TotalSeconds < 1);
			}
			finally
			{
				Viewer.Stop(f);
			}
		}

		[Fact]
		public void Snapshot_SavesTheVideoPictureAndTheProgramGoesOn()
		{
			MainForm f = Start();
			string named = Path.Combine(Path.GetTempPath(), "ElmeVex shot.png");
			File.Delete(named);
			foreach (string old in Directory.GetFiles(Viewer.Dir, "Snapshot *.bmp"))
				File.Delete(old);
			try
			{
				Choose(f, "Northlight HD");
				Until(() => Playing() == "Northlight HD");
				Viewer.Click(f, "makeSnapeshotToolStripMenuItem");
				string shot = Assert.Single(Directory.GetFiles(Viewer.Dir, "Snapshot *.bmp"));
				using (Bitmap b = new Bitmap(shot))
					Assert.Equal(Viewer.Get<Control>(f, "m_VideoPanel").ClientSize, b.Size);
				Assert.True(f.Visible);
				// With a file name as its parameter.
				Assert.Equal(1, CActionList.list.ExecCmdLine("ScreenShot@\"" + named + "\""));
				using (Bitmap b = new Bitmap(named))
					Assert.True(b.Width > 0);
				File.Delete(shot);
			}
			finally
			{
				Viewer.Stop(f);
				File.Delete(named);
			}
		}

		static string Row(ListView list, string name)
		{
			foreach (ListViewItem i in list.Items)
				if (i.Text == name)
					return i.SubItems[1].Text;
			return null;
		}

		[Fact]
		public void About_ShowsEngineAsReportedUnregistered_AndMediaProperties()
		{
			MainForm f = Start();
			try
			{
				string registration = null, engine = null;
				Viewer.Answering(() => Viewer.Click(f, "aboutMeToolStripMenuItem"), d =>
				{
					registration = Row(Viewer.Get<ListView>(d, "InfoListView"), "Registration");
					engine = Row(Viewer.Get<ListView>(d, "InfoListView"), "Engine version");
					Viewer.Ok(d);
				});
				Assert.Equal("Not registered", registration);
				Assert.StartsWith(Engine.VersionAsString(Engine.About().m_EngineVerion), engine);

				Choose(f, "Northlight HD");
				Until(() => Playing() == "Northlight HD");
				string format = null;
				Viewer.Answering(() => Viewer.Click(f, "propertiesToolStripMenuItem"), d =>
				{
					format = Row(Viewer.Get<ListView>(d, "PropertiesListView"), "Video format");
					Viewer.Press(d, "Close");
				});
				Assert.Equal("H.264", format);
			}
			finally
			{
				Viewer.Stop(f);
			}
		}
	}
}
