// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Collections;
using Crownwood.Magic.Common;

namespace Crownwood.Magic.Menus
{
	/// <summary>
	/// A menu bar built from MenuCommands. It hosts a MenuStrip that is rebuilt whenever the
	/// commands change; a submenu raises PopupStart and is refilled just before it opens.
	/// </summary>
	public class MenuControl : ContainerControl
	{
		private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();
		private readonly MenuStrip strip = new MenuStrip();
		private bool opening;
		private bool rebuildPending;

		public MenuControl()
		{
			strip.Dock = DockStyle.Fill;
			strip.GripStyle = ToolStripGripStyle.Hidden;
			Controls.Add(strip);
			Height = strip.PreferredSize.Height;
			menuCommands.Changed += new EventHandler(OnCommandsChanged);
		}

		public MenuCommandCollection MenuCommands
		{
			get { return menuCommands; }
		}

		public VisualStyle Style { get; set; }

		public Direction Direction { get; set; }

		public Animation AnimateStyle { get; set; }

		public int AnimateTime { get; set; }

		public Color HighlightTextColor { get; set; }

		/// <summary>The form whose MDI children the menu serves.</summary>
		public Form MdiContainer { get; set; }

		private void OnCommandsChanged(object sender, EventArgs e)
		{
			// Changes made by a PopupStart handler are picked up by the refill of that submenu.
			if (opening || rebuildPending)
				return;
			if (IsHandleCreated)
			{
				rebuildPending = true;
				BeginInvoke(new MethodInvoker(Rebuild));
			}
			else
			{
				Rebuild();
			}
		}

		private void Rebuild()
		{
			rebuildPending = false;
			strip.SuspendLayout();
			strip.Items.Clear();
			AddItems(strip.Items, menuCommands);
			strip.ResumeLayout();
		}

		private void AddItems(ToolStripItemCollection items, MenuCommandCollection commands)
		{
			for (int i = 0; i < commands.Count; i++)
			{
				MenuCommand command = commands[i];
				if (!command.Visible)
					continue;
				if (command.IsSeparator)
				{
					items.Add(new ToolStripSeparator());
					continue;
				}
				ToolStripMenuItem item = new ToolStripMenuItem(command.Text);
				item.Enabled = command.Enabled;
				item.Checked = command.Checked;
				item.ToolTipText = command.Description;
				if (command.Shortcut != Shortcut.None)
					item.ShortcutKeys = (Keys)command.Shortcut;
				if (command.ImageList != null && command.ImageIndex >= 0 && command.ImageIndex < command.ImageList.Images.Count)
					item.Image = command.ImageList.Images[command.ImageIndex];
				if (command.MenuCommands.Count > 0)
				{
					AddItems(item.DropDownItems, command.MenuCommands);
					item.DropDownOpening += delegate
					{
						opening = true;
						try
						{
							command.OnPopupStart();
						}
						finally
						{
							opening = false;
						}
						item.DropDownItems.Clear();
						AddItems(item.DropDownItems, command.MenuCommands);
					};
				}
				else
				{
					item.Click += delegate { command.OnClick(EventArgs.Empty); };
				}
				items.Add(item);
			}
		}
	}
}
