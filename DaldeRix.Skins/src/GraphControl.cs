using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DaldeRix.Skins.StyleModes;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Draws a row of values between Minimum and Maximum, as bars (Simple) or as a smooth curve
	/// (Polynom). The graph takes its colours pixel by pixel from GraphImage stretched over the
	/// control, or from ForeColor when no image is set. The highest value seen at each position is
	/// kept in MaximumItems.
	/// </summary>
	public class GraphControl : Control, ISkinObject
	{
		private List<double> _items;
		private List<MaximumItem> _maximumItems;
		private double _minimum;
		private double _maximum;
		private int _lineWidth;
		private bool _showMaximumItems;
		private Color _maximumValueColor;
		private Image _graphImage;
		private GraphControlStyle _graphStyle;
		private GraphStyleSettings _styleSettings;
		private byte[] _srcBitmapArgb;

		public GraphControl()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			_items = new List<double>();
			_maximumItems = new List<MaximumItem>();
			_minimum = 0;
			_maximum = 100;
			_lineWidth = 2;
			_showMaximumItems = true;
			_maximumValueColor = Color.Red;
			_graphStyle = GraphControlStyle.Polynom;
			_styleSettings = new GraphPolynomStyleSettings(this);
		}

		/// <summary>
		/// The highest value met at one position of Items.
		/// </summary>
		public class MaximumItem
		{
			private double _value;

			internal MaximumItem(double value)
			{
				_value = value;
			}

			public double Value
			{
				get { return _value; }
				internal set { _value = value; }
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[SkinProperty(false)]
		public IList<double> Items
		{
			get { return _items.AsReadOnly(); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[SkinProperty(false)]
		public ReadOnlyCollection<MaximumItem> MaximumItems
		{
			get { return _maximumItems.AsReadOnly(); }
		}

		[DefaultValue(GraphControlStyle.Polynom)]
		public GraphControlStyle GraphStyle
		{
			get { return _graphStyle; }
			set
			{
				if (_graphStyle != value)
				{
					_graphStyle = value;
					if (value == GraphControlStyle.Simple)
						_styleSettings = new GraphSimpleStyleSettings(this);
					else
						_styleSettings = new GraphPolynomStyleSettings(this);
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Picture the graph is cut out of; it is stretched over the whole control.
		/// </summary>
		[DefaultValue(null)]
		public Image GraphImage
		{
			get { return _graphImage; }
			set
			{
				if (_graphImage != value)
				{
					_graphImage = value;
					_srcBitmapArgb = null;
					Invalidate();
				}
			}
		}

		[DefaultValue(2)]
		public int LineWidth
		{
			get { return _lineWidth; }
			set
			{
				if (_lineWidth != value)
				{
					_lineWidth = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(100d)]
		[SkinProperty(false)]
		public double Maximum
		{
			get { return _maximum; }
			set
			{
				if (_maximum != value)
				{
					_maximum = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(0d)]
		[SkinProperty(false)]
		public double Minimum
		{
			get { return _minimum; }
			set
			{
				if (_minimum != value)
				{
					_minimum = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(Color), "Red")]
		public Color MaximumValueColor
		{
			get { return _maximumValueColor; }
			set
			{
				if (_maximumValueColor != value)
				{
					_maximumValueColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Draws a line at the maximum of each bar; used by the Simple style.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowMaximumItems
		{
			get { return _showMaximumItems; }
			set
			{
				if (_showMaximumItems != value)
				{
					_showMaximumItems = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The graph area is the client area inside Padding; MaximumY is its last row.
		/// </summary>
		[Browsable(false)]
		public int MinimumX
		{
			get { return Padding.Left; }
		}

		[Browsable(false)]
		public int MinimumY
		{
			get { return Padding.Top; }
		}

		[Browsable(false)]
		public int MaximumY
		{
			get { return ClientSize.Height - Padding.Bottom - 1; }
		}

		[Browsable(false)]
		public int VisibleWidth
		{
			get { return ClientSize.Width - Padding.Horizontal; }
		}

		[Browsable(false)]
		public int VisibleHeight
		{
			get { return MaximumY - MinimumY; }
		}

		/// <summary>
		/// The colour source as 32-bit pixels (B, G, R, A) of a bitmap of the control's size, built
		/// again after a resize or a change of GraphImage or ForeColor.
		/// </summary>
		[Browsable(false)]
		public byte[] SrcBitmapArgb
		{
			get
			{
				if (_srcBitmapArgb == null && Width > 0 && Height > 0)
				{
					using (Bitmap bitmap = new Bitmap(Width, Height, PixelFormat.Format32bppArgb))
					{
						using (Graphics g = Graphics.FromImage(bitmap))
						{
							if (GraphImage != null)
								g.DrawImage(GraphImage, 0, 0, Width, Height);
							else
								g.Clear(ForeColor);
						}
						BitmapData bitmapData;
						_srcBitmapArgb = BitmapDataHelper.LockBitsForRead(bitmap, out bitmapData);
						bitmap.UnlockBits(bitmapData);
					}
				}
				return _srcBitmapArgb;
			}
		}

		/// <summary>
		/// Replaces the shown values. Each position keeps the highest value it has shown as its
		/// maximum item; new positions start at their first value, and positions that are gone
		/// lose theirs.
		/// </summary>
		public void SetItems(IEnumerable<double> values)
		{
			_items.Clear();
			_items.AddRange(values);
			if (_maximumItems.Count > _items.Count)
				_maximumItems.RemoveRange(_items.Count, _maximumItems.Count - _items.Count);
			for (int i = 0; i < _items.Count; i++)
			{
				if (i >= _maximumItems.Count)
					_maximumItems.Add(new MaximumItem(_items[i]));
				else if (_items[i] > _maximumItems[i].Value)
					_maximumItems[i].Value = _items[i];
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Width <= 0 || Height <= 0)
				return;
			_styleSettings.PaintBackground(e);
			_styleSettings.Paint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			_srcBitmapArgb = null;
			base.OnResize(e);
		}

		protected override void OnForeColorChanged(EventArgs e)
		{
			_srcBitmapArgb = null;
			base.OnForeColorChanged(e);
		}

		public virtual SkinObject GetSkinObject()
		{
			return new SkinControlObject(Name, GetType(), this);
		}

		public virtual void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel)
				return;
			SkinControlObject.SetSkinObject(this, (SkinControlObject)skinObject);
			OnSkined();
		}

		public event SkinedHandler Skined;
		public event SkiningHandler Skining;

		protected virtual void OnSkined()
		{
			if (Skined != null)
				Skined(this, EventArgs.Empty);
		}

		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null)
				Skining(this, e);
		}
	}
}
