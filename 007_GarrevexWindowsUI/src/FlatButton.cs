using System.Drawing;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
	/// <summary>
	/// A flat button drawn with a one-pixel border in BorderColor.
	/// </summary>
	public class FlatButton : Button
	{
		public FlatButton()
		{
			this.FlatStyle = FlatStyle.Flat;
			this.BorderColor = Color.Gray;
		}

		public Color BorderColor
		{
			get { return this.FlatAppearance.BorderColor; }
			set { this.FlatAppearance.BorderColor = value; }
		}
	}
}
