/*
 * Keeps ComponentHost objects in insertion order in a List. Lookups by component or by name scan
 * linearly and return the first match. GetSortedArray returns a name-sorted copy and leaves the
 * stored order unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace DaldeRix.SkinEditor.Design
{
	public class ComponentHostCollection: IEnumerable
    {
        List<ComponentHost> _list;

		public ComponentHostCollection()
        {
            _list = new List<ComponentHost>();
        }

		public int Count
        {
            get
            {
                return _list.Count;
            }
        }
        public void Add(ComponentHost item)
        {
            _list.Add(item);
        }
        public void AddRange(ComponentHost[] items)
        {
            _list.AddRange(items);
        }
        /// <summary>
        /// Matches by the wrapped component, while the overload below matches the host itself.
        /// </summary>
        public bool Contains(Component comp)
        {
            return GetHost(comp) != null;
        }
        public bool Contains(ComponentHost item)
        {
            return _list.Contains(item);
        }
        public void Clear()
        {
            _list.Clear();
        }
        /// <summary>
        /// Compares Component references. A null component always returns null.
        /// </summary>
        public ComponentHost GetHost(Component comp)
        {
            if (comp == null)
                return null;
            foreach (ComponentHost item in _list)
            {
                if (item.Component == comp)
                    return item;
            }
            return null;
        }
        public ComponentHost GetHost(string name)
        {
            // A null or empty name returns null. Matching is exact and case-sensitive.
            if (name == null || name == "")
                return null;
            foreach (ComponentHost item in _list)
            {
                if (item.Name == name)
                    return item;
            }
            return null;
        }
        public ComponentHost[] GetSortedArray()
        {
            ComponentHost[] ret;
            // Sorts a copy, so the stored order is kept.
            List<ComponentHost> lightList = new List<ComponentHost>(_list.Count);
            lightList.AddRange(_list.ToArray());
            lightList.Sort(new Comparison<ComponentHost>(GetSortedArray_Sort));
            ret = lightList.ToArray();
            return ret;
        }
        //метод обратного вызова для сортировки
        private static int GetSortedArray_Sort(ComponentHost ch1, ComponentHost ch2)
        {
            // string.Compare is culture-sensitive, and List.Sort is not stable, so hosts with
            // equal names may come back in any order.
            return string.Compare(ch1.Name, ch2.Name);
        }
        public void Remove(ComponentHost item)
        {
            _list.Remove(item);
        }
        public ComponentHost[] ToArray()
        {
            return _list.ToArray();
        }
        public override string ToString()
        {
            return this.GetType().FullName + " [" + Count.ToString() + "]";
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates the live list, so adding or removing hosts during a foreach throws
            // InvalidOperationException.
            return _list.GetEnumerator();
        }

        #endregion
    }
}
