namespace Garrevex.Common
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ShellFileInfo說明。
	/// 別忘了調用Shell32.dll的方法都起始為Sh
	/// extern static IntPtr SHGetFileInfo 
	/// </summary>
	public class ShellFileInfo
	{
		private string _fileName;
		/// <summary>
		/// Shell function
		/// </summary>
		/// <param name="pszPath"></param>
		/// <param name="dwFileAttributes"></param>
		/// <param name="psfi"></param>
		/// <param name="cbFileInfo"></param>
		/// <param name="uFlags"></param>
		/// <returns></returns>
		[DllImport("Shell32.dll")]
		private static extern IntPtr SHGetFileInfo(
			string pszPath, 
			uint dwFileAttributes, 
			ref SHFILEINFO psfi, 
			uint cbFileInfo, 
			uint uFlags);   //Do most stuff for win32

		/// <summary>
		/// User32 dll API
		/// </summary>
		/// <param name="hIcon"></param>
		/// <returns></returns>
		[DllImport("User32.dll")]
		private static extern bool DestroyIcon(IntPtr hIcon);   //Delete the icont that used

		/// <summary>
		/// Kernel32 dll API function
		/// </summary>
		/// <remarks>
		/// The GetModuleHandle function retrieves a module handle for the specified module. <BR> </BR>
		/// The module must have been loaded by the calling process.
		/// <BR>Return Value <BR></BR>
		/// If the function succeeds, the return value is a module handle.
		/// <BR>If the function fails, the return value is NULL. </BR>
		/// To get extended error information, call GetLastError.
		/// </remarks>
		/// <param name="lpModuleName"></param>
		/// <returns></returns>
		[DllImport("kernel32.dll")]
		private static extern IntPtr GetModuleHandle(string lpModuleName);

		/// <summary>
		/// Use User32 dll API Load bye resource id
		/// </summary>
		/// <remarks>
		/// This API Function only can read "String Table"
		/// You can use FindResources to load Message table or other Types.
		/// </remarks>
		/// <param name="hInstance">Character string</param>
		/// <param name="resourceID">Resource ID</param>
		/// <param name="lpBuffer"></param>
		/// <param name="nBufferMax"></param>
		/// <returns></returns>
		[DllImport("User32.dll")] 
		private static extern int LoadString(IntPtr hInstance, int resourceID, StringBuilder lpBuffer, int nBufferMax);

		/// <summary>
		/// Close Handle
		/// </summary>
		/// <param name="hInstance"></param>
		/// <returns></returns>
		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(IntPtr hInstance);

		//資料佈局
		/// <summary>
		/// 大小佈局
		/// </summary>
		/// <remarks>
		/// </remarks>
		public struct SHFILEINFO
		{
			/// <summary>
			/// Name Size
			/// </summary>
			public const int NAMESIZE = 80;
			/// <summary>
			/// Icon
			/// </summary>
			public IntPtr	hIcon;

			/// <summary>
			/// Icon Index
			/// </summary>
			public int	iIcon;

			/// <summary>
			/// Attribute
			/// </summary>
			public uint	dwAttributes;

			/// <summary>
			/// szDisplayName
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]public string szDisplayName;

			/// <summary>
			/// szTypeName
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]public string szTypeName;
		}
		//文件信息
		private const uint SHGFI_ICON				=0x000000100;     // get icon
		private const uint SHGFI_DISPLAYNAME		=0x000000200;     // get display name
		private const uint SHGFI_TYPENAME			=0x000000400;     // get type name
		private const uint SHGFI_ATTRIBUTES		=0x000000800;     // get attributes
		private const uint SHGFI_ICONLOCATION		=0x000001000;     // get icon location
		private const uint SHGFI_EXETYPE			=0x000002000;     // return exe type
		private const uint SHGFI_SYSICONINDEX		=0x000004000;     // get system icon index
		private const uint SHGFI_LINKOVERLAY		=0x000008000;     // put a link overlay on icon
		private const uint SHGFI_SELECTED			=0x000010000;     // show icon in selected state
		private const uint SHGFI_ATTR_SPECIFIED	=0x000020000;     // get only specified attributes
		/// <summary>
		/// SHGFI_LARGEICON is zero, so it is the default whenever SHGFI_SMALLICON is not OR-ed into
		/// the flags.
		/// </summary>
		private const uint SHGFI_LARGEICON			=0x000000000;     // get large icon
		private const uint SHGFI_SMALLICON			=0x000000001;     // get small icon
		private const uint SHGFI_OPENICON			=0x000000002;     // get open icon
		private const uint SHGFI_SHELLICONSIZE		=0x000000004;     // get shell size icon
		private const uint SHGFI_PIDL				=0x000000008;     // pszPath is a pidl
		private const uint SHGFI_USEFILEATTRIBUTES	=0x000000010;     // use passed dwFileAttribute

		/// <summary>
		/// The constructor of ShellFileInfo
		/// </summary>
		/// <param name="fileName"></param>
		public ShellFileInfo(string fileName)
		{
			// The name is stored as given and only used when GetString or GetIcon runs.
			_fileName=fileName;
		}

		/// <summary>
		/// Read String resource of resource dll or exe file.<BR> </BR>
		/// The reuslt will be a ProgID string.
		/// call this function, and if the return value isn't empty,<BR> </BR>
		/// you can create a object by using CreateObject("RetrunValue").<BR></BR>
		/// Below are the example to read a String.<BR>
		/// string ProgID;<BR></BR>
		/// ShellFileInfo shellFile=new ShellFileInfo("xxx.dll");<BR></BR>
		/// ProgID=shellfile.GetString(1);<BR></BR>
		/// </summary>
		/// <param name="resourceID">Resource ID</param>
		/// <returns>The String Resource of resource dll or exe file</returns>
		public string GetString(int resourceID)
		{
			//<<The module must have been loaded by the calling process.>>
			//if the function succeeds, the return value is a moudle handle;
			//if the funcion fails, the return value is NULL.
			IntPtr pHandle=GetModuleHandle(_fileName);

			// GetModuleHandle only finds modules already loaded into this process; for any other
			// file name the handle is zero and "" is returned.
			if(pHandle != IntPtr.Zero)
			{
				// The capacity of 80 is also the limit passed to LoadString, so longer strings
				// come back cut short; a missing resource leaves the buffer empty and "" is
				// returned.
				System.Text.StringBuilder pBuffer=new StringBuilder(80);
				LoadString(pHandle, resourceID, pBuffer, pBuffer.Capacity);
				CloseHandle(pHandle);
				return pBuffer.ToString();
			}
			else
			{
				return "";
			}

		}

		/// <summary>
		/// Get the Icon of exe file<BR> </BR>
		/// Below is the example to get Icon from a uploaded file<BR></BR>
		/// ShellFileInfo shellfile=new ShellFileInfo(SourceImagePath);<BR></BR>
		/// Icon MyIcon=shellfile.GetIcon();<BR></BR>
		/// MyIcon.ToBitmap().Save(IconFilePath);<BR></BR>
		/// </summary>
		/// <returns></returns>
		public Icon GetIcon()
		{
			SHFILEINFO	info = new SHFILEINFO();
			// SHGFI_ICON makes the shell fill info.hIcon, and SHGFI_SMALLICON selects the small
			// size; without SHGFI_ICON no icon handle is returned.
			uint flags=SHGFI_ICON| SHGFI_SMALLICON	;
			// The struct size tells the shell how much of info it may write. The return value is
			// not checked; hIcon being zero is the only failure test.
			SHGetFileInfo(_fileName, 0, ref info, (uint)Marshal.SizeOf(info), flags);

			if(info.hIcon!=IntPtr.Zero)
			{
				// Icon.FromHandle does not own the handle, so the icon is cloned before
				// DestroyIcon. The returned Icon must not depend on the shell handle that is
				// released next.
				Icon MyIcon=(Icon)Icon.FromHandle(info.hIcon).Clone();
				//release the unmanaged icon handle
				DestroyIcon(info.hIcon);
				return MyIcon;
			}

			// null when the shell gives no icon, for example for a path it cannot resolve; callers
			// must check before ToBitmap.
			return null;
		}

	}
}
