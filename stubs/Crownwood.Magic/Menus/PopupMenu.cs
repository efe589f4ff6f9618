// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Collections;

namespace Crownwood.Magic.Menus
{
	/// <summary>
	/// A context menu built from MenuCommands. TrackPopup is modal: it returns after the menu has
	/// closed, and the chosen command's Click has run by then.
	/// </summary>
	public class PopupMenu
	{
		private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();
		private MenuCommand chosen;
		private bool tracking;

		public MenuCommandCollection MenuCommands
		{
			get { return menuCommands; }
		}

		/// <summary>Shows the menu at a screen position and returns the chosen command, or null.</summary>
		public MenuCommand TrackPopup(Point screenPos)
		{
			Control owner = Form.ActiveForm;
			if (owner == null && Application.OpenForms.Count > 0)
				owner = Application.OpenForms[Application.OpenForms.Count - 1];
			if (owner == null)
				return null;

			ContextMenu menu = new ContextMenu();
			AddItems(menu.MenuItems, menuCommands);
			chosen = null;
			tracking = true;
			try
			{
				menu.Show(owner, owner.PointToClient(screenPos));
			}
			finally
			{
				tracking = false;
				menu.Dispose();
			}
			// The command runs here, outside the menu's message loop, so that an exception from
			// its Click reaches the caller of TrackPopup.
			if (chosen != null)
				chosen.OnClick(EventArgs.Empty);
			return chosen;
		}

		private void AddItems(Menu.MenuItemCollection items, MenuCommandCollection commands)
		{
			for (int i = 0; i < commands.Count; i++)
			{
				MenuCommand command = commands[i];
				if (!command.Visible)
					continue;
				MenuItem item = new MenuItem(command.Text);
				if (!command.IsSeparator)
				{
					item.Enabled = command.Enabled;
					item.Checked = command.Checked;
					item.Shortcut = command.Shortcut;
					item.Click += delegate { OnItemClick(command); };
					if (command.MenuCommands.Count > 0)
					{
						AddItems(item.MenuItems, command.MenuCommands);
						item.Popup += delegate
						{
							command.OnPopupStart();
							item.MenuItems.Clear();
							AddItems(item.MenuItems, command.MenuCommands);
						};
					}
				}
				items.Add(item);
			}
		}

		private void OnItemClick(MenuCommand command)
		{
			chosen = command;
			// Where the menu returns before the item is clicked, the command runs here.
			if (!tracking)
				command.OnClick(EventArgs.Empty);
		}
	}
}
