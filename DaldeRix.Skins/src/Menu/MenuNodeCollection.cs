/*
 * Keeps menu nodes in a private list and exposes it through the base tree-node collection and the
 * generic and non-generic list interfaces. The base class reads and writes items through the
 * GetCount, GetItem and SetItem overrides. Insert, Remove and Clear wrap each list change in the
 * base BeforeInsert or BeforeRemove hook and then AfterInsert or AfterRemove. When the owner is
 * attached to a menu view, the After hooks reset that view's vertical scroll bar and repaint the
 * host control.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
namespace DaldeRix.Skins.Menu
{
  /// <summary>
  /// Represents a strongly typed collection of menu nodes.
  /// </summary>
  [SkinCollection]
  public class MenuNodeCollection : TreeNodeBaseCollection<MenuNode, MenuNodeCollection>, ICollection<MenuNode>, IEnumerable<MenuNode>, IEnumerable, System.Collections.ICollection, IList<MenuNode>, IList
  {
    /// <summary>
    /// Sole backing store; every read, write and enumeration in this class goes to it.
    /// </summary>
    List<MenuNode> _list;
    internal MenuNodeCollection(MenuNode owner)
      : base(owner)
    {
      _list = new List<MenuNode>();
    }
    #region Protected Methods
    /// <summary>
    /// The base hook runs first. The view refresh is skipped when the owner has no menu view, since
    /// nothing is shown yet.
    /// </summary>
    protected override void AfterInsert(MenuNode node)
    {
      base.AfterInsert(node);
      if (Owner.MenuView != null)
      {
        Owner.MenuView.ResetVerticalScrollBarValue();
        Owner.InvalidateHostControl();
      }
    }
    protected override void AfterRemove(MenuNode node)
    {
      base.AfterRemove(node);
      if (Owner.MenuView != null)
      {
        Owner.MenuView.ResetVerticalScrollBarValue();
        Owner.InvalidateHostControl();
      }
    }
    protected override int GetCount()
    {
      return _list.Count;
    }
    /// <summary>
    /// Returns the same element as GetItem, read straight from the list.
    /// </summary>
    protected internal override MenuNode GetLoadedItem(int index)
    {
      return _list[index];
    }
    protected override MenuNode GetItem(int index)
    {
      return _list[index];
    }
    /// <summary>
    /// An index equal to Count appends, so the base class can grow the list one slot at a time; any
    /// other index replaces in place and must already exist.
    /// </summary>
    protected override void SetItem(int index, MenuNode node)
    {
      if (_list.Count == index)
      {
        _list.Add(node);
      }
      else
      {
        _list[index] = node;
      }
    }
    #endregion
    /// <summary>
    /// Linear scan in list order that returns the first node whose Digit matches, so with duplicate
    /// digits the earliest one wins; returns null when none match or the list is empty.
    /// </summary>
    public MenuNode GetByDigit(int digit)
    {
      foreach (MenuNode item in this)
      {
        if (item.Digit == digit)
        {
          return item;
        }
      }
      return null;
    }
    #region ICollection implementation
    #region IEnumerable implementation
    /// <summary>
    /// List enumeration rules apply, so changing the collection while enumerating throws
    /// InvalidOperationException.
    /// </summary>
    public IEnumerator<MenuNode> GetEnumerator()
    {
      return (IEnumerator<MenuNode>)_list.GetEnumerator();
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion
    #region IList implementation
    public int IndexOf(MenuNode item)
    {
      return _list.IndexOf(item);
    }
    public void Insert(int index, MenuNode item)
    {
      base.BeforeInsert(item);
      _list.Insert(index, item);
      AfterInsert(item);
    }
    /// <summary>
    /// Resolves the node and routes through Remove so both removal hooks run.
    /// </summary>
    public void RemoveAt(int index)
    {
      Remove(_list[index]);
    }
    #endregion
    #region ICollection<MenuNode> implementation
    public bool IsReadOnly
    {
      get
      {
        return false;
      }
    }
    /// <summary>
    /// Nodes are copied first so every node gets BeforeRemove, the list is emptied in one step, and
    /// only then does each node get AfterRemove, so the view refreshes against an empty list. An
    /// empty collection runs no hooks.
    /// </summary>
    public void Clear()
    {
      MenuNode[] nodesCopy = new MenuNode[_list.Count];
      _list.CopyTo(nodesCopy, 0);
      foreach (MenuNode item in nodesCopy)
      {
        BeforeRemove(item);
      }
      _list.Clear();
      foreach (MenuNode item in nodesCopy)
      {
        AfterRemove(item);
      }
    }
    public bool Contains(MenuNode item)
    {
      return _list.Contains(item);
    }
    public void CopyTo(MenuNode[] array, int arrayIndex)
    {
      _list.CopyTo(array, arrayIndex);
    }
    /// <summary>
    /// Both hooks run whether or not the node was found; the return value is false when it was not.
    /// </summary>
    public bool Remove(MenuNode item)
    {
      base.BeforeRemove(item);
      bool isRemoved = _list.Remove(item);
      AfterRemove(item);
      return isRemoved;
    }
    #endregion
    #region IList implementation
    bool IList.IsFixedSize
    {
      get
      {
        return false;
      }
    }
    /// <summary>
    /// The returned index comes from IndexOf after adding, so for a node already present it is its
    /// first position. A value that is not a MenuNode throws InvalidCastException.
    /// </summary>
    int IList.Add(object value)
    {
      Add((MenuNode)value);
      return this.IndexOf((MenuNode)value);
    }
    bool IList.Contains(object value)
    {
      return this.Contains((MenuNode)value);
    }
    int IList.IndexOf(object value)
    {
      return this.IndexOf((MenuNode)value);
    }
    void IList.Insert(int index, object value)
    {
      this.Insert(index, (MenuNode)value);
    }
    void IList.Remove(object value)
    {
      this.Remove((MenuNode)value);
    }
    object IList.this[int index]
    {
      get
      {
        return this[index];
      }
      set
      {
        this[index] = (MenuNode)value;
      }
    }
    #endregion
    #region ICollection implementation
    bool System.Collections.ICollection.IsSynchronized
    {
      get
      {
        return false;
      }
    }
    /// <summary>
    /// The collection itself serves as the lock object.
    /// </summary>
    object System.Collections.ICollection.SyncRoot
    {
      get
      {
        return this;
      }
    }
    /// <summary>
    /// The cast throws InvalidCastException unless the array is a MenuNode array.
    /// </summary>
    void System.Collections.ICollection.CopyTo(Array array, int index)
    {
      this.CopyTo((MenuNode[])array, index);
    }
    #endregion
    #endregion
  }
}
