// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Collections.Generic;
using Crownwood.Magic.Menus;

namespace Crownwood.Magic.Collections
{
	/// <summary>An ordered list of menu commands; it reports any change to itself or to the commands below it.</summary>
	public class MenuCommandCollection
	{
		private readonly List<MenuCommand> items = new List<MenuCommand>();

		/// <summary>Raised when the list or any command below it changes.</summary>
		internal event EventHandler Changed;

		public int Count
		{
			get { return items.Count; }
		}

		public MenuCommand this[int index]
		{
			get { return items[index]; }
		}

		public MenuCommand Add(MenuCommand value)
		{
			items.Add(value);
			value.Changed += new EventHandler(OnItemChanged);
			OnChanged();
			return value;
		}

		public void AddRange(MenuCommand[] values)
		{
			foreach (MenuCommand value in values)
			{
				items.Add(value);
				value.Changed += new EventHandler(OnItemChanged);
			}
			OnChanged();
		}

		public void RemoveAt(int index)
		{
			items[index].Changed -= new EventHandler(OnItemChanged);
			items.RemoveAt(index);
			OnChanged();
		}

		public void Clear()
		{
			foreach (MenuCommand item in items)
				item.Changed -= new EventHandler(OnItemChanged);
			items.Clear();
			OnChanged();
		}

		private void OnItemChanged(object sender, EventArgs e)
		{
			OnChanged();
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}
	}
}
