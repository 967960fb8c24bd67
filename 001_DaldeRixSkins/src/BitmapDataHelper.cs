using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DaldeRix.Skins
{
    internal static class BitmapDataHelper
    {
        /// <summary>
        /// Copies the locked pixels into a managed array. The bitmap stays locked until UnlockBits
        /// is called with the returned bd.
        /// </summary>
        public static byte[] LockBitsForRead(Bitmap bitmap, out BitmapData bd)
        {
            bd = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            // Abs(Stride) handles bottom-up bitmaps with negative stride. The array covers row
            // padding, so its size can exceed width*height*bpp.
            int num = Math.Abs(bd.Stride) * bd.Height;
            byte[] array = new byte[num];
            Marshal.Copy(bd.Scan0, array, 0, num);
            return array;
        }

        public static byte[] LockBitsForWrite(Bitmap bitmap, out BitmapData bd)
        {
            bd = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
            // The returned array is zeroed, not the bitmap's contents. Every pixel left unset is
            // written back as zero by UnlockBits.
            return new byte[Math.Abs(bd.Stride) * bd.Height];
        }
        /// <summary>
        /// Assumes 4 bytes per pixel in B,G,R,A order with stride equal to width*4. Out-of-range
        /// offsets are ignored silently; height is not used.
        /// </summary>
        public static void SetColor(byte[] argb, int width, int height, byte a, byte r, byte g, byte b, int x, int y)
        {
            int num = (width * y + x) * 4;
            if (num < 0 || num + 3 >= argb.Length)
            {
                return;
            }
            argb[num] = b;
            argb[num + 1] = g;
            argb[num + 2] = r;
            argb[num + 3] = a;
        }
        public static void SetColor(byte[] destArgb, byte[] srcArgb, int width, int height, int x, int y)
        {
            int num = (width * y + x) * 4;
            if (num < 0 || num + 3 >= destArgb.Length)
            {
                return;
            }
            destArgb[num] = srcArgb[num];
            destArgb[num + 1] = srcArgb[num + 1];
            destArgb[num + 2] = srcArgb[num + 2];
            destArgb[num + 3] = srcArgb[num + 3];
        }
        public static void UnlockBits(Bitmap bitmap, BitmapData bd, byte[] argb)
        {
            // Writes the array back before unlocking. For read-only locks this copy still happens
            // but does not change the bitmap.
            Marshal.Copy(argb, 0, bd.Scan0, argb.Length);
            bitmap.UnlockBits(bd);
        }
    }
}
