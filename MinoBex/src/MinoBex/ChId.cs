/*
 * Defines value-type identifiers with sequential layout: filters, devices and channels. CChannelID
 * is ordered by SID, then transponder, then device. It round-trips through a text form and, for
 * DVB-S, packs frequency, polarization, position and LNB into m_TransponderIDLow. The getters and
 * setters for position and LNB read and write 16-bit fields of that word, so they must stay
 * consistent with SetDvbChannelID2.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace MinoBex {
  [StructLayout(LayoutKind.Sequential)]
  public struct CDsFilterID {
    internal ulong m_IDLo;
    internal ulong m_IDHi;
    /// <summary>
    /// Equal only when both 64-bit halves match.
    /// </summary>
    public bool Compare(CDsFilterID b) {
      return (b.m_IDLo == m_IDLo) && (b.m_IDHi == m_IDHi);
    }
  }

  [StructLayout(LayoutKind.Sequential)]
  public partial struct CDeviceID {
    public uint m_SubID;
    public ETunerTypes m_Type;
    public ulong m_DllID;

    /// <summary>
    /// The SubID difference is computed in uint and then cast, so 1 minus 2 wraps to 4294967295,
    /// which becomes -1. Only the sign is meaningful.
    /// </summary>
    public int Compare2(CDeviceID dev) {
      if (m_SubID != dev.m_SubID)
        return (int)(m_SubID - dev.m_SubID);
      if (m_Type != dev.m_Type)
        return (int)m_Type - (int)dev.m_Type;
      return m_DllID.CompareTo(dev.m_DllID);
    }

    public static CDeviceID Empty() {
      CDeviceID ret = new CDeviceID();
      ret.m_DllID = 0;
      return ret;
    }

    /// <summary>
    /// Emptiness is judged by m_DllID alone. A device with a nonzero SubID or Type but DllID 0
    /// still counts as empty.
    /// </summary>
    public bool IsEmpty() {
      return m_DllID == 0;
    }
    internal unsafe CDeviceID(ChListFormat.TDeviceID* sr) {
      FromEngineFormat(sr);
    }
    public class CUsalsSettings {
      public bool m_bEnabled;
      public double m_Latitude;
      public double m_Longitude;
    }
  }

  public class CDeviceIDref {
    public CDeviceID m_ID;
    public CDeviceIDref(CDeviceID id) {
      m_ID = id;
    }
  }

  [StructLayout(LayoutKind.Sequential)]
  public partial struct CChannelID {
    public ushort m_SID;
    public CDeviceID m_DevID;
    public ulong m_TransponderIDLow;
    public ulong m_TransponderIDHi;

    /// <summary>
    /// For example, SID 5, transponder 100/0 and a device of type 1, sub 0, dll 7 give "{5,100,0
    /// dev 1,0,7}", which PutFromString reads back.
    /// </summary>
    public string GetAsString() {
      return string.Format("{{{0},{1},{2} dev {3},{4},{5}}}"
        , m_SID
        , m_TransponderIDLow
        , m_TransponderIDHi
        , (int)m_DevID.m_Type
        , m_DevID.m_SubID
        , m_DevID.m_DllID
        );
    }

    /// <summary>
    /// Returns false on malformed text. SID and transponder fields parsed before a later failure
    /// stay overwritten, but the device type and subid are written only on success.
    /// </summary>
    public bool PutFromString(string line) {
      int pos1 = line.IndexOf('{');
      int posPoint = line.IndexOf(" dev ");
      int pos2 = line.IndexOf('}');
      string[] tok;
      if ((pos1 < 0) || (posPoint < pos1) || (pos2 < posPoint))
        return false;
      tok = line.Substring(pos1 + 1, posPoint - pos1 - 1).Split(',');
      if (tok.Length != 3)
        return false;
      if (!ushort.TryParse(tok[0], out m_SID))
        return false;
      if (!ulong.TryParse(tok[1], out m_TransponderIDLow))
        return false;
      if (!ulong.TryParse(tok[2], out m_TransponderIDHi))
        return false;

      uint typ;
      typ = 0;
      uint subid = 0;
      // The offset 5 skips the " dev " separator located by posPoint.
      tok = line.Substring(posPoint + 5, pos2 - posPoint - 5).Split(',');
      if (tok.Length != 3)
        return false;
      if (!uint.TryParse(tok[0], out typ))
        return false;
      if (!uint.TryParse(tok[1], out subid))
        return false;
      if (!ulong.TryParse(tok[2], out m_DevID.m_DllID))
        return false;
      m_DevID.m_Type = (ETunerTypes)typ;
      m_DevID.m_SubID = subid;
      return true;
    }

    public bool IsEmpty() {
      return m_SID == 0;
    }
    /// <summary>
    /// Orders by SID, then the transponder halves, then the device; 0 when the ids are equal.
    /// </summary>
    public int CompareID(CChannelID id) {
      if (m_SID != id.m_SID)
        return m_SID.CompareTo(id.m_SID);
      if (m_TransponderIDLow != id.m_TransponderIDLow)
        return m_TransponderIDLow.CompareTo(id.m_TransponderIDLow);
      if (m_TransponderIDHi != id.m_TransponderIDHi)
        return m_TransponderIDHi.CompareTo(id.m_TransponderIDHi);
      return m_DevID.Compare2(id.m_DevID);
    }
    public void SetEmpty() {
      m_SID = 0;
    }
    public bool IsTransportIdInited() {
      // For DVB-S, only the low 16 bits (frequency and polarization) decide this, because position
      // and LNB live in higher bits.
      if (m_DevID.m_Type == ETunerTypes.DVB_S) {
        return ((m_TransponderIDLow & 0xffff) != 0);
      }
      else {
        return (m_TransponderIDLow != 0) || (m_TransponderIDHi != 0);
      }
    }
    // make transponder id for DVB sources
    public void SetDvbChannelID2(int freq, bool isvert, ushort lnb, ushort position, ushort sid) {
      m_TransponderIDHi = 0;
      // Bits 0–15 hold freq/500 plus 0x8000 for vertical, bits 32–47 hold position and bits 48–63
      // hold lnb. For example, freq 11727000 vertical gives 23454 + 0x8000 = 0xDB9E in the low
      // word.
      m_TransponderIDLow = (ulong)(freq / 500 + ((isvert) ? 0x8000 : 0)) + ((ulong)lnb << 48) + ((ulong)position << 32);
      m_SID = sid;
    }
    public void SetFromChannel(CChannel ch, int lnb, int position) {
      // Any type other than IPTV and OnlineTV gets the same DVB-style id as DVB_S.
      switch (m_DevID.m_Type) {
        case ETunerTypes.DVB_S:
          SetDvbChannelID2(ch.m_Frequency, ch.m_IsVertPol, (ushort)lnb, (ushort)position, ch.m_ID.m_SID);
          break;
        case ETunerTypes.IPTV:
          SetIptvID(ch.m_Url, ch.m_ID.m_SID);
          break;
        case ETunerTypes.OnlineTV:
          // Passes whether m_VideoPID exceeds 16 as the third argument.
          SetItvID(ch.m_NetworkName, ch.m_Caption, ch.m_VideoPID > 16);
          break;
        default:
          SetDvbChannelID2(ch.m_Frequency, ch.m_IsVertPol, (ushort)lnb, (ushort)position, ch.m_ID.m_SID);
          break;
      }
    }
    public ChFormat.CDynamicListFilterItem GetScanPoint() {
      ChFormat.CDynamicListFilterItem ret = new ChFormat.CDynamicListFilterItem();
      ret.m_DeviceID = m_DevID;
      ret.m_Lnb = 0;
      ret.m_Position = 0;
      // LNB and position are decoded only for DVB-S; other sources keep 0.
      if (m_DevID.m_Type == ETunerTypes.DVB_S) {
        ret.m_Lnb = GetLnb2();
        ret.m_Position = GetPosition2();
      }
      return ret;
    }
    public int GetLnb2() {
      if (m_DevID.m_Type == ETunerTypes.DVB_S)
        return (int)((m_TransponderIDLow >> 48) & 0xffff);
      else
        return 0;
    }
    public int GetPosition2() {
      if (m_DevID.m_Type == ETunerTypes.DVB_S)
        return (int)((m_TransponderIDLow >> 32) & 0xffff);
      else
        return 0;
    }
    public void SetPosition(ushort position) {
      // The mask clears bits 32–47 before adding the new position, so the LNB and frequency bits
      // are preserved.
      m_TransponderIDLow = (m_TransponderIDLow & 0xffff0000ffffffff) + ((ulong)position << 32);
    }
    void SetLnb(ushort lnb) {
      // The mask clears bits 48–63 before adding the LNB.
      m_TransponderIDLow = (m_TransponderIDLow & 0x0000ffffffffffff) + ((ulong)lnb << 48);
    }

    internal unsafe CChannelID(ChListFormat.TChannelIdEx* sr) {
      FromEngineFormat(sr);
    }
    public static MD5CryptoServiceProvider m_Hash_MD5 = null;
    public static byte[] m_hash_managerArray = null;
  }
}
