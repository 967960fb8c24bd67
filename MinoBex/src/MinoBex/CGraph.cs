/*
 * Wraps a numeric graph id and forwards selection, closing, current-channel lookup and PMT-based
 * channel updates to the native Module1 functions for that id. Id 0 means the current graph and -1
 * an invalid one. Only the id constructor creates a Record; the parameterless one leaves it null.
 * Equality compares ids only, so two instances for the same id are equal.
 */
using System;

namespace MinoBex {
  public class CGraph : IEquatable<CGraph> {
    long m_ID;
    CVideoWindow m_pVideoWindow;
    public CRecord Record;

    public CGraph()
      : base() {
      m_ID = 0;
      m_pVideoWindow = null;
      Record = null;
    }
    /// <summary>
    /// GetCurrentValue and GetInvalid use this constructor with the reserved ids 0 and -1.
    /// </summary>
    internal CGraph(long v)
      : base() {
      m_ID = v;
      m_pVideoWindow = null;
      Record = new CRecord(this);
    }
    internal long GetID() {
      return m_ID;
    }
    internal void Set(long v) {
      m_ID = v;
    }
    public static CGraph GetCurrentValue() {
      return new CGraph(0);
    }
    public static CGraph GetInvalid() {
      return new CGraph(-1);
    }
    #region IEquatable<CGraph> Members

    public virtual bool Equals(CGraph obj) {
      return IsSame(obj);
    }

    #endregion
    public bool IsSame(CGraph obj) {
      return obj.m_ID == m_ID;
    }
    public bool IsCurrent() {
      return m_ID == 0;
    }
    public bool IsInvalid() {
      return m_ID == -1;
    }
    public CVideoWindow GetVideoWindow() {
      return m_pVideoWindow;
    }
    public void SetVideoWindow(CVideoWindow v) {
      m_pVideoWindow = v;
    }
    public bool Select() {
      return Module1.VideoWindow_SelectGraph(m_ID);
    }
    public bool Close() {
      return Module1.VideoWindow_CloseGraph(m_ID);
    }
    /// <summary>
    /// Returns null when the engine reports no current channel for this graph. Otherwise it builds
    /// a CChannel from the engine's channel struct.
    /// </summary>
    public unsafe CChannel GetCurrentChannel() {
      ChListFormat.TChannelInfoStruct* p;
      CChannel ret = null;

      p = (ChListFormat.TChannelInfoStruct*) Module1.Engine_GetCurrentChannel(m_ID);
      if (p == null)
        return null;
      ret = new CChannel(p);
      return ret;
    }

    public bool Scanner_UpdateCurrentChannelFromPlayTimePmtTable() {
      return Module1.Scanner_PlayTimePmtParser_UpdateCurrentChannel(m_ID);
    }

    public class CMediaChannelStatus {
      public bool m_bCrypted;
      public bool m_bNoKey;
      public bool m_bTrafficPressent;
    }
  }
}
