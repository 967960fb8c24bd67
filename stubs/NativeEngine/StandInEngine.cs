// Stand-in for the native TV engine behind Module1 (MinoBexEngine) and for what stood behind it: the
// tuner cards, the signal on the air, the video renderer, the recorder and the engine's modules. It is one
// state object; Module1.StandIn.cs turns the engine's calls into calls on it. Its data is read from the
// NativeEngine folder beside MinoBex.dll (devices.ini, air.ini, epg.xml, modules.ini: each file says what
// it holds); what the user changes is kept in NativeEngineState.xml beside MinoBex.dll. Nothing is
// decoded: the video window draws the channel's name, and a recording is a stream of TS null packets.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace MinoBex
{
    internal unsafe class CStandInEngine
    {
        /// <summary>The folder of MinoBex.dll (also when the test host shadow-copies it).</summary>
        internal static readonly string m_Dir = Path.GetDirectoryName(new Uri(typeof(CStandInEngine).Assembly.CodeBase).LocalPath);

        /// <summary>File playback runs at a nominal 2 Mbit/s.</summary>
        internal const int PlaybackByteRate = 250000;

        /// <summary>A service carries 2 Mbit/s of video and 192 kbit/s per audio stream.</summary>
        internal const int VideoBitRate = 2000000, AudioBitRate = 192000;

        /// <summary>A section of a data file: its name and its (name, value) lines, as List.ReadRecords reads them.</summary>
        internal class CSection
        {
            public string m_Name;
            public List<string[]> m_Keys;

            public CSection(KeyValuePair<string, List<string[]>> record)
            {
                m_Name = record.Key;
                m_Keys = record.Value;
            }

            public string Get(string key, string def)
            {
                foreach (string[] k in m_Keys)
                    if (string.Compare(k[0], key, StringComparison.OrdinalIgnoreCase) == 0)
                        return k[1];
                return def;
            }
        }

        internal class CService
        {
            public ushort m_SID, m_PMT, m_Video, m_Teletext;
            public string m_Name, m_Provider;
            public bool m_bH264, m_bScrambled;
            public CChannelLngStream[] m_Audio;
        }

        internal class CTransponder
        {
            public ETunerTypes m_Type;
            public int m_Position, m_Frequency, m_Level;
            public bool m_IsVert;
            public ushort m_NID, m_TID;
            public string m_Network;
            public List<CService> m_Services = new List<CService>();
        }

        internal class CModule : CModuleInfo
        {
            public string m_Serves;
        }

        internal class CEpgItem
        {
            public string m_Channel, m_Title, m_Desc;
            public TimeSpan m_Start, m_Stop;
        }

        internal class CScanEnv
        {
            public CDeviceID m_Device;
            public int m_Lnb, m_Position, m_Capacity;
            public bool m_bExclusive, m_bTerminated;
            public TCreateScannerEnvironmentParams.TChannelsBuffer* m_pBuffer;
        }

        /// <summary>What the user changes, kept in NativeEngineState.xml; null lists: as the data files say.</summary>
        [DataContract]
        internal class CState
        {
            [DataMember] public List<string> m_EnabledDevices;
            [DataMember] public List<string> m_EnabledModules;
            [DataMember] public AV.CSettings m_AV;
            [DataMember] public CRecord.CRecordSettings m_Record;
            [DataMember] public COptions m_Options;
            [DataMember] public Device.CUsalsSettings m_Usals;
            [DataMember] public string m_RecordDirectory;
            [DataMember] public bool m_bCiEnabled;
        }

        internal List<CDeviceInfo> m_Devices = new List<CDeviceInfo>();
        internal List<CTransponder> m_Air = new List<CTransponder>();
        internal List<CModule> m_Modules = new List<CModule>();
        internal List<CEpgItem> m_Epg = new List<CEpgItem>();
        internal CState m_State;
        internal bool m_bStarted, m_bSyncRecord, m_bNoVideoDecoder, m_bAllEpgEvents;

        // The tuner and the channel of graph 0; m_pCurrent holds a handle to m_Current for Engine_GetCurrentChannel.
        internal CDeviceID m_TunedDevice;
        internal CTransponder m_Transponder;
        internal int m_Offset;
        internal DateTime m_LockTime;
        internal CChannel m_Current;
        internal CService m_Service;
        internal TChannel* m_pCurrent;

        // The view position in seconds: of the played file, or of the live channel since it was tuned (time shift).
        internal string m_PlayFile;
        internal long m_PlaySize;
        internal double m_NavBase;
        internal DateTime m_NavFrom;
        internal bool m_bPaused;

        internal FileStream m_Rec;
        internal string m_RecFile;
        internal DateTime m_RecStart;
        internal int m_RecByteRate;
        internal long m_RecWritten;

        internal int m_DishPos, m_EastLimit = int.MaxValue, m_WestLimit = int.MinValue;
        internal Dictionary<int, int> m_DishStored = new Dictionary<int, int>();

        internal CVideoPanel m_Panel;
        internal int m_Zoom;
        internal TAVSettings.ERatio m_Ratio;
        internal TAVSettings.ELetterBox m_LetterBox;
        internal ChListFormat.E3DFormat.Values m_3DFormat;
        private System.Threading.Timer m_Timer;

        private static readonly byte[] m_NullPacket = NullPacket();

        /// <summary>The one state object; made after the static fields above, which it uses.</summary>
        internal static readonly CStandInEngine m_Engine = new CStandInEngine();

        private CStandInEngine()
        {
            string state = Path.Combine(m_Dir, "NativeEngineState.xml");
            if (File.Exists(state))
            {
                using (FileStream f = File.OpenRead(state))
                    m_State = (CState)StateSerializer().ReadObject(f);
            }
            else
            {
                m_State = new CState();
                m_State.m_AV = DefaultAV();
                m_State.m_Record = DefaultRecord();
                m_State.m_Options = DefaultOptions();
                m_State.m_Usals = new Device.CUsalsSettings();
                m_State.m_RecordDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            foreach (CSection s in ReadSections("devices.ini"))
            {
                CDeviceID id = new CDeviceID();
                id.m_Type = (ETunerTypes)Enum.Parse(typeof(ETunerTypes), s.Get("Type", ""));
                id.m_SubID = uint.Parse(s.Get("SubID", "0"));
                id.m_DllID = ulong.Parse(s.Get("DllID", "0"));
                CDeviceInfo d = new CDeviceInfo(id);
                d.m_Name2 = s.Get("Name", "");
                d.m_FileName = s.Get("File", "");
                d.m_Author = s.Get("Author", "");
                d.m_Version = int.Parse(s.Get("Version", "0"));
                d.m_ApiVersion = int.Parse(s.Get("ApiVersion", "0"));
                d.m_Caps = (EDeviceCaps)Enum.Parse(typeof(EDeviceCaps), s.Get("Caps", "None"));
                bool en = (m_State.m_EnabledDevices == null) ? s.Get("Enabled", "1") == "1" : m_State.m_EnabledDevices.Contains(Key(id));
                d.m_State = en ? EDeviceState.Started : EDeviceState.None;
                m_Devices.Add(d);
            }
            foreach (CSection s in ReadSections("air.ini"))
                m_Air.Add(ReadTransponder(s));
            foreach (CSection s in ReadSections("modules.ini"))
            {
                CModule m = new CModule();
                m.m_Name = s.Get("Name", "");
                m.m_FileName = s.Get("File", "");
                m.m_Type = (EModuleClass)Enum.Parse(typeof(EModuleClass), s.Get("Type", "None"));
                m.m_Version = int.Parse(s.Get("Version", "0"));
                m.m_ApiVersion = int.Parse(s.Get("ApiVersion", "0"));
                m.m_Serves = s.Get("Serves", "");
                m.m_bEnabled = (m_State.m_EnabledModules == null) ? s.Get("Enabled", "1") == "1" : m_State.m_EnabledModules.Contains(m.m_FileName);
                m_Modules.Add(m);
            }
            XmlDocument epg = new XmlDocument();
            epg.Load(Path.Combine(m_Dir, "NativeEngine", "epg.xml"));
            foreach (XmlElement e in epg.SelectNodes("/tv/programme"))
            {
                CEpgItem i = new CEpgItem();
                i.m_Channel = e.GetAttribute("channel");
                i.m_Start = DailyTime(e.GetAttribute("start"));
                i.m_Stop = DailyTime(e.GetAttribute("stop"));
                i.m_Title = e["title"].InnerText;
                i.m_Desc = (e["desc"] == null) ? "" : e["desc"].InnerText;
                m_Epg.Add(i);
            }
            m_pCurrent = (TChannel*)Marshal.AllocHGlobal(sizeof(TChannel));
            m_pCurrent->m_Managed = IntPtr.Zero;
            m_Timer = new System.Threading.Timer(Tick, null, 250, 250);
        }

        /// <summary>The sections of a data file in order (the channel files' record format; ';' starts a comment).</summary>
        internal static List<CSection> ReadSections(string name)
        {
            return ChFormat.List.ReadRecords(Path.Combine(m_Dir, "NativeEngine", name)).ConvertAll(r => new CSection(r));
        }

        /// <summary>[S:position:kHz:H|V], [C:kHz] or [T:kHz]; keys that are numbers are services.</summary>
        private static CTransponder ReadTransponder(CSection s)
        {
            string[] k = s.m_Name.Split(':');
            CTransponder t = new CTransponder();
            t.m_Type = (k[0] == "S") ? ETunerTypes.DVB_S : (k[0] == "C") ? ETunerTypes.DVB_C : ETunerTypes.DVB_T;
            if (t.m_Type == ETunerTypes.DVB_S)
            {
                t.m_Position = int.Parse(k[1]);
                t.m_Frequency = int.Parse(k[2]);
                t.m_IsVert = k[3] == "V";
            }
            else
            {
                t.m_Frequency = int.Parse(k[1]);
            }
            t.m_NID = ushort.Parse(s.Get("NID", "0"));
            t.m_TID = ushort.Parse(s.Get("TID", "0"));
            t.m_Network = s.Get("Network", "");
            t.m_Level = int.Parse(s.Get("Level", "0"));
            foreach (string[] kv in s.m_Keys)
            {
                ushort sid;
                if (!ushort.TryParse(kv[0], out sid))
                    continue;
                string[] f = kv[1].Split(';');
                CService v = new CService();
                v.m_SID = sid;
                v.m_Name = f[0];
                v.m_Provider = f[1];
                v.m_PMT = ushort.Parse(f[2]);
                string[] video = f[3].Split(':');
                v.m_Video = ushort.Parse(video[0]);
                v.m_bH264 = video.Length > 1;
                string[] audio = f[4].Split(',');
                v.m_Audio = new CChannelLngStream[audio.Length];
                for (int i = 0; i < audio.Length; i++)
                {
                    string[] a = audio[i].Split(':');
                    v.m_Audio[i].m_StreamType = EStreamTypes.Audio;
                    v.m_Audio[i].m_Pid = short.Parse(a[0]);
                    v.m_Audio[i].m_LanguageID = new CLanguageID((uint)(a[1][0] | (a[1][1] << 8) | (a[1][2] << 16)));
                }
                v.m_Teletext = ushort.Parse(f[5]);
                v.m_bScrambled = f[6] == "CA";
                t.m_Services.Add(v);
            }
            return t;
        }

        private static TimeSpan DailyTime(string hhmm)
        {
            return new TimeSpan(int.Parse(hhmm.Substring(0, 2)), int.Parse(hhmm.Substring(2, 2)), 0);
        }

        private static byte[] NullPacket()
        {
            byte[] p = new byte[188];
            for (int i = 0; i < p.Length; i++)
                p[i] = 0xFF;
            p[0] = 0x47;
            p[1] = 0x1F;
            p[3] = 0x10;
            return p;
        }

        internal static AV.CSettings DefaultAV()
        {
            AV.CSettings s = new AV.CSettings();
            s.m_Volume = 80;
            s.m_dwBrightness = s.m_dwContrast = s.m_dwSaturation = s.m_dwHue = 128;
            s.m_AgcPeriud = TimeSpan.FromSeconds(3);
            s.m_TsMode = ETimeShiftMode.TSM_Memory;
            s.m_TsBufferSize = 256L << 20;
            s.m_MinCacheSize = 256 << 10;
            s.m_CacheSize = 1024 << 10;
            s.m_MaxRecordSpeed = 4096 << 10;
            s.m_TsFileName = Path.Combine(Path.GetTempPath(), "timeshift.ts");
            s.m_VideoGraph = "tv..xgr";
            s.m_VideoAC3Graph = "ac3..xgr";
            s.m_VideoAvcGraph = "avc..xgr";
            s.m_RadioGraph = "radio..xgr";
            s.m_VrType = AV.ERenderType.VRT_VMR9;
            s.m_DisplayRatio = ERatio.r16_9;
            s.m_AudioRender = new AV.CDsFilterInfo();
            s.m_AudioRender.m_Name = "";
            s.m_AudioAc3Render = new AV.CDsFilterInfo();
            s.m_AudioAc3Render.m_Name = "";
            s.m_ColorProfileFile = "";
            s.m_Mosaic_ChannelsAtOnce = 4;
            return s;
        }

        internal static CRecord.CRecordSettings DefaultRecord()
        {
            CRecord.CRecordSettings s = new CRecord.CRecordSettings();
            s.m_Directory1 = s.m_Directory2 = s.m_Directory3 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            s.m_SplitBySize = 4L << 30;
            s.m_SplitByTime = TimeSpan.FromHours(1);
            s.m_MinFileRec = TimeSpan.FromSeconds(10);
            s.m_bAllAudioStreams = true;
            return s;
        }

        internal static COptions DefaultOptions()
        {
            COptions o = new COptions();
            o.m_bPsiCheckCRC = true;
            o.m_bResfeshLevel = true;
            o.m_bPlayTimePmtParser = true;
            o.m_bPlayTimePatParser = true;
            o.m_PositionerDelayPerDegree = TimeSpan.FromSeconds(1);
            return o;
        }

        /// <summary>The serializer of the kept state; a render type is kept whatever its number (CRenderTypeSurrogate).</summary>
        private static DataContractSerializer StateSerializer()
        {
            return new DataContractSerializer(typeof(CState), null, int.MaxValue, false, false, new CRenderTypeSurrogate());
        }

        /// <summary>
        /// Writes AV.ERenderType as its name, or as its number where the enum names none: the native engine keeps
        /// any number it is given (AudioVideoSettingsForm passes the index of the renderer list).
        /// </summary>
        private class CRenderTypeSurrogate : IDataContractSurrogate
        {
            public Type GetDataContractType(Type type) { return (type == typeof(AV.ERenderType)) ? typeof(CRenderTypeText) : type; }
            public object GetObjectToSerialize(object obj, Type targetType) { return (obj is AV.ERenderType) ? new CRenderTypeText(obj.ToString()) : obj; }
            public object GetDeserializedObject(object obj, Type targetType) { return (obj is CRenderTypeText) ? Enum.Parse(targetType, ((CRenderTypeText)obj).m_Text) : obj; }
            public object GetCustomDataToExport(System.Reflection.MemberInfo memberInfo, Type dataContractType) { return null; }
            public object GetCustomDataToExport(Type clrType, Type dataContractType) { return null; }
            public void GetKnownCustomDataTypes(System.Collections.ObjectModel.Collection<Type> customDataTypes) { }
            public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData) { return null; }
            public System.CodeDom.CodeTypeDeclaration ProcessImportedType(System.CodeDom.CodeTypeDeclaration typeDeclaration, System.CodeDom.CodeCompileUnit compileUnit) { return typeDeclaration; }
        }

        /// <summary>A render type as the text of its element, as the serializer writes an enum.</summary>
        private class CRenderTypeText : System.Xml.Serialization.IXmlSerializable
        {
            public string m_Text;

            public CRenderTypeText() { }
            public CRenderTypeText(string text) { m_Text = text; }
            public System.Xml.Schema.XmlSchema GetSchema() { return null; }
            public void ReadXml(XmlReader reader) { m_Text = reader.ReadElementContentAsString(); }
            public void WriteXml(XmlWriter writer) { writer.WriteString(m_Text); }
        }

        internal void Save()
        {
            using (FileStream f = File.Create(Path.Combine(m_Dir, "NativeEngineState.xml")))
                StateSerializer().WriteObject(f, m_State);
        }

        /// <summary>Copies the public fields of one settings object into another of its class.</summary>
        internal static void CopyFields(object from, object to)
        {
            foreach (System.Reflection.FieldInfo f in from.GetType().GetFields())
                f.SetValue(to, f.GetValue(from));
        }

        internal static object Target(IntPtr handle)
        {
            return (handle == IntPtr.Zero) ? null : GCHandle.FromIntPtr(handle).Target;
        }

        internal static string Key(CDeviceID id)
        {
            return id.m_Type + ":" + id.m_SubID + ":" + id.m_DllID;
        }

        /// <summary>
        /// Runs an engine callback as the engine did: on the main window's thread while the engine runs
        /// for the window Engine.Start gave, else at once.
        /// </summary>
        internal static void Raise(Action a)
        {
            ISyncController sc = Engine.m_pSyncControl;
            if (sc != null && m_Engine.m_bStarted)
                sc.SyncController_BeginInvoke(a, new object[0]);
            else
                a();
        }

        internal CDeviceInfo FindDevice(CDeviceID id)
        {
            foreach (CDeviceInfo d in m_Devices)
                if (d.m_ID.Compare2(id) == 0)
                    return d;
            return null;
        }

        /// <summary>The tuned device, else the first enabled one.</summary>
        internal CDeviceInfo GraphDevice()
        {
            return FindDevice(m_TunedDevice) ?? m_Devices.Find(IsEnabled);
        }

        internal static bool IsEnabled(CDeviceInfo d)
        {
            return d != null && d.m_State == EDeviceState.Started;
        }

        /// <summary>How far off a tuner may be and still lock, in kHz.</summary>
        internal static int Tolerance(ETunerTypes type)
        {
            return (type == ETunerTypes.DVB_S) ? 5000 : 1000;
        }

        internal CTransponder FindTransponder(ETunerTypes type, int position, int frequency, bool vert)
        {
            foreach (CTransponder t in m_Air)
            {
                if (t.m_Type == type && Math.Abs(t.m_Frequency - frequency) <= Tolerance(type)
                    && (type != ETunerTypes.DVB_S || (t.m_IsVert == vert && t.m_Position == position)))
                    return t;
            }
            return null;
        }

        /// <summary>
        /// Sets the tuner of an enabled device; it locks when the air carries that transponder. False when
        /// the device is not an enabled tuner.
        /// </summary>
        internal bool Tune(CDeviceID dev, int position, int frequency, bool vert)
        {
            if (!IsEnabled(FindDevice(dev)))
                return false;
            m_TunedDevice = dev;
            m_Transponder = FindTransponder(dev.m_Type, position, frequency, vert);
            m_Offset = (m_Transponder == null) ? 0 : Math.Abs(m_Transponder.m_Frequency - frequency);
            m_LockTime = DateTime.UtcNow;
            return true;
        }

        internal int Quality()
        {
            int tol = Tolerance(m_Transponder.m_Type);
            return m_Transponder.m_Level * (2 * tol - m_Offset) / (2 * tol);
        }

        /// <summary>The service's stream rate in bytes per second.</summary>
        internal static int ByteRate(CService s)
        {
            return (s == null) ? 0 : ((s.m_Video != 0 ? VideoBitRate : 0) + AudioBitRate * s.m_Audio.Length) / 8;
        }

        /// <summary>Takes the PIDs, names and access of the service as its tables give them.</summary>
        internal static void FillFromService(CChannel ch, CTransponder t, CService s)
        {
            ch.m_ServiceLabel = s.m_Name;
            ch.m_ProviderName = s.m_Provider;
            ch.m_NetworkName = t.m_Network;
            ch.m_NID = t.m_NID;
            ch.m_TID = t.m_TID;
            ch.m_PMT_PID = s.m_PMT;
            ch.m_VideoPID = s.m_Video;
            ch.m_PCR_PID = (s.m_Video != 0) ? s.m_Video : (ushort)s.m_Audio[0].m_Pid;
            ch.m_VideoFormat = s.m_bH264 ? EVideoFormatType.H264 : EVideoFormatType.MPEG;
            ch.m_LngStreams = (CChannelLngStream[])s.m_Audio.Clone();
            ch.m_TeletextPID = s.m_Teletext;
            ch.SetScrambled(s.m_bScrambled);
        }

        internal static CChannel Copy(CChannel c)
        {
            CChannel r = new CChannel();
            r.Assign(c, true);
            return r;
        }

        internal CService FindService(CChannel ch)
        {
            return (m_Transponder == null) ? null : m_Transponder.m_Services.Find(s => s.m_SID == ch.m_ID.m_SID);
        }

        /// <summary>Graph 0 now plays ch (null: nothing); the view goes to the live edge and ChannelChanged follows.</summary>
        internal void SetCurrent(CChannel ch)
        {
            if (ch == null && m_Current == null)
                return;
            m_Current = ch;
            m_Service = (ch == null) ? null : FindService(ch);
            m_bPaused = false;
            m_NavBase = (DateTime.UtcNow - m_LockTime).TotalSeconds;
            m_NavFrom = DateTime.UtcNow;
            EngineFormat.Free(m_pCurrent->m_Managed);
            m_pCurrent->m_Managed = EngineFormat.Alloc(ch);
            RaiseChannelChanged();
        }

        /// <summary>
        /// ChannelChanged with a copy of the channel, then its programme guide events and the OSD call that
        /// shows (or, without events, hides) the programme line.
        /// </summary>
        internal void RaiseChannelChanged()
        {
            CChannel ch = (m_Current == null) ? null : Copy(m_Current);
            List<CEPGEvent2> events = Events(m_Service, m_Transponder);
            Raise(delegate
            {
                ChannelChanged(ch);
                foreach (CEPGEvent2 e in events)
                    EPGStreamManager.EpgRecordReceived(ch.m_ID, e);
                Module1.OsdShowCallback(null, true, events.Count > 0);
                if (m_Panel != null)
                    m_Panel.Invalidate();
            });
        }

        private static void ChannelChanged(CChannel ch)
        {
            TChannel t;
            t.m_Managed = EngineFormat.Alloc(ch);
            Module1.ChannelChangedCallback(null, 0L, (ch == null) ? null : &t);
            EngineFormat.Free(t.m_Managed);
        }

        /// <summary>
        /// The service's programmes from epg.xml, placed on yesterday, today and tomorrow: the running and
        /// the next one, or all of them in all-events mode.
        /// </summary>
        internal List<CEPGEvent2> Events(CService s, CTransponder t)
        {
            List<CEPGEvent2> list = new List<CEPGEvent2>();
            if (s == null)
                return list;
            for (int d = -1; d <= 1; d++)
            {
                foreach (CEpgItem i in m_Epg)
                {
                    DateTime start = DateTime.Today.AddDays(d) + i.m_Start;
                    TimeSpan len = (i.m_Stop > i.m_Start) ? i.m_Stop - i.m_Start : i.m_Stop - i.m_Start + TimeSpan.FromDays(1);
                    if (i.m_Channel != s.m_Name || (!m_bAllEpgEvents && (start + len <= DateTime.Now || list.Count == 2)))
                        continue;
                    CEPGEvent2 e = new CEPGEvent2(i.m_Title, i.m_Desc);
                    e.m_UtcTime = start.ToUniversalTime();
                    e.m_Duration = len;
                    e.m_TID = t.m_TID;
                    e.m_NID_SourceID = t.m_NID;
                    list.Add(e);
                }
            }
            return list;
        }

        // The view position: the file's own, or the live channel's within the time-shift buffer.
        internal double NavEnd()
        {
            return (m_PlayFile != null) ? (double)m_PlaySize / PlaybackByteRate : (DateTime.UtcNow - m_LockTime).TotalSeconds;
        }

        internal double NavBegin()
        {
            if (m_PlayFile != null)
                return 0;
            int rate = ByteRate(m_Service);
            double buffer = (m_State.m_AV.m_TsMode == ETimeShiftMode.TSM_Disabled || rate == 0) ? 0 : (double)m_State.m_AV.m_TsBufferSize / rate;
            return Math.Max(0, NavEnd() - buffer);
        }

        internal double NavPos()
        {
            double p = m_bPaused ? m_NavBase : m_NavBase + (DateTime.UtcNow - m_NavFrom).TotalSeconds;
            return Math.Max(NavBegin(), Math.Min(p, NavEnd()));
        }

        /// <summary>False when neither a file nor a channel plays.</summary>
        internal bool NavSeek(double seconds)
        {
            if (m_PlayFile == null && m_Current == null)
                return false;
            m_NavBase = Math.Max(NavBegin(), Math.Min(seconds, NavEnd()));
            m_NavFrom = DateTime.UtcNow;
            return true;
        }

        internal bool Play(string file)
        {
            if (!File.Exists(file))
                return false;
            lock (this)
            {
                m_PlayFile = file;
                m_PlaySize = new FileInfo(file).Length;
                m_bPaused = false;
                NavSeek(0);
            }
            Raise(delegate
            {
                FilePlaybackStarted(file);
                if (m_Panel != null)
                    m_Panel.Invalidate();
            });
            return true;
        }

        private static void FilePlaybackStarted(string file)
        {
            fixed (char* p = file)
                Module1.FilePlaybackStartedCallback(null, 0L, p);
        }

        /// <summary>Ends file playback (FilePlaybackFinished); the live channel, if any, plays again.</summary>
        internal bool StopPlayback()
        {
            if (m_PlayFile == null)
                return false;
            m_PlayFile = null;
            Raise(delegate
            {
                Module1.FilePlaybackFinishedCallback(null, 0L);
                if (m_Panel != null)
                    m_Panel.Invalidate();
            });
            m_bPaused = false;
            NavSeek(NavEnd());
            if (m_Current != null)
                RaiseChannelChanged();
            return true;
        }

        internal bool RecordStart(string name)
        {
            lock (this)
            {
                if (m_Rec != null || m_Current == null)
                    return false;
                if (name.Length == 0)
                    name = string.Concat((m_Current.m_Caption + DateTime.Now.ToString(" yyyy-MM-dd HH-mm-ss")).Split(Path.GetInvalidFileNameChars())) + ".ts";
                m_RecFile = Path.Combine(m_State.m_RecordDirectory, name);
                m_Rec = new FileStream(m_RecFile, FileMode.Create, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
                m_RecStart = DateTime.UtcNow;
                m_RecWritten = 0;
                m_RecByteRate = ByteRate(m_Service);
            }
            Raise(delegate { Module1.RecordStatusUpdateCallback(null, true); });
            return true;
        }

        internal bool RecordStop()
        {
            lock (this)
            {
                if (m_Rec == null)
                    return false;
                m_Rec.Close();
                m_Rec = null;
            }
            Raise(delegate { Module1.RecordStatusUpdateCallback(null, false); });
            return true;
        }

        /// <summary>Writes the recording's due null packets and ends a file played to its end.</summary>
        private void Tick(object o)
        {
            lock (this)
            {
                if (m_Rec != null)
                {
                    long due = (long)((DateTime.UtcNow - m_RecStart).TotalSeconds * m_RecByteRate);
                    for (; m_RecWritten + 188 <= due; m_RecWritten += 188)
                        m_Rec.Write(m_NullPacket, 0, 188);
                    m_Rec.Flush();
                }
                if (m_PlayFile != null && !m_bPaused && NavPos() >= NavEnd())
                    StopPlayback();
            }
        }

        /// <summary>What the video window shows: the name of the channel or file and its state.</summary>
        internal void Draw(Graphics g, Rectangle r)
        {
            string text = "";
            lock (this)
            {
                if (m_PlayFile != null)
                    text = Path.GetFileName(m_PlayFile) + (m_bPaused ? "\nPaused" : "");
                else if (m_Current != null)
                    text = m_Current.m_Caption + ((m_Transponder == null) ? "\nNo signal" : (m_Service == null) ? "\nNo service"
                        : m_Service.m_bScrambled ? "\nScrambled" : m_bPaused ? "\nPaused" : "");
            }
            g.Clear(Color.Black);
            using (Font f = new Font(FontFamily.GenericSansSerif, Math.Max(8, r.Height / 12f), GraphicsUnit.Pixel))
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = sf.LineAlignment = StringAlignment.Center;
                g.DrawString(text, f, Brushes.White, r, sf);
            }
        }

        internal bool ScreenShot(string file)
        {
            if (m_Panel == null)
                return false;
            using (Bitmap b = new Bitmap(Math.Max(1, m_Panel.Width), Math.Max(1, m_Panel.Height)))
            {
                using (Graphics g = Graphics.FromImage(b))
                    Draw(g, new Rectangle(0, 0, b.Width, b.Height));
                string ext = Path.GetExtension(file).ToLowerInvariant();
                b.Save(file, (ext == ".jpg" || ext == ".jpeg") ? ImageFormat.Jpeg : (ext == ".bmp") ? ImageFormat.Bmp : ImageFormat.Png);
            }
            return true;
        }

        /// <summary>The video surface: draws what plays and hands mouse and key input to CVideoWindow's events.</summary>
        internal class CVideoPanel : Panel
        {
            public CVideoPanel()
            {
                BackColor = Color.Black;
                DoubleBuffered = true;
                SetStyle(ControlStyles.Selectable, true);
                TabStop = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                m_Engine.Draw(e.Graphics, ClientRectangle);
            }

            /// <summary>Mouse positions are given in the parent's client coordinates, where the video sits.</summary>
            private MouseEventArgs ToParent(MouseEventArgs e)
            {
                return new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);
            }

            /// <summary>
            /// The second press of a double-click is the double-click itself (a window's WM_xBUTTONDBLCLK), not a
            /// press: the press handler captures the mouse for the main window, which would take the release
            /// that completes a double-click here.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                Focus();
                MouseEventHandler handler = (e.Clicks == 2) ? CVideoWindow.OnMouseDoubleClick : CVideoWindow.OnMouseDown;
                if (handler != null)
                    handler(this, ToParent(e));
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (CVideoWindow.OnMouseUp != null)
                    CVideoWindow.OnMouseUp(this, ToParent(e));
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                base.OnKeyDown(e);
                if (CVideoWindow.OnKeyDown != null)
                    CVideoWindow.OnKeyDown(this, e);
            }
        }
    }
}
