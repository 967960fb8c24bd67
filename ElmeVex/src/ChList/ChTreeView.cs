/*
 * Shows one channel list as a two-level tree on its own tab page: top-level group nodes, each
 * holding channel nodes whose Tag is a CChannel from the global ChannelList. A tree is either
 * loaded from a saved file (Load) or started with default settings (New). A Universal tree can be
 * rebuilt from every channel in the global list, grouped by transponder, satellite, provider or
 * network, and filtered by channel type and scan points. Renaming, drag-and-drop moves and
 * deletions go through a text form of the selection (CopyToText, DeleteSelected, InsertFromText),
 * and Save writes group captions with their channel IDs to m_NameForSave. m_Parameters must be set
 * by Load or New before most members are used.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using MinoBex;
using DaldeRix.Skins;
using ElmeVex.Diseq;

namespace ElmeVex.ChList
{
	/// <summary>
	/// Сводное описание для ChTreeView.
	/// </summary>
	internal class ChTreeView : SkinTreeView, IComparer
	{
		/// <summary>
		/// Static names, so every tree and its page get the same Name when constructed.
		/// </summary>
		public static string m_TreeViewDefaultName = "TreeViewName";
		public static string m_TabPageDefaultName = "TabPageName";
		/// <summary>
		/// Settings for this tree: type, caption, grouping, sort order, type and scan-point
		/// filters, and file name.
		/// </summary>
		public ChFormat.CTree m_Parameters;
		public SkinTabPage m_Page;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ChTreeView(SkinTabPage page)
		{
			m_DragTreeText = "";
			// Three flags in the order TV, radio, other, filled by RecreateTree from m_bTV,
			// m_bRadio and m_bOther.
			m_cahsed_ChannelTypesCache = new bool[3];
			m_Page = page;
			if(page != null)
				m_Page.Name = m_TabPageDefaultName;
			this.Name = m_TreeViewDefaultName;
			this.Parent = page;
			this.Dock = DockStyle.Fill;
			this.ImageList = GlobalResources.m_ChannelTreeImageList;
			// Tagging the page with its tree lets code that holds only the tab page reach the
			// tree.
			page.Tag = this;
			// No sorter while idle, so inserted nodes keep their position; RecreateTree sets one
			// only around its Sort call.
			TreeViewNodeSorter = null;
			AllowDrop = true;
			LabelEdit = true;
			this.AfterLabelEdit += new NodeLabelEditEventHandler(LabelEditEventProc);
			HideSelection = false;
			AllowDrop = true;
			ContextMenuStrip = GlobalResources.m_ChannelListMenu;
			// Both click handlers are attached; the single-click option in COptionsClass decides
			// which one acts.
			this.DoubleClick += new EventHandler(ChangeChannelDblClick);
			MouseClickEx += new MouseEventHandler(ChangeChannelSingleClick);
			ItemDrag += new ItemDragEventHandler(treeView1_ItemDrag);
			DragEnter += new DragEventHandler(treeView1_DragEnter);
			DragOver += new DragEventHandler(treeView1_DragOver);
			DragDrop += new DragEventHandler(treeView1_DragDrop);
		}

		/// <summary>
		/// A null Label means the edit was cancelled. Renaming a channel node updates the channel's
		/// caption and saves the global channel list, while renaming a group node saves only this
		/// tree.
		/// </summary>
		public void LabelEditEventProc(object sender, NodeLabelEditEventArgs e)
		{
			if(e.Label != null)
			{
				e.Node.Text = e.Label;
				if(e.Node.Tag != null)
				{
					CChannel ch = (CChannel)e.Node.Tag;
					ch.m_Caption = e.Label;
					ChannelList.List.Save();
				}
				else
				{
					Save();
				}
			}
		}

		/// <summary>
		/// Serialized selection taken when a drag starts, used by the drop handler and then
		/// cleared.
		/// </summary>
		string m_DragTreeText;

		void treeView1_ItemDrag(object sender, ItemDragEventArgs e)
		{
			if(e.Button == MouseButtons.Left && this.SelectedNodes.Length>0)
			{
				// Captured before DoDragDrop, which blocks until the drop has been handled, so the
				// drop handler sees this text.
				m_DragTreeText = CopyToText();
				DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}

		private void treeView1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
	 	{
			e.Effect = e.AllowedEffect;
		}

		private void treeView1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
 		{
			Point p = PointToClient(new Point(e.X, e.Y));
			// Moving the selection under the cursor marks the drop target while dragging.
			SelectedNode = GetNodeAt(p);
		}

		private void treeView1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Point p = PointToClient(new Point(e.X, e.Y));
			TreeNode targetNode = GetNodeAt(p);
			// The dragged node only guards against a drop onto itself; what is moved comes from
			// m_DragTreeText.
			TreeNode nodeMoving = (TreeNode)e.Data.GetData(typeof(TreeNode));

			if(nodeMoving != null && !nodeMoving.Equals(targetNode))
			{
				if(e.Effect == DragDropEffects.Move)
				{
					// A move removes the selected nodes, then rebuilds them from the saved text
					// after the target.
					DeleteSelected();
					SelNode = targetNode;
					InsertFromText(m_DragTreeText, targetNode, true);
					Save();
				}
				if(targetNode != null)
					targetNode.Expand();
			}
			// Cleared whether or not the drop was applied.
			m_DragTreeText = "";
		}

		/// <summary>
		/// If either node has no Tag, the nodes are ordered by Text. Otherwise the order follows
		/// m_SortType. For Type, image indexes 0 and 2 give -2, so the first channel sorts first,
		/// and equal types fall back to caption order. Number subtracts channel numbers, and
		/// unknown sort types treat every pair as equal.
		/// </summary>
		public int Compare(Object o1, Object o2)
        {
			TreeNode n1 = (TreeNode)o1;
			TreeNode n2 = (TreeNode)o2;
			if(n1.Tag == null || n2.Tag == null)
				return n1.Text.CompareTo(n2.Text);
			CChannel ch1 = (CChannel)n1.Tag;
			CChannel ch2 = (CChannel)n2.Tag;
			switch(m_Parameters.m_SortType)
			{
				case ChFormat.ESortType.Type:
					int diff = (int)ch1.GetImageIndex() - (int)ch2.GetImageIndex();
					if(diff != 0)
						return diff;
					return ch1.m_Caption.CompareTo(ch2.m_Caption);
				case ChFormat.ESortType.Caption:
					return ch1.m_Caption.CompareTo(ch2.m_Caption);
				case ChFormat.ESortType.Number:
					return ch1.m_ChannelNumber - ch2.m_ChannelNumber;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Appends a node captioned with the channel's caption, then sets its image, tag and number
		/// prefix.
		/// </summary>
		TreeNode AddChannelToTree(CChannel channel, TreeNodeCollection nodes)
		{
			return SetChannelToTree(channel, nodes.Add(channel.m_Caption));
		}

		TreeNode SetChannelToTree(CChannel channel, TreeNode node)
		{
			node.ImageIndex = (int)channel.GetImageIndex();
			node.SelectedImageIndex = node.ImageIndex;
			node.Tag = channel;
			if(m_Parameters.m_bShowChannelNumber)
				node.Text = channel.m_ChannelNumber.ToString() + " : " + node.Text;
			return node;
		}

		private void ChangeChannelDblClick(object sender, EventArgs e)
		{
			if(!COptionsClass.o.m_bSingleClickChannelSelect)
				ChangeChannelClick(sender, e);
		}

		private void ChangeChannelSingleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(COptionsClass.o.m_bSingleClickChannelSelect && e.Button == System.Windows.Forms.MouseButtons.Left)
				ChangeChannelClick(sender, null);
		}

		/// <summary>
		/// Reads the node under the current mouse position instead of the event arguments, so the
		/// single-click path can pass null. Only channel nodes, which have a Tag, switch the
		/// channel.
		/// </summary>
		public void ChangeChannelClick(object sender, System.EventArgs e)
		{
			TreeNode node = GetNodeAt(PointToClient(Control.MousePosition));
			if(node != null && node.Tag != null)
			{
				CChannel rec = (CChannel)node.Tag;
				ElmeVex.Actions.CActionList.list.OnChannelChangeByID(rec.m_ID);
			}
		}

		/// <summary>
		/// Searches only the two tree levels and matches the Tag by reference.
		/// </summary>
		public TreeNode FindChannel(CChannel ch)
		{
			foreach(TreeNode n in this.Nodes)
				foreach(TreeNode ch_n in n.Nodes)
					if(ch_n.Tag == ch)
						return ch_n;
			return null;
		}

		/// ////////////////////////////////////////////////////////////////////////////
		//				   $Описание: Сохранить дерево
		/// ////////////////////////////////////////////////////////////////////////////
		public void Save()
		{
			// Builds one entry per group, with its caption and the IDs of its channels in display
			// order. An empty tree or empty group is stored as null rather than an empty array.
			ChFormat.CTreeParams param = new ChFormat.CTreeParams();
			param.m_Tree = m_Parameters;
			param.m_Nodes = Nodes.Count==0 ? null : new ChFormat.CTreeNode[Nodes.Count];
			for(int i=0; i<Nodes.Count; i++)
			{
				int cntCh = Nodes[i].Nodes.Count;
				param.m_Nodes[i].m_Caption = Nodes[i].Text;
				param.m_Nodes[i].m_IDs = cntCh==0 ? null : new CChannelID[cntCh];
				for(int j=0; j<cntCh; j++)
					param.m_Nodes[i].m_IDs[j] = ((CChannel)Nodes[i].Nodes[j].Tag).m_ID;
			}
			// m_NameForSave comes from Load or SetUniqFileName; Save before either has run has no
			// file name.
			ChFormat.List.SaveTree(m_NameForSave, param);
		}

		/// ////////////////////////////////////////////////////////////////////////////
		//				   $Описание: Загрузить дерево
		/// ////////////////////////////////////////////////////////////////////////////
		public void Load(string name)
		{
			// The name is kept even if loading fails, so a later Save writes there. On failure the
			// nodes and parameters stay as they were.
			ChFormat.CTreeParams param = ChFormat.List.LoadTree(name);
			m_NameForSave = name;
			if(param == null)
				return;
			m_Parameters = param.m_Tree;
			m_Page.Text = m_Parameters.m_Caption;
			BeginUpdate();
			Nodes.Clear();
			if(param.m_Nodes != null)
			{
				for(int i=0; i<param.m_Nodes.Length; i++)
				{
					TreeNode node = Nodes.Add(param.m_Nodes[i].m_Caption);
					node.ImageIndex = 0;
					if(param.m_Nodes[i].m_IDs == null)
						continue;
					for(int j=0; j<param.m_Nodes[i].m_IDs.Length; j++)
					{
						// IDs not found in the global list are skipped, so the next Save drops
						// them from the file.
						CChannel channel = ChannelList.List.FindChannel(param.m_Nodes[i].m_IDs[j]);
						if(channel != null)
							AddChannelToTree(channel, node.Nodes);
					}
				}
			}
			EndUpdate();
		}
		
		/// <summary>
		/// True when any filter item has the same device (Compare2 returns 0), LNB and position.
		/// With no filter list, nothing matches.
		/// </summary>
		public bool IsScanPointPressent(CDeviceID devID, int lnb, int position)
		{
			if(m_Parameters.m_DynamicListFilterItems == null)
				return false;
			foreach(ChFormat.CDynamicListFilterItem i in m_Parameters.m_DynamicListFilterItems)
			{
				CDeviceID cdevID = i.m_DeviceID;
				if(cdevID.Compare2(devID) == 0 && i.m_Lnb == lnb && i.m_Position==position)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Null or empty input clears the filter; otherwise each element is cast to
		/// CDynamicListFilterItem and copied.
		/// </summary>
		public void SetScanPoints(ArrayList list)
		{
			if(list == null || list.Count==0)
				m_Parameters.m_DynamicListFilterItems = null;
			else
			{
				m_Parameters.m_DynamicListFilterItems = new ChFormat.CDynamicListFilterItem[list.Count];
				for(int i=0; i<list.Count ; i++)
					m_Parameters.m_DynamicListFilterItems[i] = (ChFormat.CDynamicListFilterItem)list[i];
			}
		}

		bool[] m_cahsed_ChannelTypesCache;
		bool m_cached_IsOnlyOneTunerAndDvbTC;
		/// <summary>
		/// Depends on the caches that RecreateTree fills. The channel type indexes the three-entry
		/// array directly. A type that passes needs a matching scan point unless the manager
		/// reports the single-tuner DVB-T/C case.
		/// </summary>
		bool IsFilteredForList(CChannel channel)
		{
			if(!m_cahsed_ChannelTypesCache[(int)channel.GetChannelType()])
				return false;
			if(!m_cached_IsOnlyOneTunerAndDvbTC)
				return IsScanPointPressent(channel.m_ID.m_DevID, channel.m_ID.GetLnb2(), channel.m_ID.GetPosition2());
			return true;
		}

		/// <summary>
		/// Keeps the text before the first '#': "Sky#2" gives "Sky", while "#2" and "" give "(Not
		/// Defined)".
		/// </summary>
		string GetNormalProviderName(string name)
		{
			int n = name.IndexOf('#');
			if(n>-1)
				name = name.Substring(0,n);
			if(name.Length>0)
				return name;
			else
				return "(Not Defined)";
		}
		/// <summary>
		/// Only Universal trees lose empty groups. The j-- step keeps the index on the node that
		/// slides into the removed slot.
		/// </summary>
		void RemoveEmptyNodes()
		{
			if (m_Parameters.m_TreeType2 == ChFormat.ETreeType.Universal)
			{
				for (int j = 0; j < Nodes.Count; j++)
				{
					if (Nodes[j].Nodes.Count == 0)
						Nodes.RemoveAt(j--);
				}
			}
		}

		/// <summary>
		/// Only Universal trees are cleared and rebuilt from the global channel list; other types
		/// are only re-sorted.
		/// </summary>
		public void RecreateTree()
        {
			BeginUpdate();
            if (m_Parameters.m_TreeType2 == ChFormat.ETreeType.Universal)
            {
                m_cahsed_ChannelTypesCache[0] = m_Parameters.m_bTV;
                m_cahsed_ChannelTypesCache[1] = m_Parameters.m_bRadio;
                m_cahsed_ChannelTypesCache[2] = m_Parameters.m_bOther;
                m_cached_IsOnlyOneTunerAndDvbTC = CManager.Manager.IsOnlyOneTunerAndDvbTC();
                Nodes.Clear();
                foreach (CChannel channel in ChannelList.List.m_Channels)
                {
                    if (IsFilteredForList(channel))
                    {
                        string groupName = ".";
                        switch (m_Parameters.m_GroupType)
                        {
                            case ChFormat.EGroupType.Tramsponder:
                                // For example, frequency 11727, vertical, symbol rate 27500000
                                // gives "11727 - V - 27500".
                                groupName = String.Format("{0} - {1} - {2}", channel.m_Frequency, channel.m_IsVertPol ? 'V' : 'H', channel.m_SymbolRate / 1000);
                                break;
                            case ChFormat.EGroupType.SatName:
                                {
                                    ChFormat.CDynamicListFilterItem filterItem;
                                    filterItem.m_DeviceID = channel.m_ID.m_DevID;
                                    filterItem.m_Lnb = channel.m_ID.GetLnb2();
                                    filterItem.m_Position = channel.m_ID.GetPosition2();
                                    groupName = CManager.Manager.GetScanPointName(filterItem);
                                }
                                break;
                            case ChFormat.EGroupType.ProviderName:
                                groupName = GetNormalProviderName(channel.m_ProviderName);
                                break;
                            case ChFormat.EGroupType.NetworkName:
                                // The network name is used unless it is empty or starts, in any
                                // case, with "{noname="; the length test keeps Substring within
                                // range.
                                if (channel.m_NetworkName.Length > 0 && (channel.m_NetworkName.Length < 8 || channel.m_NetworkName.ToLower().Substring(0, 8) != "{noname="))
                                    groupName = GetNormalProviderName(channel.m_NetworkName);
                                else
                                    groupName = GetNormalProviderName(channel.m_ProviderName);
                                break;
                        }
                        // Groups match without regard to case, and the first spelling seen becomes
                        // the caption.
                        string s = groupName.ToLower();
                        TreeNode n = null;
                        for (int j = 0; j < Nodes.Count && n == null; j++)
                            if (Nodes[j].Text.ToLower() == s)
                                n = Nodes[j];
                        if (n == null)
                            n = this.Nodes.Add(groupName);
                        AddChannelToTree(channel, n.Nodes);
                    }
                }
            }
            RemoveEmptyNodes();
			// The sorter is attached only for this Sort, then removed so later inserts are not
			// reordered.
			TreeViewNodeSorter = this;
			this.Sort();
			TreeViewNodeSorter = null;
			EndUpdate();
		}

		/// <summary>
		/// Removes channel nodes whose channel is tagged Lost, then empty dynamic groups.
		/// </summary>
		public void DeleteLostChannels()
		{
			// Every child node is cast to CChannel, as in Save.
			BeginUpdate();
			foreach(TreeNode n in this.Nodes)
				for(int i=0; i<n.Nodes.Count; i++)
				{
					if(((CChannel)n.Nodes[i].Tag).m_ScannerTag == CChannel.EScannerTag.Lost)
						n.Nodes.RemoveAt(i--);
				}
			RemoveEmptyNodes();
			EndUpdate();
		}

		public void SetUniqFileName(string path)
		{
			int i = 0;
			string s = "ChannelList0.tree";
			while(true)
			{
				// path is concatenated directly, so it must end with a separator. Takes the first
				// free ChannelList{i}.tree, starting at i = 0, that no list (saved or not) has.
				bool used = false;
				foreach(ChTreeView tree in ChannelList.List.m_TreeList)
					used |= tree.m_Parameters.m_FileName == s;
				if(!File.Exists(path + s) && !used)
					break;
				i++;
				s = String.Format("ChannelList{0}.tree", i);
			}
			m_Parameters.m_FileName = s;
			m_NameForSave = path + s;
		}

		string m_NameForSave;
		/// <summary>
		/// Sets defaults and a free file name only; the nodes and the page caption are left as they
		/// are.
		/// </summary>
		public void New(string caption, ChFormat.ETreeType type)
		{
			m_Parameters = new ChFormat.CTree();
			m_Parameters.m_TreeType2 = type;
			m_Parameters.m_Caption = caption;
			m_Parameters.m_bTV = true;
			m_Parameters.m_bRadio = true;
			m_Parameters.m_bOther = true;
			m_Parameters.m_GroupType = ChFormat.EGroupType.NetworkName;
			m_Parameters.m_SortType = ChFormat.ESortType.Type;
			SetUniqFileName(ChannelList.GetChannelsPath());
		}


		/// <summary>
		/// Returns the index of node within SelectedNodes, or -1.
		/// </summary>
		int FindNodeInArray(TreeNode[] list, TreeNode node)
		{
			int i = -1;
			for(int j=0; i==-1 && j<SelectedNodes.Length; j++)
				if(SelectedNodes[j] == node)
					i = j;
			return i;
		}

		/// <summary>
		/// A selected group writes a header "{&lt;{caption}&gt;}". If none of its children is
		/// selected, all of them are written; otherwise only the selected ones are. A selected
		/// channel under an unselected group writes just its indented ID line, so InsertFromText
		/// can rebuild both groups and loose channels.
		/// </summary>
		public string CopyToText()
		{
			string srt = "";
			foreach(TreeNode n in this.Nodes)
			{
				bool list_header_is_empty = false;
				if(FindNodeInArray(SelectedNodes, n)>=0)
				{
					srt += "{<{" + n.Text + "}>}\n\r";
					list_header_is_empty = true;
					foreach(TreeNode ch_n in n.Nodes)
						if(FindNodeInArray(SelectedNodes, ch_n)>=0)
						{
							list_header_is_empty = false;
							break;
						}
				}
				foreach(TreeNode ch_n in n.Nodes)
				{
					if(list_header_is_empty || FindNodeInArray(SelectedNodes, ch_n)>=0)
					{
						CChannel chan = (CChannel)ch_n.Tag;
						srt += "   " + chan.m_ID.GetAsString() + "\n\r";
					}
				}
			}
			return srt;
		}

		public bool InsertFromText(string text, TreeNode node, bool after)
		{
			bool bRetVal = false;
			BeginUpdate();
			// Lines end in "\n\r", so splitting on '\n' leaves '\r' at the start of the next line;
			// the IndexOf-based parsing ignores it.
			string []lines = text.Split('\n');
			foreach(string ss in lines)
			{
				int n = ss.LastIndexOf("{<{");
				if(n>=0)
				{
					int k = ss.LastIndexOf("}>}");
					if(k>n)
					{
						string group_name = ss.Substring(n+3, k-n-3);
						// Without an anchor the group is appended. A group anchor puts it before
						// or after that group, and a channel anchor puts it after the channel's
						// group; for a channel in group 2, the new group goes at index 3.
						int i = Nodes.Count;
						if(node != null)
						{
							if(node.Parent == null)
							{
								i = node.Index;
								if(after)
									i++;
							}
							else
							{
								i = node.Parent.Index;
								i++;
							}
						}
						node = Nodes.Insert(i, group_name);
						node.ImageIndex = node.SelectedImageIndex = 0;
						// Each inserted node becomes the next anchor with after set, so the text's
						// order is kept.
						after = true;
						bRetVal = true;
					}
				}
				else
				{
					n = ss.IndexOf('{');
					int k = ss.IndexOf('}');
					if(n>=0 && k>n)
					{
						CChannelID channel_id = new CChannelID();
						if(channel_id.PutFromString(ss))
						{
							CChannel channel = ChannelList.List.FindChannel(channel_id);
							// An unknown channel ends the whole insert; nodes already added stay.
							if(channel == null)
								break;
							if(node == null)
							{
								// Without an anchor, channels go into the last group, and "New
								// folder" is created if the tree is empty.
								if(Nodes.Count == 0)
									Nodes.Add("New folder");
								node = AddChannelToTree(channel, Nodes[Nodes.Count-1].Nodes);
							}
							else
							{
								if(node.Parent == null)
									node = AddChannelToTree(channel, node.Nodes);
								else
								{
									// A channel anchor inserts the new channel next to it within
									// the same group.
									int i = node.Index;
									if(after)
										i++;
									node = SetChannelToTree(channel, node.Parent.Nodes.Insert(i, channel.m_Caption));
								}
							}
							after = true;
							bRetVal = true;
						}
					}
				}
			}
			EndUpdate();
			// True if at least one group or channel was inserted.
			return bRetVal;
		}

		/// <summary>
		/// A selected group is removed with all its children. In an unselected group only the
		/// selected channels go, and each decrement keeps the index on the next node.
		/// </summary>
		public void DeleteSelected()
		{
			BeginUpdate();
			for(int n=0; n<Nodes.Count; n++)
			{
				if(FindNodeInArray(SelectedNodes, Nodes[n]) >= 0)
					Nodes.RemoveAt(n--);
				else
				{
					for(int k=0; k<Nodes[n].Nodes.Count; k++)
					{
						if(FindNodeInArray(SelectedNodes, Nodes[n].Nodes[k]) >=0 )
							Nodes[n].Nodes.RemoveAt(k--);
					}
				}
			}
			EndUpdate();
		}

		/// <summary>
		/// Numbers follow tree order from 1 upward, or the SID when bySID is set. The CChannel
		/// objects are changed directly, and node texts are refreshed only when numbers are shown.
		/// </summary>
		public void RenumberChannels(bool bySID)
		{
			int currentNundex = 1;
			BeginUpdate();
			foreach(TreeNode n in Nodes)
				foreach(TreeNode ch_n in n.Nodes)
				{
					CChannel ch = (CChannel)ch_n.Tag;
					ch.m_ChannelNumber = bySID ? ch.m_ID.m_SID : currentNundex++;
					if (m_Parameters.m_bShowChannelNumber)
						ch_n.Text = ch.m_ChannelNumber.ToString() + " : " + ch.m_Caption;
				}
			EndUpdate();
		}

		/// <summary>
		/// Resets each listed channel's caption to its service label and refreshes the node text;
		/// nothing is saved here.
		/// </summary>
		public void UpdateChannelsCaptions()
		{
			BeginUpdate();
			foreach(TreeNode n in Nodes)
				foreach(TreeNode ch_n in n.Nodes)
				{
					CChannel ch = (CChannel)ch_n.Tag;
					ch.m_Caption = ch.m_ServiceLabel;
					if(m_Parameters.m_bShowChannelNumber)
						ch_n.Text = ch.m_ChannelNumber.ToString() + " : " + ch.m_Caption;
					else
						ch_n.Text = ch.m_Caption;
				}
			EndUpdate();
		}

	}
}
