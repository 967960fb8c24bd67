/*
 * SkinRegion holds one shape (empty, a rectangle, or the non-transparent pixels of a bitmap) with
 * a position, size, anchor and fill color, and keeps a Region and a background image derived from
 * them. InitializeBitmapAndRegion builds the converted bitmap and a base region from the bitmap
 * and transparent color, and RedrowRegion then scales that base to Width×Height and moves it to
 * PositionX/PositionY. Property setters, SetPosition, SetSize and ChangeParentSize re-run the
 * steps they need and call OnChanged, which drops the cached background and raises Changed.
 * ChangeParentSize moves or stretches the region by its anchor, measured against the last parent
 * size it recorded. GetSkinObject/SetSkinObject save and load the skin properties plus that parent
 * size, and the nested converter lets the designer rebuild an instance through the twelve-argument
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Представляет область, занимаемую другими графическими объектами
	/// </summary>
	[
	Serializable(),
	TypeConverter(typeof(SkinRegionTypeConverter))
	]
	public class SkinRegion : ICloneable, ISkinObject
	{
		/// <summary>
		/// Максимальный Bitmap, по которому расчитывается Region.
		/// </summary>
		const int MaxBackgroundBitmapSize = 8192;

		#region fields

		/// <summary>
		/// Result of SkinControlPaint.GetTransparentImage for _bitmap and _transparentColor.
		/// InitializeBitmapAndRegion disposes and replaces it, and GetBackgroundBitmap draws from
		/// it; it is null whenever _bitmap is null.
		/// </summary>
		private System.Drawing.Bitmap _convertedBitmap = null;

		/// <summary>
		/// Unscaled base shape: the bitmap's region for FromBitmap, or the rectangle at the current
		/// position for Rectangle. RedrowRegion clones it for FromBitmap, so it must be rebuilt
		/// before any redraw whenever the bitmap, type or transparent color changes.
		/// </summary>
		private Region __initRegion = null;
		private Region _initRegion
		{
			get { return __initRegion; }
			set
			{
				__initRegion = value;
			}
		}
		
		/// <summary>
		/// Magenta, matching the "255,0,255" DefaultValue attributes on BackColor and
		/// TransparentColor; a back color equal to it paints nothing in the collection's GetBitmap.
		/// </summary>
		internal static Color DEFAULT_TRANSPARENTCOLOR = Color.FromArgb(255, 0, 255);

		/// <summary>
		/// Last parent size passed to ChangeParentSize; 0 and 0 mean none yet. Anchoring measures
		/// moves against it, GetBackgroundBitmap caps the image by it, and GetSkinObject saves it.
		/// </summary>
		private int _parentWidth = 0;
		private int _parentHeight = 0;

		/// <summary>
		/// Cache for GetBackgroundBitmap, disposed and cleared by every OnChanged.
		/// </summary>
		private Bitmap _resultBackGround = null;

		/// <summary>
		/// Ratio of the right-hand gap to X, saved by ChangeParentSize when the horizontal scale
		/// factor comes out zero and read when parent width equals region width.
		/// </summary>
		private float _tempK;

		#endregion

		#region Constructors

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegion с указанными параметрами.
		/// </summary>
		public SkinRegion()
		{
			// Every field is set directly and InitializeBitmapAndRegion is not called, so Region
			// stays null and the type is Empty.
			_anchor = (AnchorStyles.Top | AnchorStyles.Left);
			_convertedBitmap = null;
			_parentWidth = 0;
			_parentHeight = 0;
			_positionX = 0;
			_positionY = 0;
			_name = "__empty";
			_transparentColor = DEFAULT_TRANSPARENTCOLOR;
			_backColor = _transparentColor;
			_bitmap = null;
			_height = 0;
			_width = 0;
			_initRegion = null;
			_region = _initRegion;
			_regionType = SkinRegionType.Empty;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegion с указанными параметрами.
		/// </summary>
		public SkinRegion(int x, int y, int width, int height)
		{
			_name = "__rectangle";
			_transparentColor = DEFAULT_TRANSPARENTCOLOR;
			_backColor = _transparentColor;
			_bitmap = null;
			// Position is stored before InitializeBitmapAndRegion because the Rectangle base
			// region is built at PositionX/PositionY. No redraw follows, so Region is that base
			// rectangle; parent size stays 0, so the first ChangeParentSize only records it.
			_positionX = x;
			_positionY = y;
			_height = height;
			_width = width;
			_regionType = SkinRegionType.Rectangle;
			_anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

			InitializeBitmapAndRegion();
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegion с указанными параметрами.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="bitmap"></param>
		/// <param name="transparentColor"></param>
		public SkinRegion(string name, Bitmap bitmap, Color transparentColor)
		{
			// Reading _bitmap.Height throws on a null bitmap. The size comes from the bitmap, so
			// the region needs no scaling; anchor, back color and position keep their defaults
			// (AnchorStyles.None, Color.Empty, 0), so resizing scales the position on both axes.
			_name = name;
			_transparentColor = transparentColor;
			_bitmap = bitmap;
			_height = _bitmap.Height;
			_width = _bitmap.Width;
			_regionType = SkinRegionType.FromBitmap;

			InitializeBitmapAndRegion();
		}
		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegion с указанными параметрами.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="transparentColor"></param>
		public SkinRegion(string filename, Color transparentColor)
			: this(filename, new Bitmap(filename), transparentColor)
		{ }

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegion с указанными параметрами.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="backColor"></param>
		/// <param name="transparentColor"></param>
		/// <param name="bitmap"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="parentWidth"></param>
		/// <param name="parentHeight"></param>
		/// <param name="anchor"></param>
		public SkinRegion(string name, Color backColor,
			Color transparentColor, Bitmap bitmap,
			int x, int y, int width, int height,
			int parentWidth, int parentHeight, AnchorStyles anchor, SkinRegionType regionType)
		{
			// Used by the designer converter. The parent size is restored so the next
			// ChangeParentSize computes its deltas from the saved parent.
			_name = name;
			_backColor = backColor;
			_transparentColor = transparentColor;
			_bitmap = bitmap;
			_positionX = x;
			_positionY = y;
			_width = width;
			_height = height;
			_parentHeight = parentHeight;
			_parentWidth = parentWidth;
			_anchor = anchor;
			_regionType = regionType;

			InitializeBitmapAndRegion();

			// Width, height and position may differ from the bitmap's size and origin, so the base
			// region is scaled and moved here.
			RedrowRegion();
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegion с указанными параметрами.
		/// </summary>
		/// <param name="skinObject"></param>
		internal SkinRegion(SkinObject skinObject)
		{
			// No handlers can be attached yet, so Skining cannot cancel this load.
			SetSkinObject(skinObject);
		}

		#endregion

		/// <summary>
		/// Order: old converted bitmap disposed, new one made, then the base region per type.
		/// Finally _region points to the very same object as _initRegion; callers other than the
		/// constructors follow with RedrowRegion, which swaps in a separate scaled copy.
		/// </summary>
		private void InitializeBitmapAndRegion()
		{
			if ( _convertedBitmap != null )
			{
				// Releases the previous image's GDI resources before the field is overwritten.
				_convertedBitmap.Dispose();
			}
			if ( _bitmap == null )
			{
				_convertedBitmap = null;	
			} else
			{
				_convertedBitmap = (Bitmap)SkinControlPaint.GetTransparentImage(_bitmap, _transparentColor);
			}

			if ( _regionType == SkinRegionType.Empty )
			{
				_initRegion = null;
			}
			else if ( _regionType == SkinRegionType.Rectangle )
			{
				_initRegion	= new Region(new Rectangle(PositionX, PositionY, _width, _height));
			} else
			{
				if ( _bitmap == null )
				{
					_initRegion = null;
				} else
				{
					_initRegion	= SkinControlPaint.GetRegion(_bitmap, _transparentColor);
				}
			}
			_region = _initRegion;
		}

		#region properties

		/// <summary>
		/// Определяет привязку к краям родительского элемента и определяет, как элемент управления изменяет размер вместе с его родительским элементом.
		/// </summary>
		[SkinProperty]
		public AnchorStyles Anchor
		{
			get { return _anchor; }
			set
			{
				// Changing the anchor moves nothing now; it only changes how later
				// ChangeParentSize calls move or stretch the region.
				if ( _anchor != value )
				{
					_anchor = value;
					OnChanged(false);
				}
			}
		}
		private AnchorStyles _anchor;

		/// <summary>
		/// Определяет цвет заливки региона.
		/// </summary>
		[SkinProperty]
		[DefaultValue(typeof(Color), "255,0,255")]
		public Color BackColor
		{
			get { return _backColor; }
			set
			{
				// Only the collection's painting uses this color, so the region is not rebuilt.
				if ( _backColor != value )
				{
					_backColor = value;
					OnChanged(false);
				}
			}
		}
		private Color _backColor;

		/// <summary>
		/// Определяет изображение, задающее форму региона.
		/// </summary>
		[
		Editor(typeof(ImageEditor), typeof(UITypeEditor)),
		SkinProperty()
		]
		public Bitmap Bitmap
		{
			get
			{
				// Each read allocates a new copy that the caller owns; callers that only test for
				// null still pay for the copy.
				if ( _bitmap == null )
				{
					return null;
				}
				else
				{
					return (Bitmap)_bitmap.Clone();
				}
			}
			set
			{
				// Compared by reference, and the assigned object is stored without copying.
				// Initialization must run before the redraw because RedrowRegion clones
				// _initRegion.
				if ( _bitmap != value )
				{
					_bitmap = value;

					InitializeBitmapAndRegion();
					RedrowRegion();
					OnChanged(false);
				}
			}
		}
		private Bitmap _bitmap;

		/// <summary>
		/// Определяет имя региона.
		/// </summary>
		[SkinProperty()]
		public string Name
		{
			get { return _name; }
			set
			{
				if ( _name != value )
				{
					_name = value;
					OnChanged(false);
				}
			}
		}
		private string _name;

		/// <summary>
		/// Определяет высоту региона в пикселах.
		/// </summary>
		[SkinProperty()]
		public int Height
		{
			get { return _height; }
			set
			{
				if ( _height != value )
				{
					// No reinitialization is needed: RedrowRegion scales the existing base region
					// to the new height.
					_height = value;
					RedrowRegion();
					OnChanged(false);
				}
			}
		}
		private int _height;

		/// <summary>
		/// Определяет возможность пустого конструирования объекта.
		/// </summary>
		[
		Browsable(false),
		SkinProperty(false)
		]
		public bool IsEmpty
		{
			get
			{
				// Empty type is always empty; FromBitmap never is, even without a bitmap. A
				// Rectangle with no bitmap is empty when its fill equals the transparent color by
				// ARGB, e.g. both 255,0,255, since it would paint nothing.
				if ( RegionType != SkinRegionType.Empty )
				{
					if ( RegionType == SkinRegionType.Rectangle )
					{
						if ( Bitmap == null )
						{
							return ( BackColor.ToArgb() == TransparentColor.ToArgb() );
						}
						else
						{
							return false;
						}
					} else
					{
						return false;
					}
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Определяет координату Х элемента управления относительно левого верхнего угла родительского окна.
		/// </summary>
		[SkinProperty]
		[DefaultValue(0)]
		public int PositionX
		{
			// Stored as float so ChangeParentSize can scale it without losing fractions; the
			// getter truncates, e.g. 10.7 reads as 10.
			get { return (int)_positionX; }
			set
			{
				if ( _positionX != value )
				{
					_positionX = value;
					RedrowRegion();
					OnChanged(false);
				}
			}
		}
		private float _positionX;

		/// <summary>
		/// Определяет координату Y элемента управления относительно левого верхнего угла родительского окна.
		/// </summary>
		[SkinProperty]
		[DefaultValue(0)]
		public int PositionY
		{
			get { return (int)_positionY; }
			set
			{
				if ( _positionY != value )
				{
					_positionY = value;
					RedrowRegion();
					OnChanged(false);
				}
			}
		}
		private float _positionY;

		private Region _region;
		/// <summary>
		/// Возвращает значение, определяющее форму региона.
		/// </summary>
		[Browsable(false)]
		public Region Region
		{
			get
			{
				// Callers get a clone and own it; the internal region is never handed out.
				if (_region == null)
				{
					return null;
				}
				else
				{
					return _region.Clone();
				}
			}
		}

		private SkinRegionType _regionType;
		/// <summary>
		/// Определяет тип региона.
		/// </summary>
		[
		SkinProperty(),
		DefaultValue(SkinRegionType.Rectangle)
		]
		public SkinRegionType RegionType
		{
			get { return _regionType; }
			set
			{
				if ( _regionType != value )
				{
					// A new type needs a new base region before it is redrawn.
					_regionType = value;
					InitializeBitmapAndRegion();
					RedrowRegion();
					OnChanged(false);
				}
			}
		}

		private Color _transparentColor;
		/// <summary>
		/// Определяет цвет который будет прозрачным при определении границ региона.
		/// </summary>
		[
		SkinProperty(),
		DefaultValue(typeof(Color), "255,0,255")
		]
		public Color TransparentColor
		{
			get { return _transparentColor; }
			set
			{
				if ( _transparentColor != value )
				{
					// Both the converted image and a bitmap-derived region depend on this color,
					// so both are rebuilt.
					_transparentColor = value;
					InitializeBitmapAndRegion();
					RedrowRegion();
					OnChanged(false);
				}
			}
		}

		private int _width; 
		/// <summary>
		/// Определяет ширину региона.
		/// </summary>
		[SkinProperty()]
		public int Width
		{
			get { return _width; }
			set
			{
				if ( _width != value )
				{
					_width = value;
					RedrowRegion();
					this.OnChanged(false);
				}
			}
		}
		#endregion

		#region events

		/// <summary>
		/// Вызникает когда изменяется значение свойства или структуры данных.
		/// </summary>
		public event SkinRergionChangedEventHandler Changed;
		/// <summary>
		/// Вызначает событие SkinRegion_Changed.
		/// </summary>
		/// <param name="parentSizeChanged"></param>
		protected void OnChanged(bool parentSizeChanged)
		{
			// Any change, even to Name or Anchor, drops the cached background; the next
			// GetBackgroundBitmap rebuilds it at the current size.
			if (_resultBackGround != null)
			{
				_resultBackGround.Dispose();
			}
			_resultBackGround = null;
			
			if ( Changed != null )
			{
				Changed.Invoke(this, new SkinRergionChangedEventArgs(parentSizeChanged));
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Формирует регион.
		/// </summary>
		private void RedrowRegion()
		{
			// Negative size or Empty gives null. A rectangle is built at the origin; a bitmap
			// shape is scaled from bitmap size, e.g. bitmap 100×50 with Width 200 and Height 25
			// gives xk 2 and yk 0.5. Both are then moved to the truncated position.
			Region result = null;
			
			if (_width < 0 || _height < 0 || _regionType == SkinRegionType.Empty)
			{
				result = null;
			}
			else
			{
				if ( _regionType == SkinRegionType.Rectangle )
				{
					result = new Region( new Rectangle(0, 0, _width, _height) );
				} else
				{
					if (_bitmap == null) 
					{
						result = null;
					}
					else 
					{
						result = _initRegion.Clone();
					
						int bw = _bitmap.Width;
						int bh = _bitmap.Height;
						if (bw != _width || bh != _height) 
						{
							float xk = (float)_width / (float)bw;
							float yk = (float)_height / (float)bh;
							System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix();   
							matrix.Scale(xk, yk);
							result.Transform(matrix);
						}
					}
				}
			
				if (result != null) 
				{ 
					result.Translate(PositionX, PositionY); 
				}
			}
			if ( _region != result )
			{
				_region = result;
			}
		
		}

		/// <summary>
		/// Устанавливает позицию.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void SetPosition(int x, int y)
		{
			// Sets both coordinates before one redraw and one Changed, instead of two of each
			// through the properties.
			if ( PositionX != x || PositionY != y )
			{
				_positionX = x;
				_positionY = y;
				RedrowRegion();
				OnChanged(false);
			}
		}

		/// <summary>
		/// Устанавливает размеры.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public void SetSize(int width, int height)
		{
			// Same single redraw and Changed for both dimensions.
			if (_width != width || _height != height)
			{
				_width = width;
				_height = height;
				RedrowRegion();
				OnChanged(false);
			}
		}
	
		/// <summary>
		/// Позволяет умещатся в пределах размеров получателя.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public void ChangeParentSize(int width, int height)
		{
			// Same size as before raises nothing.
			if ( _parentWidth == width && _parentHeight == height ) { return; }
			
			// On the first call there is no earlier parent to measure from, so the size is only
			// recorded; the redraw and Changed still run.
			if ( _parentWidth != 0 || _parentHeight != 0 )
			{
				float K;
				// Neither Left nor Right: X scales with the free horizontal space. Parent 300,
				// width 100, X 50, new parent 500: K = 400 / 200 = 2, so X becomes 100.
				if ((_anchor & AnchorStyles.Left) == 0 && (_anchor & AnchorStyles.Right) == 0)
				{
					// Free space was zero, so K would divide by zero; X is taken from _tempK
					// instead.
					if ( _parentWidth == _width )
					{
						_positionX = (_parentWidth - _width) / (_tempK + 1);
					} else
					{
						K = (float)(width - _width) / (float)(_parentWidth - _width);
						// K is zero when the new parent equals the region width and X becomes 0,
						// so the gap ratio is saved first. Parent 200, width 100, X 25, new parent
						// 100: _tempK = 75 / 25 = 3.
						if (K == 0)
						{
							_tempK = (_parentWidth - _width - _positionX) / _positionX;
						}
						_positionX *= K;
					}
				}
				else if ((_anchor & AnchorStyles.Left) == 0 && (_anchor & AnchorStyles.Right) != 0)
				{
					// Right only: X follows the right edge, e.g. parent 300 to 350 adds 50. Left
					// only falls through and keeps X.
					_positionX += (width-_parentWidth);
				}
				else if ((_anchor & AnchorStyles.Left) != 0 && (_anchor & AnchorStyles.Right) != 0)
				{
					// Left and Right: X stays and the width grows or shrinks by the parent's
					// change.
					_width = (width - _parentWidth)+_width;
				}

				if ((_anchor & AnchorStyles.Top) == 0 && (_anchor & AnchorStyles.Bottom) == 0)
				{
					// Vertical centering has no saved ratio; when parent height equals region
					// height, Y is left as is.
					if ( _parentHeight != _height )
					{
						K = (float)(height - _height) / (float)(_parentHeight - _height);
						_positionY *= K;
					}
				}
				else if ((_anchor & AnchorStyles.Top) == 0 && (_anchor & AnchorStyles.Bottom) != 0)
				{
					_positionY += (height-_parentHeight);
				}
				else if ((_anchor & AnchorStyles.Top) != 0 && (_anchor & AnchorStyles.Bottom) != 0)
				{
					_height = (height - _parentHeight)+_height;
				}				

				// The new size becomes the base for the next call's deltas.
				_parentWidth = width;
				_parentHeight = height;
			} else
			{
				_parentWidth = width;
				_parentHeight = height;
			}
			RedrowRegion();
			// Passing true lets the collection's listeners tell a resize from an edit.
			OnChanged(true);
		}

		/// <summary>
		/// Задник.
		/// </summary>
		/// <returns></returns>
		internal Bitmap GetBackgroundBitmap()
		{
			// Without a bitmap there is nothing to draw. The size is the region size, capped by a
			// known parent size, then clamped to 1..8192, e.g. width 10000 with parent 0 gives
			// 8192. The result is cached and disposed by the next OnChanged, so callers must not
			// keep or dispose it.
			if ( _convertedBitmap == null ) { return null; }

			if ( _resultBackGround == null )
			{
				int width = _width;
				int height = _height;
				if ( _parentWidth > 0 && _parentWidth < width ) { width = _parentWidth; }
				if ( _parentHeight > 0 && _parentHeight < height) { height = _parentHeight; }

				if ( width > MaxBackgroundBitmapSize ) { width = MaxBackgroundBitmapSize; }
				if ( height > MaxBackgroundBitmapSize ) { height = MaxBackgroundBitmapSize; }
				if ( width < 1 ) { width = 1; }
				if ( height < 1 ) { height = 1; }
				_resultBackGround = (Bitmap)SkinControlPaint.GetThumbnailImage(_convertedBitmap, width, height);
			}
			return _resultBackGround;
		}

		#endregion

		#region Члены ICloneable

		/// <summary>
		/// Создает новый объект, являющийся копией SkinRegion.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Copies fields directly onto a default instance with no reinitialization, cloning the
			// bitmaps and regions. Handlers, _tempK and the cached background are not copied.
			SkinRegion result = new SkinRegion();
			result._anchor = this._anchor;
			result._backColor = this._backColor;
			if ( this._bitmap != null )
			{
				result._bitmap = (Bitmap)this._bitmap.Clone();
			} else
			{
				result._bitmap = null;
			}
			if ( this._convertedBitmap != null )
			{
				result._convertedBitmap = (Bitmap)this._convertedBitmap.Clone();
			} else
			{
				result._convertedBitmap = null;
			}
			result._height = this._height;
			if ( this._initRegion != null )
			{
				result._initRegion = this._initRegion.Clone();
			} else
			{
				result._initRegion = null;
			}
			result._name = this._name;
			result._parentHeight = this._parentHeight;
			result._parentWidth = this._parentWidth;
			result._positionX = this._positionX;
			result._positionY = this._positionY;
			if ( this._region != null )
			{
				result._region = this._region.Clone();
			} else
			{
				result._region = null;
			}
			result._regionType = this._regionType;
			result._transparentColor = this._transparentColor;
			result._width = this._width;
			return result;
		}

		#endregion
		#region Члены ISkinObject

		/// <summary>
		/// Получает объект, в котором сохранены графические данные объекта.
		/// </summary>
		/// <returns></returns>
		public SkinObject GetSkinObject()
		{
			Type t = GetType();
			SkinObjectCollection objects = SkinObject.GetSkinProperties( t, this );
			// The parent size goes in as two extra items, so a loaded region resumes anchoring
			// from the saved parent.
			return new SkinItemsObject(null, t, objects)
			{
				Items =
				{
					new SkinPropertyObject("_parentWidth", typeof(int), _parentWidth, false ),
					new SkinPropertyObject("_parentHeight", typeof(int), _parentHeight, false )
				}
			};
		}
		/// <summary>
		/// Загружает графические данные объекта.
		/// </summary>
		/// <param name="skinObject"></param>
		public void SetSkinObject(SkinObject skinObject )
		{
			SkiningEventArgs args = new SkiningEventArgs();
			OnSkining(args);
			// A Skining handler can cancel the whole load. The cast below throws if the object is
			// not a SkinItemsObject.
			if ( args.Cancel ) { return; }

			SkinItemsObject items = (SkinItemsObject)skinObject;
			
			SkinObjectCollection skinObjects = new SkinObjectCollection(items.Items);
			SkinPropertyObject skinObject_RegionType = (SkinPropertyObject)items.Items["RegionType"];
			// Region type and transparent color are written to their fields and taken out of the
			// list, bypassing their setters, so any rebuild while the other properties load
			// already sees them.
			if ( skinObject_RegionType != null )
			{
				skinObjects.Remove(skinObject_RegionType);
				_regionType = (SkinRegionType)skinObject_RegionType.Value;
			}
			SkinPropertyObject skinObject_TransparentColor = (SkinPropertyObject)items.Items["TransparentColor"];
			if ( skinObject_TransparentColor != null )
			{
				skinObjects.Remove(skinObject_TransparentColor);
				_transparentColor = (Color)skinObject_TransparentColor.Value;
			}
			
			SkinObject.SetSkinProperties( GetType(), this, skinObjects );
			
			SkinPropertyObject skinObject_ParentWidth = (SkinPropertyObject)skinObjects["_parentWidth"];
			SkinPropertyObject skinObject_ParentHeight = (SkinPropertyObject)skinObjects["_parentHeight"];
			// The parent size is restored after the properties, and only when the saved object
			// carries it; otherwise the previous values stay.
			if ( skinObject_ParentWidth != null )
			{
				_parentWidth = (int)skinObject_ParentWidth.Value;
			}
			if ( skinObject_ParentHeight != null )
			{
				_parentHeight = (int)skinObject_ParentHeight.Value;
			}
			// Raised only after a load that was not cancelled.
			OnSkined();
		}
		/// <summary>
		/// Вызникает когда графические данные объекта изменяется.
		/// </summary>
		public event DaldeRix.Skins.SkinedHandler Skined;
		/// <summary>
		/// Действия возникающие после того как графические данные объекта изменились.
		/// </summary>
		protected virtual void OnSkined()
		{
			if ( Skined != null )
			{
				Skined.Invoke(this, new EventArgs());
			}
		}
		/// <summary>
		/// Вызникает когда графические данные объекта изменяются.
		/// </summary>
		public event DaldeRix.Skins.SkiningHandler Skining;
		/// <summary>
		/// Действия возникающие до того как графические данные объекта изменились.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSkining( SkiningEventArgs e )
		{
			if ( Skining != null )
			{
				Skining.Invoke(this, e);
			}
		}

		#endregion

		#region SkinRegionTypeConverter

		internal class SkinRegionTypeConverter: ExpandableObjectConverter
		{
			/// <summary>
			/// Reporting InstanceDescriptor support makes the designer emit a constructor call for
			/// a region instead of other serialization.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// The type list must match the twelve-argument constructor exactly, or
					// GetConstructor returns null.
					ConstructorInfo ci = typeof(SkinRegion).GetConstructor(new Type[] {typeof(string), typeof(Color),
						typeof(Color), typeof(Bitmap), typeof(int), typeof(int), typeof(int), typeof(int), typeof(int),
						typeof(int), typeof(AnchorStyles), typeof(SkinRegionType)});
					
					SkinRegion tb = (SkinRegion) value;
					// Positions go through the truncating getters, and the bitmap is passed as the
					// instance itself.
					List<object> ctor = new List<object>( new object[] { 
						tb._name, tb._backColor, tb._transparentColor, tb._bitmap,
						tb.PositionX, tb.PositionY, tb._width, tb._height, tb._parentWidth, tb._parentHeight, tb._anchor, tb._regionType } );
					return new InstanceDescriptor(ci, ctor.ToArray() );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion
	}
}
