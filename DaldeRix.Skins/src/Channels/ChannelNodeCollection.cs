using System;
using System.Collections;
using System.Collections.Generic;

namespace DaldeRix.Skins.Channels
{
    /// <summary>
    /// Class that stands for a collection of ChannelNode instances.
    /// </summary>
    /// <remarks>
    /// The ChannelNodeCollection class can be an ordinary node collection or a virtual collection.
    /// For an ordinary node collection, use some methods such as Add, Insert and Remove.
    /// For a virtual collection, just set its VirtualSize property.
    /// </remarks>
    public class ChannelNodeCollection : TreeNodeBaseCollection<ChannelNode, ChannelNodeCollection>, IEnumerable<ChannelNode>
    {
        /// <summary>
        /// A sparse store keyed by index: only nodes already loaded or set are present. _count is
        /// at least the virtual size and at least the highest stored index plus 1.
        /// </summary>
        private Dictionary<int, ChannelNode> _dictionary;
        private int _count;
        private int _virtualSize;

        internal ChannelNodeCollection(ChannelNode owner)
            : base(owner)
        {
            _dictionary = new Dictionary<int, ChannelNode>();
            _count = 0;
            _virtualSize = 0;
        }

        internal int VirtualSize
        {
            // A channel owner always reports 0.
            get { return Owner.NodeType == ChannelNodeType.Channel ? 0 : _virtualSize; }
            set
            {
                // Count only grows here. Lowering the size from 10 to 5 still leaves Count at 10.
                // The scroll bar is rechecked only when the owner is expanded and hosted, and the
                // layout is redone only when that check reports a change.
                if (_virtualSize != value)
                {
                    _virtualSize = value;
                    if (_count < _virtualSize)
                        _count = _virtualSize;
                    if (Owner.IsExpanded &&
                        Owner.ChannelView != null && Owner.ChannelView.CalculateVerticalScrollBarValue())
                        Owner.ChannelView.ContainerResized();
                }
            }
        }

        /// <summary>
        /// Removes all nodes in this collection.
        /// </summary>
        public void Clear()
        {
            // A snapshot is taken so every node gets BeforeRemove while still stored and
            // AfterRemove after the dictionary is emptied. Count falls back to the virtual size.
            ChannelNode[] nodes = GetAllLoadedItems();

            foreach (ChannelNode node in nodes)
                BeforeRemove(node);

            _dictionary.Clear();
            _count = _virtualSize;

            foreach (ChannelNode node in nodes)
                AfterRemove(node);
        }

        /// <summary>
        /// Raises the BeforeInsert event.
        /// </summary>
        /// <param name="node">The node that will be inserted.</param>
        /// <remarks>
        /// If the owner node is a channel node, the node will never be inserted into this collection.
        /// </remarks>
        protected override void BeforeInsert(ChannelNode node)
        {
            // Channels cannot have children, so inserting under one throws.
            if (Owner.NodeType == ChannelNodeType.Channel)
                throw new ChannelNodeTypeException("Channel can not contain sub nodes.");
            base.BeforeInsert(node);
        }


        internal ChannelNode[] GetAllLoadedItems()
        {
            // Returns a copy, so callers may change the collection while looping over the result.
            ChannelNode[] res = new ChannelNode[_dictionary.Count];
            _dictionary.Values.CopyTo(res, 0);
            return res;
        }

        /// <summary>
        /// Provides the total node count of the collection.
        /// </summary>
        /// <returns>The total node count of the collection.</returns>
        protected override int GetCount()
        {
            lock (this)
            {
                return _count;
            }
        }

        /// <summary>
        /// Retrieves a node at the specified index from the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the node in the collection.</param>
        /// <returns>The node from the collection. If the node is not retrieved before, null is returned.</returns>
        protected internal override ChannelNode GetLoadedItem(int index)
        {
            lock (this)
            {
                ChannelNode node;
                if (!_dictionary.TryGetValue(index, out node))
                    return null;
                return node;
            }
        }

        /// <summary>
        /// Retrieves a node at the specified index from the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the node in the collection.</param>
        /// <returns>The node from the collection.</returns>
        /// <remarks>
        /// If the node at the specified index is not created yet, the RetrieveVirtualNode of the owner control 
        /// will be invoked to create the node.
        /// </remarks>
        protected override ChannelNode GetItem(int index)
        {
            lock (this)
            {
                // Indexes at or past Count yield null, not an exception.
                if (index >= Count)
                    return null;

                ChannelNode node;
                if (!_dictionary.TryGetValue(index, out node))
                {
                    // A missing node is requested from the host control, with a null parent for
                    // the root. The handler runs while this collection is locked and must supply a
                    // node, or this throws.
                    if (Owner == null)
                        throw new ChannelNodeCollectionException("Virtual collection must have an owner.");
                    if (Owner.ChannelView == null)
                        throw new ChannelNodeCollectionException("The item of the virtual collection must have a ChannelView control.");

                    RetrieveVirtualChannelNodeEventArgs e = new RetrieveVirtualChannelNodeEventArgs(index,
                        Owner.IsRoot ? null : Owner);
                    Owner.ChannelView.RaiseRetrieveVirtualChannelNode(e);
                    if (e.Node == null)
                        throw new ChannelNodeCollectionException("RetrieveVirtualChannelNode has not given a node.");

                    this[index] = e.Node;
                    return e.Node;
                }
                else
                    return node;
            }
        }

        internal void RefteshNode(ChannelNode node)
        {
            // Requests the node at the same index again and resets its info as incomplete. A
            // loaded node keeps its identity and takes the new Info; otherwise the new node is
            // stored. Requires a host control.
            int index = node.Index;
            RetrieveVirtualChannelNodeEventArgs e = new RetrieveVirtualChannelNodeEventArgs(index,
                Owner.IsRoot ? null : Owner);
            Owner.ChannelView.RaiseRetrieveVirtualChannelNode(e);
            if (e.Node == null)
                throw new ChannelNodeCollectionException("RetrieveVirtualChannelNode has not given a node.");
            
            e.Node.Info.Reset();
            e.Node.Info.IsCompleted = false;

            if (!_dictionary.ContainsKey(index))
            {
                this[index] = e.Node;
            } else
            {
                this[index].Info = e.Node.Info;
            }

            UpdateChannelInfoEventArgs e2 = new UpdateChannelInfoEventArgs(e.Node);
            Owner.ChannelView.OnUpdateNode(e2);

        }

        internal void RemoveLoadedItem(ChannelNode node)
        {
            BeforeRemove(node);
            // Removes by the node's own index. Count is unchanged, so the slot becomes unloaded
            // and is requested again on the next access.
            _dictionary.Remove(node.Index);
            AfterRemove(node);
        }

        /// <summary>
        /// Sets the node at the specified index of the collection.
        /// </summary>
        /// <param name="index">The index of the node to set.</param>
        /// <param name="node">The node to set at the specified index in the collection.</param>
        protected override void SetItem(int index, ChannelNode node)
        {
            lock (this)
            {
                // Dictionary.Add throws if the index is already stored. Setting index 7 in an
                // empty collection raises Count to 8.
                _dictionary.Add(index, node);
                node.SetIndex(index);
                if (index >= _count)
                    _count = index + 1;
            }
        }

        #region IEnumerable<ChannelNode> Members

        /// <summary>
        /// Return an IEnumerator instance that can be used to iterate the collection.
        /// </summary>
        /// <returns>The IEnumerator instance that can be used to iterate the collection.</returns>
        public IEnumerator<ChannelNode> GetEnumerator()
        {
            return new ChannelNodeEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
