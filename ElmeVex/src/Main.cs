/*
 * Builds the main TV window and connects it to the playback engine, the action list and the
 * channel lists. The ordinary constructor runs InitForm, which reads command-line switches and
 * options, builds the controls, hooks engine and action-list events, restores the window bounds,
 * starts the engine and then loads the channel tree and lists. MainForm_Shown then restores bar
 * visibility and the window mode from the same INI section "MainTVWindow". After that, engine
 * callbacks keep the status bar, tool buttons and tray icon in step with recording, EPG and
 * channel state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using MinoBex;
using ElmeVex.Actions;
using ElmeVex.ChList;
using IniFiles;
using ElmeVex.Diseq;
using System.IO;



namespace ElmeVex
{
    public partial class MainForm : DaldeRix.Skins.SkinForm
    {
        //------------------------------------------------------------ПЕРЕМЕННЫЕ
        private EMainFormMode m_Mode;
        /// <summary>
        /// Holds WindowState from just before entering Fullscreen. OnSetMainFormMode puts it back
        /// when the form leaves Fullscreen.
        /// </summary>
        private FormWindowState m_SaveWindowState;
        /// <summary>
        /// Field initializers run before any constructor body, so this window object is built from
        /// the current graph value before InitForm parses switches or starts the engine. It gets
        /// its handle later, in InitForm, and only if Engine.Start succeeds.
        /// </summary>
        private CVideoWindow m_VideoWindow = new CVideoWindow(CGraph.GetCurrentValue());


        /// <summary>
        /// Path of the skin applied at startup. It is read from the INI key "Skin" and stays empty
        /// when that key is blank or names a file that does not exist.
        /// </summary>
        private string m_SkinFileName = "";

        /// <summary>
        /// Index into TrayIconsIimageList1: 0 while idle and 1 while recording, as set in
        /// OnUpdateRecordControlsStateProc.
        /// </summary>
        private int m_TrayIconIndex;

        /// <summary>
        /// Settings file named by COptionsClass.GetConfigName(). Every read in this form uses the
        /// section "MainTVWindow". It is created only in InitForm, so the skin-designer constructor
        /// leaves it null.
        /// </summary>
        private IniFiles.CIniFile
            m_MainFormSettings;

        /// <summary>
        /// Created in MainForm_Shown just before the full command line is parsed.
        /// </summary>
        private CMeldaTraCommandWindow m_CommandWindow;

        // Текущий набор модулей сервиса
        private ArrayList m_Modules;

        private Point 
            m_FrameMove_LastMousePosition = new Point();

        private long m_NavigationLastPosition;
        private DateTime m_NavigationTrackBarBeginTime;
        /// <summary>
        /// Set only by the skin-designer constructor.
        /// </summary>
        private bool m_bStartInEditor;

        /// <summary>
        /// Copy of the "debug" switch. It decides whether the Debug menu is shown.
        /// </summary>
        private bool m_bDebugMode;
        /// <summary>
        /// A value of -1 makes every real mode change in OnSetMainFormMode call Cursor.Show.
        /// </summary>
        private int m_HideMouseCouner;
        /// <summary>
        /// Stays null unless the splash option is on. MainForm_Shown closes it when it exists.
        /// </summary>
        private SplashForm m_SplashForm;

        private System.ComponentModel.IContainer components;
        private DaldeRix.Skins.SkinMenuStrip MainMenu;
        private DaldeRix.Skins.SkinToolStripMenuItem fileToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem editToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem viewToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem navigationToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem channelListToolStripMenuItem;
        /// <summary>
        /// InitForm and UpdateModuleList add one item per service module to this menu, each tagged
        /// with its CModuleInfo.
        /// </summary>
        private DaldeRix.Skins.SkinToolStripMenuItem serviceToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem pluginsToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem settingsToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem debugToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem helpToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem deviceListToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem deviceOptionsToolStripMenuItem;
        /// <summary>
        /// Its click handler is also called directly at startup when the channel tree is
        /// incomplete.
        /// </summary>
        private DaldeRix.Skins.SkinToolStripMenuItem DiSEqCToolStripMenuItem;
        /// <summary>
        /// Its drop-down items are filled by CManager.Manager.CreateMenuItem in MainForm_Shown.
        /// </summary>
        private DaldeRix.Skins.SkinToolStripMenuItem channelsearchToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem aduioAndVideoSettinsgToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem filterManagerToolStripMenuItem;
        /// <summary>
        /// Shared through GlobalResources in normal startup, and set directly on skinTreeView1 in
        /// the designer constructor.
        /// </summary>
        private System.Windows.Forms.ImageList ChannelTreeImageList;
        private DaldeRix.Skins.SkinToolStripMenuItem channelBaseStatisticToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem ChannelListPropertyToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem scanTransponderToolStripMenuItem;
        /// <summary>
        /// Switched off in the skin-designer constructor.
        /// </summary>
        private System.Windows.Forms.Timer SignalTimer;
        private DaldeRix.Skins.SkinToolStripMenuItem removeChannelFromBaseToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem newToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem deleteToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem2;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem channelPropertyToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem renameToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem findChannelToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem fineNextToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem propertiesToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem moudulesToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem timeShiftStatusToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem controlsToolStripMenuItem;
        private DaldeRix.Skins.SkinPanel m_LeftPanel;
        private DaldeRix.Skins.SkinPanel SoundControlPanel;
        private DaldeRix.Skins.SkinSpliter skinSpliter1;
        private DaldeRix.Skins.SkinPanel m_VideoPanel;
        private DaldeRix.Skins.SkinTrackBar VolumeTrackBar;
        /// <summary>
        /// Handed to ChannelList, which fills it. Its SelectedIndex is restored from the key
        /// "CurrentTree".
        /// </summary>
        private DaldeRix.Skins.SkinTabControl ChannelsTabControl;
        private System.Windows.Forms.ImageList MuteImageList;
        private DaldeRix.Skins.SkinToolStrip ToolBar;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonOpenFile;
        private DaldeRix.Skins.SkinToolStripSplitButton ToolButtonPrevChannel;
        private DaldeRix.Skins.SkinToolStripSplitButton ToolButtonNexhChannel;
        private DaldeRix.Skins.SkinToolStripSeparator skinToolStripSeparator2;
        private DaldeRix.Skins.SkinToolStripSeparator skinToolStripSeparator1;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonFullScreen;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonWindowed;
        private DaldeRix.Skins.SkinToolStripSeparator skinToolStripSeparator3;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonFind;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonRecord;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonEpg;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonSubtitle;
        private DaldeRix.Skins.SkinToolStripButton ToolButtonTeletext;
        private DaldeRix.Skins.SkinContextMenuStrip VideoPanelPopupMenu;
        private DaldeRix.Skins.SkinToolStripMenuItem normalScreenToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem fullscreenToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem tVWindowToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem3;
        private DaldeRix.Skins.SkinToolStripMenuItem stayOnTopToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem toolbarToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem statusbarToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem channelListToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem navigationBarToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem4;
        private DaldeRix.Skins.SkinToolStripMenuItem fullscreenToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem tVWindowToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem5;
        private DaldeRix.Skins.SkinToolStripMenuItem stayOnTopToolStripMenuItem1;
        private DaldeRix.Skins.SkinPanel NavigationPanel;
        private DaldeRix.Skins.SkinButton NavigationPauseButton;
        private DaldeRix.Skins.SkinButton NavigationPlayButton;
        private DaldeRix.Skins.SkinTrackBar NavigationTrackBar;
        private DaldeRix.Skins.SkinButton NavigationStopButton;
        private DaldeRix.Skins.SkinButton NavigationLastSectionButton;
        private DaldeRix.Skins.SkinButton NavigationNextSectionButton;
        private DaldeRix.Skins.SkinButton NavigationPrevSectionButton;
        private DaldeRix.Skins.SkinButton NavigationFirstSectionButton;
        private System.Windows.Forms.ImageList NavigationButtonsImageList;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem6;
        private DaldeRix.Skins.SkinToolStripMenuItem exitToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem openFileToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem openFileListToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem makeSnapeshotToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem7;
        private DaldeRix.Skins.SkinToolStripMenuItem newChannelToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem newFolderToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem8;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem9;
        private DaldeRix.Skins.SkinToolStripMenuItem copyToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem deleteToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem pasteToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem cutToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem10;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem11;
        private DaldeRix.Skins.SkinToolStripMenuItem reToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem renumberBySIDToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem playToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem pauseToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem stopToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem12;
        private DaldeRix.Skins.SkinToolStripMenuItem firstToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem previuosToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem nextToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem lastToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem13;
        private DaldeRix.Skins.SkinToolStripMenuItem playlistToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem startRecordToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem stopRecordToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem cancelRecordToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItemBeforModuleList;
        private DaldeRix.Skins.SkinToolStripMenuItem meldaTraHomePageToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem aboutMeToolStripMenuItem;
        private DaldeRix.Skins.SkinPanel skinPanel1;
        private DaldeRix.Skins.SkinButton NavigationStatusDlgButton;
        private DaldeRix.Skins.SkinLabel NavigationTimeLabel;
        private DaldeRix.Skins.SkinPanel MutePanel;
        private DaldeRix.Skins.SkinButton ChangeAudioTrackButton;
        private DaldeRix.Skins.SkinButton MuteButton;
        /// <summary>
        /// Shared with other code through GlobalResources.m_ChannelListMenu.
        /// </summary>
        private DaldeRix.Skins.SkinContextMenuStrip ChannelListContextMenu;
        private DaldeRix.Skins.SkinToolStripMenuItem openToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem14;
        private DaldeRix.Skins.SkinToolStripMenuItem newFolderToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem newChannelToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem renameToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem15;
        private DaldeRix.Skins.SkinToolStripMenuItem channelPropertiesToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem16;
        private DaldeRix.Skins.SkinToolStripMenuItem copyToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem CutToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem pasteToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem deleteToolStripMenuItem2;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem17;
        private DaldeRix.Skins.SkinToolStripMenuItem updateChannelCaptionsToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripMenuItem channelListPropertiesToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DaldeRix.Skins.SkinTabPage skinTabPage1;
        private DaldeRix.Skins.SkinTreeView skinTreeView1;
        private DaldeRix.Skins.SkinContextMenuStrip TreeListContextMenuStrip;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem18;
        private DaldeRix.Skins.SkinToolStripMenuItem oSDToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem19;
        private DaldeRix.Skins.SkinToolStripMenuItem CHangeSkinToolStripMenuItem;
        private System.Windows.Forms.ImageList ChannelStateIimageList;
        /// <summary>
        /// Shown only when the minimize-to-tray option is on. Its icon changes between idle and
        /// recording.
        /// </summary>
        private System.Windows.Forms.NotifyIcon TrayIcon1;
        private DaldeRix.Skins.SkinContextMenuStrip TrayContextMenuStrip1;
        private DaldeRix.Skins.SkinToolStripMenuItem restoreToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem20;
        private DaldeRix.Skins.SkinToolStripMenuItem startRecordToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripMenuItem stopRecordToolStripMenuItem1;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem21;
        private DaldeRix.Skins.SkinToolStripMenuItem muteToolStripMenuItem;
        private DaldeRix.Skins.SkinToolStripSeparator toolStripMenuItem22;
        private DaldeRix.Skins.SkinToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.ImageList TrayIconsIimageList1;
        private System.Windows.Forms.OpenFileDialog openSkinDialog;
        private DaldeRix.Skins.SkinPanel StatusBarPanel;
        /// <summary>
        /// Quality and level bars are hidden while a recording runs and shown again when it stops.
        /// </summary>
        private DaldeRix.Skins.SkinProgressBar StatusBar_Quality;
        private DaldeRix.Skins.SkinProgressBar StatusBar_Level;
        private DaldeRix.Skins.SkinLabel StatusBar_ChannelCaption;
        private DaldeRix.Skins.SkinLabel StatusBar_ChannelStatus;
        /// <summary>
        /// Cleared whenever recording starts or stops. EpgLineUpdateProc fills it only for the
        /// current event when no recording is running.
        /// </summary>
        private DaldeRix.Skins.SkinLabel StatusBar_EpgLine;
        /// <summary>
        /// This label and the size label below are hidden at startup and shown only while
        /// recording.
        /// </summary>
        private DaldeRix.Skins.SkinLabel StatusBar_RecordFree;
        private DaldeRix.Skins.SkinLabel StatusBar_RecordSize;
        private DaldeRix.Skins.SkinLabel StatusBar_ChannelIcon;

        //----------------------------------------------------МЕТОДЫ

        public MainForm()
        {
            // All setup happens in InitForm, including InitializeComponent, after the command line
            // and options have been read.
            InitForm();            
        }

    
        /// <summary>
        /// Constructor for the skin designer. It builds only the controls; the engine, settings and
        /// event hooks are never set up. m_bStartInEditor makes MainForm_Shown, the closing handlers
        /// and the video panel skip everything that needs them, and the signal timer stays off.
        /// </summary>
        public MainForm(bool isSkinDesign)
        {
            // Set before InitializeComponent, so the flag is already true for anything that checks
            // it while the controls are being built.
            m_bStartInEditor = true;
            InitializeComponent();
            SignalTimer.Enabled = false;
            // The tree gets the channel image list directly, because InitForm, which would publish
            // it through GlobalResources, does not run here.
            skinTreeView1.ImageList = ChannelTreeImageList;
        }

        /// <summary>
        /// Steps must stay in this order. Switches fill CStartParams, options are loaded before the
        /// controls exist, events are hooked and bounds restored before Engine.Start, and the video
        /// window is created only after a successful start. Channel lists are loaded before their
        /// saved tab index is applied, and the last channel is restored last.
        /// </summary>
        private void InitForm()
        {
            CStartParams sp = new CStartParams() ;
            sp.m_MainWindow = this;

            // Параметры запуска программы
            // Parse command line
            foreach (string CommandLineParameter in Environment.GetCommandLineArgs())
            {
                // Empty arguments are skipped because reading index 0 of an empty string would
                // throw.
                if (CommandLineParameter.Length == 0)
                    continue;
                // Only arguments starting with '/' or '-' are treated as switches here. Other
                // arguments are left for CMeldaTraCommandWindow.ParseCommandLine in
                // MainForm_Shown.
                if (CommandLineParameter[0] == ('/') || CommandLineParameter[0] == ('-'))
                {

                    // The prefix is dropped and the rest lowercased, so "/DEBUG" and "-debug" both
                    // become "debug".
                    string param = CommandLineParameter.Substring(1).ToLower();

                    // Each switch is tested on its own, so several can be combined. Unknown
                    // switches are ignored.
                    if (param == "debug")
                        sp.m_bDebugMode = true;

                    if (param == "nograph")
                        sp.m_bNoGraphMode = true;

                    // The constant is lowercased too, so "-NoRecreateGraph" becomes
                    // "norecreategraph" and matches.
                    if (param == "NoRecreateGraph".ToLower())
                        sp.m_bNoRecreateGraphMode = true;

                    // Unlike the other switches, this one is not stored in sp. It takes effect at
                    // once through AV, before the engine starts.
                    if (param == "DisableMpeg2Decoder".ToLower())
                        AV.SetDisableVideoDecoderMode(true);

                }
            }

            // Only the debug flag is kept on the form. The other flags reach the engine through sp
            // in Engine.Start.
            m_bDebugMode = sp.m_bDebugMode;
            // Settings and options are loaded and applied before InitializeComponent, so tray and
            // splash options are known as soon as the controls exist.
            m_MainFormSettings = new CIniFile(COptionsClass.GetConfigName());
            COptionsClass.o.Load();
            COptionsClass.o.Applay();            
            InitializeComponent();
            // The tray icon shows only when minimizing to tray is enabled.
            TrayIcon1.Visible = COptionsClass.o.m_bMinimizeToTrey;

            if (COptionsClass.o.m_bStartup_ShowSplashScreen)
            {
                m_SplashForm = new SplashForm();
                m_SplashForm.Show();
                // Lets the splash screen paint before the long startup work below keeps the UI
                // thread busy.
                Application.DoEvents();
            }

            // An empty default means no skin is applied unless the INI names one.
            m_SkinFileName = m_MainFormSettings.ReadString("MainTVWindow", "Skin", "");

            // A skin is applied only for a non-empty path to an existing file. Otherwise the path
            // is cleared, so a missing skin file is not kept.
            if (m_SkinFileName.Length > 0 && File.Exists(m_SkinFileName))
                SetSkins(m_SkinFileName);
            else
                m_SkinFileName = "";



            // Published so other code uses the same tree images and channel-list context menu as
            // this form.
            GlobalResources.m_ChannelTreeImageList = ChannelTreeImageList;
            GlobalResources.m_ChannelListMenu = ChannelListContextMenu;

            // Engine and action-list events are hooked before Engine.Start, so the form receives
            // any they raise during start-up.
            Engine.OnAfterChannelChange += new Engine.CAfterChannelOfFileChange(OnAfterChangeChannelProc);
            Engine.OnUpdateMuteAndVolume += new EventHandler(OnMuteBitmapUpdateProc);
            Engine.OnAfterRenderInit += new Engine.CSimpleEvent(OnAfterRenderInit);

            // Drives the swap between signal bars and recording labels, and the tray icon.
            Engine.OnRecordStatusUpdate += new Engine.CRecordStatusUpdate(OnUpdateRecordControlsStateProc);

            Engine.OnEpgLineUpdate += new Engine.CEpgLineUpdate(EpgLineUpdateProc);
            // Through these delegates the action list can refresh buttons, switch channels, change
            // or query the window mode, select a tree node and ask whether the GUI is using the
            // keyboard.
            CActionList.list.OnUpdateControlsState += new EventHandler(OnUpdateControlsStateProc);
            CActionList.list.OnChannelChangeByID += new ElmeVex.Actions.CActionList.COnChannelChangeByID(ChangeChannelByID);
            CActionList.list.OnMainWindowModeChange += new ElmeVex.Actions.CActionList.COnMainWindowModeChange(OnSetMainFormMode);
            CActionList.list.OnGetMainWindowModeChange += new CActionList.COnGetMainWindowModeChange(GetMainFormMode);
            CActionList.list.OnSelectChannelInTree += new CActionList.COnSelectChannelInTree(OnSelectChannelInTreeProc);
            CActionList.list.OnIsKeyboardUsedByGUI += new CActionList.COnIsKeyboardUsedByGUI(IsKeyboardUsedInGui);
            
            // Gives the engine the same action list whose delegates were just hooked.
            Engine.SetActionListInfo(CActionList.list);
            
            // LoadSettings restores the window bounds before the video window is created from the
            // panel's client rectangle.
            LoadSettings();
            // If the start fails only a message is shown. The video window is not created and no
            // message filter is added, but the channel tree, lists and menus below are still
            // loaded.
            if (!Engine.Start(sp))
            {
                MessageBox.Show("Engine start error");
            }
            else
            {
                // The video window covers the panel's client area, which LoadSettings has already
                // sized.
                m_VideoWindow.Create(m_VideoPanel.ClientRectangle, m_VideoPanel);
                // The video window's mouse and key events are routed to the same handlers as the
                // video panel and the form.
                CVideoWindow.OnMouseDown += new MouseEventHandler(m_VideoPanel_MouseDown);
                CVideoWindow.OnMouseUp += new MouseEventHandler(m_VideoPanel_MouseUp);
                CVideoWindow.OnMouseDoubleClick += new MouseEventHandler(m_VideoPanel_MouseDoubleClick);
                CVideoWindow.OnKeyDown += new KeyEventHandler(MainForm_KeyDown);

                // As a message filter, the action list sees application messages before they reach
                // the controls.
                Application.AddMessageFilter(CActionList.list);
            }

            // The channel tree is loaded before the channel lists that are shown on the tab
            // control.
            CManager.Manager.LoadTree(); 

            ElmeVex.ChList.ChannelList.List.SetTabControl(ChannelsTabControl);
            ElmeVex.ChList.ChannelList.List.Load();
            // The list chosen at the last close, once the lists are there.
            ChannelsTabControl.SelectedIndex = m_MainFormSettings.ReadInt("MainTVWindow", "CurrentTree", 0);
            UpdateModuleList();
            CActionList.list.Load();
            // An incomplete channel tree opens the DiSEqC setup at once, with null sender and
            // event arguments.
            if (!CManager.Manager.IsTreeComplited())
                DiSEqCToolStripMenuItem_Click(null, null);

            debugToolStripMenuItem.Visible = m_bDebugMode;

            StatusBar_RecordSize.Visible = false;
            StatusBar_RecordFree.Visible = false;

            // The last channel is saved as a string ID. An empty value skips the switch, and
            // otherwise CChannelID.PutFromString parses it before the switch.
            if (COptionsClass.o.m_bStartup_SetLastChannel)
            {
                string s = m_MainFormSettings.ReadString("MainTVWindow", "LastChannelID", "");
                if (s.Length > 0)
                {
                    CChannelID ChID = new CChannelID();
                    ChID.PutFromString(s);
                    ChangeChannelByID(ChID);
                }
            }            
        }

        /// <summary>
        /// Returns true when the GUI should keep the keyboard. That is the case when an engine
        /// window is shown for the active form, when any form besides this one is open, or when a
        /// tree node label is being edited. For example, an open rename dialog makes
        /// OpenForms.Count 2, so the result is true. The action list reaches this method through
        /// OnIsKeyboardUsedByGUI.
        /// </summary>
        private bool IsKeyboardUsedInGui()
        {
            // With no active form, IntPtr.Zero is passed instead of a handle.
            if (Engine.IsEngineWindowsShow(Form.ActiveForm == null ? IntPtr.Zero : Form.ActiveForm.Handle))
                return true;
            if (Application.OpenForms.Count != 1)
                return true;

            TreeNode node = GetCurrentTreeNode();
            if (node != null && node.IsEditing)
                return true;

            return false;
        }

        /// <summary>
        /// Runs only in normal mode. It finishes what InitForm could not: the channel search
        /// submenu, saved bar visibility, the window mode, first button states, closing the splash
        /// screen and the command window.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            if (!m_bStartInEditor)
            {
                // Fills the channel search submenu, with each item wired to
                // channelsearchToolStripMenuItem_Click.
                CManager.Manager.CreateMenuItem(channelsearchToolStripMenuItem.DropDownItems, new EventHandler(channelsearchToolStripMenuItem_Click));

                // Each chained assignment sets the bar's visibility and its View menu check from
                // one INI flag. A missing key gives 1, so the bar is shown.
                ToolBar.Visible = toolbarToolStripMenuItem.Checked = m_MainFormSettings.ReadInt("MainTVWindow", "ShowToolBar", 1) != 0;
                StatusBarPanel.Visible = statusbarToolStripMenuItem.Checked = m_MainFormSettings.ReadInt("MainTVWindow", "ShowStatusBar", 1) != 0;
                NavigationPanel.Visible = navigationBarToolStripMenuItem.Checked = m_MainFormSettings.ReadInt("MainTVWindow", "ShowNavigatorBar", 1) != 0;

                // One flag controls both the splitter and the channel list panel, so they are
                // never out of step.
                bool t = channelListToolStripMenuItem1.Checked = m_MainFormSettings.ReadInt("MainTVWindow", "ShowChannelListPanel", 1) != 0;
                skinSpliter1.Visible = t;
                m_LeftPanel.Visible = t;
                // If no width is saved, the panel keeps its current width.
                skinSpliter1.SplitPosition = m_MainFormSettings.ReadInt("MainTVWindow", "TreePanelWith", m_LeftPanel.Width);

                // Stay-on-top defaults to off when the key is missing.
                TopMost = stayOnTopToolStripMenuItem1.Checked = m_MainFormSettings.ReadInt("MainTVWindow", "StayOnTop", 0) != 0;
                // The saved window mode goes over the bars just set. m_Mode starts as Normal, so a
                // saved value of 0 changes nothing because of the early return in OnSetMainFormMode.
                if (COptionsClass.o.m_bStartup_RestoreWindowMode)
                    OnSetMainFormMode((EMainFormMode)m_MainFormSettings.ReadInt("MainTVWindow", "WindowMode", 0));

                // Raised here with this form as sender, so the mute and volume controls match the
                // engine's state at startup.
                Engine.OnUpdateMuteAndVolume(this, null);
                OnUpdateControlsStateProc(null, null);
                // The splash screen is closed only after the window and its controls are ready.
                if (m_SplashForm != null)
                    m_SplashForm.Close();

                // The command window is created before the full command line is parsed, so
                // commands from the command line go through it.
                m_CommandWindow = new CMeldaTraCommandWindow(this);
                CMeldaTraCommandWindow.ParseCommandLine(Environment.CommandLine);
            }
        }

        /// <summary>
        /// Restores window state and position. It runs before Engine.Start.
        /// </summary>
        private void LoadSettings()
        {
            // The current state serves as the default, so a missing key leaves WindowState
            // unchanged.
            WindowState = (FormWindowState)m_MainFormSettings.ReadInt("MainTVWindow", "WindowState", (int)WindowState);

            // Bounds are restored only for a normal window. A maximized or minimized window keeps
            // its designer bounds, and each missing key keeps the current value.
            if (WindowState == FormWindowState.Normal)
            {
                Left = m_MainFormSettings.ReadInt("MainTVWindow", "WindowBoundsLeft", Left);
                Top = m_MainFormSettings.ReadInt("MainTVWindow", "WindowBoundsTop", Top);
                Width = m_MainFormSettings.ReadInt("MainTVWindow", "WindowBoundsWidth", Width);
                Height = m_MainFormSettings.ReadInt("MainTVWindow", "WindowBoundsHeight", Height);
            }


            
        }

        /// <summary>
        /// Updates the status-bar EPG line only when no recording is running and the update is for
        /// the current event. It then shows Modules.Epg_GetLine(0) or clears the line.
        /// </summary>
        private void EpgLineUpdateProc(bool IsShow, bool IsCurrent)
        {
            // While recording, this label stays as OnUpdateRecordControlsStateProc left it.
            if (CGraph.GetCurrentValue().Record.IsRecording())
                return;

            if (!IsCurrent)
                return;

            if (IsShow)
                StatusBar_EpgLine.Text = Modules.Epg_GetLine(0);
            else
                StatusBar_EpgLine.Text = "";
        }

        /// <summary>
        /// Rebuilds the service menu's module items. It first removes every item tagged with a
        /// CModuleInfo and then appends one clickable item per module from Modules.GetList(true).
        /// Other items in the menu stay, so calling it again does not duplicate module entries.
        /// </summary>
        private void UpdateModuleList()
        {
            // Создание списка МОДУЛЕЙ для меню сервиса
            m_Modules = Modules.GetList(true);
            for (int i = 0; i < serviceToolStripMenuItem.DropDownItems.Count; i++)
            {
                if (serviceToolStripMenuItem.DropDownItems[i].Tag != null && serviceToolStripMenuItem.DropDownItems[i].Tag is CModuleInfo)
                    serviceToolStripMenuItem.DropDownItems.RemoveAt(i--);
            }

            for (int i = 0; i < m_Modules.Count; i++)
            {
                CModuleInfo Info = (CModuleInfo)m_Modules[i];
                // Each new item carries its CModuleInfo in Tag, which
                // modulesToolStripMenuItem_Click and the removal loop both rely on.
                ToolStripItem tsi = serviceToolStripMenuItem.DropDownItems.Add(Info.m_Name);
                tsi.Click += new EventHandler(modulesToolStripMenuItem_Click);
                tsi.Tag = Info;
            }
        }

        /// <summary>
        /// Switches the status bar between signal view and recording view. While recording, size
        /// and free-space labels replace the quality and level bars. It clears the texts, checks
        /// the record button and picks tray icon 1 for recording or 0 for idle.
        /// </summary>
        private void OnUpdateRecordControlsStateProc(bool startRecord)
        {
            StatusBar_RecordFree.Text = "";
            StatusBar_RecordSize.Text = "";
            StatusBar_RecordSize.Visible = startRecord;
            StatusBar_RecordFree.Visible = startRecord;
            StatusBar_Quality.Visible= !startRecord;
            StatusBar_Level.Visible = !startRecord;

            StatusBar_EpgLine.Text = ""; 
            // The recording's elapsed time took the channel name's place; the name comes back.
            CChannel channel = Engine.GetCurrentChannel();
            // With no current channel the caption is left empty.
            StatusBar_ChannelCaption.Text = channel != null ? channel.m_Caption : "";

            ToolButtonRecord.Checked = startRecord;
            m_TrayIconIndex = startRecord?1:0;
            // The tray icon is built from the image list entry by creating a Bitmap and taking its
            // icon handle.
            TrayIcon1.Icon = Icon.FromHandle(new Bitmap(TrayIconsIimageList1.Images[m_TrayIconIndex]).GetHicon());
        }

        /// <summary>
        /// Enables each tool button from current state. Open File is off during recording, and the
        /// history buttons follow CChannelsHistory. Find needs a current tree, and Record needs a
        /// channel and no playback running. Subtitle, EPG and teletext each need a device with
        /// filters and a module of that class. Subtitle also needs m_CurrentSubtitle above -1, and
        /// teletext needs m_TeletextPID above 16. If the device info is null, all three are off.
        /// </summary>
        private void OnUpdateControlsStateProc(object sender, EventArgs e)
        {
            ChTreeView current_tree = GetCurrentTree();
            CChannel Channel = Engine.GetCurrentChannel();
            CDeviceInfo info = Device.GetCurrentDevice();

            ToolButtonOpenFile.Enabled = !CGraph.GetCurrentValue().Record.IsRecording();
            ToolButtonPrevChannel.Enabled = CChannelsHistory.history.IsPossibleBack();
            ToolButtonNexhChannel.Enabled = CChannelsHistory.history.IsPossibleForward();
            ToolButtonFullScreen.Enabled = true;
            ToolButtonWindowed.Enabled = true;
            ToolButtonFind.Enabled = current_tree != null;
            ToolButtonRecord.Enabled = !CPlayback.IsRun() && Channel != null;
            ToolButtonSubtitle.Enabled = info!=null && info.CheckAttributes(CDeviceInfo.EAttributes.IsHaveFilters) && Channel!=null && Channel.m_CurrentSubtitle > -1 && Modules.FindModuleByClass(Modules.EModuleClass.Subtitle) != null;
            ToolButtonEpg.Enabled = info != null && info.CheckAttributes(CDeviceInfo.EAttributes.IsHaveFilters) && Modules.FindModuleByClass(Modules.EModuleClass.Epg) != null;
            ToolButtonTeletext.Enabled = info != null && info.CheckAttributes(CDeviceInfo.EAttributes.IsHaveFilters) && Channel != null && Channel.m_TeletextPID > 16 && Modules.FindModuleByClass(Modules.EModuleClass.Teletext) != null;
        }

        /// <summary>
        /// Lets the action list read the current mode through OnGetMainWindowModeChange.
        /// </summary>
        private EMainFormMode GetMainFormMode()
        {
            return m_Mode;
        }

        /// <summary>
        /// Applies a window mode. The menu, toolbar, channel panel, splitter, status and navigation
        /// bars show only in Normal, and only when their View menu check is set. The border is
        /// sizable only in Normal. Asking for the current mode returns at once.
        /// </summary>
        private void OnSetMainFormMode(EMainFormMode mode)
        {
            if (m_Mode == mode)
                return;

            EMainFormMode OldMode = m_Mode;
            m_Mode = mode;

            MainMenu.Visible = mode == EMainFormMode.Normal;
            ToolBar.Visible = mode == EMainFormMode.Normal && toolbarToolStripMenuItem.Checked;
            m_LeftPanel.Visible = mode == EMainFormMode.Normal && channelListToolStripMenuItem1.Checked;
            StatusBarPanel.Visible = mode == EMainFormMode.Normal && statusbarToolStripMenuItem.Checked;
            skinSpliter1.Visible = mode == EMainFormMode.Normal && channelListToolStripMenuItem1.Checked;
            NavigationPanel.Visible = mode == EMainFormMode.Normal && navigationBarToolStripMenuItem.Checked;

            // Every mode except Normal shows the form without a border.
            FormBorderStyle = (mode == EMainFormMode.Normal) ? FormBorderStyle.Sizable : FormBorderStyle.None;

            // Entering Fullscreen saves the window state and maximizes. For example, Normal
            // windowed to Fullscreen saves Normal, and leaving Fullscreen restores it. Changes
            // between two modes that are neither Fullscreen leave WindowState as it is.
            if (mode == EMainFormMode.Fullscreen)
            {
                m_SaveWindowState = WindowState;
                WindowState = FormWindowState.Maximized;
            }
            else if (OldMode == EMainFormMode.Fullscreen)
            {
                WindowState = m_SaveWindowState;
            }
            

            if (m_HideMouseCouner == -1)
                Cursor.Show();

        }




        
        /// <summary>
        /// Handler hooked to Engine.OnAfterRenderInit in InitForm. Its body is empty, so the event
        /// causes no change in the form.
        /// </summary>
        void OnAfterRenderInit()
        {
        }





    }
}
