/*
 * Lists the triggers defined on a table. GetTriggerList invokes whatever method the base class's
 * GetMethod resolves for the name "GetTriggerList" and returns null when none is found. IsValid
 * reports whether that lookup succeeds. The Oracle method reads ALL_TRIGGERS, the SQL Server
 * method reads sysobjects rows of type TR whose parent is the table, and the Sybase method reads
 * the table's own delete, insert, update and select trigger ids.
 */
using System;
using System.Data;
using System.Reflection;
using Garrevex.Common;

namespace Garrevex.Data.DDL
{
	public class TriggerList : ObjectDDL
	{
		public TriggerList(ObjectSchema schemaInfo):base(schemaInfo)
		{
			
		}	
		
		public TriggerList(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}

		private static string EscapeLiteral(string value)
		{
			return value==null?"":value.Replace("'","''");
		}

		public override bool IsValid()
		{
			return this.Exists("GetTriggerList");
		}
		
		public TStringList GetTriggerList()
		{
			TStringList ret=null;
			MethodInfo m=this.GetMethod("GetTriggerList");
			if(m!=null)
			{
				ret=(TStringList)m.Invoke(this,null);
				
			}
			return ret;
		}
		private TStringList GetTriggerListInOracle()
		{
			string sql="select OWNER,TRIGGER_NAME from ALL_TRIGGERS where TABLE_OWNER='"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"'        and TABLE_NAME='"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"' ";
			IDataReader  reader=this.Connection.CEO.GetReader(sql);
			TStringList result=new TStringList();	
			NameConvention nc=new NameConvention(this.SchemaInfo.DSN_TYPE);
			while(reader.Read())
			{
				// A trigger owned by someone other than the table's owner is qualified and
				// flagged. For example, with table owner A, trigger T owned by A is listed as T,
				// while one owned by B is listed as B.T followed by an asterisk; both parts pass
				// through GetRealName.
				if(reader.GetString(0).CompareTo(this.SchemaInfo.OwnerNotEmpty)!=0)
				{
					result.Add(nc.GetRealName(reader.GetString(0))+"."+nc.GetRealName(reader.GetString(1))+"*");
				}
				else
				{
					result.Add(nc.GetRealName(reader.GetString(1)));
				}
				
			}
			reader.Close();
			return result;
		}

		private TStringList GetTriggerListInMSSQL()
		{
			// parent_obj ties each trigger to the table, and isnull falls back to the stored name
			// when object_name finds nothing.
			string sql="select  isnull(object_name(id),name) from "+this.SchemaInfo.DBNotEmply+".dbo.sysobjects where parent_obj = object_id('"+EscapeLiteral(this.SchemaInfo.ObjectName)+"')       and type = 'TR'";
			IDataReader  reader=this.Connection.CEO.GetReader(sql);
			TStringList result=new TStringList();
			while(reader.Read())
			{
				result.Add(reader.GetString(0));
			}	
			reader.Close();
			return result;
		}

		private TStringList GetTriggerListInSybase()
		{
			string sysobjs=this.SchemaInfo.DBNotEmply+".dbo.sysobjects";
			// *= is Sybase's outer join, so the one Self row still comes back when some trigger
			// slots are empty, with NULL in those columns. The columns come back in insert,
			// update, delete, select order.
			string sql="select I.name,U.name,D.name,S.name from "+sysobjs+" U,"+sysobjs+" S,"+sysobjs+" Self,"+sysobjs+" I,      "+sysobjs+" D where (Self.deltrig*=D.id       and Self.instrig*=I.id       and Self.updtrig*=U.id       and Self.seltrig*=S.id       )       and Self.id = object_id('"+EscapeLiteral(this.SchemaInfo.ObjectName)+"')";

			DB db=new DB(SchemaInfo.Connection);
			IDataReader  reader=db.GetReader(sql);
			// Self is fixed by object_id, so at most one row is read. No row returns null rather
			// than an empty list.
			if(reader.Read())
			{
				TStringList ret=new TStringList();	
				if(!reader.IsDBNull(0))
				{
					ret.Add(reader.GetString(0));
				}
				if(!reader.IsDBNull(1))
				{
					ret.Add(reader.GetString(1));
				}
				if(!reader.IsDBNull(2))
				{
					ret.Add(reader.GetString(2));
				}
				if(!reader.IsDBNull(3))
				{
					ret.Add(reader.GetString(3));
				}
				reader.Close();
				return ret;
			}
			reader.Close();
			return null;
		}
		
	}
}
