/*
 * Wraps the engine's recording calls for one graph, together with the global record settings and
 * record folder. Instance methods pass the owner's id on every call; the static ones need no
 * graph. GetStatus fills an engine struct and copies it into a managed CRecordStatus. GetSettings
 * and SetSettings hand the engine a GCHandle to a CRecordSettings for the engine to fill or read,
 * and free it as soon as the call returns.
 */
using System;

namespace MinoBex {
  /// <summary>
  /// Record control bound to one graph; every call uses the owner's current id, so a later
  /// CGraph.Set redirects it.
  /// </summary>
  public class CRecord {
    CGraph m_Owner;
    internal CRecord(CGraph v) {
      m_Owner = v;
    }
    public bool IsRecording() {
      return Module1.Record_IsRecording(m_Owner.GetID());
    }
    public bool Stop() {
      return Module1.Record_Stop(m_Owner.GetID());
    }
    /// <summary>
    /// The name is pinned only for the engine call; a null fileName passes a null pointer.
    /// </summary>
    public unsafe bool Start(string fileName) {
      fixed (char* p = fileName) {
        return Module1.Record_Start(m_Owner.GetID(), p);
      }
    }
    public unsafe CRecordStatus GetStatus() {
      TRecordStatus st;
      // The struct is initialised by the engine before it is filled. The elapsed time is then read
      // through TimeSpanGetValue and taken as ticks.
      Module1.RecordStatusConstruct(&st);
      Module1.Record_GetStatus(m_Owner.GetID(), &st);
      CRecordStatus ret = new CRecordStatus();
      ret.m_Elapsed = TimeSpan.FromTicks(Module1.TimeSpanGetValue(&st.m_Elapsed));
      ret.m_FreeOnDisk = st.m_FreeOnDisk;
      ret.m_FileSize = st.m_FileSize;
      // The file name is copied up to its first zero char.
      ret.m_FileName = new string(st.m_FileName);
      return ret;
    }
    public static unsafe CRecordSettings GetSettings() {
      CRecordSettings s = new CRecordSettings();
      TRecordSettings st;
      // The engine fills s through this handle during the call. Freeing it afterwards means the
      // handle no longer keeps s alive, and s is returned as a plain object.
      st.m_Managed = EngineFormat.Alloc(s);
      Module1.Record_GetSettings(&st);
      EngineFormat.Free(st.m_Managed);
      return s;
    }
    public static unsafe bool SetSettings(CRecordSettings s) {
      TRecordSettings st;
      // The engine reads s through the handle during this call only; the result of the call is
      // returned after the handle is freed.
      st.m_Managed = EngineFormat.Alloc(s);
      bool ret = Module1.Record_SetSettings(&st);
      EngineFormat.Free(st.m_Managed);
      return ret;
    }
    /// <summary>
    /// The folder new recordings go to.
    /// </summary>
    public static unsafe string GetCurrentDirectory() {
      // A 260-char buffer is cleared first, so if the engine writes nothing the result is an empty
      // string.
      char* buf = stackalloc char[260];
      buf[0] = '\0';
      Module1.Record_GetCurrentDirectory(buf, 260);
      return new string(buf);
    }
    public static unsafe bool SetCurrentDirectory(string dir) {
      fixed (char* p = dir) {
        return Module1.Record_SetCurrentDirectory(p);
      }
    }

    public class CRecordSettings {
      /// <summary>
      /// Encoder choice and rates for transcoding one source type.
      /// </summary>
      public struct CTranscoderParams {
        public CDsFilterID m_VideoEncoder;
        public int m_VideoBitrate;
        public int m_VideoQuality;
        public int m_NewWidth, m_NewHeight;
        public bool m_bResize;
        public CDsFilterID m_AudioEncoder;
        public int m_AudioBitrate;
      }

      /// <summary>
      /// A separate output format and transcoder set for each source type.
      /// </summary>
      public ERecordFormat m_Mpeg2TvChannels;
      public ERecordFormat m_h264TvChannels;
      public ERecordFormat m_RadioChannels;
      public ERecordFormat m_InternetTV;
      public ERecordFormat m_InternetRadio;

      public CTranscoderParams m_Mpeg2TvTranscoderParams;
      public CTranscoderParams m_h264TvTranscoderParams;
      public CTranscoderParams m_RadioTranscoderParams;
      public CTranscoderParams m_InternetTvTranscoderParams;
      public CTranscoderParams m_InternetRadioTranscoderParams;

      public string m_Directory1;
      public string m_Directory2;
      public string m_Directory3;
      /// <summary>
      /// Split limits apply only when the matching m_bDo flag is set.
      /// </summary>
      public long m_SplitBySize;
      public bool m_bDoSplitBySize;
      public TimeSpan m_SplitByTime;
      public bool m_bDoSplitByTime;
      public TimeSpan m_MinFileRec;
      public bool m_bDoMinFileRec2;
      public bool m_bAllAudioStreams;
      public bool m_bSubtitles;
    }
    /// <summary>
    /// Managed copy of the engine's record status, filled by GetStatus.
    /// </summary>
    public class CRecordStatus {
      public TimeSpan m_Elapsed;
      public long m_FreeOnDisk;
      public long m_FileSize;
      public string m_FileName;
    }
  }
}
