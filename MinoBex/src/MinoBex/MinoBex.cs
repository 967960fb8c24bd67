/*
 * Shared data types for the player core. Structs and classes carry graph, menu and media details,
 * and enums name tuner, DiSEqC, modulation, 3D, recording and device settings. Two interfaces
 * cover sending remote keys or command lines and handing a delegate with its arguments to a
 * controller to run. Several enums are bit sets whose members combine with bitwise OR and are read
 * back with masks. Others reserve -1 for an unset state, which matters because a freshly defaulted
 * enum field holds 0.
 */
namespace MinoBex
{
    using System;
    using System.Collections;

    /// <summary>
    /// Describes one graph: m_ID holds the CGraph value it refers to, m_Caption its display text,
    /// and m_Type which of the nested EType kinds it is.
    /// </summary>
    public struct CGraphDescription
    {
        public CGraph m_ID;
        public string m_Caption;
        public EType m_Type;

        public enum EType
        {
            Blank = 0,
            File = 1,
            FileTs = 2,
            Hardmode = 3,
            DsChannel = 4,
            Background = 5
        }
    }

    public partial class CIMenu
    {
        public bool m_bIsMenu;
        public string m_Header;
        public string m_SubHeader;
        public string m_ButtomLine;
        /// <summary>
        /// Untyped ArrayList, so items come back as object and need a cast; nothing here fixes
        /// their element type.
        /// </summary>
        public ArrayList m_Items;
    }

    /// <summary>
    /// Stream properties: frame rate, ratio and formats are kept as strings, sizes and bitrates as
    /// ints, and the AfterCut pair holds a second width and height next to m_Width and m_Height.
    /// </summary>
    public class CMediaProperties
    {
        public int m_Width;
        public int m_Height;
        public string m_FrameRate;
        public string m_Ratio;
        public int m_VideoBitrate;
        public int m_AudioBitrare;
        public string m_AudioFormat;
        public string m_VideoFormat;
        public string m_RenderMode;
        public int m_WidthAfterCut;
        public int m_HeightAfterCut;
    }

    public enum E3DFormat
    {
        m2D = 0,
        m3D_LR = 1,
        m3D_RL = 2
    }

    /// <summary>
    /// Packs two fields into one int: bits 0-3 (Anaglyph_Glasses_MASK = 15) select the glasses pair
    /// and bits 4-7 (Anaglyph_Type_MASK = 240) select the anaglyph type. The glasses values 1-6 are
    /// not single bits, so read them by masking and comparing, not with HasFlag; for example
    /// GreenMagenta | Gray = 5 | 48 = 53, then 53 &amp; 15 = 5 and 53 &amp; 240 = 48.
    /// </summary>
    [Flags]
    public enum E3DParam
    {
        Unknow = 0,
        Anaglyph_Glasses_RedCyan = 1,
        Anaglyph_Glasses_CyanRed = 2,
        Anaglyph_Glasses_YellowBlue = 3,
        Anaglyph_Glasses_BlueYellow = 4,
        Anaglyph_Glasses_GreenMagenta = 5,
        Anaglyph_Glasses_MagentaGreen = 6,
        Anaglyph_Glasses_MASK = 15,
        /// <summary>
        /// Unknow and Anaglyph_Type_Color both equal 0, so any value whose type bits are zero reads
        /// as the Color type.
        /// </summary>
        Anaglyph_Type_Color = 0,
        Anaglyph_Type_Half = 16,
        Anaglyph_Type_Optimized = 32,
        Anaglyph_Type_Gray = 48,
        Anaglyph_Type_True = 64,
        Anaglyph_Type_MASK = 240
    }

    public enum E3DViewingMethod
    {
        E3DVVM_Source = 0,
        E3DVVM_LeftImageOnly = 1,
        E3DVVM_Anaglyph = 2,
        E3DVVM_NVIDIA3DVision = 3
    }

    public enum EActionItemParamType
    {
        None = 0,
        Channel = 1,
        FileName = 2,
        Param = 3,
        ChannelList = 4
    }

    /// <summary>
    /// Each standard is its own bit, so a set of standards fits in one int: PAL_B | PAL_G = 16 | 64
    /// = 80. Unlike the [Flags] enums here it has no attribute, so ToString on such a combination
    /// prints the number, not member names.
    /// </summary>
    public enum EAnalogModulationValues
    {
        None = 0,
        NTSC_M = 1,
        NTSC_M_J = 2,
        NTSC_433 = 4,
        PAL_B = 16,
        PAL_D = 32,
        PAL_G = 64,
        PAL_H = 128,
        PAL_I = 256,
        PAL_M = 512,
        PAL_N = 1024,
        PAL_60 = 2048,
        SECAM_B = 4096,
        SECAM_D = 8192,
        SECAM_G = 16384,
        SECAM_H = 32768,
        SECAM_K = 65536,
        SECAM_K1 = 131072,
        SECAM_L = 262144,
        SECAM_L1 = 524288
    }

    /// <summary>
    /// Members start at 1, so default(EApplicationState2) is 0 and matches no named state.
    /// </summary>
    public enum EApplicationState2
    {
        Suspend = 1,
        Resume = 2,
        Minimization = 3,
        Restore = 4
    }

    public enum EAudioSubTypes
    {
        Unknown = -1,
        MPEG = 0,
        AC3 = 1,
        AAC = 2,
        WMA = 3
    }

    public enum ECamSlotStatus
    {
        Empty = 0,
        Inserted = 1,
        OK = 2,
        Unknow = 3
    }

    /// <summary>
    /// Scrambled and CaptionFromEPG are independent bits; a scrambled channel whose caption came
    /// from the EPG holds 3.
    /// </summary>
    [Flags]
    public enum EChFlags
    {
        NoFlags = 0,
        Scrambled = 1,
        CaptionFromEPG = 2
    }

    public enum EChannelType
    {
        Tv = 0,
        Radio = 1,
        Other = 2
    }

    /// <summary>
    /// Every member except None is a single bit, so capabilities combine with OR and are tested
    /// with &amp; or HasFlag; for example CI | Network = 2048 | 524288 = 526336.
    /// </summary>
    [Flags]
    public enum EDeviceCaps
    {
        None = 0,
        DiseqCommands = 4,
        RemoteControl = 16,
        OptionsDlg = 256,
        LnbPowerControl = 512,
        CI = 2048,
        TsOnly = 32768,
        Network = 524288,
        MultiDevice = 1048576,
        FullTs = 2097152,
        c22Khz = 8388608,
        NoTuner = 33554432,
        MAC = 67108864
    }

    public enum EDeviceState
    {
        None = 0,
        ImpossibleForStart = 1,
        EnabledButError = 2,
        Started = 3
    }

    public enum EDiseq12PositionerCmd
    {
        None = 0,
        GotoPosition = 1,
        GotoAlias = 2,
        Store = 3,
        Stop = 4,
        StepEast = 5,
        StepWest = 6,
        SecondsEast = 7,
        SecondsWest = 8,
        SetEastLimit = 9,
        SetWestLimit = 10,
        ResetLimit = 11
    }

    public enum EDiseqTypes
    {
        DT_NONE = 0,
        DT_TONE_BUST = 1,
        DT_10 = 2,
        DT_22KHZ = 3,
        DT_11 = 4,
        DT_Positioner = 16
    }

    /// <summary>
    /// Video decoders use values below 100, audio ones 101-108 and encoders 201-202; no member is
    /// 0, so a defaulted field holds no named filter.
    /// </summary>
    public enum EDsFilterType
    {
        VideoMpeg2 = 1,
        VideoH264 = 2,
        VideoWMV = 3,
        VideoMPEG4 = 5,
        VideoMPEG4s = 6,
        VideoMPEG43 = 7,
        VideoH263 = 8,
        VideoVP6 = 9,
        AudioLines = 101,
        AudioRender = 102,
        AudioMPEG = 103,
        AudioAc3 = 104,
        AudioAac = 105,
        AudioWMA = 106,
        AudioMp3 = 107,
        AudioOgg = 108,
        AudioWmvEncoder = 201,
        VideoWmvEncoder = 202
    }

    public enum EFecValues
    {
        FEC_AUTO = 0,
        FEC_1_2 = 1,
        FEC_2_3 = 2,
        FEC_3_4 = 3,
        FEC_3_5 = 4,
        FEC_4_5 = 5,
        FEC_5_6 = 6,
        FEC_5_11 = 7,
        FEC_7_8 = 8,
        FEC_8_9 = 9,
        FEC_9_10 = 10
    }

    public enum EImageIndex
    {
        Node = 0,
        VideoFree = 1,
        VideoScrambled = 2,
        RadioFree = 3,
        RadioScrambled = 4,
        OtherFree = 5,
        OtherScrambled = 6
    }

    public enum ELetterBox
    {
        LBM_NONE = 0,
        LBM_4_3 = 1,
        LBM_16_9 = 2,
        LBM_16_10 = 3,
        LBM_SuperZoom = 4
    }

    public enum ELnbTypes
    {
        KuUniversal = 0,
        KuCircular = 1,
        CBand = 2,
        StackedCBand = 3
    }

    /// <summary>
    /// NotDefined is -1, so a defaulted field holds 0, which is m16QAM rather than NotDefined.
    /// </summary>
    public enum EModulationValues
    {
        NotDefined = -1,
        m16QAM = 0,
        m32QAM = 1,
        m64QAM = 2,
        m128QAM = 3,
        m256QAM = 4,
        mQPSK = 20,
        mBPSK = 21,
        mOQPSK = 22,
        m8VSB = 23,
        m16VSB = 24,
        m16APSK = 29,
        m32APSK = 30,
        mNBC_QPSK = 31,
        mNBC_8PSK = 32
    }

    public enum EModuleClass
    {
        None = 0,
        MeldaTraModule = 1,
        Control = 2,
        Visualization = 3
    }

    public enum EMultiDisplayMode
    {
        None = 0,
        OnMain = 1,
        OnBoth = 2
    }

    /// <summary>
    /// NotSet (-1) and NotDefined (0) are separate values; a defaulted field is NotDefined, so
    /// NotSet must be assigned explicitly.
    /// </summary>
    public enum EPilotValues
    {
        NotSet = -1,
        NotDefined = 0,
        Off = 1,
        On = 2
    }

    public enum ERatio
    {
        rUnknow = 0,
        r4_3 = 3,
        r11_5 = 5,
        rFree = 6,
        r16_9 = 9,
        r16_10 = 10
    }

    public enum ERecordFormat
    {
        RT_MPEG = 0,
        RT_MPA = 2,
        RT_TS = 3,
        RT_WMV = 4,
        RT_WMA = 5
    }

    public enum ERegistrationState
    {
        eStandard = 0,
        eRegistred = 1,
        eTrial = 2,
        eInvalidKey = 3
    }

    /// <summary>
    /// Same -1/0 split as EPilotValues: a defaulted field reads NotDefined, never NotSet.
    /// </summary>
    public enum ERollOffValues
    {
        NotSet = -1,
        NotDefined = 0,
        r20 = 1,
        r25 = 2,
        r35 = 3
    }

    /// <summary>
    /// Values jump from 3 to 5 with no member at 4, and a defaulted field is Normal rather than
    /// None.
    /// </summary>
    public enum ESetChildChannelMode
    {
        None = -1,
        Normal = 0,
        OnlyTestForChild = 1,
        Child = 2,
        Background = 3,
        AddBlankGraph = 5
    }

    /// <summary>
    /// No member is 0, so a defaulted field is not a named stream type.
    /// </summary>
    public enum EStreamTypes
    {
        Audio = 1,
        Subtitle = 2,
        CaSystem = 5,
        BinData = 6
    }

    public enum ESubListType
    {
        All = 0,
        RadioAndTV = 1,
        Transponder = 2,
        CurrentChannelList = 3
    }

    public enum ESubtitleSubTypes
    {
        Unknown = 0,
        Teletext = 1,
        Bitmap = 2,
        ClosedCaptioning = 3
    }

    public enum ETimeShiftMode
    {
        TSM_Disabled = 0,
        TSM_Memory = 1,
        TSM_File = 2
    }

    public enum ETunerTypes
    {
        TUNER_ERROR = 0,
        UNKNOW = 1,
        DVB_S = 2,
        DVB_C = 3,
        DVB_T = 4,
        IPTV = 5,
        MPEG2 = 6,
        ATSC = 7,
        AnalogTV = 8,
        OnlineTV = 9,
        ISDB_T = 10
    }

    public enum EVideoFormatType
    {
        MPEG = 0,
        H264 = 1,
        WMV = 2
    }

    public interface IActionListInfo
    {
        int SendRemoteControlKey(string key);
        int ExecCmdLine(string cmd_line);
    }

    /// <summary>
    /// Both methods take a delegate and the argument array for it; how and on which thread the
    /// delegate runs is left to the implementation.
    /// </summary>
    public interface ISyncController
    {
        void SyncController_BeginInvoke(Delegate method, object[] args);
        void SyncController_Invoke(Delegate method, object[] args);
    }
}
