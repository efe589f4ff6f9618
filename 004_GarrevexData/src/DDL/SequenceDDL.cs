/*
 * Rebuilds the Oracle CREATE SEQUENCE statement for one sequence from its row in ALL_SEQUENCES,
 * turning each stored setting into the matching clause.
 */
using System;
using Garrevex.Common;
using System.Data;
namespace Garrevex.Data.DDL
{
	public class SequenceDDL:ObjectDDL
	{
		public SequenceDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{

		}
		public SequenceDDL(string objectName,DBConnection connection,EnumObjectType objectType)
			:base(objectName,connection,objectType)
		{
			
		}

		private static string QuoteString(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		
		private string GetDDLInOracle()
		{
			// The lookup filters on OwnerNotEmpty and RealObjectName, while the generated
			// statement names ObjectName.
			string SQLString="select SEQUENCE_OWNER,SEQUENCE_NAME,MIN_VALUE,MAX_VALUE,"+
				"        INCREMENT_BY,CYCLE_FLAG,ORDER_FLAG,CACHE_SIZE,LAST_NUMBER from All_sequences where SEQUENCE_OWNER = '"+
				QuoteString(SchemaInfo.OwnerNotEmpty)+"'"+
				"       and SEQUENCE_NAME = '"+QuoteString(SchemaInfo.RealObjectName)+"'";

			System.Data.DataRow dr=Connection.CEO.GetDataRow(SQLString);
			if (dr!=null)
			{
                // START WITH takes LAST_NUMBER, the value Oracle last recorded on disk, rather
                // than an original start value; CACHE_SIZE 0 gives NOCACHE and 20 gives CACHE 20,
                // and flag Y gives CYCLE or ORDER.
                string ddlString = "CREATE SEQUENCE "+SchemaInfo.ObjectName+
                    "\n INCREMENT BY "+dr["INCREMENT_BY"].ToString()+" START WITH "+
                    dr["LAST_NUMBER"].ToString()+
                    " MAXVALUE "+dr["MAX_VALUE"].ToString()+" MINVALUE "+dr["MIN_VALUE"].ToString()+
                    " \n"+(dr["CYCLE_FLAG"].ToString()=="Y"?"CYCLE":"NOCYCLE")+
                    " "+(dr["CACHE_SIZE"].ToString()=="0"?"NOCACHE":"CACHE "+dr["CACHE_SIZE"].ToString())+
                    " "+(dr["ORDER_FLAG"].ToString()=="Y"?"ORDER":"NOORDER");
				return ddlString;

			}
			else
			{
				// An empty string means no matching sequence row was found.
				return "";
			}
		}

	}
}
