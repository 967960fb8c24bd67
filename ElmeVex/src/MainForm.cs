/*
 * Routes menu, toolbar, mouse and keyboard events of the main window to the channel engine, the
 * channel list, the channel trees and the action list, and keeps the title, tray icon and status
 * bar in step with the tuned channel. Tuning goes through ChangeChannelByID, which selects the
 * tree node through the action list and then calls the engine. Channel scans clear the current
 * channel first and restore it by ID afterwards. A timer tick polls signal, channel, recording and
 * time-shift state to refresh the status bar, the navigation track bar and the fullscreen cursor.
 * Closing writes the layout and the last channel to the settings store before the engine stops.
 */
using ElmeVex.Actions;
using ElmeVex.ChList;
using ElmeVex.Diseq;
using ElmeVex.Properties;
using DaldeRix.Skins;
using MinoBex;
using ChFormat;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ElmeVex {
    public partial class MainForm : SkinForm {
        /// <summary>
        /// Returns false without tuning while a recording runs, when no channel tab is open, or
        /// when the ID is not in the channel list; otherwise it returns what Engine.SetChannel
        /// reports.
        /// </summary>
        bool ChangeChannelByID(CChannelID id) {
            if (CGraph.GetCurrentValue().Record.IsRecording()) return false;

            ChTreeView tree = GetCurrentTree();
            CChannel ch = ChannelList.List.FindChannel(id);

            // The title and tray text are updated even when the tree is missing, so they reflect
            // the requested channel, or plain "MeldaTra" when it is not found.
            Text = ch != null ? "MeldaTra [" + ch.m_Caption + "]" : "MeldaTra";
            TrayIcon1.Text = Text;

            // The title is already updated at this point, but the status bar is left unchanged
            // when either lookup fails.
            if ((tree == null) || (ch == null)) return false;

            TreeNode node = tree.FindChannel(ch);
            // A channel missing from the current tree is still tuned; only the tree selection is
            // skipped.
            if (node != null) CActionList.list.OnSelectChannelInTree(node);
            StatusBar_ChannelIcon.ImageIndex = ch == null ? -1 : (int)ch.GetImageIndex();
            StatusBar_ChannelCaption.Text = ch != null ? ch.m_Caption : "";

            // The DiSEqC item found for the channel ID with full find mode is handed to the engine
            // together with the channel.
            CDiseqTreeItem di = CManager.Manager.FindObjectForChannel(ch.m_ID, EObjectFindMode.Full);
            return Engine.SetChannel(ch, di);
        }

        /// <summary> OnSelectChannelInTreeProc set node to selected state. 
        /// Node may be attached with another tree than can contain current node (seect node in current tree)
        /// Meant that node with TreeView parameter can contain another node and not be current treeview
        /// </summary>
        private void OnSelectChannelInTreeProc(TreeNode node) {
            // select channel tree 
            ChTreeView tree = (ChTreeView)node.TreeView;
            // Earlier selection marks on parent nodes are cleared through the tree before the new
            // node becomes selected.
            tree.DeselectAllParentNodes(null, false);
            tree.SelectedNode = node;
            // Expects a node with a parent folder; expanding that folder makes the selected
            // channel visible.
            node.Parent.Expand(); // make visible selected channel
        }

        /// <summary> Update Status bar after tuning on channel </summary>
        private void OnAfterChangeChannelProc(CGraph graph, CChannel ch, string fname, bool is_file) {
            // Only a real channel enters the history; fname and is_file are not used here.
            if (ch != null) CChannelsHistory.history.OnChannelChange(ch.m_ID);

            StatusBar_ChannelIcon.ImageIndex = ch == null ? -1 : (int)ch.GetImageIndex();
            StatusBar_ChannelCaption.Text = ch != null ? ch.m_Caption : "";

            // Control states are refreshed last, after the status bar shows the new channel.
            CActionList.list.OnUpdateControlsState(this, null);
        }

        /// <summary> Clicks on Modules </summary>
        private void modulesToolStripMenuItem_Click(object sender, EventArgs e) {
            // Each module item carries its CModuleInfo in Tag; the cast throws if the Tag holds
            // another type.
            CModuleInfo di = (CModuleInfo)((ToolStripItem)sender).Tag;
            Modules.ShowDialog(di);
        }

        /// <summary> Init DiSEqC </summary>
        private void DiSEqCToolStripMenuItem_Click(object sender, EventArgs e) {
            DiseqManagerForm form = new DiseqManagerForm();
            if (form.ShowDialog() == DialogResult.OK) {
                // The channel-search submenu is rebuilt after OK so it reflects the edited DiSEqC
                // setup, with every item wired to channelsearchToolStripMenuItem_Click.
                CManager.Manager.CreateMenuItem(channelsearchToolStripMenuItem.DropDownItems, new EventHandler(this.channelsearchToolStripMenuItem_Click));
            }
        }

        /// <summary> Create deviceList </summary>
        private void deviceListToolStripMenuItem_Click(object sender, EventArgs e) {
            DeviceListForm form = new DeviceListForm();
            form.ShowDialog();
            // update DiSEqC tree
            CManager.Manager.LoadTree();
            CManager.Manager.CreateMenuItem(channelsearchToolStripMenuItem.DropDownItems, new EventHandler(this.channelsearchToolStripMenuItem_Click));
        }

        private void channelsearchToolStripMenuItem_Click(object sender, EventArgs e) {
            // Items without a Tag are placeholder entries and do nothing.
            if (((ToolStripItem)sender).Tag != null) { // not nothing item
                CChannel ch = Engine.GetCurrentChannel();
                // The current channel is remembered and the engine is set to no channel and no
                // DiSEqC item while the scanner runs.
                Engine.SetChannel(null, null);

                CDiseqTreeItem di = (CDiseqTreeItem)((ToolStripItem)sender).Tag; // DiseqcTreeItem
                ScannerForm form = new ScannerForm(di);
                if (form.ShowDialog() == DialogResult.OK) {
                    // Found channels are merged with the scan point, the dynamic trees for that
                    // point are updated, and only then is the list saved.
                    ChannelList.List.UpdateChannels(form.m_ChannelList, true, form.m_ScanPoint);
                    ChannelList.List.UpdateDynamicTrees(form.m_ScanPoint);
                    ChannelList.List.Save();
                }
                // The remembered channel is retuned by ID whether the scan was accepted or
                // cancelled.
                if (ch != null) CActionList.list.OnChannelChangeByID(ch.m_ID);
            }
        }

        private void deviceOptionsToolStripMenuItem_Click(object sender, EventArgs e) {
            Device.ShowDialogOfCurrentDevice();
        }

        private void pluginsToolStripMenuItem_Click(object sender, EventArgs e) {
            // The item's bottom-left corner is converted to screen coordinates so the engine's
            // popup opens just under the menu item.
            Point p = PointToScreen(new Point(pluginsToolStripMenuItem.Bounds.Left, pluginsToolStripMenuItem.Bounds.Bottom));
            Engine.TrackPopupMenu(this.Handle, p.X, p.Y);
        }

        private void aduioAndVideoSettinsgToolStripMenuItem_Click(object sender, EventArgs e) {
            AudioVideoSettingsForm form = new AudioVideoSettingsForm();
            form.ShowDialog();
            // Tray icon visibility is reapplied from the options after the dialog, since the
            // minimize-to-tray setting may have changed.
            TrayIcon1.Visible = COptionsClass.o.m_bMinimizeToTrey;
        }

        private void filterManagerToolStripMenuItem_Click(object sender, EventArgs e) {
            Debug.ShowFilerManagerTree();
        }

        private void channelBaseStatisticToolStripMenuItem_Click(object sender, EventArgs e) {
            ChannelListStatisticForm frm = new ChannelListStatisticForm();
            frm.m_Tree = GetCurrentTree();
            // The statistics dialog is shown only when a channel tree is selected.
            if (frm.m_Tree != null) frm.ShowDialog();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
            // In editor mode closing is never confirmed.
            if (m_bStartInEditor) return;
            if (CGraph.GetCurrentValue().Record.IsRecording()) {
                // The second button, No, is the default, so pressing Enter keeps the recording;
                // answering No cancels the close.
                if (MessageBox.Show(Resources.DoYouWishToStopRecordAndExitFromMeldaTra,
                    Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.No) {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
            // In editor mode nothing is saved and the engine is not stopped.
            if (m_bStartInEditor) return; // close editor window

            m_CommandWindow.Dispose();
            Application.RemoveMessageFilter(CActionList.list);
            CChannel ch = Engine.GetCurrentChannel();
            // The last channel is written only when one is tuned, so an earlier stored value
            // survives otherwise.
            if (ch != null) m_MainFormSettings.WriteString("MainTVWindow", "LastChannelID",
                ch.m_ID.GetAsString());
            m_MainFormSettings.WriteString("MainTVWindow", "Skin", m_SkinFileName);
            m_MainFormSettings.WriteInt("MainTVWindow", "ShowToolBar", toolbarToolStripMenuItem.Checked ? 1 : 0);
            m_MainFormSettings.WriteInt("MainTVWindow", "ShowStatusBar", statusbarToolStripMenuItem.Checked ? 1 : 0);
            m_MainFormSettings.WriteInt("MainTVWindow", "ShowNavigatorBar", navigationBarToolStripMenuItem.Checked ? 1 : 0);
            m_MainFormSettings.WriteInt("MainTVWindow", "ShowChannelListPanel", channelListToolStripMenuItem1.Checked ? 1 : 0);
            m_MainFormSettings.WriteInt("MainTVWindow", "TreePanelWith", m_LeftPanel.Width);
            m_MainFormSettings.WriteInt("MainTVWindow", "StayOnTop", TopMost ? 1 : 0);
            m_MainFormSettings.WriteInt("MainTVWindow", "CurrentTree", ChannelsTabControl.SelectedIndex);
            // The mode is stored before the form is switched back to Normal, so the window state
            // and bounds written next describe the normal layout, not the fullscreen or TV-window
            // one.
            m_MainFormSettings.WriteInt("MainTVWindow", "WindowMode", (int)m_Mode);
            if (m_Mode != EMainFormMode.Normal)
                OnSetMainFormMode(EMainFormMode.Normal);
            m_MainFormSettings.WriteInt("MainTVWindow", "WindowState", (int)WindowState);
            // Bounds are written only in the Normal state, so a maximized or minimized window
            // keeps the earlier stored bounds.
            if (WindowState == FormWindowState.Normal) {
                m_MainFormSettings.WriteInt("MainTVWindow", "WindowBoundsLeft", Left);
                m_MainFormSettings.WriteInt("MainTVWindow", "WindowBoundsTop", Top);
                m_MainFormSettings.WriteInt("MainTVWindow", "WindowBoundsWidth", Width);
                m_MainFormSettings.WriteInt("MainTVWindow", "WindowBoundsHeight", Height);
            }
            // DVB device terminate
            Engine.Stop();
        }

        private void ChannelListPropertyToolStripMenuItem_Click(object sender, EventArgs e) {
            // Each tab's Tag holds its ChTreeView; after OK the tab caption is copied from the
            // tree parameters, the tree is rebuilt and then saved.
            ChannelListPropertiesForm frm = new ChannelListPropertiesForm(ChannelsTabControl.TabPages[ChannelsTabControl.SelectedIndex].Tag);
            if (frm.ShowDialog() == DialogResult.OK) {
                ChTreeView tree = (ChTreeView)ChannelsTabControl.TabPages[ChannelsTabControl.SelectedIndex].Tag;
                ChannelsTabControl.TabPages[ChannelsTabControl.SelectedIndex].Text = tree.m_Parameters.m_Caption;
                tree.RecreateTree();
                tree.Save();
            }
        }

        private void scanTransponderToolStripMenuItem_Click(object sender, EventArgs e) {
            ScanTransponderForm form = new ScanTransponderForm();

            // The current channel is remembered and the engine released before the dialog, then
            // retuned at the end.
            CChannel ch = Engine.GetCurrentChannel();
            Engine.SetChannel(null, null);
            if (form.ShowDialog() == DialogResult.OK) {
                // An empty result changes nothing; otherwise the scan point is built from the
                // first channel's device ID, LNB and position.
                if (form.m_ChannelList.m_Channels.Count > 0) {
                    CChannel ch1 = (CChannel)form.m_ChannelList.m_Channels[0];
                    CDynamicListFilterItem scanpoint;
                    scanpoint = new CDynamicListFilterItem();
                    scanpoint.m_DeviceID = ch1.m_ID.m_DevID;
                    scanpoint.m_Lnb = ch1.m_ID.GetLnb2();
                    scanpoint.m_Position = ch1.m_ID.GetPosition2();
                    // The flag passed here is false, while the full scan handler passes true.
                    ChannelList.List.UpdateChannels(form.m_ChannelList.m_Channels, false, scanpoint);
                    ChannelList.List.UpdateDynamicTrees(scanpoint);
                    ChannelList.List.Save();
                }
            }

            if (ch != null) CActionList.list.OnChannelChangeByID(ch.m_ID);
        }

        /// <summary>
        /// Handle of the last tray icon made from a bitmap; Icon.FromHandle does not take
        /// ownership, so the handle is kept to be destroyed with DestroyIcon when replaced.
        /// </summary>
        private IntPtr m_TrayIconHandle = IntPtr.Zero;

        private void SignalTimer_Tick(object sender, EventArgs e) {
            CSignalInfo si = Device.GetSignalState();

            // Quality and level are shown both as bar values and as percent text.
            StatusBar_Quality.Value = si.m_Quality;
            StatusBar_Quality.Text = si.m_Quality.ToString() + "%";

            StatusBar_Level.Value = si.m_LevelPercent;
            StatusBar_Level.Text = si.m_LevelPercent.ToString() + "%";

            // The latest signal info is published to GlobalResources for other code to read.
            GlobalResources.m_SignalInfo = si;

            MinoBex.CGraph.CMediaChannelStatus mcs = MinoBex.AV.GetChannelStatus();
            if (mcs != null) {
                // Status image is -1 with no traffic, 0 for a clear channel, 1 for a crypted
                // channel with no key, and 2 for a crypted channel otherwise.
                if (!mcs.m_bTrafficPressent) StatusBar_ChannelStatus.ImageIndex = -1;
                else {
                    if (!mcs.m_bCrypted) StatusBar_ChannelStatus.ImageIndex = 0;
                    else if (mcs.m_bNoKey) StatusBar_ChannelStatus.ImageIndex = 1;
                    else StatusBar_ChannelStatus.ImageIndex = 2;
                }
            }

            if (CGraph.GetCurrentValue().Record.IsRecording()) {
                CRecord.CRecordStatus rstatus;
                rstatus = CGraph.GetCurrentValue().Record.GetStatus();
                StatusBar_ChannelCaption.Text = rstatus.m_Elapsed.ToString();
                StatusBar_EpgLine.Text = Resources.StatusBar_Recording + rstatus.m_FileName;
                // Shifting right by 20 divides by 1,048,576, so 5,242,880 becomes 5.
                StatusBar_RecordSize.Text = Resources.StatusBar_Size + (rstatus.m_FileSize >> 20).ToString() + Resources.MBytes;
                StatusBar_RecordFree.Text = Resources.StatusBar_Free + (rstatus.m_FreeOnDisk >> 20).ToString() + Resources.MBytes;
                // The index toggles between 0 and 1 on each tick, so the tray icon alternates
                // between the first two images while recording.
                m_TrayIconIndex = 1 - m_TrayIconIndex;
                using (Bitmap bmp = new Bitmap(TrayIconsIimageList1.Images[m_TrayIconIndex])) {
                    IntPtr hIcon = bmp.GetHicon();
                    TrayIcon1.Icon = Icon.FromHandle(hIcon);
                    // The old handle is destroyed only after the new icon is assigned, so the tray
                    // never shows a destroyed handle.
                    if (m_TrayIconHandle != IntPtr.Zero) Winapi.DestroyIcon(m_TrayIconHandle);
                    m_TrayIconHandle = hIcon;
                }
            }

            CPlayback.CTimeShiftStatus tm = CPlayback.NavGetTimeShiftStatus();
            // The time label is updated only for live time-shift, not for file playback.
            if (!tm.m_bIsFilePlayback) NavigationTimeLabel.Text = tm.m_ViewTime.ToString();

            // update track bar
            if (!NavigationTrackBar.Capture) {
                // This block is skipped while the user drags the track bar, so polling does not
                // fight the drag.
                long end_time = 0;
                // With equal begin and end times end_time stays 0, Maximum is kept and the last
                // position is reused.
                if (tm.m_EndTime != tm.m_BeginTime) {
                    if (tm.m_bIsFilePlayback) {
                        end_time = (tm.m_EndTime.ToFileTime() - tm.m_BeginTime.ToFileTime()) >> 20; // size in MB
                        m_NavigationLastPosition = (tm.m_ViewTime.ToFileTime() - tm.m_BeginTime.ToFileTime()) >> 20; //size in MB
                    } else {
                        // FILETIME counts 100 ns ticks, so dividing by 10,000,000 gives seconds: a
                        // 10 minute span of 6,000,000,000 ticks becomes 600.
                        end_time = (tm.m_EndTime.ToFileTime() - tm.m_BeginTime.ToFileTime()) / 10000000L;
                        m_NavigationLastPosition = (tm.m_ViewTime.ToFileTime() - tm.m_BeginTime.ToFileTime()) / 10000000L;
                    }
                }
                m_NavigationTrackBarBeginTime = tm.m_BeginTime;
                if (end_time > 0) NavigationTrackBar.Maximum = end_time;
                // Maximum is set before Value, so the new position fits the new range.
                NavigationTrackBar.Value = m_NavigationLastPosition;
            }

            if (m_Mode == EMainFormMode.Fullscreen) {  // manage fullscreen menu
                // Capture is dropped in fullscreen so a drag started by MouseDown cannot move the
                // window.
                m_VideoPanel.Capture = false;
                // The counter grows on each tick the mouse stays still; on the third still tick
                // the cursor is hidden and the counter set to -1, so Hide is not called again.
                if (m_FrameMove_LastMousePosition == Control.MousePosition) {
                    if (m_HideMouseCouner != -1) m_HideMouseCouner++;
                    if (m_HideMouseCouner >= 3) {
                        Cursor.Hide();
                        m_HideMouseCouner = -1;
                    }
                }
                else {
                    // On movement the cursor is shown only if it was hidden, keeping Show and Hide
                    // calls paired, and the counter restarts at 0.
                    if (m_HideMouseCouner == -1) {
                        Cursor.Show();
                        m_HideMouseCouner = 0;
                    }
                    m_FrameMove_LastMousePosition = Control.MousePosition;
                }
            }
        }

        private void removeChannelFromBaseToolStripMenuItem_Click(object sender, EventArgs e) {
            RemoveChannelsForm form = new RemoveChannelsForm();
            form.ShowDialog();
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e) {
            ChannelList.List.NewTree();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            ChannelList.List.DeleteTree(ChannelsTabControl.SelectedIndex);
            // The delete item is disabled once no tree tabs remain.
            deleteToolStripMenuItem.Enabled = ChannelsTabControl.TabPages.Count > 0;
        }

        private ChTreeView GetCurrentTree() { // retrun selected treeview
            // Returns null when there are no tabs or none is selected; otherwise the selected
            // tab's Tag cast to ChTreeView.
            if (ChannelsTabControl.TabPages.Count == 0) return null;
            if (ChannelsTabControl.SelectedIndex == -1) return null;
            return (ChTreeView)ChannelsTabControl.SelectedTab.Tag;
        }

        private TreeNode GetCurrentTreeNode() {
            ChTreeView tree = GetCurrentTree();
            if (tree != null) return tree.SelectedNode;
            return null;
        }

        private CChannel GetSelextedChannel() {
            TreeNode node = GetCurrentTreeNode();
            // Folder nodes have no Tag, so they yield null like an empty selection.
            if (node == null || node.Tag == null) return null;
            return (CChannel)node.Tag;
        }

        private void channelPropertyToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode node = GetCurrentTreeNode();
            // Folders and an empty selection are ignored.
            if (node == null || node.Tag == null) return;
            CChannel ch = (CChannel)node.Tag;
            if (ch != null) {
                ChannelPropertiesForm frm = new ChannelPropertiesForm(ch);
                if (frm.ShowDialog() == DialogResult.OK) {
                    // After OK the node's caption and both image indexes are refreshed from the
                    // edited channel.
                    node.Text = ch.m_Caption;
                    node.SelectedImageIndex = node.ImageIndex = (int)ch.GetImageIndex();
                    ChannelList.List.Save();
                }
            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e) {
            TreeNode node = GetCurrentTreeNode();
            // Beeps when no node is selected or the node is already being edited.
            if ((node == null) || (node.IsEditing)) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            node.BeginEdit();
        }

        private void findChannelToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            // Without a selected tree the search is not started and the user hears a beep.
            if (tree != null) {
                FindChannelForm frm = new FindChannelForm(tree);
                frm.ShowDialog();
            } else System.Media.SystemSounds.Beep.Play();
        }

        private void fineNextToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree != null) FindChannelForm.FindChannel(tree, tree.SelectedNode);
            else System.Media.SystemSounds.Beep.Play();
        }

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e) {
            MediaPropertiesForm frm = new MediaPropertiesForm();
            frm.ShowDialog();
        }

        private void moudulesToolStripMenuItem_Click(object sender, EventArgs e) {
            ModuleListForm form = new ModuleListForm();
            if (form.ShowDialog() == DialogResult.OK) {
                UpdateModuleList();
            }
        }

        private void timeShiftStatusToolStripMenuItem_Click(object sender, EventArgs e) {
            TimeShiftBufferStatusForm.ShowTimeShiftBufferStatusForm();
        }

        private void controlsToolStripMenuItem_Click(object sender, EventArgs e) {
            ControlsForm frm = new ControlsForm();
            frm.ShowDialog();
        }

        private void VolumeTrackBar_ValueChanged(object sender, EventArgs e) {
            // Volume changes keep the current mute state, then the engine is told to update its
            // mute and volume display.
            MinoBex.AV.SetVolume2((int)VolumeTrackBar.Value, MinoBex.AV.GetMute());
            Engine.OnUpdateMuteAndVolume(this, null);
        }

        private void ChangeAudioStreamClick(object sender, EventArgs e) {
            // Tag is the stream's position in m_LngStreams, counting non-audio streams too.
            int index = (int)((ToolStripItem)sender).Tag;
            MinoBex.AV.SetAudioChannel(Engine.GetCurrentChannel(), index, false);
            ChannelList.List.Save();
        }

        private void ChangeAudioTrackButton_Click(object sender, EventArgs e) {
            CChannel ch = Engine.GetCurrentChannel();
            if (ch == null) return;

            SkinContextMenuStrip cm = new SkinContextMenuStrip();
            // index numbers only audio streams for the fallback caption, while iter counts every
            // stream for the Tag; for video, audio, audio the captions fall back to "stream 1" and
            // "stream 2" with Tags 1 and 2.
            int index = 1;
            int iter = 0;
            foreach (CChannelLngStream lng in ch.m_LngStreams) {
                if (lng.IsAudioStream()) {
                    ToolStripItem i = cm.Items.Add(lng.m_LanguageID.GetLanguage("stream " + index.ToString()));
                    i.Click += new EventHandler(ChangeAudioStreamClick);
                    i.Tag = iter;
                    index++;
                }
                iter++;
            }
            // The button's bottom-left corner is converted through its panel to screen coordinates
            // so the menu opens under the button.
            Point p = SoundControlPanel.PointToScreen(new Point(ChangeAudioTrackButton.Left,
                ChangeAudioTrackButton.Bottom));
            cm.Show(p.X, p.Y);
        }

        private void ToolButtonPrevChannel_DropDownOpening(object sender, EventArgs e) {
            // true fills the menu with earlier channels; the next-channel button passes false.
            CChannelsHistory.history.UpdatePopupMenu(ToolButtonPrevChannel, true);
        }

        private void ToolButtonNexhChannel_DropDownOpening(object sender, EventArgs e) {
            CChannelsHistory.history.UpdatePopupMenu(ToolButtonNexhChannel, false);
        }

        private void m_VideoPanel_Resize(object sender, EventArgs e) {
            // Outside editor mode the video window is kept the size of the panel's client area.
            if (!m_bStartInEditor) m_VideoWindow.MoveWindow(m_VideoPanel.ClientRectangle);
        }

        private void VideoPanelPopupMenu_Opening(object sender, CancelEventArgs e) {
            tVWindowToolStripMenuItem.Checked = m_Mode == EMainFormMode.TvWindow;
            fullscreenToolStripMenuItem.Checked = m_Mode == EMainFormMode.Fullscreen;
            normalScreenToolStripMenuItem.Checked = m_Mode == EMainFormMode.Normal;
            stayOnTopToolStripMenuItem.Checked = TopMost;
        }

        private void m_VideoPanel_MouseDoubleClick(object sender, MouseEventArgs e) {
            CActionList.list.SendMouseEvent(true, e.Button, e.Delta);
        }

        private void m_VideoPanel_MouseDown(object sender, MouseEventArgs e) {
            // A left press outside fullscreen starts moving the window by dragging the video;
            // capture keeps mouse moves arriving outside the panel.
            if ((e.Button == MouseButtons.Left) && (m_Mode != EMainFormMode.Fullscreen)) {
                m_FrameMove_LastMousePosition = Control.MousePosition;
                m_VideoPanel.Capture = true;
            }
            // The right button opens the context menu at the click point; other buttons go to the
            // action list as single clicks.
            if (e.Button == MouseButtons.Right)
                VideoPanelPopupMenu.Show(m_VideoPanel.PointToScreen(new Point(e.X, e.Y)));
            else CActionList.list.SendMouseEvent(false, e.Button, e.Delta);
        }

        private void m_VideoPanel_MouseUp(object sender, MouseEventArgs e) {
            m_VideoPanel.Capture = false;
        }

        /// <summary>
        /// Moving without the left button ends any drag.
        /// </summary>
        private void m_VideoPanel_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) {
                m_VideoPanel.Capture = false;
            } else if ((m_VideoPanel.Capture) && (m_Mode != EMainFormMode.Fullscreen)) {
                // The window moves by the screen-space mouse delta since the last event; from
                // 100,100 to 110,95 it moves 10 right and 5 up.
                SetBounds(Left + Control.MousePosition.X - m_FrameMove_LastMousePosition.X,
                    Top + Control.MousePosition.Y - m_FrameMove_LastMousePosition.Y,
                    Width, Height);
                m_FrameMove_LastMousePosition = Control.MousePosition;
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e) {
            // Key code and modifiers are combined into one Keys value for the action list.
            CActionList.list.SendKey(e.KeyCode | e.Modifiers);
        }

        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            stayOnTopToolStripMenuItem1.Checked = TopMost;
        }

        private void stayOnTopToolStripMenuItem1_Click(object sender, EventArgs e) {
            TopMost = !TopMost;
        }

        private void NavigationButtomsClick(object sender, EventArgs e) {
            string cmd = "";
            // The command line comes from the Tag of a button or menu item; any other sender runs
            // an empty command.
            if (sender is System.Windows.Forms.Button) cmd = (string)((System.Windows.Forms.Button)sender).Tag;
            if (sender is System.Windows.Forms.ToolStripItem) cmd = (string)((System.Windows.Forms.ToolStripItem)sender).Tag;
            CActionList.list.ExecCmdLine(cmd);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            String txt = tree.CopyToText();
            Clipboard.SetText(txt);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            // Clipboard text is inserted at the selected node; the tree is saved only on success,
            // otherwise a beep sounds.
            if (tree.InsertFromText(Clipboard.GetText(), tree.SelNode, true)) tree.Save();
            else System.Media.SystemSounds.Beep.Play();
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            int chcount = 0;
            int dircount = 0;
            // The selection is counted from its text form: each line with '{' is a channel if it
            // contains "{<{", else a folder.
            String[] lines = tree.CopyToText().Split(new char[] { '\n' });
            foreach (String l in lines) {
                if (l.IndexOf('{') >= 0) {
                    if (l.IndexOf("{<{") >= 0) chcount++;
                    else dircount++;
                }
            }
            // An empty selection beeps and deletes nothing.
            if (chcount + dircount == 0) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }

            // A null sender, as passed by cut, skips the confirmation.
            if ((sender == null) || (MessageBox.Show(Resources.DoYouWishToRemoveChannelsFromList,
                Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) == DialogResult.Yes)) {
                tree.DeleteSelected();
                tree.Save();
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e) {
            // Copies first, then deletes with a null sender so no confirmation is asked.
            copyToolStripMenuItem_Click(null, null);
            deleteToolStripMenuItem1_Click(null, null);
        }

        private void renumberBySIDToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            // true only when called from the renumber-by-SID item; any other sender passes false.
            tree.RenumberChannels(sender == renumberBySIDToolStripMenuItem);
            ChannelList.List.Save();
        }

        private void newFolderToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            // The new folder goes after a selected folder, after the parent folder of a selected
            // channel, or at the end of the root when nothing is selected; a channel in the folder
            // at index 2 gives position 3.
            int pos = tree.Nodes.Count;
            if (tree.SelectedNode != null) {
                if (tree.SelectedNode.Tag == null) pos = tree.SelectedNode.Index + 1;
                else pos = tree.SelectedNode.Parent.Index + 1;
            }
            TreeNode n = tree.Nodes.Insert(pos, "New folder");
            // The list is saved before label editing starts.
            ChannelList.List.Save();
            n.BeginEdit();
        }

        private void newChannelToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }

            // The new channel is added to the list only after OK; a cancelled one is dropped.
            CChannel ch = ChannelList.List.CreateNewChannel();

            ChannelPropertiesForm frm = new ChannelPropertiesForm(ch);
            if (frm.ShowDialog() == DialogResult.OK) {
                ChannelList.List.m_Channels.Add(ch);
                ChannelList.List.Sort();
                // The channel is placed in the tree through its ID text, the same format paste
                // accepts, after the list is sorted.
                tree.InsertFromText(ch.m_ID.GetAsString(), tree.SelectedNode, true);
                ChannelList.List.Save();
            }
        }

        private void updateChannelCaptionsToolStripMenuItem_Click(object sender, EventArgs e) {
            ChTreeView tree = GetCurrentTree();
            if (tree == null) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            // Captions in the tree are refreshed from the channel list, then the list is saved.
            tree.UpdateChannelsCaptions();
            ChannelList.List.Save();
        }
    }
}
