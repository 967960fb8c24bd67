/*
 * Draws skinned tool strips, menus and status strips. Where the strip or item is one of the skin
 * types and has a skin image set, it draws that image: arrows, check marks, grips, overflow
 * buttons, separators and sizing grips, each image made transparent at a configured color.
 * Otherwise it falls back to the base ToolStripRenderer, to the global ToolStripManager.Renderer,
 * or to a private professional renderer. The static g_bProgTVColorsMode flag, shared by all
 * instances, switches the selected button and split-button backgrounds to a flat fill, hands menu
 * item backgrounds to the item, and turns strip borders off.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace DaldeRix.Skins
{
	public class SkinToolStripRenderer : ToolStripRenderer
	{
		#region Fields

		/// <summary>
		/// Used only to draw status label backgrounds in the professional style.
		/// </summary>
		private ToolStripProfessionalRenderer _professionalRenderer;

		/// <summary>
		/// Static, so setting it changes rendering for every instance of this renderer.
		/// </summary>
		public static bool g_bProgTVColorsMode = false;

		public static Color g_MenuBackColor;
		public static Color g_FocusColor;
		public static Color g_MouseOverColor;
		public static Color g_TextColor;
		public static Color g_PressedColor;
		public static Color g_BorderColor;
		public static Color g_ProgressForegroundColor;
		public static Color g_ProgressBackgroundColor;

		#endregion

		#region Ctors

		public SkinToolStripRenderer() : base()
		{
			_professionalRenderer = new ToolStripProfessionalRenderer();
		}

		#endregion
		#region Methods

		protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
		{
			if (e.Item is SkinToolStripMenuItem)
			{
				// Image and transparency come from the item that GetInheriteFrom returns, so an
				// item can take its arrow from another item.
				SkinToolStripMenuItem item = SkinToolStripMenuItem.GetInheriteFrom((SkinToolStripMenuItem)e.Item);
				Image img = item.ItemArrowImage;
				Color transpColor = item.ImageTransparentColor;
				if (img != null)
				{
					// The skin image is cloned so that MakeTransparent changes only the temporary
					// copy, which the using block disposes after drawing.
					using (Bitmap b = (Bitmap)img.Clone())
					{
						img = b;
						if (img is Bitmap && transpColor != Color.Empty)
						{
							((Bitmap)img).MakeTransparent(transpColor);
						}
						// The arrow is right-aligned with a 2-pixel margin and centered
						// vertically; for example, a 100x22 item with an 8x8 image draws at (90,
						// 7).
						int x = e.Item.Width - img.Width - 2;
						int y = (e.Item.Height - img.Height) / 2;
						e.Graphics.DrawImage(img, x, y, img.Width, img.Height);
					}
					return;//draw only image
				}
			}

			base.OnRenderArrow(e);
		}

		protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (e.Item is SkinToolStripButton)
			{
				// The button's background bitmap is disposed here after drawing, and a null result
				// falls through to the fallbacks below.
				using (Bitmap bitmap = ((SkinToolStripButton)e.Item).GetBackgroundBitmap())
				{
					if (bitmap != null)
					{
						e.Graphics.DrawImage(bitmap, 0, 0, e.Item.Width, e.Item.Height);
						return;
					}
				}
			}
			if (g_bProgTVColorsMode && e.Item.Selected)
			{
				e.Graphics.Clear(g_MouseOverColor);
				return;
			}
			// Falls back to the global renderer instead of base, which draws nothing for button
			// backgrounds.
			ToolStripManager.Renderer.DrawButtonBackground(e);
		}

		protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderDropDownButtonBackground(e);
		}

		protected override void OnRenderGrip(ToolStripGripRenderEventArgs e)
		{
			if ((e.ToolStrip is ISkinToolStrip) && (e.GripStyle == ToolStripGripStyle.Visible))
			{
				ISkinToolStrip st = (ISkinToolStrip)e.ToolStrip;
				if (st.GripImage != null)
				{
					using (Image gripImage = (Image)st.GripImage.Clone())
					{
						// MakeTransparent needs a Bitmap, so other image types are drawn without
						// transparency.
						if ((gripImage is Bitmap) && (st.GripImageTransparentColor != Color.Empty))
						{
							((Bitmap)gripImage).MakeTransparent(st.GripImageTransparentColor);
						}
						// The grip image is drawn at its own size at the strip's top-left corner,
						// without scaling.
						e.Graphics.DrawImage(gripImage, 0, 0, gripImage.Width, gripImage.Height);
					}
					return;
				}
			}

			base.OnRenderGrip(e);
		}

		protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
		{
			base.OnRenderImageMargin(e);
		}

		protected override void OnRenderItemBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderItemBackground(e);
		}

		protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
		{
			if (e.Item is SkinToolStripMenuItem)
			{
				SkinToolStripMenuItem item = (SkinToolStripMenuItem)e.Item;
				item = SkinToolStripMenuItem.GetInheriteFrom(item);
				Image img = item.ItemCheckImage;
				Color transpColor = item.ImageTransparentColor;

				if (img != null)
				{
					using (Bitmap b = (Bitmap)img.Clone())
					{
						img = b;
						if (img is Bitmap && transpColor != Color.Empty)
						{
							((Bitmap)img).MakeTransparent(transpColor);
						}
						// Starts with the image centered vertically 2 pixels from the left, then
						// shrinks it to fit a square 2 pixels inside the item height, keeping the
						// aspect ratio.
						int y = (item.Height - img.Height) / 2;
						int x = 2;
						int width = img.Width;
						int height = img.Height;

						int sizeRect = item.Height - 2 - 2;
						// On items 4 pixels high or less sizeRect is not positive, and the image
						// is drawn at full size.
						if (sizeRect > 0)
						{
							if ((width > sizeRect) || (height > sizeRect))
							{
								// Example: for an item 20 high, sizeRect is 16; a 32x24 image
								// becomes 16x12 and y becomes (20 - 12) / 2 = 4.
								if (width >= height)
								{
									height = (height * sizeRect) / width;
									width = sizeRect;
								}
								else
								{
									width = (width * sizeRect) / height;
									height = sizeRect;
								}
								y = (item.Height - height) / 2;
							}
						}

						e.Graphics.DrawImage(img, x, y, width, height);
					}
					return;
				}
			}

			base.OnRenderItemCheck(e);
		}

		protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
		{
			// The flat fill covers the whole graphics area before the image is drawn over it.
			if (g_bProgTVColorsMode && e.Item.Selected)
			{
				e.Graphics.Clear(g_MouseOverColor);
			}
			ToolStripManager.Renderer.DrawItemImage(e);
		}

		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
		{
			bool bDraw = true;

			if (e.Item is SkinToolStripMenuItem)
			{
				SkinToolStripMenuItem item = (SkinToolStripMenuItem)e.Item;
				// The text color comes from the item itself, while visibility comes from the item
				// GetInheriteFrom returns; an empty color keeps the default text color.
				Color c = item.GetTextColor();
				if (c != Color.Empty)
				{
					e.TextColor = c;
				}
				bDraw = SkinToolStripMenuItem.GetInheriteFrom(item).ItemTextVisible;
			}

			if (bDraw)
			{
				base.OnRenderItemText(e);
			}
		}

		protected override void OnRenderLabelBackground(ToolStripItemRenderEventArgs e)
		{
			base.OnRenderLabelBackground(e);
		}

		protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
		{
			if (g_bProgTVColorsMode)
			{
				// In this mode the item draws its own background, and items of other types get no
				// background at all.
				if (e.Item is SkinToolStripMenuItem)
				{
					((SkinToolStripMenuItem)e.Item).DrawProgTVColorBackground(e.Graphics);
				}
			}
			else
			{
				Image img = null;

				if (e.Item is SkinToolStripMenuItem)
				{
					img = ((SkinToolStripMenuItem)e.Item).GetBackground();
				}

				if (img != null)
				{
					// The image GetBackground returns is disposed here after drawing, offset by
					// the padding of the item GetInheriteFrom returns.
					using (img)
					{
						SkinToolStripMenuItem item = SkinToolStripMenuItem.GetInheriteFrom((SkinToolStripMenuItem)e.Item);

						e.Graphics.DrawImage(img, item.BackgroundPadding.Left, item.BackgroundPadding.Top);
					}
				}
				else
				{
					base.OnRenderMenuItemBackground(e);
				}
			}
		}

		protected override void OnRenderOverflowButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (e.ToolStrip is ISkinToolStrip)
			{
				ISkinToolStrip st = (ISkinToolStrip)e.ToolStrip;
				if (st.OverflowImage != null)
				{
					using (Image overflowImage = (Image)st.OverflowImage.Clone())
					{
						if ((overflowImage is Bitmap) && (st.OverflowImageTransparentColor != Color.Empty))
						{
							((Bitmap)overflowImage).MakeTransparent(st.OverflowImageTransparentColor);
						}
						e.Graphics.DrawImage(overflowImage, 0, 0, overflowImage.Width, overflowImage.Height);
					}
					return;
				}
			}

			base.OnRenderOverflowButtonBackground(e);
		}

		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
		{
			if (e.Item is SkinToolStripSeparator)
			{
				SkinToolStripSeparator item = (SkinToolStripSeparator)e.Item;

				// From here item is the separator GetInheriteFrom returns, which supplies image,
				// colors and padding, while sep stays the separator being drawn and supplies the
				// size.
				item = SkinToolStripSeparator.GetInheriteFrom(item);

				Image img = item.SeparatorImage;
				if (img != null)
				{
					using (img = (Image)img.Clone())
					{
						if ((img is Bitmap) && (item.SeparatorTransparentColor != Color.Empty))
						{
							((Bitmap)img).MakeTransparent(item.SeparatorTransparentColor);
						}
						e.Graphics.DrawImage(img, 0, 0, item.Width, item.Height);
					}
					return;
				}

				SkinToolStripSeparator sep = (SkinToolStripSeparator)e.Item;

				// Without an image, the separator is filled with the back color and crossed by a
				// 1-pixel line in the fore color through its middle.
				using (Brush b = new SolidBrush(item.BackColor))
				{
					e.Graphics.FillRectangle(b, new Rectangle(0, 0, sep.Width, sep.Height));
				}

				int y = 0;
				int x = 0;
				using (Pen p = new Pen(item.ForeColor))
				{
					p.Width = 1.0f;
					if (e.Vertical)
					{
						// The line's position along its axis is the middle of the separator plus
						// the left or top padding; its ends are inset by the padding on both
						// sides.
						x = item.Padding.Left + sep.Width / 2;
						e.Graphics.DrawLine(p, x, item.Padding.Top, x, sep.Height - item.Padding.Bottom);
					}
					else
					{
						y = item.Padding.Top + sep.Height / 2;
						e.Graphics.DrawLine(p, item.Padding.Left, y, sep.Width - item.Padding.Right, y);
					}
				}
				return;
			}

			base.OnRenderSeparator(e);
		}

		protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
		{
			if (e.Item is SkinToolStripSplitButton)
			{
				// Same order as the plain button: skin bitmap, then the flat fill when selected,
				// then the global renderer.
				using (Bitmap bitmap = ((SkinToolStripSplitButton)e.Item).GetBackgroundBitmap())
				{
					if (bitmap != null)
					{
						e.Graphics.DrawImage(bitmap, 0, 0, e.Item.Width, e.Item.Height);
						return;
					}
				}
			}
			if (g_bProgTVColorsMode && e.Item.Selected)
			{
				e.Graphics.Clear(g_MouseOverColor);
				return;
			}
			ToolStripManager.Renderer.DrawSplitButton(e);
		}

		protected override void OnRenderStatusStripSizingGrip(ToolStripRenderEventArgs e)
		{
			if (e.ToolStrip is SkinStatusStrip)
			{
				SkinStatusStrip st = (SkinStatusStrip)e.ToolStrip;
				if (st.SizingGripImage != null)
				{
					using (Image gripImage = (Image)st.SizingGripImage.Clone())
					{
						if ((gripImage is Bitmap) && (st.SizingGripTransparentColor != Color.Empty))
						{
							((Bitmap)gripImage).MakeTransparent(st.SizingGripTransparentColor);
						}

						// Anchors the sizing grip image to the bottom-right corner of the status
						// strip.
						int x = st.Width - gripImage.Width;
						int y = st.Height - gripImage.Height;

						e.Graphics.DrawImage(gripImage, x, y, gripImage.Width, gripImage.Height);
					}
					return;
				}
			}

			base.OnRenderStatusStripSizingGrip(e);
		}

		protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
		{
			base.OnRenderToolStripBackground(e);
		}

		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
		{
			// Borders are suppressed entirely while the flat color mode is on.
			if (g_bProgTVColorsMode)
			{
				return;
			}
			base.OnRenderToolStripBorder(e);
		}

		protected override void OnRenderToolStripContentPanelBackground(ToolStripContentPanelRenderEventArgs e)
		{
			base.OnRenderToolStripContentPanelBackground(e);
		}

		protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
		{
			base.OnRenderToolStripPanelBackground(e);
		}

		protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
		{
			_professionalRenderer.DrawToolStripStatusLabelBackground(e);
		}

		#endregion
	}
}
