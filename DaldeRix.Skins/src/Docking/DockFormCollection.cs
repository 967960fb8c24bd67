using System.Collections;
using System.Collections.Generic;

namespace DaldeRix.Skins.Docking
{
	/// <summary>
	/// The forms docked to one main form. Adding a form docks it (it follows the main form at its
	/// LocationMain); removing it undocks it.
	/// </summary>
	public class DockFormCollection : IEnumerable<DockForm>
	{
		private DockForm _owner;
		private List<DockForm> _list = new List<DockForm>();

		internal DockFormCollection(DockForm owner)
		{
			_owner = owner;
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public DockForm this[int index]
		{
			get { return _list[index]; }
		}

		public void Add(DockForm form)
		{
			_list.Add(form);
			form.Dock(_owner);
			_owner.OnDockResize();
		}

		public void AddRange(DockForm[] forms)
		{
			foreach (DockForm form in forms)
				Add(form);
		}

		public bool Remove(DockForm form)
		{
			if (!_list.Remove(form))
				return false;
			form.Undock();
			_owner.OnDockResize();
			return true;
		}

		public void Clear()
		{
			foreach (DockForm form in ToArray())
				Remove(form);
		}

		public bool Contains(DockForm form)
		{
			return _list.Contains(form);
		}

		public DockForm[] ToArray()
		{
			return _list.ToArray();
		}

		public IEnumerator<DockForm> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
