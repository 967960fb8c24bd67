/*
 * Plain data carriers for engine dialogs. Each class extends Base, which holds the dialog ID, a
 * structure size and the result, and adds public fields for one dialog's settings or counters. No
 * class has methods, so every field keeps its type's default until it is set.
 */
namespace MinoBex.Dialogs
{
    using ChListFormat;
    using ChFormat;
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Runtime.InteropServices;

    public class Base
    {
        /// <summary>
        /// Every dialog class inherits these three fields, so code can read the ID and result
        /// through a Base reference whatever the dialog is.
        /// </summary>
        public EDialogID m_ID;
        public int m_StructSize;
        public EResult m_Result;
    }

    public class Registration : Base
    {
        public ERegistrationState m_State;
        public int m_TrialDays;
        public string m_Name;
        public string m_HardwareID;
        public string m_Key;
        /// <summary>
        /// U1 marshaling stores these flags as one byte each wherever the object is marshaled to
        /// native code.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bRequestName;
    }
    
    public class BDA : Base {
        public CDeviceID m_DeviceID;
        /// <summary>
        /// Lists such as m_Modes, m_NetworkInterfaces and the encoder lists start null, not empty,
        /// so they must be assigned before they are read.
        /// </summary>
        public List<string> m_Modes;
        public int m_ModeIndex;
        public int m_DiseqRepeatCount2;
        public TimeSpan m_DiseqDelay;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_IsNotStartMoreOneDeviceAtOnce;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_IsUseTunerRequest;
    }

    public class Proxy : Base {
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bEnabled;
        public string m_Host;
        public int m_Port;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bAuthenticationEnabled;
        public string m_Login;
        public string m_Password;
    }

    public class InternetTV : Base {
        public int m_CacheBufferSize;
        public int m_MaximumBandwidth;
    }

    public class IPTVClient : Base {
        public EOperation m_Operation;
        public List<IPAddress> m_NetworkInterfaces;
        public int m_Current;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bSDTParse;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bUseProxy;
        public string m_ProxyHost;
        public int m_ProxyPort;
        public EIptvRtpMode m_RtpMode;
        public long m_TrafficCount;
        public int m_ErrorCount;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bRtpEnabled;
    }

    public class ProgMediaClient : Base {
        public EOperation m_Operation;
        public EProtocol m_Protocol;
        public EFormat m_Format;
        public IPAddress m_ServerIP;
        public IPAddress m_MulticastGroup;
        public int m_Port;
        public List<IPAddress> m_NetworkInterfaces;
        public int m_Current;
        public long m_TrafficCount;
        public int m_ErrorCount;
        public string m_AdminPassword;
        public string m_UserPassword;
    }

    public class InternetGateClient : Base {
        public EOperation m_Operation;
        public string m_Login;
        public string m_Password;
    }

    public class InternetGateServer : Base {
        public EOperation m_Operation;
        public string m_Login;
        public string m_Password;
        public List<string> m_VideoEncoders;
        public int m_VideoEncoderIndex;
        public int m_VideoBitrate;
        public int m_VideoQuality;
        public List<string> m_AudioEncoders;
        public int m_AudioEncoderIndex;
        public int m_AudioBitrate;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_bResize;
        public int m_ResizeWidth;
        public int m_ResizeHeight;
        public long m_Traffic;
        public int m_Errors;
        [MarshalAs(UnmanagedType.U1)]
        public bool m_Connected;
    }
}
