/*
 * Lists database objects whose names start with a partial, possibly dot-qualified name, returning
 * a SortedList keyed by object name with an EnumObjectType value. GetObjectList looks up a method
 * through the base class's GetMethod and invokes it by reflection; the private per-database
 * builders are not called directly here. The Oracle, SQL Server and Sybase builders split the name
 * on '.', choose a catalog query by the part count and a trailing dot, and map each row's type
 * code through ObjectSchema.GetObjectTypeByName. Most builders drop duplicate names by catching
 * ArgumentException, and user-supplied parts enter SQL text through QuoteLiteral or
 * QuoteIdentifier.
 */
using System;
using System.Data;
using System.Threading;
using System.Reflection;
using System.Collections;

using Garrevex.Common;

namespace Garrevex.Data.DBInfo
{
	/// <summary>
	/// Summary description for ObjectListFilter.
	/// </summary>
	public class ObjectListFilter : MethodFactory
	{
		/// <summary>
		/// Partial name being matched; GetObjectListInOtherDB lower-cases it in place, so that
		/// change stays for later calls on the same instance.
		/// </summary>
		private string _partName;

		public ObjectListFilter( string partName, DBConnection connection ) : base (connection)
		{
			_partName = partName;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Brien
		/// becomes O''Brien; null is returned as null.
		/// </summary>
		private static string QuoteLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Wraps a name in the given delimiters, doubling any closing delimiter inside it. A name
		/// that is already wrapped is unwrapped first and its doubled closers collapsed, so quoting
		/// twice gives the same text: [a]]b] becomes a]b and then [a]]b] again, while pubs becomes
		/// [pubs]. Null or empty input comes back unchanged.
		/// </summary>
		private static string QuoteIdentifier(string name, char open, char close)
		{
			if (string.IsNullOrEmpty(name))
				return name;

			if (name.Length >= 2 && name[0] == open && name[name.Length - 1] == close)
				name = name.Substring(1, name.Length - 2).Replace(new string(close, 2), close.ToString());

			return open + name.Replace(close.ToString(), new string(close, 2)) + close;
		}

		public SortedList GetObjectList()
		{
			// The found method is invoked on this instance with no arguments and its result is
			// cast to SortedList; when no method is found the result is null.
			MethodInfo method = GetMethod("GetObjectList", true);

			if (method != null)
			{
				SortedList list = (SortedList)method.Invoke(this, null);
				return list;
			}
			
			return null;
		}

		public ArrayList GetObjectListForTemplate()
		{
			// Returns only the names, in the SortedList's key order, for callers that need a flat
			// list; a null list passes through as null.
			SortedList list = GetObjectList();

			if (list != null)
			{
				ArrayList list1 = new ArrayList();

				foreach (string str in list.Keys)
					list1.Add(str);

				return list1;
			}
			
			return null;
		}

		#region GetObjectListInOtherDB
		/// <summary>
		/// Asks ObjectList for tables, views, procedures and SelfFunction objects and keeps those
		/// whose lower-cased name starts with the prefix. Tables are added first, so when the same
		/// name comes back in a later list, the caught ArgumentException leaves the earlier type in
		/// place.
		/// </summary>
		private SortedList GetObjectListInOtherDB()
		{
			ObjectList l = new ObjectList(Connection);
			TStringList list = l.GetTableList();

			SortedList result = new SortedList();

			// Lower-casing here makes every StartsWith check below case-insensitive; e.g. the
			// prefix Emp matches EMPLOYEES.
			_partName = _partName.ToLower();

			if (list != null)
			{
				foreach (string tableName in list)
				{
					if (tableName.ToLower().StartsWith(_partName))
					{
						result.Add(tableName, EnumObjectType.Table);
					}
				}
			}

			list = l.GetViewList();
			if (list != null)
			{
				foreach (string tableName in list)
				{
					if (tableName.ToLower().StartsWith(_partName))
					{
						try
						{
							result.Add(tableName, EnumObjectType.View); 
						}
						catch (ArgumentException){}
					}
				}
			}

			list = l.GetDBObjectList(EnumObjectType.Procedure);
			if (list != null)
			{
				foreach (string tableName in list)
				{
					if (tableName.ToLower().StartsWith(_partName))
					{
						try
						{
							result.Add(tableName, EnumObjectType.Procedure); 
						}
						catch (ArgumentException){}
					}
				}
			}

			list = l.GetDBObjectList(EnumObjectType.SelfFunction);
			if (list != null)
			{
				foreach (string tableName in list)
				{
					if (tableName.ToLower().StartsWith(_partName))
					{
						try
						{
							result.Add(tableName, EnumObjectType.View); 
						}
						catch (ArgumentException){}
					}
				}
			}
			return result;
		}
		#endregion

		#region GetObjectListInOracle
		private SortedList GetObjectListInOracle()
		{
			// The part count selects the query: two parts mean owner plus name prefix, and one
			// part means a prefix or, with a trailing dot, an owner; any other count returns null.
			TStringList list = Parser.SQLParser.Split(_partName, '.', TDSN_TYPE.DSN_ORACLE);
			string sql;

			if (list.Count == 2)
			{
				// When the second part splits again on '@' into two or more pieces, nothing is
				// searched and null is returned.
				TStringList list1 = Parser.SQLParser.Split(list[1], '@', TDSN_TYPE.DSN_ORACLE);
				if (list1.Count >= 2)
				{
					return null;
				}
				else
				///返回OWNER里的符合条件的对象，虽然数量可能比较大，但是不会有问题。
				if (!_partName.EndsWith("."))
				{
					// Example: scott.em asks ALL_Objects for OWNER = 'SCOTT' and OBJECT_NAME like
					// 'EM%', both upper-cased; the listed object types are excluded from every
					// Oracle query here.
					sql = "Select Distinct OBJECT_TYPE,OBJECT_NAME from ALL_Objects where OWNER = '" + QuoteLiteral(list[0].ToUpper()) + "' and OBJECT_NAME like '" + QuoteLiteral(list[1].ToUpper()) + "%' and NOT OBJECT_TYPE in ('JAVA CLASS','JAVA RESOURCE','LOB','PACKAGE BODY','TYPE BODY') ";
				}
				else
				{
					return null;
				}
			}
			else if (list.Count == 1)
			{
				///返回CurrentUser所有表和Public里的符合条件的对象，虽然数量可能比较大，但是不会有问题。
				if (_partName.EndsWith("."))
				{
					// A trailing dot on a single part lists every object of that owner, with no
					// name filter.
					sql = "Select distinct OBJECT_TYPE,OBJECT_NAME from ALL_Objects Where OWNER = '" + QuoteLiteral(list[0].ToUpper()) + "' and NOT OBJECT_TYPE in ('JAVA CLASS','JAVA RESOURCE','LOB','PACKAGE BODY','TYPE BODY') ";
				}
				else
				{
					// Without a dot, a single part is matched against the current user's objects
					// and PUBLIC's objects; the UNION also removes rows repeated across the two
					// halves.
					sql = 
						"Select distinct OBJECT_TYPE,OBJECT_NAME from User_Objects Where Object_Name like '" + QuoteLiteral(list[0].ToUpper()) + "%' and NOT OBJECT_TYPE in ('JAVA CLASS','JAVA RESOURCE','LOB','PACKAGE BODY','TYPE BODY') " +
						"union " +
						"Select distinct OBJECT_TYPE,OBJECT_NAME from All_Objects Where OWNER='PUBLIC' and Object_Name like '" + QuoteLiteral(list[0].ToUpper()) + "%' and NOT OBJECT_TYPE in ('JAVA CLASS','JAVA RESOURCE','LOB','PACKAGE BODY','TYPE BODY') ";
				}
			}
			else
			{
				return null;
			}

			// Unlike the SQL Server and Sybase builders, this query is not wrapped in a catch, so
			// a failing query throws out of this method.
			DataTable reader = Connection.CEO.GetDataTable(sql);

			SortedList sl = new SortedList(reader.Rows.Count);

			try
			{
				foreach (DataRow row in reader.Rows)
				{
					string name = row["OBJECT_NAME"].ToString();

					//以“/”开头的表明是重载的包函数，跳过。
					if (!name.StartsWith("/"))
					{
						string objectType = row["OBJECT_TYPE"].ToString();

						EnumObjectType type = Garrevex.Data.DDL.ObjectSchema.GetObjectTypeByName(objectType, TDSN_TYPE.DSN_ORACLE);

						try
						{
							// Distinct rows can repeat a name with another type; the first row
							// added is kept and later ones are dropped by the caught
							// ArgumentException.
							sl.Add(row["OBJECT_NAME"].ToString(), type);
						}
						catch (ArgumentException){}
					}
				}
			}
			catch (System.Threading.ThreadAbortException)
			{
				return sl;
			}

			//没有找到，就找schema
			if (sl.Count == 0 
				&& list.Count == 1 
				&& !_partName.EndsWith("."))
			{
				// Like the queries above, this prefix is upper-cased and gets a "%", so it
				// matches every user name that starts with it.
				sql = "select USERNAME from all_users where USERNAME like '" + QuoteLiteral(list[0].ToUpper()) + "%' order by USERNAME";
				
				// This fallback runs only for a single undotted part that matched no object; user
				// names are stored with EnumObjectType.None, which sets them apart from objects.
				reader = Connection.CEO.GetDataTable(sql);

				foreach (DataRow row in reader.Rows)
				{
					try
					{
						sl.Add(row["USERNAME"].ToString(), EnumObjectType.None);
					}
					catch (ArgumentException){}
				}
			}

			return sl;
		}
		#endregion

		#region GetObjectListInMSSQL
		private SortedList GetObjectListInMSSQL()
		{
			// Parts are read as follows: one part is a prefix among the current user's objects, or
			// an owner when followed by a dot; two parts are database and owner with a trailing
			// dot, otherwise owner and prefix; three parts are database, owner and prefix.
			TStringList list = Parser.SQLParser.Split(_partName, '.', TDSN_TYPE.DSN_MSSQL);

			string sql;

			if (list.Count == 1)
			{
				if (_partName.EndsWith("."))
				{
					sql = "select sysobjects.name,sysobjects.xtype from dbo.sysobjects sysobjects,dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " + 
						" and sysusers.name = '" + QuoteLiteral(list[0]) + "'";
				}
				else
				{
					sql = "select sysobjects.name,sysobjects.xtype from dbo.sysobjects sysobjects,dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						" and sysusers.name = user_name() " +
						" and sysobjects.name like '" + QuoteLiteral(list[0]) + "%'";
				}
			}
			else if (list.Count == 2)
			{
				if (_partName.EndsWith("."))
				{
					// Example: pubs.dbo. lists every object owned by dbo in database pubs, with
					// the database name bracket-quoted in the catalog path; an empty owner part
					// falls back to user_name().
					sql = "select sysobjects.name,sysobjects.xtype from  " + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysobjects sysobjects," + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						" and sysusers.name = " + ((list[1].Length == 0) ? "user_name()" : "'" + QuoteLiteral(list[1]) + "'");
				}
				else
				{
					// Here the first part is the owner in the current database and the second is
					// the name prefix.
					sql = 
						"select sysobjects.name,sysobjects.xtype from  " +
						"	dbo.sysobjects sysobjects,dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						"	and sysusers.name = '" + QuoteLiteral(list[0]) + "' and sysobjects.name like '" + QuoteLiteral(list[1]) + "%'";
				}
			}
			else if (list.Count == 3)
			{
				if (_partName.EndsWith("."))
				{
					// After three parts a trailing dot leaves no further level to list, so null is
					// returned.
					return null;
				}
				else
				{
					// When the middle part is empty, user_name() stands in for the owner, so the
					// current user's objects in the named database are filtered by the third part
					// as prefix.
					sql = "select sysobjects.name,sysobjects.xtype from  " + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysobjects sysobjects," + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						" and sysusers.name = " + ((list[1].Length == 0) ? "user_name()" : "'" + QuoteLiteral(list[1]) + "'") + 
						" and sysobjects.name like '" + QuoteLiteral(list[2]) + "%'";
				}
			}
			else
			{
				return null;
			}

			DataTable reader;

			try
			{
				// Any exception from the query yields null instead of reaching the caller.
				reader = Connection.CEO.GetDataTable(sql);
			}
			catch
			{
				return null;
			}

			SortedList sl = new SortedList(reader.Rows.Count);

			try
			{
				foreach (DataRow row in reader.Rows)
				{
					string s = row["xtype"].ToString();

					//MSSQL 里如timestamp则这个长度为9。
					s = s.TrimEnd();

					EnumObjectType type = Garrevex.Data.DDL.ObjectSchema.GetObjectTypeByName(s, TDSN_TYPE.DSN_MSSQL);

					try
					{
						// Only rows whose trimmed xtype maps to a non-zero enum value are kept,
						// and a repeated name keeps its first type.
						if (type != 0)
						{
							sl.Add(row["name"].ToString(), type);
						}
					}
					catch (ArgumentException){}
				}
			}
			catch (ThreadAbortException)
			{
				return sl;
			}

			return sl;
		}
		#endregion

		#region GetObjectListInSybase
		private SortedList GetObjectListInSybase()
		{
			// Uses the same parsing and query shapes as the SQL Server builder, except that the
			// type code comes from sysobjects.type and is mapped with the Sybase dialect.
			TStringList list = Parser.SQLParser.Split(_partName, '.', TDSN_TYPE.DSN_SYBASE);

			string sql;

			if (list.Count == 1)
			{
				if (_partName.EndsWith("."))
				{
					sql = "select sysobjects.name,sysobjects.type from dbo.sysobjects sysobjects,dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " + 
						" and sysusers.name = '" + QuoteLiteral(list[0]) + "'";
				}
				else
				{
					sql = "select sysobjects.name,sysobjects.type from dbo.sysobjects sysobjects,dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						" and sysusers.name = user_name() " +
						" and sysobjects.name like '" + QuoteLiteral(list[0]) + "%'";
				}
			}
			else if (list.Count == 2)
			{
				if (_partName.EndsWith("."))
				{
					sql = "select sysobjects.name,sysobjects.type from  " + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysobjects sysobjects," + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						" and sysusers.name = " + ((list[1].Length == 0) ? "user_name()" : "'" + QuoteLiteral(list[1]) + "'");
				}
				else
				{
					sql = 
						"select sysobjects.name,sysobjects.type from  " +
						"	dbo.sysobjects sysobjects,dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						"	and sysusers.name = '" + QuoteLiteral(list[0]) + "' and sysobjects.name like '" + QuoteLiteral(list[1]) + "%'";
				}
			}
			else if (list.Count == 3)
			{
				if (_partName.EndsWith("."))
				{
					return null;
				}
				else
				{
					sql = "select sysobjects.name,sysobjects.type from  " + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysobjects sysobjects," + QuoteIdentifier(list[0], '[', ']') + ".dbo.sysusers sysusers where sysobjects.uid=sysusers.uid " +
						" and sysusers.name = " + ((list[1].Length == 0) ? "user_name()" : "'" + QuoteLiteral(list[1]) + "'") + 
						" and sysobjects.name like '" + QuoteLiteral(list[2]) + "%'";
				}
			}
			else
			{
				return null;
			}

			DataTable reader;

			try
			{
				reader = Connection.CEO.GetDataTable(sql);
			}
			catch
			{
				return null;
			}

			SortedList sl = new SortedList(reader.Rows.Count);

			try
			{
				foreach (DataRow row in reader.Rows)
				{
					string s = row["type"].ToString();

					//SYBASE 里如timestamp则这个长度为9。
					s = s.TrimEnd();

					EnumObjectType type = Garrevex.Data.DDL.ObjectSchema.GetObjectTypeByName(s, TDSN_TYPE.DSN_SYBASE);

					try
					{
						// As for SQL Server, a row whose mapped type is zero is dropped, and a
						// repeated name keeps its first type.
						if (type != 0)
						{
							sl.Add(row["name"].ToString(), type);
						}
					}
					catch (ArgumentException){}
				}
			}
			catch (ThreadAbortException)
			{
				return sl;
			}

			return sl;
		}
		#endregion

		#region GetObjectListInMySQL
		private SortedList GetObjectListInMySQL()
		{
			// For MySQL the first of two parts is a database name quoted with backticks and the
			// second is a table-name prefix; a single part with a trailing dot lists the whole
			// database.
			TStringList list = Parser.SQLParser.Split(_partName, '.', TDSN_TYPE.DSN_MYSQL);

			string sql = "";

			if (list.Count == 1)
			{
				///返回MYSQL所有表和test里的符合条件的对象，虽然数量可能比较大，但是不会有问题。
				if (_partName.EndsWith("."))
				{
					sql = "show full tables from " + QuoteIdentifier(list[0], '`', '`');
				}
				else
				{
					// A single undotted part filters the current database's tables with LIKE, e.g.
					// cust becomes like 'cust%'.
					sql = 
						"show full tables like '" +  QuoteLiteral(list[0]) + "%'";
				}
			}
			else if (list.Count == 2)
			{
				if (_partName.EndsWith("."))
				{
					return null;
				}
				else
				{
					sql = 
						"show full tables from " + QuoteIdentifier(list[0], '`', '`') + " like '" + QuoteLiteral(list[1]) + "%'";
				}
			}
			else
			{
				return null;
			}

			DataSet reader = new DataSet();
			try
			{
				// Any exception from running the statement returns null.
				Connection.CEO.GetAdapter(sql, ref reader);
			}
			catch
			{
				return null;
			}

			if (reader != null)
			{
				SortedList sl = new SortedList();

				try
				{
					// SHOW FULL TABLES gives the name in the first column and the table type in
					// the second; rows of any other type are skipped.
					foreach (DataRow row in reader.Tables[0].Rows)
					{
						if (row[1].ToString() == "BASE TABLE")
						{
							sl.Add(row[0].ToString(), EnumObjectType.Table);
						}
						else if (row[1].ToString() == "VIEW" || row[1].ToString() == "SYSTEM VIEW")
						{
							sl.Add(row[0].ToString(), EnumObjectType.View);
						}
					}
					return sl;
				}
				catch (System.Threading.ThreadAbortException)
				{
					return sl;
				}
			}
			else
			{
				return null;
			}
		}
		#endregion
	}
}
