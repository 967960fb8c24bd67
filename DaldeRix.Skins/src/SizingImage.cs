/*
 * Builds a nine-slice skin image: four corner pieces, four edge pieces and a center piece are
 * composed into one bitmap of a set Width and Height, with corners keeping their own widths and
 * edges and center stretched to fill the rest. Each piece setter stores the source image plus a
 * private copy with TransparentColor keyed out, drops the cached composite and raises Changed.
 * GetImage lazily rebuilds the composite from those copies and caches it until the next change.
 * Clone and Dispose manage the copies and the cache, while the nested editor and converter let the
 * Windows Forms designer edit the value in a modal dialog and emit constructor calls for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

namespace DaldeRix.Skins
{
    /// <summary>
    /// The designer finds the nested editor and converter through these attributes; Serializable
    /// covers sizes, color, source pieces and transparent copies, but not the cached composite.
    /// </summary>
    [Editor(typeof(SizingImage.SizingImageUITypeEditor), typeof(UITypeEditor))]
    [Serializable]
    [TypeConverter(typeof(SizingImage.SizingImageTypeConverter))]
    public class SizingImage : ICloneable, IDisposable
    {
        /// <summary>
        /// Lazily built composite owned by this object; NonSerialized, so after deserialization it
        /// is null and GetImage rebuilds it.
        /// </summary>
        [NonSerialized] private Bitmap _resultImage;
        /// <summary>
        /// Transparent copies made by GetTransparentImage from the matching source piece; GetImage
        /// draws these, never the sources, and Clone and Dispose treat them as owned.
        /// </summary>
        private Image _trTopLeft;
        private Image _trTop;
        private Image _trTopRight;
        private Image _trLeft;
        private Image _trCenter;
        private Image _trRight;
        private Image _trBottomLeft;
        private Image _trBottom;
        private Image _trBottomRight;
        /// <summary>
        /// Source pieces exactly as assigned; Dispose leaves them alone, so whoever supplied them
        /// keeps ownership.
        /// </summary>
        private Image _topLeft = null;
        private Image _top = null;
        private Image _topRight = null;
        private Image _left = null;
        private Image _center = null;
        private Image _right = null;
        private Image _bottomLeft = null;
        private Image _bottom = null;
        private Image _bottomRight = null;
        private int _width = 0;
        private int _height = 0;
        /// <summary>
        /// Color.Empty means no color is keyed out, and the copies are plain clones.
        /// </summary>
        private Color _transparentColor = Color.Empty;

        public SizingImage()
        {
        }

        /// <summary>
        /// Every value goes through its setter, so each piece gets its transparent copy.
        /// TransparentColor is set last: the copies are first made with Color.Empty, then its
        /// setter rebuilds all nine if the color differs.
        /// </summary>
        public SizingImage(int width, int height, Image topLeft, Image top, Image topRight, Image left, Image center, Image right, Image bottomLeft, Image bottom, Image bottomRight, Color transparentColor)
        {
            Width = width;
            Height = height;
            TopLeft = topLeft;
            Top = top;
            TopRight = topRight;
            Left = left;
            Center = center;
            Right = right;
            BottomLeft = bottomLeft;
            Bottom = bottom;
            BottomRight = bottomRight;
            TransparentColor = transparentColor;
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image TopLeft
        {
            get => _topLeft;
            set
            {
                // Image does not overload !=, so this is a reference check; assigning the same
                // instance again does nothing and fires no event.
                if (_topLeft != value)
                {
                    _topLeft = value;
                    // The copy is rebuilt from the new piece with the current TransparentColor,
                    // and a null piece gives a null copy.
                    _trTopLeft = GetTransparentImage(_topLeft);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    // The cache is cleared before OnChanged so that a Changed handler calling
                    // GetImage gets a rebuilt composite, not a disposed one.
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image Top
        {
            get => _top;
            set
            {
                if (_top != value)
                {
                    _top = value;
                    // In GetImage the Top copy is stretched across the width left between the two
                    // top corners.
                    _trTop = GetTransparentImage(_top);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image TopRight
        {
            get => _topRight;
            set
            {
                if (_topRight != value)
                {
                    _topRight = value;
                    // The TopRight copy is anchored to the right edge of the composite at its own
                    // width.
                    _trTopRight = GetTransparentImage(_topRight);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image Left
        {
            get => _left;
            set
            {
                if (_left != value)
                {
                    _left = value;
                    // The Left copy keeps its width and is stretched down the full center-row
                    // height.
                    _trLeft = GetTransparentImage(_left);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image Center
        {
            get => _center;
            set
            {
                if (_center != value)
                {
                    _center = value;
                    // The Center copy fills whatever rectangle the left and right edges and the
                    // top and bottom rows leave over.
                    _trCenter = GetTransparentImage(_center);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image Right
        {
            get => _right;
            set
            {
                if (_right != value)
                {
                    _right = value;
                    // The Right copy is anchored to the right edge and stretched down the center
                    // row.
                    _trRight = GetTransparentImage(_right);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image BottomLeft
        {
            get => _bottomLeft;
            set
            {
                if (_bottomLeft != value)
                {
                    _bottomLeft = value;
                    // The BottomLeft height, when present, sets the height of the whole bottom
                    // row.
                    _trBottomLeft = GetTransparentImage(_bottomLeft);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image Bottom
        {
            get => _bottom;
            set
            {
                if (_bottom != value)
                {
                    _bottom = value;
                    // The Bottom copy is stretched between the bottom corners.
                    _trBottom = GetTransparentImage(_bottom);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinBitmapTypeEditor), typeof(UITypeEditor))]
        public Image BottomRight
        {
            get => _bottomRight;
            set
            {
                if (_bottomRight != value)
                {
                    _bottomRight = value;
                    // The BottomRight copy is anchored to the bottom-right corner.
                    _trBottomRight = GetTransparentImage(_bottomRight);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        [Editor(typeof(SkinColorTypeEditor), typeof(UITypeEditor))]
        public Color TransparentColor
        {
            get => _transparentColor;
            set
            {
                if (_transparentColor != value)
                {
                    _transparentColor = value;
                    // Every copy depends on the color, so all nine are rebuilt, including nulls,
                    // which stay null.
                    _trTopLeft = GetTransparentImage(_topLeft);
                    _trTop = GetTransparentImage(_top);
                    _trTopRight = GetTransparentImage(_topRight);
                    _trLeft = GetTransparentImage(_left);
                    _trCenter = GetTransparentImage(_center);
                    _trRight = GetTransparentImage(_right);
                    _trBottomLeft = GetTransparentImage(_bottomLeft);
                    _trBottom = GetTransparentImage(_bottom);
                    _trBottomRight = GetTransparentImage(_bottomRight);
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        public int Width
        {
            get => _width;
            set
            {
                if (_width != value)
                {
                    // Size does not affect the transparent copies, so only the cached composite is
                    // dropped.
                    _width = value;
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        [SkinProperty]
        public int Height
        {
            get => _height;
            set
            {
                if (_height != value)
                {
                    _height = value;
                    if (_resultImage != null)
                        _resultImage.Dispose();
                    _resultImage = null;
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Raised only by setters whose value really changed; Clone copies fields directly and
        /// carries no handlers over.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// The sender is this instance and the args are empty, so handlers must read the new state
        /// from the sender.
        /// </summary>
        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, new EventArgs());
        }

        /// <summary>
        /// Copies fields directly, bypassing the setters, so no Changed event fires and Changed
        /// handlers are not carried over. The clone holds the same source pieces as this one, with
        /// its own copies of the transparent images and no cached result.
        /// </summary>
        public object Clone() => new SizingImage
        {
            _bottom = _bottom,
            _bottomLeft = _bottomLeft,
            _bottomRight = _bottomRight,
            _center = _center,
            _height = _height,
            _left = _left,
            _resultImage = null,
            _right = _right,
            _top = _top,
            _topLeft = _topLeft,
            _topRight = _topRight,
            _transparentColor = _transparentColor,
            _trBottom = (Image) _trBottom?.Clone(),
            _trBottomLeft = (Image) _trBottomLeft?.Clone(),
            _trBottomRight = (Image) _trBottomRight?.Clone(),
            _trCenter = (Image) _trCenter?.Clone(),
            _trLeft = (Image) _trLeft?.Clone(),
            _trRight = (Image) _trRight?.Clone(),
            _trTop = (Image) _trTop?.Clone(),
            _trTopLeft = (Image) _trTopLeft?.Clone(),
            _trTopRight = (Image) _trTopRight?.Clone(),
            _width = _width
        };

        /// <summary>
        /// Releases only the cached composite and the nine transparent copies; the source pieces
        /// belong to whoever assigned them.
        /// </summary>
        public void Dispose()
        {
            if (_resultImage != null)
                _resultImage.Dispose();
            if (_trBottom != null)
                _trBottom.Dispose();
            if (_trBottomLeft != null)
                _trBottomLeft.Dispose();
            if (_trBottomRight != null)
                _trBottomRight.Dispose();
            if (_trCenter != null)
                _trCenter.Dispose();
            if (_trLeft != null)
                _trLeft.Dispose();
            if (_trRight != null)
                _trRight.Dispose();
            if (_trTop != null)
                _trTop.Dispose();
            if (_trTopLeft != null)
                _trTopLeft.Dispose();
            if (_trTopRight != null)
                _trTopRight.Dispose();
        }

        /// <summary>
        /// The result is always a fresh clone, so this object owns it apart from the caller's
        /// image. Keying applies only to Bitmap sources and only when a color is set; other Image
        /// types come back as unchanged clones.
        /// </summary>
        private Image GetTransparentImage(Image image)
        {
            if (image == null)
                return null;
            var transparentImage = image;
            transparentImage = (Image) transparentImage.Clone();
            if (image is Bitmap && _transparentColor != Color.Empty)
                ((Bitmap) transparentImage).MakeTransparent(_transparentColor);
            return transparentImage;
        }

        /// <summary>
        /// Returns the cached composite when present; otherwise builds it in three rows: top,
        /// center, bottom.
        /// </summary>
        public Image GetImage()
        {
            if (_resultImage != null)
                return _resultImage;
            // A non-positive size yields null and caches nothing, so each call tries again.
            if (_width <= 0 || _height <= 0)
                return null;
            _resultImage = new Bitmap(_width, _height);
            using (var gr = Graphics.FromImage(_resultImage))
            {
                // Clearing to fully transparent leaves areas no piece covers see-through.
                gr.Clear(Color.FromArgb(0, 0, 0, 0));
                // The top row height comes from the first non-null of TopLeft, Top, TopRight; the
                // others are stretched to it. With TopLeft 10x8 and Top 1x5, Top is drawn 8 pixels
                // high.
                int x = 0, topHeight = 0;
                if (_trTopLeft != null)
                    topHeight = _trTopLeft.Height;
                else if (_trTop != null)
                    topHeight = _trTop.Height;
                else if (_trTopRight != null)
                    topHeight = _trTopRight.Height;
                // Bottom row height follows the same priority: BottomLeft, then Bottom, then
                // BottomRight.
                int bottomHeight = 0;
                if (_trBottomLeft != null)
                    bottomHeight = _trBottomLeft.Height;
                else if (_trBottom != null)
                    bottomHeight = _trBottom.Height;
                else if (_trBottomRight != null)
                    bottomHeight = _trBottomRight.Height;
                // The center row gets what is left: height 50 with top 8 and bottom 6 gives 36.
                var centerHeight = _height - topHeight - bottomHeight;
                // Width left for the top edge after the corners: 100 wide, TopLeft 10, TopRight 12
                // gives 78.
                var topWidth = _width;
                if (_trTopLeft != null)
                {
                    DrawImage(gr, _trTopLeft, 0, 0, _trTopLeft.Width, topHeight);
                    topWidth -= _trTopLeft.Width;
                }

                if (_trTopRight != null)
                {
                    DrawImage(gr, _trTopRight, _width - _trTopRight.Width, 0, _trTopRight.Width, topHeight);
                    topWidth -= _trTopRight.Width;
                }

                // Top is skipped when the corners fill the width; otherwise, in the example, it is
                // drawn 78 wide starting at x = 10.
                if (_trTop != null && topWidth > 0)
                {
                    x = 0;
                    if (_trTopLeft != null)
                        x = _trTopLeft.Width;
                    DrawImage(gr, _trTop, x, 0, topWidth, topHeight);
                }

                // The center row uses the same scheme, with Left and Right in place of the
                // corners.
                var centerWidth = _width;
                if (_trLeft != null)
                {
                    DrawImage(gr, _trLeft, 0, topHeight, _trLeft.Width, centerHeight);
                    centerWidth -= _trLeft.Width;
                }

                if (_trRight != null)
                {
                    DrawImage(gr, _trRight, _width - _trRight.Width, topHeight, _trRight.Width, centerHeight);
                    centerWidth -= _trRight.Width;
                }

                // Center starts after Left, or at 0 when there is no Left, and spans centerWidth.
                if (_trCenter != null)
                {
                    x = 0;
                    if (_trLeft != null)
                        x = _trLeft.Width;
                    DrawImage(gr, _trCenter, x, topHeight, centerWidth, centerHeight);
                }

                // The bottom row starts bottomHeight above the lower edge: height 50 and
                // bottomHeight 6 give y = 44.
                var y = _height - bottomHeight;
                var bottomWidth = _width;
                if (_trBottomLeft != null)
                {
                    DrawImage(gr, _trBottomLeft, 0, y, _trBottomLeft.Width, bottomHeight);
                    bottomWidth -= _trBottomLeft.Width;
                }

                if (_trBottomRight != null)
                {
                    DrawImage(gr, _trBottomRight, _width - _trBottomRight.Width, y, _trBottomRight.Width,
                        bottomHeight);
                    bottomWidth -= _trBottomRight.Width;
                }

                // Bottom fills between the bottom corners, starting after BottomLeft when it is
                // present.
                if (_trBottom != null)
                {
                    x = 0;
                    if (_trBottomLeft != null)
                        x = _trBottomLeft.Width;
                    DrawImage(gr, _trBottom, x, y, bottomWidth, bottomHeight);
                }
            }

            // The returned bitmap stays owned by this object and is disposed on the next real
            // change or on Dispose.
            return _resultImage;
        }

        /// <summary>
        /// Passes the piece and its target size to SkinControlPaint.GetThumbnailImage, then draws
        /// what that returns into the target rectangle.
        /// </summary>
        private static void DrawImage(Graphics gr, Image image, int x, int y, int width, int height)
        {
            var thumbnailImage = SkinControlPaint.GetThumbnailImage(image, width, height);
            gr.DrawImage(thumbnailImage, x, y, width, height);
        }

        /// <summary>
        /// Designer editor that opens SizingImageEditor as a modal dialog.
        /// </summary>
        internal class SizingImageUITypeEditor : UITypeEditor
        {
            public SizingImageUITypeEditor()
            {
            }

            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) =>
                UITypeEditorEditStyle.Modal;

            /// <summary>
            /// The dialog works on a clone, so cancelling leaves the original value and its cached
            /// state untouched.
            /// </summary>
            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                var service =
                    (System.Windows.Forms.Design.IWindowsFormsEditorService) provider.GetService(
                        typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
                var imagingControl = new SizingImageEditor();
                if (value == null)
                    imagingControl.Object = null;
                else
                    imagingControl.Object = (SizingImage) ((ICloneable) value).Clone();
                // On OK the edited clone replaces the value; any other result returns the original
                // instance.
                return service.ShowDialog(imagingControl) != System.Windows.Forms.DialogResult.OK
                    ? value
                    : imagingControl.Object;
            }
        }

        /// <summary>
        /// Expands the value into its properties in the property grid and supports
        /// InstanceDescriptor conversion for designer code generation.
        /// </summary>
        internal class SizingImageTypeConverter : ExpandableObjectConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) =>
                destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);

            public override object ConvertTo(
                ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value,
                Type destinationType)
            {
                if (!(destinationType == typeof(InstanceDescriptor)))
                    return base.ConvertTo(context, culture, value, destinationType);
                // Looks up the twelve-argument constructor; this type list must match its
                // parameters exactly.
                var constructor = typeof(SizingImage).GetConstructor(new[]
                {
                    typeof(int),
                    typeof(int),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Image),
                    typeof(Color)
                });
                var sizingImage = (SizingImage) value;
                // Arguments must follow the constructor's parameter order: width, height, nine
                // pieces from top-left to bottom-right, then the color.
                return new InstanceDescriptor(constructor, new List<object>(new object[]
                {
                    sizingImage.Width,
                    sizingImage.Height,
                    sizingImage.TopLeft,
                    sizingImage.Top,
                    sizingImage.TopRight,
                    sizingImage.Left,
                    sizingImage.Center,
                    sizingImage.Right,
                    sizingImage.BottomLeft,
                    sizingImage.Bottom,
                    sizingImage.BottomRight,
                    sizingImage.TransparentColor
                }).ToArray());
            }
        }
    }
}
