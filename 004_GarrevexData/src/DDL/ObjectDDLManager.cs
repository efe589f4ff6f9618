using System;
using System.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data.Parser;

namespace Garrevex.Data.DDL
{
	/// <summary>
	/// Determines the object type,and return the right object ddl instance.
	/// </summary>
	/// <example> 
	/// This sample shows how to get DDL of a table
	/// <code>
	/// DB db = new DB(DbType.MSSQLServer, connStringString);
	/// ObjectDDL ddl =ObjectDDLManager
	///       .CreateAObjectDDL("Test",db.GetConnection(),EnumObjectType.Table);
	/// 
	/// string ddlText = ddl.GetDDL();
	/// </code>
	/// </example> 
	public class ObjectDDLManager
	{
		/// <summary>
		///  This is a factory method to create object ddl
		/// </summary>
		/// <param name="objectName">the object name</param>
		/// <param name="connection"><a relative="Garrevex.Data.DataHelper.DBConnetion">DBConnection</a></param>
		/// <param name="objectType">Determines what type the object is</param>
		/// <returns></returns>
		public static ObjectDDL CreateAObjectDDL(string objectName,DBConnection connection,EnumObjectType objectType)
		{
			MyResourceManager resource = new MyResourceManager(typeof(ObjectDDLManager));
			ObjectDDL objectDDL;

			ObjectSchema schemaInfo = new ObjectSchema();

			// The schema info decides the type used below, so it may differ from the objectType
			// passed in.
			schemaInfo.BuildSchemaInfo(objectName,connection,objectType);


			switch(schemaInfo.ObjectType)
			{
				case EnumObjectType.Table:
					objectDDL = new TableDDL(schemaInfo);
					break;
				case EnumObjectType.View:
					objectDDL = new ViewDDL(schemaInfo);
					break;

				case EnumObjectType.Synonym:
					objectDDL = new SynonymDDL(schemaInfo);
					break;
				case EnumObjectType.Procedure:
				case EnumObjectType.SelfFunction:
				// Procedures, functions and packages all share one generator, which picks its
				// behaviour per database.
				case EnumObjectType.Package:
					objectDDL = new NamedBlockDDL(schemaInfo);
					break;
				case EnumObjectType.Sequence:
					objectDDL = new SequenceDDL(schemaInfo);
					break;
				case EnumObjectType.Cluster:
					objectDDL = new ClusterDDL(schemaInfo);
					break;
				default:
					// Unsupported kinds throw; the message names the requested objectType, not the
					// resolved one.
					throw new Exception(string.Format(resource.GetString("GetDDL.M1"),objectType.ToString()));
			}

			return objectDDL;
		}
	}
}
