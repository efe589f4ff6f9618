/*
 * Reads localized strings through resource managers and trims process memory. MessageboxTitle
 * exposes five dialog-caption strings from the resource set named after its own type, creating one
 * ResourceManager on first use and reusing it. MyResourceManager picks a base name from a type,
 * optionally with an ".ext" suffix, and looks strings up by a key built from the calling method's
 * name and an index. RevokeMemory reads the process's minimum working-set size through kernel32
 * and assigns it back.
 */
namespace Garrevex.Common.Resource
{
	using System;
	using System.Reflection;
	using System.Resources;
	using System.Diagnostics;
 
// ===========================
// 資源檔讀取類別
// ===========================
	public class MessageboxTitle
	{
		private ResourceManager res;
		/// <summary>
		/// Shared instance, so callers can read captions without constructing one; each instance
		/// still keeps its own manager.
		/// </summary>
		public static MessageboxTitle Title = new MessageboxTitle();
 
		public MessageboxTitle()
		{

		}
 
		public string Information
		{
			get
			{
				// Created on first access by any caption property; later reads reuse the same
				// manager.
				if (res == null)
				{
					res = new ResourceManager(typeof(MessageboxTitle));
				}
				return res.GetString("Information");
			}
		}
 
		public string Question
		{
			get
			{
				if (res == null)
				{
					res = new ResourceManager(typeof(MessageboxTitle));
				}
				return res.GetString("Question");
			}
		}
 
		public string Error
		{
			get
			{
				if (res == null)
				{
					res = new ResourceManager(typeof(MessageboxTitle));
				}
				return res.GetString("Error");
			}
		}
 
		public string Warning
		{
			get
			{
				if (res == null)
				{
					res = new ResourceManager(typeof(MessageboxTitle));
				}
				return res.GetString("Warning");
			}
		}
 
		public string Stop
		{
			get
			{
				if (res == null)
				{
					res = new ResourceManager(typeof(MessageboxTitle));
				}
				return res.GetString("Stop");
			}
		}
	}
 
 
// ===========================
// 資料庫錯誤訊息的資源檔讀取
// ===========================
	public class MyResourceManager: ResourceManager 
	{ 
		public MyResourceManager(Type type) : this(type, false)
		{ 
		}
 
		// A resource set named by its base name, in the assembly of the caller
		public MyResourceManager(string baseName) : base(baseName, Assembly.GetCallingAssembly())
		{
		}
 
		/// <summary>
		/// With IsExtend true the base name gets ".ext" appended, e.g. type A.B looks for resources
		/// named A.B.ext in A.B's assembly.
		/// </summary>
		public MyResourceManager(Type type, bool IsExtend) :
			base((IsExtend?type.FullName+".ext":type.FullName), type.Assembly)
		{ 
		} 

		// Method to get a string keyed by the name of the calling method
		public string GetString(int resourceIndex) 
		{ 
			// Frame 0 is GetString itself, so frame 1 is its caller; a caller named Load with
			// resourceIndex 2 yields the key "Load.M2".
			StackTrace st = new StackTrace(); 
			if (st.FrameCount>1) 
			{ 
				// Trace up one level from GetString to find out who called GetString
				string ExceptionTypeStr=st.GetFrame(1).GetMethod().Name+".M";
 
				// The resource key is the calling method's name followed by ".M"
				// and the value of resourceIndex
				string ExceptionTypeStr1 = (ExceptionTypeStr == null) ? "" : ExceptionTypeStr;
				string resourceIndex1 = ExceptionTypeStr1 + resourceIndex;
				return base.GetString(resourceIndex1);
			} 
			else 
			{ 
				throw new Exception("Can't get who call GetString!"); 
			} 
		} 
	} 
}





namespace Garrevex.Common
{
	using System;
	using System.Diagnostics;
 
	public class RevokeMemory
	{
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern Boolean GetProcessWorkingSetSize (IntPtr proc,out int min,out int max);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint="GetProcessWorkingSetSize")]
		private static extern Boolean GetProcessWorkingSetSizeNative (IntPtr proc,out IntPtr min,out IntPtr max);

		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		public static extern Boolean SetProcessWorkingSetSize (IntPtr proc,int min,int max);
 
		public static  void ReduceMemoryFootPrint()
		{
			IntPtr Min=IntPtr.Zero;

			Process CurProc=Process.GetCurrentProcess();
			try
			{
				//Get Handle
				IntPtr CurHandle=CurProc.Handle;
				IntPtr Flags=IntPtr.Zero;
				// Both outputs are pointer-sized; only the minimum is used, and it is applied only
				// when the native call reports success.
				if(Garrevex.Common.RevokeMemory.GetProcessWorkingSetSizeNative(CurHandle,out Min,out Flags))
				{
					//set min working set to min value
					CurProc.MinWorkingSet=(IntPtr)Min;
				}
			}
			catch(Exception)
			{
				string MessageString;
				MessageString =	"MinWorkingSet value is set to: " + Min.ToString();
				MessageString = MessageString + " Process In Error: " + CurProc.ProcessName;
			} 
		}
	}
}
