/*
 * Paints and measures the parts of skinned Windows Forms controls with GDI+: borders, images in
 * each ImageLayout, image-plus-text content, a soft drop shadow, and anchor-based resizing of
 * rectangles. DrawImageAndText first splits the clip rectangle with GetTextImageRectangles. It
 * then places the image inside its part with GetAlignRectangle and formats the text through
 * ContentAlignmentToStringFormat, the same text path DrawOnlyText uses. The bitmap helpers copy
 * pixels through GDI device contexts and make transparent copies or thumbnails. They also turn a
 * 24- or 32-bit bitmap into a Region by scanning its rows with GetPixelFormatLen and EqualsColors.
 * The only shared state is the static shadow colors and width and a lazily built ImageAttributes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using CPC;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Skin control paint helpers.
	/// </summary>
	public static class SkinControlPaint
    {
        #region variable

        /// <summary>图像属性</summary>
        private static ImageAttributes _imageAttributes = null;

        /// <summary>阴影颜色</summary>
        static Color _rawShedow_c1 = Color.FromArgb(148, 128, 128, 128);
        /// <summary>阴影颜色</summary>
        static Color _rawShedow_c2 = Color.FromArgb(48, 128, 128, 128);
        /// <summary>阴影颜色</summary>
        static Color _rawShedow_c3 = Color.FromArgb(120, 128, 128, 128);
        /// <summary>阴影颜色</summary>
        static Color _rawShedow_c4 = Color.FromArgb(0, 128, 128, 128);

        /// <summary>BitBlt raster operation that copies the source.</summary>
        private const int SrcCopy = 0x00CC0020;

        /// <summary>SkinImageAttributes image attributes</summary>
        internal static ImageAttributes ImageAttributes
        {
			get
			{
				// Built on the first read and then reused, so every caller gets the same
				// ImageAttributes instance, and a change made by one caller is seen by all.
				if(_imageAttributes == null)
				{
					_imageAttributes = new ImageAttributes();
					// Tile wrap mode makes GDI+ repeat the source when a DrawImage call using
					// these attributes draws a destination larger than the source rectangle,
					// instead of stretching its edge pixels.
					_imageAttributes.SetWrapMode(WrapMode.Tile);
				}
				return _imageAttributes;
			}
        }

        /// <summary>绘制阴影宽度</summary>
        static int _rawShedow_width = 5;

        #endregion

        //--------------------------------

        #region border

        /// <summary>
        /// Draw skin border.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="bounds">bounds</param>
        /// <param name="style">border style</param>
        /// <param name="double3DBorder">double 3D border flag</param>
        public static void DrawBorder(Graphics gr, Rectangle bounds, BorderStyle style, bool double3DBorder)
        {
            // Only FixedSingle and Fixed3D draw anything; BorderStyle.None and any other value
            // leave the graphics untouched.
            switch(style)
            {
                case BorderStyle.FixedSingle:
					// Draws a one-pixel solid black line just inside bounds.
					ControlPaint.DrawBorder(gr, bounds, Color.Black, ButtonBorderStyle.Solid);
					break;

				case BorderStyle.Fixed3D:
					// The four system-color pens give a sunken look: ControlDark on the outer top
					// and left, ControlDarkDark on the inner top and left, Control on the inner
					// bottom and right, and ControlLightLight on the outer bottom and right.
					Pen bkdark_pen = new Pen(SystemColors.ControlDark);
					Pen dkdark_pen = new Pen(SystemColors.ControlDarkDark);
					Pen fixedB_pen = new Pen(SystemColors.Control);
					Pen fixedL_pen = new Pen(SystemColors.ControlLightLight);
					int left_x = bounds.X;
					int left_x2 = bounds.X + 1;
					// These coordinates are counted back from the far edge, so right_x3 and
					// bottom_y3 are the last pixel column and row inside bounds. For bounds
					// (0,0,10,10) this gives right_x3 = 9, right_x2 = 8 and right_x = 7.
					int right_x = (bounds.X + bounds.Width) - 3;
					int right_x2 = (bounds.X + bounds.Width) - 2;
					int right_x3 = (bounds.X + bounds.Width) - 1;
					int top_y = bounds.Y;
					int top_y2 = bounds.Y + 1;
					int bottom_y = (bounds.Y + bounds.Height) - 3;
					int bottom_y2 = (bounds.Y + bounds.Height) - 2;
					int bottom_y3 = (bounds.Y + bounds.Height) - 1;
					// The outer top and left lines both stop one pixel before the far edge, so the
					// light lines drawn below own the top-right and bottom-left corner pixels.
					gr.DrawLine(bkdark_pen, left_x, top_y, right_x2, top_y);
					gr.DrawLine(bkdark_pen, left_x, top_y, left_x, bottom_y2);
					// The inner ring is drawn only for the double border. Without it the border is
					// one pixel thick: dark on the top and left, light on the bottom and right.
					if(double3DBorder)
					{
						gr.DrawLine(dkdark_pen, left_x2, top_y2, right_x, top_y2);
						gr.DrawLine(dkdark_pen, left_x2, top_y2, left_x2, bottom_y);
						gr.DrawLine(fixedB_pen, left_x2, bottom_y2, right_x2, bottom_y2);
						gr.DrawLine(fixedB_pen, right_x2, top_y2, right_x2, bottom_y2);
					}
					// The outer bottom and right lines span the full last row and column of
					// bounds.
					gr.DrawLine(fixedL_pen, left_x, bottom_y3, right_x3, bottom_y3);
					gr.DrawLine(fixedL_pen, right_x3, top_y, right_x3, bottom_y3);
					// The pens hold GDI+ resources and are released only after the last line has
					// been drawn.
					bkdark_pen.Dispose();
					dkdark_pen.Dispose();
					fixedB_pen.Dispose();
					fixedL_pen.Dispose();
					break;
            }
        }
        #endregion

        //--------------------------------

        #region image

        /// <summary>
        /// Draw image.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="image">image</param>
        /// <param name="layout">image layout</param>
        /// <param name="backColor">Background color</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        public static void DrawImage(Graphics gr, Image image, ImageLayout layout, Color backColor, int x, int y, int width, int height)
        {
            try
            {
                // Color.Empty means no background. Any other color fills the whole target area
                // before the image is drawn.
                if (backColor != Color.Empty)
                {
                    using (Brush brush = new SolidBrush(backColor))
                    {
                        gr.FillRectangle(brush, x, y, width, height);
                    }
                }

                // A null image still gets the background fill above, so a caller can use this
                // method to paint a plain color.
                if (image == null)
                    return;

                // These quality settings matter most for Stretch and Zoom, where the image is
                // scaled. They are set on the caller's Graphics and stay set after this method
                // returns.
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
                gr.PixelOffsetMode = PixelOffsetMode.HighQuality;
                gr.CompositingQuality = CompositingQuality.HighQuality;

                switch (layout)
                {
                    // Center draws the image without scaling it in this code, with its middle on
                    // the target's middle. Example: a target width of 100 and an image width of 40
                    // give image_x = x + 30. A larger image gets negative offsets and spills past
                    // the target.
                    case ImageLayout.Center:
                        {
                            int image_x = x + (width - image.Width) / 2;
                            int image_y = y + (height - image.Height) / 2;
                            gr.DrawImage(image, image_x, image_y);
                            break;
                        }
                    case ImageLayout.None:
                        {
                            // None puts the image at its own pixel size on the top-left corner and
                            // ignores width and height.
                            gr.DrawImage(image, x, y, image.Width, image.Height);
                            break;
                        }
                    case ImageLayout.Stretch:
                        {
                            // Stretch fills the target exactly and ignores the image's aspect
                            // ratio.
                            gr.DrawImage(image, x, y, width, height);
                            break;
                        }
                    case ImageLayout.Tile:
                        {
                            // The texture brush repeats the image across the filled rectangle. Its
                            // tiles line up with the Graphics origin, not with (x, y).
                            using (TextureBrush texBrush = new TextureBrush(image))
                            {
                                gr.FillRectangle(texBrush, x, y, width, height);
                            }
                            break;
                        }
                    // Zoom fits the whole image inside the target, keeps its aspect ratio and
                    // centers it.
                    case ImageLayout.Zoom:
                        {
                            int image_width, image_height;
                            if (image.Width > 0 && image.Height > 0)
                            {
                                double wscale = (double)width / (double)image.Width;
                                double hscale = (double)height / (double)image.Height;
                                // The smaller factor wins, so neither side overflows. Example: a
                                // 200x100 target and a 100x100 image give wscale 2 and hscale 1,
                                // so scale is 1 and the image is drawn at 100x100 at x + 50, y +
                                // 0.
                                double scale = wscale > hscale ? hscale : wscale;
                                // The cast truncates, so the drawn size can fall a pixel short of
                                // the target.
                                image_width = (int)(image.Width * scale);
                                image_height = (int)(image.Height * scale);
                            }
                            else
                            {
                                // A zero-sized image gets a 0x0 destination, which avoids the
                                // division by a zero dimension above.
                                image_width = 0;
                                image_height = 0;
                            }

                            int image_x = x + (width - image_width) / 2;
                            int image_y = y + (height - image_height) / 2;
                            gr.DrawImage(image, image_x, image_y, image_width, image_height);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Any drawing failure is logged and not rethrown. Part of the output, such as the
                // background fill, may already be on the surface.
                UILog.Log("DrawImage Error! " + e.ToString());
            }
        }

        /// <summary>
        /// Draw image.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="image">image</param>
        /// <param name="layout">image layout</param>
        /// <param name="backColor">Background color</param>
        /// <param name="rect">image rect</param>
        public static void DrawImage(Graphics gr, Image image, ImageLayout layout, Color backColor, Rectangle rect)
        {
            // Unpacks the rectangle for the overload above; the drawing is the same.
            DrawImage(gr, image, layout, backColor, rect.X, rect.Y, rect.Width, rect.Height);
        }
        #endregion

        //--------------------------------

        #region image ande text

        /// <summary>
        /// Draw image and text.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="rect">clip rect</param>
        /// <param name="image">image</param>
        /// <param name="text">text</param>
        /// <param name="font">font</param>
        /// <param name="textColor">text color</param>
        /// <param name="relation">image relation</param>
        /// <param name="textAlign">text align</param>
        /// <param name="imageAlign">image align</param>
        /// <param name="enable">enable flag</param>
        /// <param name="vertical">text vertical draw</param>
        /// <param name="isRTL">Is from RTL culture</param>
        public static void DrawImageAndText(Graphics gr, Rectangle rect, Image image, String text,
            Font font, Color textColor, TextImageRelation relation,
            ContentAlignment textAlign, ContentAlignment imageAlign, 
            bool enable, bool vertical, bool isRTL)
        {
            // Fills in the defaults: no shadow, Color.Empty as the shadow color, and wrapping on.
            // Trimming becomes Character through the next overload.
            DrawImageAndText(gr, rect, image, text, font, textColor, relation, textAlign, imageAlign, enable, vertical, false, Color.Empty, true, isRTL);
        }

        /// <summary>
        /// Draw image and text.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="rect">clip rect</param>
        /// <param name="image">image</param>
        /// <param name="text">text</param>
        /// <param name="font">font</param>
        /// <param name="textColor">text color</param>
        /// <param name="relation">image relation</param>
        /// <param name="textAlign">text align</param>
        /// <param name="imageAlign">image align</param>
        /// <param name="enable">enable flag</param>
        /// <param name="vertical">text vertical draw</param>
        /// <param name="shadow">text has shadow</param>
        /// <param name="shadowColor">text shadow Color</param>
        /// <param name="wrap">text wrap</param>
        /// <param name="isRTL">Is from RTL culture</param>
        public static void DrawImageAndText(Graphics gr, Rectangle rect, Image image, String text,
            Font font, Color textColor, TextImageRelation relation,
            ContentAlignment textAlign, ContentAlignment imageAlign,
            bool enable, bool vertical,
            bool shadow,
            Color shadowColor, bool wrap,
            bool isRTL)
        {
            // Adds Character trimming, so text cut off at the rectangle edge is trimmed at a
            // character boundary.
            DrawImageAndText(gr, rect, image, text, font, textColor, relation, textAlign, imageAlign,
                enable, vertical, shadow, shadowColor, wrap, StringTrimming.Character, isRTL);
        }

        /// <summary>
        /// Draw image and text.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="rect">clip rect</param>
        /// <param name="image">image</param>
        /// <param name="text">text</param>
        /// <param name="font">font</param>
        /// <param name="textColor">text color</param>
        /// <param name="relation">image relation</param>
        /// <param name="textAlign">text align</param>
        /// <param name="imageAlign">image align</param>
        /// <param name="enable">enable flag</param>
        /// <param name="vertical">text vertical draw</param>
        /// <param name="shadow">text has shadow</param>
        /// <param name="shadowColor">text shadow Color</param>
        /// <param name="wrap">text wrap</param>
        /// <param name="stringTrimming">text trimming</param>
        /// <param name="isRTL">Is from RTL culture</param>
        public static void DrawImageAndText(Graphics gr, Rectangle rect, Image image, String text,
            Font font, Color textColor, TextImageRelation relation,
            ContentAlignment textAlign, ContentAlignment imageAlign,
            bool enable, bool vertical,
            bool shadow,
            Color shadowColor, bool wrap, StringTrimming stringTrimming,
            bool isRTL)
        {
            // The image size is clamped to the clip rectangle. GetTextImageRectangles repeats the
            // same clamping, so both agree on the image's footprint.
            int image_width = 0, image_height = 0;
            if (image != null)
            {
                image_width = image.Width;
                if (image_width > rect.Width)
                    image_width = rect.Width;
                image_height = image.Height;
                if (image_height > rect.Height)
                    image_height = rect.Height;
            }

            // The source rectangle is the top-left part of the image at the clamped size, so an
            // image larger than rect is cropped, not scaled down. Example: a 64x64 image in a
            // 48x32 rect uses the source (0,0,48,32).
            Rectangle imageRect = new Rectangle(0, 0, image_width, image_height);

            Rectangle textRect, imageRect2;
            // Splits rect between image and text by relation. When either the image or the text is
            // missing, both rectangles are the full rect.
            GetTextImageRectangles(rect, image, text, relation, out textRect, out imageRect2);

            if (image != null)
            {
                // The image is placed inside its own area by imageAlign. It is drawn pixel for
                // pixel from imageRect, because the destination and source sizes match.
                Rectangle r = GetAlignRectangle(imageRect2, image_width, image_height, imageAlign);
                gr.DrawImage(image, r, imageRect, GraphicsUnit.Pixel);
            }

            // Text is skipped for null or empty strings; the image has already been drawn at this
            // point.
            if (text != null && text != String.Empty)
            {
                // A new StringFormat is built on each call, so the flags added here do not reach
                // other callers.
                StringFormat sf = ContentAlignmentToStringFormat(textAlign);
                sf.Trimming = stringTrimming;
                if (vertical)
                {
                    sf.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                if (!wrap)
                {
                    sf.FormatFlags |= StringFormatFlags.NoWrap;
                }
                if (isRTL)
                {
                    sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                }

                // The shadow copy is drawn first, one pixel right and down, so the main text
                // painted next covers it and only its lower-right fringe shows.
                if (shadow)
                {
                    using (SolidBrush shadowBrush = new SolidBrush(shadowColor))
                    {
                        RectangleF rectShadow = new RectangleF(
                            textRect.X + 1,
                            textRect.Y + 1,
                            textRect.Width,
                            textRect.Height);
                        gr.DrawString(text, font, shadowBrush, rectShadow, sf);
                    }
                }
                Brush brush;
                // Disabled text uses the shared SystemBrushes.GrayText brush and ignores
                // textColor. That system brush must not be disposed, so only the brush created for
                // enabled text is disposed below.
                if (!enable)
                {
                    brush = SystemBrushes.GrayText;
                }
                else
                {
                    brush = new SolidBrush(textColor);
                }

                gr.DrawString(text, font, brush, textRect, sf);
                // The enable flag is also what tells this method which brush it created itself.
                if (enable && brush != null)
                    brush.Dispose();
            }
        }
        #endregion

        #region OnlyText

        /// <summary>
        /// Draw only text.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="textRect">clip text rect</param>
        /// <param name="text">text</param>
        /// <param name="font">font</param>
        /// <param name="textColor">text color</param>
        /// <param name="textAlign">text align</param>
        /// <param name="enable">enable flag</param>
        /// <param name="vertical">text vertical draw</param>
        /// <param name="shadow">text has shadow</param>
        /// <param name="shadowColor">text shadow Color</param>
        /// <param name="wrap">text wrap</param>
        /// <param name="stringTrimming">text trimming</param>
        /// <param name="isRTL">Is from RTL culture</param>
        public static void DrawOnlyText(Graphics gr, Rectangle textRect, String text,
            Font font, Color textColor,
            ContentAlignment textAlign,
            bool enable, bool vertical,
            bool shadow,
            Color shadowColor, bool wrap, StringTrimming stringTrimming,
            bool isRTL)
        {
            // Follows the same text path as DrawImageAndText, but over the whole textRect with no
            // image and no layout split. Null and empty text draw nothing.
            if (!String.IsNullOrEmpty(text))
            {
                StringFormat sf = ContentAlignmentToStringFormat(textAlign);
                sf.Trimming = stringTrimming;
                if (vertical)
                {
                    sf.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                if (!wrap)
                {
                    sf.FormatFlags |= StringFormatFlags.NoWrap;
                }
                if (isRTL)
                {
                    sf.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
                }

                // The one-pixel offset shadow is drawn first so the main text covers it.
                if (shadow)
                {
                    using (SolidBrush shadowBrush = new SolidBrush(shadowColor))
                    {
                        RectangleF rectShadow = new RectangleF(
                             textRect.X + 1,
                             textRect.Y + 1,
                             textRect.Width,
                             textRect.Height);
                        gr.DrawString(text, font, shadowBrush, rectShadow, sf);
                    }
                }
                Brush brush;
                // GrayText is a shared system brush, which is why the Dispose below runs only for
                // enabled text.
                if (!enable)
                {
                    brush = SystemBrushes.GrayText;
                }
                else
                {
                    brush = new SolidBrush(textColor);
                }

                gr.DrawString(text, font, brush, textRect, sf);
                if (enable && brush != null)
                    brush.Dispose();
            }
        }
        #endregion

        //--------------------------------

        #region shedow

        /// <summary>
        /// Draw rectangle shedow.
        /// </summary>
        /// <param name="gr">graphics</param>
        /// <param name="rect">rect</param>
        public static void DrawShedow(Graphics gr, Rectangle rect)
        {
            // Draws a shadow _rawShedow_width (5) pixels wide outside the right and bottom edges,
            // in five pieces: a top-right corner, the right strip, a bottom-right corner, the
            // bottom strip and a bottom-left corner. The top-right corner starts one shadow width
            // below rect.Top, so the shadow looks shifted down.
            Rectangle rect2 = new Rectangle(rect.Right, rect.Top + _rawShedow_width, _rawShedow_width, _rawShedow_width);
            // The corners fade from alpha 120 to fully transparent gray along a diagonal.
            // TileFlipXY mirrors the gradient wherever the fill goes past the brush rectangle,
            // instead of restarting it.
            using (LinearGradientBrush lgb = new LinearGradientBrush(rect2, _rawShedow_c3, _rawShedow_c4, (float)-45))
            {
                lgb.WrapMode = WrapMode.TileFlipXY;
                gr.FillRectangle(lgb, rect2);
            }

            // The right strip runs from Top + 10 to the bottom edge. For a rect height of 50 it is
            // 40 pixels long, and a rect 10 pixels tall or less gets no right strip.
            int width = rect.Height - _rawShedow_width * 2;
            if (width > 0)
            {
                Rectangle rect3 = new Rectangle(rect.Right, rect.Top + _rawShedow_width * 2, _rawShedow_width, width);
                // The gradient rectangle starts one pixel left of the fill, so at rect.Right the
                // fade from alpha 148 to 48, running left to right, has already begun.
                using (LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(rect.Right - 1, rect.Top + (_rawShedow_width * 2), _rawShedow_width, width), _rawShedow_c1, _rawShedow_c2, (float)0))
                {
                    lgb.WrapMode = WrapMode.TileFlipXY;
                    gr.FillRectangle(lgb, rect3);
                }
            }

            Rectangle rect4 = new Rectangle(rect.Right, rect.Bottom, _rawShedow_width, _rawShedow_width);
            // The gradient box is one pixel larger than the filled corner and starts one pixel up
            // and to the left of it, which lines its fade up with the strips beside it.
            using (LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(rect.Right - 1, rect.Bottom - 1, _rawShedow_width + 1, _rawShedow_width + 1), _rawShedow_c3, _rawShedow_c4, (float)45))
            {
                lgb.WrapMode = WrapMode.TileFlipXY;
                gr.FillRectangle(lgb, rect4);
            }

            // The bottom strip runs from Left + 10 to rect.Right. For a width of 100 it covers 90
            // pixels, and widths of 10 or less skip it.
            int width2 = rect.Width - _rawShedow_width * 2;
            if (width2 > 0)
            {
                Rectangle rect5 = new Rectangle(rect.Left + _rawShedow_width * 2, rect.Bottom, width2, _rawShedow_width);
                // An angle of 90 fades from top to bottom, from alpha 148 under the edge to 48 on
                // the outer side.
                using (LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(rect.Left + (_rawShedow_width * 2), rect.Bottom - 1, width2, _rawShedow_width), _rawShedow_c1, _rawShedow_c2, (float)90))
                {
                    lgb.WrapMode = WrapMode.TileFlipXY;
                    gr.FillRectangle(lgb, rect5);
                }
            }

            // The bottom-left corner sits one shadow width right of rect.Left, matching the
            // downward shift of the top-right corner, and fades at 115 degrees.
            Rectangle rect6 = new Rectangle(rect.Left + _rawShedow_width, rect.Bottom, _rawShedow_width, _rawShedow_width);
            using (LinearGradientBrush lgb = new LinearGradientBrush(rect6, _rawShedow_c3, _rawShedow_c4, (float)115))
            {
                lgb.WrapMode = WrapMode.TileFlipXY;
                gr.FillRectangle(lgb, rect6);
            }
        }
        #endregion

        //--------------------------------

        #region resize

        /// <summary>
        /// Calculate control rect from anchor
        /// </summary>
        /// <param name="anchor">anchor</param>
        /// <param name="oldRect">old rectagle</param>
        /// <param name="oldParentSize">old parent size</param>
        /// <param name="newParentSize">new parent size</param>
        /// <returns>Return new rectangle.</returns>
        public static RectangleF CalculateNewRect(AnchorStyles anchor, RectangleF oldRect, SizeF oldParentSize, SizeF newParentSize)
        {
            // An empty old parent size would make the centering ratio below divide by zero, and an
            // unchanged size needs no work. In both cases oldRect is returned as it is.
            if (oldParentSize == Size.Empty || oldParentSize == newParentSize)
                return oldRect;
            float newX = oldRect.X, newY = oldRect.Y, newHeight = oldRect.Height, newWidth = oldRect.Width;
            // With neither Left nor Right set, the control's center keeps its relative position.
            // Example: X 10, width 20 and a parent growing from 100 to 200 give a center ratio of
            // 0.2, so newX = 40 - 10 = 30.
            if ((anchor & AnchorStyles.Left) == 0 && (anchor & AnchorStyles.Right) == 0)
            {
                float ratioRect = (oldRect.X + oldRect.Width / 2) / oldParentSize.Width;
                newX = newParentSize.Width * ratioRect - oldRect.Width / 2;
            }
            else if ((anchor & AnchorStyles.Left) == 0 && (anchor & AnchorStyles.Right) != 0)
            {
                // Right alone moves the control by the change in parent width: X 10 becomes 110
                // when the parent grows from 100 to 200.
                newX = oldRect.X + newParentSize.Width - oldParentSize.Width;
            }
            else if ((anchor & AnchorStyles.Left) != 0 && (anchor & AnchorStyles.Right) != 0)
            {
                // Left and Right together keep both margins by growing the width by the parent's
                // change. Left alone matches no branch, so X and width stay as they were.
                newWidth = oldRect.Width + newParentSize.Width - oldParentSize.Width;
            }

            // The vertical rules mirror the horizontal ones, using Top and Bottom.
            if ((anchor & AnchorStyles.Top) == 0 && (anchor & AnchorStyles.Bottom) == 0)
            {
                float ratioRect = (oldRect.Y + oldRect.Height / 2) / oldParentSize.Height;
                newY = newParentSize.Height * ratioRect - oldRect.Height / 2;
            }
            else if ((anchor & AnchorStyles.Top) == 0 && (anchor & AnchorStyles.Bottom) != 0)
            {
                newY = oldRect.Y + newParentSize.Height - oldParentSize.Height;
            }
            else if ((anchor & AnchorStyles.Top) != 0 && (anchor & AnchorStyles.Bottom) != 0)
            {
                newHeight = oldRect.Height + newParentSize.Height - oldParentSize.Height;
            }
            return new RectangleF(newX, newY, newWidth, newHeight);
        }
        #endregion

        //--------------------------------

        #region StringFormat and HorizontalAlignment

        /// <summary>
        /// Content alignment to StringFormat.
        /// </summary>
        /// <param name="align">alignment</param>
        /// <returns>StringFormat</returns>
        public static StringFormat ContentAlignmentToStringFormat(ContentAlignment align)
        {
            // Alignment carries the horizontal part and LineAlignment the vertical part; Near
            // means left or top and Far means right or bottom. Values not listed leave both at the
            // StringFormat default of Near.
            StringFormat sr = new StringFormat();
            switch (align)
            {
                case ContentAlignment.BottomCenter:
                    sr.Alignment = StringAlignment.Center;
                    sr.LineAlignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomLeft:
                    sr.Alignment = StringAlignment.Near;
                    sr.LineAlignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomRight:
                    sr.Alignment = StringAlignment.Far;
                    sr.LineAlignment = StringAlignment.Far;
                    break;

                case ContentAlignment.MiddleCenter:
                    sr.Alignment = StringAlignment.Center;
                    sr.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleLeft:
                    sr.Alignment = StringAlignment.Near;
                    sr.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleRight:
                    sr.Alignment = StringAlignment.Far;
                    sr.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.TopCenter:
                    sr.Alignment = StringAlignment.Center;
                    sr.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopLeft:
                    sr.Alignment = StringAlignment.Near;
                    sr.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopRight:

                    sr.Alignment = StringAlignment.Far;
                    sr.LineAlignment = StringAlignment.Near;
                    break;
            }
            // The caller owns the returned StringFormat and may change its flags freely.
            return sr;
        }

        /// <summary>
        /// Content alignment to horizontal alignment.
        /// </summary>
        /// <param name="align">content alignment</param>
        /// <returns>Horizontal alignment</returns>
        public static HorizontalAlignment ContentToHorizontalAlignment(ContentAlignment align)
        {
            // Only the left and right columns are matched. Every center value, and any other
            // input, maps to Center.
            if (align == ContentAlignment.BottomLeft || align == ContentAlignment.MiddleLeft || align == ContentAlignment.TopLeft)
                return HorizontalAlignment.Left;

            if (align == ContentAlignment.BottomRight || align == ContentAlignment.MiddleRight || align == ContentAlignment.TopRight)
                return HorizontalAlignment.Right;

            return HorizontalAlignment.Center;
        }
        #endregion

        //--------------------------------

        #region bitmap

        /// <summary>
        /// Create bitmap from graphics
        /// </summary>
        /// <param name="graphicsSource">graphics source bitmap</param>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <returns>return bitmap from graphics</returns>
        public static Bitmap CreateBitmapFromGraphics(Graphics graphicsSource, int x, int y, int width, int height)
        {
            // While the HDC is held, the Graphics object must not be used for drawing. It is
            // released only at the end, after the copy.
            IntPtr dcSource = graphicsSource.GetHdc();
            // A memory DC and a bitmap compatible with the source let BitBlt copy pixels in the
            // source's format.
            IntPtr dcDest = Winapi.CreateCompatibleDC(dcSource);
            IntPtr bitmapDest = Winapi.CreateCompatibleBitmap(dcSource, width, height);

            // The bitmap must be selected into the memory DC before BitBlt, or the copy would have
            // no target.
            Winapi.SelectObject(dcDest, bitmapDest);

            // Copies the width x height area whose top-left corner is (x, y) in the source to (0,
            // 0) in the new bitmap.
            Winapi.BitBlt(dcDest, 0, 0, width, height, dcSource, x, y, SrcCopy);

            // Image.FromHbitmap builds a separate GDI+ bitmap, so the GDI bitmap can be deleted
            // right after this line.
            Bitmap retBmp = Image.FromHbitmap(bitmapDest);

            Winapi.DeleteObject(dcDest);
            Winapi.DeleteObject(bitmapDest);
            // Releasing the source HDC lets the caller draw with the Graphics again.
            graphicsSource.ReleaseHdc(dcSource);
            return retBmp;
        }

        /// <summary>
        /// Equals color bytes.
        /// </summary>
        /// <param name="col">color</param>
        /// <param name="bytes">color bytes</param>
        /// <param name="i">index</param>
        /// <param name="len">len</param>
        /// <returns>true: equals.</returns>
        private static bool EqualsColors(Color col, byte[] bytes, int i, int len)
        {
            // len is the number of bytes per pixel. Pixel bytes are laid out blue, green, red and
            // then alpha, the GDI+ order for 24- and 32-bit formats. Any other length never
            // matches.
            switch (len)
            {
                case 3:
                    if (col.B == bytes[i] && col.G == bytes[i + 1] && col.R == bytes[i + 2])
                        return true;
                    return false;

                case 4:
                    // For 4-byte pixels the alpha byte must match transparentColor.A as well.
                    if (col.B == bytes[i] && col.G == bytes[i + 1] && col.R == bytes[i + 2] && col.A == bytes[i + 3])
                        return true;
                    return false;

                default:
                    return false;


            }
        }

        /// <summary>
        /// Create image rectangle form alignment.
        /// </summary>
        /// <param name="rect">rectangle</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <param name="align">alignment</param>
        /// <returns>image rectangle</returns>
        public static Rectangle GetAlignRectangle(Rectangle rect, int width, int height, ContentAlignment align)
        {
            // Width and height are used as given and are not clamped to rect, so a larger size
            // spills over the rect's edges.
            int nw = width;
            int nh = height;
            int x = rect.Left;
            int y = rect.Top;
            // The left column keeps x at rect.Left, the right column pushes the rectangle to the
            // right edge, and every other value centers it. Example: a rect width of 40 and a
            // width of 16 give x + 24 for right and x + 12 for center.
            if (align == ContentAlignment.BottomLeft || align == ContentAlignment.MiddleLeft || align == ContentAlignment.TopLeft)
            {

            }
            else if (align == ContentAlignment.BottomRight || align == ContentAlignment.MiddleRight
                    || align == ContentAlignment.TopRight)
            {
                x += (rect.Width - width);
            }
            else
            {
                x += (rect.Width - width) / 2;
            }

            // Vertical placement follows the same pattern for the top, bottom and middle rows.
            // Integer division truncates the centered offset when the difference is odd.
            if (align == ContentAlignment.TopCenter || align == ContentAlignment.TopLeft || align == ContentAlignment.TopRight)
            {

            }
            else if (align == ContentAlignment.BottomCenter || align == ContentAlignment.BottomLeft
                    || align == ContentAlignment.BottomRight)
            {
                y += (rect.Height - height);
            }
            else
            {
                y += (rect.Height - height) / 2;
            }
            return new Rectangle(x, y, nw, nh);
        }

        /// <summary>
        /// Get image thumbnail form 256 vista image
        /// </summary>
        /// <param name="image">image</param>
        /// <param name="width">width</param>
        /// <param name="height">height</param>
        /// <returns>thumbnail image</returns>
        public static Image GetThumbnailImage(Image image, int width, int height)
        {
            // When Global.IsWin7Beta is set, the thumbnail is drawn by hand into a new Bitmap of
            // the requested size with bilinear scaling; otherwise Image.GetThumbnailImage is used.
            // Either way the result is a new image that the caller owns.
            if (Global.IsWin7Beta)
            {
                Image im = new Bitmap(width, height);
                using (Graphics gr = Graphics.FromImage(im))
                {
                    gr.SmoothingMode = SmoothingMode.HighQuality;
                    gr.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    gr.DrawImage(image, 0, 0, width, height);
                }
                return im;
            }
            // The abort callback always returns false, and IntPtr.Zero is passed as the callback
            // data.
            return image.GetThumbnailImage(width, height, new Image.GetThumbnailImageAbort(GetThumbnailImageAbort), IntPtr.Zero);
        }

        /// <summary>
        /// Get Transparent Image
        /// </summary>
        /// <param name="image">image</param>
        /// <param name="transparentColor">transparent color</param>
        /// <returns>Return new transparent image.</returns>
        public static Image GetTransparentImage(Image image, Color transparentColor)
        {
            Image im = null;
            // A null input gives a null result.
            if (image == null)
                im = null;
            else
                im = (Image)image.Clone();
            // Working on a clone leaves the caller's image untouched. MakeTransparent is applied
            // only to Bitmap clones and is skipped for Color.Empty; any other image comes back as
            // a plain copy.
            if (transparentColor != Color.Empty && im is Bitmap)
                ((Bitmap)im).MakeTransparent(transparentColor);
            return im;
        }

        /// <summary>
        /// Get region.
        /// </summary>
        /// <param name="bitmap">image</param>
        /// <param name="transparentColor">transparentColor</param>
        /// <returns>Region.</returns>
        public static Region GetRegion(Bitmap bitmap, Color transparentColor)
        {
            // Accepts only 3- or 4-byte pixel formats and throws SkinBitmapFormatException for any
            // other format.
            return RegionFromBitmap(bitmap, transparentColor);
        }

        /// <summary>
        /// Get pixel format len.
        /// </summary>
        /// <param name="pf">pixel format</param>
        /// <returns>Format len.</returns>
        public static int GetPixelFormatLen(PixelFormat pf)
        {
            // Returns the number of bytes per pixel, or -1 for formats not listed here, such as 1-
            // and 4-bit indexed. RegionFromBitmap accepts only the 3- and 4-byte results.
            switch (pf)
            {
                case PixelFormat.Format8bppIndexed:
                    return 1;

                case PixelFormat.Format16bppRgb555:
                case PixelFormat.Format16bppRgb565:
                case PixelFormat.Format16bppArgb1555:
                case PixelFormat.Format16bppGrayScale:
                    return 2;

                case PixelFormat.Format24bppRgb:
                    return 3;

                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppArgb:
                    return 4;

                case PixelFormat.Format48bppRgb:
                    return 6;

                case PixelFormat.Format64bppPArgb:
                case PixelFormat.Format64bppArgb:
                    return 8;

                default:
                    return -1;
            }
        }

        /// <summary>
        /// Calculate text and image rectangle.
        /// </summary>
        /// <param name="rect">clip rect</param>
        /// <param name="image">image</param>
        /// <param name="text">text</param>
        /// <param name="relation">image relation</param>
        /// <param name="textRect">return text rect</param>
        /// <param name="imageRect">return image rect</param>
        public static void GetTextImageRectangles(Rectangle rect, Image image, String text,
            TextImageRelation relation, out Rectangle textRect, out Rectangle imageRect)
        {
            // Both outputs start as copies of rect. That is the result when the image or the text
            // is missing, or when the relation matches no case below, such as Overlay.
            textRect = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
            imageRect = new Rectangle(rect.Left, rect.Top, rect.Width, rect.Height);
            int image_width = 0;
            int image_height = 0;
            // The image size is clamped to rect, the same way DrawImageAndText clamps it.
            if (image != null)
            {
                image_width = image.Width;
                if (image_width > rect.Width)
                    image_width = rect.Width;
                image_height = image.Height;
                if (image_height > rect.Height)
                    image_height = rect.Height;
            }

            if (image != null && text != null && text != String.Empty)
            {
                switch (relation)
                {
                    // The above and below relations split the height and keep the full width; the
                    // text gets whatever height is left.
                    case TextImageRelation.ImageAboveText:
                        imageRect = new Rectangle(rect.Left, rect.Top,
                             rect.Width, image_height);
                        textRect = new Rectangle(rect.Left, rect.Top + image_height,
                                 rect.Width, rect.Height - image_height);
                        break;

                    case TextImageRelation.TextAboveImage:
                        // TextAboveImage puts the image strip at the bottom of rect.
                        imageRect = new Rectangle(rect.Left, rect.Top + rect.Height - image_height,
                             rect.Width, image_height);
                        textRect = new Rectangle(rect.Left, rect.Top,
                                 rect.Width, rect.Height - image_height);
                        break;

                    // The before and after relations split the width. Example: rect (0,0,100,40)
                    // with a 16x16 image and ImageBeforeText gives the image (0,0,16,40) and the
                    // text (16,0,84,40).
                    case TextImageRelation.ImageBeforeText:
                        imageRect = new Rectangle(rect.Left, rect.Top, image_width,
                             rect.Height);
                        textRect = new Rectangle(rect.Left + image_width, rect.Top,
                                 rect.Width - image_width, rect.Height);
                        break;

                    case TextImageRelation.TextBeforeImage:
                        // TextBeforeImage puts the image column at the right edge.
                        imageRect = new Rectangle(rect.Left + rect.Width - image_width, rect.Top,
                            image_width, rect.Height);
                        textRect = new Rectangle(rect.Left, rect.Top,
                                rect.Width - image_width, rect.Height);
                        break;
                }
            }
        }

        /// <summary>
        /// Regions from bitmap.
        /// </summary>
        /// <param name="bitmap">image</param>
        /// <param name="transparentColor">transparentColor</param>
        /// <returns>Region</returns>
        private static Region RegionFromBitmap(Bitmap bitmap, Color transparentColor)
        {
            // Starts from an empty region and adds a one-pixel-high rectangle for each horizontal
            // run of pixels that differ from transparentColor.
            Region region = new Region(Rectangle.Empty);
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            // The bits are locked in the bitmap's own format, so the byte comparison in
            // EqualsColors reads its real layout. Both the throw path and the normal return unlock
            // them.
            BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadOnly, bitmap.PixelFormat);

            int pixelSize = GetPixelFormatLen(bitmap.PixelFormat);
            // Only 3- and 4-byte pixels are supported. The bits are unlocked before throwing, so
            // the bitmap is not left locked.
            if (pixelSize != 4 && pixelSize != 3)
            {
                bitmap.UnlockBits(bitmapData);
                throw new SkinBitmapFormatException("Error bitmap pixel format:" + bitmap.PixelFormat.ToString() + ".");
            }
            // Each row is padded to the stride, and nOff is that padding. Example: a width of 5 at
            // 3 bytes is 15 bytes, so a stride of 16 gives nOff = 1.
            int nw = Math.Abs(bitmapData.Stride);
            int nOff = nw - bitmap.Width * pixelSize;

            // The whole locked buffer is copied into managed memory in one call, so pixels can
            // then be read by index.
            int count = nw * bitmapData.Height;
            byte[] pixels = new byte[count];
            System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, pixels, 0, count);

            int off;
            int len = 0;

            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    // The row offset y * (Width * pixelSize + nOff) equals y times the stride,
                    // plus x * pixelSize within the row.
                    off = y * (bitmap.Width * pixelSize + nOff) + x * pixelSize;
                    if (!EqualsColors(transparentColor, pixels, off, pixelSize))
                    {
                        len = 1;

                        // Extends the run while the next pixel is not the transparent color and
                        // still lies within the row.
                        while ((x + len < bitmapData.Width) &&
                            (!EqualsColors(transparentColor, pixels, off + len * pixelSize, pixelSize)))
                        {
                            len++;
                        }
                        // Example: a row of width 5 reading transparent, opaque, opaque,
                        // transparent, opaque adds the rectangles (1,y,2,1) and (4,y,1,1).
                        region.Union(new Rectangle(x, y, len, 1));
                        // Jumps past the run. The loop's own x++ then also skips the pixel that
                        // ended it, which is either transparent or past the end of the row.
                        x += len;
                    }
                }
            }
            bitmap.UnlockBits(bitmapData);
            return region;
        }

        /// <summary>
        /// Get thumbnail image aborted.
        /// </summary>
        /// <returns>Return false.</returns>
        private static bool GetThumbnailImageAbort()
        {
            // Never asks GDI+ to stop building the thumbnail.
            return false;
        }
        #endregion
    }
}
