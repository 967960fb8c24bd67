using System;
using System.ComponentModel;
using System.Drawing;

namespace DaldeRix.Skins.Menu {
	/// <summary>
	/// Отображает узел в меню
	/// </summary>
	public class MenuNode : TreeNodeBase<MenuNode, MenuNodeCollection>, IComponent {
		private int _digit;
		private Image _image;
		private bool _isChecked;
		private bool _isDisabled;
		private string _name;
		private MenuNodeType _type;
		private ISite _site;

		/// <summary>
		/// Отображение справа налево
		/// </summary>
		public bool IsRTL;

		/// <summary>
		/// Every public constructor passes a null view. Only the internal one binds a view at
		/// creation.
		/// </summary>
		private MenuNode(MenuView menuView, string text) : base(menuView, text) {
			// -1 means no digit, so the Image is shown instead.
			_digit = -1;
			_image = null;
			_isChecked = false;
			_isDisabled = false;
			_type = MenuNodeType.Simple;			
		}

		/// <summary>
		/// Создает екземпляр
		/// </summary>
		public MenuNode()
			: this(null, null) {
		}

		/// <summary>
		/// Создает екземпляр
		/// </summary>
		/// <param name="text">Текст в узле</param>
		public MenuNode(string text)
			: this(null, text) {
		}

		/// <summary>
		/// Создает екземпляр
		/// </summary>
		/// <param name="text">Текст в узле</param>
		/// <param name="digit">Изображение отображемое в узле (0..9, -1 для отображения изображения в Image)</param>
		public MenuNode(string text, int digit)
			: this(text) {
			// Set through the property, so the repaint logic runs exactly as for any later change.
			Digit = digit;
		}

		internal MenuNode(MenuView menuView) : this(menuView, null) {
		}

		/// <summary>
		/// Создает екземпляр
		/// </summary>
		/// <param name="type">Тип узла</param>
		public MenuNode(MenuNodeType type)
			: this() {
			Type = type;
		}

		/// <summary>
		/// Событие при выборе узла
		/// </summary>
		public event RealClickEventHandler Click;

		/// <summary>
		/// Событие в конце открытия узла
		/// </summary>
		public event EventHandler Opened;

		/// <summary>
		/// Событие в начале открытия узла
		/// </summary>
		public event OpeningEventHandler Opening;

		/// <summary>
		/// Изображение отображемое в узле (0..9, -1 для отображения изображения в Image)
		/// </summary>
		[SkinProperty(false)]
		[DefaultValue(-1)]
		public int Digit {
			get {
				return _digit;
			}
			set {
				// The host is repainted only when the value actually changes. The same rule holds
				// for Image, IsChecked, IsDisabled and Type.
				if(_digit != value) {
					_digit = value;
					InvalidateHostControl();
				}
			}
		}

		/// <summary>
		/// Изображение
		/// </summary>
		[DefaultValue(null)]
		public Image Image {
			get {
				return _image;
			}
			set {
				// Compared by reference, so assigning an equal but distinct image still repaints.
				if(!ReferenceEquals(_image, value)) {
					_image = value;
					InvalidateHostControl();
				}
			}
		}

		/// <summary>
		/// Индекс узла
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int Index {
			get {
				// The root has no parent collection, so it reports -1.
				if(IsRoot)
					return -1;
				return ParentInternal.Nodes.IndexOf(this);
			}
		}

		/// <summary>
		/// Отображает узел с у галочкой
		/// </summary>
		[SkinProperty(false)]
		[DefaultValue(false)]
		public bool IsChecked {
			get {
				return _isChecked;
			}
			set {
				if(_isChecked != value) {
					_isChecked = value;
					InvalidateHostControl();
				}
			}
		}

		/// <summary>
		/// Отображает узел, как неактивный
		/// </summary>
		[SkinProperty(false)]
		[DefaultValue(false)]
		public bool IsDisabled {
			get {
				return _isDisabled;
			}
			set {
				if(_isDisabled != value) {
					_isDisabled = value;
					InvalidateHostControl();
				}
			}
		}

		/// <summary>
		/// Отображает, выбран узел или нет
		/// </summary>
		[Browsable(false)]
		[SkinProperty(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSelected {
			get {
				// Compared by reference against the view's selection, so only this exact instance
				// counts as selected.
				return ReferenceEquals(MenuView.SelectedNode, this);
			}
		}

		/// <summary>
		/// Владелей узла меню
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public MenuView MenuView {
			get {
				return (MenuView)HostControl;
			}
		}

		/// <summary>
		/// Имя
		/// </summary>
		[DefaultValue(null)]
		[Browsable(false)]
		public string Name {
			get {
				// An explicitly set name wins. The site's name is used only while this one is null
				// or empty.
				if(String.IsNullOrEmpty(_name) && Site != null)
					return Site.Name;
				return _name;
			}
			set {
				if(_name != value) {
					_name = value;
				}
			}
		}

		/// <summary>
		/// Текст
		/// </summary>
		[SkinProperty(false)]
		[Localizable(true)]
		public override string Text {
			get {
				// Return and Separator nodes ignore the stored text. The setter still stores it,
				// so switching Type back restores it.
				switch(Type) {
					case MenuNodeType.Return:
						return MenuView.ReturnText;
					case MenuNodeType.Separator:
						return "------";
					default:
						// In the designer an untitled node shows its Name so it stays
						// identifiable.
						if(String.IsNullOrEmpty(base.Text) && Site != null && Site.DesignMode)
							return Name;
						return base.Text;
				}
			}
			set {
				base.Text = value;
			}
		}

		/// <summary>
		/// Задает тип элемента меню
		/// </summary>
		[SkinProperty(false)]
		[DefaultValue(MenuNodeType.Simple)]
		public MenuNodeType Type {
			get {
				return _type;
			}
			set {
				if(_type != value) {
					_type = value;
					InvalidateHostControl();
				}
			}
		}

		/// <summary>
		/// Создает экземпляр коллекции
		/// </summary>
		/// <returns></returns>
		protected override MenuNodeCollection CreateNodeCollection() {
			return new MenuNodeCollection(this);
		}

		/// <summary>
		/// Вызывает событие Click
		/// </summary>
		/// <param name="e">Данные о событии</param>
		protected virtual void OnClick(RealClickEventArgs e) {
			Click?.Invoke(this, e);
		}

		/// <summary>
		/// Вызывает событие Opened
		/// </summary>
		/// <param name="e">Данные о событии</param>
		protected virtual void OnOpened(EventArgs e) {
			Opened?.Invoke(this, e);
		}

		/// <summary>
		/// Вызывает событие Opening
		/// </summary>
		/// <param name="e">Данные о событии</param>
		protected virtual void OnOpening(OpeningEventArgs e) {
			Opening?.Invoke(this, e);
		}

		internal void RaiseClick(RealClickEventArgs e) {
			OnClick(e);
		}

		internal void RaiseOpened() {
			OnOpened(EventArgs.Empty);
		}

		/// <summary>
		/// Генерирует событие "Opening"
		/// </summary>
		/// <param name="e">Данные о событии</param>
		public void RaiseOpening(OpeningEventArgs e) {
			OnOpening(e);
		}

		/// <summary>
		/// Возвращает текстовое представление этого узла
		/// </summary>
		/// <returns></returns>
		public override string ToString() {
			// Follows Text, so a separator prints as dashes and a return node as the view's
			// ReturnText.
			return Text;
		}

		/// <summary>
		/// Событие высвобождение ресурсов
		/// </summary>
		public event EventHandler Disposed;

		/// <summary>
		/// Site
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISite Site {
			get {
				return _site;
			}
			set {
				_site = value;
			}
		}

		/// <summary>
		/// Высвобождение ресурсов
		/// </summary>
		public void Dispose() {
			lock(this) {
				// The node leaves its container before Disposed fires, so handlers see it already
				// removed. Nothing records a disposed state, so Disposed is raised on every call.
				if(Site != null && Site.Container != null)
					Site.Container.Remove(this);
				Disposed?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
