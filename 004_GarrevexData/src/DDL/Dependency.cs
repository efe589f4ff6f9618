/*
 * Lists one object's dependencies in either direction: the objects it depends on, or the objects
 * that depend on it, as chosen by DependsOn. Each kind of database has its own private query:
 * Oracle reads ALL_DEPENDENCIES, and MS SQL and Sybase read sysdepends in the object's database.
 * GetDependency runs the lookup through Invoke and returns null when that yields nothing.
 * DependsOn must be set before GetDependency is called, because each query reads it at call time.
 */
using System.Data;
using System.Text;
using Garrevex.Common;
namespace Garrevex.Data.DDL
{
	/// <summary>
	/// 依赖关系,指定对象的父/子依赖对象
	/// 所有的依赖类都应继承自本类
	/// </summary>
	public class Dependency:ObjectDDL
	{
		/// <summary>
		/// False by default, so a new instance lists the objects that depend on this one.
		/// </summary>
		private bool _dependsOn = false;
		/// <summary>
		/// Dependency的构造函数
		/// </summary>
		public Dependency(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}
		public Dependency(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
		}
		/// <summary>
		/// 设置该类是依赖于他人还是他人依赖于][别
		/// ==========
		/// 当为真时,指定此类所依赖的对象
		/// 否则,指定所有依赖于自己的对象
		/// </summary>
		public bool DependsOn
		{
			set{ _dependsOn = value;}
			get{ return _dependsOn;}
		}
		/// <summary>
		/// Validity depends on a GetDependency lookup rather than the base class's GetDDL check.
		/// </summary>
		public override bool IsValid()
		{
			return this.Exists("GetDependency");
		}
		/// <summary>
		/// 取得该对象的依赖对象(父依赖/子依赖)
		/// </summary>
		public TStringList GetDependency()
		{
			object ret = this.Invoke("GetDependency",null);
			if(ret==null){return null;}
			return (TStringList)ret;
		}
		#region GetDependencyInOracle
		private TStringList GetDependencyInOracle()
		{
			string sql;
			if(_dependsOn)
			{
				// Each result is "owner.name", with "@link" added when the referenced object is
				// reached over a database link; rows whose REFERENCED_TYPE is NON-EXISTENT are
				// left out.
				sql = "select distinct REFERENCED_OWNER,REFERENCED_NAME,REFERENCED_LINK_NAME from ALL_DEPENDENCIES where OWNER = '"+ EscapeLiteral(this.SchemaInfo.OwnerNotEmpty) +"'"+
					"       and NAME = '"+ EscapeLiteral(this.SchemaInfo.RealObjectName) +"' AND REFERENCED_TYPE <> 'NON-EXISTENT'";
			}
			else
			{
				// This direction selects only two columns, which is why the link column is read
				// only when _dependsOn is true.
				sql = "select distinct OWNER,NAME from ALL_DEPENDENCIES where REFERENCED_OWNER = '"+ EscapeLiteral(this.SchemaInfo.OwnerNotEmpty) +"'"+
					"       and REFERENCED_NAME = '"+ EscapeLiteral(this.SchemaInfo.RealObjectName) +"'";
			}
			DataTable dt = this.Connection.CEO.GetDataTable(sql);
			TStringList tsl = new TStringList();
			foreach(DataRow dr in dt.Rows)
			{
				string item= dr[0].ToString()+"."+dr[1].ToString();
				if(_dependsOn && dr[2].ToString()!="")
				{
					item = item+"@"+dr[2].ToString();
				}
				tsl.Add(item);
			}
			return tsl;
		}
		#endregion
		#region GetDependencyInMSSQL
		private TStringList GetDependencyInMSSQL()
		{
			string	sql;
			if(_dependsOn)
			{
				// The id <> depid condition drops an object's reference to itself.
				sql ="select distinct object_name(depid) from "+ this.SchemaInfo.DBNotEmply 
					+".dbo.sysdepends where id = object_id('"+ EscapeLiteral(SchemaInfo.ObjectName) +"') and " +
					"id <> depid ";
			}
			else
			{
				sql ="select distinct object_name(id) from "+ this.SchemaInfo.DBNotEmply 
					+".dbo.sysdepends where depid = object_id('"+ EscapeLiteral(SchemaInfo.ObjectName) +"') and " +
					"id <> depid";
			}
			OleCSNInfo csnInfo;
			DB db;
			DBConnection newconnection = null;
			IDataReader dr2 = null;
			string csn = this.SchemaInfo.Connection.OleCSN;
			csnInfo = this.SchemaInfo.Connection.GetOleCSNInfo();
			try
			{
				// sysdepends is queried in the object's own database. When that database differs
				// from the connection's current one, a second connection is opened with the
				// Database property replaced, and it is closed in finally.
				if(this.SchemaInfo.DBNotEmply != this.SchemaInfo.Connection.Connection.Database)
				{
					csnInfo.UpdateProperty("Database",this.SchemaInfo.DBNotEmply);
					newconnection = new DBConnection(csnInfo.DBType,csnInfo.ConnecttionString);
					db = new DB(newconnection);
				}
				else
				{
					db = new DB(this.SchemaInfo.Connection);
				}
				dr2 = db.GetReader(sql);
				TStringList list2 = new TStringList();
				while(dr2.Read())
				{
					if(!dr2.IsDBNull(0))
					{
						list2.Add(dr2.GetString(0));
					}
				}
				dr2.Close();

				

				return list2;
			}
			catch
			{
				return null;
			}
			finally
			{
				if(dr2 != null && !dr2.IsClosed){dr2.Close();}
				if(newconnection != null){newconnection.Connection.Close();}
			}
		}
		#endregion
		#region GetDependencyInSybase
		/// <summary>
		/// Follows the same steps as the MS SQL version: the same sysdepends query, a separate
		/// connection when the database differs, and null on any failure.
		/// </summary>
		private TStringList GetDependencyInSybase()
		{
			string	sql;
			if(_dependsOn)
			{
				sql ="select distinct object_name(depid) from "+ this.SchemaInfo.DBNotEmply 
					+".dbo.sysdepends where id = object_id('"+ EscapeLiteral(SchemaInfo.ObjectName) +"') and " +
					"id <> depid ";
			}
			else
			{
				sql ="select distinct object_name(id) from "+ this.SchemaInfo.DBNotEmply 
					+".dbo.sysdepends where depid = object_id('"+ EscapeLiteral(SchemaInfo.ObjectName) +"') and " +
					"id <> depid";
			}
			OleCSNInfo csnInfo;
			DB db;
			DBConnection newconnection = null;
			IDataReader dr2 = null;

			string csn = this.SchemaInfo.Connection.OleCSN;
			csnInfo = this.SchemaInfo.Connection.GetOleCSNInfo();
			try
			{
				if(this.SchemaInfo.DBNotEmply != this.SchemaInfo.Connection.Connection.Database)
				{
					csnInfo.UpdateProperty("Database",this.SchemaInfo.DBNotEmply);
					newconnection = new DBConnection(csnInfo.DBType,csnInfo.ConnecttionString);
					db = new DB(newconnection);
				}
				else
				{
					db = new DB(this.SchemaInfo.Connection);
				}
				dr2 = db.GetReader(sql);
				TStringList list2 = new TStringList();
				while(dr2.Read())
				{
					if(!dr2.IsDBNull(0))
					{
						list2.Add(dr2.GetString(0));
					}
				}
				dr2.Close();

				

				return list2;
			}
			catch
			{
				return null;
			}
			finally
			{
				if(dr2 != null && !dr2.IsClosed){dr2.Close();}
				if(newconnection != null){newconnection.Connection.Close();}
			}
		}
		#endregion
	}
}
