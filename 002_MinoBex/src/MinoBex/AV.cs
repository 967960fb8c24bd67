namespace MinoBex
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using ChListFormat;
    using ChFormat;

    /// <summary>
    /// Static-only holder for the audio and video calls and their settings types. It has no
    /// instance state.
    /// </summary>
    public struct AV
    {
        /// <summary>
        /// Pairs a display name with the filter identifier it refers to.
        /// </summary>
        public class CDsFilterInfo
        {
            public string m_Name;
            public CDsFilterID m_ID;
        }

        /// <summary>
        /// Snapshot of the audio and video settings. Bool fields marked U1 marshal as one byte to
        /// match the native layout.
        /// </summary>
        public class CSettings
        {
            public int m_Volume;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_Mute;

            [MarshalAs(UnmanagedType.U1)]
            public bool m_bUseAudioProcessor;
            public TimeSpan m_AgcPeriud;
            public uint m_LineID;

            public EDD_ENABLE_MODE m_VideoOnMonitor;

            public int m_dwBrightness;
            public int m_dwContrast;
            public int m_dwSaturation;
            public int m_dwHue;

            public long m_TsBufferSize;
            public long m_MinCacheSize;
            public int m_CacheSize;
            public string m_TsFileName;
            public ETimeShiftMode m_TsMode;

            public string m_VideoGraph;
            public string m_VideoAC3Graph;
            public string m_VideoAvcGraph;

            public string m_RadioGraph;
            public AV.ERenderType m_VrType;
            public ELetterBox m_LetterBoxMode;
            public int m_MaxRecordSpeed;

            public int m_CutBorderZoom;

            public EMultiDisplayMode m_MultiDisplayMode;
            public Rectangle m_MainDisplayRect;
            public ERatio m_DisplayRatio;

            [MarshalAs(UnmanagedType.U1)]
            public bool m_bKeepOsdRatio;

            [MarshalAs(UnmanagedType.U1)]
            public bool m_bGuiOsdMode;

            public CDsFilterInfo m_AudioRender;
            public CDsFilterInfo m_AudioAc3Render;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_bCustomGraphMode;

            public CDsFilterID m_AudioMPEGGuid;
            public CDsFilterID m_AudioAc3Guid;
            public CDsFilterID m_AudioAacGuid;
            public CDsFilterID m_AudioWMAGuid;
            public CDsFilterID m_AudioMP3Guid;
            public CDsFilterID m_AudioOggGuid;
            
            public CDsFilterID m_VideoMpeg2Guid;
            public CDsFilterID m_VideoH264Guid;
            public CDsFilterID m_VideoWMVGuid;
            public CDsFilterID m_VideoWMV9Guid;
            public CDsFilterID m_VideoMPEG4Guid;
            public CDsFilterID m_VideoMPEG4sGuid;
            public CDsFilterID m_VideoMPEG43Guid;
            public CDsFilterID m_VideoH263Guid;
            public CDsFilterID m_VideoVP6Guid;

            public string m_ColorProfileFile;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_bUseColorProfile;

            [MarshalAs(UnmanagedType.U1)]
            public bool m_bParseTeletextAlltime;
            public EDemuxType m_DemuxType;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_bUseDemuxClock;
            [MarshalAs(UnmanagedType.U1)]
            public E3DViewingMethod m_3DViewingMethod;
            [MarshalAs(UnmanagedType.U1)]
            public E3DParam m_3DParam;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_b3DSwappedLR;
            public int m_Mosaic_ChannelsAtOnce;
        }

        public class CBuffersStatus
        {
            public int m_Cache;
            public int m_CacheErrors;
            public int m_MultiplexorErrors;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_bIsSyncRecord;
            [MarshalAs(UnmanagedType.U1)]
            public bool m_bIsDisabledVideoDecoder;
        }

        private static uint DVB_SOUND_OUT_ID = 0xFF123456;
        public enum ERenderType
        {
            VRT_EVR_Custom = 10,
            VRT_VMR9_Custom = 9,
            VRT_VMR7_Custom = 8,
            VRT_GUI = 7,
            VRT_EVR = 6,
            VRT_Alex = 5,
            VRT_VMR9 = 2,
            VRT_VMR7 = 1,
            VRT_VR = 0,
            /// <summary>
            /// VRT_Current and VRT_Empty share -1, so they compare equal and a switch cannot have a
            /// case for both.
            /// </summary>
            VRT_Current = -1,
            VRT_Empty = -1,
        }
        private enum ESoundCOntrol
        {
            SB_CARD,
            SAT_CARD,
            FILTER,
        }
        /// <summary>
        /// Values combine as bits: 1 | 4 = 5 means supported with a colour profiler. Zero means no
        /// bit is set.
        /// </summary>
        [Flags]
        public enum EVideoRenderCaps
        {
            VRC_NotSupported = 0, 
            VRC_Supported = 1, 
            VRC_SupperZoom = 2, 
            VRC_ColorProfiler = 4
        }
        public enum EDemuxType
        {
            Elecard, 
            Microsoft, 
            CyberLink2, 
            Prog
        }
        public enum EDD_ENABLE_MODE
        {
            DD_EM_DISABLE, 
            DD_EM_ENABLE_IF_NEED, 
            DD_EM_ENABLE
        }
        /// <summary>
        /// Passes volume and mute to the engine together in a single call.
        /// </summary>
        public static void SetVolume2(int v, [MarshalAs(UnmanagedType.U1)] bool mute)
        {
            Module1.AV_SetVolume(v, mute);
        }

        public static string GetFilterName(EDsFilterType type, ValueType b)
        {
            string s = "";
            return s;
        }

        public static void SetSyncRecordMode([MarshalAs(UnmanagedType.U1)] bool sync)
        {
            Module1.AV_SetSyncRecordMode(sync);
        }

        public static void SetDisableVideoDecoderMode([MarshalAs(UnmanagedType.U1)] bool disable)
        {
            Module1.AV_SetDisableVideoDecoderMode(disable);
        }

        public static AV.EVideoRenderCaps GetRenderSupportedCaps(AV.ERenderType render_type)
        {
            // The cast carries only the integer value, so ERenderType numbering must stay equal to
            // the native enum. The returned bits are read back the same way.
            AV.EVideoRenderCaps ret = (AV.EVideoRenderCaps)Module1.AV_GetRenderSupportedCaps((TAVSettings.ERenderType)render_type);
            return ret;
        }

        /// <summary>
        /// Raises Engine.m_ShowWindowCounter while the native property dialog runs, so
        /// IsEngineWindowsShow reports true for that period.
        /// </summary>
        public unsafe static void ShowFilterPropertyDlg(IntPtr value, IntPtr parentWnd)
        {
            ++Engine.m_ShowWindowCounter;

            Module1.AV_ShowFilterPropertyDlg(value.ToPointer(), (HWND__*)parentWnd.ToPointer());

            --Engine.m_ShowWindowCounter;
        }
    }
}
