using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms.Design;
using System.CodeDom;
using System.Windows.Forms;

namespace DaldeRix.Skins
{
	/// <summary>
	/// Представляет коллекцию регионов для определения формы графического объекта.
	/// </summary>
	[
	Serializable(),
	TypeConverter(typeof(SkinRegionCollectionTypeConverter)),
	Editor(typeof(SkinRegionUITyteEditor), typeof(UITypeEditor)),
	DesignerSerializer(typeof(SkinRegionCollectionCodeDomSerializer), typeof(CodeDomSerializer))
	]
	public class SkinRegionCollection:
		ICloneable, 
		ICollection, 
		IEnumerable,
		IList, 
		ISkinObject
	{
		#region fields

		/// <summary>
		/// Composite background built lazily by GetBitmap. OnChanged disposes it.
		/// </summary>
		private Bitmap _resultBitmap = null;

		/// <summary>
		/// Control size. Every region is fitted to it through ChangeParentSize.
		/// </summary>
		private int _width;
		private int _height;

		List<SkinRegion> _list = new List<SkinRegion>();
		#endregion

		#region Constructors
		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegionCollection.
		/// </summary>
		public SkinRegionCollection()
		{
			_resultBitmap = null;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegionCollection с указанными параметрами.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="skinRegions"></param>
		public SkinRegionCollection(int width, int height, SkinRegion[] skinRegions) : this(width, height)
		{
			foreach (SkinRegion region in skinRegions)
			{
				// Fitted before subscribing, so the fitting's Changed is not forwarded. The
				// constructor raises no event.
				region.ChangeParentSize(width, height);
				region.Changed += new SkinRergionChangedEventHandler(SkinRegion_Changed);
				_list.Add( region );
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegionCollection с указанными параметрами.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public SkinRegionCollection(int width, int height)
		{
			_resultBitmap = null;
			_width = width;
			_height = height;
		}
		/// <summary>
		/// Инициализирует новый экземпляр класса SkinRegionCollection с единственым регионом определяющим прямоугольник в используемых размерах.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public static SkinRegionCollection Creatorectangle(int width, int height)
		{
			SkinRegionCollection result = new SkinRegionCollection(width, height);
			// A full-size region anchored on all sides. Fitting it to the same size only
			// records the parent size, so it stretches with later resizes.
			SkinRegion region = new SkinRegion(0, 0, width, height);
			region.ChangeParentSize(width, height);
			region.Changed += new SkinRergionChangedEventHandler(result.SkinRegion_Changed);
			result._list.Add(region);
			return result;
		}
		#endregion

		#region properties
		/// <summary>
		/// Возвращает объект SkinRegion по указанному индексу.
		/// </summary>
		public SkinRegion this[int index]
		{
			get { return _list[index]; }
		}
		public SkinRegion this[string name]
		{
			get
			{
				// Names may repeat. The first match wins, and the result is null if there is none.
				foreach (SkinRegion item in _list)
				{
					if (item.Name == name) { return item; }
				}
				return null;
			}
		}
		/// <summary>
		/// Возвращает число объектов SkinRegion в списке.
		/// </summary>
		public int Count
		{
			get { return _list.Count; }
		}

		public int ControlWidth
		{
			get
			{
				return _width;
			}
		}

		public int ControlHeight
		{
			get
			{
				return _height;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Добавляет объект SkinRegion к koллекции SkinRegionCollection.
		/// </summary>
		/// <param name="sr"></param>
		/// <returns></returns>
		public void Add(SkinRegion sr)
		{
			// Fitted to the collection before subscribing, so only the single OnChanged below is
			// raised. A region already sized to another parent moves or stretches according to its
			// anchors.
			sr.ChangeParentSize(_width, _height);
			sr.Changed +=new SkinRergionChangedEventHandler(SkinRegion_Changed);
			_list.Add(sr);
			OnChanged(false);
		}

		/// <summary>
		/// Удаляет указанный объект SkinRegion из списка SkinRegionCollection.
		/// </summary>
		/// <param name="sr"></param>
		public void Remove(SkinRegion sr)
		{
			_list.Remove(sr);
			OnChanged(false);
		}

		/// <summary>
		/// Удаляет объект из указанного индекса SkinRegionCollection.
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
			OnChanged(false);
		}

		/// <summary>
		/// Позволяет умещатся в пределах размеров получателя.
		/// </summary>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public void ChangeParentSize(int width, int height)
		{
			_width = width;
			_height = height;

			foreach (SkinRegion region in _list)
			{
				// Detached while fitting so that each region's Changed(true) is not forwarded.
				// Only one collection event is raised. Removing a new delegate works because
				// delegates compare by target and method.
				region.Changed -= new SkinRergionChangedEventHandler(SkinRegion_Changed);
				region.ChangeParentSize(_width, _height);
				region.Changed += new SkinRergionChangedEventHandler(SkinRegion_Changed);
			}
			OnChanged(true);
		}

		/// <summary>
		/// Возвращает значение, определяющее форму графического объекта.
		/// </summary>
		/// <returns></returns>
		public Region GetRegion()
		{
			// An empty list gives null. Otherwise the result is the union of all shapes clipped to
			// the control bounds. If every shape is null the result is an empty region, not null.
			if (_list.Count <= 0) { return null; }

			Region result = new Region(Rectangle.Empty);
			foreach (SkinRegion skinRegion in _list)
			{
				if (skinRegion.Region != null) { result.Union(skinRegion.Region); }
			}
			result.Intersect(new Rectangle(0, 0, _width, _height));
			return result;
		}

		/// <summary>
		/// Задник.
		/// </summary>
		/// <returns></returns>
		public System.Drawing.Bitmap GetBitmap()
		{
			// Built only when the size is non-zero and the list is non-empty. Regions paint in
			// list order, so later items cover earlier ones. Returns null if nothing paints. The
			// bitmap belongs to the collection and is disposed on the next change.
			if ( _resultBitmap == null && _width != 0 && _height != 0 && _list.Count > 0 )
			{
				Graphics graphics = null;
				foreach ( SkinRegion skinRegion in _list )
				{
					// Zero or negative sizes and the Empty type contribute nothing.
					if ( skinRegion.Width <= 0 || skinRegion.Height <= 0 ||
						skinRegion.RegionType == SkinRegionType.Empty ) { continue; }
					Rectangle r = new Rectangle( skinRegion.PositionX, skinRegion.PositionY, skinRegion.Width, skinRegion.Height );
					Bitmap skinBitmap = skinRegion.GetBackgroundBitmap();
					if ( skinBitmap != null )
					{
						if ( _resultBitmap == null )
						{
							_resultBitmap = new Bitmap( _width, _height );
							graphics = Graphics.FromImage(_resultBitmap);
						}
						try
						{
							// Stretched to the region's size. A failed draw silently skips that
							// region, and a region with a background bitmap is never also filled.
							graphics.DrawImage(skinBitmap, skinRegion.PositionX, skinRegion.PositionY, skinRegion.Width, skinRegion.Height );
							continue;
						} catch { continue; }
					}
					// Only regions without a background bitmap get a fill. The fill is always a
					// rectangle, even for a bitmap-type region with no bitmap.
					if ( skinRegion.TransparentColor != skinRegion.BackColor )
					{
						using ( Brush brush = new SolidBrush( skinRegion.BackColor ) )
						{
							if ( _resultBitmap == null )
							{
								_resultBitmap = new Bitmap( _width, _height );
								graphics = Graphics.FromImage(_resultBitmap);
							}
							try
							{
								graphics.FillRectangle(brush, r);
							} catch { }
						}
					}
				}
				if ( graphics != null ) { graphics.Dispose(); }
			}
			return _resultBitmap;
		}
						
		/// <summary>
		/// Пинает регион вниз.
		/// </summary>
		/// <param name="index"></param>
		public void DownItem( int index )
		{
			// The last index or an out-of-range index is ignored. Swapping changes the painting
			// order in GetBitmap.
			if ( index < 0 || index + 1 >= _list.Count ) { return; }

			SkinRegion tempItem = _list[index];
			_list[index] = _list[index+1];
			_list[index+1] = tempItem;	
			OnChanged(false);
		}

		/// <summary>
		/// Поднимает регион вверх.
		/// </summary>
		/// <param name="index"></param>
		public void UpItem( int index )
		{
			// Index 0 or an out-of-range index is ignored.
			if ( index <= 0 || index >= _list.Count ) { return; }
			
			SkinRegion tempItem = _list[index];
			_list[index] = _list[index-1];
			_list[index-1] = tempItem;
			OnChanged(false);
		}

		#endregion

		#region events

		/// <summary>
		/// Вызникает когда изменяется хотя бы один регион в списке.
		/// </summary>
		public event SkinRergionChangedEventHandler Changed;
		/// <summary>
		/// Вызначает событие SkinRegion_Changed.
		/// </summary>
		/// <param name="parentSizeChanged"></param>
		protected void OnChanged(bool parentSizeChanged)
		{
			if ( _resultBitmap != null )
			{
				_resultBitmap.Dispose();
			}
			_resultBitmap = null;

			if ( Changed != null )
			{
				Changed.Invoke(this, new SkinRergionChangedEventArgs(parentSizeChanged) );
			}
		}

		void SkinRegion_Changed(object sender, SkinRergionChangedEventArgs e)
		{
			// Keeps the region's parent-size flag when forwarding.
			OnChanged(e.ParentSizeChanged);
		}
		#endregion

		#region Члены ICloneable

		/// <summary>
		/// Создает новый объект, являющийся копией SkinRegionCollection.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// Each region is deep-copied and wired to the new collection, so the editor's changes
			// reach the original only when its result is assigned.
			SkinRegionCollection result = new SkinRegionCollection(_width, _height);
			
			foreach (SkinRegion region in _list)
			{
				SkinRegion newRegion = (SkinRegion)region.Clone();
				newRegion.Changed += new SkinRergionChangedEventHandler(result.SkinRegion_Changed);
				result._list.Add(newRegion);
			}
			
			return result;
		}

		#endregion
		#region Члены ICollection

		/// <summary>
		/// Копирует весь SkinRegionCollection в совместимый одномерный массив, начиная с указанного индекса целевого массива.
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		public void CopyTo( Array array, int index )
		{
			_list.ToArray().CopyTo( array, index );
		}
		/// <summary>
		/// Возвращает значение, показывающее, является ли List<T> (List(Of T) в Visual Basic) потокобезопасным.
		/// </summary>
		public bool IsSynchronized
		{
			get { return _list.ToArray().IsSynchronized; }
		}
		/// <summary>
		/// Возвращает объект, который можно использовать для синхронизации доступа к List<T> List(Of T) в Visual Basic).
		/// </summary>
		public object SyncRoot
		{
			get { return _list.ToArray().SyncRoot; }
		}

		#endregion
		#region Члены IEnumerable

		/// <summary>
		/// Возвращает перечислитель, осуществляющий перебор элементов списка.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion
		#region Члены IList

		/// <summary>
		/// Добавляет объект SkinRegion к koллекции SkinRegionCollection.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(Object value)
		{
			Add((SkinRegion)value);
			// The item is appended, so its index is the last one. A value that is not a SkinRegion
			// throws InvalidCastException.
			return _list.Count - 1;
		}

		/// <summary>
		/// Удаляет все объекты из SkinRegionCollection.
		/// </summary>
		public void Clear()
		{
			_list.Clear();
			OnChanged(false);
		}

		/// <summary>
		/// Определяет, входит ли значение в состав списка.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(Object value)
		{
			return _list.Contains((SkinRegion)value);
		}

		/// <summary>
		/// Определяет индекс объекта SkinRegion.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(Object value)
		{
			return _list.IndexOf((SkinRegion)value);
		}

		/// <summary>
		/// Добавляет элемент в список по определенному индексу.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, Object value)
		{
			SkinRegion sr = (SkinRegion)value;
			// Here the handler is attached before fitting. A fitting that changes anything raises
			// the collection's Changed with parentSizeChanged true, and Insert then raises one
			// more Changed once the region is in the list.
			sr.Changed += new SkinRergionChangedEventHandler(SkinRegion_Changed);
			sr.ChangeParentSize(_width, _height);
			_list.Insert(index, sr);
			OnChanged(false);
		}

		/// <summary>
		/// Возвращает значение, показывающее, имеет ли List (List(Of T) в Visual Basic) фиксированный размер.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// Возвращает значение, показывающее, доступен ли List (List(Of T) в Visual Basic) только для чтения.
		/// </summary>
		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Удаляет первое вхождение указанного объекта из SkinRegionCollection.
		/// </summary>
		/// <param name="value"></param>
		public void Remove(Object value)
		{
			Remove((SkinRegion)value);
		}

		/// <summary>
		/// Возвращает или задает объект по указанному индексу.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				return _list[index];
			}
			set
			{
				SkinRegion sr = (SkinRegion)value;
				sr.ChangeParentSize(_width, _height);
				sr.Changed += new SkinRergionChangedEventHandler(SkinRegion_Changed);
				_list[index] = sr;
				OnChanged(false);
			}
		}

		#endregion
		#region Члены ISkinObject

		/// <summary>
		/// Получает объект, в котором сохранены графические данные объекта.
		/// </summary>
		/// <returns></returns>
		public SkinObject GetSkinObject()
		{
			// Only the regions are saved. The control size is not part of the skin data.
			Type t = typeof(SkinRegion[]);
			SkinRegion[] regions = _list.ToArray();

			return new SkinArrayObject( null, t, regions );
		}
		/// <summary>
		/// Загружает графические данные объекта.
		/// </summary>
		/// <param name="skinObject"></param>
		public void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs args = new SkiningEventArgs();
			OnSkining(args);
			if ( args.Cancel ) { return; }

			// Null is accepted: the list is cleared, the size is zeroed, and no Changed or Skined
			// event is raised.
			if ( skinObject != null && !( skinObject is SkinArrayObject ) )
			{
				throw new SkinObjectInvalideException("Skin object type is not SkinArrayObject.");
			}
			_list.Clear();
			SkinArrayObject skinArrayObject = (SkinArrayObject)skinObject;
			// After loading, the size stays zero until ChangeParentSize. Until then GetBitmap
			// returns null and GetRegion clips everything away.
			_width = 0;
			_height = 0;
			
			if (skinArrayObject == null) { return; }
			
			foreach (object item in skinArrayObject.Items)
			{
				// Regions are not fitted here because the size is zero.
				SkinRegion region = new SkinRegion((SkinObject)item);
				region.Changed +=new SkinRergionChangedEventHandler(SkinRegion_Changed);
				_list.Add(region);
			}

			// One Changed for the whole load, then Skined.
			OnChanged(false);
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

		#region SkinRegionCollectionUITyteEditor

		internal class SkinRegionUITyteEditor : System.Drawing.Design.UITypeEditor
		{
			public SkinRegionUITyteEditor(){ }

			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				return UITypeEditorEditStyle.Modal;
			}
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				SkinRegionCollectionEditor f = new SkinRegionCollectionEditor();

				if ( value == null )
				{
					f.Object = null;
				} else
				{
					// The designer may pass a SkinTypeDescriptor wrapper, which is unwrapped
					// first. The dialog edits a clone, so Cancel leaves the original unchanged.
					if ( value is SkinTypeDescriptor ) { value = ((SkinTypeDescriptor)value).Object; }
					f.Object = (SkinRegionCollection)((ICloneable)value).Clone();
				}
				
				if (edSvc.ShowDialog(f) == DialogResult.OK)
				{
					return f.Object;
				}

				return value;
			}
		}

		#endregion
        #region SkinRegionCollectionTypeConverter

        internal class SkinRegionCollectionTypeConverter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(SkinRegionCollection).GetConstructor(new Type[] { typeof(int), typeof(int) } );
					SkinRegionCollection tb = (SkinRegionCollection)value;
					// False marks the description as incomplete. The CodeDom serializer then
					// appends one Add call per region.
					return new InstanceDescriptor(ci, new object[] { tb._width, tb._height }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion
		#region CodeDomSerializer

		internal class SkinRegionCollectionCodeDomSerializer : CodeDomSerializer
		{
			public override object Serialize(IDesignerSerializationManager manager, object value)
			{
				CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(SecurityManager).BaseType, typeof(CodeDomSerializer));
				object codeObject = baseSerializer.Serialize(manager, value);
				
				CodeStatementCollection statements = (CodeStatementCollection)codeObject;
				
				// Relies on the base output starting with the variable declaration that names the
				// collection.
				string name = ((CodeVariableDeclarationStatement)statements[0]).Name;
				
				SkinRegionCollection skinRegions = (SkinRegionCollection)value;
				
				CodeExpression targetObject = new CodeVariableReferenceExpression(name);
				
				foreach (SkinRegion region in skinRegions)
				{
					CodeExpression skinRegion = this.SerializeToExpression(manager, region );
					// Each region is emitted through its own type converter. Add then fits it to
					// the collection size when the generated code runs.
					CodeMethodInvokeExpression addExp = new CodeMethodInvokeExpression(targetObject, "Add", new CodeExpression[] {skinRegion});
					statements.Add(addExp);
				}
				return codeObject;
			}

			public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
			{
				CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(SkinRegionCollection).BaseType, typeof(CodeDomSerializer));
				return baseSerializer.Deserialize(manager, codeObject);

			}
		}
		#endregion
	}
}
