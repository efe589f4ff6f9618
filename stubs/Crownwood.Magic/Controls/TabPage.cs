// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
	/// <summary>A page of a TabControl; its Parent is the TabControl and its Title is shown on the tab.</summary>
	public class TabPage : Panel
	{
		private string title = "";

		public TabPage()
		{
		}

		public TabPage(string title)
		{
			this.title = title;
		}

		public string Title
		{
			get { return title; }
			set
			{
				title = value;
				if (Parent != null)
					Parent.Invalidate();
			}
		}

		/// <summary>Whether this is the shown page of its TabControl; setting true selects it.</summary>
		public bool Selected
		{
			get
			{
				TabControl owner = Parent as TabControl;
				return owner != null && owner.SelectedTab == this;
			}
			set
			{
				TabControl owner = Parent as TabControl;
				if (value && owner != null)
					owner.SelectedTab = this;
			}
		}
	}
}
