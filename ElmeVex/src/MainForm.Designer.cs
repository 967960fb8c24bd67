namespace ElmeVex
{
    using DaldeRix.Skins;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class MainForm : SkinForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ChannelTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.MainMenu = new DaldeRix.Skins.SkinMenuStrip();
            this.fileToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.openFileToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.openFileListToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.makeSnapeshotToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem7 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.propertiesToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.timeShiftStatusToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem6 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.exitToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.editToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.newFolderToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.newChannelToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.renameToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem8 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.channelPropertyToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem9 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.copyToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.cutToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.pasteToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.deleteToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem10 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.findChannelToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.fineNextToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem11 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.updateChannelCaptionsToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.reToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.renumberBySIDToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.viewToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolbarToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.statusbarToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.channelListToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.navigationBarToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem4 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.fullscreenToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.tVWindowToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem5 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.stayOnTopToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.navigationToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.playToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.pauseToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.stopToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem12 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.firstToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.previuosToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.nextToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.lastToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem13 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.playlistToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.channelListToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.channelsearchToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.scanTransponderToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem2 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.newToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.deleteToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.ChannelListPropertyToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.removeChannelFromBaseToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.channelBaseStatisticToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.serviceToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.startRecordToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.stopRecordToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.cancelRecordToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItemBeforModuleList = new DaldeRix.Skins.SkinToolStripSeparator();
            this.pluginsToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.settingsToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.deviceListToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.DiSEqCToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.deviceOptionsToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem18 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.moudulesToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.controlsToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.oSDToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.CHangeSkinToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem19 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.aduioAndVideoSettinsgToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.debugToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.filterManagerToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.helpToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.meldaTraHomePageToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.aboutMeToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.SignalTimer = new System.Windows.Forms.Timer(this.components);
            this.m_LeftPanel = new DaldeRix.Skins.SkinPanel();
            this.ChannelsTabControl = new DaldeRix.Skins.SkinTabControl();
            this.TreeListContextMenuStrip = new DaldeRix.Skins.SkinContextMenuStrip();
            this.skinTabPage1 = new DaldeRix.Skins.SkinTabPage();
            this.skinTreeView1 = new DaldeRix.Skins.SkinTreeView();
            this.SoundControlPanel = new DaldeRix.Skins.SkinPanel();
            this.VolumeTrackBar = new DaldeRix.Skins.SkinTrackBar();
            this.MutePanel = new DaldeRix.Skins.SkinPanel();
            this.ChangeAudioTrackButton = new DaldeRix.Skins.SkinButton();
            this.MuteImageList = new System.Windows.Forms.ImageList(this.components);
            this.MuteButton = new DaldeRix.Skins.SkinButton();
            this.skinSpliter1 = new DaldeRix.Skins.SkinSpliter();
            this.m_VideoPanel = new DaldeRix.Skins.SkinPanel();
            this.VideoPanelPopupMenu = new DaldeRix.Skins.SkinContextMenuStrip();
            this.normalScreenToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.fullscreenToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.tVWindowToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem3 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.stayOnTopToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.ToolBar = new DaldeRix.Skins.SkinToolStrip();
            this.ToolButtonOpenFile = new DaldeRix.Skins.SkinToolStripButton();
            this.skinToolStripSeparator2 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.ToolButtonPrevChannel = new DaldeRix.Skins.SkinToolStripSplitButton();
            this.ToolButtonNexhChannel = new DaldeRix.Skins.SkinToolStripSplitButton();
            this.skinToolStripSeparator1 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.ToolButtonFullScreen = new DaldeRix.Skins.SkinToolStripButton();
            this.ToolButtonWindowed = new DaldeRix.Skins.SkinToolStripButton();
            this.skinToolStripSeparator3 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.ToolButtonFind = new DaldeRix.Skins.SkinToolStripButton();
            this.ToolButtonRecord = new DaldeRix.Skins.SkinToolStripButton();
            this.ToolButtonSubtitle = new DaldeRix.Skins.SkinToolStripButton();
            this.ToolButtonEpg = new DaldeRix.Skins.SkinToolStripButton();
            this.ToolButtonTeletext = new DaldeRix.Skins.SkinToolStripButton();
            this.NavigationPanel = new DaldeRix.Skins.SkinPanel();
            this.skinPanel1 = new DaldeRix.Skins.SkinPanel();
            this.NavigationStatusDlgButton = new DaldeRix.Skins.SkinButton();
            this.NavigationButtonsImageList = new System.Windows.Forms.ImageList(this.components);
            this.NavigationTimeLabel = new DaldeRix.Skins.SkinLabel();
            this.NavigationLastSectionButton = new DaldeRix.Skins.SkinButton();
            this.NavigationNextSectionButton = new DaldeRix.Skins.SkinButton();
            this.NavigationPrevSectionButton = new DaldeRix.Skins.SkinButton();
            this.NavigationFirstSectionButton = new DaldeRix.Skins.SkinButton();
            this.NavigationStopButton = new DaldeRix.Skins.SkinButton();
            this.NavigationPauseButton = new DaldeRix.Skins.SkinButton();
            this.NavigationPlayButton = new DaldeRix.Skins.SkinButton();
            this.NavigationTrackBar = new DaldeRix.Skins.SkinTrackBar();
            this.ChannelListContextMenu = new DaldeRix.Skins.SkinContextMenuStrip();
            this.openToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem14 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.newFolderToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.newChannelToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.renameToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem15 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.channelPropertiesToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem16 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.copyToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.CutToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.pasteToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.deleteToolStripMenuItem2 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem17 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.channelListPropertiesToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.ChannelStateIimageList = new System.Windows.Forms.ImageList(this.components);
            this.TrayIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayContextMenuStrip1 = new DaldeRix.Skins.SkinContextMenuStrip();
            this.restoreToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem20 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.startRecordToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.stopRecordToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem21 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.muteToolStripMenuItem = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.toolStripMenuItem22 = new DaldeRix.Skins.SkinToolStripSeparator();
            this.exitToolStripMenuItem1 = new DaldeRix.Skins.SkinToolStripMenuItem();
            this.TrayIconsIimageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openSkinDialog = new System.Windows.Forms.OpenFileDialog();
            this.StatusBarPanel = new DaldeRix.Skins.SkinPanel();
            this.StatusBar_EpgLine = new DaldeRix.Skins.SkinLabel();
            this.StatusBar_RecordFree = new DaldeRix.Skins.SkinLabel();
            this.StatusBar_RecordSize = new DaldeRix.Skins.SkinLabel();
            this.StatusBar_Quality = new DaldeRix.Skins.SkinProgressBar();
            this.StatusBar_Level = new DaldeRix.Skins.SkinProgressBar();
            this.StatusBar_ChannelCaption = new DaldeRix.Skins.SkinLabel();
            this.StatusBar_ChannelIcon = new DaldeRix.Skins.SkinLabel();
            this.StatusBar_ChannelStatus = new DaldeRix.Skins.SkinLabel();
            this.MainMenu.SuspendLayout();
            this.m_LeftPanel.SuspendLayout();
            this.ChannelsTabControl.SuspendLayout();
            this.skinTabPage1.SuspendLayout();
            this.SoundControlPanel.SuspendLayout();
            this.MutePanel.SuspendLayout();
            this.VideoPanelPopupMenu.SuspendLayout();
            this.ToolBar.SuspendLayout();
            this.NavigationPanel.SuspendLayout();
            this.skinPanel1.SuspendLayout();
            this.ChannelListContextMenu.SuspendLayout();
            this.TrayContextMenuStrip1.SuspendLayout();
            this.StatusBarPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChannelTreeImageList
            // 
            this.ChannelTreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ChannelTreeImageList.ImageStream")));
            this.ChannelTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ChannelTreeImageList.Images.SetKeyName(0, "root.bmp");
            this.ChannelTreeImageList.Images.SetKeyName(1, "Video.bmp");
            this.ChannelTreeImageList.Images.SetKeyName(2, "VideoCrypted.bmp");
            this.ChannelTreeImageList.Images.SetKeyName(3, "Radio.bmp");
            this.ChannelTreeImageList.Images.SetKeyName(4, "RadioCrypted.bmp");
            this.ChannelTreeImageList.Images.SetKeyName(5, "tree_oth.bmp");
            this.ChannelTreeImageList.Images.SetKeyName(6, "other_sc.bmp");
            // 
            // MainMenu
            // 
            this.MainMenu.GripImageTransparentColor = System.Drawing.Color.Empty;
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.navigationToolStripMenuItem,
            this.channelListToolStripMenuItem,
            this.serviceToolStripMenuItem,
            this.pluginsToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.debugToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.OverflowImageTransparentColor = System.Drawing.Color.Empty;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openFileToolStripMenuItem,
            this.openFileListToolStripMenuItem,
            this.makeSnapeshotToolStripMenuItem,
            this.toolStripMenuItem7,
            this.propertiesToolStripMenuItem,
            this.timeShiftStatusToolStripMenuItem,
            this.toolStripMenuItem6,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.fileToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.fileToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.fileToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.fileToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.fileToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.fileToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // openFileToolStripMenuItem
            // 
            this.openFileToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.openFileToolStripMenuItem, "openFileToolStripMenuItem");
            this.openFileToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.openFileToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.openFileToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.openFileToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.openFileToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.openFileToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.openFileToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.openFileToolStripMenuItem.Name = "openFileToolStripMenuItem";
            this.openFileToolStripMenuItem.Click += new System.EventHandler(this.ToolButtonOpenFile_Click);
            // 
            // openFileListToolStripMenuItem
            // 
            resources.ApplyResources(this.openFileListToolStripMenuItem, "openFileListToolStripMenuItem");
            this.openFileListToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.openFileListToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.openFileListToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.openFileListToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.openFileListToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.openFileListToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.openFileListToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.openFileListToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.openFileListToolStripMenuItem.Name = "openFileListToolStripMenuItem";
            // 
            // makeSnapeshotToolStripMenuItem
            // 
            this.makeSnapeshotToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.makeSnapeshotToolStripMenuItem, "makeSnapeshotToolStripMenuItem");
            this.makeSnapeshotToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.makeSnapeshotToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.makeSnapeshotToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.makeSnapeshotToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.makeSnapeshotToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.makeSnapeshotToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.makeSnapeshotToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.makeSnapeshotToolStripMenuItem.Name = "makeSnapeshotToolStripMenuItem";
            this.makeSnapeshotToolStripMenuItem.Tag = "Screenshot";
            this.makeSnapeshotToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            this.propertiesToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.propertiesToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.propertiesToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.propertiesToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.propertiesToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.propertiesToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.propertiesToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // timeShiftStatusToolStripMenuItem
            // 
            this.timeShiftStatusToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.timeShiftStatusToolStripMenuItem, "timeShiftStatusToolStripMenuItem");
            this.timeShiftStatusToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.timeShiftStatusToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.timeShiftStatusToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.timeShiftStatusToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.timeShiftStatusToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.timeShiftStatusToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.timeShiftStatusToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.timeShiftStatusToolStripMenuItem.Name = "timeShiftStatusToolStripMenuItem";
            this.timeShiftStatusToolStripMenuItem.Click += new System.EventHandler(this.timeShiftStatusToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.exitToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.exitToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.exitToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.exitToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.exitToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.exitToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Tag = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newFolderToolStripMenuItem,
            this.newChannelToolStripMenuItem,
            this.renameToolStripMenuItem,
            this.toolStripMenuItem8,
            this.channelPropertyToolStripMenuItem,
            this.toolStripMenuItem9,
            this.copyToolStripMenuItem,
            this.cutToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem1,
            this.toolStripMenuItem10,
            this.findChannelToolStripMenuItem,
            this.fineNextToolStripMenuItem,
            this.toolStripMenuItem11,
            this.updateChannelCaptionsToolStripMenuItem,
            this.reToolStripMenuItem,
            this.renumberBySIDToolStripMenuItem});
            this.editToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
            this.editToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.editToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.editToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.editToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.editToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.editToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.editToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.DropDownOpening += new System.EventHandler(this.editToolStripMenuItem_DropDownOpening);
            // 
            // newFolderToolStripMenuItem
            // 
            this.newFolderToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.newFolderToolStripMenuItem, "newFolderToolStripMenuItem");
            this.newFolderToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.newFolderToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.newFolderToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.newFolderToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.newFolderToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.newFolderToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.newFolderToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.newFolderToolStripMenuItem.Name = "newFolderToolStripMenuItem";
            this.newFolderToolStripMenuItem.Click += new System.EventHandler(this.newFolderToolStripMenuItem_Click);
            // 
            // newChannelToolStripMenuItem
            // 
            this.newChannelToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.newChannelToolStripMenuItem, "newChannelToolStripMenuItem");
            this.newChannelToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.newChannelToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.newChannelToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.newChannelToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.newChannelToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.newChannelToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.newChannelToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.newChannelToolStripMenuItem.Name = "newChannelToolStripMenuItem";
            this.newChannelToolStripMenuItem.Click += new System.EventHandler(this.newChannelToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.renameToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.renameToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.renameToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.renameToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.renameToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.renameToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // channelPropertyToolStripMenuItem
            // 
            this.channelPropertyToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelPropertyToolStripMenuItem, "channelPropertyToolStripMenuItem");
            this.channelPropertyToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelPropertyToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelPropertyToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.channelPropertyToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelPropertyToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelPropertyToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelPropertyToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelPropertyToolStripMenuItem.Name = "channelPropertyToolStripMenuItem";
            this.channelPropertyToolStripMenuItem.Click += new System.EventHandler(this.channelPropertyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.copyToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.copyToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.copyToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.copyToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.copyToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.copyToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.cutToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.cutToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.cutToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.cutToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.cutToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.cutToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.pasteToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.pasteToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.pasteToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.pasteToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.pasteToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.pasteToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem1
            // 
            this.deleteToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.deleteToolStripMenuItem1, "deleteToolStripMenuItem1");
            this.deleteToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.deleteToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.deleteToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.deleteToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.deleteToolStripMenuItem1.Name = "deleteToolStripMenuItem1";
            this.deleteToolStripMenuItem1.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // findChannelToolStripMenuItem
            // 
            this.findChannelToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.findChannelToolStripMenuItem, "findChannelToolStripMenuItem");
            this.findChannelToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.findChannelToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.findChannelToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.findChannelToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.findChannelToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.findChannelToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.findChannelToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.findChannelToolStripMenuItem.Name = "findChannelToolStripMenuItem";
            this.findChannelToolStripMenuItem.Click += new System.EventHandler(this.findChannelToolStripMenuItem_Click);
            // 
            // fineNextToolStripMenuItem
            // 
            this.fineNextToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.fineNextToolStripMenuItem, "fineNextToolStripMenuItem");
            this.fineNextToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.fineNextToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.fineNextToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.fineNextToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.fineNextToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.fineNextToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.fineNextToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.fineNextToolStripMenuItem.Name = "fineNextToolStripMenuItem";
            this.fineNextToolStripMenuItem.Click += new System.EventHandler(this.fineNextToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // updateChannelCaptionsToolStripMenuItem
            // 
            this.updateChannelCaptionsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.updateChannelCaptionsToolStripMenuItem, "updateChannelCaptionsToolStripMenuItem");
            this.updateChannelCaptionsToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.updateChannelCaptionsToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.updateChannelCaptionsToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.updateChannelCaptionsToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.updateChannelCaptionsToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.updateChannelCaptionsToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.updateChannelCaptionsToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.updateChannelCaptionsToolStripMenuItem.Name = "updateChannelCaptionsToolStripMenuItem";
            this.updateChannelCaptionsToolStripMenuItem.Click += new System.EventHandler(this.updateChannelCaptionsToolStripMenuItem_Click);
            // 
            // reToolStripMenuItem
            // 
            this.reToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.reToolStripMenuItem, "reToolStripMenuItem");
            this.reToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.reToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.reToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.reToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.reToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.reToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.reToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.reToolStripMenuItem.Name = "reToolStripMenuItem";
            this.reToolStripMenuItem.Click += new System.EventHandler(this.renumberBySIDToolStripMenuItem_Click);
            // 
            // renumberBySIDToolStripMenuItem
            // 
            this.renumberBySIDToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.renumberBySIDToolStripMenuItem, "renumberBySIDToolStripMenuItem");
            this.renumberBySIDToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.renumberBySIDToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.renumberBySIDToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.renumberBySIDToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.renumberBySIDToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.renumberBySIDToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.renumberBySIDToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.renumberBySIDToolStripMenuItem.Name = "renumberBySIDToolStripMenuItem";
            this.renumberBySIDToolStripMenuItem.Click += new System.EventHandler(this.renumberBySIDToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarToolStripMenuItem,
            this.statusbarToolStripMenuItem,
            this.channelListToolStripMenuItem1,
            this.navigationBarToolStripMenuItem,
            this.toolStripMenuItem4,
            this.fullscreenToolStripMenuItem1,
            this.tVWindowToolStripMenuItem1,
            this.toolStripMenuItem5,
            this.stayOnTopToolStripMenuItem1});
            this.viewToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            this.viewToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.viewToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.viewToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.viewToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.viewToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.viewToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.viewToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.DropDownOpening += new System.EventHandler(this.viewToolStripMenuItem_DropDownOpening);
            // 
            // toolbarToolStripMenuItem
            // 
            this.toolbarToolStripMenuItem.Checked = true;
            this.toolbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolbarToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.toolbarToolStripMenuItem, "toolbarToolStripMenuItem");
            this.toolbarToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.toolbarToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.toolbarToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.toolbarToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.toolbarToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.toolbarToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.toolbarToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.toolbarToolStripMenuItem.Name = "toolbarToolStripMenuItem";
            this.toolbarToolStripMenuItem.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // statusbarToolStripMenuItem
            // 
            this.statusbarToolStripMenuItem.Checked = true;
            this.statusbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusbarToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.statusbarToolStripMenuItem, "statusbarToolStripMenuItem");
            this.statusbarToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.statusbarToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.statusbarToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.statusbarToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.statusbarToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.statusbarToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.statusbarToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.statusbarToolStripMenuItem.Name = "statusbarToolStripMenuItem";
            this.statusbarToolStripMenuItem.Click += new System.EventHandler(this.statusbarToolStripMenuItem_Click);
            // 
            // channelListToolStripMenuItem1
            // 
            this.channelListToolStripMenuItem1.Checked = true;
            this.channelListToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.channelListToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelListToolStripMenuItem1, "channelListToolStripMenuItem1");
            this.channelListToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelListToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelListToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.channelListToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelListToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelListToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelListToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelListToolStripMenuItem1.Name = "channelListToolStripMenuItem1";
            this.channelListToolStripMenuItem1.Click += new System.EventHandler(this.channelListToolStripMenuItem1_Click);
            // 
            // navigationBarToolStripMenuItem
            // 
            this.navigationBarToolStripMenuItem.Checked = true;
            this.navigationBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.navigationBarToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.navigationBarToolStripMenuItem, "navigationBarToolStripMenuItem");
            this.navigationBarToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.navigationBarToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.navigationBarToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.navigationBarToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.navigationBarToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.navigationBarToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.navigationBarToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.navigationBarToolStripMenuItem.Name = "navigationBarToolStripMenuItem";
            this.navigationBarToolStripMenuItem.Click += new System.EventHandler(this.navigationBarToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // fullscreenToolStripMenuItem1
            // 
            this.fullscreenToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.fullscreenToolStripMenuItem1, "fullscreenToolStripMenuItem1");
            this.fullscreenToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.fullscreenToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.fullscreenToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.fullscreenToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.fullscreenToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.fullscreenToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.fullscreenToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.fullscreenToolStripMenuItem1.Name = "fullscreenToolStripMenuItem1";
            this.fullscreenToolStripMenuItem1.Tag = "FullScreen";
            this.fullscreenToolStripMenuItem1.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // tVWindowToolStripMenuItem1
            // 
            this.tVWindowToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tVWindowToolStripMenuItem1, "tVWindowToolStripMenuItem1");
            this.tVWindowToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.tVWindowToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.tVWindowToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.tVWindowToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.tVWindowToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.tVWindowToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.tVWindowToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.tVWindowToolStripMenuItem1.Name = "tVWindowToolStripMenuItem1";
            this.tVWindowToolStripMenuItem1.Tag = "WindowMode";
            this.tVWindowToolStripMenuItem1.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // stayOnTopToolStripMenuItem1
            // 
            this.stayOnTopToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.stayOnTopToolStripMenuItem1, "stayOnTopToolStripMenuItem1");
            this.stayOnTopToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.stayOnTopToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.stayOnTopToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.stayOnTopToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.stayOnTopToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.stayOnTopToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.stayOnTopToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.stayOnTopToolStripMenuItem1.Name = "stayOnTopToolStripMenuItem1";
            this.stayOnTopToolStripMenuItem1.Click += new System.EventHandler(this.stayOnTopToolStripMenuItem1_Click);
            // 
            // navigationToolStripMenuItem
            // 
            this.navigationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.playToolStripMenuItem,
            this.pauseToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.toolStripMenuItem12,
            this.firstToolStripMenuItem,
            this.previuosToolStripMenuItem,
            this.nextToolStripMenuItem,
            this.lastToolStripMenuItem,
            this.toolStripMenuItem13,
            this.playlistToolStripMenuItem});
            this.navigationToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.navigationToolStripMenuItem, "navigationToolStripMenuItem");
            this.navigationToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.navigationToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.navigationToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.navigationToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.navigationToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.navigationToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.navigationToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.navigationToolStripMenuItem.Name = "navigationToolStripMenuItem";
            this.navigationToolStripMenuItem.DropDownOpening += new System.EventHandler(this.navigationToolStripMenuItem_DropDownOpening);
            // 
            // playToolStripMenuItem
            // 
            this.playToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.playToolStripMenuItem, "playToolStripMenuItem");
            this.playToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.playToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.playToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.playToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.playToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.playToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.playToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.playToolStripMenuItem.Name = "playToolStripMenuItem";
            this.playToolStripMenuItem.Tag = "Play";
            this.playToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // pauseToolStripMenuItem
            // 
            this.pauseToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pauseToolStripMenuItem, "pauseToolStripMenuItem");
            this.pauseToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.pauseToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.pauseToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.pauseToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.pauseToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.pauseToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.pauseToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.pauseToolStripMenuItem.Name = "pauseToolStripMenuItem";
            this.pauseToolStripMenuItem.Tag = "Pause";
            this.pauseToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.stopToolStripMenuItem, "stopToolStripMenuItem");
            this.stopToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.stopToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.stopToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.stopToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.stopToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.stopToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.stopToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Tag = "Stop";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // firstToolStripMenuItem
            // 
            this.firstToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.firstToolStripMenuItem, "firstToolStripMenuItem");
            this.firstToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.firstToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.firstToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.firstToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.firstToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.firstToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.firstToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.firstToolStripMenuItem.Name = "firstToolStripMenuItem";
            this.firstToolStripMenuItem.Tag = "PlaybackFirst";
            this.firstToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // previuosToolStripMenuItem
            // 
            this.previuosToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.previuosToolStripMenuItem, "previuosToolStripMenuItem");
            this.previuosToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.previuosToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.previuosToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.previuosToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.previuosToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.previuosToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.previuosToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.previuosToolStripMenuItem.Name = "previuosToolStripMenuItem";
            this.previuosToolStripMenuItem.Tag = "PlaybackPrev";
            this.previuosToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // nextToolStripMenuItem
            // 
            this.nextToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.nextToolStripMenuItem, "nextToolStripMenuItem");
            this.nextToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.nextToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.nextToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.nextToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.nextToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.nextToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.nextToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Tag = "PlaybackNext";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // lastToolStripMenuItem
            // 
            this.lastToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.lastToolStripMenuItem, "lastToolStripMenuItem");
            this.lastToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.lastToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.lastToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.lastToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.lastToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.lastToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.lastToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.lastToolStripMenuItem.Name = "lastToolStripMenuItem";
            this.lastToolStripMenuItem.Tag = "PlaybackLast";
            this.lastToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // playlistToolStripMenuItem
            // 
            resources.ApplyResources(this.playlistToolStripMenuItem, "playlistToolStripMenuItem");
            this.playlistToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.playlistToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.playlistToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.playlistToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.playlistToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.playlistToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.playlistToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.playlistToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.playlistToolStripMenuItem.Name = "playlistToolStripMenuItem";
            // 
            // channelListToolStripMenuItem
            // 
            this.channelListToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.channelsearchToolStripMenuItem,
            this.scanTransponderToolStripMenuItem,
            this.toolStripMenuItem2,
            this.newToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.ChannelListPropertyToolStripMenuItem,
            this.toolStripMenuItem1,
            this.removeChannelFromBaseToolStripMenuItem,
            this.channelBaseStatisticToolStripMenuItem});
            this.channelListToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelListToolStripMenuItem, "channelListToolStripMenuItem");
            this.channelListToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelListToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelListToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.channelListToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelListToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelListToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelListToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelListToolStripMenuItem.Name = "channelListToolStripMenuItem";
            this.channelListToolStripMenuItem.DropDownOpening += new System.EventHandler(this.channelListToolStripMenuItem_DropDownOpening);
            // 
            // channelsearchToolStripMenuItem
            // 
            this.channelsearchToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelsearchToolStripMenuItem, "channelsearchToolStripMenuItem");
            this.channelsearchToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelsearchToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelsearchToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.channelsearchToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelsearchToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelsearchToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelsearchToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelsearchToolStripMenuItem.Name = "channelsearchToolStripMenuItem";
            this.channelsearchToolStripMenuItem.Click += new System.EventHandler(this.channelsearchToolStripMenuItem_Click);
            // 
            // scanTransponderToolStripMenuItem
            // 
            this.scanTransponderToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.scanTransponderToolStripMenuItem, "scanTransponderToolStripMenuItem");
            this.scanTransponderToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.scanTransponderToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.scanTransponderToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.scanTransponderToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.scanTransponderToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.scanTransponderToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.scanTransponderToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.scanTransponderToolStripMenuItem.Name = "scanTransponderToolStripMenuItem";
            this.scanTransponderToolStripMenuItem.Click += new System.EventHandler(this.scanTransponderToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.newToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.newToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.newToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.newToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.newToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.newToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.deleteToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.deleteToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.deleteToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // ChannelListPropertyToolStripMenuItem
            // 
            this.ChannelListPropertyToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.ChannelListPropertyToolStripMenuItem, "ChannelListPropertyToolStripMenuItem");
            this.ChannelListPropertyToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.ChannelListPropertyToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.ChannelListPropertyToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.ChannelListPropertyToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.ChannelListPropertyToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.ChannelListPropertyToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.ChannelListPropertyToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.ChannelListPropertyToolStripMenuItem.Name = "ChannelListPropertyToolStripMenuItem";
            this.ChannelListPropertyToolStripMenuItem.Click += new System.EventHandler(this.ChannelListPropertyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // removeChannelFromBaseToolStripMenuItem
            // 
            this.removeChannelFromBaseToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.removeChannelFromBaseToolStripMenuItem, "removeChannelFromBaseToolStripMenuItem");
            this.removeChannelFromBaseToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.removeChannelFromBaseToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.removeChannelFromBaseToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.removeChannelFromBaseToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.removeChannelFromBaseToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.removeChannelFromBaseToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.removeChannelFromBaseToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.removeChannelFromBaseToolStripMenuItem.Name = "removeChannelFromBaseToolStripMenuItem";
            this.removeChannelFromBaseToolStripMenuItem.Click += new System.EventHandler(this.removeChannelFromBaseToolStripMenuItem_Click);
            // 
            // channelBaseStatisticToolStripMenuItem
            // 
            this.channelBaseStatisticToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelBaseStatisticToolStripMenuItem, "channelBaseStatisticToolStripMenuItem");
            this.channelBaseStatisticToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelBaseStatisticToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelBaseStatisticToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.channelBaseStatisticToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelBaseStatisticToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelBaseStatisticToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelBaseStatisticToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelBaseStatisticToolStripMenuItem.Name = "channelBaseStatisticToolStripMenuItem";
            this.channelBaseStatisticToolStripMenuItem.Click += new System.EventHandler(this.channelBaseStatisticToolStripMenuItem_Click);
            // 
            // serviceToolStripMenuItem
            // 
            this.serviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startRecordToolStripMenuItem,
            this.stopRecordToolStripMenuItem,
            this.cancelRecordToolStripMenuItem,
            this.toolStripMenuItemBeforModuleList});
            this.serviceToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.serviceToolStripMenuItem, "serviceToolStripMenuItem");
            this.serviceToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.serviceToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.serviceToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.serviceToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.serviceToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.serviceToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.serviceToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.serviceToolStripMenuItem.Name = "serviceToolStripMenuItem";
            this.serviceToolStripMenuItem.DropDownOpening += new System.EventHandler(this.serviceToolStripMenuItem_DropDownOpening);
            // 
            // startRecordToolStripMenuItem
            // 
            this.startRecordToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.startRecordToolStripMenuItem, "startRecordToolStripMenuItem");
            this.startRecordToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.startRecordToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.startRecordToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.startRecordToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.startRecordToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.startRecordToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.startRecordToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.startRecordToolStripMenuItem.Name = "startRecordToolStripMenuItem";
            this.startRecordToolStripMenuItem.Tag = "StartRecord";
            this.startRecordToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // stopRecordToolStripMenuItem
            // 
            this.stopRecordToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.stopRecordToolStripMenuItem, "stopRecordToolStripMenuItem");
            this.stopRecordToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.stopRecordToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.stopRecordToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.stopRecordToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.stopRecordToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.stopRecordToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.stopRecordToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.stopRecordToolStripMenuItem.Name = "stopRecordToolStripMenuItem";
            this.stopRecordToolStripMenuItem.Tag = "StopRecord";
            this.stopRecordToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // cancelRecordToolStripMenuItem
            // 
            this.cancelRecordToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.cancelRecordToolStripMenuItem, "cancelRecordToolStripMenuItem");
            this.cancelRecordToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.cancelRecordToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.cancelRecordToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.cancelRecordToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.cancelRecordToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.cancelRecordToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.cancelRecordToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.cancelRecordToolStripMenuItem.Name = "cancelRecordToolStripMenuItem";
            this.cancelRecordToolStripMenuItem.Tag = "CancelRecord";
            this.cancelRecordToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItemBeforModuleList
            // 
            this.toolStripMenuItemBeforModuleList.Name = "toolStripMenuItemBeforModuleList";
            this.toolStripMenuItemBeforModuleList.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItemBeforModuleList, "toolStripMenuItemBeforModuleList");
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pluginsToolStripMenuItem, "pluginsToolStripMenuItem");
            this.pluginsToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.pluginsToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.pluginsToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.pluginsToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.pluginsToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.pluginsToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.pluginsToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Click += new System.EventHandler(this.pluginsToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceListToolStripMenuItem,
            this.DiSEqCToolStripMenuItem,
            this.deviceOptionsToolStripMenuItem,
            this.toolStripMenuItem18,
            this.moudulesToolStripMenuItem,
            this.controlsToolStripMenuItem,
            this.oSDToolStripMenuItem,
            this.CHangeSkinToolStripMenuItem,
            this.toolStripMenuItem19,
            this.aduioAndVideoSettinsgToolStripMenuItem});
            this.settingsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.settingsToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.settingsToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.settingsToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.settingsToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.settingsToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.settingsToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.settingsToolStripMenuItem_DropDownOpening);
            // 
            // deviceListToolStripMenuItem
            // 
            this.deviceListToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.deviceListToolStripMenuItem, "deviceListToolStripMenuItem");
            this.deviceListToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.deviceListToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.deviceListToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.deviceListToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.deviceListToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.deviceListToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.deviceListToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.deviceListToolStripMenuItem.Name = "deviceListToolStripMenuItem";
            this.deviceListToolStripMenuItem.Click += new System.EventHandler(this.deviceListToolStripMenuItem_Click);
            // 
            // DiSEqCToolStripMenuItem
            // 
            this.DiSEqCToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.DiSEqCToolStripMenuItem, "DiSEqCToolStripMenuItem");
            this.DiSEqCToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.DiSEqCToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.DiSEqCToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.DiSEqCToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.DiSEqCToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.DiSEqCToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.DiSEqCToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.DiSEqCToolStripMenuItem.Name = "DiSEqCToolStripMenuItem";
            this.DiSEqCToolStripMenuItem.Click += new System.EventHandler(this.DiSEqCToolStripMenuItem_Click);
            // 
            // deviceOptionsToolStripMenuItem
            // 
            this.deviceOptionsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.deviceOptionsToolStripMenuItem, "deviceOptionsToolStripMenuItem");
            this.deviceOptionsToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.deviceOptionsToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.deviceOptionsToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.deviceOptionsToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.deviceOptionsToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.deviceOptionsToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.deviceOptionsToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.deviceOptionsToolStripMenuItem.Name = "deviceOptionsToolStripMenuItem";
            this.deviceOptionsToolStripMenuItem.Click += new System.EventHandler(this.deviceOptionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
            // 
            // moudulesToolStripMenuItem
            // 
            this.moudulesToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.moudulesToolStripMenuItem, "moudulesToolStripMenuItem");
            this.moudulesToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.moudulesToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.moudulesToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.moudulesToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.moudulesToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.moudulesToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.moudulesToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.moudulesToolStripMenuItem.Name = "moudulesToolStripMenuItem";
            this.moudulesToolStripMenuItem.Click += new System.EventHandler(this.moudulesToolStripMenuItem_Click);
            // 
            // controlsToolStripMenuItem
            // 
            this.controlsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.controlsToolStripMenuItem, "controlsToolStripMenuItem");
            this.controlsToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.controlsToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.controlsToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.controlsToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.controlsToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.controlsToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.controlsToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.controlsToolStripMenuItem.Name = "controlsToolStripMenuItem";
            this.controlsToolStripMenuItem.Click += new System.EventHandler(this.controlsToolStripMenuItem_Click);
            // 
            // oSDToolStripMenuItem
            // 
            resources.ApplyResources(this.oSDToolStripMenuItem, "oSDToolStripMenuItem");
            this.oSDToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.oSDToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.oSDToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.oSDToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.oSDToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.oSDToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.oSDToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.oSDToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.oSDToolStripMenuItem.Name = "oSDToolStripMenuItem";
            // 
            // CHangeSkinToolStripMenuItem
            // 
            this.CHangeSkinToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CHangeSkinToolStripMenuItem, "CHangeSkinToolStripMenuItem");
            this.CHangeSkinToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.CHangeSkinToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.CHangeSkinToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.CHangeSkinToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.CHangeSkinToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.CHangeSkinToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.CHangeSkinToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.CHangeSkinToolStripMenuItem.Name = "CHangeSkinToolStripMenuItem";
            this.CHangeSkinToolStripMenuItem.Click += new System.EventHandler(this.skinToolStripMenuItem_Click);
            // 
            // toolStripMenuItem19
            // 
            this.toolStripMenuItem19.Name = "toolStripMenuItem19";
            this.toolStripMenuItem19.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem19, "toolStripMenuItem19");
            // 
            // aduioAndVideoSettinsgToolStripMenuItem
            // 
            this.aduioAndVideoSettinsgToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.aduioAndVideoSettinsgToolStripMenuItem, "aduioAndVideoSettinsgToolStripMenuItem");
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.aduioAndVideoSettinsgToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.aduioAndVideoSettinsgToolStripMenuItem.Name = "aduioAndVideoSettinsgToolStripMenuItem";
            this.aduioAndVideoSettinsgToolStripMenuItem.Click += new System.EventHandler(this.aduioAndVideoSettinsgToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.filterManagerToolStripMenuItem});
            this.debugToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.debugToolStripMenuItem, "debugToolStripMenuItem");
            this.debugToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.debugToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.debugToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.debugToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.debugToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.debugToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.debugToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            // 
            // filterManagerToolStripMenuItem
            // 
            this.filterManagerToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.filterManagerToolStripMenuItem, "filterManagerToolStripMenuItem");
            this.filterManagerToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.filterManagerToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.filterManagerToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.filterManagerToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.filterManagerToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.filterManagerToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.filterManagerToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.filterManagerToolStripMenuItem.Name = "filterManagerToolStripMenuItem";
            this.filterManagerToolStripMenuItem.Click += new System.EventHandler(this.filterManagerToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.meldaTraHomePageToolStripMenuItem,
            this.aboutMeToolStripMenuItem});
            this.helpToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            this.helpToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.helpToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.helpToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.helpToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.helpToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.helpToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.helpToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // meldaTraHomePageToolStripMenuItem
            // 
            this.meldaTraHomePageToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.meldaTraHomePageToolStripMenuItem, "meldaTraHomePageToolStripMenuItem");
            this.meldaTraHomePageToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.meldaTraHomePageToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.meldaTraHomePageToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.meldaTraHomePageToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.meldaTraHomePageToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.meldaTraHomePageToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.meldaTraHomePageToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.meldaTraHomePageToolStripMenuItem.Name = "meldaTraHomePageToolStripMenuItem";
            this.meldaTraHomePageToolStripMenuItem.Click += new System.EventHandler(this.meldaTraHomePageToolStripMenuItem_Click);
            // 
            // aboutMeToolStripMenuItem
            // 
            this.aboutMeToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.aboutMeToolStripMenuItem, "aboutMeToolStripMenuItem");
            this.aboutMeToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.aboutMeToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.aboutMeToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.aboutMeToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.aboutMeToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.aboutMeToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.aboutMeToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.aboutMeToolStripMenuItem.Name = "aboutMeToolStripMenuItem";
            this.aboutMeToolStripMenuItem.Click += new System.EventHandler(this.aboutMeToolStripMenuItem_Click);
            // 
            // SignalTimer
            // 
            this.SignalTimer.Enabled = true;
            this.SignalTimer.Interval = 1000;
            this.SignalTimer.Tick += new System.EventHandler(this.SignalTimer_Tick);
            // 
            // m_LeftPanel
            // 
            this.m_LeftPanel.Controls.Add(this.ChannelsTabControl);
            this.m_LeftPanel.Controls.Add(this.SoundControlPanel);
            resources.ApplyResources(this.m_LeftPanel, "m_LeftPanel");
            this.m_LeftPanel.Name = "m_LeftPanel";
            // 
            // ChannelsTabControl
            // 
            resources.ApplyResources(this.ChannelsTabControl, "ChannelsTabControl");
            this.ChannelsTabControl.ContextMenuStrip = this.TreeListContextMenuStrip;
            this.ChannelsTabControl.Controls.Add(this.skinTabPage1);
            this.ChannelsTabControl.CustomStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.ChannelsTabControl.CustomStyle.Padding = new System.Windows.Forms.Padding(0);
            this.ChannelsTabControl.CustomStyle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.ChannelsTabControl.CustomStyle.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ChannelsTabControl.CustomStyle.UpDownPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ChannelsTabControl.CustomStyle.UpDownPanel.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.ChannelsTabControl.Name = "ChannelsTabControl";
            this.ChannelsTabControl.SelectedIndex = 0;
            this.ChannelsTabControl.TabStop = false;
            // 
            // TreeListContextMenuStrip
            // 
            this.TreeListContextMenuStrip.Name = "TreeListContextMenuStrip";
            resources.ApplyResources(this.TreeListContextMenuStrip, "TreeListContextMenuStrip");
            this.TreeListContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.TreeListContextMenuStrip_Opening);
            // 
            // skinTabPage1
            // 
            this.skinTabPage1.Controls.Add(this.skinTreeView1);
            resources.ApplyResources(this.skinTabPage1, "skinTabPage1");
            this.skinTabPage1.Name = "skinTabPage1";
            this.skinTabPage1.UseVisualStyleBackColor = true;
            // 
            // skinTreeView1
            // 
            this.skinTreeView1.CheckedNodes = ((System.Collections.Hashtable)(resources.GetObject("skinTreeView1.CheckedNodes")));
            resources.ApplyResources(this.skinTreeView1, "skinTreeView1");
            this.skinTreeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.skinTreeView1.Name = "skinTreeView1";
            this.skinTreeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("skinTreeView1.Nodes")))});
            this.skinTreeView1.UnselnodeBorderColor = System.Drawing.Color.Black;
            // 
            // SoundControlPanel
            // 
            this.SoundControlPanel.Controls.Add(this.VolumeTrackBar);
            this.SoundControlPanel.Controls.Add(this.MutePanel);
            resources.ApplyResources(this.SoundControlPanel, "SoundControlPanel");
            this.SoundControlPanel.Name = "SoundControlPanel";
            // 
            // VolumeTrackBar
            // 
            resources.ApplyResources(this.VolumeTrackBar, "VolumeTrackBar");
            this.VolumeTrackBar.ImageTransparentColor = System.Drawing.Color.Empty;
            this.VolumeTrackBar.Maximum = 100D;
            this.VolumeTrackBar.Minimum = 0D;
            this.VolumeTrackBar.Name = "VolumeTrackBar";
            this.VolumeTrackBar.Value = 0D;
            this.VolumeTrackBar.ValueStep = 1D;
            this.VolumeTrackBar.ValueChanged += new DaldeRix.Skins.SkinTrackBarValueChangedHandler(this.VolumeTrackBar_ValueChanged);
            // 
            // MutePanel
            // 
            this.MutePanel.BackColor = System.Drawing.SystemColors.Control;
            this.MutePanel.Controls.Add(this.ChangeAudioTrackButton);
            this.MutePanel.Controls.Add(this.MuteButton);
            resources.ApplyResources(this.MutePanel, "MutePanel");
            this.MutePanel.Name = "MutePanel";
            // 
            // ChangeAudioTrackButton
            // 
            resources.ApplyResources(this.ChangeAudioTrackButton, "ChangeAudioTrackButton");
            this.ChangeAudioTrackButton.ImageList = this.MuteImageList;
            this.ChangeAudioTrackButton.Name = "ChangeAudioTrackButton";
            this.ChangeAudioTrackButton.UseVisualStyleBackColor = true;
            this.ChangeAudioTrackButton.Click += new System.EventHandler(this.ChangeAudioTrackButton_Click);
            // 
            // MuteImageList
            // 
            this.MuteImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MuteImageList.ImageStream")));
            this.MuteImageList.TransparentColor = System.Drawing.Color.Silver;
            this.MuteImageList.Images.SetKeyName(0, "mute.bmp");
            this.MuteImageList.Images.SetKeyName(1, "mute off.bmp");
            this.MuteImageList.Images.SetKeyName(2, "change_ch_l.bmp");
            // 
            // MuteButton
            // 
            resources.ApplyResources(this.MuteButton, "MuteButton");
            this.MuteButton.ImageList = this.MuteImageList;
            this.MuteButton.Name = "MuteButton";
            this.MuteButton.Tag = "Mute";
            this.MuteButton.UseVisualStyleBackColor = true;
            this.MuteButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // skinSpliter1
            // 
            resources.ApplyResources(this.skinSpliter1, "skinSpliter1");
            this.skinSpliter1.Name = "skinSpliter1";
            this.skinSpliter1.TabStop = false;
            // 
            // m_VideoPanel
            // 
            this.m_VideoPanel.BackColor = System.Drawing.Color.Black;
            this.m_VideoPanel.ContextMenuStrip = this.VideoPanelPopupMenu;
            resources.ApplyResources(this.m_VideoPanel, "m_VideoPanel");
            this.m_VideoPanel.Name = "m_VideoPanel";
            this.m_VideoPanel.TabStop = true;
            this.m_VideoPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_VideoPanel_MouseMove);
            this.m_VideoPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.m_VideoPanel_MouseDoubleClick);
            this.m_VideoPanel.Resize += new System.EventHandler(this.m_VideoPanel_Resize);
            this.m_VideoPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_VideoPanel_MouseUp);
            this.m_VideoPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_VideoPanel_MouseDown);
            // 
            // VideoPanelPopupMenu
            // 
            this.VideoPanelPopupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.normalScreenToolStripMenuItem,
            this.fullscreenToolStripMenuItem,
            this.tVWindowToolStripMenuItem,
            this.toolStripMenuItem3,
            this.stayOnTopToolStripMenuItem});
            this.VideoPanelPopupMenu.Name = "VideoPanelPopupMenu";
            resources.ApplyResources(this.VideoPanelPopupMenu, "VideoPanelPopupMenu");
            this.VideoPanelPopupMenu.Opening += new System.ComponentModel.CancelEventHandler(this.VideoPanelPopupMenu_Opening);
            // 
            // normalScreenToolStripMenuItem
            // 
            this.normalScreenToolStripMenuItem.Checked = true;
            this.normalScreenToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.normalScreenToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.normalScreenToolStripMenuItem, "normalScreenToolStripMenuItem");
            this.normalScreenToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.normalScreenToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.normalScreenToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.normalScreenToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.normalScreenToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.normalScreenToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.normalScreenToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.normalScreenToolStripMenuItem.Name = "normalScreenToolStripMenuItem";
            this.normalScreenToolStripMenuItem.Tag = "Normal";
            this.normalScreenToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // fullscreenToolStripMenuItem
            // 
            this.fullscreenToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.fullscreenToolStripMenuItem, "fullscreenToolStripMenuItem");
            this.fullscreenToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.fullscreenToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.fullscreenToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.fullscreenToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.fullscreenToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.fullscreenToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.fullscreenToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.fullscreenToolStripMenuItem.Name = "fullscreenToolStripMenuItem";
            this.fullscreenToolStripMenuItem.Tag = "FullScreen";
            this.fullscreenToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // tVWindowToolStripMenuItem
            // 
            this.tVWindowToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.tVWindowToolStripMenuItem, "tVWindowToolStripMenuItem");
            this.tVWindowToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.tVWindowToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.tVWindowToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.tVWindowToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.tVWindowToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.tVWindowToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.tVWindowToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.tVWindowToolStripMenuItem.Name = "tVWindowToolStripMenuItem";
            this.tVWindowToolStripMenuItem.Tag = "WindowMode";
            this.tVWindowToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // stayOnTopToolStripMenuItem
            // 
            this.stayOnTopToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.stayOnTopToolStripMenuItem, "stayOnTopToolStripMenuItem");
            this.stayOnTopToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.stayOnTopToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.stayOnTopToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.stayOnTopToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.stayOnTopToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.stayOnTopToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.stayOnTopToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.stayOnTopToolStripMenuItem.Name = "stayOnTopToolStripMenuItem";
            this.stayOnTopToolStripMenuItem.Click += new System.EventHandler(this.stayOnTopToolStripMenuItem1_Click);
            // 
            // ToolBar
            // 
            resources.ApplyResources(this.ToolBar, "ToolBar");
            this.ToolBar.GripImageTransparentColor = System.Drawing.Color.Empty;
            this.ToolBar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.ToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolButtonOpenFile,
            this.skinToolStripSeparator2,
            this.ToolButtonPrevChannel,
            this.ToolButtonNexhChannel,
            this.skinToolStripSeparator1,
            this.ToolButtonFullScreen,
            this.ToolButtonWindowed,
            this.skinToolStripSeparator3,
            this.ToolButtonFind,
            this.ToolButtonRecord,
            this.ToolButtonSubtitle,
            this.ToolButtonEpg,
            this.ToolButtonTeletext});
            this.ToolBar.Name = "ToolBar";
            this.ToolBar.OverflowImageTransparentColor = System.Drawing.Color.Empty;
            // 
            // ToolButtonOpenFile
            // 
            this.ToolButtonOpenFile.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonOpenFile, "ToolButtonOpenFile");
            this.ToolButtonOpenFile.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonOpenFile.Name = "ToolButtonOpenFile";
            this.ToolButtonOpenFile.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonOpenFile.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonOpenFile.Click += new System.EventHandler(this.ToolButtonOpenFile_Click);
            // 
            // skinToolStripSeparator2
            // 
            this.skinToolStripSeparator2.Name = "skinToolStripSeparator2";
            this.skinToolStripSeparator2.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.skinToolStripSeparator2, "skinToolStripSeparator2");
            // 
            // ToolButtonPrevChannel
            // 
            this.ToolButtonPrevChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolButtonPrevChannel.DropDownButtonImage = null;
            resources.ApplyResources(this.ToolButtonPrevChannel, "ToolButtonPrevChannel");
            this.ToolButtonPrevChannel.Name = "ToolButtonPrevChannel";
            this.ToolButtonPrevChannel.Tag = "BackChannel";
            this.ToolButtonPrevChannel.DropDownOpening += new System.EventHandler(this.ToolButtonPrevChannel_DropDownOpening);
            this.ToolButtonPrevChannel.ButtonClick += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // ToolButtonNexhChannel
            // 
            this.ToolButtonNexhChannel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolButtonNexhChannel.DropDownButtonImage = null;
            resources.ApplyResources(this.ToolButtonNexhChannel, "ToolButtonNexhChannel");
            this.ToolButtonNexhChannel.Name = "ToolButtonNexhChannel";
            this.ToolButtonNexhChannel.Tag = "ForwardChannel";
            this.ToolButtonNexhChannel.DropDownOpening += new System.EventHandler(this.ToolButtonNexhChannel_DropDownOpening);
            this.ToolButtonNexhChannel.ButtonClick += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // skinToolStripSeparator1
            // 
            this.skinToolStripSeparator1.Name = "skinToolStripSeparator1";
            this.skinToolStripSeparator1.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.skinToolStripSeparator1, "skinToolStripSeparator1");
            // 
            // ToolButtonFullScreen
            // 
            this.ToolButtonFullScreen.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonFullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonFullScreen, "ToolButtonFullScreen");
            this.ToolButtonFullScreen.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonFullScreen.Name = "ToolButtonFullScreen";
            this.ToolButtonFullScreen.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonFullScreen.Tag = "FullScreen";
            this.ToolButtonFullScreen.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonFullScreen.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // ToolButtonWindowed
            // 
            this.ToolButtonWindowed.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonWindowed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonWindowed, "ToolButtonWindowed");
            this.ToolButtonWindowed.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonWindowed.Name = "ToolButtonWindowed";
            this.ToolButtonWindowed.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonWindowed.Tag = "WindowMode";
            this.ToolButtonWindowed.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonWindowed.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // skinToolStripSeparator3
            // 
            this.skinToolStripSeparator3.Name = "skinToolStripSeparator3";
            this.skinToolStripSeparator3.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.skinToolStripSeparator3, "skinToolStripSeparator3");
            // 
            // ToolButtonFind
            // 
            this.ToolButtonFind.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonFind, "ToolButtonFind");
            this.ToolButtonFind.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonFind.Name = "ToolButtonFind";
            this.ToolButtonFind.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonFind.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonFind.Click += new System.EventHandler(this.findChannelToolStripMenuItem_Click);
            // 
            // ToolButtonRecord
            // 
            this.ToolButtonRecord.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonRecord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonRecord, "ToolButtonRecord");
            this.ToolButtonRecord.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonRecord.Name = "ToolButtonRecord";
            this.ToolButtonRecord.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonRecord.Tag = "Record";
            this.ToolButtonRecord.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonRecord.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // ToolButtonSubtitle
            // 
            this.ToolButtonSubtitle.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonSubtitle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonSubtitle, "ToolButtonSubtitle");
            this.ToolButtonSubtitle.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonSubtitle.Name = "ToolButtonSubtitle";
            this.ToolButtonSubtitle.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonSubtitle.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            // 
            // ToolButtonEpg
            // 
            this.ToolButtonEpg.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonEpg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonEpg, "ToolButtonEpg");
            this.ToolButtonEpg.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonEpg.Name = "ToolButtonEpg";
            this.ToolButtonEpg.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonEpg.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonEpg.Click += new System.EventHandler(this.ToolButtonEpg_Click);
            // 
            // ToolButtonTeletext
            // 
            this.ToolButtonTeletext.ButtonTransparentColor = System.Drawing.Color.Empty;
            this.ToolButtonTeletext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolButtonTeletext, "ToolButtonTeletext");
            this.ToolButtonTeletext.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.ToolButtonTeletext.Name = "ToolButtonTeletext";
            this.ToolButtonTeletext.Padding = new System.Windows.Forms.Padding(0);
            this.ToolButtonTeletext.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.ToolButtonTeletext.Click += new System.EventHandler(this.ToolButtonTeletext_Click);
            // 
            // NavigationPanel
            // 
            this.NavigationPanel.BackColor = System.Drawing.SystemColors.Control;
            this.NavigationPanel.Controls.Add(this.skinPanel1);
            this.NavigationPanel.Controls.Add(this.NavigationLastSectionButton);
            this.NavigationPanel.Controls.Add(this.NavigationNextSectionButton);
            this.NavigationPanel.Controls.Add(this.NavigationPrevSectionButton);
            this.NavigationPanel.Controls.Add(this.NavigationFirstSectionButton);
            this.NavigationPanel.Controls.Add(this.NavigationStopButton);
            this.NavigationPanel.Controls.Add(this.NavigationPauseButton);
            this.NavigationPanel.Controls.Add(this.NavigationPlayButton);
            this.NavigationPanel.Controls.Add(this.NavigationTrackBar);
            resources.ApplyResources(this.NavigationPanel, "NavigationPanel");
            this.NavigationPanel.Name = "NavigationPanel";
            // 
            // skinPanel1
            // 
            resources.ApplyResources(this.skinPanel1, "skinPanel1");
            this.skinPanel1.Controls.Add(this.NavigationStatusDlgButton);
            this.skinPanel1.Controls.Add(this.NavigationTimeLabel);
            this.skinPanel1.Name = "skinPanel1";
            // 
            // NavigationStatusDlgButton
            // 
            this.NavigationStatusDlgButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationStatusDlgButton, "NavigationStatusDlgButton");
            this.NavigationStatusDlgButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationStatusDlgButton.Name = "NavigationStatusDlgButton";
            this.NavigationStatusDlgButton.UseVisualStyleBackColor = true;
            this.NavigationStatusDlgButton.Click += new System.EventHandler(this.timeShiftStatusToolStripMenuItem_Click);
            // 
            // NavigationButtonsImageList
            // 
            this.NavigationButtonsImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("NavigationButtonsImageList.ImageStream")));
            this.NavigationButtonsImageList.TransparentColor = System.Drawing.Color.Silver;
            this.NavigationButtonsImageList.Images.SetKeyName(0, "play.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(1, "pause.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(2, "stop.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(3, "first_section.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(4, "prev_section.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(5, "next_section.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(6, "last_section.bmp");
            this.NavigationButtonsImageList.Images.SetKeyName(7, "video_buffer.bmp");
            // 
            // NavigationTimeLabel
            // 
            this.NavigationTimeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.NavigationTimeLabel, "NavigationTimeLabel");
            this.NavigationTimeLabel.Name = "NavigationTimeLabel";
            // 
            // NavigationLastSectionButton
            // 
            this.NavigationLastSectionButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationLastSectionButton, "NavigationLastSectionButton");
            this.NavigationLastSectionButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationLastSectionButton.Name = "NavigationLastSectionButton";
            this.NavigationLastSectionButton.Tag = "PlaybackLast";
            this.NavigationLastSectionButton.UseVisualStyleBackColor = true;
            this.NavigationLastSectionButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationNextSectionButton
            // 
            this.NavigationNextSectionButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationNextSectionButton, "NavigationNextSectionButton");
            this.NavigationNextSectionButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationNextSectionButton.Name = "NavigationNextSectionButton";
            this.NavigationNextSectionButton.Tag = "PlaybackNext";
            this.NavigationNextSectionButton.UseVisualStyleBackColor = true;
            this.NavigationNextSectionButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationPrevSectionButton
            // 
            this.NavigationPrevSectionButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationPrevSectionButton, "NavigationPrevSectionButton");
            this.NavigationPrevSectionButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationPrevSectionButton.Name = "NavigationPrevSectionButton";
            this.NavigationPrevSectionButton.Tag = "PlaybackPrev";
            this.NavigationPrevSectionButton.UseVisualStyleBackColor = true;
            this.NavigationPrevSectionButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationFirstSectionButton
            // 
            this.NavigationFirstSectionButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationFirstSectionButton, "NavigationFirstSectionButton");
            this.NavigationFirstSectionButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationFirstSectionButton.Name = "NavigationFirstSectionButton";
            this.NavigationFirstSectionButton.Tag = "PlaybackFirst";
            this.NavigationFirstSectionButton.UseVisualStyleBackColor = true;
            this.NavigationFirstSectionButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationStopButton
            // 
            this.NavigationStopButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationStopButton, "NavigationStopButton");
            this.NavigationStopButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationStopButton.Name = "NavigationStopButton";
            this.NavigationStopButton.Tag = "Stop";
            this.NavigationStopButton.UseVisualStyleBackColor = true;
            this.NavigationStopButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationPauseButton
            // 
            this.NavigationPauseButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationPauseButton, "NavigationPauseButton");
            this.NavigationPauseButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationPauseButton.Name = "NavigationPauseButton";
            this.NavigationPauseButton.Tag = "Pause";
            this.NavigationPauseButton.UseVisualStyleBackColor = true;
            this.NavigationPauseButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationPlayButton
            // 
            this.NavigationPlayButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.NavigationPlayButton, "NavigationPlayButton");
            this.NavigationPlayButton.ImageList = this.NavigationButtonsImageList;
            this.NavigationPlayButton.Name = "NavigationPlayButton";
            this.NavigationPlayButton.Tag = "Play";
            this.NavigationPlayButton.UseVisualStyleBackColor = true;
            this.NavigationPlayButton.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // NavigationTrackBar
            // 
            this.NavigationTrackBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.NavigationTrackBar, "NavigationTrackBar");
            this.NavigationTrackBar.ImageTransparentColor = System.Drawing.Color.Empty;
            this.NavigationTrackBar.Maximum = 100D;
            this.NavigationTrackBar.Minimum = 0D;
            this.NavigationTrackBar.Name = "NavigationTrackBar";
            this.NavigationTrackBar.Value = 0D;
            this.NavigationTrackBar.ValueStep = 1D;
            this.NavigationTrackBar.ValueChanged += new DaldeRix.Skins.SkinTrackBarValueChangedHandler(this.NavigationTrackBar_ValueChanged);
            // 
            // ChannelListContextMenu
            // 
            this.ChannelListContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripMenuItem14,
            this.newFolderToolStripMenuItem1,
            this.newChannelToolStripMenuItem1,
            this.renameToolStripMenuItem1,
            this.toolStripMenuItem15,
            this.channelPropertiesToolStripMenuItem,
            this.toolStripMenuItem16,
            this.copyToolStripMenuItem1,
            this.CutToolStripMenuItem1,
            this.pasteToolStripMenuItem1,
            this.deleteToolStripMenuItem2,
            this.toolStripMenuItem17,
            this.channelListPropertiesToolStripMenuItem});
            this.ChannelListContextMenu.Name = "ChannelListContextMenu";
            resources.ApplyResources(this.ChannelListContextMenu, "ChannelListContextMenu");
            this.ChannelListContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ChannelListContextMenu_Opening);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.openToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.openToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.openToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.openToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.openToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.openToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            // 
            // newFolderToolStripMenuItem1
            // 
            this.newFolderToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.newFolderToolStripMenuItem1, "newFolderToolStripMenuItem1");
            this.newFolderToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.newFolderToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.newFolderToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.newFolderToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.newFolderToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.newFolderToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.newFolderToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.newFolderToolStripMenuItem1.Name = "newFolderToolStripMenuItem1";
            this.newFolderToolStripMenuItem1.Click += new System.EventHandler(this.newFolderToolStripMenuItem_Click);
            // 
            // newChannelToolStripMenuItem1
            // 
            this.newChannelToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.newChannelToolStripMenuItem1, "newChannelToolStripMenuItem1");
            this.newChannelToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.newChannelToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.newChannelToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.newChannelToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.newChannelToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.newChannelToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.newChannelToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.newChannelToolStripMenuItem1.Name = "newChannelToolStripMenuItem1";
            this.newChannelToolStripMenuItem1.Click += new System.EventHandler(this.newChannelToolStripMenuItem_Click);
            // 
            // renameToolStripMenuItem1
            // 
            this.renameToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.renameToolStripMenuItem1, "renameToolStripMenuItem1");
            this.renameToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.renameToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.renameToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.renameToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.renameToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.renameToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.renameToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.renameToolStripMenuItem1.Name = "renameToolStripMenuItem1";
            this.renameToolStripMenuItem1.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            // 
            // channelPropertiesToolStripMenuItem
            // 
            this.channelPropertiesToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelPropertiesToolStripMenuItem, "channelPropertiesToolStripMenuItem");
            this.channelPropertiesToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelPropertiesToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelPropertiesToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.channelPropertiesToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelPropertiesToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelPropertiesToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelPropertiesToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelPropertiesToolStripMenuItem.Name = "channelPropertiesToolStripMenuItem";
            this.channelPropertiesToolStripMenuItem.Click += new System.EventHandler(this.channelPropertyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.copyToolStripMenuItem1, "copyToolStripMenuItem1");
            this.copyToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.copyToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.copyToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.copyToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.copyToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.copyToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.copyToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // CutToolStripMenuItem1
            // 
            this.CutToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.CutToolStripMenuItem1, "CutToolStripMenuItem1");
            this.CutToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.CutToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.CutToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.CutToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.CutToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.CutToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.CutToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.CutToolStripMenuItem1.Name = "CutToolStripMenuItem1";
            this.CutToolStripMenuItem1.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem1
            // 
            this.pasteToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.pasteToolStripMenuItem1, "pasteToolStripMenuItem1");
            this.pasteToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.pasteToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.pasteToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.pasteToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.pasteToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.pasteToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.pasteToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.pasteToolStripMenuItem1.Name = "pasteToolStripMenuItem1";
            this.pasteToolStripMenuItem1.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem2
            // 
            this.deleteToolStripMenuItem2.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.deleteToolStripMenuItem2, "deleteToolStripMenuItem2");
            this.deleteToolStripMenuItem2.ItemActiveColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem2.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.deleteToolStripMenuItem2.ItemBorderColor = System.Drawing.Color.Black;
            this.deleteToolStripMenuItem2.ItemNormalColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem2.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.deleteToolStripMenuItem2.ItemPressedColor = System.Drawing.Color.Empty;
            this.deleteToolStripMenuItem2.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.deleteToolStripMenuItem2.Name = "deleteToolStripMenuItem2";
            this.deleteToolStripMenuItem2.Click += new System.EventHandler(this.deleteToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            // 
            // channelListPropertiesToolStripMenuItem
            // 
            this.channelListPropertiesToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.channelListPropertiesToolStripMenuItem, "channelListPropertiesToolStripMenuItem");
            this.channelListPropertiesToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.channelListPropertiesToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelListPropertiesToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.channelListPropertiesToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.channelListPropertiesToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.channelListPropertiesToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.channelListPropertiesToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.channelListPropertiesToolStripMenuItem.Name = "channelListPropertiesToolStripMenuItem";
            this.channelListPropertiesToolStripMenuItem.Click += new System.EventHandler(this.ChannelListPropertyToolStripMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "mpg";
            this.openFileDialog1.FileName = "*.mpg";
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // ChannelStateIimageList
            // 
            this.ChannelStateIimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ChannelStateIimageList.ImageStream")));
            this.ChannelStateIimageList.TransparentColor = System.Drawing.Color.Magenta;
            this.ChannelStateIimageList.Images.SetKeyName(0, "free.bmp");
            this.ChannelStateIimageList.Images.SetKeyName(1, "crypted.bmp");
            this.ChannelStateIimageList.Images.SetKeyName(2, "key_pressent.bmp");
            // 
            // TrayIcon1
            // 
            this.TrayIcon1.ContextMenuStrip = this.TrayContextMenuStrip1;
            resources.ApplyResources(this.TrayIcon1, "TrayIcon1");
            this.TrayIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon1_MouseClick);
            // 
            // TrayContextMenuStrip1
            // 
            this.TrayContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.restoreToolStripMenuItem,
            this.toolStripMenuItem20,
            this.startRecordToolStripMenuItem1,
            this.stopRecordToolStripMenuItem1,
            this.toolStripMenuItem21,
            this.muteToolStripMenuItem,
            this.toolStripMenuItem22,
            this.exitToolStripMenuItem1});
            this.TrayContextMenuStrip1.Name = "TrayContextMenuStrip1";
            resources.ApplyResources(this.TrayContextMenuStrip1, "TrayContextMenuStrip1");
            this.TrayContextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.TrayContextMenuStrip1_Opening);
            // 
            // restoreToolStripMenuItem
            // 
            this.restoreToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.restoreToolStripMenuItem, "restoreToolStripMenuItem");
            this.restoreToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.restoreToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.restoreToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.restoreToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.restoreToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.restoreToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.restoreToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
            this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            this.toolStripMenuItem20.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            // 
            // startRecordToolStripMenuItem1
            // 
            this.startRecordToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.startRecordToolStripMenuItem1, "startRecordToolStripMenuItem1");
            this.startRecordToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.startRecordToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.startRecordToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.startRecordToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.startRecordToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.startRecordToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.startRecordToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.startRecordToolStripMenuItem1.Name = "startRecordToolStripMenuItem1";
            this.startRecordToolStripMenuItem1.Tag = "StartRecord";
            this.startRecordToolStripMenuItem1.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // stopRecordToolStripMenuItem1
            // 
            this.stopRecordToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.stopRecordToolStripMenuItem1, "stopRecordToolStripMenuItem1");
            this.stopRecordToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.stopRecordToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.stopRecordToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.stopRecordToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.stopRecordToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.stopRecordToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.stopRecordToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.stopRecordToolStripMenuItem1.Name = "stopRecordToolStripMenuItem1";
            this.stopRecordToolStripMenuItem1.Tag = "StopRecord";
            this.stopRecordToolStripMenuItem1.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem21
            // 
            this.toolStripMenuItem21.Name = "toolStripMenuItem21";
            this.toolStripMenuItem21.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem21, "toolStripMenuItem21");
            // 
            // muteToolStripMenuItem
            // 
            this.muteToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.muteToolStripMenuItem, "muteToolStripMenuItem");
            this.muteToolStripMenuItem.ItemActiveColor = System.Drawing.Color.Empty;
            this.muteToolStripMenuItem.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.muteToolStripMenuItem.ItemBorderColor = System.Drawing.Color.Black;
            this.muteToolStripMenuItem.ItemNormalColor = System.Drawing.Color.Empty;
            this.muteToolStripMenuItem.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.muteToolStripMenuItem.ItemPressedColor = System.Drawing.Color.Empty;
            this.muteToolStripMenuItem.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.muteToolStripMenuItem.Name = "muteToolStripMenuItem";
            this.muteToolStripMenuItem.Tag = "Mute";
            this.muteToolStripMenuItem.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // toolStripMenuItem22
            // 
            this.toolStripMenuItem22.Name = "toolStripMenuItem22";
            this.toolStripMenuItem22.SeparatorTransparentColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.toolStripMenuItem22, "toolStripMenuItem22");
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.exitToolStripMenuItem1, "exitToolStripMenuItem1");
            this.exitToolStripMenuItem1.ItemActiveColor = System.Drawing.Color.Empty;
            this.exitToolStripMenuItem1.ItemActiveTextColor = System.Drawing.SystemColors.HighlightText;
            this.exitToolStripMenuItem1.ItemBorderColor = System.Drawing.Color.Black;
            this.exitToolStripMenuItem1.ItemNormalColor = System.Drawing.Color.Empty;
            this.exitToolStripMenuItem1.ItemNormalTextColor = System.Drawing.SystemColors.ControlText;
            this.exitToolStripMenuItem1.ItemPressedColor = System.Drawing.Color.Empty;
            this.exitToolStripMenuItem1.ItemPressedTextColor = System.Drawing.SystemColors.HighlightText;
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Tag = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.NavigationButtomsClick);
            // 
            // TrayIconsIimageList1
            // 
            this.TrayIconsIimageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TrayIconsIimageList1.ImageStream")));
            this.TrayIconsIimageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.TrayIconsIimageList1.Images.SetKeyName(0, "icon1.ico");
            this.TrayIconsIimageList1.Images.SetKeyName(1, "idr_main.ico");
            // 
            // openSkinDialog
            // 
            this.openSkinDialog.DefaultExt = "xskin";
            this.openSkinDialog.FileName = "*.xskin";
            resources.ApplyResources(this.openSkinDialog, "openSkinDialog");
            // 
            // StatusBarPanel
            // 
            this.StatusBarPanel.Controls.Add(this.StatusBar_EpgLine);
            this.StatusBarPanel.Controls.Add(this.StatusBar_RecordFree);
            this.StatusBarPanel.Controls.Add(this.StatusBar_RecordSize);
            this.StatusBarPanel.Controls.Add(this.StatusBar_Quality);
            this.StatusBarPanel.Controls.Add(this.StatusBar_Level);
            this.StatusBarPanel.Controls.Add(this.StatusBar_ChannelCaption);
            this.StatusBarPanel.Controls.Add(this.StatusBar_ChannelIcon);
            this.StatusBarPanel.Controls.Add(this.StatusBar_ChannelStatus);
            resources.ApplyResources(this.StatusBarPanel, "StatusBarPanel");
            this.StatusBarPanel.Name = "StatusBarPanel";
            // 
            // StatusBar_EpgLine
            // 
            this.StatusBar_EpgLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.StatusBar_EpgLine, "StatusBar_EpgLine");
            this.StatusBar_EpgLine.Name = "StatusBar_EpgLine";
            // 
            // StatusBar_RecordFree
            // 
            this.StatusBar_RecordFree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.StatusBar_RecordFree, "StatusBar_RecordFree");
            this.StatusBar_RecordFree.Name = "StatusBar_RecordFree";
            // 
            // StatusBar_RecordSize
            // 
            this.StatusBar_RecordSize.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.StatusBar_RecordSize, "StatusBar_RecordSize");
            this.StatusBar_RecordSize.Name = "StatusBar_RecordSize";
            // 
            // StatusBar_Quality
            // 
            resources.ApplyResources(this.StatusBar_Quality, "StatusBar_Quality");
            this.StatusBar_Quality.ImageTransparentColor = System.Drawing.Color.Empty;
            this.StatusBar_Quality.Maximum = 100D;
            this.StatusBar_Quality.Minimum = 0D;
            this.StatusBar_Quality.Name = "StatusBar_Quality";
            this.StatusBar_Quality.Value = 0D;
            // 
            // StatusBar_Level
            // 
            resources.ApplyResources(this.StatusBar_Level, "StatusBar_Level");
            this.StatusBar_Level.ImageTransparentColor = System.Drawing.Color.Empty;
            this.StatusBar_Level.Maximum = 100D;
            this.StatusBar_Level.Minimum = 0D;
            this.StatusBar_Level.Name = "StatusBar_Level";
            this.StatusBar_Level.Value = 0D;
            // 
            // StatusBar_ChannelCaption
            // 
            this.StatusBar_ChannelCaption.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.StatusBar_ChannelCaption, "StatusBar_ChannelCaption");
            this.StatusBar_ChannelCaption.Name = "StatusBar_ChannelCaption";
            // 
            // StatusBar_ChannelIcon
            // 
            this.StatusBar_ChannelIcon.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.StatusBar_ChannelIcon, "StatusBar_ChannelIcon");
            this.StatusBar_ChannelIcon.ImageList = this.ChannelTreeImageList;
            this.StatusBar_ChannelIcon.Name = "StatusBar_ChannelIcon";
            // 
            // StatusBar_ChannelStatus
            // 
            this.StatusBar_ChannelStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.StatusBar_ChannelStatus, "StatusBar_ChannelStatus");
            this.StatusBar_ChannelStatus.ImageList = this.ChannelStateIimageList;
            this.StatusBar_ChannelStatus.Name = "StatusBar_ChannelStatus";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_VideoPanel);
            this.Controls.Add(this.NavigationPanel);
            this.Controls.Add(this.skinSpliter1);
            this.Controls.Add(this.m_LeftPanel);
            this.Controls.Add(this.StatusBarPanel);
            this.Controls.Add(this.ToolBar);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "MainForm";
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.m_LeftPanel.ResumeLayout(false);
            this.ChannelsTabControl.ResumeLayout(false);
            this.skinTabPage1.ResumeLayout(false);
            this.SoundControlPanel.ResumeLayout(false);
            this.MutePanel.ResumeLayout(false);
            this.VideoPanelPopupMenu.ResumeLayout(false);
            this.ToolBar.ResumeLayout(false);
            this.ToolBar.PerformLayout();
            this.NavigationPanel.ResumeLayout(false);
            this.skinPanel1.ResumeLayout(false);
            this.ChannelListContextMenu.ResumeLayout(false);
            this.TrayContextMenuStrip1.ResumeLayout(false);
            this.StatusBarPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
