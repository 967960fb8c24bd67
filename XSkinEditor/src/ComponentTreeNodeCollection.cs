using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DaldeRix.Skins;

namespace XSkinEditor
{
  /// <summary>
  /// Collection of component tree nodes
  /// </summary>
  public class ComponentTreeNodeCollection : IEnumerable
  {
    private ComponentTreeNode _parentNode;
    private ComponentTree _parentTree;
    /// <summary>
    /// Live children; _removeList holds removed, non-pasted nodes so deleted components can still
    /// be found.
    /// </summary>
    private List<ComponentTreeNode> _list = new List<ComponentTreeNode>();
    private List<ComponentTreeNode> _removeList = new List<ComponentTreeNode>();
    
    internal ComponentTreeNodeCollection()
    {
    }

    #region Properties

    /// <summary>
    /// Return tree node by index
    /// </summary>
    /// <param name="index">Index</param>
    /// <returns>Tree node</returns>
    public ComponentTreeNode this[int index]
    {
      get
      {
        return _list[index];
      }
    }

    /// <summary>
    /// Number of nodes in collection
    /// </summary>
    public int Count
    {
      get
      {
        return _list.Count;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Return enumerator for this collection
    /// </summary>
    /// <returns>IEnumerator instance</returns>
    public IEnumerator GetEnumerator()
    {
      return _list.GetEnumerator();
    }

    /// <summary>
    /// Add tree node
    /// </summary>
    /// <param name="item"></param>
    public void Add(ComponentTreeNode item)
    {
      // The parent is set after the node joins the list; a pasted node remains in any deleted list
      // it is already in.
      _list.Add(item);

      if (_parentNode != null)
      {
        item.SetParentNode(_parentNode);
      }
      else
      {
        item.SetParentTree(_parentTree);
      }

      // Re-adding a node that was not pasted takes it out of the deleted list.
      if (!item.Pasted && _removeList.Contains(item))
      {
        _removeList.Remove(item);
      }
    }

    internal void BringToFront(ComponentTreeNode node)
    {
      // Index 0 is front and the end is back, in line with SendToBack below.
      _list.Remove(node);
      _list.Insert(0, node);
    }

    /// <summary>
    /// Clear collection
    /// </summary>
    public void Clear()
    {
      _list.Clear();
    }

    /// <summary>
    /// Whether collection contained the given node
    /// </summary>
    /// <param name="item">Node to check</param>
    /// <returns>Contained or not</returns>
    public bool Contains(ComponentTreeNode item)
    {
      return _list.Contains(item);
    }

    /// <summary>
    /// Get deleted
    /// </summary>
    /// <returns></returns>
    public ComponentTreeNode[] GetDeleted()
    {
      return _removeList.ToArray();
    }

    /// <summary>
    /// Remove node
    /// </summary>
    /// <param name="item">Node to remove</param>
    public void Remove(ComponentTreeNode item)
    {
      _list.Remove(item);
      // Pasted nodes are moved, not deleted, so they are not recorded in the deleted list.
      if (!item.Pasted && !_removeList.Contains(item))
      {
        _removeList.Add(item);
      }
    }

    internal void SendToBack(ComponentTreeNode node)
    {
      _list.Remove(node);
      _list.Add(node);
    }

    /// <summary>
    /// Set parent node for collection
    /// </summary>
    /// <param name="parent">Parent node</param>
    internal void SetParentNode(ComponentTreeNode parent)
    {
      _parentNode = parent;
      _parentTree = null;
    }

    /// <summary>
    /// Set parent tree for collection
    /// </summary>
    /// <param name="parent">Parent tree</param>
    internal void SetParentTree(ComponentTree parent)
    {
      _parentNode = null;
      _parentTree = parent;
    }

    #endregion
  }
}
