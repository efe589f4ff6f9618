// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Common;

namespace Crownwood.Magic.Docking
{
	/// <summary>Where a content is docked.</summary>
	public enum State
	{
		DockLeft
	}

	/// <summary>A control managed by a DockingManager, shown in a docked pane with a title bar.</summary>
	public class Content
	{
		internal readonly Control control;
		internal readonly string title;
		internal Panel pane;
		internal Splitter splitter;

		internal Content(Control control, string title)
		{
			this.control = control;
			this.title = title;
		}

		public Size FloatingSize { get; set; }

		public Point DisplayLocation { get; set; }

		public Size DisplaySize { get; set; }

		private bool visible = true;

		internal bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				pane.Visible = value;
				splitter.Visible = value;
			}
		}
	}

	/// <summary>The contents of a DockingManager.</summary>
	public class ContentCollection
	{
		internal readonly List<Content> items = new List<Content>();

		public Content Add(Control control, string title)
		{
			Content content = new Content(control, title);
			items.Add(content);
			return content;
		}
	}

	/// <summary>
	/// Docks controls in panes with a title bar and a close button, next to the other controls of
	/// their container, with a splitter to resize them. Closing a pane hides it.
	/// </summary>
	public class DockingManager
	{
		public delegate void ContentHandler(Content c, EventArgs cea);

		private readonly ContainerControl container;
		private readonly ContentCollection contents = new ContentCollection();

		public event ContentHandler ContentHidden;
		public event ContentHandler ContentShown;

		public DockingManager(ContainerControl container, VisualStyle vs)
		{
			this.container = container;
		}

		public ContentCollection Contents
		{
			get { return contents; }
		}

		/// <summary>The control docked panes must stay outside of.</summary>
		public Control InnerControl { get; set; }

		/// <summary>The control docked panes are placed within.</summary>
		public Control OuterControl { get; set; }

		/// <summary>
		/// Docks the content where its control stands (or at the container's edge when it has no
		/// parent), replacing the control by a pane that holds it below a title bar.
		/// </summary>
		public void AddContentWithState(Content c, State state)
		{
			Control control = c.control;
			Panel pane = new Panel();
			pane.Dock = DockStyle.Left;
			pane.Width = c.DisplaySize.Width > 0 ? c.DisplaySize.Width : control.Width;

			Panel titleBar = new Panel();
			titleBar.Dock = DockStyle.Top;
			titleBar.Height = container.Font.Height + 6;
			titleBar.BackColor = SystemColors.InactiveCaption;
			Label caption = new Label();
			caption.Text = c.title;
			caption.Dock = DockStyle.Fill;
			caption.TextAlign = ContentAlignment.MiddleLeft;
			caption.ForeColor = SystemColors.InactiveCaptionText;
			Button close = new Button();
			close.Text = "x";
			close.FlatStyle = FlatStyle.Flat;
			close.FlatAppearance.BorderSize = 0;
			close.Dock = DockStyle.Right;
			close.Width = titleBar.Height;
			close.TabStop = false;
			close.Click += delegate { HideContent(c); };
			titleBar.Controls.Add(caption);
			titleBar.Controls.Add(close);

			Splitter splitter = new Splitter();
			splitter.Dock = DockStyle.Left;

			Control parent = control.Parent ?? container;
			int index = control.Parent == null ? -1 : parent.Controls.GetChildIndex(control);
			if (control.Parent != null)
				parent.Controls.Remove(control);
			control.Dock = DockStyle.Fill;
			pane.Controls.Add(control);
			pane.Controls.Add(titleBar);

			// Docking runs from the last child to the first, so the pane stands after its splitter.
			parent.Controls.Add(splitter);
			parent.Controls.Add(pane);
			if (index >= 0)
			{
				parent.Controls.SetChildIndex(pane, index);
				parent.Controls.SetChildIndex(splitter, index);
			}
			else
			{
				splitter.SendToBack();
				pane.SendToBack();
			}
			c.pane = pane;
			c.splitter = splitter;
		}

		public void ShowAllContents()
		{
			foreach (Content c in contents.items)
			{
				if (c.pane != null && !c.Visible)
				{
					c.Visible = true;
					if (ContentShown != null)
						ContentShown(c, EventArgs.Empty);
				}
			}
		}

		public void HideAllContents()
		{
			foreach (Content c in contents.items)
				HideContent(c);
		}

		private void HideContent(Content c)
		{
			if (c.pane == null || !c.Visible)
				return;
			c.Visible = false;
			if (ContentHidden != null)
				ContentHidden(c, EventArgs.Empty);
		}
	}
}
