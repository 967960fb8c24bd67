/*
 * Keeps the channel store together with the channel tree tabs shown in a tab control, and saves
 * and loads both under a Channels folder at the program path. Load rebuilds one tab per saved tree
 * file, or makes one Universal tree covering every scan point when no trees are saved. After a
 * scan, UpdateChannels tags stored and scanned channels for one scan point, asks for confirmation
 * when stored channels may be overwritten, and merges in new channels; UpdateDynamicTrees then
 * makes sure a Universal tree covers that point. SetTabControl must be called before Load,
 * NewTree, DeleteTree or UpdateDynamicTrees, since they all use the tab control. Tree list and tab
 * pages are kept in the same order, so an index into one names the item in the other.
 */
using DaldeRix.Skins;
using MinoBex;
using ElmeVex.Diseq;
using ElmeVex.Properties;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace ElmeVex.ChList
{
	public class ChannelList : ChannelBase
	{
		/// <summary>
		/// Single shared instance, created when the class is first used.
		/// </summary>
		public static ChannelList List = new ChannelList();

		/// <summary>
		/// Holds ChTreeView objects, one per tab page, in the same order as the tab control's
		/// pages.
		/// </summary>
		public ArrayList m_TreeList = new ArrayList();

		private SkinTabControl m_TabControl;

		public void SetTabControl(SkinTabControl tabc)
		{
			m_TabControl = tabc;
		}

		public static string GetChannelsPath()
		{
			// The path ends with a separator, so Load can append a tree's file name to it
			// directly.
			return COptionsClass.GetMyPath() + "Channels" + System.IO.Path.DirectorySeparatorChar;
		}

		/// <summary>
		/// Accepts every channel, since the check has no conditions.
		/// </summary>
		public static bool IsFiltered(CChannel ch)
		{
			return true;
		}

		public void Save()
		{
			string strPath = GetChannelsPath();
			// The folder is made at the first save, as nothing is shipped in it.
			System.IO.Directory.CreateDirectory(strPath);
			// Each tree writes its own file first, then the list of their file names is written so
			// Load can find them, and last the channel store is written through the inherited
			// Save(path).
			foreach (ChTreeView treeview in m_TreeList)
			{
				treeview.Save();
			}
			StringCollection rscol = new StringCollection();
			foreach (ChTreeView treeview2 in m_TreeList)
			{
				rscol.Add(treeview2.m_Parameters.m_FileName);
			}
			ChFormat.List.SaveTreeList(strPath, rscol);
			Save(strPath);
		}

		public bool Load()
		{
			string strPath = GetChannelsPath();
			Load(strPath);
			m_TreeList.Clear();
			// Both names are read from the first page and its first control before Clear removes
			// them, so on the first Load the tab control must hold a page with a control; every
			// new page reuses the page name.
			ChTreeView.m_TabPageDefaultName = m_TabControl.TabPages[0].Name;
			ChTreeView.m_TreeViewDefaultName = m_TabControl.TabPages[0].Controls[0].Name;
			m_TabControl.TabPages.Clear();
			StringCollection rscol = ChFormat.List.LoadTreeList(strPath);
			foreach (string path in rscol)
			{
				SkinTabPage tabpage = new SkinTabPage();
				tabpage.Text = "name";
				tabpage.Name = ChTreeView.m_TabPageDefaultName;
				// The page is added and the tree recorded before the tree loads its file, which
				// keeps both lists at the same index.
				ChTreeView treeview = new ChTreeView(tabpage);
				m_TabControl.TabPages.Add(tabpage);
				m_TreeList.Add(treeview);
				treeview.Load(GetChannelsPath() + path);
			}
			// With no saved trees, one Universal tree is made whose filter items are all scan
			// points the manager reports for an empty filter item; if none are reported, the
			// filter array stays as New left it.
			if (m_TreeList.Count == 0)
			{
				ArrayList points = new ArrayList();
				CManager.Manager.GetScanPoints(default(ChFormat.CDynamicListFilterItem), points);
				SkinTabPage tabpage2 = new SkinTabPage();
				tabpage2.Name = ChTreeView.m_TabPageDefaultName;
				tabpage2.Text = Resources.AllChannelsListName;
				ChTreeView treeview2 = new ChTreeView(tabpage2);
				m_TabControl.TabPages.Add(tabpage2);
				treeview2.New(tabpage2.Text, ChFormat.ETreeType.Universal);
				if (points.Count > 0)
				{
					treeview2.m_Parameters.m_DynamicListFilterItems = new ChFormat.CDynamicListFilterItem[points.Count];
					for (int i = 0; i < points.Count; i++)
					{
						treeview2.m_Parameters.m_DynamicListFilterItems[i] = (ChFormat.CDynamicListFilterItem)points[i];
					}
				}
				m_TreeList.Add(treeview2);
				m_TabControl.SelectedIndex = m_TabControl.TabPages.Count - 1;
			}
			return true;
		}

		public ArrayList GetScanPoints()
		{
			ArrayList ret = new ArrayList();
			// Collects each distinct device, LNB and position triple among the stored channels, in
			// first-seen order, by a linear search of the points found so far. Example: three
			// channels on device A, LNB 0, position 1 and one on position 2 give two points.
			foreach (CChannel ch in m_Channels)
			{
				bool isPointPresented = false;
				foreach (ChFormat.CDynamicListFilterItem point2 in ret)
				{
					if (point2.m_Lnb == ch.m_ID.GetLnb2() && point2.m_Position == ch.m_ID.GetPosition2() && point2.m_DeviceID.Compare2(ch.m_ID.m_DevID) == 0)
					{
						isPointPresented = true;
						break;
					}
				}
				if (!isPointPresented)
				{
					ChFormat.CDynamicListFilterItem point = default(ChFormat.CDynamicListFilterItem);
					point.m_DeviceID = ch.m_ID.m_DevID;
					point.m_Lnb = ch.m_ID.GetLnb2();
					point.m_Position = ch.m_ID.GetPosition2();
					ret.Add(point);
				}
			}
			return ret;
		}

		public void DeleteLostChannels()
		{
			foreach (ChTreeView treeview in m_TreeList)
			{
				treeview.DeleteLostChannels();
			}
			// The i-- after RemoveAt makes the next pass check again the index that the following
			// item has just moved into.
			for (int i = 0; i < m_Channels.Count; i++)
			{
				if (((CChannel)m_Channels[i]).m_ScannerTag == CChannel.EScannerTag.Lost)
				{
					m_Channels.RemoveAt(i--);
				}
			}
		}

		/// <summary>
		/// Tags: existing channels get Lost when they belong to the scanned point and Updated
		/// otherwise. Scanned channels get Lost, then New if no existing channel has their ID. A
		/// matched existing channel is set back to Updated, so only unmatched channels of this
		/// point stay Lost.
		/// </summary>
		public void UpdateChannels(ArrayList channels, bool can_kill, ChFormat.CDynamicListFilterItem scan_point)
		{
			foreach (CChannel ch2 in m_Channels)
			{
				ch2.m_ScannerTag = ((ch2.m_ID.m_DevID.Compare2(scan_point.m_DeviceID) == 0 && ch2.m_ID.GetLnb2() == scan_point.m_Lnb && ch2.m_ID.GetPosition2() == scan_point.m_Position) ? CChannel.EScannerTag.Lost : CChannel.EScannerTag.Updated);
			}
			foreach (CChannel ch3 in channels)
			{
				ch3.m_ScannerTag = CChannel.EScannerTag.Lost;
			}
			foreach (CChannel ch4 in channels)
			{
				CChannel ch = FindChannel(ch4.m_ID);
				if (ch != null)
				{
					if (ch.m_IsCanUpdate)
					{
						if (can_kill)
						{
							ch.AssignNotManualProperties(ch4, IsEmptyChannelName(ch.m_Caption));
						}
					}
					ch.m_ScannerTag = CChannel.EScannerTag.Updated;
				}
				else
				{
					ch4.m_ScannerTag = CChannel.EScannerTag.New;
				}
			}
			// With can_kill false there is no dialog and the merge always runs. With it true, the
			// user must press OK in the report or the method returns, though properties assigned
			// above stay assigned.
			bool accepted = !can_kill;
			if (can_kill)
			{
				ScannerReportForm scannerreportform = new ScannerReportForm();
				scannerreportform.m_NewChannels = channels;
				scannerreportform.m_OldChannels = m_Channels;
				accepted = (scannerreportform.ShowDialog() == DialogResult.OK);
				if (accepted)
				{
					DeleteLostChannels();
				}
			}
			if (!accepted)
			{
				return;
			}
			// A scanned channel is now either Lost, meaning it matched a stored channel, or New.
			// Without can_kill the matched stored channel gets its non-manual properties here
			// instead of above; New channels are appended and the whole store is sorted.
			ArrayList newChannels = new ArrayList();
			foreach (CChannel ch5 in channels)
			{
				if (ch5.m_ScannerTag == CChannel.EScannerTag.Lost && !can_kill)
				{
					CChannel ch2 = FindChannel(ch5.m_ID);
					if (ch2 != null && ch2.m_IsCanUpdate)
					{
						ch2.AssignNotManualProperties(ch5, IsEmptyChannelName(ch2.m_Caption));
					}
				}
				else if (ch5.m_ScannerTag != CChannel.EScannerTag.Lost)
				{
					newChannels.Add(ch5);
				}
			}
			m_Channels.AddRange(newChannels);
			Sort();
		}

		public bool UpdateDynamicTrees(ChFormat.CDynamicListFilterItem scan_point)
		{
			bool found = false;
			// The loop does not break, so found is true if any Universal tree already holds the
			// point; if none does, a new Universal tree filtered to just this point is added and
			// selected.
			foreach (ChTreeView treeview2 in m_TreeList)
			{
				if (treeview2.m_Parameters.m_TreeType2 == ChFormat.ETreeType.Universal && treeview2.IsScanPointPressent(scan_point.m_DeviceID, scan_point.m_Lnb, scan_point.m_Position))
				{
					found = true;
				}
			}
			if (!found)
			{
				SkinTabPage tabpage = new SkinTabPage();
				tabpage.Name = ChTreeView.m_TabPageDefaultName;
				tabpage.Text = CManager.Manager.GetScanPointName(scan_point);
				ChTreeView treeview = new ChTreeView(tabpage);
				m_TabControl.TabPages.Add(tabpage);
				treeview.New(tabpage.Text, ChFormat.ETreeType.Universal);
				treeview.m_Parameters.m_DynamicListFilterItems = new ChFormat.CDynamicListFilterItem[1]
				{
					scan_point
				};
				m_TreeList.Add(treeview);
				m_TabControl.SelectedIndex = m_TabControl.TabPages.Count - 1;
			}
			// Every Universal tree is rebuilt, not only one covering the point; the return value
			// tells whether a tree covered it before this call.
			foreach (ChTreeView treeview3 in m_TreeList)
			{
				if (treeview3.m_Parameters.m_TreeType2 == ChFormat.ETreeType.Universal)
				{
					treeview3.RecreateTree();
				}
			}
			return found;
		}

		public static bool IsEmptyChannelName(string s)
		{
			// An empty string counts as empty; otherwise the name must begin with the seven
			// characters "noname " including the space, so "noname" returns false and "noname 12"
			// returns true.
			if (s.Length != 0)
			{
				if (s.Length >= 7)
				{
					return s.Substring(0, 7) == "noname ";
				}
				return false;
			}
			return true;
		}

		public static string ChannelIDtAsString(CChannelID id)
		{
			return id.GetAsString();
		}

		public bool DeleteTree(int idx)
		{
			if (idx < 0 || idx >= m_TreeList.Count)
			{
				return false;
			}
			// Button2 makes No the default answer. The page at the same index is removed to keep
			// both lists aligned, and Save then rewrites the tree list without this tree.
			if (MessageBox.Show(Resources.DoYouWishToDeleteChannelList, Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				m_TreeList.RemoveAt(idx);
				m_TabControl.TabPages.Remove(m_TabControl.TabPages[idx]);
				Save();
				return true;
			}
			return false;
		}

		public void NewTree()
		{
			SkinTabPage tabpage = new SkinTabPage();
			tabpage.Name = ChTreeView.m_TabPageDefaultName;
			tabpage.Text = Resources.NewListName;
			ChTreeView treeview = new ChTreeView(tabpage);
			m_TabControl.TabPages.Add(tabpage);
			treeview.New(tabpage.Text, ChFormat.ETreeType.Channels);
			m_TreeList.Add(treeview);
			// The tree is added before the dialog opens. On cancel, the last entry of each list,
			// which is the one just added, is removed and nothing is saved.
			ChannelListPropertiesForm treeform = new ChannelListPropertiesForm(treeview);
			if (treeform.ShowDialog() == DialogResult.OK)
			{
				if (treeview.m_Parameters.m_TreeType2 == ChFormat.ETreeType.Universal)
				{
					treeview.RecreateTree();
				}
				Save();
			}
			else
			{
				m_TreeList.RemoveAt(m_TreeList.Count - 1);
				m_TabControl.TabPages.Remove(m_TabControl.TabPages[m_TabControl.TabPages.Count - 1]);
			}
		}

		public CChannel CreateNewChannel()
		{
			CChannel m_Channel = new CChannel();
			m_Channel.m_Caption = "New channel";
			m_Channel.m_ServiceLabel = "New channel";
			m_Channel.m_NetworkName = "";
			m_Channel.m_ProviderName = "";
			// Each id is a random value from 0 to 59999, with the generator seeded from the clock;
			// SID goes into the channel ID, while NID and TID are set on the channel itself.
			Random rnd = new Random((int)DateTime.Now.Ticks);
			m_Channel.m_ID.m_SID = (ushort)rnd.Next(60000);
			m_Channel.m_NID = (ushort)rnd.Next(60000);
			m_Channel.m_TID = (ushort)rnd.Next(60000);
			return m_Channel;
		}
	}
}
