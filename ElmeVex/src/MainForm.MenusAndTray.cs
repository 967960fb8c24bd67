/*
 * Runs the main window's menus, toolbar buttons, channel-list context menus and tray icon. Most
 * view handlers flip a menu check and copy it onto a panel's visibility. The Opening and
 * DropDownOpening handlers recompute each item's Enabled state just before the menu appears, from
 * the current channel tree, recording, playback and engine state. Click handlers pass the work on
 * to playback, modules or the shared action list. The file also blocks screensaver and monitor
 * power-off system commands, keeps the volume bar and mute button in step with the audio state,
 * and turns navigation bar drags into time-shift seeks.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Media;
using ElmeVex.ChList;

using DaldeRix.Skins;
using MinoBex;
using ElmeVex.Actions;

namespace ElmeVex
{
    public partial class MainForm : SkinForm
    {
        //  -------------------------------
        //      SkinMenu
        //  -------------------------------
        private void toolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check is flipped first and visibility is read back from it, so the menu check
            // and the toolbar always agree after a click.
            toolbarToolStripMenuItem.Checked = !toolbarToolStripMenuItem.Checked;
            ToolBar.Visible = toolbarToolStripMenuItem.Checked;
        }

        private void statusbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusbarToolStripMenuItem.Checked = !statusbarToolStripMenuItem.Checked;
            StatusBarPanel.Visible = statusbarToolStripMenuItem.Checked;
        }

        private void channelListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            channelListToolStripMenuItem1.Checked = !channelListToolStripMenuItem1.Checked;
            // The splitter is hidden together with the channel list, so no bare divider remains
            // when the list is off.
            m_LeftPanel.Visible = channelListToolStripMenuItem1.Checked;
            skinSpliter1.Visible = channelListToolStripMenuItem1.Checked;
        }

        private void navigationBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            navigationBarToolStripMenuItem.Checked = !navigationBarToolStripMenuItem.Checked;
            NavigationPanel.Visible = navigationBarToolStripMenuItem.Checked;
        }

        private void aboutMeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new AboutMeForm().ShowDialog();
        }

        private void meldaTraHomePageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.tvviewer-home.example");
        }



        //  --------------------------------
        //  Tool Bar Button Press Response
        private void ToolButtonOpenFile_Click(object sender, EventArgs e)
        {
            // Playback starts only when the dialog returns OK; a cancelled dialog does nothing.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                CPlayback.Play(openFileDialog1.FileName);
            }
        }

        private void ToolButtonEpg_Click(object sender, EventArgs e)
        {
            // The EPG is whatever loaded module has the Epg class; if none is found the user only
            // hears a beep.
            MinoBex.CModuleInfo module =
                            Modules.FindModuleByClass(Modules.EModuleClass.Epg);
            if (module == null)
            {
                SystemSounds.Beep.Play();
                return;
            }
            MinoBex.Modules.ShowDialog(module);
        }

        private void ToolButtonTeletext_Click(object sender, EventArgs e)
        {
            // Same pattern as the EPG button, looking up the Teletext module class.
            MinoBex.CModuleInfo module =
                            Modules.FindModuleByClass(Modules.EModuleClass.Teletext);
            if (module == null)
            {
                SystemSounds.Beep.Play();
                return;
            }
            MinoBex.Modules.ShowDialog(module);
        }


        //  ----------------------------------------------
        //  ChannelListView ContextMenuStrip
        //
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no current channel tree there is nothing to open, so the handler beeps and
            // stops.
            ChTreeView tv = GetCurrentTree();
            if( tv == null )
            {
                SystemSounds.Beep.Play();
                return;
            }

            // The node is hit-tested at the context menu's top-left corner, converted from screen
            // to tree coordinates, which is the spot where the menu opened. The Opening handler
            // uses the same point, so Open acts on the node that enabled it.
            TreeNode node = tv.GetNodeAt(tv.PointToClient(new Point(ChannelListContextMenu.Left, ChannelListContextMenu.Top)));
            
            //  play this channel
            if (node != null)
            {
                // Nodes without a Tag are handled as folders and only expand or collapse; channel
                // nodes carry their CChannel in Tag, which the cast below relies on.
                if (node.Tag == null)
                {
                    node.Toggle();
                    return;
                }
                
                CChannel pChannel = (CChannel)node.Tag;
                // The channel switch goes through the shared action list by channel ID rather than
                // being started here.
                CActionList.list.OnChannelChangeByID.Invoke(pChannel.m_ID);
            }
        }

        private void ChannelListContextMenu_Opening(object sender, CancelEventArgs e)
        {
            ChTreeView tv = GetCurrentTree();
            TreeNode node;

            // Same hit-test as the Open handler; tv is checked first because GetNodeAt cannot be
            // called on a null tree.
            node = tv==null?null:tv.GetNodeAt( tv.PointToClient(new Point(ChannelListContextMenu.Left, ChannelListContextMenu.Top)));

            // Three tiers of rules: items needing a node under the cursor, items needing only a
            // current tree, and items needing at least one selected node.
            openToolStripMenuItem.Enabled = node != null;
            newFolderToolStripMenuItem1.Enabled = tv != null;
            newChannelToolStripMenuItem1.Enabled = tv != null;
            renameToolStripMenuItem1.Enabled = node != null;
            // Properties are offered only for channel nodes, not folders, since only those have a
            // Tag.
            channelPropertiesToolStripMenuItem.Enabled = node != null && node.Tag != null;
            copyToolStripMenuItem1.Enabled = tv != null && tv.SelectedNodes.Length>0;
            CutToolStripMenuItem1.Enabled = tv != null && tv.SelectedNodes.Length > 0;
            // Paste only checks for non-empty clipboard text; any text at all enables it.
            pasteToolStripMenuItem1.Enabled = tv != null && Clipboard.GetText().Length>0;
            deleteToolStripMenuItem2.Enabled = tv != null && tv.SelectedNodes.Length > 0;
            channelListPropertiesToolStripMenuItem.Enabled = tv != null;
        }

        
        //  ------------------------------------------
        //  Edit Menu dropdownopenning
        //
        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ChTreeView tv = GetCurrentTree();
            TreeNode node;

            // The Edit menu reuses the context menu's stored position, so Rename and Channel
            // Properties follow the node under the spot where that menu was last placed.
            node = tv == null ? null : tv.GetNodeAt(tv.PointToClient(new Point(ChannelListContextMenu.Left, ChannelListContextMenu.Top)));

            newFolderToolStripMenuItem.Enabled = tv != null;
            newChannelToolStripMenuItem.Enabled = tv != null;
            renameToolStripMenuItem.Enabled = node != null;
            channelPropertyToolStripMenuItem.Enabled = node != null && node.Tag != null;
            copyToolStripMenuItem.Enabled = tv != null && tv.SelectedNodes.Length > 0;
            cutToolStripMenuItem.Enabled = tv != null && tv.SelectedNodes.Length > 0;
            pasteToolStripMenuItem.Enabled = tv != null && Clipboard.GetText().Length > 0;
            deleteToolStripMenuItem1.Enabled = tv != null && tv.SelectedNodes.Length > 0;
            findChannelToolStripMenuItem.Enabled = tv != null;
            fineNextToolStripMenuItem.Enabled = tv != null;
            updateChannelCaptionsToolStripMenuItem.Enabled = tv != null;
            reToolStripMenuItem.Enabled = tv != null;
            renumberBySIDToolStripMenuItem.Enabled = tv != null;
        }

        private void navigationToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Menu items copy the Enabled state of the matching navigation buttons, so the buttons
            // stay the single source for what is allowed.
            playToolStripMenuItem.Enabled = NavigationPlayButton.Enabled;
            pauseToolStripMenuItem.Enabled = NavigationPauseButton.Enabled;
            stopToolStripMenuItem.Enabled = NavigationStopButton.Enabled;
            firstToolStripMenuItem.Enabled = NavigationFirstSectionButton.Enabled;
            previuosToolStripMenuItem.Enabled = NavigationPrevSectionButton.Enabled;
            nextToolStripMenuItem.Enabled = NavigationNextSectionButton.Enabled;
            lastToolStripMenuItem.Enabled = NavigationLastSectionButton.Enabled;
        }

        private void TreeListContextMenuStripItem_Click(object sender, EventArgs e)
        {
            SkinToolStripMenuItem menuitem = (SkinToolStripMenuItem)sender;
            // Tag holds the tab page stored when the item was built in
            // TreeListContextMenuStrip_Opening, and IndexOf turns it back into the index to
            // select.
            ChannelsTabControl.SelectedIndex = ChannelsTabControl.TabPages.IndexOf((SkinTabPage) menuitem.Tag);

        }

        private void channelListToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            ChTreeView tv = GetCurrentTree();
            deleteToolStripMenuItem.Enabled = tv != null;
            ChannelListPropertyToolStripMenuItem.Enabled = tv != null;

        }

        private void TreeListContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The menu is cleared and rebuilt on every opening, so it lists exactly the tabs
            // present now, with no duplicates from earlier openings.
            TreeListContextMenuStrip.Items.Clear();
            foreach(SkinTabPage p in ChannelsTabControl.TabPages)
            {
                SkinToolStripMenuItem menuitem = new SkinToolStripMenuItem();
                menuitem.Text = p.Text;
                menuitem.Tag = p;
                menuitem.Click+=new EventHandler(TreeListContextMenuStripItem_Click);
                TreeListContextMenuStrip.Items.Add(menuitem);
            }
        }

        private void serviceToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            CChannel pChannel = Engine.GetCurrentChannel();
            // Recording can start only when none is running, no file playback is active and a
            // current channel exists; for example, playing a file disables Start even while tuned
            // to a channel.
            startRecordToolStripMenuItem.Enabled = !CGraph.GetCurrentValue().Record.IsRecording() &&
                                                !CPlayback.IsRun() &&
                                                pChannel != null;
            stopRecordToolStripMenuItem.Enabled = CGraph.GetCurrentValue().Record.IsRecording();
            cancelRecordToolStripMenuItem.Enabled = CGraph.GetCurrentValue().Record.IsRecording();

        }

        private void settingsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Nothing in this menu is usable before the engine has started.
            bool bEngineStarted = Engine.IsStarted();
            
            DiSEqCToolStripMenuItem.Enabled = bEngineStarted;
            deviceOptionsToolStripMenuItem.Enabled = bEngineStarted &&
                                                     Device.GetCurrentDevice() != null;
            // Module and audio/video settings are locked while a recording is running.
            moudulesToolStripMenuItem.Enabled = bEngineStarted && !CGraph.GetCurrentValue().Record.IsRecording();
            aduioAndVideoSettinsgToolStripMenuItem.Enabled = bEngineStarted && !CGraph.GetCurrentValue().Record.IsRecording();
            
        }

 







        //  -------------------------------
        //  TrayIcon
        //  --------------------------------
        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show comes first because MainForm_Resize may have hidden the minimized window; the
            // window is then brought back to normal size.
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // When the tray option is on, minimizing hides the window so only the tray icon stays;
            // restoreToolStripMenuItem_Click reverses this.
            if( COptionsClass.o.m_bMinimizeToTrey && FormWindowState.Minimized == WindowState )
            {
                this.Hide();
            }
        }

        private void TrayContextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            CChannel pChannel = Engine.GetCurrentChannel();
            // Restore only makes sense while the window is hidden.
            restoreToolStripMenuItem.Enabled = !this.Visible;
            startRecordToolStripMenuItem1.Enabled = !CGraph.GetCurrentValue().Record.IsRecording() &&
                                                    !CPlayback.IsRun() &&
                                                    pChannel!=null;
            stopRecordToolStripMenuItem1.Enabled = CGraph.GetCurrentValue().Record.IsRecording();
            muteToolStripMenuItem.Enabled = MuteButton.Enabled;
            // The check mark is read from the audio state each time the tray menu opens, so it
            // never goes stale.
            muteToolStripMenuItem.Checked = AV.GetMute();
        }

        private void TrayIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click restores the window; other buttons do nothing in this handler.
            if (e.Button == MouseButtons.Left)
            {
                restoreToolStripMenuItem_Click(sender, e);
            }
        }

        //  --------------------------------------
        //  Change Skin
        //
        private void skinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog starts at the skin file now in use.
            openSkinDialog.FileName = m_SkinFileName;
            if (openSkinDialog.ShowDialog() == DialogResult.OK)
            {
                m_SkinFileName = openSkinDialog.FileName;
                // The calls after SetSkins re-apply runtime state to the controls: enabled states,
                // mute image and volume, the debug item's visibility, the channel search entries
                // and the module list.
                SetSkins(m_SkinFileName);
                OnUpdateControlsStateProc(null,null);
                OnMuteBitmapUpdateProc(null,null);
                debugToolStripMenuItem.Visible = m_bDebugMode;
                ElmeVex.Diseq.CManager.Manager.CreateMenuItem(channelsearchToolStripMenuItem.DropDownItems,new EventHandler(channelsearchToolStripMenuItem_Click) );
                UpdateModuleList();
            }
        }



        //  ------------------------------------------
        //  Prevent desktop screensaver or monitor turnoff
        //  ------------------------------------------
        protected override void DefWndProc(ref Message m)
        {
            if (m.Msg == 0x112)	// WM_SYSCOMMAND
            {
                // Check SC_SCREENSAVE and SC_MONITORPOWER
                uint nsc = (uint)(m.WParam.ToInt32()) & 0xFFF0;
                // The mask clears the low four bits of wParam, which Windows uses internally, so
                // the masked value can be compared to the two commands.
                if (nsc == 0xF140 || nsc == 0xF170)
                    if (COptionsClass.o.m_bDisableScreenSaver)
                    {
                        // A zero result without calling the base keeps default processing from
                        // starting the screensaver or powering off the monitor; with the option
                        // off the message falls through to the base.
                        m.Result = IntPtr.Zero;
                        return;
                    }
            }
            base.DefWndProc(ref m);
        }

        //  --------------------------------
        //  Update Control's state
        //
        void OnMuteBitmapUpdateProc(Object sender, EventArgs e)
        {
            // Image index 0 shows the muted state and 1 the unmuted one.
            VolumeTrackBar.Value = AV.GetVolume();
            MuteButton.ImageIndex = AV.GetMute() ? 0 : 1;
            
        }

        private void VolumeTrackBar_ValueChanged(object sender, SkinTrackBarValueChangedEventArgs e)
        {
            // Changes flagged ByProgram are ignored, so only user moves reach the audio engine.
            if( e.ByProgram)
            {
                return;
            }
            // When the audio volume differs from the bar, the current audio volume is first
            // re-applied with mute off, then the bar's value is set with the current mute flag
            // kept.
            if (AV.GetVolume() != VolumeTrackBar.Value)
            {
                AV.SetVolume2(AV.GetVolume(), false);
            }
            AV.SetVolume2((int)VolumeTrackBar.Value, AV.GetMute());
            OnMuteBitmapUpdateProc(null, null);
        }

        private void NavigationTrackBar_ValueChanged(object sender, SkinTrackBarValueChangedEventArgs e)
        {
            // Seeking happens only when a drag is complete and user-driven, not on every step of
            // it.
            if (!e.Complete || e.ByProgram )
                return;
            CPlayback.CTimeShiftStatus st = CPlayback.NavGetTimeShiftStatus();
            // The bar value counts seconds from m_NavigationTrackBarBeginTime, and one second is
            // 10,000,000 ticks. With a 12:00:00 start and value 90 the target is 12:01:30; if the
            // view time is 12:01:00, NavChangePosition gets 30, a relative seek, negative when
            // moving back.
            DateTime PosTime = m_NavigationTrackBarBeginTime.Add(new TimeSpan((long)NavigationTrackBar.Value * 10000000L));
            CPlayback.NavChangePosition((int)((PosTime - st.m_ViewTime).Ticks / 10000000));
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from the finalizer
            // path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
