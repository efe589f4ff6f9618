/*
 * Rebuilds the CREATE SYNONYM statement for an Oracle synonym from ALL_SYNONYMS and records the
 * owner and object the synonym points to, which ForOwner and ForName expose.
 */
using System;
using Garrevex.Common;
using System.Data;
namespace Garrevex.Data.DDL
{
	/// <summary>
	///针对Oracle 的同义词的DDL 包括公开的和私有的
	/// </summary>
	public class SynonymDDL:ObjectDDL
	{
		/// <summary>
		/// Target owner and name are set only when GetDDLInOracle finds the synonym and stay null
		/// until then.
		/// </summary>
		private string _forOwner,_forName;

		public SynonymDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{

		}
		public SynonymDDL(string objectName,DBConnection connection,EnumObjectType objectType)
			:base(objectName,connection,objectType)
		{
			
		}

		private static string QuoteString(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		 
		private string GetDDLInOracle()
		{
			string cmdString="";
			int versionMajor=SchemaInfo.Connection.Version.GetMajorVersion();

			string ownerString;
			// Without an owner both OwnerNotEmpty and PUBLIC are searched, and decode sorts PUBLIC
			// rows after private ones of the same name.
			if (SchemaInfo.Owner=="")
			{
				ownerString="'"+QuoteString(SchemaInfo.OwnerNotEmpty)+"','PUBLIC'";
			}
			else
			{
				ownerString="'"+QuoteString(SchemaInfo.Owner)+"'";
			}
			string cmdText="select OWNER,SYNONYM_NAME,TABLE_OWNER,TABLE_NAME,DB_LINK from ALL_SYNONYMS where OWNER in ("+
				ownerString+
				")       and SYNONYM_NAME = '"+QuoteString(SchemaInfo.RealObjectName)+"'"+
				" order by decode(OWNER,'PUBLIC',1,0)";
			DataRow dr=Connection.CEO.GetDataRow(cmdText);
			if (dr!=null)
			{
				// A PUBLIC owner gives Create Public Synonym with no schema prefix; otherwise the
				// owner qualifies the name, e.g. Create Synonym HR.EMP  for SCOTT.EMP.
				if (dr[0].ToString()=="PUBLIC")
				{
					cmdString="Create Public Synonym ";

				}
				else
				{
					cmdString="Create Synonym "+dr[0].ToString()+".";
				}
				cmdString=cmdString+dr[1].ToString()+"  for "+dr[2].ToString()+"."+dr[3].ToString();
				_forOwner=dr[2].ToString();
				_forName=dr[3].ToString();
				// A non-empty DB_LINK appends @ and the link name, so the synonym points at a
				// remote object.
				if (dr[4].ToString()!="")
				{
					cmdString=cmdString+"@"+dr[4].ToString();
				}
				
			}
			// Returns an empty string when no synonym row matches.
			return cmdString;
		}

		public string ForOwner
		{
			get
			{
				return _forOwner;
			}
		}

		public string ForName
		{
			get
			{
				return _forName;
			}
		}
	}
}
