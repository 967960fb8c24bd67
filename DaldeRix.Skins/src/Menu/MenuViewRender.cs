/*
 * Paints the items of a MenuView. DrawNodes asks the control for the visible items, their
 * rectangles and the collection they belong to. It paints every item first and then adds selection
 * arrows in a second pass. DrawNode splits each non-separator item into checkbox, digit and text
 * columns according to the style's element order, then paints background, digit, check mark and
 * text or image in that sequence. Anti-aliasing is switched on only around check marks and arrows,
 * and the previous smoothing mode is restored afterwards.
 */
namespace DaldeRix.Skins.Menu
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using DaldeRix.Skins.StyleModes;

    public static class MenuViewRender
    {
        public static void DrawNodes(PaintEventArgs pe, MenuView control)
        {
            MenuNodeCollection nodes;
            // The out collection is kept so DrawArrows can look at the selected item's neighbours,
            // including ones that are not visible.
            MenuView.NodeRect[] visibleNodes = control.GetVisibleNodes(out nodes);

            foreach (MenuView.NodeRect visibleNodeRect in visibleNodes)
                DrawNode(pe, visibleNodeRect.Node, visibleNodeRect.Rectangle, control.GetNodeCurrentStyle(visibleNodeRect.Node));
            // Arrows are drawn in a separate pass after all items because they reach outside their
            // item's rectangle. In a single pass the next item's background would paint over them.
            foreach (MenuView.NodeRect visibleNodeRect in visibleNodes)
                DrawArrows(pe, nodes, visibleNodeRect.Node, visibleNodeRect.Rectangle, control.GetNodeCurrentStyle(visibleNodeRect.Node));
        }
        #region draw node
        public static void DrawNode(PaintEventArgs pe, MenuNode node, Rectangle nodeRect, MenuNodeStyleSettings style)
        {
            // Separators skip the column layout entirely and are drawn as two horizontal lines.
            if (node.Type == MenuNodeType.Separator)
            {
                DrawNodeSeparator(pe, nodeRect, style);
                return;
            }
            // The client area is the item rectangle shrunk by the style padding. For example, a
            // 200x30 item with padding 5 on every side gives a 190x20 area offset by 5 on both
            // axes.
            Rectangle clientRect = new Rectangle(nodeRect.X + style.Padding.Left, nodeRect.Y + style.Padding.Top, nodeRect.Width - style.Padding.Left - style.Padding.Right, nodeRect.Height - style.Padding.Top - style.Padding.Bottom);
            int left;
            int digitLeft;
            int textLeft;
            // Each order fixes the left edges of the checkbox (left), digit and text columns. For
            // CheckboxDigitText with client left 5, CheckboxWidth 20, CenterPaddingLeft 4,
            // DigitWidth 16 and CenterPaddingRight 4, the digit starts at 29 and the text at 49.
            switch (style.ElementOrder)
            {
                case MenuElementsOrder.CheckboxDigitText:
                    left = clientRect.Left;
                    digitLeft = left + style.CheckboxWidth + style.CenterPaddingLeft;
                    textLeft = digitLeft + style.DigitWidth + style.CenterPaddingRight;
                    break;
                case MenuElementsOrder.CheckboxTextDigit:
                    left = clientRect.Left;
                    digitLeft = clientRect.Right - style.DigitWidth;
                    textLeft = left + style.CheckboxWidth + style.CenterPaddingLeft;
                    break;
                case MenuElementsOrder.DigitCheckboxText:
                    digitLeft = clientRect.Left;
                    left = digitLeft + style.DigitWidth + style.CenterPaddingLeft;
                    textLeft = left + style.CheckboxWidth + style.CenterPaddingRight;
                    break;
                case MenuElementsOrder.DigitTextCheckbox:
                    digitLeft = clientRect.Left;
                    left = clientRect.Right - style.CheckboxWidth;
                    textLeft = digitLeft + style.DigitWidth + style.CenterPaddingLeft;
                    break;
                case MenuElementsOrder.TextCheckboxDigit:
                    digitLeft = clientRect.Right - style.DigitWidth;
                    left = digitLeft - style.CheckboxWidth - style.CenterPaddingRight;
                    textLeft = clientRect.Left;
                    break;
                case MenuElementsOrder.TextDigitCheckbox:
                    left = clientRect.Right - style.CheckboxWidth;
                    digitLeft = left - style.DigitWidth - style.CenterPaddingRight;
                    textLeft = clientRect.Left;
                    break;
                // An unrecognised order places all three columns at x = 0, the control's left edge
                // rather than the client area's.
                default:
                    left = 0;
                    digitLeft = 0;
                    textLeft = 0;
                    break;
            }
            Rectangle checkboxRect = new Rectangle(left, clientRect.Y, style.CheckboxWidth, clientRect.Height);
            Rectangle digitRect = new Rectangle(digitLeft, clientRect.Y, style.DigitWidth, clientRect.Height);
            // The text width is whatever remains after both fixed columns and both centre
            // paddings, whatever the order. The numbers above give 190 - 20 - 16 - 4 - 4 = 146,
            // and the width goes negative when the columns are wider than the client area.
            Rectangle textRect = new Rectangle(textLeft, clientRect.Y, clientRect.Width - style.CheckboxWidth - style.DigitWidth - style.CenterPaddingLeft - style.CenterPaddingRight, clientRect.Height);

            // The background must come first, or it would cover the digit, check mark and text.
            DrawNodeBackground(pe, nodeRect, style);
            DrawNodeDigit(pe, node, digitRect, style);
            DrawNodeCheckBox(pe, node, checkboxRect, style);
            DrawNodeTextImage(pe, node, textRect, style);
        }
        public static void DrawNodeBackground(PaintEventArgs pe, Rectangle rect, MenuNodeStyleSettings style)
        {
            using (LinearGradientBrush brBack = new LinearGradientBrush(rect, style.BackColor1, style.BackColor2, style.BackAngle))
            {
                brBack.WrapMode = WrapMode.TileFlipXY;
                pe.Graphics.FillRectangle(brBack, rect);
            }
        }
        public static void DrawNodeCheckBox(PaintEventArgs pe, MenuNode node, Rectangle rect, MenuNodeStyleSettings style)
        {
            // Only checked items of type Simple get a mark; for every other item the checkbox
            // column stays empty.
            if (node.Type == MenuNodeType.Simple && node.IsChecked)
            {
                // A style image is centred in the checkbox column; without one, a gradient tick is
                // drawn instead.
                if (style.CheckboxImage != null)
                    SkinControlPaint.DrawImageAndText(pe.Graphics, rect, style.CheckboxImage, null, null, Color.Empty, TextImageRelation.ImageBeforeText, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter, true, false, false, Color.Empty, false, StringTrimming.None, node.IsRTL);
                else
                    DrawNodeCheckBoxDefault(pe, node, rect, style);
            }
        }
        public static void DrawNodeCheckBoxDefault(PaintEventArgs pe, MenuNode node, Rectangle rect, MenuNodeStyleSettings style)
        {
            // The tick uses a fixed 7-pixel pen and is inset by one pen width on each side, with
            // its height set to 1.5 times its width. A 30-wide column gives cw 16 and ch 24,
            // starting 7 pixels in and centred vertically. A column narrower than 14 pixels makes
            // cw negative.
            int penWidth = 7;
            int cw = rect.Width - 2 * penWidth;
            int ch = (int)(cw * 1.5);
            int x = rect.Left + (rect.Width - cw) / 2;
            int y = rect.Top + (rect.Height - ch) / 2;
            // The tick runs from a third of the way down on the left, to the bottom middle, up to
            // the top right.
            PointF p1 = new Point(x, y + ch / 3);
            PointF p2 = new Point(x + cw / 2, y + ch);
            PointF p3 = new Point(x + cw, y);

            // The current smoothing mode is saved so it can be restored after the anti-aliased
            // strokes.
            SmoothingMode smode = pe.Graphics.SmoothingMode; pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen p = new Pen(style.CheckboxBorderColor, penWidth))
            {
                p.Alignment = PenAlignment.Center;
                p.EndCap = p.StartCap = LineCap.Round;
                p.LineJoin = LineJoin.Round;
                pe.Graphics.DrawLine(p, p1, p2);
                pe.Graphics.DrawLine(p, p2, p3);

                // The second stroke is 2 pixels thinner and filled with the gradient over the
                // first stroke. This leaves a 1-pixel edge in CheckboxBorderColor on each side.
                p.Width = p.Width - 2f;
                using (LinearGradientBrush br = new LinearGradientBrush(new Rectangle(x, y, cw, ch), style.CheckboxColor1, style.CheckboxColor2, style.CheckboxAngle))
                {
                    br.WrapMode = WrapMode.TileFlipXY;
                    p.Brush = br;
                    pe.Graphics.DrawLine(p, p1, p2);
                    pe.Graphics.DrawLine(p, p2, p3);
                }
            }
            pe.Graphics.SmoothingMode = smode;
        }
        public static void DrawNodeDigit(PaintEventArgs pe, MenuNode node, Rectangle rect, MenuNodeStyleSettings style)
        {
            // A negative Digit means the item shows no number; zero is still drawn.
            if (node.Digit >= 0)
            {
                SkinControlPaint.DrawImageAndText(pe.Graphics, rect, null, 
                    node.Digit.ToString(), style.DigitFont, style.DigitColor,
                    TextImageRelation.TextBeforeImage, ContentAlignment.MiddleCenter, ContentAlignment.MiddleCenter,
                    true, false, false, Color.Empty, false, StringTrimming.None, node.IsRTL);
            }
        }
        public static void DrawNodeSeparator(PaintEventArgs pe, Rectangle rect, MenuNodeStyleSettings style)
        {
            int left = rect.X + style.Padding.Left;
            // The separator sits at the vertical middle of the item. Left and right padding
            // shorten the line, but top and bottom padding are ignored.
            int top = rect.Y + rect.Height / 2;
            int width = rect.Width - style.Padding.Left - style.Padding.Right;
            using (Pen p1 = new Pen(style.SeparatorColor1))
                pe.Graphics.DrawLine(p1, left, top, left + width, top);
            // The second colour is drawn one pixel below the first, which gives a two-tone line.
            using (Pen p2 = new Pen(style.SeparatorColor2))
                pe.Graphics.DrawLine(p2, left, top + 1, left + width, top + 1);
        }
        public static void DrawNodeTextImage(PaintEventArgs pe, MenuNode node, Rectangle rect, MenuNodeStyleSettings style)
        {
            SkinControlPaint.DrawImageAndText(pe.Graphics, rect,
                node.Image, node.Text, style.Font, style.ForeColor,
                style.TextImageRelation, style.TextAlign, style.ImageAlign, true, false, style.Shadow, style.ShadowColor, true, node.IsRTL
                );
        }
        #endregion
        #region arrows
        public static void DrawArrows(PaintEventArgs pe, MenuNodeCollection collection, MenuNode node, Rectangle nodeRect, MenuNodeStyleSettings style)
        {
            // Arrows appear only on the selected item, and never when the collection holds a
            // single item.
            if (node.IsSelected && collection.Count > 1)
            {
                int indexSelected = collection.IndexOf(node);
                bool showBottom = false, showTop = false;
                // The top arrow is shown only if some non-separator item comes before the selected
                // one, and the bottom arrow only if one comes after. For [A, separator, B] with B
                // selected, only the top arrow is drawn.
                for (int i = 0; i < indexSelected; i++)
                    if (collection[i].Type != MenuNodeType.Separator) { showTop = true; break; }
                for (int i = indexSelected + 1; i < collection.Count; i++)
                    if (collection[i].Type != MenuNodeType.Separator) { showBottom = true; break; }

                SmoothingMode smode = pe.Graphics.SmoothingMode;
                pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                if (showTop)
                    DrawArrowsTop(pe, node, nodeRect, style);
                if (showBottom)
                    DrawArrowsBottom(pe, node, nodeRect, style);
                pe.Graphics.SmoothingMode = smode;
            }
        }
        public static void DrawArrowsTop(PaintEventArgs pe, MenuNode node, Rectangle nodeRect, MenuNodeStyleSettings style)
        {
            int left = nodeRect.Left + style.ArrowsOffsetX;
            // The triangle sits on the item's top edge, starting ArrowsOffsetX from its left,
            // ArrowsWidth wide, with its apex ArrowsHeight above the edge. It is always filled
            // white, whatever the style colours are.
            Point[] points1 = new Point[]
            {
                new Point(left, nodeRect.Top),
                new Point(left + style.ArrowsWidth / 2, nodeRect.Top - style.ArrowsHeight),
                new Point(left + style.ArrowsWidth, nodeRect.Top)
            };
            pe.Graphics.FillPolygon(Brushes.White, points1);
        }
        public static void DrawArrowsBottom(PaintEventArgs pe, MenuNode node, Rectangle nodeRect, MenuNodeStyleSettings style)
        {
            int left = nodeRect.Left + style.ArrowsOffsetX;
            // This mirrors the top arrow below the bottom edge, with the apex pointing down by
            // ArrowsHeight.
            Point[] points1 = new Point[]
            {
                new Point(left, nodeRect.Bottom),
                new Point(left + style.ArrowsWidth / 2, nodeRect.Bottom + style.ArrowsHeight),
                new Point(left + style.ArrowsWidth, nodeRect.Bottom)
            };
            pe.Graphics.FillPolygon(Brushes.White, points1);
        }
        #endregion
    }
}
