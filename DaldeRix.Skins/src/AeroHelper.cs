/*
 * Extends the DWM glass frame into a control's client area and paints over it, for controls that
 * implement IAeroControl and are also WinForms Controls. IsCompositionEnabled gates the glass
 * work; it tries to load dwmapi.dll once, keeps that outcome in _canLoadDwmapiDll, and afterwards
 * asks DWM on each call. Initialize passes the control's AeroMargins to
 * DwmExtendFrameIntoClientArea. SetMargins and SetAllArea change those margins, and
 * PaintBackground fills the margin areas through FillBlackRegion. DrawImageAndTextOnGlass renders
 * an image and themed glow text onto a device context so they show over glass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ContentAlignment = System.Drawing.ContentAlignment;

namespace DaldeRix.Skins
{
    internal static class AeroHelper
    {
        /// <summary>
        /// Null until the first IsCompositionEnabled call, then true or false depending on whether
        /// dwmapi.dll loaded; that result is reused on every later call.
        /// </summary>
        public static bool? _canLoadDwmapiDll;

        /// <summary>
        /// Draws only when composition is on; otherwise it returns without drawing anything, image
        /// included. The image goes straight onto ctrlDC through GDI+, while the text is rendered
        /// into an offscreen 32-bit bitmap the size of ctlrct and then alpha-blended onto ctrlDC at
        /// ctlrct's position.
        /// </summary>
        public static void DrawImageAndTextOnGlass(IntPtr ctrlDC,
                                                   Image image,
                                                   string text,
                                                   Font font,
                                                   Rectangle ctlrct,
                                                   bool multyLines,
                                                   ContentAlignment imageAligment,
                                                   ContentAlignment textAlignment,
                                                   Color textColor,
                                                   bool autoEllips,
                                                   int iglowSize)
        {
            if (AeroHelper.IsCompositionEnabled())
            {
                Winapi.RECT rect = default(Winapi.RECT);
                // rect2 has rect's size but sits at 0,0, because the text is drawn in the
                // offscreen bitmap's own coordinates; e.g. ctlrct at (10,5) sized 100x20 gives
                // rect2 (0,0,100,20).
                Winapi.RECT rect2 = default(Winapi.RECT);
                rect.left = ctlrct.Left;
                rect.right = ctlrct.Right;
                rect.top = ctlrct.Top;
                rect.bottom = ctlrct.Bottom;
                rect2.left = 0;
                rect2.top = 0;
                rect2.right = rect.right - rect.left;
                rect2.bottom = rect.bottom - rect.top;
                Winapi.BLENDFUNCTION blendfunc = default(Winapi.BLENDFUNCTION);
                blendfunc.AlphaFormat = 1;
                blendfunc.BlendFlags = 0;
                blendfunc.BlendOp = 0;
                // Constant alpha 255 adds no extra fading, so only the bitmap's own pixels decide
                // what is blended onto ctrlDC.
                blendfunc.SourceConstantAlpha = byte.MaxValue;
                if (image != null)
                {
                    using (Graphics graphics = Graphics.FromHdc(ctrlDC))
                    {
                        Rectangle srcRect = new Rectangle(0, 0, image.Width, image.Height);
                        // The image keeps its pixel size and is only positioned inside ctlrct
                        // according to imageAligment.
                        Rectangle destRect = SkinControlPaint.GetAlignRectangle(ctlrct, image.Width, image.Height, imageAligment);
                        graphics.DrawImage(image, destRect, srcRect, GraphicsUnit.Pixel);
                    }
                }
                IntPtr hDC = Winapi.CreateCompatibleDC(ctrlDC);
                // Base text flags; the single-line and ellipsis bits below are OR'd in, then one
                // alignment value from the switch.
                int format = 8208;
                if (!multyLines)
                {
                    format |= 32;
                }
                if (autoEllips)
                {
                    format |= 32768;
                }
                // An alignment outside the nine listed cases adds nothing, which leaves the same
                // flags as TopLeft.
                switch (textAlignment)
                {
                    case ContentAlignment.TopLeft:
                        format |= 0;
                        break;
                    case ContentAlignment.TopCenter:
                        format |= 1;
                        break;
                    case ContentAlignment.TopRight:
                        format |= 2;
                        break;
                    case ContentAlignment.MiddleLeft:
                        format |= 4;
                        break;
                    case ContentAlignment.MiddleCenter:
                        format |= 5;
                        break;
                    case ContentAlignment.MiddleRight:
                        format |= 6;
                        break;
                    case ContentAlignment.BottomLeft:
                        format |= 8;
                        break;
                    case ContentAlignment.BottomCenter:
                        format |= 9;
                        break;
                    case ContentAlignment.BottomRight:
                        format |= 10;
                        break;
                }
                Winapi.BITMAPINFO structure = default(Winapi.BITMAPINFO);
                // A negative height makes the DIB top-down, so row 0 is the top row, matching
                // rect2's origin at 0,0.
                structure.bmiHeader.biHeight = -(rect.bottom - rect.top);
                structure.bmiHeader.biWidth = rect.right - rect.left;
                structure.bmiHeader.biPlanes = 1;
                structure.bmiHeader.biSize = Marshal.SizeOf(typeof(Winapi.BITMAPINFOHEADER));
                structure.bmiHeader.biBitCount = 32;
                structure.bmiHeader.biCompression = 0;
                if (Winapi.SaveDC(hDC) != 0)
                {
                    IntPtr zero = IntPtr.Zero;
                    // The returned bits pointer is not read here; the section only serves as the
                    // drawing surface selected into hDC.
                    IntPtr hObject = Winapi.CreateDIBSection(hDC, ref structure, 0, out var ppvBits, IntPtr.Zero, 0);
                    if (hObject != IntPtr.Zero)
                    {
                        // The bitmap and font that hDC held before are kept so they can be
                        // reselected before the new objects are deleted.
                        zero = Winapi.SelectObject(hDC, hObject);
                        IntPtr intPtr = font.ToHfont();
                        IntPtr hObject2 = Winapi.SelectObject(hDC, intPtr);
                        // The active window caption theme part supplies the theme handle that
                        // DrawThemeTextEx draws with.
                        VisualStyleRenderer visualStyleRenderer = new VisualStyleRenderer(VisualStyleElement.Window.Caption.Active);
                        Winapi.DTTOPTS dttopts = default(Winapi.DTTOPTS);
                        dttopts.dwSize = (uint)Marshal.SizeOf(typeof(Winapi.DTTOPTS));
                        dttopts.dwFlags = 10241u;
                        dttopts.iGlowSize = iglowSize;
                        // Packs the color in the Win32 COLORREF order 0x00BBGGRR; e.g. pure red
                        // (255,0,0) yields 0x000000FF.
                        dttopts.crText = ((uint)((int)textColor.B << 16) + ((uint)textColor.G << 8) + (uint)textColor.R);
                        Winapi.DrawThemeTextEx(visualStyleRenderer.Handle, hDC, 0, 0, text, -1, format, ref rect2, ref dttopts);
                        // Copies the whole offscreen bitmap, text pixels with their alpha, onto
                        // ctrlDC at rect.left, rect.top.
                        Winapi.AlphaBlend(ctrlDC, rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top, hDC, 0, 0, rect.right - rect.left, rect.bottom - rect.top, blendfunc);
                        // GDI objects must not be deleted while selected into a DC, so the saved
                        // originals are put back first.
                        Winapi.SelectObject(hDC, zero);
                        Winapi.SelectObject(hDC, hObject2);
                        Winapi.DeleteObject(hObject);
                        Winapi.DeleteObject(intPtr);
                    }
                }
                // Runs even when SaveDC or CreateDIBSection fails, so the memory DC is freed on
                // those paths too.
                Winapi.ReleaseDC(hDC, new IntPtr(-1));
                Winapi.DeleteDC(hDC);
            }
        }
        /// <summary>
        /// Returns false without calling DWM when dwmapi.dll could not be loaded, so
        /// DwmIsCompositionEnabled is only reached once the library has loaded.
        /// </summary>
        public static bool IsCompositionEnabled()
        {
            if (!AeroHelper._canLoadDwmapiDll.HasValue)
            {
                if (Winapi.LoadLibrary("dwmapi.dll") == IntPtr.Zero)
                {
                    AeroHelper._canLoadDwmapiDll = new bool?(false);
                }
                else
                {
                    AeroHelper._canLoadDwmapiDll = new bool?(true);
                }
            }
            return AeroHelper._canLoadDwmapiDll.Value && Winapi.DwmIsCompositionEnabled();
        }
        /// <summary>
        /// Padding.All is -1 when the sides differ, so AeroMargins.All != 0 holds unless all four
        /// sides are 0; e.g. Padding(0,10,0,0) gives All = -1 and counts as enabled. A control with
        /// no form, or whose form does not implement IAeroControl, yields false.
        /// </summary>
        public static bool IsAeroEnable(Control control)
        {
            Form form = control.FindForm();
            if (AeroHelper.IsCompositionEnabled())
            {
                if (form is IAeroControl)
                {
                    return ((IAeroControl)((object)form)).AeroMargins.All != 0;
                }
                return false;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Blits a newly created 32-bit DIB section of rgn's size onto gph at rgn's position. gph's
        /// HDC is held from GetHdc until ReleaseHdc at the end, so the Graphics object is given
        /// back only when the method finishes.
        /// </summary>
        private static void FillBlackRegion(Graphics gph, Rectangle rgn)
        {
            Winapi.RECT rect = default(Winapi.RECT);
            rect.left = rgn.Left;
            rect.right = rgn.Right;
            rect.top = rgn.Top;
            rect.bottom = rgn.Bottom;
            IntPtr hdc = gph.GetHdc();
            IntPtr hDC = Winapi.CreateCompatibleDC(hdc);
            IntPtr zero = IntPtr.Zero;
            Winapi.BITMAPINFO structure = default(Winapi.BITMAPINFO);
            structure.bmiHeader.biHeight = -(rect.bottom - rect.top);
            structure.bmiHeader.biWidth = rect.right - rect.left;
            structure.bmiHeader.biPlanes = 1;
            structure.bmiHeader.biSize = Marshal.SizeOf(typeof(Winapi.BITMAPINFOHEADER));
            structure.bmiHeader.biBitCount = 32;
            structure.bmiHeader.biCompression = 0;
            if (Winapi.SaveDC(hDC) != 0)
            {
                IntPtr intPtr = IntPtr.Zero;
                IntPtr hObject = Winapi.CreateDIBSection(hDC, ref structure, 0, out intPtr, IntPtr.Zero, 0);
                if (hObject != IntPtr.Zero)
                {
                    zero = Winapi.SelectObject(hDC, hObject);
                    Winapi.BitBlt(hdc, rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top, hDC, 0, 0, 13369376);
                    Winapi.SelectObject(hDC, zero);
                }
                Winapi.DeleteObject(hObject);
            }
            Winapi.ReleaseDC(hDC, new IntPtr(-1));
            Winapi.DeleteDC(hDC);
            gph.ReleaseHdc();
        }
        private static void FillBlackRegion(Graphics gph, int x, int y, int width, int height)
        {
            AeroHelper.FillBlackRegion(gph, new Rectangle(x, y, width, height));
        }
        /// <summary>
        /// Does nothing in design mode or when composition is off. Reading Handle creates the
        /// window handle if it does not exist yet, so calling this early forces handle creation.
        /// </summary>
        public static void Initialize(IAeroControl control)
        {
            AeroHelper.ValidateControl(control);
            ISite site = ((Control)(object)control).Site;
            if (site == null || !site.DesignMode)
            {
                if (AeroHelper.IsCompositionEnabled())
                {
                    Winapi.MARGINS margins = default(Winapi.MARGINS);
                    margins.top = control.AeroMargins.Top;
                    margins.left = control.AeroMargins.Left;
                    margins.right = control.AeroMargins.Right;
                    margins.bottom = control.AeroMargins.Bottom;
                    Winapi.DwmExtendFrameIntoClientArea(((Control)(object)control).Handle, ref margins);
                }
            }
        }
        /// <summary>
        /// True only when all four margins are exactly -1, the value SetAllArea(true) assigns;
        /// other negative values return false.
        /// </summary>
        public static bool IsAllArea(IAeroControl control)
        {
            AeroHelper.ValidateControl(control);
            if (control.AeroMargins.Bottom == -1)
            {
                if (control.AeroMargins.Left == -1)
                {
                    if (control.AeroMargins.Right == -1)
                    {
                        return control.AeroMargins.Top == -1;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Four negative sides fill the whole control bounds; otherwise each positive side gets a
        /// strip along that edge of the client rectangle, and sides that are zero or negative are
        /// skipped.
        /// </summary>
        public static void PaintBackground(IAeroControl control, Graphics graphics)
        {
            AeroHelper.ValidateControl(control);
            Control ctrl = (Control)(object)control;
            ISite site = ctrl.Site;
            if (site == null || !site.DesignMode)
            {
                if (AeroHelper.IsCompositionEnabled())
                {
                    if (control.AeroMargins.All != 0)
                    {
                        if (control.AeroMargins.Bottom < 0)
                        {
                            if (control.AeroMargins.Left < 0)
                            {
                                if (control.AeroMargins.Right < 0)
                                {
                                    if (control.AeroMargins.Top < 0)
                                    {
                                        AeroHelper.FillBlackRegion(graphics, 0, 0, ctrl.Width, ctrl.Height);
                                        return;
                                    }
                                }
                            }
                        }
                        // Example: a 200x100 client area with Top 30 and Bottom 20 fills
                        // (0,0,200,30) and (0,80,200,20), since the bottom strip starts at top +
                        // height - Bottom = 0 + 100 - 20.
                        int left = ctrl.ClientRectangle.Left;
                        int top = ctrl.ClientRectangle.Top;
                        int width = ctrl.ClientRectangle.Width;
                        int height = ctrl.ClientRectangle.Height;
                        if (control.AeroMargins.Top > 0)
                        {
                            AeroHelper.FillBlackRegion(graphics, left, top, width, control.AeroMargins.Top);
                        }
                        if (control.AeroMargins.Left > 0)
                        {
                            AeroHelper.FillBlackRegion(graphics, left, top, control.AeroMargins.Left, height);
                        }
                        if (control.AeroMargins.Bottom > 0)
                        {
                            AeroHelper.FillBlackRegion(graphics, left, top + height - control.AeroMargins.Bottom, width, control.AeroMargins.Bottom);
                        }
                        if (control.AeroMargins.Right > 0)
                        {
                            AeroHelper.FillBlackRegion(graphics, left + width - control.AeroMargins.Right, top, control.AeroMargins.Right, height);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// DWM treats -1 on every side as glass across the whole window; false resets every margin
        /// to 0.
        /// </summary>
        public static void SetAllArea(IAeroControl control, bool value)
        {
            AeroHelper.ValidateControl(control);
            if (value)
            {
                control.AeroMargins = new Padding(-1);
                return;
            }
            control.AeroMargins = new Padding(0);
        }
        /// <summary>
        /// Writes margins into the caller's backing field only when it differs. The frame is
        /// reapplied and the control repainted only if the window handle already exists; otherwise
        /// the new value takes effect when Initialize is next called.
        /// </summary>
        public static void SetMargins(IAeroControl control, Padding margins, ref Padding field)
        {
            AeroHelper.ValidateControl(control);
            if (field != margins)
            {
                field = margins;
                if (((Control)(object)control).IsHandleCreated)
                {
                    AeroHelper.Initialize(control);
                    ((Control)(object)control).Invalidate();
                }
            }
        }
        /// <summary>
        /// Each method taking an IAeroControl calls this first; a null control also fails the type
        /// test and throws ArgumentException.
        /// </summary>
        private static void ValidateControl(IAeroControl control)
        {
            if (!(control is Control))
            {
                throw new ArgumentException("Control mast be type '" + typeof(Control).FullName + "'.", "control");
            }
        }
    }
}
