/*
 * Coordinates every form designer host of the skin editor. It holds the list of FormHost objects,
 * a registry of editor controls keyed by type, the cut clipboard and the RudoTree. Registering a
 * TreeView, ComboBox or PropertyGrid through AddService wires that control's events back into this
 * class. Clicks in the tree or combo box and edits in the grid therefore all end up in Select or
 * in the property handlers. Paste and property edits are recorded as RudoNode entries, redraw the
 * OSD and raise NeedSave through each host's ComponentDesignChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DaldeRix.Skins;
using System.Drawing;
using System.IO;


namespace DaldeRix.SkinEditor.Design
{
  /// <summary>
  /// Globaler Host aller Formulare
  /// </summary>
  public class GlobalFormHost
  {
    /// <summary>
    /// Initialisiert einen neuen Objektinstanz des Typs GlobalFormHost.
    /// </summary>
    public GlobalFormHost()
    {
        _cutComponent = null;
        _copiedProperties = null;
        _formHostes = new List<FormHost>();
        _lastSelectedForm = null;
        _imageListHost = new ImageListHost();
        _openedTestForms = new List<SkinForm>();
        _rudoTree = new RudoTree();
        // After the RudoTree applies a node, _rudoTree_Done redraws the affected forms, refreshes
        // their trees and selects the last affected component.
        _rudoTree.Done += new DoneEventHandler(_rudoTree_Done);
        _services = new Dictionary<Type, object>();
        // While true, Select may run. Select clears it for its own duration, so the events raised
        // by its own tree view and combo box updates return at once instead of recursing.
        _select = true;
        // Only becomes true once the grid item being edited is allowed to produce a Rudo entry
        // (see propertyGrid_SelectedGridItemChanged and spd_AfterSetValue).
        _setValue = false;
        _oldGridItemSelection = null;
    }


    #region Ereignisse

    /// <summary>
    /// Tritt ein, wenn gespeichert werden muss.
    /// </summary>
    public event EventHandler NeedSave;


    /// <summary>
    /// Löst das Ereignis NeedSave aus.
    /// </summary>
    protected virtual void OnNeedSave()
    {
        if (NeedSave != null)
            NeedSave(this, new EventArgs());
    }


    /// <summary>
    /// Tritt ein, wenn die Auswahl geändert wurde.
    /// </summary>
    public event SelectedChangedEventHandler SelectedChanged;


    /// <summary>
    /// Löst das Ereignis SelectedChanged aus.
    /// </summary>
    protected virtual void OnSelectedChanged(SelectedChangedEventArgs e)
    {
        if (SelectedChanged != null)
            SelectedChanged(this, e);
    }


    /// <summary>
    /// Tritt ein, wenn ein Dienst hinzugefügt wurde.
    /// </summary>
    public event ServiceAddedEventHandler ServiceAdded;


    /// <summary>
    /// Löst das Ereignis ServiceAdded aus.
    /// </summary>
    protected virtual void OnServiceAdded(ServiceAddedEventArgs e)
    {
      // Dispatch is on the exact type the service was registered under. The tree view gets the
      // shared image list so node image indexes from GetTypeImageIndex resolve. These hooks are
      // attached before outside ServiceAdded subscribers are notified.
      if (e.Type == typeof(TreeView))
      {
        TreeView tv = (TreeView)e.Service;
        tv.ImageList = _imageListHost.ImageList;
        tv.AfterSelect += new TreeViewEventHandler(treeView_AfterSelect);        
      }
      else if (e.Type == typeof(ComboBox))
      {
        ComboBox cb = (ComboBox)e.Service;
        cb.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
      }
      else if (e.Type == typeof(PropertyGrid))
      {
        PropertyGrid pg = (PropertyGrid)e.Service;
        pg.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
        pg.SelectedGridItemChanged += new SelectedGridItemChangedEventHandler(propertyGrid_SelectedGridItemChanged);
      }

      if (ServiceAdded != null)
        ServiceAdded(this, e);
    }

    #endregion



    #region Eigenschaften

    /// <summary>
    /// Host marked by Cut. PasteTo takes it and resets it to null, and passing null to Cut clears
    /// it.
    /// </summary>
    ComponentHost _cutComponent;


    /// <summary>
    /// Liefert oder setzt den ausgeschnittenen Steuerelementhost für die Zwischenablage.
    /// </summary>
    internal ComponentHost CutComponent
    {
      get { return _cutComponent; }
      set { _cutComponent = value; }
    }

    SkinObjectCollection _copiedProperties;


    /// <summary>
    /// Liefert oder setzt die kopierten Eigenschaften.
    /// </summary>
    internal SkinObjectCollection CopiedProperties
    {
      get { return _copiedProperties; }
      set { _copiedProperties = value; }
    }

    List<FormHost> _formHostes;


    /// <summary>
    /// Liefert die Form Hostes.
    /// </summary>
    public FormHost[] FormHostes
    {
      // Returns a copy, so callers cannot add or remove hosts behind this class's back.
      get { return _formHostes.ToArray(); }
    }

    /// <summary>
    /// Form host whose components were last loaded into the combo box. Select refills the combo box
    /// only when the selection moves to a different form host.
    /// </summary>
    FormHost _lastSelectedForm;
    ImageListHost _imageListHost;

    
    /// <summary>
    /// Liefert den ImageListHost.
    /// </summary>
    internal ImageListHost ImageListHost
    {
      get { return _imageListHost; }
    }

    /// <summary>
    /// Test forms currently shown. ShowTestForm adds to it and form_FormClosed removes from it.
    /// </summary>
    List<SkinForm> _openedTestForms;
    RudoTree _rudoTree;


    /// <summary>
    /// Liefert den RudoTree.
    /// </summary>
    public RudoTree RudoTree
    {
      get { return _rudoTree; }
    }

    /// <summary>
    /// One service per exact type key. A control registered under a base type is found only by that
    /// base type.
    /// </summary>
    Dictionary<Type, object> _services;
    bool _select;


    /// <summary>
    /// Liefert die TypeImageList.
    /// </summary>
    public ImageList TypeImageList
    {
      get { return _imageListHost.ImageList; }
    }

    bool _setValue;
    /// <summary>
    /// Last non-null OldSelection seen by the grid selection handler. Once set, transitions
    /// reported with a null OldSelection are ignored.
    /// </summary>
    GridItem _oldGridItemSelection;

    #endregion



    #region Methoden

    /// <summary>
    /// Registers an editor control. The service must be non-null and of the given type or a
    /// subclass of it. IsSubclassOf does not consider interfaces, so passing an interface type
    /// throws. A second registration for the same type throws instead of replacing the first.
    /// </summary>
    public void AddService(Type type, object service)
    {
      if (service == null)
        throw new ArgumentNullException("service");

      Type servt = service.GetType();
      if (servt != type && !servt.IsSubclassOf(type))
        throw new ArgumentException("'service' isn't a '" + type.FullName + "'");

      if (GetService(type) != null)
        throw new ArgumentException("Service whith type '" + type.FullName + "' already exists.");

      _services.Add(type, service);
      OnServiceAdded(new ServiceAddedEventArgs(type, service));
    }


    /// <summary>
    /// Schließt alle Formulare im Testmodus.
    /// </summary>
    public void CloseAllTestForm()
    {
      // Closing fires form_FormClosed, which removes the form from _openedTestForms. The loop
      // therefore runs over a copy, because enumerating the live list while it shrinks would
      // throw.
      SkinForm[] fs = new SkinForm[_openedTestForms.Count];
      _openedTestForms.CopyTo(fs);

      foreach(SkinForm form in fs)
        form.Close();
    }


    /// <summary>
    /// Disposes every form host and forgets the selection state, leaving the registered services in
    /// place.
    /// </summary>
    public void ClearFormHostes()
    {
      _oldGridItemSelection = null;
      ComboBox combBox = (ComboBox)GetService(typeof(ComboBox));
      PropertyGrid propertyGrid = (PropertyGrid)GetService(typeof(PropertyGrid));
      TreeView treeView = (TreeView)GetService(typeof(TreeView));

      _lastSelectedForm = null;
      foreach (FormHost form in _formHostes)
        form.Dispose();

      _formHostes.Clear();

      // The second collection reclaims objects whose finalizers ran during
      // WaitForPendingFinalizers.
      GC.Collect();
      GC.WaitForPendingFinalizers();
      GC.Collect();
    }


    /// <summary>
    /// Builds one menu item per addable type. Tag carries the Type to create, and each item is
    /// enabled only if the target host accepts that type. The item labelled "Panel" maps to
    /// SkinPanel.
    /// </summary>
    public ToolStripMenuItem[] CreateAddItems(ComponentHost componentHost)
    {
      List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

      ToolStripMenuItem menuItem = new ToolStripMenuItem("HitButton");
      menuItem.Image = _imageListHost.GetTypeImage(typeof(HitButton));
      menuItem.Tag = typeof(HitButton);
      menuItem.Enabled = componentHost.CanAdd(typeof(HitButton));
      items.Add(menuItem);

      menuItem = new ToolStripMenuItem("HitPanel");
      menuItem.Image = _imageListHost.GetTypeImage(typeof(HitPanel));
      menuItem.Tag = typeof(HitPanel);
      menuItem.Enabled = componentHost.CanAdd(typeof(HitPanel));
      items.Add(menuItem);

      menuItem = new ToolStripMenuItem("Panel");
      menuItem.Image = _imageListHost.GetTypeImage(typeof(SkinPanel));
      menuItem.Tag = typeof(SkinPanel);
      menuItem.Enabled = componentHost.CanAdd(typeof(SkinPanel));
      items.Add(menuItem);

      return items.ToArray();
    }


    /// <summary>
    /// Registers the new host and subscribes so any design change inside it raises NeedSave.
    /// </summary>
    public FormHost CreateFormHost(SkinForm form)
    {
      FormHost formHost = new FormHost(this, form);
      _formHostes.Add(formHost);
      formHost.ComponentDesignChanged += new ComponentHostEventHandler(formHost_ComponentDesignChanged);
      return formHost;
    }
    

    public FormHost CreateFormHost(SkinForm form, SkinObjectCollection skins)
    {
      FormHost formHost = new FormHost(this, form, skins);
      _formHostes.Add(formHost);
      formHost.ComponentDesignChanged += new ComponentHostEventHandler(formHost_ComponentDesignChanged);
      return formHost;
    }


    /// <summary>
    /// Writes each host into a subdirectory named after its FormName. CreateSubdirectory returns
    /// the existing directory if one is already there.
    /// </summary>
    public void ExportToFolder(DirectoryInfo dir)
    {
      foreach (FormHost formHost in _formHostes)
      {
        DirectoryInfo fd = dir.CreateSubdirectory(formHost.FormName);
        formHost.ExportToFolder(fd);
      }
    }

    public ComponentHost[] GetAllComponents()
    {
      List<ComponentHost> components = new List<ComponentHost>();

      foreach (FormHost formHost in _formHostes)
        components.AddRange(formHost.Components.ToArray());

      return components.ToArray();
    }

    /// <summary>
    /// Finds the hosted component a grid item belongs to by walking up the parents. For example,
    /// editing Font.Size starts at the Size item, whose value is a number, then the Font item,
    /// whose value is a Font. It continues upward until an item whose value, once unwrapped from
    /// SkinTypeDescriptor, is one of the components of GetAllComponents.
    /// </summary>
    private Component GetComponentFromGridItem(GridItem item)
    {
      ComponentHost[] hosts = GetAllComponents();

      List<Component> components = new List<Component>(hosts.Length);
      foreach (ComponentHost host in hosts)
        components.Add(host.Component);

      GridItem i = item;
      object component = null;
      while (true)
      {
        component = i.Value;
        if (component is SkinTypeDescriptor)
          component = ((SkinTypeDescriptor)component).Object;

        if (component is Component && components.Contains(component as Component))
          break;
        else
          i = i.Parent;
      }

      return (Component)component;
    }


    /// <summary>
    /// Linear search over all form hosts. Returns null when no host contains the component host.
    /// </summary>
    public FormHost GetFormHost(ComponentHost componentHost)
    {
      foreach (FormHost formHost in _formHostes)
        if (formHost.ContainsComponentHost(componentHost))
          return formHost;

      return null;
    }


    /// <summary>
    /// Matches by reference to the form object.
    /// </summary>
    private FormHost GetFormHost(ExForm form)
    {
      foreach (FormHost formHost in _formHostes)
        if (formHost.Form == form)
          return formHost;

      return null;
    }


    /// <summary>
    /// Returns null for unregistered types, which is why every caller checks the result before use.
    /// </summary>
    public object GetService(Type type)
    {
      object service;
      if (!_services.TryGetValue(type, out service))
        return null;

      return service;
    }

    /// <summary>
    /// Ruft die aktuellen Skins ab.
    /// </summary>
    /// <returns>Die aktuellen Skins.</returns>
    public SkinObjectCollection GetSkins()
    {
      // Builds a fresh snapshot. Each call creates new SkinObjects from the current state of every
      // form.
      SkinObjectCollection skins = new SkinObjectCollection();

      foreach (FormHost formHost in _formHostes)
      {
        SkinObject skin = SkinObject.CreateSkinObject(formHost.FormName, formHost.FormType, formHost.Form);
        skins.Add(skin);
      }

      return skins;
    }

    /// <summary>
    /// Gibt das Typ-Image für einen Typ zurück.
    /// </summary>
    /// <param name="type">Type, für den das Symbol zurückgegeben werden kann.</param>
    public Image GetTypeImage(Type type)
    {
      return _imageListHost.GetTypeImage(type);
    }

    /// <summary>
    /// Index into the same ImageList that OnServiceAdded assigns to the tree view.
    /// </summary>
    public int GetTypeImageIndex(Type type)
    {
      return _imageListHost.GetTypeIndex(type);
    }


    /// <summary>
    /// Counterpart of ExportToFolder. Only hosts with a matching subfolder are imported; the others
    /// keep their state.
    /// </summary>
    public void ImportFromFolder(DirectoryInfo dir)
    {
      foreach (FormHost formHost in _formHostes)
      {
        string subdir = dir.FullName + "\\" + formHost.FormName;
        if (Directory.Exists(subdir))
        {
          // On an existing path, CreateDirectory just returns its DirectoryInfo.
          DirectoryInfo fd = Directory.CreateDirectory(subdir);
          formHost.ImportFromFolder(fd);
        }
      }

      // Raised once after the loop, even if no subfolder matched.
      OnNeedSave();
    }


    /// <summary>
    /// Wählt einen ComponentHost aus.
    /// </summary>
    /// <param name="componentHost">ComponentHost, der ausgewählt werden soll.</param>
    public void Select(ComponentHost componentHost)
    {
      if (!_select)
        return;

      #region Sicherheitsabfragen

      if (componentHost == null)
        return;

      #endregion

      // Setting treeView.SelectedNode or comboBox.SelectedItem below fires AfterSelect or
      // SelectedIndexChanged, which call Select again. Those nested calls return at the first
      // check.
      _select = false;

      FormHost formHost = GetFormHost(componentHost);

      ComponentHost host = componentHost;
      // A deleted host cannot be selected on the form, so the form's own host is selected there
      // instead. The tree, combo box and grid still receive the host that was passed in.
      if (host.IsDeleted)
        host = formHost.GetComponentHost(formHost.Form);

      if (formHost.SelectedComponentHost != host)
        formHost.SelectComponentHost(host);

      TreeView treeView = (TreeView)GetService(typeof(TreeView));
      // The node is changed only when it differs, which avoids needless AfterSelect events.
      if (treeView != null && (treeView.SelectedNode == null || treeView.SelectedNode.Tag != componentHost))
      {
        TreeNode node = formHost.GetTreeNode(componentHost);
        treeView.SelectedNode = node;
      }

      if (_lastSelectedForm != formHost)
      {
        formHost.UpdateComboBox();
        _lastSelectedForm = formHost;
      }

      ComboBox comboBox = (ComboBox)GetService(typeof(ComboBox));
      if (comboBox != null && comboBox.SelectedItem != componentHost)
        comboBox.SelectedItem = componentHost;

      PropertyGrid propertyGrid = (PropertyGrid)GetService(typeof(PropertyGrid));
      if (propertyGrid != null)
      {
        Type filterType;
        // The form itself is shown with its properties filtered to SkinForm unless the original
        // form is an OSDForm. Child components are always filtered by their runtime type.
        if (componentHost.Component == formHost.Form && !(formHost.OriginalForm is OSDForm))
          filterType = typeof(SkinForm);
        else
          filterType = componentHost.Component.GetType();

        SkinTypeDescriptor desc = new SkinTypeDescriptor(componentHost.Component, filterType);

        // Hosts that cannot be edited are shown in a disabled grid, so their values are visible
        // but not changeable.
        propertyGrid.Enabled = componentHost.CanEdit;
        propertyGrid.SelectedObject = desc;
      }

      OnSelectedChanged(new SelectedChangedEventArgs(componentHost));

      _select = true;
    }

    /// <summary>
    /// Aktualisiert alle TreeViews.
    /// </summary>
    public void UpdateTreeView()
    {
      foreach (FormHost formHost in _formHostes)
        formHost.UpdateTreeView();
    }

    #endregion



    #region interne Methoden

    /// <summary>
    /// Schneidet einen Steuerelementhost aus und fügt ihn in die Zwischenablage ein.
    /// </summary>
    /// <param name="componentHost">Steuerelementhost, der ausgeschnitten werden soll.</param>
    internal void Cut(ComponentHost componentHost)
    {
      // Remembers the previously cut host's form, so both the old and the new form trees are
      // redrawn to show the changed cut state.
      FormHost oldFormHost = null;
      if (_cutComponent != null)
        oldFormHost = GetFormHost(_cutComponent);

      FormHost newFormHost = null;
      if (componentHost != null)
        newFormHost = GetFormHost(componentHost);

      _cutComponent = componentHost;

      if (newFormHost != null)
        newFormHost.UpdateTreeView();

      // Skips a second refresh when both hosts live in the same form.
      if (oldFormHost != null && newFormHost != oldFormHost)
        oldFormHost.UpdateTreeView();
    }


    /// <summary>
    /// Fügt den ausgeschnittenen Steuerelementhost auf dem Zielelementhost ein.
    /// </summary>
    /// <param name="componentHost">Der Ziel-Steuerelementhost.</param>
    internal void PasteTo(ComponentHost componentHost)
    {
      #region auf sich selbst einfügen?

      // Requires a prior Cut. The component being moved is _cutComponent, and the target is the
      // host passed in.
      ComponentHost host = _cutComponent;
      Control cControl = (Control)(object)host.Component;
      Control cHost = (Control)(object)componentHost.Component;

      // Pasting onto the current parent does nothing, and the component stays marked as cut.
      if (cControl.Parent == cHost)
        return;

      #endregion

      _cutComponent = null;

      FormHost afh = GetFormHost(host); // afh = alte FormHost
      FormHost nfh = GetFormHost(componentHost); // nfh = neue FormHost

      // Host of the control's current parent, whose Childrens list loses the moved host.
      ComponentHost acomp = afh.GetComponentHost((Component)cControl.Parent); // acomp = alter Eltern haben

      Control ac = (Control)(object)host.Component; // ac = altes Control
      Control nc = (Control)(object)componentHost.Component; // nc = neues Control
      Control accp = ac.Parent; // accp = altes Control Parent

      // Snapshots of both parents' Controls before the move, paired below with snapshots taken
      // after it, become the Rudo entries for the control collections.
      Control[] ancc = new Control[nc.Controls.Count];
      nc.Controls.CopyTo(ancc, 0);

      Control[] accpc = new Control[accp.Controls.Count];
      accp.Controls.CopyTo(accpc, 0);
      

      ComponentHost[] nfarr = nfh.Components.ToArray();
      ComponentHost[] afarr = afh.Components.ToArray();

      ComponentHost[] nharr = componentHost.Childrens.ToArray();
      ComponentHost[] aharr = acomp.Childrens.ToArray();
                  
      acomp.Childrens.Remove(host);
      // Reparenting moves the control between the two Controls collections. BringToFront then puts
      // it on top of the z-order in its new parent.
      cControl.Parent = cHost;
      cControl.BringToFront();

      componentHost.Childrens.Add(host);

      // The host is moved between form host component lists only when the paste crosses forms.
      if (afh != nfh)
      {
        afh.Components.Remove(host);
        nfh.Components.Add(host);
      }


      Control[] anccn = new Control[nc.Controls.Count];
      nc.Controls.CopyTo(anccn, 0);

      Control[] accpcn = new Control[accp.Controls.Count];
      accp.Controls.CopyTo(accpcn, 0);


      ComponentHost[] nfarrn = nfh.Components.ToArray();
      ComponentHost[] afarrn = afh.Components.ToArray();

      ComponentHost[] nharrn = componentHost.Childrens.ToArray();
      ComponentHost[] aharrn = acomp.Childrens.ToArray();

      #region Rudo

      #region control propertys

      PropertyDescriptor nc_pd = TypeDescriptor.CreateProperty(nc.GetType(), "Controls", typeof(Control.ControlCollection), new Attribute[0]);      
      PropertyDescriptor acp_pd = TypeDescriptor.CreateProperty(accp.GetType(), "Controls", typeof(Control.ControlCollection), new Attribute[0]);

      Rudo nrudo = new Rudo(RudoType.Collection, nfh.Form, nc, nc_pd, nc, false, ancc, false, anccn);
      Rudo arudo = new Rudo(RudoType.Collection, afh.Form, accp, acp_pd, accp, false, accpc, false, accpcn);

      #endregion

      // One Paste node groups every change: both Controls collections, the Childrens remove/add
      // pair and, when crossing forms, the Components remove/add pair.
      RudoCollection col = new RudoCollection();

      col.Add(arudo);
      col.Add(nrudo);
      
      PropertyDescriptor nh_pd = TypeDescriptor.CreateProperty(typeof(ComponentHost), "Childrens", typeof(ComponentHostCollection), new Attribute[0]);
      PropertyDescriptor nf_pd = TypeDescriptor.CreateProperty(typeof(FormHost), "Components", typeof(ComponentHostCollection), new Attribute[0]);

      col.Add(new Rudo(RudoType.Remove, null, null, null, acomp.Childrens, false, null, false, host));
      col.Add(new Rudo(RudoType.Add, null, null, null, componentHost.Childrens, false, null, false, host));

      if (afh != nfh)
      {
        col.Add(new Rudo(RudoType.Remove, null, null, null, afh.Components, false, null, false, host));
        col.Add(new Rudo(RudoType.Add, null, null, null, nfh.Components, false, null, false, host));
      }
                  
      RudoTree.AddNode(new RudoNode(RudoNodeType.Paste, col, "Paste control from '" + accp.Name + "' to '" + nc.Name + "'"));

      #endregion


      // Redraws the OSD and raises ComponentDesignChanged, which reaches NeedSave through
      // formHost_ComponentDesignChanged. The old form gets the same treatment only when it
      // differs.
      nfh.Form.RaiseDrawOSD();
      nfh.RaiseComponentDesignChanged(new ComponentHostEventArgs(componentHost));

      if (afh != nfh)
      {
        afh.Form.RaiseDrawOSD();
        afh.RaiseComponentDesignChanged(new ComponentHostEventArgs(host));

        afh.UpdateTreeView();
      }

      nfh.UpdateTreeView();

      // Leaves the pasted component selected in its new form.
      nfh.SelectComponentHost(host);
      nfh.UpdateComboBox();
    }


    internal void ShowTestForm(SkinForm form)
    {
      // Subscribing before showing guarantees the form leaves _openedTestForms when closed.
      form.FormClosed += new FormClosedEventHandler(form_FormClosed);
      _openedTestForms.Add(form);
      form.CreateControl();
      form.Location = new Point(100, 100);
      // Manual start position makes Show keep the Location (100, 100) set above.
      form.StartPosition = FormStartPosition.Manual;
      form.Show();
    }


    private void form_FormClosed(object sender, FormClosedEventArgs e)
    {
      SkinForm form = (SkinForm)sender;
      _openedTestForms.Remove(form);
      // Unsubscribing drops the form's reference to this host.
      form.FormClosed -= form_FormClosed;
    }

    #endregion



    #region Ereignishandler

    private void formHost_ComponentDesignChanged(object sender, ComponentHostEventArgs e)
    {
      OnNeedSave();
    }


    /// <summary>
    /// SelectedItem is null when the combo box is cleared, and Select ignores null.
    /// </summary>
    private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      ComboBox comboBox = (ComboBox)sender;      
      Select((ComponentHost)comboBox.SelectedItem);
    }


    private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
    {
      // Records only after the edited SkinPropertyDescriptor reported AfterSetValue, or when the
      // descriptor is of another kind. Resetting the flag means the next change again needs a
      // fresh AfterSetValue.
      if (!_setValue)
        return;
      _setValue = false;
      PropertyGrid pg = (PropertyGrid)s;
      Component c = GetComponentFromGridItem(e.ChangedItem);
      FormHost fhost = null;
      ComponentHost chost = null;
      // Finds which form host owns the changed component; fhost and chost come from the first
      // match.
      foreach (FormHost host in _formHostes)
      {
        ComponentHost ch = host.GetComponentHost(c);
        if (ch != null)
        {
          fhost = host;
          chost = ch;
          break;
        }
      }

      RudoCollection col = new RudoCollection();
      // CreateFromGridItem may return null. No node is added in that case, but the OSD redraw and
      // design change still happen.
      Rudo r = Rudo.CreateFromGridItem(fhost.Form, c, e.ChangedItem, e.OldValue);
      if (r != null)
      {
        col.Add(r);
        RudoTree.AddNode(new RudoNode(RudoNodeType.Property, col));
      }
      fhost.Form.RaiseDrawOSD();
      fhost.RaiseComponentDesignChanged(new ComponentHostEventArgs(chost));
    }


    /// <summary>
    /// Moves the AfterSetValue subscription from the previously selected grid item's descriptor to
    /// the new one. The -= with a new delegate removes the earlier one because delegates compare by
    /// target and method.
    /// </summary>
    private void propertyGrid_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
    {
      if (e.OldSelection == null && _oldGridItemSelection != null)
        return;

      SkinPropertyDescriptor spd = null;
      if (e.OldSelection != null && e.OldSelection.PropertyDescriptor is SkinPropertyDescriptor)
        spd = (SkinPropertyDescriptor)e.OldSelection.PropertyDescriptor;

      if (spd != null)
        spd.AfterSetValue -= new EventHandler(spd_AfterSetValue);

      _oldGridItemSelection = e.OldSelection;
      _setValue = false;

      spd = null;
      if (e.NewSelection != null && e.NewSelection.PropertyDescriptor is SkinPropertyDescriptor)
        spd = (SkinPropertyDescriptor)e.NewSelection.PropertyDescriptor;

      // Descriptors that are not SkinPropertyDescriptor have no AfterSetValue event, so their
      // changes are allowed to be recorded at once.
      if (spd != null)
        spd.AfterSetValue += new EventHandler(spd_AfterSetValue);
      else
        _setValue = true;
    }


    private void spd_AfterSetValue(object sender, EventArgs e)
    {
      _setValue = true;
    }


    private void _rudoTree_Done(object sender, DoneEventArgs e)
    {
      // Snapshot of all hosts after the RudoTree has applied its node, used to map each affected
      // Component back to its host.
      List<ComponentHost> components = new List<ComponentHost>(GetAllComponents());

      foreach (Form form in e.Forms)
      {
        if (form is ExForm)
        {
          ((ExForm)form).RaiseDrawOSD();
        }
      }

      ComponentHost selected = null;
      // Each affected component's tree is refreshed and its design change raised. The last one
      // processed ends up selected.
      foreach (Component component in e.Components)
      {
        ComponentHost ichost = null;
        foreach (ComponentHost ch in components)
        {
          if (ch.Component == component)
          {
            ichost = ch;
            break;
          }
        }

        FormHost fh = GetFormHost(ichost);
        fh.UpdateTreeView();
        fh.RaiseComponentDesignChanged(new ComponentHostEventArgs(ichost));
        selected = ichost;
      }

      if (selected != null)
        Select(selected);
    }


    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Each tree node's Tag holds the ComponentHost it stands for.
      Select((ComponentHost)e.Node.Tag);
    }
          
    #endregion
  }
}
