/*
 * Coordinates the FormHost designers for a skin being edited. It creates them from forms and
 * routes selection between a tree view, a combo box and a property grid that are registered as
 * services. It also records cut/paste moves, property edits and definition changes as nodes on the
 * RudoTree. Selection flows through Select, which updates the form host and each registered view.
 * Because those views raise events that call Select again, a flag stops the loop. When the
 * RudoTree reports Done, the affected forms are redrawn, their hosts refreshed and the last
 * touched component reselected. A ComponentDesignChanged from any host surfaces as NeedSave.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Windows.Forms.Design;

using DaldeRix;
using DaldeRix.Skins;
using System.Drawing;

namespace DaldeRix.SkinEditor.Design
{
	public class FormHostManager
	{
		/// <summary>
		/// Host marked by Cut and read by PasteTo; a paste that actually moves the component sets
		/// it back to null.
		/// </summary>
		private ComponentHost		_cutComponent;
		private SkinObjectCollection	_copiedProperties;

		private SkinDefinition		_definition;
		private List<FormHost>		_formHostes;

		private ImageListHost		_imageListHost;
		
		/// <summary>
		/// Form host whose combo box was last filled. Select calls UpdateComboBox only when the
		/// selected form differs from this one, and Clear resets it so the next selection refills
		/// the list.
		/// </summary>
		private FormHost			_lastSelectedForm;
		/// <summary>
		/// Test forms shown through ShowTestForm that have not closed yet; form_FormClosed removes
		/// each one.
		/// </summary>
		private List<SkinForm>		_openedTestForms;

		/// <summary>
		/// Reentrancy guard, false while Select runs. The tree view, combo box and grid changes
		/// made inside Select raise events that call Select again; those calls return at once.
		/// </summary>
		private bool				_select;
		/// <summary>
		/// One service per Type key, found only by the exact key it was registered under.
		/// </summary>
		private Dictionary<Type, object> _services;

		private RudoTree _rudoTree;

		public FormHostManager()
		{
			_cutComponent = null;
			_copiedProperties = null;

			_definition = SkinDefinition.Undefined;
			_formHostes = new List<FormHost>();

			_lastSelectedForm = null;
			_imageListHost = new ImageListHost();
			_openedTestForms = new List<SkinForm>();

			_rudoTree = new RudoTree();
			// After the tree finishes an operation, _rudoTree_Done redraws the touched forms and
			// reselects a component.
			_rudoTree.Done += new DoneEventHandler(_rudoTree_Done);
			_services = new Dictionary<Type, object>();
			_select = true;
		}
	
		internal ComponentHost CutComponent
		{
			get
			{
				return _cutComponent;
			}
			set
			{
				_cutComponent = value;
			}
		}
		
		internal SkinObjectCollection CopiedProperties
		{
			get
			{
				return _copiedProperties;
			}
			set
			{
				_copiedProperties = value;
			}
		}

		public SkinDefinition Definition
		{
			get
			{
				return _definition;
			}
			private set
			{
				// Assigning an equal definition does nothing: no border resize and no
				// DefinitionChanged.
				if(_definition != value)
				{
					_definition = value;
					// The page control border depends on the definition, so every open host is
					// resized before listeners hear of the change.
					foreach(FormHost formHost in _formHostes)
					{
						formHost.PageControl.ChangeBorderSize();
					}
					OnDefinitionChanged();
				}
			}
		}

		public FormHost[] FormHostes
		{
			get
			{
				// Returns a copy, so callers can iterate it while hosts are added or cleared.
				return _formHostes.ToArray();
			}
		}

		internal ImageListHost ImageListHost
		{
			get
			{
				return _imageListHost;
			}
		}

		public event EventHandler DefinitionChanged;
		public event EventHandler NeedSave;
		public event SelectedChangedEventHandler SelectedChanged;
		public event ServiceAddedEventHandler ServiceAdded;

		public RudoTree RudoTree
		{
			get
			{
				return _rudoTree;
			}
		}

		public ImageList TypeImageList
		{
			get
			{
				return _imageListHost.ImageList;
			}
		}

		/// <summary>
		/// The service's runtime type must equal the key or derive from it. IsSubclassOf is false
		/// for interfaces, so an interface key is rejected. For example, a TreeView can be
		/// registered under typeof(Control), but a Control cannot be registered under
		/// typeof(TreeView). A second service for the same key throws. OnServiceAdded then hooks
		/// the events of TreeView, ComboBox and PropertyGrid keys.
		/// </summary>
		public void AddService(Type type, object service)
		{
			if(service == null)
				throw new ArgumentNullException("service");

			Type t = service.GetType();
			if(t != type && !t.IsSubclassOf(type))
				throw new ArgumentException("'service' isn't a '" + type.FullName + "'");

			if(this.GetService(type) != null)
				throw new ArgumentException("Service whith type '" + type.FullName + "' already exists.");
	
			_services.Add(type, service);
			this.OnServiceAdded(new ServiceAddedEventArgs(type, service));
		}

		public object GetService(Type type)
		{
			// An unregistered type yields null rather than an exception, so callers can test with
			// "is".
			if(_services.TryGetValue(type, out object value) == false)
				return null;

			return value;
		}

		/// <summary>
		/// Applies the definition through the private setter, then records a Property Rudo on this
		/// manager with the old and new values. The PropertyDescriptor built at runtime names the
		/// Definition property that the Rudo refers to.
		/// </summary>
		public void ChangeDefinition(SkinDefinition definition)
		{
			SkinDefinition oldDefinition = this.Definition;

			this.Definition = definition;

			PropertyDescriptor propDesc = TypeDescriptor.CreateProperty(this.GetType(), "Definition", typeof(SkinDefinition));
			Rudo rudo = new Rudo(RudoType.Property, null, null, propDesc, this, false, oldDefinition, false, definition);

			RudoCollection rudoes = new RudoCollection();
			rudoes.Add(rudo);

			RudoNode node = new RudoNode(RudoNodeType.ChangeDefinition, rudoes);

			this.RudoTree.AddNode(node);
		}

		public void CloseAllTestForm()
		{
			// Close raises FormClosed, and its handler removes the form from _openedTestForms. The
			// loop therefore runs over a copy so the live list can change during it.
			SkinForm[] testForms = new SkinForm[_openedTestForms.Count];
			_openedTestForms.CopyTo(testForms);

			foreach(SkinForm form in testForms)
			{
				// A form owned by another thread has to be closed on that thread, through Invoke.
				if(form.InvokeRequired)
				{
					form.Invoke(new SimpleHandler(form.Close));
				}
				else
				{
					form.Close();
				}
			}
		}

		internal void ShowTestForm(SkinForm form)
		{
			// Registration happens before ShowDialog because that call blocks until the form
			// closes.
			form.FormClosed += new FormClosedEventHandler(form_FormClosed);
			_openedTestForms.Add(form);
			form.CreateControl();
			form.Location = new System.Drawing.Point(100, 100);
			// Manual start position makes the form honour the (100, 100) location set just above.
			form.StartPosition = FormStartPosition.Manual;
			// Any exception thrown while the modal form runs is swallowed here.
			try
			{
				form.ShowDialog();
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Disposes and drops every host. Services, the cut mark and the RudoTree are left as they
		/// are.
		/// </summary>
		public void Clear()
		{
			_lastSelectedForm = null;
			foreach(FormHost formHost in _formHostes)
			{
				formHost.Dispose();
			}
			_formHostes.Clear();
		}

		/// <summary>
		/// Builds one menu item per creatable type, tagged with that Type. Each item is enabled
		/// only if the given host's CanAdd accepts the type. The "ToolPanel" caption creates a
		/// SkinToolStrip.
		/// </summary>
		public ToolStripMenuItem[] CreateAddItems(ComponentHost componentHost)
		{
			List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

			ToolStripMenuItem item = new ToolStripMenuItem("Form");
			item.Image = _imageListHost.GetTypeImage(typeof(SkinForm));
			item.Tag = typeof(SkinForm);
			item.Enabled = componentHost.CanAdd(typeof(SkinForm));
			items.Add(item);

			item = new ToolStripMenuItem("HitButton");
			item.Image = _imageListHost.GetTypeImage(typeof(HitButton));
			item.Tag = typeof(HitButton);
			item.Enabled = componentHost.CanAdd(typeof(HitButton));
			items.Add(item);

			item = new ToolStripMenuItem("HitPanel");
			item.Image = _imageListHost.GetTypeImage(typeof(HitPanel));
			item.Tag = typeof(HitPanel);
			item.Enabled = componentHost.CanAdd(typeof(HitPanel));
			items.Add(item);

			item = new ToolStripMenuItem("Panel");
			item.Image = _imageListHost.GetTypeImage(typeof(SkinPanel));
			item.Tag = typeof(SkinPanel);
			item.Enabled = componentHost.CanAdd(typeof(SkinPanel));
			items.Add(item);

			item = new ToolStripMenuItem("ToolPanel");
			item.Image = _imageListHost.GetTypeImage(typeof(SkinToolStrip));
			item.Tag = typeof(SkinToolStrip);
			item.Enabled = componentHost.CanAdd(typeof(SkinToolStrip));
			items.Add(item);

			return items.ToArray();
		}

		/// <summary>
		/// Every host's design changes are routed to NeedSave through
		/// formHost_ComponentDesignChanged.
		/// </summary>
		private FormHost CreateFormHost(SkinForm form)
		{
			FormHost formHost = new FormHost(this, form);
			_formHostes.Add(formHost);
			formHost.ComponentDesignChanged += new ComponentHostEventHandler(formHost_ComponentDesignChanged);
			return formHost;
		}

		/// <summary>
		/// All hosts are created first so that ResetPropertyOtherForms hands each form the complete
		/// list. Then every host is initialized, then every form shown, and only then are the skins
		/// applied. The returned array holds all hosts, including ones created by earlier calls.
		/// </summary>
		public FormHost[] CreateFormHosts(SkinForm[] forms, SkinObjectCollection skins)
		{
			foreach(SkinForm form in forms)
			{
				CreateFormHost(form);
			}
			ResetPropertyOtherForms();

			foreach(FormHost formHost in this.FormHostes)
			{
				formHost.Initialize();
			}
			foreach(FormHost formHost in this.FormHostes)
			{
				formHost.Form.Show();
			}
			if(skins != null)
			{
				foreach(FormHost formHost in this.FormHostes)
				{
					formHost.SetSkin(skins);
				}
			}
			return this.FormHostes;
		}
	
		public FormHost GetFormHost(ComponentHost componentHost)
		{
			foreach(FormHost formHost in _formHostes)
			{
				// Linear search; null when no host owns the component host.
				if(formHost.ContainsComponentHost(componentHost) == true)
					return formHost;
			}
			return null;
		}

		private FormHost GetFormHost(ExForm form)
		{
			foreach(FormHost formHost in _formHostes)
			{
				// Matches by reference to the hosted form.
				if(formHost.Form == form)
					return formHost;
			}
			return null;
		}

		/// <summary>
		/// Both owning hosts are looked up before _cutComponent changes. This lets the old and new
		/// tree views be refreshed so the cut mark moves, with a single refresh when both are in
		/// the same host. Passing null only clears the mark.
		/// </summary>
		internal void Cut(ComponentHost componentHost)
		{
			FormHost oldFormHost = null;
			if(_cutComponent != null)
			{
				oldFormHost = GetFormHost(_cutComponent);
			}

			FormHost newFormHost = null;
			if(componentHost != null)
			{
				newFormHost = GetFormHost(componentHost);
			}

			_cutComponent = componentHost;

			if(newFormHost != null)
			{
				newFormHost.UpdateTreeView();
			}
			if(oldFormHost != null)
			{
				if(newFormHost != oldFormHost)
				{
					oldFormHost.UpdateTreeView();
				}
			}
		}

		internal void PasteTo(ComponentHost componentHost)
		{
			bool result = false;

			// Kept in a local because a successful paste clears _cutComponent.
			ComponentHost cutParentHost = this.CutComponent;
			// Climbs from the target through ParentHost until a host accepts the cut component.
			// For example, if the clicked host and its parent both refuse, the grandparent is
			// tried. If no ancestor accepts, nothing happens.
			while((componentHost != null) && componentHost.CanPaste(cutParentHost) == false)
			{
				componentHost = componentHost.ParentHost;
			}

			if(componentHost == null)
			{
				return;
			}

			if(CutComponent.Component is Control)
			{
				result = PasteTo_Control(componentHost);
			}
			else if(CutComponent.Component is ToolStripItem)
			{
				result = PasteTo_ToolStripItem(componentHost);
			}
			else
			{
				throw new ArgumentException(FormHost.ARGEX_COMPONENT_PASTE);
			}

			// Runs only when a move happened. It redraws, flags the design changed, refreshes the
			// tree views and selects the moved component in the new host.
			if(result)
			{
				FormHost oldFormHost = GetFormHost(cutParentHost);
				FormHost newFormHost = GetFormHost(componentHost);

				newFormHost.Form.RaiseDrawOSD("PasteTo");
				newFormHost.RaiseComponentDesignChanged(new ComponentHostEventArgs(componentHost));
				if(oldFormHost != newFormHost)
				{
					oldFormHost.Form.RaiseDrawOSD("PasteTo");
					oldFormHost.RaiseComponentDesignChanged(new ComponentHostEventArgs(cutParentHost));
					oldFormHost.UpdateTreeView();
				}

				newFormHost.UpdateTreeView();

				newFormHost.SelectComponentHost(cutParentHost);
				newFormHost.UpdateComboBox();
			}
		}

		/// <summary>
		/// Returns false, changing nothing, when the control already sits in the target. Otherwise
		/// it snapshots the Controls of both parents before and after the reparent, so each Rudo
		/// holds the old and new child arrays. The host is moved between the Childrens lists and,
		/// across forms, between the hosts' Components. All steps go into one Paste node.
		/// </summary>
		internal bool PasteTo_Control(ComponentHost componentHost)
		{
			ComponentHost cutParentHost = this.CutComponent;
			Control cutControl = (Control)cutParentHost.Component;
			Control parentControl = (Control)componentHost.Component;

			if(cutControl.Parent != parentControl)
			{
				_cutComponent = null;

				FormHost	oldFormHost = GetFormHost(cutParentHost);
				FormHost	newFormHost = GetFormHost(componentHost);

				// 원래의 부모 cutComponent를 반환한다.
				ComponentHost cutComponentHost = oldFormHost.GetComponentHost(cutControl.Parent);
				

				Control		cutComponent = (Control)cutParentHost.Component;
				Control		newParentComponent = (Control)componentHost.Component;
				Control		oldParentComponent = cutComponent.Parent;

				Control[] newParentOldChilds = new Control[newParentComponent.Controls.Count];
				newParentComponent.Controls.CopyTo(newParentOldChilds, 0);

				Control[] oldParentOldChilds = new Control[oldParentComponent.Controls.Count];
				oldParentComponent.Controls.CopyTo(oldParentOldChilds, 0);


				cutComponentHost.Childrens.Remove(cutParentHost);

				// Assigning Parent moves the control out of the old parent's Controls.
				// BringToFront then puts it on top of the z-order in its new parent.
				cutControl.Parent = parentControl;
				cutControl.BringToFront();

				componentHost.Childrens.Add(cutParentHost);

				if(oldFormHost != newFormHost)
				{
					oldFormHost.Components.Remove(cutParentHost);
					newFormHost.Components.Add(cutParentHost);
				}

				Control[] newParentNewChilds = new Control[newParentComponent.Controls.Count];
				newParentComponent.Controls.CopyTo(newParentNewChilds, 0);

				Control[] oldParentNewChilds = new Control[oldParentComponent.Controls.Count];
				oldParentComponent.Controls.CopyTo(oldParentNewChilds, 0);


				PropertyDescriptor propDesc1 = TypeDescriptor.CreateProperty(newParentComponent.GetType(), "Controls", typeof(Control.ControlCollection));
				PropertyDescriptor propDesc2 = TypeDescriptor.CreateProperty(oldParentComponent.GetType(), "Controls", typeof(Control.ControlCollection));

				Rudo rudoParent1 = new Rudo(RudoType.Collection, newFormHost.Form,
					newParentComponent, propDesc1,
					newParentComponent, false,
					newParentOldChilds, false,
					newParentNewChilds);

				Rudo rudoParent2 = new Rudo(RudoType.Collection, oldFormHost.Form,
					oldParentComponent, propDesc2,
					oldParentComponent, false,
					oldParentOldChilds, false,
					oldParentNewChilds);

				RudoCollection rudoes = new RudoCollection();

				rudoes.Add(rudoParent2);
				rudoes.Add(rudoParent1);

				rudoes.Add(new Rudo(RudoType.Remove, null, null,
					null, cutComponentHost.Childrens, false, null, false, cutParentHost));

				rudoes.Add(new Rudo(RudoType.Add, null, null,
					null, componentHost.Childrens, false, null, false, cutParentHost));


 				// The Components lists change only when the paste crosses forms, so these Rudo
 				// entries are added only then.
 				if(oldFormHost != newFormHost)
 				{
					rudoes.Add(new Rudo(RudoType.Remove, null, null,
						null, oldFormHost.Components, false, null, false, cutParentHost));

					rudoes.Add(new Rudo(RudoType.Add, null, null,
						null, newFormHost.Components, false, null, false, cutParentHost));

				}
		
				RudoNode node = new RudoNode(RudoNodeType.Paste, rudoes,
					"Paste control from '" + oldParentComponent.Name + 
					"' to '" + newParentComponent.Name + "'");

				this.RudoTree.AddNode(node);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns false when the item's owner is already the target. Otherwise
		/// FormHost.ChangeLocation_ToolStripItem performs the move at Point.Empty and returns the
		/// Rudo entries, which are wrapped in one Paste node.
		/// </summary>
		internal bool PasteTo_ToolStripItem(ComponentHost componentHost)
		{
			ComponentHost cutComponentHost = this.CutComponent;
			ToolStripItem cutComponent = (ToolStripItem)cutComponentHost.Component;
			Control parentComponent = (Control)componentHost.Component;

			if(cutComponent.Owner != parentComponent)
			{
				_cutComponent = null;

				RudoCollection rudoes = FormHost.ChangeLocation_ToolStripItem(
					GetFormHost(cutComponentHost),
					cutComponentHost,
					parentComponent,
					Point.Empty);

				Control newParentComponent = (Control)componentHost.Component;
				Control oldParentComponent = parentComponent;

				RudoNode node = new RudoNode(RudoNodeType.Paste, rudoes,
					"Paste component from '" + oldParentComponent.Name + 
					"' to '" + newParentComponent.Name + "'");

				this.RudoTree.AddNode(node);
				return true;
			}
			return false;
		}
		
		public void ExportToFolder(DirectoryInfo dir)
		{
			foreach(FormHost formHost in _formHostes)
			{
				// One subfolder per form, named after FormName. CreateSubdirectory keeps a folder
				// that already exists.
				DirectoryInfo childDir = dir.CreateSubdirectory(formHost.FormName);
				formHost.ExportToFolder(childDir);
			}
		}

		public void ImportFromFolder(DirectoryInfo dir)
		{
			foreach(FormHost formHost in _formHostes)
			{
				// Forms without a matching subfolder are skipped. NeedSave is raised even if no
				// folder matched.
				string path = dir.FullName + @"\" + formHost.FormName;
				if(Directory.Exists(path) == true)
				{
					DirectoryInfo childDir = Directory.CreateDirectory(path);
					formHost.ImportFromFolder(childDir);
				}
			}
			this.OnNeedSave();
		}

		public ComponentHost[] GetAllComponents()
		{
			List<ComponentHost> allComponentHostes = new List<ComponentHost>();
			foreach(FormHost formHost in _formHostes)
			{
				// Flattens the component hosts of every form into one array.
				allComponentHostes.AddRange(formHost.Components.ToArray());
			}
			return allComponentHostes.ToArray();
		}

		/// <summary>
		/// Collects every edited component, then walks up the grid items. Values may be
		/// SkinTypeDescriptor wrappers, the object Select puts in the grid, so they are unwrapped
		/// before comparing. For a nested item such as a font size, the walk passes the font value
		/// and stops at the item whose value wraps the edited control.
		/// </summary>
		private Component GetComponentFromGridItem(GridItem item)
		{
			
			var components = GetAllComponents();
			var targets = new List<Component>(components.Length);
			foreach(var component in components)
				targets.Add(component.Component);

			
			GridItem controlItem = item;
			object componentObj = null;

			// Walk up the grid items until the value is one of the edited components; if none is
			// found before the root, null is returned.
			while(true)
			{
				if(controlItem == null)
					return null;
				componentObj = controlItem.Value;
				if(componentObj is SkinTypeDescriptor)
				{
					componentObj = ((SkinTypeDescriptor)componentObj).Object;
				}

				if(componentObj is Component && targets.Contains(componentObj as Component))
					break;

				controlItem = controlItem.Parent;
			}

			return (Component)componentObj;
		}

		/// <summary>
		/// The first host that knows the component wins. Both out values are null when none does.
		/// </summary>
		private bool FindComponentHost(Component component, out FormHost formHost, out ComponentHost componentHost)
		{
			foreach(FormHost host in _formHostes)
			{
				ComponentHost cHost = host.GetComponentHost(component);
				if(cHost != null)
				{
					formHost = host;
					componentHost = cHost;
					return true;
				}
			}
			formHost = null;
			componentHost = null;
			return false;
		}

		private List<SkinForm> GetAllForms()
		{
			List<SkinForm> formList = new List<SkinForm>(FormHostes.Length);
			foreach(FormHost formHost in this.FormHostes)
			{
				formList.Add((SkinForm)formHost.Form);
			}
			return formList;
		}
		
		/// <summary>
		/// Gives each form the array of all hosted forms, itself included.
		/// </summary>
		private void ResetPropertyOtherForms()
		{
			List<SkinForm> forms = GetAllForms();
			foreach(FormHost formHost in this.FormHostes)
			{
				formHost.Form.SetOtherForms(forms.ToArray());
			}
		}
		
		/// <summary>
		/// Maps each hosted form to its host's FormType; SkinObjectCollection.Create builds the
		/// skins from that map.
		/// </summary>
		public SkinObjectCollection GetSkins()
		{
			Dictionary<SkinForm, Type> formTable = new Dictionary<SkinForm, Type>(_formHostes.Count);
			foreach(FormHost formHost in _formHostes)
			{
				formTable.Add((SkinForm)formHost.Form, formHost.FormType);
			}
			return SkinObjectCollection.Create(formTable);
		}

		public Image GetTypeImage(Type type)
		{
			return _imageListHost.GetTypeImage(type);
		}

		public int GetTypeImageIndex(Type type)
		{
			return _imageListHost.GetTypeIndex(type);
		}
		
		/// <summary>
		/// Works only when a PropertyGrid service exists and the selected item belongs to an edited
		/// component. The value before the reset is compared by reference afterwards. A Rudo is
		/// recorded only when CreateFromGridItem returns one, but the redraw and change
		/// notification run in any case.
		/// </summary>
		public void ResetSelectedProperty()
		{
			if(GetService(typeof(PropertyGrid)) is PropertyGrid propertyGrid)
			{
				GridItem item = propertyGrid.SelectedGridItem;

				Component itemComp = GetComponentFromGridItem(item);

				if(itemComp != null)
				{
					if(FindComponentHost(itemComp, out FormHost formHost, out ComponentHost componentHost))
					{
						object oldValue = item.Value;

						propertyGrid.ResetSelectedProperty();

						if(item.Value != oldValue)
						{
							RudoCollection rudoes = new RudoCollection();
							Rudo rudo = Rudo.CreateFromGridItem(formHost.Form, itemComp, item, oldValue);
							if(rudo != null)
							{
								rudoes.Add(rudo);

								RudoNode node = new RudoNode(RudoNodeType.Property, rudoes);
								this.RudoTree.AddNode(node);
							}
	
							formHost.Form.RaiseDrawOSD("ResetSelectedProperty");
							formHost.RaiseComponentDesignChanged(new ComponentHostEventArgs(componentHost));
						}
					}
				}
			}
		}

		public void Select(ComponentHost componentHost)
		{
			if(_select == false)
				return;
			if(componentHost == null)
				return;

			_select = false;

			FormHost formHost = GetFormHost(componentHost);
			ComponentHost selHost = componentHost;
			// A deleted host can't be shown in the designer, so the form's own host is selected
			// there. The tree, combo box and grid still receive componentHost.
			if(selHost.IsDeleted)
			{
				selHost = formHost.GetComponentHost(formHost.Form);
			}

			if(formHost.SelectedComponentHost != selHost)
			{
				formHost.SelectComponentHost(selHost);
			}

			if(GetService(typeof(TreeView)) is TreeView treeView)
			{
				// The node is assigned only when it differs, since setting SelectedNode raises
				// AfterSelect.
				if(treeView.SelectedNode == null ||
					treeView.SelectedNode.Tag != componentHost)
				{
					TreeNode node = formHost.GetTreeNode(componentHost);
					treeView.SelectedNode = node;
				}
			}
			
			if(_lastSelectedForm != formHost)
			{
				formHost.UpdateComboBox();
				_lastSelectedForm = formHost;
			}

			if(GetService(typeof(ComboBox)) is ComboBox comboBox)
			{
				if(comboBox.SelectedItem != componentHost)
				{
					comboBox.SelectedItem = componentHost;
				}
			}

			if(GetService(typeof(PropertyGrid)) is PropertyGrid propertyGrid)
			{
				// The grid edits a SkinTypeDescriptor built from the host's Type, and is disabled
				// when CanEdit is false.
				Type type = componentHost.Type;

				SkinTypeDescriptor skinTypeDesc = new SkinTypeDescriptor(componentHost.Component, type);
				propertyGrid.Enabled = componentHost.CanEdit;
				propertyGrid.SelectedObject = skinTypeDesc;
			}

			this.OnSelectedChanged(new SelectedChangedEventArgs(componentHost));

			_select = true;
		}

		public void UpdateTreeView()
		{
			foreach(FormHost formHost in _formHostes)
			{
				formHost.UpdateTreeView();
			}
		}

		protected virtual void OnDefinitionChanged()
		{
			if(DefinitionChanged != null)
				DefinitionChanged(this, EventArgs.Empty);
		}

		protected virtual void OnNeedSave()
		{
			if(this.NeedSave != null)
				NeedSave(this, new EventArgs());
		}

		protected virtual void OnSelectedChanged(SelectedChangedEventArgs e)
		{
			if(SelectedChanged != null)
				SelectedChanged(this, e);
		}

		protected virtual void OnServiceAdded(ServiceAddedEventArgs e)
		{
			// Hooks each known view into selection and editing. Services of other types are only
			// announced through ServiceAdded.
			if(e.Type == typeof(TreeView))
			{
				TreeView treeView = (TreeView)e.Service;
				// The tree shares the type image list, so the indexes from GetTypeImageIndex match
				// its node images.
				treeView.ImageList = _imageListHost.ImageList;
				treeView.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);
			}
			else if(e.Type == typeof(ComboBox))
			{
				ComboBox comboBox = (ComboBox)e.Service;
				comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
			}
			else if(e.Type == typeof(PropertyGrid))
			{
				PropertyGrid propertyGrid = (PropertyGrid)e.Service;
				propertyGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
			}

			if(ServiceAdded != null)
				ServiceAdded(this, e);
		}

		private void form_FormClosed(object sender, FormClosedEventArgs e)
		{
			SkinForm form = (SkinForm)sender;
			_openedTestForms.Remove(form);
			// A new delegate with the same target and method removes the subscription made in
			// ShowTestForm.
			form.FormClosed -= new FormClosedEventHandler(form_FormClosed);
		}

		private void formHost_ComponentDesignChanged(object sender, ComponentHostEventArgs e)
		{
			this.OnNeedSave();
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			Select((ComponentHost)comboBox.SelectedItem);
		}

		private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Continues only when the value really changed: null to non-null or the reverse, or a
			// non-null value that doesn't Equals the old one. Retyping 10 over 10 records nothing.
			if(e.ChangedItem.Value == null && e.OldValue != null || e.ChangedItem.Value != null && !e.ChangedItem.Value.Equals(e.OldValue))
			{
				PropertyGrid propertyGrid = (PropertyGrid)s;

				Component comp = GetComponentFromGridItem(e.ChangedItem);

				if(FindComponentHost(comp, out FormHost formHost, out ComponentHost componentHost) == true)
				{
					RudoCollection rudoes = new RudoCollection();
					Rudo rudo = Rudo.CreateFromGridItem(formHost.Form, comp, e.ChangedItem, e.OldValue);
					if(rudo != null)
					{
						rudoes.Add(rudo);

						RudoNode node = new RudoNode(RudoNodeType.Property, rudoes);
						this.RudoTree.AddNode(node);
					}

					formHost.Form.RaiseDrawOSD("propertyGrid_PropertyValueChanged");
					formHost.RaiseComponentDesignChanged(new ComponentHostEventArgs(componentHost));
				}
			}
		}

		/// <summary>
		/// Redraws every touched ExForm. For each touched component it finds the host by reference,
		/// refreshes that form's tree and raises ComponentDesignChanged. The last component handled
		/// is then selected.
		/// </summary>
		private void _rudoTree_Done(object sender, DoneEventArgs e)
		{
			List<ComponentHost> allComponentHosts = new List<ComponentHost>(this.GetAllComponents());
			foreach(Form form in e.Forms)
			{
				if(form is ExForm)
				{
					((ExForm)form).RaiseDrawOSD("_rudoTree_Done");
				}
			}

			ComponentHost lastComponentHost = null;
			foreach(Component component in e.Components)
			{
				ComponentHost found = null;
				foreach(var ch in allComponentHosts)
				{
					if(ch.Component == component)
					{
						found = ch;
						break;
					}
				}

				FormHost formHost = GetFormHost(found);
				formHost.UpdateTreeView();
				formHost.RaiseComponentDesignChanged(new ComponentHostEventArgs(found));
				lastComponentHost = found;
			}

			if(lastComponentHost != null)
			{
				this.Select(lastComponentHost);
			}
		}

		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Each tree node's Tag holds its ComponentHost.
			this.Select((ComponentHost)e.Node.Tag);
		}
	}
}
