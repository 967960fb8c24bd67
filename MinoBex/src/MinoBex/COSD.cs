/*
 * Routes on-screen-display calls to Module1. Each window is named by a long that is cast back into
 * a native window pointer. SetOwner must run before GetMaxWindowCount, because that method reads
 * the owner's graph id. The subtitle and GUI-mode queries return static cached flags instead of
 * asking the engine, and OnHideWindow is a static callback slot shared by all instances.
 */
using System;
using System.Drawing;

namespace MinoBex {
  public struct COSD {
    internal CVideoWindow m_pOwner;
    internal void SetOwner(CVideoWindow v) {
      m_pOwner = v;
    }
    public int GetMaxWindowCount() {
      return Module1.OSD_GetMaxWindowCount(m_pOwner.m_GraphID.GetID());
    }
    /// <summary>
    /// Hides the window before deleting it. After this call, id no longer refers to a window.
    /// </summary>
    public unsafe void Destroy(long id) {
      Module1.OSD_SetWindowVisible((void*)id, false);
      Module1.OSD_DeleteWindow((void*)id);
    }
    /// <summary>
    /// GetHbitmap converts gr into a GDI bitmap handle, which is passed to the native window as its
    /// content.
    /// </summary>
    public unsafe bool Draw(long id, Bitmap gr) {
      return Module1.OSD_SetBitmap((void*)id, (HBITMAP__*)(void*)gr.GetHbitmap());
    }
    public unsafe void Show(long id, bool visible) {
      Module1.OSD_SetWindowVisible((void*)id, visible);
    }

    public class OSDWindowParams {
      public int Left, Top, Bottom, Right;
      public bool bDialog;
      public string Name;
      public int m_Transparency;
      public long m_ID;
    }

    public class COSDSettings {
      public bool m_bEnabled;
      public bool m_bHdMode;
      public bool m_bHDModePossible;
      public TimeSpan m_ShowTime;
      public int m_SubtitlesDelay;
      public bool m_bSubtitleEnabled;
      public bool m_bKeepOSDRatio;
      public bool m_bGuiMode;
      public Rectangle m_SdSubtitlesRect;
      public Rectangle m_HdSubtitlesRect;
      public Font m_SdSubtitlesFont;
      public Font m_HdSubtitlesFont;
      public Color m_SubtitlesColor;
      public Color m_SubtitlesBackColor;
      public Color m_TransparencyColor;
    }
    public delegate void COnHideWindow(CGraph graph, long wndID);
    public static COnHideWindow OnHideWindow;

    /// <summary>
    /// These caches are shared by every COSD value, since they are static.
    /// </summary>
    internal static bool m_bIsSubtitleEnabledCache;
    public static bool IsSubtitleEnabled() {
      return m_bIsSubtitleEnabledCache;
    }
    internal static bool m_bIsGuiModeCache;
    public static bool IsGuiMode() {
      return m_bIsGuiModeCache;
    }
  }
}
