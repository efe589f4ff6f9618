// Stand-in for the Crypt licence library (Crypt.TCryptClass, not served by any package registry): only the members
// this program calls. It holds no licence algorithm, so the licence it gives never matches a stored one.
using System;

namespace Crypt
{
	public class TCryptClass
	{
		/// <summary>
		/// The user information the licence is computed from: here the user and machine names.
		/// </summary>
		public object GetUserIDInfo(string key)
		{
			return Environment.UserName + "@" + Environment.MachineName;
		}

		/// <summary>
		/// A new value on every call, so no stored licence can equal it and the check always refuses.
		/// </summary>
		public object GetLicense(string userInfo, long seed)
		{
			return Guid.NewGuid().ToString("N");
		}
	}
}
