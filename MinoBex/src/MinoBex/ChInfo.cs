/*
 * Holds per-channel data. CLanguageID packs an ISO 639 code into a uint and maps it to culture
 * names. CChannelLngStream describes one elementary stream, and its fields are also read as CA
 * values by the getters. CChannel holds a channel's tuning, PID and display settings together with
 * its CChannelID. Language lookups share one lazily built, sorted table of neutral cultures.
 * AssignNotManualProperties copies engine-derived fields while keeping per-channel display
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime.InteropServices;

namespace MinoBex {
  [StructLayout(LayoutKind.Sequential)]
  public struct CLanguageID {
    uint m_ID;
    internal unsafe void FromPChar(sbyte* b) {
      // Reads four bytes but keeps the low three, so a fourth byte after the code is dropped.
      m_ID = (uint)(*(int*)b & 0x00ffffff);
    }
    /// <summary>
    /// Writes four bytes, so dest needs room for four.
    /// </summary>
    internal unsafe void GetAsPChar(sbyte* dest) {
      *(int*)dest = (int)m_ID;
    }

    public uint UIntValue {
      get { return m_ID; }
      set { m_ID = value; }
    }
    public CLanguageID(uint id) {
      m_ID = id;
    }
    public bool Compare(CLanguageID v) {
      return m_ID == v.m_ID;
    }

    /// <summary>
    /// The three-letter ISO 639 code, one byte per letter from the low byte up ("eng"); "" when
    /// none is set.
    /// </summary>
    public string GetLanguageID() {
      string s = "";
      for (uint v = m_ID; (v & 0xff) != 0; v >>= 8)
        s += (char)(v & 0xff);
      return s;
    }
    /// <summary>
    /// The English name of the language, or def when the code is not a known language.
    /// </summary>
    public string GetLanguage(string def) {
      string id = GetLanguageID();
      foreach (string[] l in Languages()) {
        if (l[0] == id)
          return l[1];
      }
      return def;
    }
    /// <summary>
    /// Sets the code of the language with this English name (ignoring case); an unknown name
    /// leaves the id unchanged.
    /// </summary>
    public void SetByLanguage(string language) {
      foreach (string[] l in Languages()) {
        if (string.Compare(l[1], language, StringComparison.OrdinalIgnoreCase) == 0) {
          // Packs the letters with the first letter in the low byte, which mirrors GetLanguageID.
          // For example, "eng" becomes 0x676E65.
          m_ID = (uint)(l[0][0] | (l[0][1] << 8) | (l[0][2] << 16));
          return;
        }
      }
    }
    /// <summary>
    /// Every known language as "[code] Name", for example "[eng] English".
    /// </summary>
    public static StringCollection GetList() {
      StringCollection ret = new StringCollection();
      foreach (string[] l in Languages())
        ret.Add(string.Format("[{0}] {1}", l[0], l[1]));
      return ret;
    }
    static string[][] m_Languages;
    /// <summary>
    /// Code and English name of each neutral culture, one entry per code, by name.
    /// </summary>
    static string[][] Languages() {
      // Built once, on the first call, and reused after that.
      if (m_Languages == null) {
        List<string[]> l = new List<string[]>();
        foreach (CultureInfo ci in CultureInfo.GetCultures(CultureTypes.NeutralCultures)) {
          string code = ci.ThreeLetterISOLanguageName;
          // Skips the invariant culture (empty name) and codes that are not three letters. The
          // first culture seen with a given code wins.
          if (ci.Name.Length > 0 && code.Length == 3 && !l.Exists(x => x[0] == code))
            l.Add(new string[] { code, ci.EnglishName });
        }
        // Sorting by English name, ignoring case, sets the order used by GetList and the name
        // lookups.
        l.Sort((x, y) => string.Compare(x[1], y[1], StringComparison.OrdinalIgnoreCase));
        m_Languages = l.ToArray();
      }
      return m_Languages;
    }
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct CChannelLngStream {
    public EStreamTypes m_StreamType;
    public sbyte m_SubType;
    public CLanguageID m_LanguageID;
    public short m_composition_page_id_PageNumber;
    public short m_ancillary_page_id_MagazineNumber;
    public short m_Pid;

    /// <summary>
    /// Teletext page number: magazine 0 stands for 8, and the page byte holds two decimal digits in
    /// nibbles. For example, magazine 0 and page 0x88 give 800 + 80 + 8 = 888.
    /// </summary>
    public int GetChannelNumber() {
      int m;

      m = ((m_ancillary_page_id_MagazineNumber == 0) ? 8 : m_ancillary_page_id_MagazineNumber);
      return m * 100 + (m_composition_page_id_PageNumber >> 4) * 10 + (m_composition_page_id_PageNumber & 15);
    }
    /// <summary>
    /// The inverse of GetChannelNumber. For example, 888 gives page 8 + (8 &lt;&lt; 4) = 0x88, and
    /// v = 8 is stored as magazine 0.
    /// </summary>
    public void SetByNumber(int v) {
      m_composition_page_id_PageNumber = (short)((v % 10) + (((v % 100) / 10) << 4));
      v = v / 100;
      m_ancillary_page_id_MagazineNumber = (short)((v == 8) ? 0 : v);
    }
    /// <summary>
    /// For CA streams the same fields are read differently: magazine as CA type, page as EMM, PID
    /// as ECM and language id as provider id.
    /// </summary>
    public ushort GetCaType() {
      return (ushort)m_ancillary_page_id_MagazineNumber;
    }
    public ushort GetEMM() {
      return (ushort)(m_composition_page_id_PageNumber);
    }
    public ushort GetECM() {
      return ((ushort)m_Pid);
    }
    public uint GetProviderID() {
      return m_LanguageID.UIntValue;
    }
    public bool IsAudioStream() {
      return m_StreamType == EStreamTypes.Audio;
    }
  }

  public partial class CChannel : IDisposable {
    public CChannelID m_ID;
    public string m_Caption;
    public string m_ProviderName;
    public string m_NetworkName;
    /// <summary>
    /// The service name as broadcast (SDT); m_Caption is the name shown, which the user may change.
    /// </summary>
    public string m_ServiceLabel;
    public ushort m_VideoPID;
    public ushort m_TeletextPID;
    public CLanguageID m_TeletextLng;
    public ushort m_PCR_PID;
    public ushort m_PMT_PID;

    public ushort m_ECM_PID;
    public ushort m_NID;
    public ushort m_TID;
    public CChannelLngStream[] m_LngStreams;
    public sbyte m_CurrentAudio;
    public sbyte m_CurrentSubtitle;
    public byte m_ChannelMask;
    public int m_Frequency;     // kHz
    public int m_SymbolRate;    // kS/s
    public EModulationValues m_Modulation;
    public bool m_IsVertPol;
    public bool m_bIsDVB_S2;
    public EFecValues m_FEC;
    public sbyte m_Quality;     // [0-100] percents
    public sbyte m_Level;     // [0-100] percents
    public EChFlags m_Flags;
    public int m_ChannelNumber;
    public bool m_IsCanUpdate;
    public ERatio m_Ratio;
    public int m_Zoom;
    public ELetterBox m_LetterBox;
    public bool m_AdultChannel;
    public EVideoFormatType m_VideoFormat;
    public EPilotValues m_Pilot;
    public ERollOffValues m_RollOff;
    public string m_Url;
    public ushort m_ChCounter;
    public E3DFormat m_3DFormat;
    public EScannerTag m_ScannerTag;
    public enum EScannerTag { 
      Unknow = 0,
      New,
      Updated,
      Lost,
    }

    internal unsafe CChannel(ChListFormat.TChannelInfoStruct* st) {
      FromEngineFormat(st);
    }
    public CChannel()
      : base() {
      ResetFields();
    }
    public CChannel(CChannelID id)
      : base() {
      ResetFields();
      m_ID = id;
    }
    private void ReleaseFields() {
      if (m_LngStreams != null)
        m_LngStreams = null;
      m_Caption = null;
      m_NetworkName = null;
      m_LngStreams = null;
      m_ProviderName = null;
      m_Url = null;
      m_ServiceLabel = null;
    }
    /// <summary>
    /// Copies every field except m_IsCanUpdate, m_Ratio, m_Zoom, m_LetterBox and m_ChCounter.
    /// Caption and channel number are copied only when bIncludeCaption is set. The scanner tag is
    /// reset to Unknow.
    /// </summary>
    public void AssignNotManualProperties(CChannel channel, bool bIncludeCaption) {
      m_ID = channel.m_ID;
      if (bIncludeCaption) {
        m_Caption = channel.m_Caption;
        m_ChannelNumber = channel.m_ChannelNumber;
      }
      m_ProviderName = channel.m_ProviderName;
      m_NetworkName = channel.m_NetworkName;
      m_ServiceLabel = channel.m_ServiceLabel;
      m_VideoPID = channel.m_VideoPID;
      m_TeletextPID = channel.m_TeletextPID;
      m_TeletextLng = channel.m_TeletextLng;
      m_PCR_PID = channel.m_PCR_PID;
      m_PMT_PID = channel.m_PMT_PID;
      m_ECM_PID = channel.m_ECM_PID;
      m_Frequency = channel.m_Frequency;
      m_NID = channel.m_NID;
      m_TID = channel.m_TID;
      if (channel.m_LngStreams == null) {
        m_LngStreams = null;
      }
      else {
        // A new array receives copies of the struct elements, so later edits to either channel's
        // streams do not affect the other.
        m_LngStreams = new CChannelLngStream[channel.m_LngStreams.Length];
        Array.Copy(channel.m_LngStreams, m_LngStreams, channel.m_LngStreams.Length);
      }
      m_CurrentAudio = channel.m_CurrentAudio;
      m_CurrentSubtitle = channel.m_CurrentSubtitle;
      m_ChannelMask = channel.m_ChannelMask;
      m_SymbolRate = channel.m_SymbolRate;
      m_Modulation = channel.m_Modulation;
      m_IsVertPol = channel.m_IsVertPol;
      m_bIsDVB_S2 = channel.m_bIsDVB_S2;
      m_FEC = channel.m_FEC;
      m_Quality = channel.m_Quality;
      m_Level = channel.m_Level;
      m_Flags = channel.m_Flags;
      m_AdultChannel = channel.m_AdultChannel;
      m_VideoFormat = channel.m_VideoFormat;
      m_3DFormat = channel.m_3DFormat;
      m_Pilot = channel.m_Pilot;
      m_RollOff = channel.m_RollOff;
      m_Url = channel.m_Url;
      m_ScannerTag = EScannerTag.Unknow;
    }
    public EImageIndex GetImageIndex() {
      // Two icons per channel type, an unscrambled one and then a scrambled one. For example, type
      // 2 scrambled gives 2*2 + 1 + 1 = 6.
      return (EImageIndex)((int)GetChannelType() * 2 + 1 + (IsScrambled() ? 1 : 0));
    }
    public void SetScrambled(bool b) {
      // Clears the Scrambled bit before setting it again, so other flags are preserved.
      m_Flags = (m_Flags & ~EChFlags.Scrambled) | ((b) ? EChFlags.Scrambled : EChFlags.NoFlags);
    }
    public bool IsScrambled() {
      return (m_Flags & EChFlags.Scrambled) != 0;
    }
    public bool IsSameTransponder(CChannel b) {
      // Ignores the SID: channels match when the device and both transponder halves are equal.
      return ((b.m_ID.m_DevID.Compare2(m_ID.m_DevID) == 0)
        && (b.m_ID.m_TransponderIDLow == m_ID.m_TransponderIDLow) && (b.m_ID.m_TransponderIDHi == m_ID.m_TransponderIDHi)
        );
    }
    /// <summary>
    /// True only for the listed position values.
    /// </summary>
    public static bool IsDishNetwork2(int idp) {
      switch (idp) {
        case 2120:
        case 2985:
        case 2390:
        case 2410:
        case 2500:
        case 2751:
        case 2830:
          return true;
      }
      return false;
    }
    public bool IsDishNetwork2() {
      return IsDishNetwork2(m_ID.GetPosition2());
    }
    /// <summary>
    /// A leading '?' marks encrypted text. Null, empty or '?'-prefixed values give "".
    /// </summary>
    public static string GetIfNotCrypt(string b) {
      return ((b == null) || (b.Length < 1) || (b[0] == '?')) ? "" : b;
    }
    public static bool IsCryptUrl(string b) {
      // Requires more than one character, so a lone "?" is not a crypt URL, though GetIfNotCrypt
      // still blanks it.
      return ((b != null) && (b.Length > 1) && (b[0] == '?'));
    }
    public static bool IsEmptyName(string s) {
      // Names starting with "noname " count as empty, as do null and "".
      return ((string.IsNullOrEmpty(s) || ((s.Length >= 7) && (s.Substring(0, 7) == "noname "))));
    }
    /// <summary>
    /// Sets the defaults: quality and level 100, MPEG, 2D, no letterbox and updatable. It leaves
    /// the id, names and tuning fields untouched.
    /// </summary>
    internal void ResetFields() {
      this.m_LngStreams = null;
      this.m_ECM_PID = 0;
      this.m_ChannelMask = 0;
      this.m_Quality = 100;
      this.m_Level = 100;
      this.m_ChannelNumber = 0;
      this.m_AdultChannel = false;
      this.m_VideoFormat = EVideoFormatType.MPEG;
      this.m_ScannerTag = EScannerTag.Unknow;
      this.m_IsCanUpdate = true;
      this.m_ChCounter = 0;

      this.m_Ratio = ERatio.rUnknow;
      this.m_LetterBox = ELetterBox.LBM_NONE;
      this.m_Zoom = 0;
      this.m_3DFormat = E3DFormat.m2D;
      this.m_Url = null;
    }


    #region IDisposable Members

    /// <summary>
    /// Only managed references are dropped here, and no native memory is freed.
    /// </summary>
    protected virtual void Dispose(bool b) {
      if (b)
        ReleaseFields();
    }
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
