/*
 * Hosts one skin form open in the editor. The constructor copies the given SkinForm into an ExForm
 * through ControlEngine, and Initialize applies the original skin to that copy and builds a
 * ComponentHostCollection tree that mirrors GetSkinComponents. Edit methods (add, delete, restore,
 * move, resize, z-order, rename, apply properties) change the live controls and record a RudoNode
 * with before and after snapshots on the manager's RudoTree. They then refresh the TreeView and
 * ComboBox services taken from the FormHostManager, redraw through RaiseDrawOSD and raise
 * ComponentDesignChanged. Copied properties, the cut component, selection and the list of every
 * FormHost live on the shared manager, and export and import walk skin properties recursively into
 * and out of folders of image files.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using DaldeRix.Skins;
using DaldeRix.Skins.Docking;

namespace DaldeRix.SkinEditor.Design
{
	/// <summary>
	/// Управляет списком элементов <see cref="ComponentHost"/>.
	/// </summary>
	public class FormHost : IDisposable
	{
		/// <summary>
		/// The ARGEX_* texts are the messages of the ArgumentException thrown by the edit methods.
		/// ARGEX_COMPONENTHOST is used when a host is not in this form's Components; the others are
		/// used when the host's component is of a kind an operation does not handle.
		/// </summary>
		internal static string ARGEX_COMPONENTHOST = "Current FormHost dose not contain 'componentHost'.";
		internal static string ARGEX_COMPONENT_CHANGELOCATION = "Сomponent is not moved.";
		internal static string ARGEX_COMPONENT_BRINGTOFRONT = "Сomponent is not brought to front.";
		internal static string ARGEX_COMPONENT_SENDTOBACK = "Сomponent is not sent to back.";
		internal static string ARGEX_COMPONENT_DELETE = "Component is not deleted.";
		internal static string ARGEX_COMPONENT_RESTORE = "Component is not restored.";
		internal static string ARGEX_COMPONENT_PASTE = "Component can not be pasted.";
		internal static string ARGEX_COMPONENT_RESIZE = "Component can not be resized.";
		/// <summary>
		/// Export creates a subdirectory of this name inside a component's folder, holding one
		/// folder per child component named after that child's ComponentHost.Name. Import looks for
		/// the same name and skips the children when the folder is absent.
		/// </summary>
		private static string COMPONENTS_DIRECTORY = "__Components";

		/// <summary>
		/// The ExForm copy that is edited in place; _originalForm keeps the source form for
		/// ApplySkin and for building the test form.
		/// </summary>
		private ExForm _form;
		private FormHostManager _fhm;
		private ComponentHostCollection _components;
		private SkinForm _originalForm;
		/// <summary>
		/// Created lazily by the PageControl getter; while it is null, SelectedComponentHost
		/// returns null and SelectComponentHost only updates the manager.
		/// </summary>
		private PageControl _pageControl;
		/// <summary>
		/// Guard for SelectComponentHost: it is false only while _fhm.Select runs, so any nested
		/// call made during that time returns at once instead of recursing.
		/// </summary>
		private bool _selectComponentHost;

		/// <summary>
		/// Shared by the other constructors: starts with an empty host collection, and the
		/// selection guard starts open.
		/// </summary>
		private FormHost()
		{
			_components = new ComponentHostCollection();
			_selectComponentHost = true;
		}

		/// <summary>
		/// Subscribes to ServiceAdded so that a TreeView registered on the manager after this host
		/// exists still gets filled; Dispose removes the handler.
		/// </summary>
		private FormHost(FormHostManager formHostManager) : this()
		{
			_fhm = formHostManager;
			_fhm.ServiceAdded += new ServiceAddedEventHandler(_fhm_ServiceAdded);
		}

		/// <summary>
		/// Only creates the ExForm copy; Components stays empty until Initialize runs, so the edit
		/// methods reject every host before that.
		/// </summary>
		internal FormHost(FormHostManager formHostManager, SkinForm form) : this(formHostManager)
		{
			_originalForm = form;
			_form = (ExForm)ControlEngine.CreateForm(form, typeof(ExForm));
		}

		/// <summary>
		/// Содержит коллекцию всех компонентов <see cref="ComponentHost"/>.
		/// </summary>
		internal ComponentHostCollection Components
		{
			get
			{
				return _components;
			}
		}

		/// <summary>
		/// Возвращает или задает коллекцию скопированных свойств, которая передается другому FormHost.
		/// </summary>
		public SkinObjectCollection CopiedProperties
		{
			get
			{
				// The value is held by the manager, not by this host, so properties copied in one
				// FormHost can be applied in another.
				return _fhm.CopiedProperties;
			}
			set
			{
				_fhm.CopiedProperties = value;
			}
		}

		/// <summary>
		/// Определяет вырезаемый <see cref="ComponentHost"/>.
		/// </summary>
		public ComponentHost CutComponent
		{
			get
			{
				// Read-only here; Cut sets it through the manager, and CreateNode greys out the
				// node of the host it returns.
				return _fhm.CutComponent;
			}
		}

		/// <summary>
		/// Определяет форму, для которой построен FormHost.
		/// </summary>
		public ExForm Form
		{
			get
			{
				return _form;
			}
		}

		/// <summary>
		/// Определяет имя формы, для которой построен FormHost.
		/// </summary>
		public string FormName
		{
			get
			{
				return _form.Name;
			}
		}

		/// <summary>
		/// Опеделяет тип формы
		/// </summary>
		public Type FormType
		{
			get
			{
				// The result depends on the original form, not on the ExForm copy: OSDForm when
				// the source is an OSDForm, otherwise SkinForm. It becomes the host Type of the
				// form root and the type passed to SetSkinObject.
				if (OriginalForm is OSDForm)
				{
					return typeof(OSDForm);
				}
				return typeof(SkinForm);
			}
		}

		/// <summary>
		/// Определяет <see cref="FormHostManager"/>.
		/// </summary>
		internal FormHostManager Manager
		{
			get
			{
				return _fhm;
			}
		}

		internal SkinForm OriginalForm
		{
			get
			{
				return _originalForm;
			}
		}

		public PageControl PageControl
		{
			get
			{
				// The first read creates the control and hooks its Load event; every later read
				// returns the same instance.
				if (_pageControl == null)
				{
					_pageControl = CreatePageControl();
				}
				return _pageControl;
			}
		}

		public ComponentHost SelectedComponentHost
		{
			get
			{
				// Before PageControl has ever been read, no selection exists, so callers such as
				// UpdateComboBox get null.
				if (_pageControl == null)
				{
					return null;
				}
				else
				{
					return _pageControl.SelectedComponentHost;
				}
			}
		}

		/// <summary>
		/// ComponentDesignChanged is raised by OnComponentDesignChanged after the property grid
		/// refresh; ComponentDeleted is raised by the delete methods before the tree view is
		/// rebuilt.
		/// </summary>
		public event ComponentHostEventHandler ComponentDesignChanged;
		public event ComponentHostEventHandler ComponentDeleted;

		/// <summary>
		/// Определяет содержит ли текущий список указанный <see cref="ComponentHost"/>.
		/// </summary>
		/// <param name="ch"><see cref="ComponentHost"/> для поиска.</param>
		/// <returns><b>true</b> - <see cref="ComponentHost"/> найден; <b>false</b> - <b>ComponentHost</b> не найден.</returns>
		public bool ContainsComponentHost(ComponentHost ch)
		{
			// Components is null only after Dispose, so a disposed host reports false instead of
			// throwing.
			if (Components == null)
			{
				return false;
			}
			return Components.Contains(ch);
		}

		/// <summary>
		///  Возвращает <b>true</b> если name уже существует в списке <see cref="ComponentHost"/>, в противном случае <b>false</b>
		/// </summary>
		public bool ExistName(string name)
		{
			// Searches the hosts of every FormHost on the manager, so a name counts as taken if
			// any open form uses it, deleted hosts still in a collection included. The comparison
			// is ordinal and case-sensitive.
			FormHost[] fhes = Manager.FormHostes;
			foreach (FormHost fh in fhes)
			{
				foreach (ComponentHost componentHost in fh.Components)
				{
					if (componentHost.Name == name)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Возвращает <see cref="ComponentHost"/> по компоненту.
		/// </summary>
		/// <param name="comp">Компонент, для которого будет возращен ComponentHost.</param>
		/// <returns>Возвращает <see cref="ComponentHost"/> компонента.</returns>
		public ComponentHost GetComponentHost(Component comp)
		{
			// Lookup is delegated to the collection; a component without a host gives whatever
			// GetHost returns for a miss, and FindComponentHostInManager treats null as not found.
			return Components.GetHost(comp);
		}

		/// <summary>
		/// Возвращает <see cref="ComponentHost"/> по имени.
		/// </summary>
		/// <param name="name">Имя компонента, для которого будет возращен ComponentHost.</param>
		/// <returns>Возвращает <see cref="ComponentHost"/> компонента.</returns>
		public ComponentHost GetComponentHost(string name)
		{
			return Components.GetHost(name);
		}

		/// <summary>
		/// Возвращает картинку формы указанного размера.
		/// </summary>
		public Bitmap GetScreenShot(Size size)
		{
			// Clones LastBitmap so the caller owns the result. A Size.Empty request returns that
			// clone at full size; any other size scales the form to fit inside it with the aspect
			// ratio kept.
			Bitmap screenShot = (Bitmap)_form.LastBitmap.Clone();

			if (size != Size.Empty)
			{
				SkinForm sf = this.Form;
				// Example: SizeDock 400x300 and a request of 200x200 give ratioW 0.5 and ratioH
				// about 0.667; the smaller ratio, 0.5, wins, so the picture is 200x150 and fits
				// the request.
				double ratioW = (double)size.Width / (double)sf.SizeDock.Width;
				double ratioH = (double)size.Height / (double)sf.SizeDock.Height;
				double zoom = ratioW > ratioH ? ratioH : ratioW;

				int w = (int)(sf.SizeDock.Width * zoom);
				int h = (int)(sf.SizeDock.Height * zoom);

				// The thumbnail is then drawn into a fresh Bitmap of the same w by h, and that
				// copy is returned instead of the thumbnail.
				Image thumbnailScreenShot = screenShot.GetThumbnailImage(w, h, new Image.GetThumbnailImageAbort(GetThumbnailImageAbort), IntPtr.Zero);
				Bitmap bmp1 = new Bitmap(w, h);
				Graphics g1 = Graphics.FromImage(bmp1);
				g1.DrawImage(thumbnailScreenShot, 0, 0, w, h);
				return bmp1;
			}
			return screenShot;
		}

		/// <summary>
		/// Возвращает TreeNode определенного <see cref="ComponentHost"/>
		/// </summary>
		public TreeNode GetTreeNode(ComponentHost componentHost)
		{
			// The form's own node is a root of the tree view and is returned directly; any other
			// host is found by a depth-first search below that root.
			TreeNode node = GetFormTreeNode();
			if (componentHost.Component == _form)
			{
				return node;
			}

			return FindTreeNode(componentHost, node);
		}

		/// <summary>
		/// Lets other classes in the assembly trigger the same property grid refresh and event as
		/// the edit methods.
		/// </summary>
		internal void RaiseComponentDesignChanged(ComponentHostEventArgs e)
		{
			OnComponentDesignChanged(e);
		}

		public void Refresh()
		{
			// Forces the form to redraw; the string passed to RaiseDrawOSD names the caller, as in
			// every other RaiseDrawOSD call in this class.
			_form.RaiseDrawOSD("refresh");
		}

		public void SelectComponentHost(ComponentHost componentHost)
		{
			// While the flag is down, this call is nested inside an outer one that is running
			// _fhm.Select, so it does nothing.
			if (!_selectComponentHost)
			{
				return;
			}

			// Deleted hosts are not on the page, so only the manager selection is updated for
			// them; neither is any host while the page is not created.
			if (_pageControl != null && _pageControl.SelectedComponentHost != componentHost)
			{
				if (!componentHost.IsDeleted)
				{
					_pageControl.SelectComponent(componentHost.Component);
				}
			}

			// The flag is lowered around _fhm.Select and raised again afterwards, so calls coming
			// back into this method during selection stop at the guard above.
			_selectComponentHost = false;
			_fhm.Select(componentHost);
			_selectComponentHost = true;
		}

		public void SetSkin(SkinObjectCollection skins)
		{
			// Reapplies a skin: the skin object named after the form is set on the ExForm, and a
			// fresh host tree is built from the components now on the form. Components that have
			// left the form keep hosts in the new collection, so later Restore calls and tree
			// entries for them still find a parent.
			ComponentHostCollection newComponentHostCollection = new ComponentHostCollection();

			_form.SetSkinObject(FormType, typeof(ExForm), skins[_form.Name]);

			CreateComponentHostCollection(newComponentHostCollection, _form);

			// УДАЛЕННЫЕ КОМПОНЕНТЫ (НЕ УДАЛИТЬ ИХ ИНАЧЕ ERROR)

			// Если он вдруг исчез с формы, то запишем его
			foreach (ComponentHost ch in _components)
			{
				// A host whose component is no longer reachable from the form is copied with a new
				// ComponentHost, and so is each ancestor that is also missing, until one present
				// in the new tree is found; the last copy made is attached under it. Example: a
				// deleted button under a panel that is still on the form gets one new host, added
				// to the panel's Childrens.
				if (!newComponentHostCollection.Contains(ch.Component))
				{
					// Если он не отображался, то у него должны быть детки
					ComponentHost delCh = ch, nch = null;
					while (!newComponentHostCollection.Contains(delCh.Component))
					{
						nch = new ComponentHost(Manager, delCh.Component, delCh.Type, false);
						newComponentHostCollection.Add(nch);
						delCh = GetParentComponentHost(_components, delCh);
					}
					newComponentHostCollection.GetHost(delCh.Component).Childrens.Add(nch);
				}
			}

			// обновляемся
			_components = newComponentHostCollection;
		}

		public void ShowTestForm()
		{
			// The ChangeSkinSize item is removed and added again with the value true in the form's
			// skin object before that object is handed to the test form.
			SkinControlObject oldSkinOb = (SkinControlObject)_form.GetSkinObject();

			oldSkinOb.Items.Remove("ChangeSkinSize");
			oldSkinOb.Items.Add(new SkinPropertyObject("ChangeSkinSize", typeof(bool), true, false));

			// The test form is built and shown on a separate thread; the skin object travels as
			// the thread's start parameter.
			System.Threading.Thread t = new System.Threading.Thread(ShowTestFormThreadStart);
			t.Start(oldSkinOb);
		}

		private void ShowTestFormThreadStart(object param)
		{
			// Builds a plain SkinForm from the original form rather than from the edited copy,
			// gives it the edited form's name and skin object, and passes it to the manager to
			// show.
			SkinControlObject oldSkinOb = (SkinControlObject)param;

			// СОздаем форму
			SkinForm sf = ControlEngine.CreateForm(_originalForm, typeof(SkinForm));

			sf.Name = _form.Name;

			sf.SetSkinObject(oldSkinOb);

			_fhm.ShowTestForm(sf);
		}

		public override string ToString()
		{
			return FormName;
		}

		/// <summary>
		/// Обновляет ComboBox
		/// </summary>
		internal void UpdateComboBox()
		{
			// The ComboBox is an optional service; when present, it is refilled with the sorted
			// hosts and the current selection is re-selected, or cleared when no page control
			// exists yet.
			ComboBox combo = (ComboBox)_fhm.GetService(typeof(ComboBox));
			if (combo != null)
			{
				combo.Items.Clear();
				combo.Items.AddRange(Components.GetSortedArray());
				combo.SelectedItem = SelectedComponentHost;
			}
		}

		/// <summary>
		/// Обновляет панель TreeView
		/// </summary>
		internal void UpdateTreeView()
		{
			// Does nothing when no TreeView service is registered; _fhm_ServiceAdded calls this
			// again once one is added.
			TreeView treeView = (TreeView)_fhm.GetService(typeof(TreeView));

			if (treeView == null)
			{
				return;
			}

			// The rebuild sits between BeginUpdate and a finally-guarded EndUpdate, so painting
			// resumes even if building the nodes throws.
			treeView.BeginUpdate();
			try
			{
				TreeNode selectedNode = treeView.SelectedNode;
				ComponentHost ch = GetComponentHost(_form);

				TreeNode node = GetFormTreeNode();
				// The existing root node is reused and only its children are cleared, so the form
				// keeps its place among other forms' roots; a new root is appended only the first
				// time.
				if (node == null)
				{
					node = CreateNode(ch);
					treeView.Nodes.Add(node);
				}
				else
				{
					node.Nodes.Clear();
				}
				AddComponentNodes(node, ch);

				// Clearing the children discards the old node objects, so the selection is
				// restored by looking up the new node that carries the same host in its Tag, and
				// only when that host still belongs to this form.
				if (selectedNode != null)
				{
					if (Components.Contains((ComponentHost)selectedNode.Tag))
					{
						selectedNode = GetTreeNode((ComponentHost)selectedNode.Tag);
						treeView.SelectedNode = selectedNode;
					}
				}
			}
			finally
			{
				treeView.EndUpdate();
			}
		}

		protected virtual void OnComponentDesignChanged(ComponentHostEventArgs e)
		{
			// The property grid is refreshed before subscribers run, so it shows values changed by
			// the operation that raised the event.
			PropertyGrid propertyGrid = Manager.GetService(typeof(PropertyGrid)) as PropertyGrid;
			if (propertyGrid != null)
			{
				propertyGrid.Refresh();
			}

			if (ComponentDesignChanged != null)
			{
				ComponentDesignChanged(this, e);
			}
		}

		protected virtual void OnComponentDeleted(ComponentHostEventArgs e)
		{
			if (ComponentDeleted != null)
			{
				ComponentDeleted(this, e);
			}
		}

		/// <param name="dir">Директория, в которую будут происходить экспорт.</param>
		internal void ExportToFolder(DirectoryInfo dir)
		{
			// Entry point for export: writes the form's skin properties into dir and recurses into
			// its skin components.
			ExportToFolder(_form, dir);
		}

		/// <param name="comp">Компонент, имеющий ISkinObject.</param>
		/// <param name="dir">Директория, в которую будут происходить экспорт.</param>
		private void ExportToFolder(object comp, DirectoryInfo dir)
		{
			// СВОЙСТВА
			ExportToFolderProperties(comp, dir);

			//КОМПОНЕНТЫ
			if (comp is ISkinComponent)
			{
				// Each child gets a folder named after its host's Name, which is the key
				// ImportFromFolder uses to find that folder again.
				Component[] comps = ((ISkinComponent)comp).GetSkinComponents();
				if (comps.Length > 0)
				{
					DirectoryInfo compDirs = dir.CreateSubdirectory(COMPONENTS_DIRECTORY);

					foreach (Component c in comps)
					{
						ComponentHost ch = GetComponentHost(c);
						DirectoryInfo compDir = compDirs.CreateSubdirectory(ch.Name);
						ExportToFolder(c, compDir);
					}
				}
			}
		}

		/// <param name="comp">Компонент, имеющий ISkinObject.</param>
		/// <param name="dir">Директория, в которую будут происходить экспорт.</param>
		private void ExportToFolderProperties(object comp, DirectoryInfo dir)
		{
			// СВОЙСТВА

			PropertyDescriptor[] pds = SkinObject.GetSkinPropertyInfos(comp.GetType());

			foreach (PropertyDescriptor pd in pds)
			{
				// Only properties that the attribute wrapper allows to be saved and whose
				// ShouldSerializeValue is true are written, so values still at their default
				// produce no files.
				SkinPropertyAttributes skinAttr = new SkinPropertyAttributes(pd, comp);

				if (skinAttr.CanSaveValue && pd.ShouldSerializeValue(comp))
				{
					// Image properties become one file named after the property, with an extension
					// chosen by GetImageExt.
					if (pd.PropertyType == typeof(Image))
					{
						Image img = (Image)pd.GetValue(comp);
						if (img != null)
						{
							SaveImage(img, dir, pd.Name);
						}
					}
					else if (pd.PropertyType == typeof(ImageList))
					{
						// Each image is written as "index" or "index.key". Example: a second image
						// with key "open" saved as png becomes "1.open.png", which LoadImageList
						// parses back to index 1 and key "open".
						ImageList imageList = (ImageList)pd.GetValue(comp);
						if (imageList != null)
						{
							DirectoryInfo il_dir = dir.CreateSubdirectory(pd.Name);
							int count = 0;
							foreach (Image img in imageList.Images)
							{
								string name = count.ToString();
								string key = imageList.Images.Keys[count];
								if (key != "")
								{
									name += "." + key;
								}
								SaveImage(img, il_dir, name);
								count++;
							}
						}
						if (comp is MSTreeView)
						{
							((MSTreeView)comp).EraceNodeImageCashe();
						}
					}
					else if (pd.PropertyType == typeof(SkinRegion))
					{
						// Only the region's bitmap is saved; its bounds are not, and import
						// creates a region at 0,0 sized to the image when the property is empty.
						SkinRegion skinObj = (SkinRegion)pd.GetValue(comp);
						if ((skinObj != null) && (skinObj.Bitmap != null))
						{
							SaveImage(skinObj.Bitmap, dir, pd.Name);
						}
					}
					else if (pd.PropertyType == typeof(SkinRegionCollection))
					{
						// One folder per collection property, one file per region named after the
						// region's Name; import matches files to regions by that name.
						SkinRegionCollection regions = (SkinRegionCollection)pd.GetValue(comp);
						if ((regions != null) && (regions.Count > 0))
						{
							DirectoryInfo regs_dir = dir.CreateSubdirectory(pd.Name);
							foreach (SkinRegion skinObj in regions)
							{
								if (skinObj.Bitmap != null)
								{
									SaveImage(skinObj.Bitmap, regs_dir, skinObj.Name);
								}
							}
						}
					}
					else if (pd.PropertyType == typeof(SizingImage))
					{
						// The nine parts of the sizing image are saved under fixed names, the same
						// names ImportFromFolderProperties loads; parts that are null produce no
						// file.
						SizingImage si = (SizingImage)pd.GetValue(comp);
						if (si != null)
						{
							DirectoryInfo si_dir = dir.CreateSubdirectory(pd.Name);

							if (si.Bottom != null)
								SaveImage(si.Bottom, si_dir, "Bottom");
							if (si.BottomLeft != null)
								SaveImage(si.BottomLeft, si_dir, "BottomLeft");
							if (si.BottomRight != null)
								SaveImage(si.BottomRight, si_dir, "BottomRight");
							if (si.Center != null)
								SaveImage(si.Center, si_dir, "Center");
							if (si.Left != null)
								SaveImage(si.Left, si_dir, "Left");
							if (si.Right != null)
								SaveImage(si.Right, si_dir, "Right");
							if (si.Top != null)
								SaveImage(si.Top, si_dir, "Top");
							if (si.TopLeft != null)
								SaveImage(si.TopLeft, si_dir, "TopLeft");
							if (si.TopRight != null)
								SaveImage(si.TopRight, si_dir, "TopRight");
						}
					}
					else if (pd.PropertyType.GetInterface("ISkinObject") != null)
					{
						object obj = pd.GetValue(comp);
						if (obj != null)
						{
							DirectoryInfo p_dir = dir.CreateSubdirectory(pd.Name);
							ExportToFolder(obj, p_dir);
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks only the file extension from the image's RawFormat; images created in memory
		/// (MemoryBmp) also get "bmp", and an unknown format gets "img". Import does not rely on
		/// it, since LoadImage matches "name.*" and decodes by content.
		/// </summary>
		private static string GetImageExt(Image image)
		{
			if (image.RawFormat.Equals(ImageFormat.Bmp))
			{
				return "bmp";
			}
			else if (image.RawFormat.Equals(ImageFormat.Emf))
			{
				return "emf";
			}
			else if (image.RawFormat.Equals(ImageFormat.Exif))
			{
				return "exif";
			}
			else if (image.RawFormat.Equals(ImageFormat.Gif))
			{
				return "gif";
			}
			else if (image.RawFormat.Equals(ImageFormat.Icon))
			{
				return "ico";
			}
			else if (image.RawFormat.Equals(ImageFormat.Jpeg))
			{
				return "jpg";
			}
			else if (image.RawFormat.Equals(ImageFormat.MemoryBmp))
			{
				return "bmp";
			}
			else if (image.RawFormat.Equals(ImageFormat.Png))
			{
				return "png";
			}
			else if (image.RawFormat.Equals(ImageFormat.Tiff))
			{
				return "tiff";
			}
			else if (image.RawFormat.Equals(ImageFormat.Wmf))
			{
				return "wmf";
			}
			return "img";
		}

		internal void ImportFromFolder(DirectoryInfo dir)
		{
			// Redraws once after the whole import so the form shows the loaded images.
			ImportFromFolder(_form, dir);
			_form.RaiseDrawOSD("ImportFromFolder");
		}

		/// <param name="comp">Компонент, имеющий ISkinObject.</param>
		/// <param name="dir">Директория, из которой будут происходить импорт.</param>
		private void ImportFromFolder(object comp, DirectoryInfo dir)
		{
			// СВОЙСТВА
			ImportFromFolderProperties(comp, dir);

			//КОМПОНЕНТЫ
			if (comp is ISkinComponent)
			{
				// A missing components folder means nothing is imported for the children;
				// CreateDirectory on a path already checked to exist is used only to get a
				// DirectoryInfo for it.
				string cd_path = dir.FullName + @"\" + COMPONENTS_DIRECTORY;
				if (Directory.Exists(cd_path))
				{
					DirectoryInfo cd = Directory.CreateDirectory(cd_path);

					Component[] comps = ((ISkinComponent)comp).GetSkinComponents();
					foreach (Component c in comps)
					{
						// Child folders are matched by the host's current Name, so a component
						// renamed after the export finds no folder and keeps its current look.
						ComponentHost ch = GetComponentHost(c);
						string ccd_path = cd.FullName + @"\" + ch.Name;
						if (Directory.Exists(ccd_path))
						{
							DirectoryInfo ccd = Directory.CreateDirectory(ccd_path);
							ImportFromFolder(c, ccd);
						}
					}
				}
			}
		}

		private void ImportFromFolderProperties(object comp, DirectoryInfo dir)
		{
			// СВОЙСТВА

			PropertyDescriptor[] pds = SkinObject.GetSkinPropertyInfos(comp.GetType());
			foreach (PropertyDescriptor pd in pds)
			{
				// When the file is missing or cannot be decoded, LoadImage yields null and the
				// property keeps its current image.
				if (pd.PropertyType == typeof(System.Drawing.Image))
				{
					// если Image
					LoadImage(out Image image, dir, pd.Name);

					if (image != null)
					{
						pd.SetValue(comp, image);
					}
				}
				else if (pd.PropertyType == typeof(ImageList))
				{
					// The current list is passed by ref: LoadImageList clears and refills it, or
					// creates one when it is null, and leaves it untouched when no usable file is
					// found.
					ImageList imageList = (ImageList)pd.GetValue(comp);
					string il_path = dir.FullName + @"\" + pd.Name;

					if (Directory.Exists(il_path))
					{
						DirectoryInfo il_dir = Directory.CreateDirectory(il_path);
						LoadImageList(ref imageList, il_dir);
						if (imageList != null)
						{
							pd.SetValue(comp, imageList);
						}
					}
				}
				else if (pd.PropertyType == typeof(SkinRegion))
				{
					// если SkinRegion
					LoadImage(out Image image, dir, pd.Name);

					// An empty SkinRegion property gets a new region at 0,0 sized to the image; an
					// existing one keeps its bounds and only its bitmap is replaced.
					if (image != null)
					{
						SkinRegion skinObj = (SkinRegion)pd.GetValue(comp);
						if (skinObj == null)
						{
							skinObj = new SkinRegion(0, 0, image.Width, image.Height);
							pd.SetValue(comp, skinObj);
						}

						skinObj.Bitmap = (Bitmap)image;
					}
				}
				else if (pd.PropertyType == typeof(SkinRegionCollection))
				{
					// если SkinRegionCollection
					SkinRegionCollection regions = (SkinRegionCollection)pd.GetValue(comp);
					string regs_path = dir.FullName + @"\" + pd.Name;
					if (regions != null && Directory.Exists(regs_path))
					{
						// имеем папку регионов
						DirectoryInfo regs_dir = Directory.CreateDirectory(regs_path);
						List<string> loadedRegions = new List<string>();

						// Проходим по файлам регионов
						foreach (FileInfo file in regs_dir.GetFiles())
						{
							// если нужно загрузить регион
							object loadedImage;
							try
							{
								// The bytes are read into a MemoryStream so the file is not held
								// open by GDI+; the stream is left open because a Bitmap built
								// from a stream needs it for its whole lifetime.
								loadedImage = new Bitmap(new MemoryStream(File.ReadAllBytes(file.FullName)));
							}
							catch
							{
								continue;
							}

							int len = file.Extension.Length;
							// Strips the extension: "Left.png" has an extension of length 4, so
							// the name becomes "Left"; "a.b.png" becomes "a.b".
							string imageName = file.Name.Remove(file.Name.Length - len, len);
							loadedRegions.Add(imageName);
							SkinRegion skinObj = regions[imageName];
							if (skinObj == null)
							{
								skinObj = new SkinRegion(0, 0, ((Image)loadedImage).Width, ((Image)loadedImage).Height);
								skinObj.Name = imageName;
								regions.Add(skinObj);
							}

							skinObj.Bitmap = (Bitmap)loadedImage;
						}

						// The regions are copied to an array first because Remove is called while
						// iterating, which would break enumeration of the live collection.
						SkinRegion[] sregs = new SkinRegion[regions.Count];
						regions.CopyTo(sregs, 0);

						foreach (SkinRegion skinObj in sregs)
						{
							if (!loadedRegions.Contains(skinObj.Name))
							{
								if (skinObj.RegionType == SkinRegionType.RemoveableRegion)
								{
									regions.Remove(skinObj);
								}
							}
						}
					}
				}
				else if (pd.PropertyType == typeof(SizingImage))
				{
					// Only a folder named after the property triggers loading; an empty property
					// then gets a new SizingImage, and each part without a file keeps its current
					// image.
					string si_path = dir.FullName + @"\" + pd.Name;
					if (Directory.Exists(si_path))
					{
						// имеем папку SizingImage
						DirectoryInfo si_dir = Directory.CreateDirectory(si_path);
						SizingImage si = (SizingImage)pd.GetValue(comp);

						if (si == null)
						{
							si = new SizingImage();
							pd.SetValue(comp, si);
						}

						LoadImage(out Image image, si_dir, "Bottom");
						if (image != null)
						{
							si.Bottom = image;
						}

						LoadImage(out image, si_dir, "BottomLeft");
						if (image != null)
						{
							si.BottomLeft = image;
						}

						LoadImage(out image, si_dir, "BottomRight");
						if (image != null)
						{
							si.BottomRight= image;
						}

						LoadImage(out image, si_dir, "Center");
						if (image != null)
						{
							si.Center = image;
						}

						LoadImage(out image, si_dir, "Left");
						if (image != null)
						{
							si.Left= image;
						}

						LoadImage(out image, si_dir, "Right");
						if (image != null)
						{
							si.Right = image;
						}

						LoadImage(out image, si_dir, "Top");
						if (image != null)
						{
							si.Top = image;
						}

						LoadImage(out image, si_dir, "TopLeft");
						if (image != null)
						{
							si.TopLeft= image;
						}

						LoadImage(out image, si_dir, "TopRight");
						if (image != null)
						{
							si.TopRight = image;
						}
					}
				}
				else if (pd.PropertyType.GetInterface("ISkinObject") != null)
				{
					object obj = pd.GetValue(comp);
					string p_path = dir.FullName + @"\" + pd.Name;
					if ((obj != null) && (Directory.Exists(p_path)))
					{
						DirectoryInfo p_dir = Directory.CreateDirectory(p_path);
						ImportFromFolder(obj, p_dir);
					}
				}
			}
		}

		/// <summary>
		/// Uses the first file matching "name.*"; any decoding failure yields null instead of an
		/// exception, which callers treat as no image.
		/// </summary>
		private static void LoadImage(out Image image, DirectoryInfo dir, string name)
		{
			image = null;
			FileInfo[] fis = dir.GetFiles(name + ".*");
			if ((fis != null) && (fis.Length > 0))
			{
				try
				{
					image = new Bitmap(new MemoryStream(File.ReadAllBytes(fis[0].FullName)));
				}
				catch (Exception)
				{
					image = null;
				}
			}
		}

		/// <summary>
		/// The part of the file name before the first dot must parse as an integer index, otherwise
		/// the file is skipped; the part after it, when present, becomes the key. Example:
		/// "3.open.png" gives index 3 and key "open".
		/// </summary>
		private static void LoadImageList(ref ImageList imageList, DirectoryInfo dir)
		{
			FileInfo[] fis = dir.GetFiles();

			// A SortedList keyed by the integer index adds images in numeric order, so 10 comes
			// after 9 rather than after 1. Two files with the same index make imgs.Add throw
			// ArgumentException, which is not caught here.
			SortedList<int, Image> imgs = new SortedList<int, Image>();
			Dictionary<int, string> keys = new Dictionary<int, string>();
			int maxWidth = 0, maxHeight = 0;

			foreach (FileInfo fi in fis)
			{
				Image loadedImage;
				try
				{
					loadedImage = new Bitmap(new MemoryStream(File.ReadAllBytes(fi.FullName)));
				}
				catch
				{
					continue;
				}

				string[] ss = fi.Name.Split('.');
				int index;
				string key = "";

				try
				{
					index = int.Parse(ss[0]);
				}
				catch
				{
					continue;
				}

				if (loadedImage.Width > maxWidth)
				{
					maxWidth = loadedImage.Width;
				}

				if (loadedImage.Height > maxHeight)
				{
					maxHeight = loadedImage.Height;
				}

				if (ss.Length > 1)
				{
					key = ss[1];
				}

				imgs.Add(index, loadedImage);
				keys.Add(index, key);
			}

			// With no usable file, the list passed in is left as it was. A new list is 32-bit with
			// ImageSize set to the largest width and height seen; an existing list keeps its
			// ImageSize and is only cleared.
			if (imgs.Count > 0)
			{
				if (imageList == null)
				{
					imageList = new ImageList();
					imageList.ColorDepth = ColorDepth.Depth32Bit;
					imageList.ImageSize = new Size(maxWidth, maxHeight);
				}
				else
				{
					imageList.Images.Clear();
				}
				foreach (int i in imgs.Keys)
				{
					string key = keys[i];
					if (key != "")
					{
						imageList.Images.Add(key, imgs[i]);
					}
					else
					{
						imageList.Images.Add(imgs[i]);
					}
				}
			}
		}

		private static void SaveImage(Image image, DirectoryInfo dir, string name)
		{
			// The path is the folder, the given name and the extension from GetImageExt, saved
			// with Image.Save(string).
			string path = dir.FullName + @"\" + name + "." + GetImageExt(image);
			image.Save(path);
		}

		public void AddComponent(ComponentHost componentHost, Type type, Point location, Size size)
		{
			// SkinForm types, subclasses included, become dock forms under the target host's form;
			// every other type becomes a child control of the target host's component.
			if ((type == typeof(SkinForm) || (type.IsSubclassOf(typeof(SkinForm)))))
			{
				AddComponent_form(componentHost, location, size);
			}
			else
			{
				AddComponent_notform(componentHost, type, location, size);
			}
		}

		private void AddComponent_form(ComponentHost componentHost, Point location, Size size)
		{
			// componentHost must wrap a SkinForm. The new ExForm gets the first free name "Form1",
			// "Form2" and so on across all open forms, its text is set to that name, and it is
			// shown and added to the parent's DockForms.
			SkinForm form = new ExForm();
			SkinForm parentForm = (SkinForm)componentHost.Component;
			DockForm[] forms = parentForm.DockForms.ToArray();
			string compName = "Form";

			form.Name = GetNewName(compName);
			form.Text = form.Name;
			form.LocationMain = location;
			form.Size = size;
			form.Show();

			parentForm.DockForms.Add(form);

			ComponentHost newCH = new ComponentHost(Manager, form, typeof(SkinForm), true);
			componentHost.Childrens.Add(newCH);

			_components.Add(newCH);

			// Arrays of the parent's DockForms taken before and after the addition go into the
			// RudoNode together with the new form.
			DockForm[] forms2 = parentForm.DockForms.ToArray();
			_fhm.RudoTree.AddNode(RudoNode.CreateDockFormsChangedNode(RudoNodeType.AddForm, parentForm, form, forms, forms2));

			UpdateTreeView();
			UpdateComboBox();
			SelectComponentHost(newCH);

			_form.RaiseDrawOSD("AddComponent_form");
			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		private void AddComponent_notform(ComponentHost componentHost, Type type, Point location, Size size)
		{
			// The control is created through the type's public parameterless constructor, looked
			// up by full name in the type's own assembly.
			Control control = (Control)type.Assembly.CreateInstance(type.FullName);
			Control parentControl = (Control)componentHost.Component;
			Control[] collection = new Control[parentControl.Controls.Count];
			parentControl.Controls.CopyTo(collection, 0);

			// Присоион новое имя

			string compName = type.Name;
			// The name is the type name with its first letter lowered plus the first free number.
			// Example: type SkinButton with skinButton1 already taken gives "skinButton2".
			string lc = compName.Substring(0, 1).ToLower();
			compName = compName.Remove(0, 1);
			compName = lc + compName;

			string name = GetNewName(compName);
			control.Name = name;

			// Устанавливаем все свойства
			control.Location = location;
			control.Size = size;
			// Setting Parent adds the control to the parent's Controls, and BringToFront puts it
			// at the top of the z-order; the Controls arrays before and after these steps go into
			// the RudoNode.
			control.Parent = parentControl;
			control.BringToFront();

			ComponentHost newCH = new ComponentHost(Manager, control, type, true);
			componentHost.Childrens.Add(newCH);

			_components.Add(newCH);

			Control[] collection2 = new Control[parentControl.Controls.Count];
			parentControl.Controls.CopyTo(collection2, 0);
			_fhm.RudoTree.AddNode(RudoNode.CreateControlsChangedNode(RudoNodeType.AddControl, Form, parentControl, collection, collection2));

			// Tree view and combo box are rebuilt before selecting, so the new host already has a
			// node and an entry when it is selected; the change event carries the parent host, not
			// the new one.
			UpdateTreeView();
			UpdateComboBox();
			SelectComponentHost(newCH);

			_form.RaiseDrawOSD("AddComponent_notform");
			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		public void ApplyProperties(ComponentHost componentHost)
		{
			// The current skin properties are read before the copied ones are applied, and the
			// copied collection is cloned, so both old and new states are kept apart from later
			// changes to CopiedProperties.
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			Type type = componentHost.Type;
			SkinObjectCollection oldSkin = SkinObject.GetSkinProperties(type, componentHost.Component);

			SkinObject.SetSkinProperties(type, componentHost.Component, _fhm.CopiedProperties);

			object newSkin = _fhm.CopiedProperties.Clone();

			MethodInfo setSkinPropertiesMethod = typeof(SkinObject).GetMethod("SetSkinProperties", BindingFlags.Public | BindingFlags.Static);
			object[] invokeArgs1 = new object[] { type, componentHost.Component, oldSkin };
			object[] invokeArgs2 = new object[] { type, componentHost.Component, newSkin };

			// The Rudo entry stores SkinObject.SetSkinProperties with two argument arrays, one
			// carrying the old properties and one the new, so either state can be set again by
			// invoking the same method.
			Rudo rudo = new Rudo(Form, componentHost.Component, setSkinPropertiesMethod, componentHost.Component, invokeArgs1, invokeArgs2);
			RudoCollection coll = new RudoCollection();
			coll.Add(rudo);
			_fhm.RudoTree.AddNode(new RudoNode(RudoNodeType.ApplyProperties, coll));

			// Types with both a SkinRegions property of type SkinRegionCollection and a Size
			// property get their regions recomputed for the current size, since the applied
			// properties may have come from a component of another size.
			PropertyInfo regs_pi = type.GetProperty("SkinRegions");
			PropertyInfo size_pi = type.GetProperty("Size");

			if ((regs_pi != null) && (size_pi != null) && (regs_pi.PropertyType == typeof(SkinRegionCollection)))
			{
				SkinRegionCollection regs = (SkinRegionCollection)regs_pi.GetValue(componentHost.Component, null);
				Size size = (Size)size_pi.GetValue(componentHost.Component, null);
				regs.ChangeParentSize(size.Width, size.Height);
			}

			_form.RaiseDrawOSD("ApplyProperties");
			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		public void BringToFront(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// Controls move to the top of their parent's z-order, tool strip items move to the
			// first slot of their owner's Items; any other component throws before anything
			// changes.
			if (componentHost.Component is Control)
			{
				BringToFront_Control(componentHost);
			}
			else if (componentHost.Component is ToolStripItem)
			{
				BringToFront_ToolStripItem(componentHost);
			}
			else
			{
				throw new ArgumentException(ARGEX_COMPONENT_BRINGTOFRONT);
			}
			_form.RaiseDrawOSD("BringToFront");
			UpdateTreeView();

			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		public void BringToFront_Control(ComponentHost componentHost)
		{
			Control ctrl = (Control)componentHost.Component;
			Control parent = ctrl.Parent;
			// The parent's Controls are copied before and after the move so the RudoNode holds
			// both orders.
			Control[] collection1 = new Control[parent.Controls.Count];
			parent.Controls.CopyTo(collection1, 0);

			ctrl.BringToFront();

			Control[] collection2 = new Control[parent.Controls.Count];
			parent.Controls.CopyTo(collection2, 0);
			_fhm.RudoTree.AddNode(RudoNode.CreateControlsChangedNode(RudoNodeType.BringToFront, Form, parent, collection1, collection2));
		}

		public void BringToFront_ToolStripItem(ComponentHost componentHost)
		{
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip ts = tsi.Owner;
			ToolStripItem[] collection1 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection1, 0);

			// Remove then Insert at 0 is how an item is moved to the front of a
			// ToolStripItemCollection.
			ts.Items.Remove(tsi);
			ts.Items.Insert(0, tsi);

			ToolStripItem[] collection2 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection2, 0);
			_fhm.RudoTree.AddNode(RudoNode.CreateToolStripItemsChangedNode(RudoNodeType.BringToFront, Form, ts, collection1, collection2));
		}

		public void ChangeLocation(ComponentHost componentHost, Control parent, Point location)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// Controls may move within or between parents; tool strip items go through
			// ChangeLocation_ToolStripItem, which can move them between strips or wrap them in a
			// new strip. The tree, redraw and change event run even when no move was recorded.
			if (componentHost.Component is Control)
			{
				ChangeLocation_Control(componentHost, parent, location);
			}
			else if (componentHost.Component is ToolStripItem)
			{
				ChangeLocation_ToolStripItem(componentHost, parent, location);
			}
			else
			{
				throw new ArgumentException(ARGEX_COMPONENT_CHANGELOCATION);
			}

			UpdateTreeView();

			_form.RaiseDrawOSD("ChangeLocation");
			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		private bool ChangeLocation_Control(ComponentHost componentHost, Control parent, Point location)
		{
			// The static version does the move and returns the Rudo entries; this wrapper records
			// them as one ChangeLocation node and returns false only when nothing was returned.
			RudoCollection coll = ChangeLocation_Control(this, componentHost, parent, location);
			if (coll != null)
			{
				_fhm.RudoTree.AddNode(new RudoNode(RudoNodeType.ChangeLocation, coll));
				return true;
			}

			return false;
		}

		public bool ChangeLocation_ToolStripItem(ComponentHost componentHost, Control parent, Point location)
		{
			// The static version returns null when the item is dropped on its own owner, in which
			// case nothing is recorded and false is returned.
			RudoCollection coll = ChangeLocation_ToolStripItem(this, componentHost, parent, location);
			if (coll != null)
			{
				_fhm.RudoTree.AddNode(new RudoNode(RudoNodeType.ChangeLocation, coll));
				return true;
			}

			return false;
		}

		public void ChangeSize(ComponentHost componentHost, Size size)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// A tool strip item is never resized itself: its owner strip is resized instead
			// through a second ChangeSize call, which ends there because a ToolStrip is a Control.
			if (componentHost.Component is Control)
			{
				ChangeSize_Control(componentHost, size);
			}
			else if (componentHost.Component is ToolStripItem)
			{
				ChangeSize_ToolStripItem(componentHost, size);
			}
			else
			{
				throw new ArgumentException(ARGEX_COMPONENT_RESIZE);
			}
		}

		private void ChangeSize_Control(ComponentHost componentHost, Size size)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			Control ctrl = (Control)componentHost.Component;
			Size oldSize = ctrl.Size;

			// The old size is read before the change and the new size is recorded as passed in,
			// under a PropertyDescriptor built for "Size".
			ctrl.Size = size;

			PropertyDescriptor pd = TypeDescriptor.CreateProperty(componentHost.Component.GetType(), "Size", typeof(Size), new Attribute[0]);
			Rudo r = new Rudo(RudoType.Property, Form, componentHost.Component, pd, componentHost.Component, false, oldSize, false, size);

			RudoCollection coll = new RudoCollection();
			coll.Add(r);
			_fhm.RudoTree.AddNode(new RudoNode(RudoNodeType.Property, coll));

			_form.RaiseDrawOSD("ChangeSize_Control");
			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		private void ChangeSize_ToolStripItem(ComponentHost componentHost, Size size)
		{
			ToolStrip ts = ((ToolStripItem)componentHost.Component).Owner;
			ComponentHost tish = GetComponentHost(ts);
			ChangeSize(tish, size);
		}

		public void CopyProperties(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// Uses the component's runtime type, whereas ApplyProperties uses the host's Type; the
			// result replaces whatever the manager held before.
			_fhm.CopiedProperties = SkinObject.GetSkinProperties(componentHost.Component.GetType(), componentHost.Component);
		}

		public void Cut(ComponentHost componentHost)
		{
			// A null host passes validation and is handed to the manager's Cut as is.
			if ((componentHost != null) && (!Components.Contains(componentHost)))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			_fhm.Cut(componentHost);
		}

		public void Delete(ComponentHost componentHost)
		{
			// Forms are recognised by the host's Type, other components by their runtime type;
			// anything that is neither a Control nor a ToolStripItem throws.
			if ((componentHost.Type == typeof(SkinForm)) || (componentHost.Type.IsSubclassOf(typeof(SkinForm))))
			{
				Delete_form(componentHost);
			}
			else if (componentHost.Component is Control)
			{
				Delete_notform(componentHost);
			}
			else if (componentHost.Component is ToolStripItem)
			{
				Delete_ToolStripItem(componentHost);
			}
			else
			{
				throw new ArgumentException(ARGEX_COMPONENT_DELETE);
			}
		}

		private void Delete_form(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// The child form is always removed from this host's own form's DockForms, and its host
			// stays in Components so Restore_form can add it back.
			SkinForm childForm = (SkinForm)componentHost.Component;
			SkinForm parentForm = Form;
			ComponentHost parentCh = GetComponentHost(parentForm);
			DockForm[] forms = parentForm.DockForms.ToArray();

			parentForm.DockForms.Remove(childForm);

			DockForm[] forms2 = parentForm.DockForms.ToArray();
			_fhm.RudoTree.AddNode(RudoNode.CreateDockFormsChangedNode(RudoNodeType.DeleteForm, parentForm, childForm, forms, forms2));

			// ComponentDeleted is raised before the tree is rebuilt; the design change event
			// carries the form's host, not the deleted one.
			OnComponentDeleted(new ComponentHostEventArgs(componentHost));
			UpdateTreeView();

			_form.RaiseDrawOSD("Delete_form");
			OnComponentDesignChanged(new ComponentHostEventArgs(parentCh));
		}

		private void Delete_notform(ComponentHost componentHost)
		{
			// A host already deleted returns silently, so deleting twice records nothing.
			if (componentHost.IsDeleted)
				return;

			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			if (componentHost.Component is Control)
			{
				Control ctrl = (Control)componentHost.Component;
				Control parent = ctrl.Parent;
				ComponentHost parentCh = GetComponentHost(parent);
				Control[] collection1 = new Control[parent.Controls.Count];
				parent.Controls.CopyTo(collection1, 0);

				// Clearing Parent takes the control out of its parent's Controls; its host stays
				// in Components and in the parent host's Childrens, which is how Restore_notform
				// finds the parent again.
				ctrl.Parent = null;

				Control[] collection2 = new Control[parent.Controls.Count];
				parent.Controls.CopyTo(collection2, 0);
				_fhm.RudoTree.AddNode(RudoNode.CreateControlsChangedNode(RudoNodeType.DeleteComponent, Form, parent, collection1, collection2));

				OnComponentDeleted(new ComponentHostEventArgs(componentHost));
				UpdateTreeView();

				_form.RaiseDrawOSD("Delete_notform");
				OnComponentDesignChanged(new ComponentHostEventArgs(parentCh));
			}
		}

		private void Delete_ToolStripItem(ComponentHost componentHost)
		{
			if (componentHost.IsDeleted)
				return;

			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip ts = tsi.Owner;
			ComponentHost tsh = GetComponentHost(ts);

			// When the item's strip host reports IsAutoCreated, the whole strip is deleted through
			// Delete instead of the item alone; the strip is a Control, so that call goes to
			// Delete_notform.
			if (tsh.IsAutoCreated)
			{
				Delete(tsh);
				return;
			}

			ToolStripItem[] collection1 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection1, 0);

			ts.Items.Remove(tsi);

			ToolStripItem[] collection2 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection2, 0);
			_fhm.RudoTree.AddNode(RudoNode.CreateToolStripItemsChangedNode(RudoNodeType.DeleteComponent, Form, ts, collection1, collection2));

			OnComponentDeleted(new ComponentHostEventArgs(componentHost));
			UpdateTreeView();

			_form.RaiseDrawOSD("Delete_ToolStripItem");
			OnComponentDesignChanged(new ComponentHostEventArgs(tsh));
		}

		public void PasteTo(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// Both form hosts are looked up before the manager pastes, while the cut host still
			// belongs to its source form. For the same form one event is raised; otherwise each of
			// the two forms raises its own.
			FormHost formHost1 = _fhm.GetFormHost(CutComponent);
			FormHost formHost2 = _fhm.GetFormHost(componentHost);

			ComponentHost cut = CutComponent;

			_fhm.PasteTo(componentHost);

			if (formHost1 == formHost2)
			{
				OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
			}
			else
			{
				formHost1.OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
				formHost2.OnComponentDesignChanged(new ComponentHostEventArgs(cut));
			}
		}

		/// <summary>
		/// The name is read back after it is set, so the recorded new value is what the component
		/// actually holds. No uniqueness check is made here.
		/// </summary>
		public void Rename(ComponentHost componentHost, string newName)
		{
			Type type = componentHost.Type;
			PropertyDescriptor pd = TypeDescriptor.CreateProperty(type, "Name", typeof(string), new Attribute[0]);
			string oldName = (string)pd.GetValue(componentHost.Component);
			pd.SetValue(componentHost.Component, newName);
			string name = (string)pd.GetValue(componentHost.Component);
			Rudo r = new Rudo(RudoType.Property, Form, componentHost.Component, pd, componentHost.Component, false, oldName, false, name);

			RudoCollection coll = new RudoCollection();
			coll.Add(r);
			// For forms, the caption follows the name: Text is set and recorded in the same
			// RudoNode as the name, and the form is redrawn so the new caption shows.
			if ((type == typeof(SkinForm)) || (type.IsSubclassOf(typeof(SkinForm))))
			{
				Control ctrl = (SkinForm)componentHost.Component;
				string oldText = ctrl.Text;
				ctrl.Text = newName;
				string text = ctrl.Text;
				PropertyDescriptor pdText = TypeDescriptor.CreateProperty(type, "Text", typeof(string), new Attribute[0]);
				Rudo rText = new Rudo(RudoType.Property, Form, componentHost.Component, pdText, componentHost.Component, false, oldText, false, text);
				coll.Add(rText);
				Form.RaiseDrawOSD("Rename");
			}
			_fhm.RudoTree.AddNode(new RudoNode(RudoNodeType.Rename, coll));

			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		public void Restore(ComponentHost componentHost)
		{
			// Dispatch mirrors Delete: forms by host Type, then Control, then ToolStripItem; other
			// components throw.
			if ((componentHost.Type == typeof(SkinForm)) || (componentHost.Type.IsSubclassOf(typeof(SkinForm))))
			{
				Restore_form(componentHost);
			}
			else if (componentHost.Component is Control)
			{
				Restore_notform(componentHost);
			}
			else if (componentHost.Component is ToolStripItem)
			{
				Restore_ToolStripItem(componentHost);
			}
			else
			{
				throw new ArgumentException(ARGEX_COMPONENT_RESTORE);
			}
		}

		public void Restore_form(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			SkinForm childForm = (SkinForm)componentHost.Component;
			SkinForm parentForm = Form;
			ComponentHost parentCh = GetComponentHost(parentForm);

			// The form is added back to this host's own form's DockForms, with arrays before and
			// after recorded.
			DockForm[] forms = parentForm.DockForms.ToArray();

			parentForm.DockForms.Add(childForm);

			DockForm[] forms2 = parentForm.DockForms.ToArray();
			_fhm.RudoTree.AddNode(RudoNode.CreateDockFormsChangedNode(RudoNodeType.RestoreForm, parentForm, childForm, forms, forms2));

			UpdateTreeView();

			_form.RaiseDrawOSD("Restore_form");
			OnComponentDesignChanged(new ComponentHostEventArgs(parentCh));
		}

		public void Restore_notform(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			ComponentHost parentCh = null;
			// The parent is found as the first host whose Childrens still holds this host, the
			// link Delete_notform leaves in place.
			foreach (ComponentHost ch in Components)
			{
				if (ch.Childrens.Contains(componentHost))
				{
					parentCh = ch;
					break;
				}
			}

			if (componentHost.Component is Control)
			{
				Control ctrl = (Control)componentHost.Component;
				Control parent = (Control)parentCh.Component;
				Control[] collection1 = new Control[parent.Controls.Count];
				parent.Controls.CopyTo(collection1, 0);

				// The control returns at the top of the parent's z-order, not at the position it
				// had before deletion.
				ctrl.Parent = parent;
				ctrl.BringToFront();

				Control[] collection2 = new Control[parent.Controls.Count];
				parent.Controls.CopyTo(collection2, 0);
				_fhm.RudoTree.AddNode(RudoNode.CreateControlsChangedNode(RudoNodeType.RestoreComponent, Form, parent, collection1, collection2));

				UpdateTreeView();

				_form.RaiseDrawOSD("Restore_notform");
				OnComponentDesignChanged(new ComponentHostEventArgs(parentCh));
			}
		}

		public void Restore_ToolStripItem(ComponentHost componentHost)
		{
			// Only deleted items are restored; calling this on a live item does nothing.
			if (!componentHost.IsDeleted)
				return;

			ToolStripItem tsi = (ToolStripItem)componentHost.Component;

			ComponentHost parentTsh = null;
			foreach (ComponentHost ch in Components)
			{
				if (ch.Childrens.Contains(componentHost))
				{
					parentTsh = ch;
					break;
				}
			}
			// An item whose parent strip is auto-created is restored by restoring that strip,
			// which goes through Restore and then Restore_notform.
			if (parentTsh.IsAutoCreated)
			{
				Restore(parentTsh);
				return;
			}

			ToolStrip ts = (ToolStrip)parentTsh.Component;
			ToolStripItem[] collection1 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection1, 0);

			// A restored item is appended at the end of the strip's Items.
			ts.Items.Add(tsi);

			ToolStripItem[] collection2 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection2, 0);

			_fhm.RudoTree.AddNode(RudoNode.CreateToolStripItemsChangedNode(RudoNodeType.RestoreComponent, Form, ts, collection1, collection2));

			UpdateTreeView();

			_form.RaiseDrawOSD("Restore_ToolStripItem");
			OnComponentDesignChanged(new ComponentHostEventArgs(parentTsh));
		}

		public void SendToBack(ComponentHost componentHost)
		{
			if (!Components.Contains(componentHost))
				throw new ArgumentException(ARGEX_COMPONENTHOST);

			// Same checks and dispatch as BringToFront, with the component moved to the other end
			// of the order.
			if (componentHost.Component is Control)
			{
				SendToBack_Control(componentHost);
			}
			else if (componentHost.Component is ToolStripItem)
			{
				SendToBack_ToolStripItem(componentHost);
			}
			else
			{
				throw new ArgumentException(ARGEX_COMPONENT_SENDTOBACK);
			}

			_form.RaiseDrawOSD("SendToBack");
			UpdateTreeView();
			OnComponentDesignChanged(new ComponentHostEventArgs(componentHost));
		}

		public void SendToBack_Control(ComponentHost componentHost)
		{
			Control ctrl = (Control)componentHost.Component;
			Control parent = ctrl.Parent;
			Control[] collection1 = new Control[parent.Controls.Count];
			parent.Controls.CopyTo(collection1, 0);

			// The parent's Controls are copied before and after the move, as in
			// BringToFront_Control.
			ctrl.SendToBack();
			Control[] collection2 = new Control[parent.Controls.Count];
			parent.Controls.CopyTo(collection2, 0);
			_fhm.RudoTree.AddNode(RudoNode.CreateControlsChangedNode(RudoNodeType.SendToBack, Form, parent, collection1, collection2));
		}

		public void SendToBack_ToolStripItem(ComponentHost componentHost)
		{
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip ts = tsi.Owner;
			ToolStripItem[] collection1 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection1, 0);

			// Remove then Add moves the item to the last slot of its owner's Items.
			ts.Items.Remove(tsi);
			ts.Items.Add(tsi);

			ToolStripItem[] collection2 = new ToolStripItem[ts.Items.Count];
			ts.Items.CopyTo(collection2, 0);
			_fhm.RudoTree.AddNode(RudoNode.CreateToolStripItemsChangedNode(RudoNodeType.SendToBack, Form, ts, collection1, collection2));
		}

		/// <summary>
		/// Добавляет подкомпоненты для указанного родителя.
		/// </summary>
		/// <param name="parentNode">Родительский узел, в который будет добавлен компонент.</param>
		/// <param name="parentHost">Родительский <see cref="ComponentHost"/>.</param>
		private void AddComponentNodes(TreeNode parentNode, ComponentHost parentHost)
		{
			// Every host passed here must wrap an ISkinComponent. Live children come from
			// GetSkinComponents, but only while the parent itself is not deleted; deleted
			// children, which are no longer on the form, come from the host's Childrens so they
			// still appear in the tree.
			ISkinComponent parent = (ISkinComponent)parentHost.Component;
			Component[] comps = parent.GetSkinComponents();

			if (!parentHost.IsDeleted)
			{
				foreach (Component comp in comps)
				{
					ComponentHost ch = GetComponentHost(comp);
					TreeNode itemParentNode;
					// A host with ViewChildrensOnly gets no node of its own; its children are
					// attached to the parent's node instead.
					if (ch.ViewChildrensOnly)
					{
						itemParentNode = parentNode;
					}
					else
					{
						itemParentNode = CreateNode(ch);
						parentNode.Nodes.Add(itemParentNode);
					}

					AddComponentNodes(itemParentNode, ch);
				}
			}

			foreach (ComponentHost ch in parentHost.Childrens)
			{
				if (ch.IsDeleted)
				{
					TreeNode itemParentNode;
					if (ch.ViewChildrensOnly)
					{
						itemParentNode = parentNode;
					}
					else
					{
						itemParentNode = CreateNode(ch);
						parentNode.Nodes.Add(itemParentNode);
					}

					AddComponentNodes(itemParentNode, ch);
				}
			}
		}

		/// <summary>
		/// Location is set first; then, if the drop target is a different parent, the control is
		/// added to the target's Controls, brought to front, and its host moved between the two
		/// parents' Childrens. Controls of both parents are copied before and after.
		/// </summary>
		internal static RudoCollection ChangeLocation_Control(FormHost formHost, ComponentHost componentHost, Control parent, Point location)
		{
			Control ctrl = (Control)componentHost.Component;
			Control oldParent = ctrl.Parent;
			Control newParent = parent;
			ComponentHost oldParentCh = formHost.GetComponentHost(oldParent);
			ComponentHost newParentCh = formHost.GetComponentHost(newParent);

			Point oldLocation = ctrl.Location;
			Control[] collection1 = new Control[newParent.Controls.Count];
			newParent.Controls.CopyTo(collection1, 0);
			Control[] collection12 = new Control[oldParent.Controls.Count];
			oldParent.Controls.CopyTo(collection12, 0);

			ctrl.Location = location;
			if (ctrl.Parent != parent)
			{
				parent.Controls.Add(ctrl);
				ctrl.BringToFront();
				oldParentCh.Childrens.Remove(componentHost);
				newParentCh.Childrens.Add(componentHost);
			}

			Point newLocation = ctrl.Location;
			Control[] collection2 = new Control[newParent.Controls.Count];
			newParent.Controls.CopyTo(collection2, 0);
			Control[] collection22 = new Control[oldParent.Controls.Count];
			oldParent.Controls.CopyTo(collection22, 0);

			PropertyDescriptor pdLocation = TypeDescriptor.CreateProperty(componentHost.Component.GetType(), "Location", typeof(Point), new Attribute[0]);
			PropertyDescriptor pdNewControls = TypeDescriptor.CreateProperty(newParent.GetType(), "Controls", typeof(Control.ControlCollection), new Attribute[0]);
			PropertyDescriptor pdOldControls = TypeDescriptor.CreateProperty(oldParent.GetType(), "Controls", typeof(Control.ControlCollection), new Attribute[0]);

			Rudo r = new Rudo(RudoType.Property, formHost.Form, ctrl, pdLocation, ctrl, false, oldLocation, false, newLocation);
			Rudo r2 = new Rudo(RudoType.Collection, formHost.Form, newParent, pdNewControls, newParent, false, collection1, false, collection2);
			Rudo r3 = new Rudo(RudoType.Collection, formHost.Form, oldParent, pdOldControls, oldParent, false, collection12, false, collection22);

			// The location entry is always recorded; the Controls entries of the old and new
			// parents and the Childrens moves are added only when the parent changed.
			RudoCollection coll = new RudoCollection();
			coll.Add(r);

			if (oldParent != newParent)
			{
				coll.Add(r3);
				coll.Add(r2);
				coll.Add(new Rudo(RudoType.Remove, null, null, null, oldParentCh.Childrens, false, null, false, componentHost));
				coll.Add(new Rudo(RudoType.Add, null, null, null, newParentCh.Childrens, false, null, false, componentHost));
			}

			return coll;
		}

		/// <summary>
		/// Dropping onto its own owner returns null. A strip target takes the simple move unless
		/// the owner is an auto-created strip with this item alone. Any other target wraps the item
		/// in a new strip when the owner is not auto-created. For a lone item in an auto-created
		/// strip, a strip target takes the item out of its wrapper, and any other target moves the
		/// wrapper itself.
		/// </summary>
		internal static RudoCollection ChangeLocation_ToolStripItem(FormHost formHost, ComponentHost componentHost, Control parent, Point location)
		{
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip owner = tsi.Owner;
			Control newParent = parent;
			ComponentHost ownerCh = formHost.GetComponentHost(owner);
			if (owner != newParent)
			{
				if ((newParent is ToolStrip) && (!ownerCh.IsAutoCreated || (owner.Items.Count > 1)))
				{
					return ChangeLocation_ToolStripItem_Simple(formHost, componentHost, parent, location);
				}
				else
				{
					if (!ownerCh.IsAutoCreated)
					{
						return ChangeLocation_ToolStripItem_ToolStripToPanel(formHost, componentHost, parent, location);
					}
					else
					{
						if (newParent is ToolStrip)
						{
							return ChangeLocation_ToolStripItem_PanelToToolStrip(formHost, componentHost, parent, location);
						}
						else
						{
							return ChangeLocation_ToolStripItem_Panel(formHost, componentHost, parent, location);
						}
					}
				}
			}
			return null;
		}

		private static RudoCollection ChangeLocation_ToolStripItem_Simple(FormHost formHost, ComponentHost componentHost, Control parent, Point location)
		{
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip oldParent = tsi.Owner;
			ToolStrip newParent = (ToolStrip)parent;
			ComponentHost oldParentCh = formHost.GetComponentHost(oldParent);
			// The target strip's host is searched in every FormHost, so the item can move to
			// another form; its host then moves between the two forms' Components as well.
			ComponentHost newParentCh = FindComponentHostInManager(formHost, newParent);
			FormHost newFormHost = formHost.Manager.GetFormHost(newParentCh);

			ToolStripItem[] collection1 = new ToolStripItem[newParent.Items.Count];
			newParent.Items.CopyTo(collection1, 0);
			ToolStripItem[] collection12 = new ToolStripItem[oldParent.Items.Count];
			oldParent.Items.CopyTo(collection12, 0);

			oldParent.Items.Remove(tsi);
			newParent.Items.Add(tsi);

			oldParentCh.Childrens.Remove(componentHost);
			newParentCh.Childrens.Add(componentHost);

			if (formHost != newFormHost)
			{
				formHost.Components.Remove(componentHost);
				newFormHost.Components.Add(componentHost);
			}

			ToolStripItem[] collection2 = new ToolStripItem[newParent.Items.Count];
			newParent.Items.CopyTo(collection2, 0);
			ToolStripItem[] collection22 = new ToolStripItem[oldParent.Items.Count];
			oldParent.Items.CopyTo(collection22, 0);

			PropertyDescriptor pdNewItems = TypeDescriptor.CreateProperty(newParent.GetType(), "Items", typeof(ToolStripItemCollection), new Attribute[0]);
			PropertyDescriptor pdOldItems = TypeDescriptor.CreateProperty(oldParent.GetType(), "Items", typeof(ToolStripItemCollection), new Attribute[0]);

			// The Items of both strips are copied before and after the move; the old strip's entry
			// is added first, then the new strip's, then the Childrens and Components moves.
			Rudo r2 = new Rudo(RudoType.Collection, formHost.Form, newParent, pdNewItems, newParent, false, collection1, false, collection2);
			Rudo r3 = new Rudo(RudoType.Collection, formHost.Form, oldParent, pdOldItems, oldParent, false, collection12, false, collection22);

			RudoCollection coll = new RudoCollection();
			coll.Add(r3);
			coll.Add(r2);
			coll.Add(new Rudo(RudoType.Remove, null, null, null, oldParentCh.Childrens, false, null, false, componentHost));
			coll.Add(new Rudo(RudoType.Add, null, null, null, newParentCh.Childrens, false, null, false, componentHost));

			if (formHost != newFormHost)
			{
				coll.Add(new Rudo(RudoType.Remove, null, null, null, formHost.Components, false, null, false, componentHost));
				coll.Add(new Rudo(RudoType.Add, null, null, null, newFormHost.Components, false, null, false, componentHost));
			}
			return coll;
		}

		private static RudoCollection ChangeLocation_ToolStripItem_ToolStripToPanel(FormHost formHost, ComponentHost componentHost, Control parent, Point location)
		{
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip oldToolStrip = tsi.Owner;
			ComponentHost oldToolStripCh = formHost.GetComponentHost(oldToolStrip);
			ComponentHost newParentCh = FindComponentHostInManager(formHost, parent);
			FormHost newFormHost = formHost.Manager.GetFormHost(newParentCh);

			// The wrapper is a transparent, undocked SkinToolStrip without grip or padding, placed
			// at the drop location and sized like the item. Its name comes from the target form's
			// GetNewName with AutoCreatedPrefix and the item's name.
			SkinToolStrip ss = new SkinToolStrip();
			ss.BackColor = Color.Transparent;
			ss.Dock = DockStyle.None;
			ss.GripStyle = ToolStripGripStyle.Hidden;
			ss.ImageScalingSize = oldToolStrip.ImageScalingSize;
			ss.Location = location;
			ss.Name = newFormHost.GetNewName(SkinForm.AutoCreatedPrefix + "ToolStrip_" + tsi.Name);
			ss.RenderMode = ToolStripRenderMode.Custom;
			ss.Size = tsi.Size;
			ss.Margin = new Padding(0);
			ss.Padding = new Padding(0);

			ComponentHost ssh = new ComponentHost(formHost.Manager, ss, typeof(SkinToolStrip), true);

			bool old_ts_autoSize = tsi.AutoSize;
			Padding old_ts_margin = tsi.Margin;
			// AutoSize off and zero margin keep the item at its current size inside the wrapper;
			// the wrapper's AutoSize is turned off only after it is on the parent.
			tsi.AutoSize = false;
			tsi.Margin = new Padding(0);

			oldToolStrip.Items.Remove(tsi);
			ss.Items.Add(tsi);
			parent.Controls.Add(ss);
			ss.AutoSize = false;

			oldToolStripCh.Childrens.Remove(componentHost);
			ssh.Childrens.Add(componentHost);
			// The wrapper's host becomes a child of the drop target's host and joins the target
			// form's Components; the item's host moves under the wrapper's host.
			newParentCh.Childrens.Add(ssh);
			newFormHost.Components.Add(ssh);

			if (formHost != newFormHost)
			{
				formHost.Components.Remove(componentHost);
				newFormHost.Components.Add(componentHost);
			}

			bool new_ts_autoSize = tsi.AutoSize;
			Padding new_ts_margin = tsi.Margin;


			RudoCollection coll = new RudoCollection();
			// AutoSize and Margin entries are recorded only when the value actually changed.
			if (old_ts_autoSize != new_ts_autoSize)
			{
				PropertyDescriptor pd = TypeDescriptor.CreateProperty(tsi.GetType(), "AutoSize", typeof(bool), new Attribute[0]);
				coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd, tsi, false, old_ts_autoSize, false, new_ts_autoSize));
			}

			if (old_ts_margin != new_ts_margin)
			{
				PropertyDescriptor pd = TypeDescriptor.CreateProperty(tsi.GetType(), "Margin", typeof(Padding), new Attribute[0]);
				coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd, tsi, false, old_ts_margin, false, new_ts_margin));
			}

			coll.Add(new Rudo(RudoType.Remove, null, null, null, oldToolStrip.Items, false, null, false, tsi));
			coll.Add(new Rudo(RudoType.Add, null, null, null, ss.Items, false, null, false, tsi));

			coll.Add(new Rudo(RudoType.Add, null, null, null, parent.Controls, false, null, false, ss));

			coll.Add(new Rudo(RudoType.Remove, null, null, null, oldToolStripCh.Childrens, false, null, false, componentHost));
			coll.Add(new Rudo(RudoType.Add, null, null, null, ssh.Childrens, false, null, false, componentHost));

			if (formHost != newFormHost)
			{
				coll.Add(new Rudo(RudoType.Remove, null, null, null, formHost.Components, false, null, false, componentHost));
				coll.Add(new Rudo(RudoType.Add, null, null, null, newFormHost.Components, false, null, false, componentHost));
			}

			return coll;
		}

		private static RudoCollection ChangeLocation_ToolStripItem_PanelToToolStrip(FormHost formHost, ComponentHost componentHost, Control parent, Point location)
		{
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip oldPanel = tsi.Owner;
			// Here the item's owner is an auto-created wrapper, and the wrapper's Parent is the
			// control that holds it; the wrapper is taken off that control once the item leaves
			// it.
			Control oldStrip = oldPanel.Parent;
			ComponentHost oldPanelCh = formHost.GetComponentHost(oldPanel);
			ToolStrip newParent = (ToolStrip)parent;
			ComponentHost newParentCh = FindComponentHostInManager(formHost, parent);
			FormHost newFormHost = formHost.Manager.GetFormHost(newParentCh);

			bool old_ts_autoSize = tsi.AutoSize;
			Padding old_ts_margin = tsi.Margin;
			Size old_size = tsi.Size;
			oldPanel.Items.Remove(tsi);
			newParent.Items.Add(tsi);
			oldStrip.Controls.Remove(oldPanel);

			oldPanelCh.Childrens.Remove(componentHost);
			newParentCh.Childrens.Add(componentHost);
			if (formHost != newFormHost)
			{
				formHost.Components.Remove(componentHost);
				newFormHost.Components.Add(componentHost);
			}

			ToolStripItem otsi = null;
			// The last item of the same type already in the target strip, searched from the end,
			// lends its Margin so the moved item is spaced like its neighbours; with no such item
			// the margin is left as it was.
			for (int i = newParent.Items.Count - 1; i >= 0; i--)
			{
				if ((newParent.Items[i] != tsi) && (newParent.Items[i].GetType() == tsi.GetType()))
				{
					otsi = newParent.Items[i];
					break;
				}
			}

			if (otsi != null)
			{
				tsi.Margin = otsi.Margin;
			}

			tsi.AutoSize = true;
			bool new_ts_autoSize = tsi.AutoSize;
			Padding new_ts_margin = tsi.Margin;
			Size new_size = tsi.Size;

			RudoCollection coll = new RudoCollection();

			PropertyDescriptor pd_autoSize = TypeDescriptor.CreateProperty(tsi.GetType(), "AutoSize", typeof(bool), new Attribute[0]);
			PropertyDescriptor pd_size = TypeDescriptor.CreateProperty(tsi.GetType(), "Size", typeof(Size), new Attribute[0]);
			coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd_size, tsi, false, old_size, false, new_size));
			coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd_autoSize, tsi, false, old_ts_autoSize, false, new_ts_autoSize));

			coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd_autoSize, tsi, false, !old_ts_autoSize, false, new_ts_autoSize));
			coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd_size, tsi, false, new Size(1, 1), false, new_size));
			coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd_autoSize, tsi, false, false, false, new_ts_autoSize));

			if (old_ts_margin != new_ts_margin)
			{
				PropertyDescriptor pd_margin = TypeDescriptor.CreateProperty(tsi.GetType(), "Margin", typeof(Padding), new Attribute[0]);
				coll.Add(new Rudo(RudoType.Property, formHost.Form, tsi, pd_margin, tsi, false, old_ts_margin, false, new_ts_margin));
			}

			coll.Add(new Rudo(RudoType.Remove, null, null, null, oldPanel.Items, false, null, false, tsi));
			coll.Add(new Rudo(RudoType.Add, null, null, null, newParent.Items, false, null, false, tsi));

			coll.Add(new Rudo(RudoType.Remove, null, null, null, oldStrip.Controls, false, null, false, oldPanel));

			coll.Add(new Rudo(RudoType.Remove, null, null, null, oldPanelCh.Childrens, false, null, false, componentHost));
			coll.Add(new Rudo(RudoType.Add, null, null, null, newParentCh.Childrens, false, null, false, componentHost));

			if (formHost != newFormHost)
			{
				coll.Add(new Rudo(RudoType.Remove, null, null, null, formHost.Components, false, null, false, componentHost));
				coll.Add(new Rudo(RudoType.Add, null, null, null, newFormHost.Components, false, null, false, componentHost));
			}
			return coll;
		}

		private static RudoCollection ChangeLocation_ToolStripItem_Panel(FormHost formHost, ComponentHost componentHost, Control parent, Point location)
		{
			// A lone item in an auto-created wrapper dropped on a non-strip target stays in its
			// wrapper, and the wrapper strip is moved as a control instead.
			ToolStripItem tsi = (ToolStripItem)componentHost.Component;
			ToolStrip owner = tsi.Owner;
			ComponentHost ownerHost = formHost.GetComponentHost(owner);

			return ChangeLocation_Control(formHost, ownerHost, parent, location);
		}

		/// <summary>
		/// Checks the FormHosts in the manager's order and returns the first host found, or null
		/// when no form knows the component.
		/// </summary>
		private static ComponentHost FindComponentHostInManager(FormHost formHost, Component comp)
		{
			foreach (FormHost fh in formHost.Manager.FormHostes)
			{
				ComponentHost ch = fh.GetComponentHost(comp);
				if (ch != null)
				{
					return ch;
				}
			}
			return null;
		}

		/// <summary>
		/// Создает элемент TreeNode на основе указанного ComponentBaseHost
		/// </summary>
		/// <param name="comp">ComponentBaseHost</param>
		/// <returns>TreeNode</returns>
		private TreeNode CreateNode(ComponentHost comp)
		{
			// The node's Tag holds the host, which GetFormTreeNode, FindTreeNode and
			// UpdateTreeView compare by reference. The icon index comes from the manager's
			// ImageListHost for the component's runtime type.
			TreeView treeView = (TreeView)_fhm.GetService(typeof(TreeView));

			TreeNode node = new TreeNode(comp.Name);

			// устанавливаем картинку
			int index = _fhm.ImageListHost.GetTypeIndex(comp.Component.GetType());
			node.ImageIndex = index;
			node.SelectedImageIndex = index;
			node.Tag = comp;

			// Live components are shown bold, deleted ones in regular type, and the cut component
			// greyed out.
			if (!comp.IsDeleted)
			{
				node.NodeFont = new Font(treeView.Font, FontStyle.Bold);
			}
			else
			{
				node.NodeFont = new Font(treeView.Font, FontStyle.Regular);
			}

			if (CutComponent == comp)
			{
				node.ForeColor = SystemColors.ControlDark;
			}

			return node;
		}

		/// <summary>
		/// Создает и инициализирует <see cref="ComponentHost"/> по указанному ISkinComponent
		/// </summary>
		/// <param name="comp">ISkinForm</param>
		/// <returns>ComponentBaseHost</returns>
		private ComponentHost CreateComponentHostCollection(ComponentHostCollection col, ISkinComponent comp)
		{
			// Builds hosts depth-first, each parent added to col before its children. The form
			// root takes FormType rather than its runtime ExForm type; children that are not
			// ISkinComponent get no host.
			Type type;
			if (comp is SkinForm)
			{
				type = FormType;
			}
			else
			{
				type = comp.GetType();
			}

			ComponentHost newComponentHost = new ComponentHost(Manager, (Component)comp, type, false);

			col.Add(newComponentHost);
			foreach (Component c in comp.GetSkinComponents())
			{
				if (c is ISkinComponent)
				{
					ComponentHost subComponentHost = CreateComponentHostCollection(col, (ISkinComponent)c);
					newComponentHost.Childrens.Add(subComponentHost);
				}
			}
			return newComponentHost;
		}

		/// <summary>
		/// Создает <see cref="PageControl"/> по определенному FormHost.
		/// </summary>
		/// <returns>PageControl</returns>
		private PageControl CreatePageControl()
		{
			// Assigns the field itself as well as returning it, and hooks Load so the form is
			// redrawn once the page control has loaded.
			_pageControl = new PageControl(this);
			_pageControl.Load += new EventHandler(_pageControl_Load);
			return _pageControl;
		}

		/// <summary>
		/// Only the tree view's root nodes are checked; null means the form has not been added to
		/// the tree yet.
		/// </summary>
		private TreeNode GetFormTreeNode()
		{
			ComponentHost ch = GetComponentHost(_form);
			TreeView treeView = (TreeView)_fhm.GetService(typeof(TreeView));
			foreach (TreeNode node in treeView.Nodes)
			{
				if (node.Tag == ch)
				{
					return node;
				}
			}
			return null;
		}

		/// <summary>
		/// Tries the suffixes 1, 2, 3 and so on and returns the first name not taken in any open
		/// form. Example: "button" with button1 and button2 taken gives "button3".
		/// </summary>
		private string GetNewName(string name)
		{
			string new_name = "";
			for (int i = 1; i < int.MaxValue; i++)
			{
				new_name = name + i.ToString();
				if (!ExistName(new_name))
				{
					break;
				}
			}
			return new_name;
		}

		/// <summary>
		/// GetThumbnailImage requires this callback; returning false never aborts.
		/// </summary>
		private bool GetThumbnailImageAbort()
		{
			return false;
		}

		/// <summary>
		/// Возвращает Parent ComponentHost по указанному компоненту.
		/// </summary>
		/// <param name="coll">Коллекция список компонентов.</param>
		/// <param name="componentHost">Компонент, для которого будет возвращен Parent ComponentHost.</param>
		/// <returns>ComponentHost родительского компонента.</returns>
		private static ComponentHost GetParentComponentHost(ComponentHostCollection coll, ComponentHost componentHost)
		{
			// Returns the first host whose Childrens contains the given host, or null for the form
			// root, which no host lists as a child.
			foreach (ComponentHost ch in coll)
			{
				if (ch.Childrens.Contains(componentHost))
				{
					return ch;
				}
			}
			return null;
		}

		/// <summary>
		/// Конвертирует все компоненты текущей SkinForm в соответсвующие им ComponentHost, также создает дополнительные ComponentHost
		/// </summary>
		internal void Initialize()
		{
			// The original skin is applied to the copy before the hosts are built; until this
			// runs, Components is empty and every edit method's Contains check fails.
			ControlEngine.ApplySkin(Form, OriginalForm);
			CreateComponentHostCollection(_components, _form);
		}

		private TreeNode FindTreeNode(ComponentHost ch, TreeNode node)
		{
			// Depth-first, pre-order search below node; the first node whose Tag is the host wins,
			// and null is returned when none matches.
			foreach (TreeNode curNode in node.Nodes)
			{
				if (curNode.Tag == ch)
				{
					return curNode;
				}
				TreeNode tn = FindTreeNode(ch, curNode);
				if (tn != null)
				{
					return tn;
				}
			}
			return null;
		}

		#region IDisposable Members

		public void Dispose()
		{
			// The ServiceAdded handler is removed first so a later TreeView registration cannot
			// call UpdateTreeView on a disposed host.
			_fhm.ServiceAdded -= new ServiceAddedEventHandler(_fhm_ServiceAdded);

			// Context menu strips among the form's skin components are disposed explicitly before
			// the form is closed.
			Component[] comps = _form.GetSkinComponents();
			foreach (Component c in comps)
			{
				if (c is ContextMenuStrip)
				{
					((ContextMenuStrip)c).Dispose();
				}
			}

			((Form)_form).Close();

			// The Load handler is unhooked before the page control is disposed.
			if (_pageControl != null)
			{
				_pageControl.Load -= new EventHandler(_pageControl_Load);
				_pageControl.Dispose();
			}

			// Each host is disposed, then the collection is cleared and nulled; afterwards
			// ContainsComponentHost returns false and most other members fail.
			foreach (ComponentHost ch in _components)
			{
				ch.Dispose();
			}
			_components.Clear();
			_components = null;

			_originalForm = null;
			_pageControl = null;
			_form = null;
		}

		#endregion

		#region события

		/// <summary>
		/// Only a newly added TreeView service triggers a rebuild; every other service type is
		/// ignored.
		/// </summary>
		private void _fhm_ServiceAdded(object sender, ServiceAddedEventArgs e)
		{
			if (e.Type == typeof(TreeView))
			{
				UpdateTreeView();
			}
		}

		private void _pageControl_Load(object sender, EventArgs e)
		{
			// Redraws the form once the page control has loaded.
			_form.RaiseDrawOSD("_pageControl_Load");
		}

		#endregion
	}
}
