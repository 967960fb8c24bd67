using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using DaldeRix.Skins;

namespace XSkinEditor
{
  /// <summary>
  /// Class which represent component tree
  /// </summary>
  public class ComponentTree
  {
    #region Variables and properties

    /// <summary>
    /// SkinObject by default
    /// </summary>
    private SkinObject _defaulteSkin = null;

    /// <summary>
    /// Property Assembly contained assembly
    /// </summary>
    private Assembly _assembly = null;
    public Assembly Assembly
    {
      get { return _assembly; }
    }

    /// <summary>
    /// Property MainForm contained main SkinForm
    /// </summary>
    private SkinForm _mainForm = null;
    public SkinForm MainForm
    {
      get { return _mainForm; }
    }

    /// <summary>
    /// First level nodes
    /// </summary>
    private ComponentTreeNodeCollection _nodes;
    public ComponentTreeNodeCollection Nodes
    {
      get { return this._nodes; }
    }

    #endregion

    #region Events


    /// <summary>
    /// Event raised when parent of a control changed
    /// </summary>
    public event ControlParentChangedEventHandler ControlParentChanged;

    /// <summary>
    /// Method to raise the ControlParentChanged event
    /// </summary>
    /// <param name="args">Event data</param>
    protected virtual void OnControlParentChanged(ControlParentChangedEventArgs args)
    {
      if (ControlParentChanged != null)
      {
        ControlParentChanged(this, args);
      }
    }

    /// <summary>
    /// Reiser To raise the ControlParentChanged event
    /// </summary>
    internal void ReiseControlParentChanged(ControlParentChangedEventArgs args)
    {
      OnControlParentChanged(args);
    }


    #endregion

    #region Constructors

    internal ComponentTree()
    {
      this._nodes = new ComponentTreeNodeCollection();
      this._nodes.SetParentTree(this);
    }

    #endregion

    #region Methods

   
    /// <summary>
    /// Set tree nodes to TreeView controls nodes.
    /// </summary>
    /// <param name="nodes">TreeView nodes</param>
    public void SetTreeNodes(System.Windows.Forms.TreeNodeCollection nodes)
    {
      nodes.Clear();

      foreach (ComponentTreeNode node in _nodes)
      {
        nodes.Add(node.GetTreeNode());
      }
    }

    /// <summary>
    /// Create instance of ComponentTree with the assembly parameter
    /// </summary>
    /// <param name="assembly">Given assembly</param>
    /// <returns>Instance of ComponentTree</returns>
    public static ComponentTree CreateFromAssembly(Assembly assembly)
    {
      ComponentTree componentTree = new ComponentTree();
      componentTree._assembly = assembly;

      object[] attributes = null;

      try
      {
        // The attribute lookup may throw AssemblyMainSkinFormException, which is rethrown as
        // SkinApplicationException with the same message only.
        attributes = assembly.GetCustomAttributes(typeof(AssemblyMainSkinFormAttribute), true);
      }
      catch (AssemblyMainSkinFormException e)
      {
        throw new SkinApplicationException(e.Message);
      }

      // An assembly without the main skin form attribute cannot be edited, so this fails instead
      // of building an empty tree.
      if ((attributes == null) || (attributes.Length <= 0))
      {
        throw new SkinApplicationException("Для приложения не задан тип основной скин-формы.");
      }

      Type formType = ((AssemblyMainSkinFormAttribute)attributes[0]).SkinFormType;

      SkinForm form = null;

      // A constructor taking one Boolean, public or not, is preferred and called with true; only
      // when it is absent is the public parameterless constructor used.
      ConstructorInfo ctor = formType.GetConstructor(
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
        null, new Type[] { typeof(Boolean) }, null);
      if (ctor != null)
      {
        try
        {
          form = (SkinForm)ctor.Invoke(new Object[] { true });
        }
        catch (Exception e)
        {
          throw new SkinApplicationException("Возникло исключение при создание основной формы", e);
        }
      }
      else
      {
        ctor = formType.GetConstructor(new Type[] { });
        if (ctor == null)
        {
          throw new SkinApplicationException("Тип основной скин-формы приложения не имеет конструктор без параметров.");
        }
        try
        {
          form = (SkinForm)ctor.Invoke(new Object[] { });
        }
        catch (Exception e)
        {
          throw new SkinApplicationException("Возникло исключение при создание основной формы", e);
        }
      }

      // The form built from the assembly only serves as a template: its fields and skin are copied
      // into a generated form, and then it is closed.
      componentTree.SetMainForm(form);
      form.Close();

      // Forms reported by GetOtherForms for the copied main form become the first-level nodes.
      SkinForm[] otherForms = SkinForm.GetOtherForms(componentTree._mainForm);
      foreach (SkinForm otherForm in otherForms)
      {
        componentTree.Nodes.Add(new ComponentTreeNode(otherForm));
      }

      return componentTree;
    }

    /// <summary>
    /// Return skins for all components in collection
    /// </summary>
    /// <returns></returns>
    public SkinObjectCollection GetSkins()
    {
      // One skin object per first-level node, keyed by node name; references are added afterwards,
      // since SetReferences looks skins up by path within this collection.
      SkinObjectCollection skin = new SkinObjectCollection();

      SkinObject sobj;

      foreach (ComponentTreeNode node in _nodes)
      {
        sobj = SkinObject.CreateSkinObject(node.Name, node.Component.GetType(), node.Component);

        skin.Add(sobj);
      }

      SetReferences(_nodes, skin);

      return skin;
    }

    /// <summary>
    /// Return node for the given component
    /// </summary>
    /// <param name="component">Instance of Component class</param>
    /// <returns>Instance of ComponentTreeNode class</returns>
    public ComponentTreeNode GetNode(Component component)
    {
      if (component == null)
      {
        return null;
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

    #endregion

    #region Private methods

    /// <summary>
    /// Set main form to form
    /// </summary>
    /// <param name="originalForm">Form to set</param>
    private void SetMainForm(SkinForm originalForm)
    {
      Type dynType = null;

      #region Create type with fields as original form has

      Type formType = originalForm.GetType();

      Dictionary<FieldInfo,string> fields = new Dictionary<FieldInfo, string>();

      // Copies only fields whose value is a non-form Component with a public parameterless
      // constructor and a non-empty string Name property; any other field is left out of the
      // generated form.
      FieldInfo[] fies = formType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
      foreach (var fie in fies)
      {
        Type ft = fie.FieldType;
        object o = fie.GetValue(originalForm);
        if ((o == null) || (ft.IsSubclassOf(typeof(System.Windows.Forms.Form))) || !ft.IsSubclassOf(typeof(System.ComponentModel.Component))) continue;
        if (ft.GetConstructor(new Type[] { }) == null) continue;

        var nproperty = ft.GetProperty("Name");
        if (nproperty == null) continue;
        string name = (string)nproperty.GetValue(o, null);
        // Empty names are skipped because the copy is identified by name when the skin is applied.
        if ((name == null) || (name == "")) continue;

        fields.Add(fie, name);
      }

      AppDomain myDomain = Thread.GetDomain();
      AssemblyName myAsmName = new AssemblyName("SkinFormTypeAssembly");
      // Each call defines another dynamic assembly with the same name, so every load or SetSkins
      // call adds a new assembly to the application domain.
      AssemblyBuilder myAsmBuilder = myDomain.DefineDynamicAssembly(myAsmName, AssemblyBuilderAccess.RunAndSave);
      ModuleBuilder myModBuilder = myAsmBuilder.DefineDynamicModule("SkinFormTypeModule");
      TypeBuilder myTypBuilder = myModBuilder.DefineType("MainFormType",TypeAttributes.Public, typeof(ExForm));

      foreach (var fd in fields.Keys)
      {        
        // Fields keep the original names, types and attributes so the copy exposes the same member
        // layout.
        myTypBuilder.DefineField(fd.Name, fd.FieldType, fd.Attributes);
      }

      dynType = myTypBuilder.CreateType();     

      #endregion

      #region Create SkinForm instance

      ConstructorInfo ctor = dynType.GetConstructor(new Type[] {});
      SkinForm form = (SkinForm)ctor.Invoke(new Object[] { });

      form.Name = originalForm.Name;

      #endregion

      #region Set fields values from original form

      foreach (var fd in fields.Keys)
      {
        FieldInfo fie = dynType.GetField(fd.Name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public );

        object o = fd.GetValue(originalForm);
        ConstructorInfo fctor = fd.FieldType.GetConstructor(new Type[] { });
        // Each field gets a new empty instance of the same type with only Name copied; other state
        // comes from the skin applied below.
        object fo = fctor.Invoke(new Object[] { });

        var fname = fd.FieldType.GetProperty("Name");
        string name = (string)fname.GetValue(o, null);
        fname.SetValue(fo, name, null);

        fie.SetValue(form, fo);

        if (fo is SkinTabControl)
        {
          ((SkinTabControl)fo).DynamicPages = false;
        }
        if (fo is SkinTreeView)
        {
          // Tree nodes are cloned, since a TreeNode cannot belong to two tree views.
          foreach (System.Windows.Forms.TreeNode nd in ((SkinTreeView)o).Nodes)
          {
            ((SkinTreeView)fo).Nodes.Add((System.Windows.Forms.TreeNode)nd.Clone());
          }
        }
      }

      // The original form's skin is kept as the default and applied to the copy, which recreates
      // its look on the bare controls.
      // A clone, because closing the original form disposes the image lists its skin refers to.
      SkinObject.StartCloneObjects();
      _defaulteSkin = originalForm.GetSkinObject().Clone();
      SkinObject.StopCloneObjects();

      _mainForm = form;

      _mainForm.SetSkinObject(_defaulteSkin);

      #endregion
    }

    /// <summary>
    /// Walks the whole subtree; only nodes with a ReferenceNode and a matching skin path get
    /// ReferenceSkinPath set.
    /// </summary>
    private static void SetReferences(ComponentTreeNodeCollection collection, SkinObjectCollection skin)
    {
      if (collection.Count <= 0) return;

      SkinObject so;

      foreach (ComponentTreeNode Node in collection)
      {
        if (Node.ReferenceNode != null)
        {
          so = skin.FindByPath(Node.NodePath);
          if (so != null)
          {
            so.ReferenceSkinPath = Node.ReferenceNodePath;
          }
        }

        SetReferences(Node.Nodes, skin);
      }
    }

    /// <summary>
    /// Set skins for components in collection
    /// </summary>
    /// <param name="skins">Collection of skins</param>
    public void SetSkins(SkinObjectCollection skins)
    {
      Validate(skins);

      // The forms of the replaced tree are disposed first, so that the new tree does not list
      // them among the live forms.
      foreach (ComponentTreeNode node in GetAllNodes())
      {
        if (node.IsForm) node.Component.Dispose();
      }

      // Rebuilds the tree from the assembly instead of changing the current one, so the new skins
      // go onto fresh controls; the old nodes and form are replaced.
      ComponentTree newTree = CreateFromAssembly(this._assembly);
      foreach (ComponentTreeNode node in newTree.Nodes)
      {
        node.SetSkin(skins.GetSkinObject(node.Name));
      }

      this._mainForm = newTree._mainForm;
      this._nodes = newTree.Nodes;
      // The taken nodes belong to this tree from now on, so they report parent changes to it.
      this._nodes.SetParentTree(this);
      foreach (ComponentTreeNode node in this._nodes) node.SetParentTree(this);

    }

    /// <summary>
    /// Check for validity
    /// </summary>
    /// <param name="skins">Collection of skins</param>
    private void Validate(SkinObjectCollection skins)
    {
      // The skin set must hold a SkinControlObject named after the main form, otherwise an
      // exception is thrown before any state changes.
      SkinObject so = skins.GetSkinObject(this._mainForm.Name);
      if (so == null)
      {
        throw new InvalidSkinObjectCollectionException(
          "Не задан скин для основной формы '" + this._mainForm.Name + "'");
      }
      if (!(so is SkinControlObject))
      {
        throw new InvalidSkinObjectCollectionException(
          "Скин-объект для формы '" + _mainForm + "' не является скин-оъектом контрола (SkinControlObject)");
      }
    }

    /// <summary>
    /// Get all nodes
    /// </summary>
    /// <returns></returns>
    public ComponentTreeNode[] GetAllNodes()
    {
      List<ComponentTreeNode> list = new List<ComponentTreeNode>();
      
      foreach (ComponentTreeNode node in _nodes)
      {
        GetAllNodes(list, node);
      }
      
      // Deleted nodes are included so that removed components are still reported.
      foreach (ComponentTreeNode node in _nodes.GetDeleted())
      {
        GetAllNodes(list, node);
      }
      return list.ToArray();
    }

    /// <summary>
    /// Get all nodes from parent node
    /// </summary>
    /// <returns></returns>
    private static void GetAllNodes(List<ComponentTreeNode> list, ComponentTreeNode node)
    {
      // A node can be reached both as live and as deleted, so duplicates are skipped.
      if (!list.Contains(node))
      {
        list.Add(node);
      }

      foreach (ComponentTreeNode nd in node.Nodes)
      {
        GetAllNodes(list, nd);
      }

      foreach (ComponentTreeNode nd in node.Nodes.GetDeleted())
      {
        GetAllNodes(list, nd);
      }

    }

    

    #endregion
  }
}
