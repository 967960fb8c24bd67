/*
 * Groups Rudo records into one step that is redone and undone as a whole. Changes are internal to
 * the assembly, and read access is public.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DaldeRix.SkinEditor.Design
{
	/// <summary>Provides the RudoCollection which is list of Rudo.</summary>
	public class RudoCollection :IEnumerable
	{
		#region Constructors 

		/// <summary>Initializes a new instance of the RudoCollection.</summary>
		internal RudoCollection()
		{
			_list = new List<Rudo>();
		}

		#endregion Constructors 

		#region Properties 

		/// <summary>Gets Rudo at given index.</summary>
		public Rudo this[int index] { get { return _list[index];} } 

		/// <summary>Gets the number of Rudo contains.</summary>
		public int Count { get { return _list.Count; } }

		#endregion Properties 

		#region Methods 

		internal void Add(Rudo item)
		{
			_list.Add(item);
		}

		internal void Clear()
		{
			_list.Clear();
		}

		public void CopyTo(Rudo[] array, int index)
		{
			_list.CopyTo(array, index);
		}

		public bool Contains(Rudo item)
		{
			return _list.Contains(item);
		}

		public int IndexOf(Rudo item)
		{
			return _list.IndexOf(item);
		}

		internal void Insert(int index, Rudo item)
		{
			_list.Insert(index, item);
		}

		internal void Remove(Rudo item)
		{
			_list.Remove(item);
		}

		internal void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		/// <summary>
		/// Redone in recorded order.
		/// </summary>
		internal void Redo()
		{
			foreach(Rudo item in _list)
			{
				item.Redo();
			}
		}

		/// <summary>
		/// Undone in reverse order, so edits A then B are undone as B then A, and each step sees
		/// the state it was recorded on.
		/// </summary>
		internal void Undo()
		{
			for(int i = _list.Count - 1; i >= 0; i--)
			{
				_list[i].Undo();
			}
		}

		#endregion Methods 

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		#endregion

		#region Fields 

		private List<Rudo> _list;

		#endregion Fields 
	}
}
