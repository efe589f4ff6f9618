/*
 * Produces a view's definition for Oracle, MySQL, SQL Server and Sybase, either as a full create
 * statement or, when OnlySelect is set, as just its query. For Oracle, DBMS_METADATA is tried
 * first. On any exception the code rebuilds a CREATE OR REPLACE FORCE VIEW from the stored view
 * text and the ALL_TAB_COLS column list. GetSelectStamentFromViewSQL turns a header with a column
 * list into a select with aliased items. SQL Server and Sybase join syscomments chunks in colid
 * order and cut the header at the AS keyword.
 */
using System;
using System.Data;
using Garrevex.Common;
using Garrevex.Data.Parser;

namespace Garrevex.Data.DDL
{
	public class ViewDDL : ObjectDDL
	{
		private bool _onlySelect=false;

		public ViewDDL(ObjectSchema schemaInfo):base(schemaInfo)
		{
		}
		
		public ViewDDL(string objectName,DBConnection connection,EnumObjectType objectType):base(objectName,connection,objectType)
		{
			
		}

		#region properties
		public bool OnlySelect
		{
			set{_onlySelect=value;}
			get{return _onlySelect;}
		}
		#endregion

		private static string EscapeLiteral(string value)
		{
			return value==null?"":value.Replace("'","''");
		}
		
		private string GetDDLInOracle()
		{
			// A non-empty DB name is treated as a remote object and rejected before any query
			// runs.
			if(this.SchemaInfo.DB!="")
			{
				throw new Exception("Can't get DDL for a remote object");
			}
			string sql="select SYS.DBMS_METADATA.get_DDL('VIEW','"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"','"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"') Text from dual";
			
			try
			{
			
				DataRow r=this.Connection.CEO.GetDataRow(sql);
				if(r!=null)
				{
					string code=r[0].ToString();
					if(this._onlySelect)
					{
						// With OnlySelect set, the DBMS_METADATA text is reduced to its query, and
						// any parse error thrown there falls into the catch below.
						return GetSelectStamentFromViewSQL(code);
					}
					else
					{
						return code;
					}
				}
			}
			catch
			{
				// The fallback reads ALL_Views filtered by owner when one is given, and otherwise
				// User_Views for the current user.
				if(this.SchemaInfo.Owner!="")
				{
					sql="select Text from ALL_Views where owner='"+EscapeLiteral(this.SchemaInfo.Owner)+"' and VIEW_NAME='"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"'";
				}
				else
				{
					sql="select Text from User_Views where VIEW_NAME='"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"'";
				}
				try
				{
					if(_onlySelect)
					{
						// ALL_VIEWS text is the query alone, so it is returned as is for
						// OnlySelect.
						return (string)this.Connection.CEO.GetValue(sql);
					}
					else
					{
						string selectsql=(string)this.Connection.CEO.GetValue(sql);
						sql="Select t.COLUMN_NAME from ALL_TAB_COLS t where owner='"+EscapeLiteral(this.SchemaInfo.OwnerNotEmpty)+"' and TABLE_NAME='"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"' order by t.COLUMN_ID";
						DataTable dt=this.Connection.CEO.GetDataTable(sql);
						string ret="CREATE OR REPLACE FORCE VIEW "+this.SchemaInfo.ObjectName+"(";
						for(int i=0;i<dt.Rows.Count;i++)
						{
							DataRow dr=dt.Rows[i];
							// A newline goes before every fifth column name (indexes 4, 9 and so
							// on). The last name closes the list with ") as " plus a newline
							// unless that name began a new line. For example, columns A, B, C give
							// "(A,B,C) as " and then a newline.
							if(i %5==4)
							{
								ret+="\n";
							}
							if(i<dt.Rows.Count-1)
							{
								ret=ret+dr[0].ToString()+",";
							}
							else
							{
								ret=ret+dr[0].ToString()+") as ";
								if(i %5 !=4)
								{
									ret+="\n";
								}
							}
						}
						ret+=selectsql;
						return ret;							

					}
					
				}
				catch{return "-1";}
			}
			// Reached when DBMS_METADATA returned no row.
			return "";
		}

		private string GetDDLInMySQL()
		{
			// MySQL stores the database as TABLE_SCHEMA, and VIEW_DEFINITION holds only the query,
			// so the full form adds the Create View header. Query errors yield an empty string.
			string sql=" select VIEW_DEFINITION from information_schema.VIEWS where TABLE_SCHEMA='"+EscapeLiteral(this.SchemaInfo.DBNotEmply)+"' and TABLE_NAME='"+EscapeLiteral(this.SchemaInfo.RealObjectName)+"'";
			try
			{			
				DataRow r=this.Connection.CEO.GetDataRow(sql);
				if(r!=null)
				{
					if(_onlySelect)
					{
						return r[0].ToString();
					}
					else
					{
						return "Create View "+this.SchemaInfo.ObjectName+" as "+r[0].ToString();
					}
					
				}
			}
			catch
			{				
				return "";
			}
			
			return "";
		}
		
		/// <summary>
		/// Finds the first AS keyword and keeps the text after it. If the header ends with a
		/// parenthesised column list, it splits that list, parses the select items up to FROM, and
		/// aliases each item with the column at the same index; a count mismatch throws. With no
		/// column list it returns the query after AS, and with no AS it returns an empty string.
		/// </summary>
		private string GetSelectStamentFromViewSQL(string sql)
		{
			int pos=SQLParser.FindKeyWord(sql,"as");
			if(pos>0)
			{
				// pos+3 skips the two letters of AS and the character after it.
				string ret=sql.Substring(pos+3);
				sql=sql.Substring(0,pos).TrimEnd();// remove 'create view'
				if(sql.EndsWith(")"))
				{
					sql=sql.Substring(0,sql.Length-1);
					pos=SQLParser.ReversePos(sql,"(");
					if(pos>0)
					{
						sql=sql.Substring(pos+1);
						TStringList fields=SQLParser.Split(sql,',',this.SchemaInfo.DSN_TYPE);
						string inner;
						int start;
						TStringList from=new TStringList();
						from.Add("from");
						TStringList detail=new TStringList();
						SQLParser.AnalysisSQLClause(ret,"select",from,out start,out inner,detail);
						if(detail.Count==fields.Count)
						{
							ret=" "+ret.Substring(start);
							// Walking backwards while prepending keeps the column order.
							// Substring(1) then drops the leading comma and Trim drops the
							// newline.
							for(int i=fields.Count-1;i>=0;i--)
							{
								string snew,sold;
								SQLParser.GetByName(detail[i],out snew,out sold,this.SchemaInfo.DSN_TYPE,true);
								ret=",\n"+snew+" as "+fields[i]+ret;
							}
							ret=ret.Substring(1);						
							ret="select "+ret.Trim();
							return ret;
						}
						else
						{
							throw new Exception("Parse error!");
						}
					
					}
					else
					{
						return ret;
					}
				
				}
				else
				{
					return ret;
				}
			}
			else
			{
				return "";
			}
		}

		private string GetDDLInMSSQL()
		{
			string sql="select def.text from "+this.SchemaInfo.DBNotEmply+".dbo.sysobjects o,"+this.SchemaInfo.DBNotEmply+".dbo.syscomments def where def.id=o.id and o.xtype='V' and o.id=object_id('"+EscapeLiteral(this.SchemaInfo.ObjectName)+"') order by def.colid";
			DataTable dt=this.Connection.CEO.GetDataTable(sql);
			if((dt==null)||(dt.Rows.Count==0))
			{
				return "";
			}
			string strRet="";
			foreach(DataRow dr in dt.Rows)
			{
				// syscomments splits long definitions across rows, and joining them in colid order
				// rebuilds the text.
				strRet+=dr[0].ToString();
			}
			if((this.OnlySelect)&&(strRet!=""))
			{
				//	get view header
				string h="";
				int pos,p;
				// If no create view header is found at the start, LTrimExp strips leading text
				// into h and the check is repeated. h is then put back before the returned query.
				p=SQLParser.IsBeginWith("create view",strRet,out pos);
				if(pos ==-1) 
				{
					strRet=SQLParser.LTrimExp(strRet,TDSN_TYPE.DSN_MSSQL,out h);
					p=SQLParser.IsBeginWith("create view",strRet,out pos);
				}
				
				if(p>=0)
				{
					p=SQLParser.FindKeyWord(strRet,"as",pos);
					if(p>0)
					{
						return h+"\n"+strRet.Substring(p+3);
					}

				}				 
			}		
			else
			{
				return strRet;
			}
			// Reached when OnlySelect is set but no header or AS keyword was matched.
			return "";
		}

		private string GetDDLInSybase()
		{
			string sql="select def.text from "+this.SchemaInfo.DBNotEmply+".dbo.sysobjects o,"+this.SchemaInfo.DBNotEmply+".dbo.syscomments def where def.id=o.id and o.type='V' and o.id=object_id('"+EscapeLiteral(this.SchemaInfo.ObjectName)+"') order by def.colid";
			DataTable dt=this.Connection.CEO.GetDataTable(sql);
			if((dt==null)||(dt.Rows.Count==0))
			{
				return "";
			}
			string strRet="";
			foreach(DataRow dr in dt.Rows)
			{
				// Unlike the SQL Server method, chunks are joined with newlines.
				if(strRet!="")
				{
					strRet+="\n";
				}
				strRet+=dr[0].ToString();
			}
			if((this.OnlySelect)&&(strRet!=""))
			{
				//	get view header
				string h="";
				int pos,p;
				p=SQLParser.IsBeginWith("create view",strRet,out pos);
				if(pos ==-1) 
				{
					strRet=SQLParser.LTrimExp(strRet,TDSN_TYPE.DSN_SYBASE,out h);
					p=SQLParser.IsBeginWith("create view",strRet,out pos);
				}
				
				if(p>=0)
				{
					p=SQLParser.FindKeyWord(strRet,"as",pos);
					if(p>0)
					{
						return h+"\n"+strRet.Substring(p+3);
					}

				}				 
			}		
			else
			{
				return strRet;
			}
			return "";
		}

	
	}
}
