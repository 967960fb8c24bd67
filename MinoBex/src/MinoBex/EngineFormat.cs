/*
 * Converts between the managed channel, device, module and menu types and the engine's unmanaged
 * structs by copying fields through pointers. Strings go out through CopyString into fixed char
 * arrays and come back by reading up to the first zero char. Whole objects pass as GCHandle values
 * from Alloc, and the caller releases them with Free after the engine call. Nested ids convert
 * through the id type's own methods, so a device id has the same layout inside a channel id, a
 * device entry or a transponder. Ids for IPTV and online channels are built from an MD5 hash of a
 * string.
 */
namespace MinoBex
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using ChListFormat;

    // Conversions between the managed classes and the engine's structs.

    internal static class EngineFormat
    {
        /// <summary>A GCHandle for an object the engine reads or fills during one call; null gives zero.</summary>
        internal static IntPtr Alloc(object o)
        {
            // The handle is a normal one, so the object stays reachable until Free is called on
            // it.
            return (o == null) ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(o));
        }

        internal static void Free(IntPtr h)
        {
            // Zero is skipped, matching what Alloc returns for null, so any Alloc result can be
            // passed here.
            if (h != IntPtr.Zero)
                GCHandle.FromIntPtr(h).Free();
        }

        /// <summary>Copies s into a fixed char array of size chars, cut to fit, zero-terminated.</summary>
        internal static unsafe void CopyString(string s, char* dst, int size)
        {
            // Example: a 300-char name into a 128-char array copies 127 chars and puts the zero at
            // index 127. A null or empty s writes only the zero. size must be at least 1.
            int n = Math.Min((s == null) ? 0 : s.Length, size - 1);
            for (int i = 0; i < n; i++)
                dst[i] = s[i];
            dst[n] = '\0';
        }
    }

    public partial struct CDeviceID
    {
        internal unsafe void FromEngineFormat(TDeviceID* sr)
        {
            m_SubID = sr->m_SubID;
            // The engine keeps enums as plain ints, so they are cast in both directions.
            m_Type = (ETunerTypes)sr->m_Type;
            m_DllID = sr->m_DllID;
        }

        internal unsafe void ToEngineFormat(TDeviceID* dst)
        {
            dst->m_SubID = m_SubID;
            dst->m_Type = (int)m_Type;
            dst->m_DllID = m_DllID;
        }
    }

    public partial struct CChannelID
    {
        internal unsafe void FromEngineFormat(TChannelIdEx* sr)
        {
            m_SID = sr->m_SID;
            // The embedded device id is read through the CDeviceID constructor over the nested
            // struct.
            m_DevID = new CDeviceID(&sr->m_DevID);
            m_TransponderIDLow = sr->m_TransponderIDLow;
            m_TransponderIDHi = sr->m_TransponderIDHi;
        }

        internal unsafe void ToEngineFormat(TChannelIdEx* dst)
        {
            dst->m_SID = m_SID;
            m_DevID.ToEngineFormat(&dst->m_DevID);
            dst->m_TransponderIDLow = m_TransponderIDLow;
            dst->m_TransponderIDHi = m_TransponderIDHi;
        }

        /// <summary>
        /// An IPTV stream has no transponder: the 128-bit MD5 of its URL fills both halves of the
        /// transponder id.
        /// </summary>
        public void SetIptvID(string url, ushort sid)
        {
            SetHashID(url);
            m_SID = sid;
        }

        /// <summary>
        /// An online channel is named by its network and caption; it has no service id, so the SID
        /// tells TV (1) from radio (2) and never reads as empty.
        /// </summary>
        public void SetItvID(string network, string caption, bool isVideo)
        {
            SetHashID(network + "/" + caption);
            m_SID = (ushort)(isVideo ? 1 : 2);
        }

        private void SetHashID(string s)
        {
            // The MD5 provider is created on first use and kept in m_Hash_MD5 for later calls.
            if (m_Hash_MD5 == null)
                m_Hash_MD5 = new MD5CryptoServiceProvider();
            // The text is hashed as UTF-16 bytes, so the same string always gives the same id.
            m_hash_managerArray = m_Hash_MD5.ComputeHash(Encoding.Unicode.GetBytes(s));
            // Bytes 0 to 7 of the 16-byte hash form the low half and bytes 8 to 15 the high half,
            // each read in the machine's byte order.
            m_TransponderIDLow = BitConverter.ToUInt64(m_hash_managerArray, 0);
            m_TransponderIDHi = BitConverter.ToUInt64(m_hash_managerArray, 8);
        }
    }

    public partial class CChannel
    {
        /// <summary>The engine hands a channel over as a handle to a CChannel; this copies it.</summary>
        internal unsafe void FromEngineFormat(TChannelInfoStruct* st)
        {
            // st->m_Managed must be a handle to a CChannel. The caption is always copied on this
            // path.
            Assign((CChannel)GCHandle.FromIntPtr(st->m_Managed).Target, true);
        }

        /// <summary>
        /// Full copy: what AssignNotManualProperties copies plus the user's own settings (ratio, zoom,
        /// letterbox, 3D, update permission, counter) and the scanner tag.
        /// </summary>
        public void Assign(CChannel channel, bool bIncludeCaption)
        {
            AssignNotManualProperties(channel, bIncludeCaption);
            m_IsCanUpdate = channel.m_IsCanUpdate;
            m_Ratio = channel.m_Ratio;
            m_Zoom = channel.m_Zoom;
            m_LetterBox = channel.m_LetterBox;
            m_ChCounter = channel.m_ChCounter;
            m_ScannerTag = channel.m_ScannerTag;
        }

        /// <summary>A video PID makes a TV channel, else an audio stream a radio channel.</summary>
        public EChannelType GetChannelType()
        {
            // Example: a channel with video PID 0 and one audio stream is Radio. With no audio
            // stream, or a null stream list, it is Other.
            if (m_VideoPID != 0)
                return EChannelType.Tv;
            if (m_LngStreams != null)
            {
                foreach (CChannelLngStream s in m_LngStreams)
                {
                    if (s.IsAudioStream())
                        return EChannelType.Radio;
                }
            }
            return EChannelType.Other;
        }
    }

    public partial class CIMenu
    {
        /// <summary>
        /// Reads m_ItemCount strings from m_Items, each up to its zero char, into a new list.
        /// </summary>
        internal unsafe CIMenu(SCIMenu* menu)
        {
            m_bIsMenu = menu->m_bIsMenu != 0;
            m_Header = new string(menu->m_Header);
            m_SubHeader = new string(menu->m_SubHeader);
            m_ButtomLine = new string(menu->m_ButtomLine);
            m_Items = new ArrayList();
            for (int i = 0; i < menu->m_ItemCount; i++)
            {
                m_Items.Add(new string(menu->m_Items[i]));
            }
        }
    }

    public partial class CDeviceInfo
    {
        /// <summary>The device that plays the given graph (0: the current one).</summary>
        internal unsafe CDeviceInfo(int graph)
        {
            TDeviceID id;
            Module1.Engine_GetDeviceOfGraph(graph, &id);
            // Only the id comes from the graph; the name, caps and state come from the device
            // list.
            FromList(&id);
        }

        internal unsafe CDeviceInfo(TDeviceID* id)
        {
            FromList(id);
        }

        internal unsafe CDeviceInfo(TDeviceInfo* info)
        {
            FromEngineFormat(info);
        }

        /// <summary>Takes the id, then the rest from the engine's entry of that device.</summary>
        private unsafe void FromList(TDeviceID* id)
        {
            m_ID = new CDeviceID(id);
            // The first call with a null buffer only returns the count. The second call fills an
            // array of that size, and its own result bounds the loop.
            int count = Module1.Device_GetList(null, false);
            TDeviceInfo[] list = new TDeviceInfo[count];
            fixed (TDeviceInfo* p = list)
            {
                count = Module1.Device_GetList(p, false);
                for (int i = 0; i < count; i++)
                {
                    // Every entry whose id compares equal is copied, so with duplicates the last
                    // one wins. If none matches, only m_ID is set.
                    if (new CDeviceID(&p[i].m_ID).Compare2(m_ID) == 0)
                        FromEngineFormat(&p[i]);
                }
            }
        }

        internal unsafe void ToEngineFormat(TDeviceInfo* info)
        {
            // Longer texts are cut to fit: 127 chars for name and author, 259 for the file name.
            EngineFormat.CopyString(m_Name2, info->m_Name, 128);
            EngineFormat.CopyString(m_FileName, info->m_FileName, 260);
            EngineFormat.CopyString(m_Author, info->m_Author, 128);
            info->m_Version = m_Version;
            info->m_ApiVersion = m_ApiVersion;
            info->m_Caps = (int)m_Caps;
            info->m_State = (int)m_State;
            m_ID.ToEngineFormat(&info->m_ID);
        }

        internal unsafe void FromEngineFormat(TDeviceInfo* info)
        {
            m_Name2 = new string(info->m_Name);
            m_FileName = new string(info->m_FileName);
            m_Author = new string(info->m_Author);
            m_Version = info->m_Version;
            m_ApiVersion = info->m_ApiVersion;
            m_Caps = (EDeviceCaps)info->m_Caps;
            m_State = (EDeviceState)info->m_State;
            m_ID = new CDeviceID(&info->m_ID);
        }

        /// <summary>
        /// The bool is marshalled as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool StaticCheckAttributes(CDeviceID id, EAttributes attr)
        {
            TDeviceID tid;
            id.ToEngineFormat(&tid);
            // The managed attribute value is cast to the engine's enum, and any non-zero answer
            // means the attribute is set.
            return Module1.Device_GetAttribute(&tid, (EDeviceAttribute.EEnum)attr) != 0;
        }
    }

    public partial class CTransponderInfo
    {
        /// <summary>url and name are the pinned m_Url and m_ChName.</summary>
        internal unsafe void ToEngineFormat(TTransponderInfo4* ti, char* url, char* name)
        {
            ti->m_Frequency = m_Frequency;
            ti->m_SymbolRate = m_SymbolRate;
            // Flags go out as bytes 0 or 1.
            ti->m_IsVertPol = (byte)(m_IsVertPol ? 1 : 0);
            ti->m_Modulation = (int)m_Modulation;
            ti->m_FEC = (int)m_FEC;
            ti->m_RollOff = (int)m_RollOff;
            ti->m_Pilot = (int)m_Pilot;
            ti->m_bDVB_S2 = (byte)(m_bDVB_S2 ? 1 : 0);
            m_DeviceID.ToEngineFormat(&ti->m_DeviceID);
            // Only the pointers are stored, so url and name must stay pinned for as long as the
            // engine reads ti.
            ti->m_Url = url;
            ti->m_ChName = name;
        }
    }

    public partial class CModuleInfo
    {
        internal CModuleInfo()
        {
        }

        internal unsafe CModuleInfo(TModuleInfo* info)
        {
            m_Type = (EModuleClass)info->m_ID.m_Type;
            m_FileName = new string(info->m_ID.m_FileName);
            m_Name = new string(info->m_Name);
            m_Version = info->m_Version;
            m_ApiVersion = info->m_ApiVersion;
            // Any non-zero byte reads as enabled.
            m_bEnabled = info->m_bEnabled != 0;
        }

        internal unsafe void ToEngineFormat(TModuleInfo* info)
        {
            // The id part, type and file name, is written by the overload below.
            ToEngineFormat(&info->m_ID);
            EngineFormat.CopyString(m_Name, info->m_Name, 128);
            info->m_Version = m_Version;
            info->m_ApiVersion = m_ApiVersion;
            info->m_bEnabled = (byte)(m_bEnabled ? 1 : 0);
        }

        internal unsafe void ToEngineFormat(TModuleInfo.ID* id)
        {
            id->m_Type = (int)m_Type;
            EngineFormat.CopyString(m_FileName, id->m_FileName, 260);
        }
    }

    public partial class CPluginMenuItem
    {
        /// <summary>Fills m_SubItems from a Win32 menu, submenus included.</summary>
        internal unsafe void FromHMenu(HMENU__* menu)
        {
            // One 256-char buffer serves every item at this level. Each caption is copied into a
            // string before the next item overwrites the buffer, and a submenu gets its own buffer
            // through the recursive call.
            char* text = stackalloc char[256];
            int count = Module1.GetMenuItemCount(menu);
            m_SubItems = new CPluginMenuItem[count];
            for (int i = 0; i < count; i++)
            {
                tagMENUITEMINFOW mi = new tagMENUITEMINFOW();
                mi.cbSize = (uint)sizeof(tagMENUITEMINFOW);
                // MIIM_STATE | MIIM_ID | MIIM_SUBMENU | MIIM_STRING | MIIM_FTYPE
                mi.fMask = 0x147;
                mi.dwTypeData = text;
                mi.cch = 256;
                // Clearing the buffer means an item without a string reads as an empty caption.
                text[0] = '\0';
                // The argument 1 selects the item by its position i, not by its command id.
                Module1.GetMenuItemInfoW(menu, (uint)i, 1, &mi);
                CPluginMenuItem it = new CPluginMenuItem();
                it.m_Capttion = new string(text);
                it.m_ID = (int)mi.wID;
                // Each flag comes from a single bit of fType or fState.
                it.m_bSeparator = (mi.fType & 0x800) != 0;
                it.m_bGrayed = (mi.fState & 1) != 0;
                it.m_bDisabled = (mi.fState & 2) != 0;
                it.m_bChecked = (mi.fState & 8) != 0;
                it.m_bDefault = (mi.fState & 0x1000) != 0;
                // Submenus recurse, so m_SubItems mirrors the whole menu tree.
                if (mi.hSubMenu != null)
                    it.FromHMenu(mi.hSubMenu);
                m_SubItems[i] = it;
            }
        }
    }
}
