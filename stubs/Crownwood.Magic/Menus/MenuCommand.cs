// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Windows.Forms;
using Crownwood.Magic.Collections;

namespace Crownwood.Magic.Menus
{
	/// <summary>Raised for a command whose submenu is about to open.</summary>
	public delegate void CommandHandler(MenuCommand item);

	/// <summary>How menus open.</summary>
	public enum Animation
	{
		System
	}

	/// <summary>
	/// One menu item, shown in a MenuControl or a PopupMenu. The text "-" makes a separator. Its
	/// own MenuCommands form its submenu.
	/// </summary>
	public class MenuCommand
	{
		private string text = "";
		private string description = "";
		private bool visible = true;
		private bool enabled = true;
		private bool isChecked;
		private ImageList imageList;
		private int imageIndex = -1;
		private Shortcut shortcut = Shortcut.None;
		private readonly MenuCommandCollection menuCommands = new MenuCommandCollection();

		public event EventHandler Click;
		public event CommandHandler PopupStart;

		/// <summary>Raised when a shown property or a command below this one changes.</summary>
		internal event EventHandler Changed;

		public MenuCommand()
		{
			menuCommands.Changed += new EventHandler(OnSubChanged);
		}

		public MenuCommand(string text) : this()
		{
			this.text = text;
		}

		public MenuCommand(string text, EventHandler clickHandler) : this(text)
		{
			Click += clickHandler;
		}

		public MenuCommand(string text, ImageList imageList, int imageIndex) : this(text)
		{
			this.imageList = imageList;
			this.imageIndex = imageIndex;
		}

		public string Text
		{
			get { return text; }
			set { text = value; OnChanged(); }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public object Tag { get; set; }

		public bool Visible
		{
			get { return visible; }
			set { visible = value; OnChanged(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; OnChanged(); }
		}

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; OnChanged(); }
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; OnChanged(); }
		}

		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; OnChanged(); }
		}

		public Shortcut Shortcut
		{
			get { return shortcut; }
			set { shortcut = value; OnChanged(); }
		}

		public MenuCommandCollection MenuCommands
		{
			get { return menuCommands; }
		}

		/// <summary>Runs the Click handlers with this command as the sender.</summary>
		internal void OnClick(EventArgs e)
		{
			if (Click != null)
				Click(this, e);
		}

		/// <summary>Raised before the submenu opens; the handlers may rebuild MenuCommands.</summary>
		internal void OnPopupStart()
		{
			if (PopupStart != null)
				PopupStart(this);
		}

		internal bool IsSeparator
		{
			get { return text == "-"; }
		}

		private void OnSubChanged(object sender, EventArgs e)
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
