using System;
using System.Reflection;
using Garrevex.Common;
using Garrevex.Data.Parser;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// IndexDefinition is a struct used to contain index definitions.
	/// </summary>
	public struct IndexDefinition
	{
		public string IndexName;
		public bool IsUnique;
		public bool IsCluster;
		public bool IsBitmap;
		public bool IsReverse;
		public TStringList Columns;
		public string Others;
		
		/// <summary>
		/// A default struct has a null Columns list, and every generator enumerates Columns, so
		/// this must run before ToDDL or ToString.
		/// </summary>
		public void Initialize()
		{
			Columns  = new TStringList();
			IndexName = "";
			IsUnique = false ;
			IsCluster = false;
			IsBitmap = false;
			IsReverse = false;
			Others = "";
		}
					
		/// <summary>
		///  Convert an index definition into an DDL string
		/// </summary>
		/// <param name="dsnType">the database type</param>
		/// <param name="objectName">the name of the object to be created indiex on</param>
		/// <returns></returns>
		public string ToDDL(TDSN_TYPE dsnType, string objectName)
		{
			// The method name is "ToDDLIn" plus the enum name with its first four characters
			// dropped, so DSN_ORACLE resolves to ToDDLInORACLE, which finds ToDDLInOracle because
			// the lookup ignores case; a name shorter than four characters throws.
			string methodName = "ToDDLIn" + (dsnType.ToString()).Substring(4);
			MethodInfo method = MethodFactory.GetMethod(this.GetType(), methodName);
			
			// Any database type without its own ToDDLIn method falls back to the generic form.
			if (method == null)
			{
				//now convert as if it's a standard DB
				method = MethodFactory.GetMethod(this.GetType(), "ToDDLInOther");
			}
			
			if (method != null)
			{
				// The generators are private, so they are reached only through reflection;
				// renaming one silently routes that database to ToDDLInOther.
				return (string)method.Invoke(this, new object[]{objectName});
			}
			else
				return "";
		}


		/// <summary>
		/// convert the index to a ddl in msssql
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		string ToDDLInMsSQL(string objectName)
		{
			string str = "Create ";
			
			if (IsUnique)
				str += "Unique ";
			
			if (IsCluster)
				str += "Clusterd ";
			
			str += "Index " + IndexName + " On " + objectName + " (";
			foreach (string colName in Columns)
			{
				str += colName + ",";
			}
			
			// Each column is written with a trailing comma; trimming removes the last one, so
			// columns A and B give "(A,B)" and an empty list gives "()".
			str = str.TrimEnd(',');

			str += ")";

			return str;
		}
		
		/// <summary>
		/// Convert an index to DDL in other database(not include oracle,mssql and sybase.
		/// </summary>
		/// <param name="objectName">name of the onject to be created</param>
		/// <returns></returns>
		string ToDDLInOther(string objectName)
		{
			string str = "Create ";
			
			if (IsUnique)
				str += "Unique ";
			
			str += "Index " + IndexName + " On " + objectName + "(";
			foreach (string colName in Columns)
			{
				str += colName + ",";
			}
			
			str = str.TrimEnd(',');

			str += ")";

			return str;
		}
	
		/// <summary>
		/// convert the index to a ddl in oracle
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		string ToDDLInOracle(string objectName)
		{
			string str = "Create ";
			if (IsBitmap)
				str += "BitMap ";

			if (IsUnique)
				str += "Unique ";
			
			str += "Index " + IndexName + " On " + objectName + "(";
			foreach (string colName in Columns)
			{
				str += colName + ",";
			}
			
			str = str.TrimEnd(',');
			
			str += ")";

			// Reverse is appended after the closing parenthesis, giving e.g. "Create Index I On
			// T(A) Reverse".
			if (IsReverse)
				str += " Reverse";

			return str;
		}

		/// <summary>
		/// convert the index to a ddl in sybase
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		string ToDDLInSybase(string objectName)
		{
			string str = "Create ";
			
			// Uniqueness is written only when it applies; clustering is always written explicitly
			// for this engine, in both the set and unset cases.
			if (IsUnique)
				str += "Unique ";
			
			if (IsCluster)
				str += "Clustered ";
			else
				str += "Nonclustered ";

			str += "Index " + IndexName + " On " + objectName + "(";

			foreach (string colName in Columns)
			{
				str += colName + ",";
			}
			
			str = str.TrimEnd(',');
			
			str += ")";

			return str;
		}
		
		/// <summary>
		/// convert the index to a ddl in Mysql
		/// </summary>
		/// <param name="objectName"></param>
		/// <returns></returns>
		string ToDDLInMySQL(string objectName)
		{
			string str = "Create ";
			
			if (IsUnique)
				str += "Unique ";
			
			str += "Index " + IndexName + " On " + objectName + "(";
			foreach (string colName in Columns)
			{
				str += colName + ",";
			}
			
			str = str.TrimEnd(',');

			str += ")";

			return str;
		}

		///<summary>
		/// Indexdefinition to string
		///</summary>
		///<returns>A <see cref="System.String"/></returns>
		///<remarks>This function is used for debug</remarks>
		public override string  ToString()
		{
			// The result has the form "Name=>A,B"; with no columns it ends at "=>".
			string result = IndexName + "=>";
			foreach (string colName in Columns)
			{
				result = result + colName + ",";
			}
			
			result = result.TrimEnd(',');
			return result;
		}
	}
}
