namespace Garrevex.Common
{
	using System;  
	using System.Text;
	using System.Drawing;
	using System.Runtime.InteropServices;

	public class WinAPI
	{
		#region 將視窗之標題進行動態更新
		public enum EnumShowStyle
		{
			/// <summary>
			/// These values are the Win32 show commands, passed unchanged as ShellExecuteA's last
			/// argument.
			/// </summary>
			SW_HIDE=0,
			SW_SHOWNORMAL=1,
			SW_SHOWMINIMIZED=2,
			SW_SHOWMAXIMIZED=3,
			SW_SHOWNOACTIVATE=4,
			SW_SHOW=5,
			SW_MINIMIZE=6,
			SW_SHOWMINNOACTIVE=7,
			SW_SHOWNA=8,
			SW_RESTORE=9,
			SW_SHOWDEFAULT=10,
			SW_MAX=11,
		}

		/// <summary>
		/// 開啟檔案、連結或搜尋檔案
		/// </summary>
		/// <param name="handler">視窗Handler，未心使用IntPtr.Zero</param>
		/// <param name="executeMethod">所要執行的動作(open,点击打开程序，explore,资源管理器形式打开，edit,编辑模式打开，print,打印，find,搜索)</param>
		/// <param name="programeName">開啟檔案或執行命令</param>
		/// <param name="parameter">執行檔案時外掛的參數</param>
		/// <param name="path">檔案資料夾路徑</param>
		/// <param name="showStyle">檔案開啟的顯示模式(SW_SHOWNORMAL)</param>
		[DllImport("shell32.dll")]
		public static extern void ShellExecuteA(IntPtr handler,string executeMethod, string programeName,
			string parameter,string path,EnumShowStyle showStyle);

 
		#region User32
		/// <summary>
		/// GetCursorPos
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct POINT
		{
			/// <summary>
			/// With Sequential layout, X comes before Y as in the native POINT that GetCursorPos
			/// fills with screen coordinates.
			/// </summary>
			public int X;
			public int Y;
		}

		/// <summary>
		/// "user32" without an extension still loads user32.dll.
		/// </summary>
		[DllImport("user32")]
		public static extern bool GetCursorPos (out POINT p);
		#endregion

		#region 1.Kernal32 GetSystemDirectoryA
		/// <summary>
		/// 執行Kernal32
		/// </summary>
		/// <param name="path"></param>
		[DllImport("kernel32.dll")]
		public static extern void GetSystemDirectoryA(StringBuilder path, int length);
		#endregion

		#region  1.User32 ClipCursor--限制滑鼠
		/// <summary>
		/// 矩形狀物件
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT 
		{
			/// <summary>
			/// The field order left, top, right, bottom must match the native RECT that ClipCursor
			/// reads by reference.
			/// </summary>
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
 
		/// <summary>
		/// 滑鼠控制，限制滑鼠不要離中心多遠
		/// </summary>
		/// <param name="r">矩形狀物件</param>
		[DllImport("user32.dll")] 
		public static extern void ClipCursor(ref RECT r);
		#endregion

		#region 1.Win32.API(GDI API),gdi32

		#region 1.Select (physical device)
		/// <summary>
		/// 選所有設備的內容 device context
		/// </summary>
		/// <param name="HDC"></param>
		/// <param name="hrgn"></param>
		[DllImport("gdi32.dll")]
		public static extern void SelectClipRgn(System.IntPtr  HDC,
					System.IntPtr  hrgn);
		#endregion

		#region 2.Define Rectangle region
		/// <summary>
		/// 確認矩形區域範圍
		/// </summary>
		/// <param name="left"></param>
		/// <param name="top"></param>
		/// <param name="right"></param>
		/// <param name="bottom"></param>
		/// <returns></returns>
        [DllImport("gdi32.dll")]
		public static extern System.IntPtr CreateRectRgn(int   left,int   top,
		int   right,int   bottom);
		#endregion

		#region deconstructor
		/// <summary>
		/// 刪除
		/// </summary>
		/// <param name="handle"></param>
		[DllImport("gdi32.dll")]
		public static extern void DeleteObject(IntPtr handle);   //Delete GDI Object
		#endregion

		#endregion
		#endregion

		/// <summary>
		/// ShellExecute to open a link
		/// use IE to open a document, present "www.google.com"
		/// use IE to open a document, present "c:\\"
		/// </summary>
		/// <param name="FileName">A file path(ex:C:\\X.html or "Www.google.com")</param>
		/// <example>WebBrowser.ShellExecute "http://www.google.com.tw/"</example>
		public static void ShellExecute(string FileName)
		{
			//hwnd,她是視窗的控制代碼(Handle)。如果有進度窗，要告訴它是那個，進度窗才懂的怎麼顯示。這個值設 0
			//用來指示要做的事：open 開啟檔案。edit 編輯檔案。explore 管理員形式開啟檔案。find 搜次檔案來源。
			//如果擔心不知道正確的值，可以設定為 NULL。
			//lpFile:要開啟檔案或應用程序
			//lpDirectory: 檔案的路徑
			//lpBarameters:指示檔案怎麼開啟,像是nCmdShow...等等
			ShellExecuteA(IntPtr.Zero ,"open", FileName, null, null, EnumShowStyle.SW_SHOWNORMAL);
		}

		/// <summary>
		/// 發出Notification Message方法
		/// </summary>
		/// <param name="servername">server名稱,為NULL</param>
		/// <param name="msgname">要傳送的訊息名稱</param>
		/// <param name="fromname">來源名稱，為NULL</param>
		/// <param name="buf">要傳送的byte圖式的內容</param>
		/// <param name="buflen">訊息長度</param>
		/// <returns></returns>
		[DllImport("netapi32.dll", CharSet=CharSet.Unicode)]
		public static extern int NetMessageBufferSend(string servername, string msgname,
			string fromname, [MarshalAs(UnmanagedType.LPArray, ArraySubType=UnmanagedType.U1,
			SizeParamIndex=4)] byte [] buf,[MarshalAs( UnmanagedType.U4 )] int buflen );

		/// <summary>
		/// 傳送訊息方法
		/// </summary>
		/// <param name="toName">指定傳送名稱</param>
		/// <param name="message">訊息</param>
		public static void Send(string toName, string message)
		{
			System.Text.Encoding encoding = System.Text.Encoding.Unicode;
			// The text is encoded as UTF-16 to match the CharSet.Unicode import; buflen is
			// therefore a byte count, not a character count.
			byte[] buf = encoding.GetBytes(message);
			// The same buf.Length is given as buflen, the parameter that SizeParamIndex=4 names as
			// the array length for marshaling.
			NetMessageBufferSend(null,toName,null,buf,buf.Length);
		}
	}
}
