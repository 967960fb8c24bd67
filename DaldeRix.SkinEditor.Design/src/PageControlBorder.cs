using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.SkinEditor.Design
{
	/// <summary>Provides the PageControlBorder component.</summary>
	internal class PageControlBorder :BaseControl
	{
		#region Fields (5) 

		private Pen _pen1;
		private Pen _pen2;
		private Rectangle _rect1;
		private Rectangle _rect2;
		private int _width;
		private IContainer components;

		#endregion Fields 

		#region Constructors (1) 

		/// <summary>Initializes a new instance of PageControlBorder</summary>
		public PageControlBorder(int width)
		{
			InitializeComponent();
			_width = width;
			Location = new Point(0, 0);
			_pen1 = new Pen(Color.Black, 1);
			// The grey band is drawn with a pen as wide as the border.
			_pen2 = new Pen(Color.FromArgb(220, 220, 220), 
				_width);
		}

		#endregion Constructors 

		#region Methods (2) 

		// Protected Methods (2) 

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);

			// Paints the border
			e.Graphics.DrawRectangle(_pen2, _rect2);
			// Grey band first, then the 1 px black outline on top of it.
			e.Graphics.DrawRectangle(_pen1, _rect1);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// A wide pen is centred on its line, so offsetting by half the width keeps the stroke
			// inside. Example: width 10 on 200x100 gives (5,5,190,90), and the stroke covers 0 to
			// 200. Odd widths round half down.
			int half = _width / 2;
			int width = Size.Width;
			int height = Size.Height;
			_rect1 = new Rectangle(0, 0, width - 1, height - 1);
			_rect2 = new Rectangle(half, half, width - _width, height - _width);
		}

		#endregion Methods 

		#region IDisposable Members

		/// <summary>
		/// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}	
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Code được generate bởi Window Form Designer

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PageControlBorder
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "PageControlBorder";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
