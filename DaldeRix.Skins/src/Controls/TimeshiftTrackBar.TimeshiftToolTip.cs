/*
 * Draws a hover tooltip for a TimeshiftTrackBar, shown inside a ToolStripDropDown popup. It has a
 * time line with an optional caption, body text below that, and an optional icon at the left.
 * SetTextUtc stores the strings and bitmap, sizes the control through
 * SplitToolTipTextAndCalculSize, and then places or moves the popup. OnPaint lays out the same
 * pieces inside the sized client area, and HidePopup closes the popup. The control keeps the
 * current bitmap and disposes of it when a new one arrives.
 */
namespace DaldeRix.Skins.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    
    internal class TimeshiftToolTip : Control
    {
        private static int IconBorder = 2;
        private static int BorderSpace = 2;

        private const int TOOLTIP_MIN_WIDTH = 300;
        private const int TOOLTIP_MAX_WIDTH = 800;
        private const int TOOLTIP_MAX_HEIGHT = 200;

        private Bitmap _toolTipBitmap;
        private TimeshiftTrackBar _owner;
        private ToolStripDropDown _popup;

        private Font BoldFont;
        /// <summary>
        /// The time line is bold only when there is body text under it; a time line on its own uses
        /// the normal font.
        /// </summary>
        private Font BoldOrNormal
        {
            get
            {
                if (String.IsNullOrEmpty(_toolTipText)) return this.Font;
                else return this.BoldFont;
            }
        }
        private string _toolTipText = "";
        private string _toolTimeText = "";

        internal TimeshiftToolTip(TimeshiftTrackBar owner)
        {
            this.TabStop = false;
            _popup = new ToolStripDropDown();
            _popup.Margin = Padding.Empty;
            _popup.Padding = Padding.Empty;
            _popup.TabStop = false;

            // The control is the popup's only item. With zero margins and padding everywhere, the
            // popup's size matches the control's size.
            ToolStripControlHost item = new ToolStripControlHost(this);
            item.Margin = Padding.Empty;
            item.Padding = Padding.Empty;
            _popup.Items.Add(item);

            this.ForeColor = SystemColors.InfoText;
            this.BackColor = SystemColors.Info;
            this.Font = new Font(SystemFonts.StatusFont.FontFamily, SystemFonts.StatusFont.Size);
            this._owner = owner;

            // Built from the font set just above, so the bold line shares its family and size.
            this.BoldFont = new Font(this.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"></see> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"></see> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle iconBounds = Rectangle.Empty;
            int iconWidth = _toolTipBitmap != null ? _toolTipBitmap.Width + IconBorder * 2 : 0;
            // The text area begins after the icon column. For example, a 16-pixel-wide bitmap
            // gives iconWidth 20, so text starts at x=22 and is 24 pixels narrower than the client
            // area.
            Rectangle textBounds = new Rectangle(iconWidth + BorderSpace, BorderSpace, this.ClientSize.Width - BorderSpace * 2 - iconWidth, this.ClientSize.Height - BorderSpace * 2);
            using (Brush textBrush = new SolidBrush(ForeColor))
            using (Brush bgBrush = new SolidBrush(this.BackColor))
            {
                // Width and height are reduced by one so the outline's right and bottom edges fall
                // inside the control.
                Rectangle outline = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
                e.Graphics.FillRectangle(bgBrush, outline);
				e.Graphics.DrawRectangle(Pens.Black, outline);
                using (StringFormat tooltipFormatSingleLine = new StringFormat())
                {
                    tooltipFormatSingleLine.Alignment = StringAlignment.Near;
                    tooltipFormatSingleLine.LineAlignment = StringAlignment.Near;
                    tooltipFormatSingleLine.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                    e.Graphics.DrawString(this._toolTimeText, this.BoldOrNormal, textBrush, textBounds, tooltipFormatSingleLine);
                    // The time line's wrapped height, measured with the same font and format,
                    // moves the body text down so the two lines do not overlap.
                    int lineHeight = (int)e.Graphics.MeasureString(this._toolTimeText, this.BoldOrNormal, textBounds.Width, tooltipFormatSingleLine).Height;
                    textBounds.Y += lineHeight;
                    textBounds.Height -= lineHeight;
                    e.Graphics.DrawString(this._toolTipText, this.Font, textBrush, textBounds, tooltipFormatSingleLine);
                }

                // The icon is drawn after the background at (4,4), inside the icon column that was
                // kept clear of text.
                if (_toolTipBitmap != null)
                    e.Graphics.DrawImage(_toolTipBitmap, (float)(IconBorder + BorderSpace), (float)(IconBorder + BorderSpace));
            }
        }

        internal void SetTextUtc(string utctime, string caption, string text, Bitmap bmp)
        {
            this._toolTipText = text;
            this._toolTimeText = utctime;
            // The caption is appended to the time only when it is non-empty, joined with " - ".
            if (!string.IsNullOrEmpty(caption)) this._toolTimeText += " - " + caption;

            // Clean previous icon
            if (_toolTipBitmap != null)
                _toolTipBitmap.Dispose();
            _toolTipBitmap = bmp;

            // Climbs to the top-level parent. The allowed width runs from the cursor to that
            // parent's right edge, but never drops below 300; a cursor 100 pixels from the edge
            // still gets 300.
            Control c = this._owner;
            while (c.Parent != null)
                c = c.Parent;
            if (c != null)
            {
                int maxWidth = c.Right - MousePosition.X;
                if (maxWidth < TOOLTIP_MIN_WIDTH)
                    maxWidth = TOOLTIP_MIN_WIDTH;

                SplitToolTipTextAndCalculSize(maxWidth);
            }

            // The popup follows the cursor horizontally. It sits just below the track bar unless
            // that would pass the bottom of the screen's working area, in which case it goes just
            // above.
            Point p = MousePosition;
            Rectangle screen = Screen.GetWorkingArea(this._owner);
            Rectangle trackBarBounds = this._owner.Parent.RectangleToScreen(this._owner.Bounds);
            if (trackBarBounds.Bottom + 2 + this.Height > screen.Bottom)
            {
                p.Y = trackBarBounds.Top - this.Height;
            }
            else
            {
                p.Y = trackBarBounds.Bottom;
            }

            // A popup that is already visible is moved instead of being shown again.
            if (_popup.Visible)
            {
                _popup.Left = p.X;
                _popup.Top = p.Y;
            }
            else
            {
                _popup.Show(p);
            }
        }

        internal void HidePopup()
        {
            _popup.Hide();
        }

        /// <summary>
        /// The height is the time line's height plus the body text's height, both wrapped to
        /// tooltip_width, and the width is the wider of the two. The icon adds to the width and can
        /// raise the height, and only the height is capped at 200.
        /// </summary>
        private void SplitToolTipTextAndCalculSize(int tooltip_width)
        {
            int result_height = 0;
            using (Graphics g = Graphics.FromHwnd(this.Handle))
            using (StringFormat tooltipFormatSingleLine = new StringFormat())
            {
                tooltipFormatSingleLine.Alignment = StringAlignment.Near;
                tooltipFormatSingleLine.LineAlignment = StringAlignment.Near;
                tooltipFormatSingleLine.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;

                SizeF taille = g.MeasureString(this._toolTimeText, this.BoldOrNormal, tooltip_width, tooltipFormatSingleLine);
                if (!String.IsNullOrEmpty(this._toolTipText))
                {
                    SizeF st_height = g.MeasureString(this._toolTipText, this.Font, tooltip_width, tooltipFormatSingleLine);
                    taille.Height += st_height.Height;
                    if (st_height.Width > taille.Width)
                        taille.Width = st_height.Width;
                }
                // Adding one to each size makes up for truncating the float measurements.
                result_height = (int)taille.Height + 1;
                tooltip_width = (int)taille.Width + 1;
            }
            if (this._toolTipBitmap != null)
            {
                int miniIconeHeight = this._toolTipBitmap.Height + IconBorder * 2;
                if (miniIconeHeight > result_height)
                    result_height = miniIconeHeight;
                tooltip_width += this._toolTipBitmap.Width + IconBorder * 2;
            }
            // For example, a 150x40 measurement becomes 151x41. A 16x16 icon adds 20 to the width,
            // giving 171, so the final size is 175x45.
            this.Size = new System.Drawing.Size(tooltip_width + BorderSpace * 2, Math.Min(TOOLTIP_MAX_HEIGHT, result_height + BorderSpace * 2));
        }
    }
}
