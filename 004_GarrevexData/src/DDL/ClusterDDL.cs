/*
 * Rebuilds an Oracle CREATE CLUSTER statement for one cluster. Storage settings come from
 * ALL_CLUSTERS, and the key columns come through TabColDDL, both scoped by the schema information
 * held in the ObjectDDL base. A hash cluster gets HASHKEYS and, if present, its hash expression;
 * any other cluster type is written as INDEX.
 */
using System;
using System.Data;
namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Oracle 中的Cluster,其内部通过对Hash字段进行Hash运算后,
	/// 将相同的内容存储在物理相连的Block中
	/// ==========
	/// 基于Oracle8i (8.1.7) 
	/// </summary>
	public class ClusterDDL:ObjectDDL
	{
		/// <summary>
		/// ClusterDDL的构造函数
		/// </summary>
		public ClusterDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
			
		}

		/// <summary>
		/// Builds the schema information from the object name through the base constructor.
		/// </summary>
		public ClusterDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
			
		}
		#region GetDDLInOracle
		private string GetDDLInOracle()
		{
			string sql;
			sql = "select TABLESPACE_NAME,PCT_FREE,PCT_USED,KEY_SIZE,INI_TRANS,"+
				"        MAX_TRANS,INITIAL_EXTENT,NEXT_EXTENT,MIN_EXTENTS,"+
				"        MAX_EXTENTS,PCT_INCREASE,FREELISTS,FREELIST_GROUPS,"+
				"        AVG_BLOCKS_PER_KEY,CLUSTER_TYPE,FUNCTION,HASHKEYS,DEGREE,"+
				"        INSTANCES,CACHE,BUFFER_POOL,SINGLE_TABLE,DEPENDENCIES from ALL_clusters where OWNER = '"+ EscapeLiteral(this.SchemaInfo.OwnerNotEmpty) +"'"+
				"       and CLUSTER_NAME = '"+ EscapeLiteral(this.SchemaInfo.RealObjectName) +"'";

			// When no ALL_CLUSTERS row matches the owner and name, the method returns an empty
			// string instead of a statement.
			DataRow dr = this.Connection.CEO.GetDataRow(sql);
			if(dr!=null)
			{
				string strDDL="";
				strDDL = "Create Cluster "+ this.SchemaInfo.OwnerNotEmpty +"."+ this.SchemaInfo.RealObjectName+" (";
				TabColDDL tabDDL = new TabColDDL(this.SchemaInfo);
				System.Collections.ArrayList arl = tabDDL.GetColumnDefinition();
				for(int i = 0;i<arl.Count;i++)
				{
					ColDefinition cd = (ColDefinition)arl[i];
					// Each column definition is followed by a comma, and TrimEnd below removes the
					// last one, so two columns become "col1,col2" inside the parentheses.
					strDDL+= cd.ToStringWithDef()+",";
				}
				strDDL = strDDL.TrimEnd(',')+") SIZE "+ dr["KEY_SIZE"].ToString() +""+
					"\n TableSpace "+ dr["TABLESPACE_NAME"].ToString() +" PCTFREE "+ dr["PCT_FREE"].ToString() +" PCTUSED "+ dr["PCT_USED"].ToString() +""+
					" INITRANS "+ dr["INI_TRANS"].ToString() +" MAXTRANS "+ dr["MAX_TRANS"].ToString() +""+
					""+ "\n STORAGE (INITIAL "+ dr["INITIAL_EXTENT"].ToString() +" NEXT "+ dr["NEXT_EXTENT"].ToString() +""+
					" MINEXTENTS "+ dr["MIN_EXTENTS"].ToString() +" MAXEXTENTS "+ dr["MAX_EXTENTS"].ToString() +""+
					" PCTINCREASE "+ dr["PCT_INCREASE"].ToString() +" FREELISTS "+ dr["FREELISTS"].ToString() +""+
					" FREELIST GROUPS "+ dr["FREELIST_GROUPS"]+")";
				// A HASH cluster type takes the HASHKEYS branch; any other type ends the statement
				// with INDEX.
				if(dr["CLUSTER_TYPE"].ToString().Trim().ToUpper()=="HASH")
				{
					strDDL += " HASHKEYS "+ dr["HASHKEYS"].ToString();
					// A DEFAULT function uses Oracle's own hash, so no HASH IS clause is written;
					// a user expression is read and appended only when it is non-empty.
					if(dr["FUNCTION"].ToString().Trim().ToUpper()!="DEFAULT")
					{
						// Bind parameters go into the shared command's collection, as in TableDDL, and
						// are cleared again so later queries on this connection start empty.
						this.Connection.CEO.Parameters.Clear();
						this.Connection.CEO.Parameters.Add(this.Connection.DBAccess.CreateParameter("owner",this.SchemaInfo.OwnerNotEmpty));
						this.Connection.CEO.Parameters.Add(this.Connection.DBAccess.CreateParameter("cname",this.SchemaInfo.RealObjectName));
						DataRow drHash = this.Connection.CEO.GetDataRow("select HASH_EXPRESSION from ALL_CLUSTER_HASH_EXPRESSIONS where OWNER=:owner and CLUSTER_NAME=:cname");
						this.Connection.CEO.Parameters.Clear();
						if(drHash!=null && drHash["HASH_EXPRESSION"].ToString().Trim()!="")
							strDDL += " HASH IS "+ drHash["HASH_EXPRESSION"].ToString().Trim();
					}
				}
				else
				{
					strDDL += " INDEX";
				}
				return strDDL; 
			}
			return "";
		}
		#endregion


	}
}
