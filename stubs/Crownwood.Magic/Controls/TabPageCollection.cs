// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System.Collections;
using System.Collections.Generic;

namespace Crownwood.Magic.Controls
{
	/// <summary>The pages of a TabControl in tab order. Adding or removing a page adds or removes the control.</summary>
	public class TabPageCollection : IEnumerable
	{
		private readonly TabControl owner;
		internal readonly List<TabPage> pages = new List<TabPage>();

		internal TabPageCollection(TabControl owner)
		{
			this.owner = owner;
		}

		public int Count
		{
			get { return pages.Count; }
		}

		public TabPage this[int index]
		{
			get { return pages[index]; }
		}

		public TabPage Add(TabPage value)
		{
			Insert(pages.Count, value);
			return value;
		}

		public void AddRange(TabPage[] values)
		{
			foreach (TabPage value in values)
				Insert(pages.Count, value);
		}

		public void Insert(int index, TabPage value)
		{
			pages.Insert(index, value);
			owner.PageInserted(index, value);
		}

		public void Remove(TabPage value)
		{
			// The TabControl drops the page from this list when the control leaves it.
			owner.Controls.Remove(value);
		}

		public void RemoveAt(int index)
		{
			Remove(pages[index]);
		}

		public int IndexOf(TabPage value)
		{
			return pages.IndexOf(value);
		}

		public IEnumerator GetEnumerator()
		{
			return pages.GetEnumerator();
		}
	}
}
