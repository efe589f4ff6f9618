using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A panel that draws a one-pixel border in BorderColor on the sides that are switched on.
	/// Its children keep the places the designer gave them.
	/// </summary>
	public class TPanel : Panel
	{
		private Color _borderColor = Color.Gray;
		private bool _borderTop = true;
		private bool _borderBottom = true;
		private bool _borderLeft = true;
		private bool _borderRight = true;

		public TPanel()
		{
			this.SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public Color BorderColor
		{
			get { return _borderColor; }
			set { _borderColor = value; Invalidate(); }
		}

		public bool BorderTop
		{
			get { return _borderTop; }
			set { _borderTop = value; Invalidate(); }
		}

		public bool BorderBottom
		{
			get { return _borderBottom; }
			set { _borderBottom = value; Invalidate(); }
		}

		public bool BorderLeft
		{
			get { return _borderLeft; }
			set { _borderLeft = value; Invalidate(); }
		}

		public bool BorderRight
		{
			get { return _borderRight; }
			set { _borderRight = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			FlatControl.DrawBorder(e.Graphics, this.ClientRectangle, _borderColor, _borderTop, _borderBottom, _borderLeft, _borderRight);
		}
	}
}
