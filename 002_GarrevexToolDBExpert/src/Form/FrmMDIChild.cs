/*
 * Intercepts WM_SYSCOMMAND messages for this form, sorts maximize, minimize, restore and one
 * further command into a category and raises SystemCommand. A handler can set GoOnExecSysCommand
 * to false during the event to stop the default handling for that one message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Garrevex.Tool.DBExpert.Form
{
	internal class FrmMDIChild : System.Windows.Forms.Form
	{

		public enum SystemCommandCategory
		{
			Maximize = 0,
			Minimize = 1,
			Restore  = 2,
			DblTitle = 3,
			Unknow   = 4
		}

		public delegate void SystemCommandHandler(FrmMDIChild frm, SystemCommandCategory category);
		public event SystemCommandHandler SystemCommand;

		/// <summary>
		/// Set to true before the event is raised and reset to true after it, so a veto never
		/// carries over to the next message.
		/// </summary>
		public bool GoOnExecSysCommand;
		public Rectangle OldBound;

		protected override void WndProc(ref Message m)
		{
			const int WM_SYSCOMMAND = 0x112;
			const int SC_MINSIZE    = 0xF020;
			const int SC_MAXSIZE    = 0xF030;
			const int SC_RESTORE    = 0XF120;
			if (m.Msg == WM_SYSCOMMAND)
			{
				GoOnExecSysCommand = true;
				SystemCommandCategory category = SystemCommandCategory.Unknow;
				if (m.WParam.ToInt32() == SC_MINSIZE)
				{
					category = SystemCommandCategory.Minimize;
				}
				else if (m.WParam.ToInt32() == SC_MAXSIZE)
				{
					category = SystemCommandCategory.Maximize;
				}
				else if (m.WParam.ToInt32() == SC_RESTORE)
				{
					category = SystemCommandCategory.Restore;
				}
				else if (m.WParam.ToInt32() == 61490)
				{
					category = SystemCommandCategory.DblTitle;
				}

				// Unknown commands and commands with no subscriber go straight to base processing.
				if (category != SystemCommandCategory.Unknow)
				{
					if (SystemCommand != null)
					{
						SystemCommand(this, category);
						// If a handler sets the flag to false on Maximize, the message never
						// reaches base processing and the form does not maximize.
						if (GoOnExecSysCommand) base.WndProc (ref m);
						GoOnExecSysCommand = true;
					}
					else base.WndProc (ref m);
				}
				else base.WndProc (ref m);

				return;
			}
			base.WndProc (ref m);
		}

		private void FrmMDIChild_Load(object sender, System.EventArgs e)
		{
			Garrevex.Common.RevokeMemory.ReduceMemoryFootPrint();
		}
	}
}
