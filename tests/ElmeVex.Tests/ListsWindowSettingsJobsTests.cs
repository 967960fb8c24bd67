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
					t.m_CableTrList = CManager.Manager.GetIdByIndex(t.m_DeviceID.m_Type, 0);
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
	}
}
