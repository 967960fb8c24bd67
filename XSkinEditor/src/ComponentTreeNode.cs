using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using DaldeRix.Skins;

namespace XSkinEditor
{
  /// <summary>
  /// Class for component with it's child components
  /// </summary>
  public class ComponentTreeNode
  {
    #region Variables and properties

    /// <summary>
    /// Property Component contained an instance of Component class
    /// </summary>
    private Component _component;
    public Component Component
    {
      get { return _component; }
    }

    /// <summary>
    /// All nodes which refers to me
    /// </summary>
    private List<ComponentTreeNode> _referencedNodes;
    /// <summary>
    /// Nodes which refers to me
    /// </summary>
    public ComponentTreeNode[] ReferencedNodes
    {
      // Returns a copy; changes go through the ReferenceNode setter so both sides stay consistent.
      get { return this._referencedNodes.ToArray(); }
    }

    /// <summary>
    /// Node which I refers to
    /// </summary>
    private ComponentTreeNode _referenceNode;
    /// <summary>
    /// Node which I refers to
    /// </summary>
    public ComponentTreeNode ReferenceNode
    {
      get { return _referenceNode; }
      set
      {
        // Keeps the back-list in step: removes this node from the old target first, then adds it
        // to the new one; self-reference clears the link.
        if (_referenceNode != value)
        {
          if (_referenceNode != null)
          {
            _referenceNode._referencedNodes.Remove(this);
          }
          _referenceNode = value;
          if (_referenceNode == this)
          {
            _referenceNode = null;
            return;
          }
          if ((_referenceNode != null) && !_referenceNode._referencedNodes.Contains(this))
          {
            _referenceNode._referencedNodes.Add(this);
          }
        }
      }
    }

    /// <summary>
    /// Path of ReferenceNode
    /// </summary>
    public string ReferenceNodePath
    {
      get { return GetNodePath(_referenceNode); }
    }

    /// <summary>
    /// Collection of child nodes
    /// </summary>
    private ComponentTreeNodeCollection _nodes;
    public ComponentTreeNodeCollection Nodes
    {
      get { return _nodes; }
    }

    /// <summary>
    /// Parent node
    /// </summary>
    private ComponentTreeNode _parentNode;
    public ComponentTreeNode ParentNode
    {
      get { return _parentNode; }
    }

    /// <summary>
    /// Parent skin form
    /// </summary>
    private ComponentTreeNode _parentSkin = null;
    public ComponentTreeNode ParentSkin
    {
      get { return _parentSkin; }
      set
      {
        _parentSkin = value;
      }
    }

    private ComponentTree _parentTree = null;
    public ComponentTree ParentTree
    {
      get
      {
        if (_parentTree != null)
        {
          return _parentTree;
        }
        else
        {
          ComponentTreeNode root = Root;
          if ((root != this) && (root != null))
          {
            // Only a root has its tree set directly; other nodes get it through their root.
            return root.ParentTree;
          }
          return null;
        }
      }
    }

    /// <summary>
    /// Node is root.
    /// </summary>
    public ComponentTreeNode Root
    {
      get
      {
        if (_parentNode == null)
        {
          return this;
        }
        else
        {
          return _parentNode.Root;
        }
      }
    }

    /// <summary>
    /// Return node is form
    /// </summary>
    public bool IsForm
    {
      get
      {
        if (_component is SkinForm)
        {
          return true;
        }
        return false;
      }
    }

    /// <summary>
    /// Skin form of the node
    /// </summary>
    public SkinForm ParentForm
    {
      get
      {
        if (IsForm)
        {
          return (SkinForm)_component;
        }
        if (Root != this)
        {
          return Root.ParentForm;
        }
        return null;
      }
    }

    /// <summary>
    /// Form which owns the component
    /// </summary>
    public SkinForm OwnerForm
    {
      get
      {
        SkinForm parentForm = ParentForm;
        if (parentForm == null)
        {
          return null;
        }
        // Null when the node is under no form; a non-null owner form marks a component from the
        // loaded assembly, which cannot be renamed.
        return parentForm.GetOwnerForm(_component);
      }
    }

    /// <summary>
    /// Node belongs to the original assembly.
    /// </summary>
    public bool IsFromAssembly
    {
      // A form holds no field of itself, so the application's main form is matched directly.
      get { return this.OwnerForm != null || (ParentTree != null && ParentTree.MainForm == _component); }
    }

    /// <summary>
    /// Given node belongs to cut node
    /// </summary>
    internal bool Pasted
    {
      get { return _pasted; }
      set { _pasted = value; }
    }

    /// <summary>
    /// Node Name
    /// </summary>
    public string Name
    {
      get { return GetComponentName(_component); }
    }

    /// <summary>
    /// Node path
    /// </summary>
    public string NodePath
    {
      get { return GetNodePath(this); }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event raised when parent changed
    /// </summary>
    public event System.EventHandler ParentChanged;

    /// <summary>
    /// Method to raise the ParentChanged event
    /// </summary>
    protected virtual void OnParentChanged()
    {
      if (ParentChanged != null)
      {
        ParentChanged(this, new System.EventArgs());
      }
      // Throws if the node is no longer in any tree, as ParentTree is then null.
      this.ParentTree.ReiseControlParentChanged(new ControlParentChangedEventArgs(this));
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Create an instance of ComponentTreeNode class with the component parameter
    /// </summary>
    /// <param name="component">Given component</param>
    public ComponentTreeNode(Component component)
    {
      this._referencedNodes = new List<ComponentTreeNode>();

      _component = component;
      _nodes = new ComponentTreeNodeCollection();
      _nodes.SetParentNode(this);

      // Only skin components expand into children; a Control other than a context menu strip also
      // tracks re-parenting and added controls so the tree follows the designer.
      if (component is ISkinComponent)
      {
        ISkinComponent skinComponent = (ISkinComponent)component;

        Component[] components = skinComponent.GetSkinComponents();

        foreach (Component scomp in components)
        {
          _nodes.Add(new ComponentTreeNode(scomp));
        }

        if ((_component is Control) && !(_component is SkinContextMenuStrip))
        {
          ((Control)_component).ParentChanged += ComponentTreeNode_ParentChanged;
          ((Control)_component).ControlAdded += ComponentTreeNode_ControlAdded;
        }
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// bring component to front and to the tree node front too
    /// </summary>
    public void BringToFront()
    {
      ComponentTreeNodeCollection col = GetParentCollection();
      col.BringToFront(this);
      if (_component is Control)
      {
        ((Control)_component).BringToFront();
      }
    }

    /// <summary>
    /// Whether parent node can contain node
    /// </summary>
    /// <param name="componentTreeNode">Child node</param>
    /// <returns>Can or not</returns>
    public bool CanPaste(ComponentTreeNode componentTreeNode)
    {
      if (componentTreeNode.Component is Control)
      {
        if (componentTreeNode.Component is SkinContextMenuStrip)
        {
          return false;
        }
        if (!(componentTreeNode.Component is ISkinComponent))
        {
          return false;
        }
      }
      else
      {
        return false;
      }

      // Only forms and panels accept pasted controls, and tool-strip panels only ToolStrips.
      if ((_component is SkinForm) || (_component is SkinPanel) || ((_component is SkinToolStripPanel) && (componentTreeNode.Component is ToolStrip)))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Can cut?
    /// </summary>
    public bool CanCut
    {
      get
      {
        if (!(_component is Control)) return false;
        if (_component is SkinContextMenuStrip) return false;
        if (!(_component is ISkinComponent)) return false;
        if (_component is SkinTabPage) return false;

        return true;
      }
    }

    /// <summary>
    /// Can edit?
    /// </summary>
    public bool CanEdit
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Can delete?
    /// </summary>
    public bool CanDelete
    {
      get
      {
        if (!(_component is Control)) return false;
        if (!(_component is ISkinComponent)) return false;
        if (_component is SkinTabPage) return false;
        if (_component is SkinContextMenuStrip) return false;

        return true;
      }
    }

    /// <summary>
    /// Can rename?
    /// </summary>
    public bool CanRename
    {
      get
      {
        return !this.IsFromAssembly;
      }
    }

    /// <summary>
    /// Return component name
    /// </summary>
    /// <param name="component">Instance of Component class</param>
    /// <returns>Component name</returns>
    public static string GetComponentName(Component component)
    {
      Type type = component.GetType();

      PropertyInfo property = type.GetProperty("Name");
      if (property != null)
      {
        return (string)property.GetValue(component, null);
      }

      return component.ToString();
    }

    /// <summary>
    /// Return node for the given component from this node and its descendants
    /// </summary>
    /// <param name="component">Component</param>
    public ComponentTreeNode GetNode(Component component)
    {
      if (component == null)
      {
        return null;
      }

      if (_component == component)
      {
        return this;
      }

      ComponentTreeNode result = null;
      foreach (ComponentTreeNode node in _nodes)
      {
        result = node.GetNode(component);
        if (result != null)
        {
          return result;
        }
      }

      return null;
    }

    /// <summary>
    /// Return path of node separated by .-.
    /// </summary>
    /// <param name="node">Node for which path calculated</param>
    /// <returns>Path</returns>
    private static string GetNodePath(ComponentTreeNode node)
    {
      string result = "";
      while (node != null)
      {
        // The path is built from the leaf upward, e.g. Form, Panel, Button gives
        // "Form.-.Panel.-.Button".
        if (result != "")
        {
          result = ".-." + result;
        }
        result = node.Name + result;
        node = node.ParentNode;
      }

      return result;
    }

    /// <summary>
    /// Return collection for parent node
    /// </summary>
    /// <returns></returns>
    private ComponentTreeNodeCollection GetParentCollection()
    {
      ComponentTreeNodeCollection col = null;

      if (ParentNode != null)
      {
        col = ParentNode.Nodes;
      }
      else if (ParentTree != null)
      {
        col = ParentTree.Nodes;
      }

      return col;
    }

    /// <summary>
    /// Get tree node representation
    /// </summary>
    /// <returns></returns>
    public TreeNode GetTreeNode()
    {
      TreeNode result = new TreeNode(this.Name);
      result.Tag = this;
      foreach (ComponentTreeNode cmNode in _nodes)
      {
        result.Nodes.Add(cmNode.GetTreeNode());
      }
      return result;
    }

    /// <summary>
    /// Make component invisible
    /// </summary>
    private void InvisibleComponent()
    {
      Type ctype = _component.GetType();
      PropertyInfo property = ctype.GetProperty("Visible");
      if (property != null)
      {
        property.SetValue(_component, false, null);
      }
    }

    #region For property changed

    /// <summary>
    /// Определяем содержит ли родительский объект объект свойства в качестве своего объекта
    ///  рекурсивно
    /// </summary>
    /// <param name="item">Item to check</param>
    /// <param name="ancestor">Ancestor to search</param>
    /// <returns></returns>
    private static bool GridItemAncestor(GridItem item, object ancestor)
    {
      if (item.Value == ancestor)
      {
        return true;
      }

      if (item.Value is SkinTypeDescriptor)
      {
        if (((SkinTypeDescriptor)item.Value).Object == ancestor)
        {
          return true;
        }
      }

      if (item.Parent == null)
      {
        return false;
      }

      return GridItemAncestor(item.Parent, ancestor);
    }

    /// <summary>
    ///  Определение объекта скин-объекта по свойству грида рекурсивно
    /// </summary>
    /// <param name="item">Элемент грида свойств</param>
    /// <returns>ISkinObject или null</returns>
    private static ISkinObject GridSkinItem(GridItem item)
    {
      if ((item == null) || (item.PropertyDescriptor == null))
      {
        return null;
      }
      Type t = item.PropertyDescriptor.PropertyType;
      if (t.GetInterface(typeof(ISkinObject).FullName) != null)
      {
        if (item.Value is SkinTypeDescriptor)
        {
          return (ISkinObject)((SkinTypeDescriptor)item.Value).Object;
        }
        return (ISkinObject)item.Value;
      }
      return GridSkinItem(item.Parent);
    }

    /// <summary>
    /// Called when property of component changed
    /// </summary>
    /// <param name="e">Event data</param>
    public void OnPropertyChanged(PropertyValueChangedEventArgs e)
    {
      OnPropertyChanged_ReiseSkined(e);

      if (_component is SkinTabControl)
      {
        OnPropertyChanged_SkinTabControl(e);
      }
      else if (_component is SkinTabPage)
      {
        OnPropertyChanged_SkinTabPage(e);
      }
    }

    private void OnPropertyChanged_ReiseSkined(PropertyValueChangedEventArgs e)
    {
      GridItem itm = e.ChangedItem;

      // With a null old value the changed item is a freshly created object, so its parent item is
      // used to find the owning skin object.
      if (e.OldValue == null) itm = e.ChangedItem.Parent;

      ISkinObject skinObject = GridSkinItem(itm);

      if (skinObject == null) skinObject = _component as ISkinObject;

      if (skinObject != null)
      {
        Type type = skinObject.GetType();
        // Calls the non-public OnSkined method by reflection; a skin object type without it makes
        // method null and Invoke throws.
        MethodInfo method = type.GetMethod("OnSkined", BindingFlags.Instance | BindingFlags.NonPublic);
        method.Invoke(skinObject, null);
      }
    }

    private void OnPropertyChanged_SkinTabControl(PropertyValueChangedEventArgs e)
    {
    }

    private void OnPropertyChanged_SkinTabPage(PropertyValueChangedEventArgs e)
    {
    }

    #endregion

    /// <summary>
    /// Set component from cut
    /// </summary>
    /// <param name="compNode">Component cut node to set</param>
    public void Paste(ComponentTreeNode compNode)
    {
      // Detached first so the node is never in two collections; Pasted, set before the
      // detaching, keeps the move out of the deleted lists.
      compNode.Pasted = true;
      compNode.Remove();
      _nodes.Add(compNode);
    }

    /// <summary>
    /// Remove node, remove from the parent node collection and invisible component
    /// </summary>
    public void Remove()
    {
      ComponentTreeNodeCollection col = GetParentCollection();
      if (col != null)
      {
        col.Remove(this);
      }

      // The control is removed only when it still sits in the parent node's control; afterwards it
      // is hidden.
      if ((_component is Control) && (ParentNode != null) && (ParentNode.Component is Control))
      {
        Control ctrl = (Control)ParentNode.Component;
        Control thisCtrl = (Control)_component;
        if (thisCtrl.Parent == ctrl)
        {
          ctrl.Controls.Remove(thisCtrl);
        }
      }

      InvisibleComponent();
    }

    /// <summary>
    /// Node removed
    /// </summary>
    public bool Removed
    {
      get
      {
        if (ParentNode != null)
        {
          if (!ParentNode.Nodes.Contains(this))
            return true;
          else
            return false;
        }

        if (ParentTree != null)
        {
          if (!ParentTree.Nodes.Contains(this))
            return true;
          else
            return false;
        }

        return false;
      }
    }

    /// <summary>
    /// Rename component
    /// </summary>
    /// <param name="newName">New component name</param>
    public void Rename(string newName)
    {
      Type ctype = _component.GetType();
      PropertyInfo property = ctype.GetProperty("Name");
      if (property != null)
      {
        property.SetValue(_component, newName, null);
      }
    }

    /// <summary>
    /// Send component and it's tree node to back
    /// </summary>
    public void SendToBack()
    {      
      ComponentTreeNodeCollection col = GetParentCollection();
      col.SendToBack(this);
      if (_component is Control)
      {
        ((Control)_component).SendToBack();
      }      
    }

    /// <summary>
    /// Set parent
    /// </summary>
    /// <param name="parent">Parent</param>
    internal void SetParentNode(ComponentTreeNode parent)
    {
      _parentNode = parent;
      if (_parentNode == null)
      {
        _parentTree = null;
      }
      else
      {
        _parentTree = _parentNode.ParentTree;
      }

      if ((_component is Control) && !(_component is ContextMenuStrip))
      {
        if ((parent != null) && (parent.Component is Control))
        {
          // Re-parents only when needed; Parent is cleared first, then set, and the control is
          // made visible and brought to the front.
          if (((Control)_component).Parent != (Control)parent.Component)
          {
            // visible component
            VisibleComponent();

            Control ctrl = (Control)_component;
            ctrl.Parent = null;
            ctrl.Parent = (Control)parent.Component;
            ctrl.BringToFront();
          }
        }
      }
    }

    /// <summary>
    /// Set parent
    /// </summary>
    /// <param name="parent">Parent</param>
    internal void SetParentTree(ComponentTree parent)
    {
      _parentTree = parent;
      _parentNode = null;
    }

    /// <summary>
    /// Set skin to componet
    /// </summary>
    /// <param name="skin">Skin</param>
    internal void SetSkin(SkinObject skin)
    {
      SkinObject.SetSkinForComponent(_component, skin);

      if (_component is Control)
      {
        Control ctrl = (Control)_component;
        // The skin must be a SkinControlObject for any Control, otherwise the cast throws.
        SkinControlObject ctrlskin = (SkinControlObject)skin;

        List<ComponentTreeNode> removeList = new List<ComponentTreeNode>();
        foreach (ComponentTreeNode cmNode in _nodes)
        {
          if ((cmNode.Component is Control) && !(cmNode.Component is SkinContextMenuStrip) && (ctrlskin.Controls.GetSkinObject(cmNode.Name) == null))
          {
            removeList.Add(cmNode);
          }
        }

        foreach (ComponentTreeNode cmNode in removeList)
        {
          _nodes.Remove(cmNode);
        }

        // Поправить порядок контролов
        Zorder();
      }
    }
   
    public override string ToString()
    {
      return this.Name;
    }

    /// <summary>
    /// Visible component
    /// </summary>
    private void VisibleComponent()
    {
      Type ctype = _component.GetType();
      PropertyInfo property = ctype.GetProperty("Visible");
      if (property != null)
      {
        property.SetValue(_component, true, null);
      }
    }

    /// <summary>
    /// set node order
    /// </summary>
    private void Zorder()
    {
      if (!(_component is Control))
        return;

      // Each child control matched in Controls order is sent to the back of the node list, so
      // nodes follow the controls' z-order.
      foreach (Control ctrl in ((Control)_component).Controls)
      {
        foreach (ComponentTreeNode cmNode in this._nodes)
        {
          if (cmNode.Component == ctrl)
          {
            this._nodes.SendToBack(cmNode);
            break;
          }
        }
      }

      foreach (ComponentTreeNode cmNode in _nodes)
      {
        cmNode.Zorder();
      }
    }


    #endregion

    #region Event handlers

    private void ComponentTreeNode_ControlAdded(object sender, ControlEventArgs e)
    {
      // The editor's own view rectangle panel is never added to the tree.
      if (e.Control.Name == "XSkinEditor_viewRectPanel")
      {
        return;
      }

      ComponentTree parentTree = this.ParentTree;
      if (parentTree == null) return;

      ComponentTreeNode nd = parentTree.GetNode(e.Control);
      if (nd == null)
      {
        nd = new ComponentTreeNode(e.Control);
        this.Nodes.Add(nd);
      }
    }

    private void ComponentTreeNode_ParentChanged(object sender, System.EventArgs e)
    {
      ComponentTree parentTree = this.ParentTree;
      if (parentTree != null)
      {
        ComponentTreeNode newParent = parentTree.GetNode(((Control)_component).Parent);
        if (newParent != this.ParentNode)
        {
          ComponentTreeNodeCollection parentCollection = null;
          if (ParentNode != null)
          {
            parentCollection = ParentNode.Nodes;
          }
          else if (ParentTree != null)
          {
            parentCollection = ParentTree.Nodes;
          }
          if (parentCollection != null)
          {
            parentCollection.Remove(this);
          }
        }
        if ((newParent != null) && (newParent != this.ParentNode))
        {
          // Marked pasted so the moves below do not list this node as deleted.
          this._pasted = true;
          newParent.Nodes.Add(this);
        }
        this.OnParentChanged();
      }
    }

    #endregion

    private bool _pasted;
  }
}
