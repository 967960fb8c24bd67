// Stand-in for the native half of the mixed-mode MinoBex assembly: the engine's parameter structs and
// enums (its C++ headers), the Win32 and C runtime types that Module1's imports name, and the C++/CLI
// start-up types (CrtImplementationDetails, StringRoot, TextBuffers).
// Native structs are blittable: strings the engine
// returns or that live only during a call are zero-terminated char*, strings filled into a caller's
// buffer are fixed char arrays, and a channel, DiSEqC item or settings object crosses as a GCHandle
// (IntPtr) to the managed object. Lists: a call with a null buffer returns the count, a call with a
// buffer fills at most that many entries and returns how many it wrote.
using System;
using System.Runtime.InteropServices;

#pragma warning disable 0649

namespace Melroria.Engine.GraphApi { }

namespace ChListFormat
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct TDeviceID
    {
        public uint m_SubID;
        public int m_Type;
        public ulong m_DllID;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct TChannelIdEx
    {
        public ushort m_SID;
        public TDeviceID m_DevID;
        public ulong m_TransponderIDLow;
        public ulong m_TransponderIDHi;
    }

    /// <summary>Same layout as TChannel.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct TChannelInfoStruct
    {
        public IntPtr m_Managed;
    }

    internal struct E3DFormat
    {
        public enum Values { m2D = 0, m3D_LR = 1, m3D_RL = 2 }
    }
}

namespace MinoBex.Dialogs
{
    internal struct SBase { }
}

namespace ObviVia
{
    internal struct IObviVia { }
    internal struct SCreateInstanceParams { }
    internal struct SRecordServiceStatus { }
    internal struct ECommand { public enum Values { None = 0 } }
    internal struct EErrors { public enum Values { } }

    /// <summary>One scheduler record; strings and the period days belong to the scheduler.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct SItem
    {
        public int m_ID;
        public int m_Type;
        public int m_Stage;
        public int m_Period;
        public int m_SetChannelType;
        public ECommand.Values m_FinishCommand;
        public EErrors.Values m_LastExecuteResult;
        public ChListFormat.TChannelIdEx m_ChannelID;
        public TDateTime m_UtcStartTime;
        public TDateTime m_UtcLastExecute;
        public TDateTime m_UtcNextExecute;
        public TDateTime m_UtcEndPeriodDateTime;
        public TTimeSpan m_Duration;
        public char* m_Name;
        public char* m_FileName;
        public char* m_MsSchedulerID;
        public int m_PeriodDayCount;
        public int* m_PeriodDays;
    }
}

namespace Win.Scheduler
{
    /// <summary>The native object behind the scheduler callbacks.</summary>
    internal struct CBackApiHalpper { }
}

namespace std
{
    internal struct exception { }
}

/// <summary>The engine's callback interface; the managed thunks in Module1 stand for its methods.</summary>
internal struct CFromEngineBackApi { }

/// <summary>Windows FILETIME (100 ns since 1601), one long.</summary>
internal struct TDateTime { public long m_Value; }

/// <summary>A time span in 100 ns units (REFERENCE_TIME), one long.</summary>
internal struct TTimeSpan { public long m_Value; }

/// <summary>
/// A channel: a GCHandle to a MinoBex.CChannel. Whoever allocates the handle frees it, except in a
/// buffer filled for the other side (scanner results, channel-list callbacks): there the receiver does.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct TChannel
{
    public IntPtr m_Managed;
}

/// <summary>One device as the engine lists it.</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct TDeviceInfo
{
    public fixed char m_Name[128];
    public fixed char m_FileName[260];
    public fixed char m_Author[128];
    public int m_Version;
    public int m_ApiVersion;
    public int m_Caps;
    public int m_State;
    public ChListFormat.TDeviceID m_ID;
}

/// <summary>A CI menu; the strings belong to the engine.</summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct SCIMenu
{
    public byte m_bIsMenu;
    public char* m_Header;
    public char* m_SubHeader;
    public char* m_ButtomLine;
    public int m_ItemCount;
    public char** m_Items;
}

[StructLayout(LayoutKind.Sequential)]
internal struct SDiseqCommand
{
    public MinoBex.EDiseq12PositionerCmd m_Command;
    public int m_Value;
}

[StructLayout(LayoutKind.Sequential)]
internal struct SUsalsSettings
{
    public byte m_bEnabled;
    public double m_Latitude;
    public double m_Longitude;
}

internal struct EDeviceAttribute
{
    public enum EEnum { IsHardmode = 1, IsCanGetChannel = 2, IsNoTuner = 4, IsHaveFilters = 8, IsNetwork = 32, IsStarted = 64, DeviceType = 1000, DialogID = 1001 }
}

internal struct EApplicationState
{
    public enum EEnum { Suspend = 1, Resume = 2, Minimization = 3, Restore = 4 }
}

/// <summary>The module kinds of MinoBex.EModuleClass; None lists every kind.</summary>
internal struct EModuleType
{
    public enum EEnum { None = 0, MeldaTraModule = 1, Control = 2, Visualization = 3 }
}

/// <summary>Queries whether a module serves a class of MinoBex.Modules.EModuleClass (non-zero: yes).</summary>
internal struct EModuleAttribute
{
    public enum EEnum { Epg = 0, Teletext = 1, Subtitle = 2 }
}

/// <summary>A handle to the AV.CSettings the engine reads (set) or fills (get).</summary>
internal struct TAVSettings
{
    public IntPtr m_Managed;
    public enum ERenderType { VRT_Empty = -1, VRT_VR = 0, VRT_VMR7 = 1, VRT_VMR9 = 2, VRT_Alex = 5, VRT_EVR = 6, VRT_GUI = 7, VRT_VMR7_Custom = 8, VRT_VMR9_Custom = 9, VRT_EVR_Custom = 10 }
    public enum ELetterBox { LBM_NONE = 0, LBM_4_3 = 1, LBM_16_9 = 2, LBM_16_10 = 3, LBM_SuperZoom = 4 }
    public enum ERatio { rUnknow = 0, r4_3 = 3, r11_5 = 5, rFree = 6, r16_9 = 9, r16_10 = 10 }
}

[Flags]
internal enum EVideoRenderCaps { VRC_NotSupported = 0, VRC_Supported = 1, VRC_SupperZoom = 2, VRC_ColorProfiler = 4 }

internal struct TSetChannelParams
{
    public TChannel m_Channel;
    public IntPtr m_DiseqTreeItem;
}

internal unsafe struct TTransponderInfo4
{
    public int m_Frequency;
    public int m_SymbolRate;
    public byte m_IsVertPol;
    public int m_Modulation;
    public int m_FEC;
    public int m_RollOff;
    public int m_Pilot;
    public byte m_bDVB_S2;
    public ChListFormat.TDeviceID m_DeviceID;
    public char* m_Url;
    public char* m_ChName;
}

internal struct TSetTransponderParams
{
    public TTransponderInfo4 m_Transponder;
    public IntPtr m_DiseqTreeItem;
}

internal unsafe struct TStartParams
{
    public byte m_bNoGraphMode;
    public byte m_bNoRecreateGraphMode;
    public byte m_bDebugMode;
    public HWND__* m_MainWindow;
    public int m_LngVersion;
}

internal struct TDeviceTunerState
{
    public int m_LevelPercent;
    public int m_LevelMDecibel;
    public byte m_bLevelMDecibelPresent;
    public int m_Quality;
    public byte m_bSignalLocked;
    public byte m_bSignalPresent;
    public long m_TrafficCounter;
    public int m_NetworkStatus;
    public long m_DroppedTraffic;
}

internal struct TShowDevDialogParams { public ChListFormat.TDeviceID m_DeviceID; }

internal unsafe struct TStringItem
{
    public fixed char m_Name[128];
    public IntPtr m_Tag;
}

/// <summary>A handle to the CMediaProperties the engine fills.</summary>
internal struct TMediaProperties2 { public IntPtr m_Managed; }

internal struct TBuffersStatus
{
    public int m_Cache;
    public int m_CacheErrors;
    public int m_MultiplexorErrors;
    public byte m_bIsSyncRecord;
    public byte m_bIsDisabledVideoDecoder;
}

internal struct TPictureColorParams
{
    public int m_Brightness;
    public int m_Contrast;
    public int m_Saturation;
}

internal struct TMediaChannelStatus
{
    public byte m_bCrypted;
    public byte m_bNoKey;
    public byte m_bTrafficPressent;
}

internal unsafe struct TCreateVideoWindowParams
{
    public long m_Graph;
    public HWND__* m_Parent;
    public tagRECT m_Rect;
}

/// <summary>A handle to the CRecord.CRecordSettings the engine reads (set) or fills (get).</summary>
internal struct TRecordSettings { public IntPtr m_Managed; }

internal unsafe struct TRecordStatus
{
    public TTimeSpan m_Elapsed;
    public long m_FreeOnDisk;
    public long m_FileSize;
    public fixed char m_FileName[260];
}

/// <summary>For file playback the times carry byte offsets.</summary>
internal struct TTimeShiftStatus
{
    public TDateTime m_BeginTime;
    public TDateTime m_EndTime;
    public TDateTime m_ViewTime;
    public TDateTime m_RecordTime;
    public int m_BufferUsed;
}

/// <summary>The scanner writes the channels it finds into m_pBuffer (m_BufferSize bytes).</summary>
internal unsafe struct TCreateScannerEnvironmentParams
{
    public ChListFormat.TDeviceID m_DeviceID;
    public IntPtr m_DiseqTreeItem;
    public byte m_bExclusiveMode;
    public byte m_bSingleServiceMode;
    public TChannelsBuffer* m_pBuffer;
    public int m_BufferSize;

    /// <summary>m_Count channels from m_Channels on.</summary>
    internal struct TChannelsBuffer
    {
        public int m_Count;
        public TChannel m_Channels;
    }
}

internal unsafe struct TModuleInfo
{
    public ID m_ID;
    public fixed char m_Name[128];
    public int m_Version;
    public int m_ApiVersion;
    public byte m_bEnabled;

    /// <summary>A module: its kind (MinoBex.EModuleClass) and file name.</summary>
    internal struct ID
    {
        public int m_Type;
        public fixed char m_FileName[260];
    }
}

internal struct TShowDialogParams { public TModuleInfo.ID m_ID; }

/// <summary>A handle to the COptions the engine reads (set) or fills (get).</summary>
internal struct TOptions2 { public IntPtr m_Managed; }

/// <summary>A handle to the CAboutEngine the engine fills.</summary>
internal struct TAboutEngine { public IntPtr m_Managed; }

internal struct TPreinitializationParams { }
internal struct SCIAnswer { }
internal struct TEnumDsFilter { }
internal struct SAudioProcessorSettings { }
internal struct SEqualizerParameters { }
internal struct SSpectrumParameters { }
internal struct TEnumGraphDesctiptions { }
internal struct TOSDSettings { }
internal struct TCreateOSDWindowParams { }
internal struct SMosaicRequestParams { }
internal struct STeletextPage { }
internal struct STeletextSettings { }

// Win32 handles and structs (windows.h).
internal struct HWND__ { }
internal struct HMENU__ { }
internal struct HINSTANCE__ { }
internal struct HICON__ { }
internal struct HFONT__ { }
internal struct HBITMAP__ { }
internal struct tagRECT { public int left, top, right, bottom; }
internal struct tagWNDCLASSW { }
internal struct tagLOGFONTW { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _OVERLAPPED { }
internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct tagMENUITEMINFOW
{
    public uint cbSize;
    public uint fMask;
    public uint fType;
    public uint fState;
    public uint wID;
    public HMENU__* hSubMenu;
    public void* hbmpChecked;
    public void* hbmpUnchecked;
    public ulong dwItemData;
    public char* dwTypeData;
    public uint cch;
    public void* hbmpItem;
}

// C++/CLI start-up types (<CrtImplementationDetails>).
internal enum __enative_startup_state { __uninitialized = 0, __initializing = 1, __initialized = 2 }

internal struct CrtImplementationDetails
{
    internal struct Progress
    {
        internal enum State { NotStarted = 0, Started = 1, Completed = 2 }
    }

    /// <summary>Starts with the GCHandle slot (StringRoot) that holds the current load-error message.</summary>
    internal struct LanguageSupport { public StringRoot m_Message; }

    internal struct ThisModule { }
}

/// <summary>An 8-byte GCHandle slot.</summary>
internal struct StringRoot { public long m_Handle; }

internal struct TextBuffers
{
    internal unsafe struct Ansi1500 { public fixed sbyte m_Text[1500]; }
    internal unsafe struct Wide200 { public fixed char m_Text[200]; }
}
