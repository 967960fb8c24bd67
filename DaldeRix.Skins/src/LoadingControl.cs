using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
    /// <summary>
    /// Represents field-white label with bars graph in background for loading indication
    /// </summary>
    public class LoadingControl : SkinLabel, IInitializeForEditor
    {
        private Color _badPointBorderColor;
        private Color _badPointColor;
        private double _badPointValue;
        private int _betweenPointsWidth;
        private LoadingControlDirection _direction;
        private Color _goodPointBorderColor;
        private Color _goodPointColor;
        private int _pointWidth;
        /// <summary>
        /// Values are kept newest first, because AddPoint inserts at index 0.
        /// </summary>
        private List<double> _points;
        private IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingControl"/> class.
        /// </summary>
        public LoadingControl()
        {
            // Double buffering avoids flicker, since every property change and each added point
            // repaints the whole control.
            this.DoubleBuffered = true;
            base.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            _badPointBorderColor = Color.FromArgb(170, 68, 68);
            _badPointColor = Color.Red;
            _badPointValue = 1;
            _betweenPointsWidth = 1;
            _direction = LoadingControlDirection.RightToLeft;
            _goodPointBorderColor = Color.FromArgb(34, 136, 34);
            _goodPointColor = Color.FromArgb(0, 187, 0);
            _pointWidth = 3;
            _points = new List<double>();
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the border color of bad point.
        /// </summary>
        [DefaultValue(typeof(Color), "170,68,68"), Description("Gets or sets the border color of bad point.")]
        public Color BadPointBorderColor
        {
            get
            {
                return _badPointBorderColor;
            }
            set
            {
                // Repaints only when the value actually changes; the other setters follow the same
                // rule.
                if (_badPointBorderColor != value)
                {
                    _badPointBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of bad point.
        /// </summary>
        [DefaultValue(typeof(Color), "Red"), Description("Gets or sets the color of bad point.")]
        public Color BadPointColor
        {
            get
            {
                return _badPointColor;
            }
            set
            {
                if (_badPointColor != value)
                {
                    _badPointColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum value of bad point.
        /// </summary>
        [SkinProperty(false), DefaultValue(1), Description("Gets or sets the maximum value of bad point.")]
        public double BadPointValue
        {
            get
            {
                return _badPointValue;
            }
            set
            {
                // Zero is allowed: with BadPointValue 0 every point, including zero, counts as
                // good, since the test is value >= BadPointValue.
                if (value < 0)
                    throw new ArgumentException("Value of property 'BadPointValue' must be greater than or equal to zero");
                if (_badPointValue != value)
                {
                    _badPointValue = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance in pixels between two points rectangles.
        /// </summary>
        [DefaultValue(1), Description("Gets or sets the distance in pixels between two points rectangles.")]
        public int BetweenPointsWidth
        {
            get
            {
                return _betweenPointsWidth;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentException("Value of property 'BetweenPointsWidth' must be greater than or equal to zero");
                if (_betweenPointsWidth != value)
                {
                    _betweenPointsWidth = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the direction of graph.
        /// </summary>
        [DefaultValue(LoadingControlDirection.RightToLeft), Description("Gets or sets the direction of graph.")]
        public LoadingControlDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                if (_direction != value)
                {
                    _direction = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the border color of good point.
        /// </summary>
        [DefaultValue(typeof(Color), "136,34,34"), Description("Gets or sets the border color of good point.")]
        public Color GoodPointBorderColor
        {
            get
            {
                return _goodPointBorderColor;
            }
            set
            {
                if (_goodPointBorderColor != value)
                {
                    _goodPointBorderColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of good point.
        /// </summary>
        [DefaultValue(typeof(Color), "0,187,0"), Description("Gets or sets the color of good point.")]
        public Color GoodPointColor
        {
            get
            {
                return _goodPointColor;
            }
            set
            {
                if (_goodPointColor != value)
                {
                    _goodPointColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets the array of point values which added to the LoadingControl
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [SkinProperty(false)]
        public double[] Points
        {
            get
            {
                // ToArray returns a copy, newest point first; changing it does not change the
                // graph.
                return _points.ToArray();
            }
        }

        /// <summary>
        /// Gets or sets the point rectangle width.
        /// </summary>
        [DefaultValue(3), Description("Gets or sets the point rectangle width.")]
        public int PointWidth
        {
            get
            {
                return _pointWidth;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentException("Value of property 'PointWidth' must be greater than or equal to zero");
                if (_pointWidth != value)
                {
                    _pointWidth = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the flat style appearance of the control.
        /// </summary>
        [Browsable(false)]
        [SkinProperty(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new FlatStyle FlatStyle
        {
            get
            {
                return base.FlatStyle;
            }
            // Assignments are ignored, so the control keeps the Standard style set in the
            // constructor.
            set
            {
            }
        }

        private int VisiblePointsCount
        {
            get
            {
                // Rounds up so a partly visible bar at the edge counts: width 101 with a slot of 4
                // (3 + 1) gives 25.25, which becomes 26, while width 100 gives exactly 25. Padding
                // is not taken into account.
                int pointWidth = PointWidth + BetweenPointsWidth;
                var ret = (int)(((double)this.Width / pointWidth) + 0.9999);
                return ret;
            }
        }

        /// <summary>
        /// Paints the background of the control.
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // Bars are drawn as part of the background, so the label's text, painted afterwards,
            // appears on top of them.
            base.OnPaintBackground(pevent);
            this.PaintPoints(pevent.Graphics);
        }

        /// <summary>
        /// Adds new point to the graph
        /// </summary>
        /// <param name="value">Zero or positive value of new point.</param>
        /// <exception cref="ArgumentException">If 'value' is lower than zero.</exception>
        public void AddPoint(double value)
        {
            if (value < 0)
                throw new ArgumentException("'value' must be greater than or equal to zero", "value");
            // The newest value is drawn first at the start edge, and older bars move toward the
            // far end.
            _points.Insert(0, value);
            this.Invalidate();
        }

        public void ClearPoints()
        {
            _points.Clear();
            this.Invalidate();
        }

        /// <summary>
        /// Gets the avarage value of all added points
        /// </summary>
        /// <returns>Avarage value of all added points</returns>
        public double GetAvaragePoint()
        {
            return GetAvaragePoint(_points.Count);
        }

        /// <summary>
        /// Gets the avarage value of first added points
        /// </summary>
        /// <param name="firstPointsCount">Points count, for which the avarage value was calculated</param>
        /// <returns>Avarage value of first added points</returns>
        public double GetAvaragePoint(int firstPointsCount)
        {
            // A count of zero or less gives 0 rather than dividing by it.
            if (firstPointsCount <= 0)
                return 0;

            double retPointValue = 0.0;

            int count = (_points.Count < firstPointsCount ? _points.Count : firstPointsCount);
            for (int i = 0; i < count; i++)
                retPointValue += _points[i];

            // Divides by the requested count, not the number summed, so missing points count as
            // zero: points {4, 2} with firstPointsCount 4 give 1.5.
            return retPointValue / firstPointsCount;
        }

        /// <summary>
        /// Gets the maximum value of the visible points
        /// </summary>
        /// <returns>Maximum value of the visible points</returns>
        public double GetMaxPoint()
        {
            return GetMaxPoint(VisiblePointsCount);
        }

        /// <summary>
        /// Gets the maximum value of first added points
        /// </summary>
        /// <param name="firstPointsCount">Points count, for which the maximum value was calculated</param>
        /// <returns>Maximum value of first added points</returns>
        public double GetMaxPoint(int firstPointsCount)
        {
            // With no points, or a count of zero or less, Double.MinValue is returned; PaintPoints
            // treats that as nothing to draw.
            double retPointValue = Double.MinValue;

            int count = (_points.Count < firstPointsCount ? _points.Count : firstPointsCount);
            for (int i = 0; i < count; i++)
            {
                double pointValue = _points[i];
                if (pointValue > retPointValue)
                    retPointValue = pointValue;
            }

            return retPointValue;
        }

        /// <summary>
        /// Paints all added points
        /// </summary>
        /// <param name="gr">Associated graphics object for drawing.</param>
        public void PaintPoints(Graphics gr)
        {
            int pointWidth = PointWidth + BetweenPointsWidth;
            // Bar heights scale to the largest visible value, so the tallest visible bar fills the
            // height inside Padding. Nothing is drawn while that maximum is zero or there are no
            // points.
            double maxPointValue = GetMaxPoint();
            if (maxPointValue <= 0) return;

            int x;
            // RightToLeft starts the newest bar at the right edge inside Padding; otherwise it
            // starts at the left padding.
            if (Direction == LoadingControlDirection.RightToLeft)
                x = Width - Padding.Right - PointWidth;
            else
                x = Padding.Left;

            foreach (var pointValue in _points)
            {
                if (Direction == LoadingControlDirection.RightToLeft)
                {
                    // Stops once a bar would lie wholly left of the left padding.
                    if (x < Padding.Left - PointWidth) break;
                }
                else
                {
                    if (x > Width + Padding.Right) return;
                }

                int pointHeight;
                // A zero value still gets a one-pixel bar, so it stays visible.
                if (pointValue == 0)
                    pointHeight = 1;
                else
                    pointHeight = (int)(((Height - Padding.Top - Padding.Bottom) / maxPointValue) * pointValue);
                int y = Height - Padding.Bottom - pointHeight;
                Color borderColor;

                // Values at or above BadPointValue are good and lower ones bad; with the default
                // of 1, values below 1 are drawn in BadPointColor.
                using (SolidBrush brush = new SolidBrush(pointValue >= BadPointValue ? GoodPointColor : BadPointColor))
                {
                    gr.FillRectangle(brush, x, y, PointWidth, pointHeight);
                }

                borderColor = pointValue >= BadPointValue ? GoodPointBorderColor : BadPointBorderColor;
                // An empty border color means no border is drawn.
                if (borderColor != Color.Empty)
                {
                    using (Pen borderPen = new Pen(borderColor))
                    {
                        // DrawRectangle covers width + 1 pixels, so PointWidth - 1 keeps the
                        // outline within the filled bar's width.
                        gr.DrawRectangle(borderPen, x, y, PointWidth - 1, pointHeight);
                    }
                }

                // Each step moves by PointWidth plus BetweenPointsWidth.
                if (Direction == LoadingControlDirection.RightToLeft)
                    x -= pointWidth;
                else
                    x += pointWidth;
            }
        }

        void IInitializeForEditor.InitializeForEditor(object oldComponent)
        {
            // oldComponent must be a LoadingControl, or the cast throws. Its points and
            // BadPointValue are copied into this control.
            foreach (double point in ((LoadingControl)oldComponent).Points)
                AddPoint(point);
            BadPointValue = ((LoadingControl)oldComponent).BadPointValue;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
