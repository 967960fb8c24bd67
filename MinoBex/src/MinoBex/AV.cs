/*
 * Bridges the program's audio and video settings and status to native engine calls in Module1.
 * Calls that exchange a whole object, such as settings, media properties or a channel, wrap it
 * with EngineFormat.Alloc into a native struct's m_Managed field. They then make the native call
 * and pair it with EngineFormat.Free before returning. Status calls instead copy native fields
 * into a new managed class, turning each byte flag into a bool. Volume and mute share one native
 * read, and the property dialog call shares Engine.m_ShowWindowCounter with the engine code.
 */
namespace MinoBex
{
    using System;
    using System.Collections.Specialized;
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
            public ESoundCOntrol m_SoundControl;
            public int m_LeftRightBorder;
            public int m_TopBottomBorder;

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

            /// <summary>
            /// Like every reference-typed field here, this is null in a new CSettings. GetSettings
            /// passes such a fresh instance for the engine to fill, and SetSettings passes on
            /// whatever the caller left in it.
            /// </summary>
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

        /// <summary>
        /// A copy of the buffer counters taken when GetBufferInfo runs; it does not change
        /// afterwards.
        /// </summary>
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
        /// <summary>
        /// The integer values cross to native code unchanged through the cast in
        /// GetRenderSupportedCaps, so renumbering a member changes what the engine receives. No
        /// member has the value 3 or 4, so those integers cast to this type have no name.
        /// </summary>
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
        /// <summary>
        /// Members take 0, 1 and 2 in declared order, and m_SoundControl stores that number.
        /// Inserting a member before another shifts the stored value of every member after it.
        /// </summary>
        public enum ESoundCOntrol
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
        /// <summary>
        /// Numbered 0 to 3 in declared order, as m_DemuxType holds them; inserting or reordering
        /// members shifts those numbers the same way.
        /// </summary>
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

        /// <summary>
        /// AV_GetVolume always fills both volume and mute; this keeps the volume and drops the
        /// mute. GetMute repeats the same native read, so calling both does two reads rather than
        /// taking one snapshot.
        /// </summary>
        public unsafe static int GetVolume()
        {
            int v;
            bool mute;
            // The locals live on the stack, so their addresses can be passed without fixed.
            Module1.AV_GetVolume(&v, &mute);
            return v;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool GetMute()
        {
            int v;
            bool mute;
            Module1.AV_GetVolume(&v, &mute);
            return mute;
        }

        public static CSettings GetSettings()
        {
            return GetSettings(false);
        }

        /// <summary>
        /// The engine's built-in settings; nothing is applied until SetSettings.
        /// </summary>
        public static CSettings GetDefaultSettings()
        {
            return GetSettings(true);
        }

        /// <summary>
        /// The engine works on s through the handle in st. s is returned after the handle is freed,
        /// so the caller gets the filled object, not the handle. bDefault picks the built-in values
        /// over the current ones.
        /// </summary>
        private unsafe static CSettings GetSettings(bool bDefault)
        {
            CSettings s = new CSettings();
            TAVSettings st;
            st.m_Managed = EngineFormat.Alloc(s);
            Module1.AV_GetSettings(&st, bDefault);
            EngineFormat.Free(st.m_Managed);
            return s;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool SetSettings(CSettings s)
        {
            TAVSettings st;
            // The handle is freed right after the call, and the native result is returned as the
            // success flag.
            st.m_Managed = EngineFormat.Alloc(s);
            bool ret = Module1.AV_SetSettings(&st);
            EngineFormat.Free(st.m_Managed);
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool SetPictureParams(int brightness, int contrast, int saturation)
        {
            TPictureColorParams p;
            p.m_Brightness = brightness;
            p.m_Contrast = contrast;
            p.m_Saturation = saturation;
            return Module1.AV_SetPictureColorParams2(&p);
        }

        /// <summary>
        /// Plays the stream at index in the channel's m_LngStreams: an audio stream, or with
        /// bSubtitle a subtitle stream.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool SetAudioChannel(CChannel ch, int index, [MarshalAs(UnmanagedType.U1)] bool bSubtitle)
        {
            TChannel tc;
            tc.m_Managed = EngineFormat.Alloc(ch);
            // The index is narrowed to sbyte, so only -128 to 127 pass unchanged; 200, for
            // instance, wraps to -56. The bool picks the stream type, which is passed as an int.
            bool ret = Module1.AV_SetChannelSubStream((sbyte)index, &tc, (int)(bSubtitle ? EStreamTypes.Subtitle : EStreamTypes.Audio));
            EngineFormat.Free(tc.m_Managed);
            return ret;
        }

        /// <summary>
        /// The state of the current graph's channel, or null when the engine gives none.
        /// </summary>
        public unsafe static CGraph.CMediaChannelStatus GetChannelStatus()
        {
            TMediaChannelStatus st;
            // When the native call returns false, st is left unread and null comes back, so
            // callers must check for null before using the status.
            if (!Module1.AV_GetChannelStatus(0L, &st))
            {
                return null;
            }
            CGraph.CMediaChannelStatus ret = new CGraph.CMediaChannelStatus();
            // Each native flag is a number; any nonzero value counts as true.
            ret.m_bCrypted = st.m_bCrypted != 0;
            ret.m_bNoKey = st.m_bNoKey != 0;
            ret.m_bTrafficPressent = st.m_bTrafficPressent != 0;
            return ret;
        }

        /// <summary>
        /// The audio output lines of all devices, name to line id, at most count of them (a
        /// negative count: all).
        /// </summary>
        public unsafe static ListDictionary EnumLinesOnAllDevices(int count)
        {
            ListDictionary ret = new ListDictionary();
            // A negative count first asks the engine with a null buffer and zero capacity, and
            // takes the returned number as the total to allocate.
            if (count < 0)
            {
                count = Module1.AV_GetFilterList(null, 0);
            }
            // With count zero the array is empty, fixed yields a null pointer, and the call again
            // gets a null buffer with zero capacity.
            TStringItem[] items = new TStringItem[count];
            fixed (TStringItem* p = items)
            {
                // The second call's result replaces count, and only that many entries are read
                // back.
                count = Module1.AV_GetFilterList(p, count);
                for (int i = 0; i < count; i++)
                {
                    // The name is built from the native characters up to their terminating null.
                    // The ListDictionary indexer replaces an existing key, so when two lines share
                    // a name the later line id wins. The tag's 64-bit value is cast to uint,
                    // keeping only its low 32 bits.
                    ret[new string(p[i].m_Name)] = (uint)p[i].m_Tag.ToInt64();
                }
            }
            return ret;
        }

        public unsafe static CMediaProperties GetMediaProperties()
        {
            CMediaProperties ret = new CMediaProperties();
            TMediaProperties2 p;
            p.m_Managed = EngineFormat.Alloc(ret);
            Module1.AV_GetMediaProperties(&p);
            EngineFormat.Free(p.m_Managed);
            return ret;
        }

        public unsafe static CBuffersStatus GetBufferInfo()
        {
            // new zeroes every field, so any field the native call leaves unwritten reads as zero
            // or false below.
            TBuffersStatus st = new TBuffersStatus();
            Module1.AV_GetBufferInfo(&st);
            CBuffersStatus ret = new CBuffersStatus();
            ret.m_Cache = st.m_Cache;
            ret.m_CacheErrors = st.m_CacheErrors;
            ret.m_MultiplexorErrors = st.m_MultiplexorErrors;
            ret.m_bIsSyncRecord = st.m_bIsSyncRecord != 0;
            ret.m_bIsDisabledVideoDecoder = st.m_bIsDisabledVideoDecoder != 0;
            return ret;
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
