/*
 * Reads the parameter list of a stored routine, or of one member of an Oracle package, into
 * ParameterDefinition values. The base class resolves the object through ObjectSchema, and
 * SetMember can narrow an Oracle lookup to a package member and overload. Oracle rows come from
 * ALL_ARGUMENTS and MSSQL and Sybase rows from sp_sproc_columns, with Sybase also reading
 * syscolumns to detect output parameters. MySQL parameters are parsed out of the routine's DDL
 * text. GetParameters and IsValid go through the base class's Invoke and Exists using the name
 * "GetParameters".
 */
using System;
using System.Data;
using System.Collections;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Odbc;
using Garrevex.Common;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Parameter 的摘要说明。
	/// </summary>
	public class Parameter: ObjectDDL
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="schemaInfo">对象解析的schema</param>
		public Parameter(ObjectSchema schemaInfo)
			:base(schemaInfo)
		{
		}
		/// <summary>
		/// 建立函数
		/// </summary>
		/// <param name="objectName">对象名称</param>
		/// <param name="connection">连接</param>
		/// <param name="objectType">对象类型</param>
		public Parameter(string objectName,DBConnection connection,EnumObjectType objectType)
			:base(objectName,connection,objectType)
		{
			
		}
		/// <summary>
		/// Empty means a standalone routine; otherwise it names a routine inside the package given
		/// by RealObjectName.
		/// </summary>
		private string _memberName = "";
		/// <summary>
		/// -1 means any overload; 0 and above adds an OVERLOAD filter to the Oracle query.
		/// </summary>
		private int _overload = -1;
		private static string QuoteIdentifier(string name)
		{
			// Same bracket quoting as ObjectSchema.QuoteIdentifier: enclosing [ ] or double quotes
			// are stripped and the name is re-bracketed with ] doubled.
			string n = name.Trim();
			if(n.Length >= 2 && n.StartsWith("[") && n.EndsWith("]"))
				n = n.Substring(1,n.Length-2).Replace("]]","]");
			else if(n.Length >= 2 && n.StartsWith("\"") && n.EndsWith("\""))
				n = n.Substring(1,n.Length-2).Replace("\"\"","\"");
			return "["+n.Replace("]","]]")+"]";
		}
		/// <summary>
		/// .设置Package的成员
		/// </summary>
		/// <param name="memberName"></param>
		public void SetMember(string memberName)
		{
			// Equivalent to choosing no particular overload.
			SetMember(memberName,-1);
		}
		public void SetMember(string memberName,int overload)
		{
			_memberName = memberName;
			_overload = overload;
		}
		/// <summary>
		///  返回是否存在参数
		/// </summary>
		/// <returns></returns>
		public override bool IsValid()
		{
			return Exists("GetParameters");
		}
		/// <summary>
		///  返回参数
		/// </summary>
		/// <returns></returns>
		public ArrayList GetParameters()
		{
			// A null result from Invoke is passed back as null; any other result must be an
			// ArrayList or the cast throws.
			object o = Invoke("GetParameters",null);
			if(o == null)
				return null;
			return (ArrayList)o ;
		}
		/// <summary>
		/// 返回MySQL中的参数
		/// </summary>
		/// <returns></returns>
		public ArrayList GetParametersInMySQL()
		{
			// No catalog query is used for MySQL: the routine's DDL is built and its parameter
			// list is parsed from the text.
			NamedBlockDDL dl = new NamedBlockDDL(this.SchemaInfo);
			return Parser.SQLParser.GetParameters(dl.GetDDL());		
		}
		/// <summary>
		/// 返回PL/SQL的函数定义
		/// </summary>
		/// <returns></returns>
		private ArrayList GetParametersInOracle()
		{
			 
			// Rows are limited to the resolved owner, which is the session user when the name had
			// no owner part.
			string sql = "select ARGUMENT_NAME,POSITION, "+
						"		DATA_LEVEL,DATA_TYPE,DEFAULT_VALUE,DEFAULT_LENGTH,IN_OUT from ALL_ARGUMENTS where OWNER = '"+ObjectSchema.EscapeLiteral(SchemaInfo.OwnerNotEmpty)+"'";
			// Without a member, the object must be a standalone routine (PACKAGE_NAME null). With
			// one, RealObjectName is taken as the package and _memberName as the routine in it.
			if(_memberName == null || _memberName == "")
			{
				sql += 	" and OBJECT_NAME ='"+ObjectSchema.EscapeLiteral(SchemaInfo.RealObjectName)+"'";	
				sql +=" and PACKAGE_NAME is null";
			}
			else
			{
				sql += 	" and OBJECT_NAME ='"+ObjectSchema.EscapeLiteral(_memberName)+"'";	
				sql += 	" and PACKAGE_NAME ='"+ObjectSchema.EscapeLiteral(SchemaInfo.RealObjectName)+"'";	
				if(_overload >= 0)
					sql +=" and OverLoad = "+_overload;
			}
			// DATA_LEVEL 0 keeps top-level arguments and drops the nested attribute rows of record
			// or collection types.
			sql += " and DATA_LEVEL = 0 ";
			IDataReader reader = this.Connection.CEO.GetReader(sql);
			ArrayList list = new ArrayList();
			while(reader.Read())
			{
				ParameterDefinition def = new ParameterDefinition();
				// POSITION 0 is a function result: it is named "return" and its IN_OUT value is
				// ignored.
				if(ReaderConverter.GetInt32FromReader(reader,1) == 0 )
				{
					def.Name = "return";
					def.ParameterType = ParameterDirection.ReturnValue;
				}
				else
					def.Name = reader.GetValue(0).ToString();
				if(def.ParameterType != ParameterDirection.ReturnValue)
				{
					// IN_OUT values other than IN and OUT, such as IN/OUT, become InputOutput.
					string pd = reader.GetString(6);
					if(pd == "IN")
						def.ParameterType = ParameterDirection.Input;
					else if(pd == "OUT")
						def.ParameterType = ParameterDirection.Output;
					else 
						def.ParameterType = ParameterDirection.InputOutput;
				}
				def.DataType = reader.GetValue(3).ToString();
				if(!reader.IsDBNull(4))
					def.DefaultValue = reader.GetValue(4).ToString();
				// Rows whose name and data type are both blank are skipped. DBNull converts to an
				// empty string above, so such rows raise no exception.
				if(def.Name.Trim()!="" || def.DataType.Trim() !="")
					list.Add(def);
				
			}
			reader.Close();
			return list;
		}
		/// <summary>
		/// 返回MSSQL的参数定义
		/// </summary>
		/// <returns></returns>
		private ArrayList GetParametersInMSSQL()
		{
			NameConvention convention = new NameConvention(TDSN_TYPE.DSN_MSSQL);
			// Qualifies the call with the target database so sp_sproc_columns runs there, passing
			// the object name (through NameConvention.GetOriginalName), owner and database as
			// N'...' literals; @ODBCVer = 3 selects the ODBC 3 column set.
			string sql = "exec "+QuoteIdentifier(SchemaInfo.DBNotEmply)+".dbo.sp_sproc_columns  N'"+ObjectSchema.EscapeLiteral(convention.GetOriginalName(SchemaInfo.RealObjectName))+"', N'"+ObjectSchema.EscapeLiteral(SchemaInfo.OwnerNotEmpty)+"', N'"+ObjectSchema.EscapeLiteral(SchemaInfo.DBNotEmply)+"',NULL, @ODBCVer = 3";
			try
			{
				IDataReader reader = this.Connection.CEO.GetReader(sql);
				ArrayList list = new ArrayList();
				while(reader.Read())
				{
					ParameterDefinition def = new ParameterDefinition();
					def.Name = reader["COLUMN_NAME"].ToString();
					string type = reader["COLUMN_TYPE"].ToString();
					// The return row is recognised by name, with or without @. COLUMN_TYPE 2 maps
					// to Output and every other row to Input, so no row becomes InputOutput.
					if(def.Name == "@RETURN_VALUE" || def.Name == "RETURN_VALUE")
					{
						def.ParameterType = ParameterDirection.ReturnValue;
					}
					else if (type == "2")
						def.ParameterType = ParameterDirection.Output;
					else
						def.ParameterType = ParameterDirection.Input;
					def.DefaultValue = reader["COLUMN_DEF"].ToString();
					// Type names are lower-cased and sized: varchar with LENGTH 50 gives
					// varchar(50), and decimal with PRECISION 10 and SCALE 2 gives decimal(10,2).
					// Other types keep the bare name.
					string data_type = reader["TYPE_NAME"].ToString().ToLower();
					if(data_type == "binary" ||data_type == "varbinary" ||data_type == "char" ||data_type == "nchar" ||data_type == "varchar" ||data_type == "nvarchar"  )
					{
						data_type = data_type+"("+reader["LENGTH"].ToString()+")";
					}
					else if(data_type == "decimal" || data_type == "numeric")
					{
						data_type = data_type+"("+reader["PRECISION"].ToString()+","+reader["SCALE"]+")";
					}
					def.DataType = data_type;
					list.Add(def);					
				}
				reader.Close();
				return list;
			}
			catch
			{
				// Any failure in the query or while reading yields null, which differs from the
				// empty list returned for a routine without parameters.
				return null;
			}
		}
		/// <summary>
		/// 返回Sybase的参数定义
		/// </summary>
		/// <returns></returns>
		private ArrayList GetParametersInSybase()
		{
			DB db = new DB(SchemaInfo.Connection);			
			string sql = "exec "+QuoteIdentifier(SchemaInfo.DBNotEmply)+".dbo.sp_sproc_columns  N'"+ObjectSchema.EscapeLiteral(SchemaInfo.RealObjectName)+"', N'"+ObjectSchema.EscapeLiteral(SchemaInfo.OwnerNotEmpty)+"', N'"+ObjectSchema.EscapeLiteral(SchemaInfo.DBNotEmply)+"',NULL, @ODBCVer = 3";
			try
			{
				DataTable db1 = db.GetDataTable(sql);
				// Queries syscolumns by the full ObjectName; its status2 value decides the
				// direction of each parameter.
				sql = "select status2,colid  from "+QuoteIdentifier(SchemaInfo.DBNotEmply)+".dbo.syscolumns c where id = object_id('"+ObjectSchema.EscapeLiteral(SchemaInfo.ObjectName)+"')";
				DataTable db2 = db.GetDataTable(sql);
				// Makes colid the key so Rows.Find can match each parameter by its
				// ordinal_position.
				db2.PrimaryKey = new DataColumn[]{db2.Columns[1]};
				ArrayList list = new ArrayList();
				for(int i=0;i<db1.Rows.Count;i++)
				{
					ParameterDefinition def = new ParameterDefinition();
					def.Name = db1.Rows[i]["column_name"].ToString() ;
					if(def.Name == "RETURN_VALUE")
					{
						def.ParameterType =  ParameterDirection.ReturnValue;
					}
					else 
					{
						def.ParameterType  = ParameterDirection.Input;
						DataRow row = db2.Rows.Find(db1.Rows[i]["ordinal_position"]);
						// A missing syscolumns row leaves the parameter as Input.
						if(row!= null &&  row["status2"].ToString() == "2")
						{
							def.ParameterType =  ParameterDirection.Output;
						}
					}
					def.DefaultValue = db1.Rows[i]["column_def"].ToString();
					// Unlike the MSSQL path, the type name is not lower-cased, so only lower-case
					// names get a size or precision appended.
					string data_type = db1.Rows[i]["type_name"].ToString();
					if(data_type == "binary" ||data_type == "varbinary" ||data_type == "char" ||data_type == "nchar" ||data_type == "varchar" ||data_type == "nvarchar"  )
					{
						data_type = data_type+"("+db1.Rows[i]["length"].ToString()+")";
					}
					else if(data_type == "decimal" || data_type == "numeric")
					{
						data_type = data_type+"("+db1.Rows[i]["precision"].ToString()+","+db1.Rows[i]["scale"]+")";
					}
					def.DataType = data_type;
					list.Add(def);
				}
				return list;
			}
			catch
			{
				return null;
			}	
		}
	}
	/// <summary>
	/// Holds one parameter as reported by any of the readers. Being a struct, a default instance
	/// has null strings and a direction of 0.
	/// </summary>
	public struct ParameterDefinition
	{
		public string Name;
		public ParameterDirection ParameterType;
		public string DataType;
		public string DefaultValue;
		public override string ToString()
		{
			// Formats e.g. qty IN int Default 1; a return value drops the name and gives Return
			// Value int. A direction of 0 or any other unlisted value throws, and a null or empty
			// DefaultValue adds nothing.
			string s = Name+" ";
			if(this.ParameterType == ParameterDirection.Input)
				s += "IN";
			else if(this.ParameterType == ParameterDirection.Output)
				s += "OUT";
			else if(this.ParameterType == ParameterDirection.InputOutput)
				s += "IN OUT";
			else if(this.ParameterType == ParameterDirection.ReturnValue)
				s = "Return Value";
			else throw new Exception("Invalid Parameter Type");
			s +=" "+DataType.ToString() ;
			if(DefaultValue != null && DefaultValue != "")
				s+=" Default "+DefaultValue;
			return s;
		}
	}
}
