/*
 * A list of history nodes that raises internal Added and Removed events carrying the affected
 * index after each change. RudoNode subscribes to these events to maintain its parent and redo
 * links. From outside the assembly, only Add can change the list.
 */
using System;

namespace DaldeRix.SkinEditor.Design
{
    public class RudoNodeCollection : System.Collections.IEnumerable
    {
        private System.Collections.Generic.List<RudoNode> _list;
        //--------------------------------------------
        public RudoNodeCollection()
        {
            _list = new System.Collections.Generic.List<RudoNode>();
        }
        //--------------------------------------------
        public RudoNode this[int index]
        {
            get
            {
                return _list[index];
            }
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }
        //--------------------------------------------
        internal event RudoNodeEventHandler Added;
        protected internal virtual void OnAdded(RudoNodeEventArgs e)
        {
            if (Added != null)
                Added(this, e);
        }

        internal event RudoNodeEventHandler Removed;
        protected internal virtual void OnRemoved(RudoNodeEventArgs e)
        {
            if (Removed != null)
                Removed(this, e);
        }
        //--------------------------------------------
        public void Add(RudoNode item)
        {
            _list.Add(item);
            // IndexOf finds the first occurrence, so adding a node already in the list reports its
            // earlier index.
            OnAdded(new RudoNodeEventArgs(item, _list.IndexOf(item)));
        }
        /// <summary>
        /// Removes nodes one by one over a copied snapshot, so the list can shrink during the loop.
        /// Each event carries the node's position in the original list, and the owner's redo target
        /// ends up null.
        /// </summary>
        internal void Clear()
        {
            RudoNode[] items = new RudoNode[_list.Count];
            _list.CopyTo(items, 0);
            int i = 0;
            foreach (RudoNode node in items)
            {
                _list.Remove(node);
                OnRemoved(new RudoNodeEventArgs(node, i));
                i++;
            }
        }
        public bool Contains(RudoNode item)
        {
            return _list.Contains(item);
        }
        public void CopyTo(RudoNode[] array, int index)
        {
            _list.CopyTo(array, index);
        }
        public int IndexOf(RudoNode item)
        {
            return _list.IndexOf(item);
        }
        internal void Insert(int index, RudoNode item)
        {
            _list.Insert(index, item);
            OnAdded(new RudoNodeEventArgs(item, index));
        }
        internal void Remove(RudoNode item)
        {
            // The index is taken before removal, and the event fires only if the item was present.
            int index = _list.IndexOf(item);
            if (_list.Remove(item))
                OnRemoved(new RudoNodeEventArgs(item, index));
        }
        internal void RemoveAt(int index)
        {
            RudoNode item = _list[index];
            _list.RemoveAt(index);
            OnRemoved(new RudoNodeEventArgs(item, index));
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
    }
}
