/*
 * Each switched-on side adds one pixel of Padding, OnLayout fits undocked children inside that
 * padding, and OnPaint draws the border in the strip left free, so children do not paint over it;
 * DrawBorder is static and TPanel uses it too.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A container with a one-pixel border in BorderColor on the sides that are switched on. A
	/// child that is not docked is sized to the area inside the border.
	/// </summary>
	public class FlatControl : Panel
	{
		private Color _borderColor = Color.Gray;
		private bool _borderTop = true;
		private bool _borderBottom = true;
		private bool _borderLeft = true;
		private bool _borderRight = true;

		public FlatControl()
		{
			// Repaints the whole control on resize, so border lines drawn at the old size are not
			// left behind.
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			SetPadding();
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}

		public bool BorderTop
		{
			get { return _borderTop; }
			set { _borderTop = value; SetPadding(); }
		}

		public bool BorderBottom
		{
			get { return _borderBottom; }
			set { _borderBottom = value; SetPadding(); }
		}

		public bool BorderLeft
		{
			get { return _borderLeft; }
			set { _borderLeft = value; SetPadding(); }
		}

		public bool BorderRight
		{
			get { return _borderRight; }
			set { _borderRight = value; SetPadding(); }
		}

		private void SetPadding()
		{
			// Padding order is left, top, right, bottom; with BorderTop off and the other sides on
			// it is (1, 0, 1, 1).
			this.Padding = new Padding(_borderLeft ? 1 : 0, _borderTop ? 1 : 0, _borderRight ? 1 : 0, _borderBottom ? 1 : 0);
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle inner = this.ClientRectangle;
			// For a 100 by 50 client area with all four borders on, the inner rectangle is (1, 1,
			// 98, 48).
			inner = new Rectangle(inner.Left + Padding.Left, inner.Top + Padding.Top,
				inner.Width - Padding.Horizontal, inner.Height - Padding.Vertical);
			foreach (Control child in this.Controls)
			{
				if (child.Dock == DockStyle.None)
					child.Bounds = inner;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawBorder(e.Graphics, this.ClientRectangle, _borderColor, _borderTop, _borderBottom, _borderLeft, _borderRight);
		}

		internal static void DrawBorder(Graphics g, Rectangle r, Color color, bool top, bool bottom, bool left, bool right)
		{
			using (Pen pen = new Pen(color))
			{
				// Right and Bottom lie one past the last pixel, so a 100-pixel-wide control has
				// its right line at x = 99.
				if (top) g.DrawLine(pen, r.Left, r.Top, r.Right - 1, r.Top);
				if (bottom) g.DrawLine(pen, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				if (left) g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
				if (right) g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
			}
		}
	}
}
