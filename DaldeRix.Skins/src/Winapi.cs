/*
 * Puts the user32, gdi32, msimg32, uxtheme, dwmapi and kernel32 calls the skins need behind one
 * static class whose methods keep the Win32 signatures, except that some use Rectangle where Win32
 * uses RECT. Each wrapper reads the single flag _managed, computed once from the OS platform, and
 * either forwards to the private Native imports or returns a fixed value. On the managed path the
 * window queries find the Control behind a handle with Control.FromHandle. They therefore answer
 * only for handles owned by this process's WinForms controls, and report failure or zero for any
 * other handle.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Win32 calls used by the skins. Off Windows (Mono) the gdi32, kernel32, uxtheme and dwmapi
	/// entry points are missing, so there the window calls are answered from the Control that owns
	/// the handle and the DC calls do nothing.
	/// </summary>
	public static class Winapi
	{
		/// <summary>
		/// Indexes and flags for GetWindowLong and GetWindow; the managed GetWindowLong recognises
		/// only the two GWL indexes and returns 0 for any other.
		/// </summary>
		public const int GWL_STYLE = -16;
		public const int GWL_EXSTYLE = -20;
		public const uint WS_CAPTION = 0x00C00000;
		public const uint WS_VISIBLE = 0x10000000;
		public const uint GW_HWNDNEXT = 2;
		public const uint GW_CHILD = 5;

		/// <summary>
		/// True on every platform other than Win32NT. Every wrapper checks it before calling
		/// Native, and a P/Invoke target is only bound on its first call, so a missing DLL is never
		/// touched there.
		/// </summary>
		private static readonly bool _managed = Environment.OSVersion.Platform != PlatformID.Win32NT;

		/// <summary>
		/// Holds the four edges, not width and height; ToRECT and Rectangle.FromLTRB convert
		/// between this and Rectangle.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>
		/// The field order left, right, top, bottom differs from RECT and is the order the native
		/// side reads, since the layout is sequential.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct MARGINS
		{
			public int left;
			public int right;
			public int top;
			public int bottom;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct BLENDFUNCTION
		{
			public byte BlendOp;
			public byte BlendFlags;
			public byte SourceConstantAlpha;
			public byte AlphaFormat;
		}

		[StructLayout(LayoutKind.Sequential)]
		public struct BITMAPINFOHEADER
		{
			public int biSize;
			public int biWidth;
			public int biHeight;
			public short biPlanes;
			public short biBitCount;
			public int biCompression;
			public int biSizeImage;
			public int biXPelsPerMeter;
			public int biYPelsPerMeter;
			public int biClrUsed;
			public int biClrImportant;
		}

		/// <summary>
		/// A header followed by a single int colour slot; CreateDIBSection reads this block by
		/// reference.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct BITMAPINFO
		{
			public BITMAPINFOHEADER bmiHeader;
			public int bmiColors;
		}

		/// <summary>
		/// Passed by reference to DrawThemeTextEx; the bool fApplyOverlay marshals as a four-byte
		/// Win32 BOOL, which keeps the later fields at their native offsets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DTTOPTS
		{
			public uint dwSize;
			public uint dwFlags;
			public uint crText;
			public uint crBorder;
			public uint crShadow;
			public int iTextShadowType;
			public Point ptShadowOffset;
			public int iBorderSize;
			public int iFontPropId;
			public int iColorPropId;
			public int iStateId;
			public bool fApplyOverlay;
			public int iGlowSize;
			public IntPtr pfnDrawTextCallback;
			public IntPtr lParam;
		}

		/// <summary>
		/// Raw imports, reached only through the public wrappers after the _managed check.
		/// </summary>
		private static class Native
		{
			[DllImport("user32.dll")] public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);
			[DllImport("user32.dll")] public static extern IntPtr GetWindowDC(IntPtr hWnd);
			[DllImport("user32.dll")] public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
			[DllImport("user32.dll")] public static extern bool DestroyIcon(IntPtr hIcon);
			[DllImport("user32.dll")] public static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);
			[DllImport("user32.dll")] public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
			[DllImport("user32.dll")] public static extern bool ValidateRect(IntPtr hWnd, ref RECT rect);
			[DllImport("user32.dll")] public static extern bool InvalidateRect(IntPtr hWnd, ref RECT rect, bool erase);
			[DllImport("user32.dll")] public static extern IntPtr GetWindow(IntPtr hWnd, uint cmd);
			[DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern int GetClassName(IntPtr hWnd, char[] name, int count);
			[DllImport("user32.dll")] public static extern bool IsWindowVisible(IntPtr hWnd);
			[DllImport("gdi32.dll")] public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
			[DllImport("gdi32.dll")] public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height);
			[DllImport("gdi32.dll")] public static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);
			[DllImport("gdi32.dll")] public static extern bool DeleteObject(IntPtr obj);
			[DllImport("gdi32.dll")] public static extern bool DeleteDC(IntPtr hdc);
			[DllImport("gdi32.dll")] public static extern int SaveDC(IntPtr hdc);
			[DllImport("gdi32.dll")] public static extern bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, int rop);
			[DllImport("msimg32.dll")] public static extern bool AlphaBlend(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, BLENDFUNCTION blend);
			[DllImport("gdi32.dll")] public static extern IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, uint usage, out IntPtr bits, IntPtr section, uint offset);
			[DllImport("uxtheme.dll", CharSet = CharSet.Unicode)] public static extern int DrawThemeTextEx(IntPtr hTheme, IntPtr hdc, int partId, int stateId, string text, int length, int flags, ref RECT rect, ref DTTOPTS options);
			[DllImport("dwmapi.dll")] public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS margins);
			[DllImport("dwmapi.dll")] public static extern int DwmIsCompositionEnabled(out bool enabled);
			[DllImport("kernel32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr LoadLibrary(string fileName);
		}

		/// <summary>
		/// CreateParams is protected on Control, so it is read through reflection; the lookup runs
		/// once and every managed GetWindowLong call reuses it.
		/// </summary>
		private static readonly PropertyInfo _createParams = typeof(Control).GetProperty("CreateParams", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// Managed: the style the control would create its window with, which carries its own
		/// visibility (WS_VISIBLE) and caption (WS_CAPTION).
		/// </summary>
		public static uint GetWindowLong(IntPtr hWnd, int nIndex)
		{
			if (!_managed)
				return Native.GetWindowLong(hWnd, nIndex);

			Control c = Control.FromHandle(hWnd);
			// A handle that no Control owns gives 0, so neither WS_VISIBLE nor WS_CAPTION appears
			// set.
			if (c == null)
				return 0;
			CreateParams cp = (CreateParams)_createParams.GetValue(c, null);
			// For example, GWL_STYLE returns cp.Style reinterpreted as uint, and any index other
			// than the two GWL values returns 0.
			return (uint)(nIndex == GWL_EXSTYLE ? cp.ExStyle : nIndex == GWL_STYLE ? cp.Style : 0);
		}

		public static IntPtr GetWindowDC(IntPtr hWnd)
		{
			// The managed path hands out IntPtr.Zero, and the managed DC wrappers below never use
			// the DC they are given.
			return _managed ? IntPtr.Zero : Native.GetWindowDC(hWnd);
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
		{
			return _managed ? 0 : Native.ReleaseDC(hWnd, hDC);
		}

		public static bool DestroyIcon(IntPtr hIcon)
		{
			return _managed || Native.DestroyIcon(hIcon);
		}

		/// <summary>
		/// The rectangle comes back as a Rectangle (X, Y, Width, Height), not as LTRB.
		/// </summary>
		public static bool GetClientRect(IntPtr hWnd, ref Rectangle rect)
		{
			if (_managed)
			{
				Control c = Control.FromHandle(hWnd);
				if (c == null)
					return false;
				// The client area always starts at the origin, as the native call also reports.
				rect = new Rectangle(Point.Empty, c.ClientSize);
				return true;
			}

			RECT r = new RECT();
			bool result = Native.GetClientRect(hWnd, ref r);
			// The edges become X, Y, Width and Height: right 640 and bottom 480 with left and top
			// at 0 give a 640 x 480 rectangle. rect is overwritten even when the call fails.
			rect = Rectangle.FromLTRB(r.left, r.top, r.right, r.bottom);
			return result;
		}

		/// <summary>
		/// Window rectangle in screen coordinates.
		/// </summary>
		public static bool GetWindowRect(IntPtr hWnd, ref Rectangle rect)
		{
			if (_managed)
			{
				Control c = Control.FromHandle(hWnd);
				if (c == null)
					return false;
				// A top-level control's Bounds is already in screen coordinates, while a child's
				// Bounds is relative to its parent's client area, so it is mapped through the
				// parent.
				rect = c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds);
				return true;
			}

			RECT r = new RECT();
			bool result = Native.GetWindowRect(hWnd, ref r);
			rect = Rectangle.FromLTRB(r.left, r.top, r.right, r.bottom);
			return result;
		}

		public static bool ValidateRect(IntPtr hWnd, ref Rectangle rect)
		{
			// Managed: nothing is marked valid, yet success is reported.
			if (_managed)
				return true;

			RECT r = ToRECT(rect);
			return Native.ValidateRect(hWnd, ref r);
		}

		public static bool InvalidateRect(IntPtr hWnd, ref Rectangle rect, bool erase)
		{
			if (_managed)
			{
				Control c = Control.FromHandle(hWnd);
				// The erase flag has no managed counterpart; Control.Invalidate takes the
				// rectangle in client coordinates.
				if (c != null)
					c.Invalidate(rect);
				return c != null;
			}

			RECT r = ToRECT(rect);
			return Native.InvalidateRect(hWnd, ref r, erase);
		}

		/// <summary>
		/// Inverse of Rectangle.FromLTRB: Rectangle(10, 20, 100, 50) becomes left 10, top 20, right
		/// 110, bottom 70.
		/// </summary>
		private static RECT ToRECT(Rectangle rect)
		{
			RECT r = new RECT();
			r.left = rect.Left;
			r.top = rect.Top;
			r.right = rect.Right;
			r.bottom = rect.Bottom;
			return r;
		}

		/// <summary>
		/// Managed: there are no native child windows, so no window is found.
		/// </summary>
		public static IntPtr GetWindow(IntPtr hWnd, uint cmd)
		{
			return _managed ? IntPtr.Zero : Native.GetWindow(hWnd, cmd);
		}

		public static int GetClassName(IntPtr hWnd, char[] name, int count)
		{
			// Managed: 0 characters are written and name is left as it was.
			return _managed ? 0 : Native.GetClassName(hWnd, name, count);
		}

		public static bool IsWindowVisible(IntPtr hWnd)
		{
			if (_managed)
			{
				Control c = Control.FromHandle(hWnd);
				// Control.Visible is false when any parent is hidden, not only when the control
				// itself is.
				return c != null && c.Visible;
			}
			return Native.IsWindowVisible(hWnd);
		}

		public static IntPtr CreateCompatibleDC(IntPtr hdc)
		{
			return _managed ? IntPtr.Zero : Native.CreateCompatibleDC(hdc);
		}

		public static IntPtr CreateCompatibleBitmap(IntPtr hdc, int width, int height)
		{
			return _managed ? IntPtr.Zero : Native.CreateCompatibleBitmap(hdc, width, height);
		}

		public static IntPtr SelectObject(IntPtr hdc, IntPtr obj)
		{
			return _managed ? IntPtr.Zero : Native.SelectObject(hdc, obj);
		}

		public static bool DeleteObject(IntPtr obj)
		{
			// Managed: reports failure, as no GDI object was created that could be deleted.
			return _managed ? false : Native.DeleteObject(obj);
		}

		public static bool DeleteDC(IntPtr hdc)
		{
			return _managed ? false : Native.DeleteDC(hdc);
		}

		public static int SaveDC(IntPtr hdc)
		{
			return _managed ? 0 : Native.SaveDC(hdc);
		}

		public static bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, int rop)
		{
			return _managed ? false : Native.BitBlt(hdc, x, y, cx, cy, hdcSrc, x1, y1, rop);
		}

		public static bool AlphaBlend(IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest, IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, BLENDFUNCTION blend)
		{
			return _managed ? false : Native.AlphaBlend(hdcDest, xDest, yDest, wDest, hDest, hdcSrc, xSrc, ySrc, wSrc, hSrc, blend);
		}

		public static IntPtr CreateDIBSection(IntPtr hdc, ref BITMAPINFO bmi, uint usage, out IntPtr bits, IntPtr section, uint offset)
		{
			// bits is an out parameter, so it must be assigned on every path; managed callers see
			// a null bits pointer alongside the zero handle.
			bits = IntPtr.Zero;
			return _managed ? IntPtr.Zero : Native.CreateDIBSection(hdc, ref bmi, usage, out bits, section, offset);
		}

		public static int DrawThemeTextEx(IntPtr hTheme, IntPtr hdc, int partId, int stateId, string text, int length, int flags, ref RECT rect, ref DTTOPTS options)
		{
			return _managed ? 0 : Native.DrawThemeTextEx(hTheme, hdc, partId, stateId, text, length, flags, ref rect, ref options);
		}

		public static int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS margins)
		{
			return _managed ? 0 : Native.DwmExtendFrameIntoClientArea(hWnd, ref margins);
		}

		public static bool DwmIsCompositionEnabled()
		{
			// Starts false so the managed path reports composition off; the native call's HRESULT
			// is not checked.
			bool enabled = false;
			if (!_managed)
				Native.DwmIsCompositionEnabled(out enabled);
			return enabled;
		}

		public static IntPtr LoadLibrary(string fileName)
		{
			// Managed: IntPtr.Zero, the same value the native call returns when loading fails.
			return _managed ? IntPtr.Zero : Native.LoadLibrary(fileName);
		}
	}
}
