/*
 * Base for a node's child collection; derived classes supply the storage through GetCount,
 * GetItem, GetLoadedItem and SetItem. Add, AddRange and the indexer setter wrap storage changes in
 * Before/After hooks that keep each node's parent link in step with the collection it belongs to,
 * then repaint the owner's host control. Skin data is read and written element by element, matched
 * by index.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DaldeRix.Skins
{
	public abstract class TreeNodeBaseCollection<NodeType, NodeCollectionType> 
		: ISkinObject
		where NodeType : TreeNodeBase<NodeType, NodeCollectionType>
		where NodeCollectionType : TreeNodeBaseCollection<NodeType, NodeCollectionType>
	{

		#region Variables

		private NodeType _owner;

		#endregion

		#region Properties

		public NodeType this[int index]
		{
			get
			{
				return GetItem(index);
			}
			set
			{
				// Uses GetLoadedItem to find the node being replaced; assigning the same reference
				// does nothing.
				NodeType item = GetLoadedItem(index);

				if (item != value)
				{
					// BeforeInsert runs before anything changes, so a node that already has a
					// parent is rejected with the collection left as it was.
					BeforeInsert(value);

					if (item != null)
					{
						BeforeRemove(item);
					}

					SetItem(index, value);

					// The replaced node's parent is cleared before the new node's is set, so the
					// old node can then be added elsewhere.
					if (item != null)
					{
						AfterRemove(item);
					}

					AfterInsert(value);

					Owner.InvalidateHostControl();
				}
			}
		}

		public int Count
		{
			get
			{
				return GetCount();
			}
		}

		protected NodeType Owner
		{
			get
			{
				return _owner;
			}
		}
		#endregion
		#region Construction/Destruction

		protected TreeNodeBaseCollection(NodeType owner)
		{
			if (owner == null)
			{
				throw new ArgumentNullException("owner");
			}
			_owner = owner;
		}

		#endregion

		#region Object Model

		public void Add(NodeType node)
		{
			int index = Count;
			BeforeInsert(node);
			SetItem(index, node);

			AfterInsert(node);
			Owner.InvalidateHostControl();
		}

		public void AddRange(NodeType[] nodes)
		{
			// If a node throws partway, the nodes before it stay added and no repaint happens; a
			// node listed twice fails on its second occurrence, because the first insert already
			// set its parent.
			int index = Count;
			foreach (var node in nodes)
			{
				BeforeInsert(node);
				SetItem(index, node);

				AfterInsert(node);

				index++;
			}

			Owner.InvalidateHostControl();
		}

		protected virtual void AfterInsert(NodeType node)
		{
			node.ParentInternal = _owner;
		}

		protected virtual void AfterRemove(NodeType node)
		{
			node.ParentInternal = null;
		}

		/// <summary>
		/// Rejects any node that already has a parent, so one node cannot sit in two collections or
		/// appear twice in one.
		/// </summary>
		protected virtual void BeforeInsert(NodeType node)
		{
			if (node.ParentInternal != null)
			{
				throw new TreeNodeBaseAddingException("Tree node can be added to only one collection");
			}
		}

		protected virtual void BeforeRemove(NodeType node)
		{
			// Injection point
		}

		protected abstract int GetCount();

		protected internal abstract NodeType GetLoadedItem(int index);

		protected abstract NodeType GetItem(int index);

		protected abstract void SetItem(int index, NodeType node);

		#endregion

		#region GetSkinObject

		public SkinObject GetSkinObject()
		{
			SkinArrayObject skinObject = new SkinArrayObject(this.GetType());
			for (int i = 0; i < this.Count; i++)
			{
				NodeType node = this[i];
				skinObject.Add(node.GetSkinObject());
			}
			return skinObject;
		}

		public virtual void SetSkinObject(SkinObject skinObject)
		{
			SkiningEventArgs e = new SkiningEventArgs();
			OnSkining(e);
			if (e.Cancel) { return; }

			SkinArrayObject items = ((SkinArrayObject)skinObject);

			// Pairs nodes and stored items by index and stops at the shorter of the two; extra
			// items or extra nodes are left unchanged.
			for (int i = 0; i < this.Count; i++)
			{
				if (i >= items.Length)
				{
					break;
				}

				NodeType node = this[i];
				SkinObject fileItem = items[i];
				node.SetSkinObject(fileItem);
			}
			OnSkined();
		}

		public event SkinedHandler Skined;
		
		protected virtual void OnSkined()
		{
			if (Skined != null) { Skined(this, new EventArgs()); }
		}

		public event SkiningHandler Skining;
		protected virtual void OnSkining(SkiningEventArgs e)
		{
			if (Skining != null) { Skining(this, e); }
		}

		#endregion
	}
}
