namespace DaldeRix.Skins.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Track bar over the time-shift buffer: its values are seconds from StartTimeUtc. While the
    /// mouse is over it, a tooltip shows the time under the cursor with the icon that the
    /// IconRequest handlers give for that time.
    /// </summary>
    public class TimeshiftTrackBar : SkinTrackBar
    {
        private TimeshiftToolTip _toolTip;
        private DateTime _startTimeUtc;

        public TimeshiftTrackBar()
        {
            _toolTip = new TimeshiftToolTip(this);
            _startTimeUtc = DateTime.UtcNow;
        }

        /// <summary>
        /// The time at Minimum.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [SkinProperty(false)]
        public DateTime StartTimeUtc
        {
            get { return _startTimeUtc; }
            set { _startTimeUtc = value; }
        }

        /// <summary>
        /// Asked for the icon (for example a video frame) of the time under the cursor.
        /// </summary>
        public event EventHandler<TimeShiftIconRequestEventArgs> IconRequest;

        /// <summary>
        /// The time of a track bar value.
        /// </summary>
        public DateTime GetTimeUtc(double value)
        {
            return StartTimeUtc.AddSeconds(value - Minimum);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            TimeShiftIconRequestEventArgs args = new TimeShiftIconRequestEventArgs(GetTimeUtc(GetCurrentMouseValue()));
            if (IconRequest != null)
                IconRequest(this, args);
            _toolTip.SetTextUtc(args.UtcTime.ToLocalTime().ToLongTimeString(), null, null, args.Bitmap);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _toolTip.HidePopup();
            base.OnMouseLeave(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
