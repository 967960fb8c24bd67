using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DaldeRix.Skins.StyleModes;

namespace DaldeRix.Skins
{
	/// <summary>
	/// One tile of a MultiVideoControl. It borrows the video panel of another tab page, shows it
	/// under the page's caption inside a border and a shadow, and gives it back on Release. A
	/// click on the tile selects its panel in the owner.
	/// </summary>
	public class MultiVideoItemControl : Control
	{
		private MultiVideoControl _owner;
		private Panel _panel;
		private Control _panelOwner;
		private DockStyle _panelDock;
		private int _index;

		internal MultiVideoItemControl(MultiVideoControl owner, Panel panel, Control panelOwner)
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			_owner = owner;
			_panel = panel;
			_panelOwner = panelOwner;
			_panelDock = panel.Dock;
			panel.Dock = DockStyle.None;
			panel.Parent = this;
			panel.Click += Panel_Click;
		}

		public int Index
		{
			get { return _index; }
		}

		public Panel Panel
		{
			get { return _panel; }
		}

		public bool Selected
		{
			get { return _owner.SelectedPanel == _panel; }
		}

		private MultiVideoStyleSettings Style
		{
			get { return _owner.Style; }
		}

		/// <summary>
		/// Size of the largest picture of the given ratio (height / width) that fits a tile of
		/// width x height, where addX and addY are the parts of the tile around the picture. For
		/// example, 200 x 200 with addX 20, addY 40 and ratio 0.75 gives 180 x 135.
		/// </summary>
		public static Size CalculatePanelSize(int width, int height, int addX, int addY, double ratio)
		{
			int w = Math.Max(0, width - addX);
			int h = Math.Max(0, height - addY);
			if (h > w * ratio)
				h = (int)(w * ratio);
			else
				w = (int)(h / ratio);
			return new Size(w, h);
		}

		/// <summary>
		/// From the top a tile holds the border, the padding, the caption line, the gap under it
		/// and the panel; the shadow takes the rest of PanelAddX/PanelAddY on the right and bottom.
		/// The border room is that of the thicker border, so a tile keeps its layout when selected.
		/// </summary>
		private int BorderWidth
		{
			get { return Math.Max(Style.BorderWidth, Style.SelectedBorderWidth); }
		}

		private int ShadowWidth
		{
			get { return Style.ShadowWidth; }
		}

		private Rectangle FrameBounds
		{
			get { return new Rectangle(0, 0, Width - ShadowWidth, Height - ShadowWidth); }
		}

		private Rectangle TextBounds
		{
			get
			{
				Rectangle frame = FrameBounds;
				int left = BorderWidth + Style.ItemPadding.Left;
				return new Rectangle(left, BorderWidth + Style.ItemPadding.Top, frame.Width - left - BorderWidth - Style.ItemPadding.Right, Style.TextHeight);
			}
		}

		/// <summary>
		/// The panel keeps the style's ratio and is centred in the room under the caption.
		/// </summary>
		private void LayoutPanel()
		{
			Rectangle text = TextBounds;
			int top = text.Bottom + Style.PaddingBeetwenTextAndPanel;
			int height = FrameBounds.Bottom - BorderWidth - Style.ItemPadding.Bottom - top;
			Size size = CalculatePanelSize(text.Width, height, 0, 0, Style.PanelRetio);
			_panel.Bounds = new Rectangle(text.X + (text.Width - size.Width) / 2, top + (height - size.Height) / 2, size.Width, size.Height);
		}

		protected override void OnResize(EventArgs e)
		{
			LayoutPanel();
			base.OnResize(e);
		}

		protected override void OnClick(EventArgs e)
		{
			_owner.SelectedPanel = _panel;
			_owner.Invalidate(true);
			base.OnClick(e);
		}

		private void Panel_Click(object sender, EventArgs e)
		{
			OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle frame = FrameBounds;
			if (frame.Width <= 0 || frame.Height <= 0)
				return;
			using (Brush shadowBrush = new SolidBrush(Color.FromArgb(64, Color.Black)))
				e.Graphics.FillRectangle(shadowBrush, new Rectangle(ShadowWidth, ShadowWidth, frame.Width, frame.Height));
			using (Brush backBrush = new SolidBrush(_owner.BackColor))
				e.Graphics.FillRectangle(backBrush, frame);
			e.Graphics.DrawRectangle(Selected ? Style.SelectedBorderPen : Style.BorderPen, new Rectangle(0, 0, frame.Width - 1, frame.Height - 1));
			using (StringFormat format = new StringFormat())
			{
				format.Alignment = StringAlignment.Center;
				format.Trimming = StringTrimming.EllipsisCharacter;
				format.FormatFlags = StringFormatFlags.NoWrap;
				Rectangle text = TextBounds;
				if (Selected ? Style.SelectedTextShadow : Style.TextShadow)
				{
					Rectangle shadow = new Rectangle(text.X + 1, text.Y + 1, text.Width, text.Height);
					e.Graphics.DrawString(Text, Style.Font, Selected ? Style.SelectedTextShadowBrush : Style.TextShadowBrush, shadow, format);
				}
				e.Graphics.DrawString(Text, Style.Font, Selected ? Style.SelectedTextBrush : Style.TextBrush, text, format);
			}
		}

		/// <summary>
		/// Gives the panel back to its tab page, docked as it was, and disposes the tile.
		/// </summary>
		internal void Release()
		{
			_panel.Click -= Panel_Click;
			_panel.Parent = _panelOwner;
			_panel.Dock = _panelDock;
			Parent = null;
			Dispose();
		}

		/// <summary>
		/// The tiles of a MultiVideoControl, in the order of the tab pages they show.
		/// </summary>
		public class MultiVideoItemControlCollection : IEnumerable<MultiVideoItemControl>
		{
			private MultiVideoControl _owner;
			private List<MultiVideoItemControl> _items;

			public MultiVideoItemControlCollection(MultiVideoControl owner)
			{
				_owner = owner;
				_items = new List<MultiVideoItemControl>();
			}

			public int Count
			{
				get { return _items.Count; }
			}

			public MultiVideoItemControl this[int index]
			{
				get { return _items[index]; }
			}

			/// <summary>
			/// The tile that shows the panel, or null.
			/// </summary>
			public MultiVideoItemControl this[Panel panel]
			{
				get
				{
					foreach (MultiVideoItemControl item in _items)
					{
						if (item.Panel == panel)
							return item;
					}
					return null;
				}
			}

			public void Clear()
			{
				foreach (MultiVideoItemControl item in _items)
					item.Release();
				_items.Clear();
			}

			/// <summary>
			/// Makes the tiles match the given panels (each with its tab page): tiles of panels
			/// still listed are kept and renumbered, the others give their panels back, and new
			/// panels get new tiles.
			/// </summary>
			public void Update(Pair<Panel, Control>[] panels)
			{
				List<MultiVideoItemControl> items = new List<MultiVideoItemControl>(panels.Length);
				for (int i = 0; i < panels.Length; i++)
				{
					MultiVideoItemControl item = this[panels[i].First];
					if (item == null)
						item = new MultiVideoItemControl(_owner, panels[i].First, panels[i].Second);
					else
						_items.Remove(item);
					item._index = i;
					item.Text = panels[i].Second.Text;
					items.Add(item);
				}
				Clear();
				_items = items;
			}

			public IEnumerator<MultiVideoItemControl> GetEnumerator()
			{
				return _items.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
