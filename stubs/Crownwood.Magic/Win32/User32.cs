// Stand-in for the Crownwood.Magic library (not served by any package registry): only the members this program calls.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Crownwood.Magic.Win32
{
	/// <summary>A rectangle given by its edges, in screen or client coordinates.</summary>
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	/// <summary>
	/// The window calls the program makes, done through Windows Forms so that they work where
	/// user32 does not exist.
	/// </summary>
	public class User32
	{
		private static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc",
			BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(Message).MakeByRefType() }, null);

		/// <summary>
		/// Queues the message for the control that owns the handle; it reaches the control's
		/// WndProc once the current message has been handled.
		/// </summary>
		public static bool PostMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			control.BeginInvoke(new MethodInvoker(delegate
			{
				Message m = Message.Create(hWnd, Msg, new IntPtr((long)wParam), new IntPtr((long)lParam));
				wndProc.Invoke(control, new object[] { m });
			}));
			return true;
		}

		/// <summary>The screen is drawn on through ControlPaint, so the device context is only a token.</summary>
		public static IntPtr GetDC(IntPtr hWnd)
		{
			return new IntPtr(1);
		}

		public static int ReleaseDC(IntPtr hWnd, IntPtr hDC)
		{
			return 1;
		}

		/// <summary>
		/// Draws a dotted frame on the screen by inverting its pixels, so drawing the same rectangle
		/// twice erases it. The rectangle is in screen coordinates.
		/// </summary>
		public static bool DrawFocusRect(IntPtr hDC, ref RECT rect)
		{
			ControlPaint.DrawReversibleFrame(Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom),
				Color.Black, FrameStyle.Dashed);
			return true;
		}

		/// <summary>Shows a form the way the ShowWindow command asks: 0 hide, 3 maximize, 6 minimize, 9 restore.</summary>
		public static bool ShowWindow(IntPtr hWnd, short cmdShow)
		{
			Control control = Control.FromHandle(hWnd);
			if (control == null)
				return false;
			bool wasVisible = control.Visible;
			Form form = control as Form;
			switch (cmdShow)
			{
				case 0:
					control.Visible = false;
					break;
				case 3:
					if (form != null) form.WindowState = FormWindowState.Maximized;
					control.Visible = true;
					break;
				case 6:
					if (form != null) form.WindowState = FormWindowState.Minimized;
					break;
				case 9:
					if (form != null) form.WindowState = FormWindowState.Normal;
					control.Visible = true;
					break;
				default:
					control.Visible = true;
					break;
			}
			return wasVisible;
		}
	}
}
