// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Controls
{
	/// <summary>How the tabs of a TabControl look.</summary>
	public enum VisualAppearance
	{
		MultiDocument,
		MultiForm,
		MultiBox
	}

	/// <summary>
	/// A tab control whose pages are its own child controls. A strip of tabs is drawn along the
	/// top or bottom edge, with optional scroll arrows and a close button; only the selected
	/// page is visible.
	/// </summary>
	public class TabControl : ContainerControl
	{
		/// <summary>The appearances, reachable as TabControl.VisualAppearance.X.</summary>
		public static class VisualAppearance
		{
			public const Crownwood.Magic.Controls.VisualAppearance MultiDocument = Crownwood.Magic.Controls.VisualAppearance.MultiDocument;
			public const Crownwood.Magic.Controls.VisualAppearance MultiForm = Crownwood.Magic.Controls.VisualAppearance.MultiForm;
			public const Crownwood.Magic.Controls.VisualAppearance MultiBox = Crownwood.Magic.Controls.VisualAppearance.MultiBox;
		}

		private const int ButtonWidth = 16;

		private readonly TabPageCollection tabPages;
		private int selectedIndex = -1;
		private int firstVisible;
		private Crownwood.Magic.Controls.VisualAppearance appearance = Crownwood.Magic.Controls.VisualAppearance.MultiForm;
		private bool positionTop;
		private bool showClose = true;
		private bool showArrows = true;
		private bool shrinkPagesToFit = true;
		private bool idePixelBorder = true;
		private Color textInactiveColor = SystemColors.GrayText;

		public event EventHandler SelectionChanged;
		public event EventHandler ClosePressed;

		public TabControl()
		{
			tabPages = new TabPageCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public TabPageCollection TabPages
		{
			get { return tabPages; }
		}

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < 0 || value >= tabPages.Count || value == selectedIndex)
					return;
				Select(value);
			}
		}

		public TabPage SelectedTab
		{
			get { return selectedIndex >= 0 ? tabPages[selectedIndex] : null; }
			set
			{
				int index = tabPages.IndexOf(value);
				if (index >= 0)
					SelectedIndex = index;
			}
		}

		public Crownwood.Magic.Controls.VisualAppearance Appearance
		{
			get { return appearance; }
			set { appearance = value; PerformLayout(); Invalidate(); }
		}

		/// <summary>Puts the tabs along the top edge; otherwise they run along the bottom (MultiDocument is always on top).</summary>
		public bool PositionTop
		{
			get { return positionTop; }
			set { positionTop = value; PerformLayout(); Invalidate(); }
		}

		public bool ShowClose
		{
			get { return showClose; }
			set { showClose = value; Invalidate(); }
		}

		public bool ShowArrows
		{
			get { return showArrows; }
			set { showArrows = value; Invalidate(); }
		}

		public bool ShrinkPagesToFit
		{
			get { return shrinkPagesToFit; }
			set { shrinkPagesToFit = value; Invalidate(); }
		}

		/// <summary>
		/// This property is only stored and is read nowhere in this stub, so setting it changes
		/// neither layout nor painting; in Crownwood.Magic, setting it changes how the control lays
		/// out and draws the area around its pages.
		/// </summary>
		public bool IDEPixelArea { get; set; }

		/// <summary>Draws a one-pixel border around the page area.</summary>
		public bool IDEPixelBorder
		{
			get { return idePixelBorder; }
			set { idePixelBorder = value; PerformLayout(); Invalidate(); }
		}

		public Color TextInactiveColor
		{
			get { return textInactiveColor; }
			set { textInactiveColor = value; Invalidate(); }
		}

		private bool TabsOnTop
		{
			get { return positionTop || appearance == Crownwood.Magic.Controls.VisualAppearance.MultiDocument; }
		}

		private int StripHeight
		{
			get { return Font.Height + 8; }
		}

		private Rectangle StripRectangle
		{
			get
			{
				Rectangle client = ClientRectangle;
				int top = TabsOnTop ? client.Top : client.Bottom - StripHeight;
				return new Rectangle(client.Left, top, client.Width, StripHeight);
			}
		}

		/// <summary>The area the pages fill.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle client = ClientRectangle;
				Rectangle area = new Rectangle(client.Left, TabsOnTop ? client.Top + StripHeight : client.Top,
					client.Width, Math.Max(0, client.Height - StripHeight));
				if (idePixelBorder)
					area.Inflate(-1, -1);
				return area;
			}
		}

		internal void PageInserted(int index, TabPage page)
		{
			page.Visible = false;
			if (index <= selectedIndex)
				selectedIndex++;
			Controls.Add(page);
			if (selectedIndex < 0)
				Select(index);
			PerformLayout();
			Invalidate();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			// A page added through Controls rather than TabPages joins the end of the list.
			TabPage page = e.Control as TabPage;
			if (page != null && !tabPages.pages.Contains(page))
			{
				tabPages.pages.Add(page);
				page.Visible = false;
				if (selectedIndex < 0)
					Select(tabPages.Count - 1);
			}
			base.OnControlAdded(e);
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			TabPage page = e.Control as TabPage;
			int index = page == null ? -1 : tabPages.pages.IndexOf(page);
			if (index >= 0)
			{
				tabPages.pages.RemoveAt(index);
				if (index < selectedIndex)
				{
					selectedIndex--;
				}
				else if (index == selectedIndex)
				{
					selectedIndex = -1;
					if (tabPages.Count > 0)
						Select(Math.Min(index, tabPages.Count - 1));
					else
						OnSelectionChanged(EventArgs.Empty);
				}
				firstVisible = Math.Max(0, Math.Min(firstVisible, tabPages.Count - 1));
				Invalidate();
			}
			base.OnControlRemoved(e);
		}

		private void Select(int index)
		{
			TabPage old = SelectedTab;
			selectedIndex = index;
			TabPage page = tabPages[index];
			page.Bounds = DisplayRectangle;
			page.Visible = true;
			if (old != null && old != page)
				old.Visible = false;
			if (index < firstVisible)
				firstVisible = index;
			Invalidate();
			OnSelectionChanged(EventArgs.Empty);
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, e);
		}

		protected virtual void OnClosePressed(EventArgs e)
		{
			if (ClosePressed != null)
				ClosePressed(this, e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = DisplayRectangle;
			foreach (TabPage page in tabPages.pages)
			{
				if (page.Dock == DockStyle.None)
					page.Bounds = area;
			}
		}

		private Rectangle CloseRectangle
		{
			get
			{
				Rectangle strip = StripRectangle;
				return showClose ? new Rectangle(strip.Right - ButtonWidth - 2, strip.Top + 2, ButtonWidth, strip.Height - 4) : Rectangle.Empty;
			}
		}

		private Rectangle ArrowRectangle(bool left)
		{
			if (!ArrowsShown)
				return Rectangle.Empty;
			Rectangle strip = StripRectangle;
			int right = (showClose ? CloseRectangle.Left : strip.Right) - 2;
			int x = left ? right - 2 * ButtonWidth : right - ButtonWidth;
			return new Rectangle(x, strip.Top + 2, ButtonWidth, strip.Height - 4);
		}

		private bool ArrowsShown
		{
			get
			{
				if (!showArrows || shrinkPagesToFit)
					return false;
				int total = 0;
				foreach (int width in TabWidths())
					total += width;
				return total > StripRectangle.Width - (showClose ? ButtonWidth + 4 : 0);
			}
		}

		private List<int> TabWidths()
		{
			List<int> widths = new List<int>();
			foreach (TabPage page in tabPages.pages)
				widths.Add(TextRenderer.MeasureText(page.Title ?? "", Font).Width + 12);
			return widths;
		}

		/// <summary>The rectangle of each tab; tabs scrolled out of view get an empty rectangle.</summary>
		private Rectangle[] TabRectangles()
		{
			Rectangle strip = StripRectangle;
			List<int> widths = TabWidths();
			int right = strip.Right - 2;
			if (showClose)
				right = CloseRectangle.Left - 2;
			bool arrows = ArrowsShown;
			if (arrows)
				right = ArrowRectangle(true).Left - 2;
			int available = Math.Max(0, right - strip.Left - 2);
			int total = 0;
			foreach (int width in widths)
				total += width;
			if (shrinkPagesToFit && total > available && total > 0)
			{
				for (int i = 0; i < widths.Count; i++)
					widths[i] = Math.Max(12, widths[i] * available / total);
			}
			Rectangle[] rects = new Rectangle[widths.Count];
			int x = strip.Left + 2;
			for (int i = 0; i < widths.Count; i++)
			{
				if (arrows && i < firstVisible)
					continue;
				rects[i] = new Rectangle(x, strip.Top + 2, widths[i], strip.Height - 4);
				x += widths[i];
			}
			return rects;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			Rectangle strip = StripRectangle;
			g.FillRectangle(SystemBrushes.Control, strip);
			Rectangle[] rects = TabRectangles();
			for (int i = 0; i < rects.Length; i++)
			{
				Rectangle rect = rects[i];
				if (rect.IsEmpty || rect.Left > strip.Right)
					continue;
				bool selected = i == selectedIndex;
				if (selected)
				{
					g.FillRectangle(SystemBrushes.Window, rect);
					g.DrawRectangle(SystemPens.ControlDark, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
				}
				else
				{
					g.DrawLine(SystemPens.ControlDark, rect.Right - 1, rect.Top + 2, rect.Right - 1, rect.Bottom - 3);
				}
				TextRenderer.DrawText(g, tabPages[i].Title ?? "", Font, rect, selected ? ForeColor : textInactiveColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
			}
			if (ArrowsShown)
			{
				ControlPaint.DrawScrollButton(g, ArrowRectangle(true), ScrollButton.Left, firstVisible > 0 ? ButtonState.Flat : ButtonState.Inactive | ButtonState.Flat);
				ControlPaint.DrawScrollButton(g, ArrowRectangle(false), ScrollButton.Right, ButtonState.Flat);
			}
			if (showClose)
			{
				Rectangle close = CloseRectangle;
				using (Pen pen = new Pen(ForeColor, 2))
				{
					int cx = close.Left + close.Width / 2, cy = close.Top + close.Height / 2;
					g.DrawLine(pen, cx - 4, cy - 4, cx + 4, cy + 4);
					g.DrawLine(pen, cx - 4, cy + 4, cx + 4, cy - 4);
				}
			}
			if (idePixelBorder)
			{
				Rectangle area = DisplayRectangle;
				area.Inflate(1, 1);
				g.DrawRectangle(SystemPens.ControlDark, area.X, area.Y, area.Width - 1, area.Height - 1);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || !StripRectangle.Contains(e.Location))
				return;
			if (showClose && CloseRectangle.Contains(e.Location))
			{
				OnClosePressed(EventArgs.Empty);
				return;
			}
			if (ArrowsShown)
			{
				if (ArrowRectangle(true).Contains(e.Location))
				{
					if (firstVisible > 0) firstVisible--;
					Invalidate();
					return;
				}
				if (ArrowRectangle(false).Contains(e.Location))
				{
					if (firstVisible < tabPages.Count - 1) firstVisible++;
					Invalidate();
					return;
				}
			}
			Rectangle[] rects = TabRectangles();
			for (int i = 0; i < rects.Length; i++)
			{
				if (rects[i].Contains(e.Location))
				{
					SelectedIndex = i;
					if (!ContainsFocus)
						Focus();
					return;
				}
			}
		}
	}
}
