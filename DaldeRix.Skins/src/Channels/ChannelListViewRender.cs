/*
 * Paints the rows of a channel list. DrawNodes walks the control's visible nodes, clips drawing to
 * each row and passes channels to DrawChannel and folders to DrawFolder. Both indent the row by a
 * fixed step per ancestor before laying out icon and text. CalcLogoRect, CalcCaptionRect and
 * CalcDescriptionRect share the same margin and padding, so the caption, description and EPG bar
 * line up beside the logo. Channel logos are loaded into the node's info when first needed and
 * converted to a bitmap once. Type icons are kept in two static caches, one for OSD and one for
 * GUI.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DaldeRix.Skins.Common;
using DaldeRix.Skins.StyleModes;
using Tools;
using Tools.ChLogos;

namespace DaldeRix.Skins.Channels
{
    internal static class ChannelListViewRender
    {
        public static void DrawBackground(PaintEventArgs pe, Rectangle bounds, ChannelNodeStyleSettingsBase.StateStyleSettingsBase style)
        {
            SkinControlPaint.DrawImage(pe.Graphics, style.BackgroundImage, style.BackgroundImageLayout, style.BackColor, bounds);
        }

        /// <summary>
        /// Per-type icon caches indexed by node.Info.Type. DrawNodes fills a slot from the
        /// control's ImageList on first use, and ResetTypeImagesCache disposes and clears every
        /// slot.
        /// </summary>
        private static Image[] g_GuiTypeImagesCache = new Image[7];
        private static Image[] g_OsdTypeImagesCache = new Image[7];

        public static Rectangle CalcCaptionRect(Rectangle bounds, ChannelNodeStyleSettings.StateStyleSettings style, bool isCompact, ChannelNode node)
        {
            bool logoPresent = node.Info.IsLogoPresent;
            Rectangle logoRect = CalcLogoRect(bounds, style, isCompact, logoPresent, node.IsMyRoot);

            // left is the logo's right edge measured from bounds.Left plus a 2-pixel gap, and the
            // returned X adds bounds.Left and another 2. Example: bounds.Left 10 and logo right 60
            // give left 52, caption X 64 and width bounds.Width - 52.
            int left = logoRect.Right - bounds.Left + 2;
            int top;
            // The caption is centred vertically only on a large row that has a logo and no
            // description; otherwise it sits one padding below the top. Example: row height 60 and
            // font height 20 give top = bounds.Top + 20.
            if (string.IsNullOrEmpty(node.Info.Description) && !isCompact && logoPresent)
                top = bounds.Top + (bounds.Height - style.Caption.Font.Height) / 2;
            else
                top = bounds.Top + ChannelNodeStyleSettingsBase.ChannelPadding;

            return new Rectangle(bounds.Left + left + 2, top, bounds.Width - left, style.Caption.Font.Height);
        }

        public static Rectangle CalcDescriptionRect(Rectangle bounds, ChannelNodeStyleSettings.StateStyleSettings style,
                                                       bool isCompact, bool logoPresent, bool isRoot)
        {
            // Compact rows have no description line, so an empty rectangle is returned.
            if (isCompact) return Rectangle.Empty;

            Rectangle logoRect = CalcLogoRect(bounds, style, isCompact, logoPresent, isRoot);

            int left;
            // With a logo, the description starts right of the logo and adds SubFolderLeft again
            // for non-root nodes, on top of the offset CalcLogoRect already applied. Without a
            // logo, it takes the logo rectangle's Left value.
            if (logoPresent)
                left = logoRect.Right - bounds.Left + 2 + (isRoot ? 0 : ChannelNodeStyleSettingsBase.SubFolderLeft);
            else
                left = logoRect.Left;
            // The description sits one caption font height plus padding below the row top,
            // directly under the caption line.
            return new Rectangle(bounds.Left + left + 2, bounds.Top + style.Caption.Font.Height + ChannelNodeStyleSettingsBase.ChannelPadding, bounds.Width - left, style.Description.Font.Height);
        }

        /// <summary>
        /// Конвертирует в формат System.Drawing.Image
        /// запихнутый в MyImageSource
        /// </summary>
        public static Image ConvertFromMyChLogoSource(MyImageSource s)
        {
            // Null input returns null, and nothing is disposed.
            if (s == null)
                return null;

            Image res = null;

            try
            {
                if (s.Stream != null)
                {
                    // Copying into a new Bitmap lets the image built from the stream be disposed
                    // at once, because GDI+ needs a stream-backed image's stream to stay open for
                    // the image's lifetime.
                    using (Image tmp = Image.FromStream(s.Stream))
                        res = new Bitmap(tmp);
                }
                else if (s.FileName != null)
                {
                    res = Image.FromFile(s.FileName);
                }
                else
                    res = null;
            }
            catch
            {
            }

            // The source is disposed on every non-null path, including a failed load, which is
            // swallowed above and yields null.
            s.Dispose();
            return res;
        }

        public static Rectangle CalcLogoRect(Rectangle bounds, ChannelNodeStyleSettings.StateStyleSettings style, bool isCompact, bool logoPresent, bool isRoot)
        {
            // The margin is 2 pixels from bounds.Left, plus SubFolderLeft for nodes that are not
            // the root.
            int margin = (isRoot ? 0 : ChannelNodeStyleSettingsBase.SubFolderLeft) + bounds.Left + 2;

            if (logoPresent)
            {
                int logoHeight = bounds.Height - (ChannelNodeStyleSettingsBase.ChannelPadding * 2);
                // Large rows get a 4:3 logo and compact rows a square one. Example: height 40 and
                // padding 4 give a logo 32 tall, which is 42 wide (32*4/3 in integer math) in
                // large mode or 32 wide in compact mode.
                int LogoWidth = isCompact ? logoHeight : logoHeight * 4 / 3;
                return new Rectangle(margin, bounds.Top + ChannelNodeStyleSettingsBase.ChannelPadding, LogoWidth, logoHeight);
            }
            else
            {
                // Without a logo, a square the size of the caption font height holds the type
                // icon.
                int size = style.Caption.Font.Height;
                return new Rectangle(margin, bounds.Top + ChannelNodeStyleSettingsBase.ChannelPadding, size, size);
            }
        }

        public static void DrawChannel(PaintEventArgs pe, ChannelNode node, ChannelNodeStyleSettings channelStyle, Rectangle bounds, Image typeImage, bool isSelected)
        {
            ChannelNodeStyleSettings.StateStyleSettings currentStyle;
            currentStyle = isSelected ? channelStyle.Selected : channelStyle.Unselected;
            DrawBackground(pe, bounds, currentStyle);
            {
                ChannelNodeStyleSettings.CaptionStyleSettings captionStyle = currentStyle.Caption;
                ChannelNodeStyleSettings.EpgStateStyleSettings epgStateStyle = currentStyle.EpgState;
                ChannelNodeStyleSettings.DescriptionStyleSettings descriptionStyle = currentStyle.Description;

                bool isMyRoot = node.IsMyRoot;

                // Each ancestor shifts the row right and narrows it by twice the font scale
                // factor, so depth sets the indent. Every later layout call uses these shifted
                // bounds.
                for (ChannelNode n = node.Parent; n != null; n = n.Parent)
                {
                    int offsetRight = (int)(MyGuiScale.g_FontScaleDivBySys * 2f);
                    bounds.X += offsetRight;
                    bounds.Width -= offsetRight;
                }

                if (node.Info.Channel != null)
                {
                    // A null cached logo file name drops any held source. Because null differs
                    // from the empty string, the next check then fetches a new source in the same
                    // pass, while an empty name leaves the logo unloaded.
                    if (node.Info.Channel.m_LogoFileNameCache == null && node.Info.LogoSource != null)
                    {
                        node.Info.LogoSource.Dispose();
                        node.Info.LogoSource = null;
                    }

                    if (node.Info.Channel.m_LogoFileNameCache != "" && node.Info.LogoSource == null)
                        node.Info.LogoSource = ChannelLogosManager._m.GetImage(node.Info.Channel);
                }

                bool logoPresent = node.Info.IsLogoPresent;
                Rectangle logoRect = CalcLogoRect(bounds, currentStyle, channelStyle.IsCompact, logoPresent, isMyRoot);

                // This logo rectangle is computed as if a logo were present. right_to_caption
                // therefore gives the EPG bar the same left edge on rows with and without a logo.
                Rectangle tmp_bounds = CalcLogoRect(bounds, currentStyle, channelStyle.IsCompact, true, isMyRoot);
                int right_to_caption = 4 + tmp_bounds.Right - bounds.Left;

                // The conversion runs only while LogoCache is null. Once set, later paints reuse
                // the bitmap.
                if (logoPresent && node.Info.LogoSource != null && node.Info.LogoCache == null)
                    try
                    {
                        node.Info.LogoCache = ConvertFromMyChLogoSource(node.Info.LogoSource);
                    }
                    finally
                    {
                    }

                // With no logo, the type icon fills the small square. With a logo whose conversion
                // failed, the type icon fills the logo rectangle instead.
                if (logoPresent == false)
                    SkinControlPaint.DrawImage(pe.Graphics, typeImage, ImageLayout.Zoom, Color.Empty, logoRect);
                else
                    SkinControlPaint.DrawImage(pe.Graphics, node.Info.LogoCache != null ? node.Info.LogoCache : typeImage, ImageLayout.Zoom, Color.Empty, logoRect);

                Rectangle captionRect = CalcCaptionRect(bounds, currentStyle, channelStyle.IsCompact, node);
                SkinControlPaint.DrawOnlyText(pe.Graphics, captionRect, node.Info.Caption, captionStyle.Font, captionStyle.ForeColor, captionStyle.TextAlign, true, false, captionStyle.Shadow, captionStyle.ShadowColor,
                                              false, StringTrimming.EllipsisCharacter, node.Info.CaptionRTL);

                if (channelStyle.IsCompact == false)
                {
                    Rectangle descriptionRect = CalcDescriptionRect(bounds, currentStyle, false, logoPresent, isMyRoot);
                    SkinControlPaint.DrawOnlyText(pe.Graphics, descriptionRect, node.Info.Description, descriptionStyle.Font, descriptionStyle.ForeColor, descriptionStyle.TextAlign, true, false, descriptionStyle.Shadow, descriptionStyle.ShadowColor,
                                                  false, StringTrimming.EllipsisCharacter, node.Info.CaptionRTL);
                    // The EPG bar is drawn only on large rows, only when the style makes it
                    // visible and only when EpgState is non-negative. It sits directly under the
                    // description rectangle.
                    if (epgStateStyle.Visible && node.Info.EpgState >= 0)
                    {
                        Rectangle epgRect = new Rectangle(bounds.Left + right_to_caption, descriptionRect.Bottom, bounds.Width - right_to_caption - 2, ChannelNodeStyleSettingsBase.GuideProgressHeight);
                        DrawEpgState2(pe, epgRect, node.Info.EpgState, epgStateStyle);
                    }
                }
                if (node.Info.FavoriteAttr)
                {
                    ChannelNodeStyleSettings.FavoriteAttrStyleSettings favStyle = currentStyle.FavoriteAttr;
                    if (favStyle.Image != null && favStyle.Visible)
                    {
                        // The favourite icon is a square two-thirds of the caption font height,
                        // placed in the row's top-right corner and skipped when that size rounds
                        // to zero.
                        int len = captionStyle.Font.Height * 2 / 3;
                        Rectangle iconRect = new Rectangle(bounds.Right - len, bounds.Top, len, len);
                        if (iconRect.Width > 0 && iconRect.Height > 0)
                        {
                            SkinControlPaint.DrawImage(pe.Graphics, favStyle.Image, ImageLayout.Zoom, Color.Empty, iconRect);
                        }
                    }
                }
            }
        }

        private static void DrawEpgState2(PaintEventArgs pe, Rectangle realBounds, int epgState, ChannelNodeStyleSettings.EpgStateStyleSettings style)
        {
            // rcFull is one pixel smaller because DrawRectangle's outline reaches one pixel right
            // and down, so the border stays inside realBounds; rcClient is the area inside that
            // border.
            Rectangle rcFull = new Rectangle(realBounds.X, realBounds.Y,
                realBounds.Width - 1, realBounds.Height - 1);
            Rectangle rcClient = new Rectangle(realBounds.X + 1, realBounds.Y + 1,
                realBounds.Width - 2, realBounds.Height - 2);

            using (Brush brush = new SolidBrush(style.BackColor))
                pe.Graphics.FillRectangle(brush, realBounds);
            using (Pen pen = new Pen(style.BorderColor))
                pe.Graphics.DrawRectangle(pen, rcFull);

            if (rcClient.Height > 0)
            {
                // epgState is read as a percentage of the client width. Example: bounds width 100
                // gives client width 98, and state 40 gives a 39-pixel bar.
                int barWidth = rcClient.Width * epgState / 100;
                using (LinearGradientBrush gradBrush = new LinearGradientBrush(rcClient, style.Color1, style.Color2, style.Angel))
                {
                    gradBrush.WrapMode = WrapMode.TileFlipXY;
                    // FillRectangle（Brush，Int32，Int32，Int32，Int32）
                    // x 一个 Int32,表示要填充对象的矩形区域左上角的 x 坐标。
                    // y 一个 Int32,表示要填充对象的矩形区域左上角的 y 坐标。
                    // width 一个 Int32,表示要填充对象的矩形区域的宽度。
                    // height 一个 Int32,表示要填充对象的矩形区域的高度。 
                    // http://msdn.microsoft.com/zh-cn/library/zsyy74ch.aspx
                    pe.Graphics.FillRectangle(gradBrush, rcClient.X, rcClient.Y, barWidth, rcClient.Height);
                }
            }
        }

        public static void DrawFolder(PaintEventArgs pe, ChannelNode node, ChannelFolderStyleSettings folderStyle, Rectangle bounds, bool isSelected)
        {
            ChannelFolderStyleSettings.StateStyleSettings currentStyle = isSelected ? folderStyle.Selected : folderStyle.Unselected;
            // The folder image depends on expansion state, and the same image is drawn again after
            // the caption.
            Image image = node.IsExpanded ? folderStyle.ExpendedImage : folderStyle.CollapsedImage;

            DrawBackground(pe, bounds, currentStyle);

            for (ChannelNode n = node.Parent; n != null; n = n.Parent)
            {
                int offsetRight = (int)(MyGuiScale.g_FontScaleDivBySys * 2f);
                bounds.X += offsetRight;
                bounds.Width -= offsetRight;
            }

            int size = currentStyle.Font.Height;
            // Folders have no logo, so the image takes a square of the font height at the indented
            // left edge.
            Rectangle imageRect = new Rectangle(bounds.Left + 2, bounds.Top + ChannelNodeStyleSettingsBase.ChannelPadding, size, size);
            SkinControlPaint.DrawImage(pe.Graphics, image, ImageLayout.Zoom, Color.Empty, imageRect);

            Rectangle captionRect = new Rectangle(imageRect.Right + 2, imageRect.Top, bounds.Width - imageRect.Right - 2, size);
            SkinControlPaint.DrawOnlyText(pe.Graphics, captionRect, node.Text, currentStyle.Font, currentStyle.ForeColor,
                                      ContentAlignment.MiddleLeft, true, false,
                                      currentStyle.Shadow, currentStyle.ShadowColor,
                                      false, StringTrimming.EllipsisCharacter, node.Info != null ? node.Info.CaptionRTL : false);
            // After text expend/collapse icon
            SkinControlPaint.DrawImage(pe.Graphics, image, ImageLayout.Zoom, Color.Empty, imageRect);
        }

        private static void ResetTypeImagesCache()
        {
            // Each slot is disposed and nulled, so the next DrawNodes fetches fresh images from
            // the ImageList.
            for (int i = 0; i < 7; i++)
            {
                if (g_GuiTypeImagesCache[i] != null)
                    g_GuiTypeImagesCache[i].Dispose();
                g_GuiTypeImagesCache[i] = null;
            }

            for (int i = 0; i < 7; i++)
            {
                if (g_OsdTypeImagesCache[i] != null)
                    g_OsdTypeImagesCache[i].Dispose();
                g_OsdTypeImagesCache[i] = null;
            }
        }

        public static void DrawNodes(PaintEventArgs pe, ChannelListViewBase control, bool is_osd)
        {
            // The update timer is stopped for the whole paint and restarted at the end, even after
            // a logged exception. LastPaintedNodes is rebuilt each paint in the order the rows are
            // drawn.
            control.StopUpdateTimer();
            control.LastPaintedNodes.Clear();

            // The original clip is saved. Each row resets to it and then intersects with its own
            // bounds, so no row draws over its neighbours, and the clip is restored afterwards.
            Region tempClip = pe.Graphics.Clip;
            try
            {
                ChannelNodeRect[] visibleNodes = control.GetVisibleNodes();
                if (visibleNodes != null)
                {
                    for (int i = 0; i < visibleNodes.Length; i++)
                    {
                        ChannelNode node = visibleNodes[i].Node;
                        Rectangle bounds = visibleNodes[i].Bounds;

                        control.LastPaintedNodes.Add(node);

                        bool isSelected = control.IsSelected(node);

                        pe.Graphics.Clip = tempClip;
                        pe.Graphics.SetClip(bounds, CombineMode.Intersect);

                        if (node.NodeType == ChannelNodeType.Channel)
                        {
                            Image image = null;
                            // A type icon is used only when an ImageList exists and the type index
                            // is within its image count; otherwise image stays null.
                            if (control.ImageList != null && node.Info.Type >= 0 && node.Info.Type < control.ImageList.Images.Count)
                            {
                                Image[] image_cache = is_osd ? g_OsdTypeImagesCache : g_GuiTypeImagesCache;

                                if (image_cache[node.Info.Type] == null)
                                    image_cache[node.Info.Type] = control.ImageList.Images[node.Info.Type];
                                image = image_cache[node.Info.Type];
                            }
                            DrawChannel(pe, node, control.Mode == ChannelListViewMode.Compact ? control.ChannelCompactStyle : control.ChannelLargeStyle, bounds, image, isSelected);
                        }
                        else
                        {
                            DrawFolder(pe, node, control.FolderStyle, bounds, isSelected);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception ends drawing of the remaining rows for this paint and is logged.
                // The clip restore and timer restart below still run.
                CPC.UILog.Log("DrawNodes Error! " + e.ToString());
            }

            pe.Graphics.Clip = tempClip;
            control.StartUpdateTimer();
        }
    }
}
