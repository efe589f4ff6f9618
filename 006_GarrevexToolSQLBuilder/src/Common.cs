/*
 * Static helpers for the SQL builder: confining the mouse cursor to a control and releasing it
 * again, and joining a string list into one comma-separated clause that wraps at the line widths
 * held in TScriptOption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garrevex.Common;


namespace Garrevex.Tool.SQLBuilder
{

	/// <summary>
	/// Summary description for Common.

	/// </summary>
	public class Common
	{
		public Common()
		{
		}

		#region Clip Cursor And Restore It
		/// <summary>
		/// The clip starts at the control's client origin in screen coordinates and extends by the
		/// control's Width and Height.
		/// </summary>
		public static void ClipCursorIn(System.Windows.Forms.Control c)
		{
			WinAPI.RECT Con;
			Point formTopLeftPoint = c.PointToScreen (Point.Empty);
			Con.left = formTopLeftPoint.X;
			Con.top = formTopLeftPoint.Y;
			Con.right = Con.left + c.Width;
			Con.bottom = Con.top + c.Height;
			Cursor.Clip = Rectangle.FromLTRB(Con.left, Con.top, Con.right, Con.bottom);
		}

		/// <summary>
		/// The cursor is not fully released: it stays confined to the primary screen's bounds.
		/// </summary>
		public static void RestoreCursor()
		{
			WinAPI.RECT Con;
			Con.left = 0;
			Con.top = 0;
			Con.right = Screen.PrimaryScreen.Bounds.Width;
			Con.bottom = Screen.PrimaryScreen.Bounds.Height;
			Cursor.Clip = Rectangle.FromLTRB(Con.left, Con.top, Con.right, Con.bottom);
		}
		#endregion Clip Cursor And Restore It

		#region BuildClause
		internal static string BuildClause(TStringList list, int indents, TScriptOption scriptOption)
		{
			return BuildClause (list, indents, "", scriptOption);
		}
		/// <summary>
		/// initStr only seeds the measured line length and is not written to the result. Example
		/// with LenPerLine 60, Delta 7, indents 4 and items "a","b": nowlen starts as four spaces,
		/// the output is "a,b," and the trim returns "a,b". An empty list returns "".
		/// </summary>
		internal static string BuildClause(TStringList list, int indents, string initStr, TScriptOption scriptOption)
		{
			string paddingStr = "".PadLeft( indents );
			
			string result = "";
			string nowlen=null;
			if ( initStr == "" )
				nowlen = paddingStr;
			else
				nowlen = initStr;

			for (int i = 0; i < list.Count; i++)
			{
				string temp=list[i] + ",";
				// A new line starts when the current line is already longer than LenPerLine, or
				// when adding the item would pass LenPerLine plus Delta. A long initStr can
				// therefore make the very first item begin with a newline and padding.
				if( nowlen.Length > scriptOption.LenPerLine || 
					nowlen.Length + temp.Length > (scriptOption.LenPerLine + scriptOption.LenPerLine_Delta))
				{
					nowlen=paddingStr;
					result+="\n" + paddingStr;
				}

				nowlen += temp;
				result += temp;
			}//for
			result=result.TrimEnd(new char[]{' ', '\n', '\r', ','});
			return result;
		}
		#endregion BuildClause
	}
}
