/*
 * Holds the settings for one database connection: database kind, connection string and a
 * WillShowObject choice. It is marked Serializable so FileAccessConnection can store it with a
 * BinaryFormatter.
 */
using System;
using Garrevex.Data;
using Garrevex.DbAccess;

namespace Garrevex.Tool.DBExpert
{
	/// <summary>
	/// ConnectionInfo 的摘要说明。
	/// </summary>
	[Serializable]
	public class ConnectionInfo
	{
		private DbCatalog _dbType;
		public DbCatalog DBType
		{
			get
			{
				return _dbType;
			}
			set
			{
				_dbType=value;
			}
		}


		private string _connectionString;
		public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
			set
			{
				_connectionString=value;
			}
		}


		private WillShowObject _showWhichObjects;
		public WillShowObject ShowWhichObjects
		{
			get
			{
				return _showWhichObjects;
			}
			set
			{
				_showWhichObjects=value;
			}
		}


		/// <summary>
		/// A freshly built instance starts with none of its fields null.
		/// </summary>
		public ConnectionInfo()
		{
			_connectionString="";
			_dbType=DbCatalog.None;
			_showWhichObjects=new WillShowObject(Common.TDSN_TYPE.DSN_OTHER);
		}
	}
}
