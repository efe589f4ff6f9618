/*
 * Holds a program name, path and parameter string. The name and path getters add surrounding
 * double quotes unless the value already starts with one, so my app is returned as "my app".
 */
using System;
using Garrevex.Windows.UI;

namespace Garrevex.Tool.DBExpert
{
	/// <summary>
	/// ProgrameData 的摘要说明。
	/// </summary>
	internal struct ProgrameData
	{
		public ProgrameData(string PProgrameName,string PPath,string PParameters)
		{
			_ProgrameName=PProgrameName;
			_Path=PPath;
			_Parameters=PParameters;
		}

		private string _ProgrameName;
		public string ProgrameName
		{
			get
			{
				// Calls StartsWith directly, so reading the property throws when the field is
				// null, as in a default struct.
				if (!_ProgrameName.StartsWith("\""))
				{
					return "\""+_ProgrameName+"\"";
				}
				
				return _ProgrameName;
			}
			set
			{
				_ProgrameName=value;
			}
		}

		private string _Path;
		public string Path
		{
			get
			{
				if (!_Path.StartsWith("\""))
				{
					return "\""+_Path+"\"";
				}
				
				return _Path;
			}
			set
			{
				_Path=value;
			}
		}
		

		public string _Parameters;
		public string Parameters
		{
			get
			{
				return _Parameters;
			}
			set
			{
				_Parameters=value;
			}
		}
	}
}
