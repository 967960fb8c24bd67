/*
 * Moves pixel data between a locked Bitmap and a managed byte array: a lock method locks the
 * bitmap and returns a buffer, SetColor writes or copies pixels in it, and UnlockBits copies the
 * whole buffer back and releases the lock. The pixel helpers assume 4 bytes per pixel in B, G, R,
 * A order with rows exactly width * 4 bytes long.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DaldeRix.Skins
{
    internal static class BitmapDataHelper
    {
        public static byte[] LockBitsForRead(Bitmap bitmap, out BitmapData bd)
        {
            bd = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            // The length is |Stride| * Height, so it includes row padding; the bitmap stays locked
            // until UnlockBits is called.
            int length = Math.Abs(bd.Stride) * bd.Height;
            byte[] bytes = new byte[length];
            Marshal.Copy(bd.Scan0, bytes, 0, length);
            return bytes;
        }

        public static byte[] LockBitsForWrite(Bitmap bitmap, out BitmapData bd)
        {
            bd = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            // The buffer starts as all zero bytes, and UnlockBits copies it back whole, so any
            // pixel the caller never sets is written as zeros.
            return new byte[Math.Abs(bd.Stride) * bd.Height];
        }
        public static void SetColor(byte[] argb, int width, int height, byte a, byte r, byte g, byte b, int x, int y)
        {
            // Example: width 10, x 3, y 2 gives (20 + 3) * 4 = 92, so bytes 92 to 95 are written;
            // offsets outside the array are skipped without error.
            int offset = (width * y + x) * 4;
            if (offset < 0 || offset + 3 >= argb.Length)
            {
                return;
            }
            argb[offset] = b;
            argb[offset + 1] = g;
            argb[offset + 2] = r;
            argb[offset + 3] = a;
        }
        public static void SetColor(byte[] destArgb, byte[] srcArgb, int width, int height, int x, int y)
        {
            // Source and destination are read at the same offset, so both buffers must share one
            // layout.
            int offset = (width * y + x) * 4;
            if (offset < 0 || offset + 3 >= destArgb.Length)
            {
                return;
            }
            destArgb[offset] = srcArgb[offset];
            destArgb[offset + 1] = srcArgb[offset + 1];
            destArgb[offset + 2] = srcArgb[offset + 2];
            destArgb[offset + 3] = srcArgb[offset + 3];
        }
        public static void UnlockBits(Bitmap bitmap, BitmapData bd, byte[] argb)
        {
            Marshal.Copy(argb, 0, bd.Scan0, argb.Length);
            bitmap.UnlockBits(bd);
        }
    }
}
