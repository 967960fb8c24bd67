/*
 * Static front end to the native engine, where most methods pass their arguments to a Module1 call
 * and return its result, converting managed objects to native structures and back. Start has to
 * run first, since it records the main window handle and creates the sync controller.
 * m_ShowWindowCounter is raised around calls that may show engine windows, and IsEngineWindowsShow
 * reads it together with the window parent chain. The public delegate fields start null and are
 * left for callers to set.
 */
namespace MinoBex
{
    using MinoBex.Dialogs;
    using ChListFormat;
    using ChFormat;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public struct Engine
    {
        public delegate void CAfterChannelOfFileChange(CGraph graph, CChannel ch, string fname, [MarshalAs(UnmanagedType.U1)] bool is_file);
        public delegate int CExecActionListItem(string s);
        public delegate ArrayList CGetActionListItems();
        public delegate ArrayList CGetChannelList(ESubListType p0);
        public delegate void CM3uSubListEvent(CGraph graph, string s);
        public delegate void CMosaicImageReceive(Mosaic.EResult result, CChannelID ch, Bitmap bmp);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool COnChannelChange(CChannelID ch);
        public delegate void CPatParserSidListReceive(CGraph graph, Dictionary<int, int> list);
        public delegate void CReceiveChannelList(List<CChannel> p0);
        public delegate void CRecordStatusUpdate([MarshalAs(UnmanagedType.U1)] bool record);
        public delegate void CRequestPositionerDelay(TimeSpan s);
        [return: MarshalAs(UnmanagedType.U1)]
        public delegate bool CRequstLcdInfo(CGraph graph, LcdSomeFields lcd);
        public delegate void CSimpleEvent();
        public delegate void CSimpleGraphEvent(CGraph graph);
        public delegate void CUpdateTunerState(CGraph graph, CSignalInfo signalInfo);
        public delegate void CEpgLineUpdate([MarshalAs(UnmanagedType.U1)] bool IsShow, [MarshalAs(UnmanagedType.U1)] bool IsCurrent);
        /// <summary>
        /// Set only through SetActionListInfo; ParseCommandLine in CMeldaTraCommandWindow checks it
        /// for null before it runs each command.
        /// </summary>
        internal static IActionListInfo m_pActionListInfo;
        /// <summary>
        /// A depth count and not a flag, so nested calls that each raise and lower it keep it
        /// positive until the outermost one ends.
        /// </summary>
        internal static int m_ShowWindowCounter;
        /// <summary>
        /// IntPtr.Zero until Start runs, and m_pSyncControl stays null until then too.
        /// </summary>
        internal static IntPtr m_MainWindow;
        internal static ISyncController m_pSyncControl;

             
        public static CAfterChannelOfFileChange OnAfterChannelChange;
        public static CSimpleGraphEvent OnFilePlaybackFinish;
        public static CSimpleEvent OnAfterRenderInit;
        public static CSimpleGraphEvent OnAfterChangeCurrentGraph;
        public static EventHandler OnUpdateMuteAndVolume;
        public static CRecordStatusUpdate OnRecordStatusUpdate;
        public static CGetChannelList OnGetChannelList;
        public static CReceiveChannelList OnReceiveChannelList;
        public static COnChannelChange OnChannelChange;
        public static CSimpleGraphEvent OnPlayTimePmtParserChannelUpdate;
        public static CPatParserSidListReceive OnPatParserSidListReceive;
        public static CReceiveChannelList OnPatReceiveScannedChannels;
        public static CUpdateTunerState OnUpdateTunerState;
        public static CM3uSubListEvent OnSendM3uSubList;
        public static CM3uSubListEvent OnM3uSubListNextItem;
        public static CSimpleEvent OnEngineRestart;
        public static CSimpleEvent OnEngineLostConnection;
        public static CRecordStatusUpdate OnScannerEvent;
        public static CRequestPositionerDelay OnRequestPositionerDelay;
        public static CMosaicImageReceive OnMosaicImageReceive;
        public static CRequstLcdInfo OnRequstLcdInfo;
        public static CSimpleGraphEvent OnTimeShiftOverfill;
        /// <summary>
        /// The engine shows (IsShow) or hides the programme line of the current (IsCurrent) or
        /// another graph; Modules.Epg_GetLine gives its text.
        /// </summary>
        public static CEpgLineUpdate OnEpgLineUpdate;

        /// <summary>
        /// Resets the shared state, so before Start IsEngineWindowsShow sees no raised counter and
        /// no main window.
        /// </summary>
        static Engine() {
            m_MainWindow = IntPtr.Zero;
            m_pSyncControl = null;
            m_ShowWindowCounter = 0;
        }

        public static void SetActionListInfo(IActionListInfo al) {
            m_pActionListInfo = al;
        }

        public static IActionListInfo GetActionListInfo() {
            IActionListInfo ret = m_pActionListInfo;
            return ret;
        }

        /// <summary>
        /// The main window becomes the window IsEngineWindowsShow stops at, and the thread the
        /// engine's cross-thread events run on; then the engine starts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool Start(CStartParams sp) {
            // Reading Handle creates the handle if the form has none yet, and the same handle goes
            // into the native start parameters below.
            m_MainWindow = sp.m_MainWindow.Handle;
            m_pSyncControl = new CControlSyncController(sp.m_MainWindow);
            TStartParams p;
            // The native structure takes bytes, so each flag becomes 1 or 0.
            p.m_bNoGraphMode = (byte)(sp.m_bNoGraphMode ? 1 : 0);
            p.m_bNoRecreateGraphMode = (byte)(sp.m_bNoRecreateGraphMode ? 1 : 0);
            p.m_bDebugMode = (byte)(sp.m_bDebugMode ? 1 : 0);
            p.m_MainWindow = (HWND__*)m_MainWindow.ToPointer();
            p.m_LngVersion = sp.m_LngVersion;
            return Module1.Engine_Start(&p);
        }

        /// <summary>
        /// Tunes the current graph to the channel through the DiSEqC item; (null, null) stops it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool SetChannel(CChannel ch, CDiseqTreeItem di) {
            TSetChannelParams p;
            Module1.SetChannelParamsConstruct(&p);
            // Both objects are allocated for the native call and freed right after it returns, so
            // they exist only while Engine_SetChannel runs.
            p.m_Channel.m_Managed = EngineFormat.Alloc(ch);
            p.m_DiseqTreeItem = EngineFormat.Alloc(di);
            bool ret = Module1.Engine_SetChannel(&p);
            EngineFormat.Free(p.m_Channel.m_Managed);
            EngineFormat.Free(p.m_DiseqTreeItem);
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool SetTransponder(CTransponderInfo tp, CDiseqTreeItem di) {
            TSetTransponderParams p;
            bool ret;
            // Both strings stay pinned for the whole block because ToEngineFormat writes their
            // addresses into p, so the native call must stay inside it.
            fixed (char* url = tp.m_Url, name = tp.m_ChName) {
                tp.ToEngineFormat(&p.m_Transponder, url, name);
                p.m_DiseqTreeItem = EngineFormat.Alloc(di);
                ret = Module1.Engine_SetTransponder(&p);
                EngineFormat.Free(p.m_DiseqTreeItem);
            }
            return ret;
        }

        /// <summary>
        /// What the engine reports about itself, its registration state included.
        /// </summary>
        public unsafe static CAboutEngine About() {
            CAboutEngine about = new CAboutEngine();
            TAboutEngine p;
            // The native side fills the managed object through this allocation, and the same
            // object is returned after the allocation is freed.
            p.m_Managed = EngineFormat.Alloc(about);
            Module1.Engine_About(&p);
            EngineFormat.Free(p.m_Managed);
            return about;
        }

        /// <summary>
        /// Runs the engine's cross-thread events on the thread of the given control.
        /// </summary>
        private class CControlSyncController : ISyncController {
            private Control m_Control;

            public CControlSyncController(Control c) {
                m_Control = c;
            }

            /// <summary>
            /// Queues the call on the control's thread and returns at once.
            /// </summary>
            public void SyncController_BeginInvoke(Delegate method, object[] args) {
                m_Control.BeginInvoke(method, args);
            }

            /// <summary>
            /// Blocks until the control's thread has run the call; like BeginInvoke, it needs the
            /// control's handle to exist.
            /// </summary>
            public void SyncController_Invoke(Delegate method, object[] args) {
                m_Control.Invoke(method, args);
            }
        }

        public static void Stop() {
            Module1.Engine_Stop();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool ChangingApplicationState(EApplicationState2 state) {
            // The value is cast by number, so EApplicationState2 and the native enum must keep
            // matching values.
            bool ret = Module1.Engine_ChangingApplicationState((EApplicationState.EEnum)state);
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool SetSubChannel(CGraph graph, string url) {
            bool ret = false;
            return ret;
        }

        public unsafe static CChannel GetCurrentChannel() {
            CChannel ch2;
            CChannel ch = null;
            // A null native pointer means there is no current channel and gives null; otherwise a
            // new CChannel is built from the native record.
            TChannelInfoStruct* infoPtr = (TChannelInfoStruct*)Module1.Engine_GetCurrentChannel(0L);
            if (infoPtr == null) {
                ch2 = null;
            }else {
                ch = new CChannel(infoPtr);
                ch2 = ch;
            }
            return ch2;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool Finalization() {
            bool ret = Module1.Engine_Finalization();
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsStarted() {
            bool ret = Module1.Engine_IsStarted();
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool TrackPopupMenu(IntPtr wnd, int x, int y) {
            bool ret;
            HMENU__* menu = Module1.Engine_GetPluginsMenu();
            // With no plugin menu nothing is shown and false is returned.
            if (menu == null) {
                ret = false;
            }else {
                // The counter stays raised while the popup menu is tracked, so IsEngineWindowsShow
                // reports true for any window checked during that time.
                ++m_ShowWindowCounter;
                Module1.TrackPopupMenu(menu, 0x40, x, y, 0, (HWND__*)wnd.ToPointer(), null);
                --m_ShowWindowCounter;
                ret = true;
            }
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool IsEngineWindowsShow(IntPtr wnd) {
            // While any counted call is in progress, every window counts as an engine window.
            if (m_ShowWindowCounter > 0) {
                return true;
            }
            // Walks up the parent chain. Reaching the main window, or a top-level window that is
            // one of the application's open forms, means the window belongs to the managed program
            // and gives false. A child of a WinForms dialog stops at that dialog and gives false.
            // A native window whose chain reaches neither gives true, and so does a zero handle,
            // since the loop never runs.
            for (HWND__* p = (HWND__*)wnd.ToPointer(); p != null; p = Module1.GetParent(p)) {
                if (p == (HWND__*)m_MainWindow.ToPointer()) {
                    return false;
                }
                if (Module1.GetParent(p) == null) {
                    for (int index = 0; index < Application.OpenForms.Count; ++index) {
                        IntPtr pIntPtr = Application.OpenForms[index].Handle;
                        if (pIntPtr.ToPointer() == p) {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public unsafe static IntPtr SendWmUser(IntPtr wParam, IntPtr lParam) {
            // Both parameters are widened to 64 bits for the native message call, and the result
            // is narrowed back to IntPtr.
            long p = (long)Module1.Engine_SendModuleMessage(0x400, (ulong)wParam.ToInt64(), (ulong)lParam.ToInt64());
            return (IntPtr)p;
        }

        public static string VersionAsString(int b){
            // Hundreds and above go before the dot, then the tens and units digits: 123 gives
            // "1.23", 205 gives "2.05" and 1234 gives "12.34".
            string ret = string.Format("{0}.{1}{2}", b / 100, (b % 100) / 10, b % 10);
            return ret;
        }

    }
}
