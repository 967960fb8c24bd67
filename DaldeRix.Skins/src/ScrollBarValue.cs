namespace DaldeRix.Skins
{
	/// <summary>
	/// Range, position and page size of one custom scroll bar. Two values are equal when all four
	/// numbers are equal, so a control repaints only when its scroll bar really changes. Empty (all
	/// zero) means that there is nothing to scroll.
	/// </summary>
	public struct ScrollBarValue
	{
		public static readonly ScrollBarValue Empty = new ScrollBarValue();

		private double _maximum;
		private double _minimum;
		private double _value;
		private double _visible;

		public ScrollBarValue(double maximum, double minimum, double value, double visible)
		{
			_maximum = maximum;
			_minimum = minimum;
			_value = value;
			_visible = visible;
		}

		public double Maximum
		{
			get { return _maximum; }
		}

		public double Minimum
		{
			get { return _minimum; }
		}

		public double Value
		{
			get { return _value; }
		}

		/// <summary>
		/// The part of the range shown at once (the page); it sets the length of the thumb.
		/// </summary>
		public double Visible
		{
			get { return _visible; }
		}

		/// <summary>
		/// True when the range is longer than the page, so a thumb can move.
		/// </summary>
		public bool CanScroll
		{
			get { return _maximum - _minimum > _visible; }
		}

		public override bool Equals(object obj)
		{
			return obj is ScrollBarValue && this == (ScrollBarValue)obj;
		}

		public override int GetHashCode()
		{
			return _maximum.GetHashCode() ^ _minimum.GetHashCode() ^ _value.GetHashCode() ^ _visible.GetHashCode();
		}

		public static bool operator ==(ScrollBarValue a, ScrollBarValue b)
		{
			return a._maximum == b._maximum && a._minimum == b._minimum && a._value == b._value && a._visible == b._visible;
		}

		public static bool operator !=(ScrollBarValue a, ScrollBarValue b)
		{
			return !(a == b);
		}
	}
}
