/*
 * Builds an output parameter for a type text such as "NUMBER(10,2)" for Oracle, SQL Server or
 * Sybase, picked by the TDSN_TYPE given to the constructor; other kinds get null. Each builder
 * splits the text at the first '(' into a base type and the size inside the parentheses. A size
 * "p,s" sets Precision p, Scale s and Size p+s, and a single number sets Size. Parse errors are
 * swallowed, leaving whatever was set before the failure.
 */
using System;
using System.Data;
using Garrevex.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using Sybase.Data.AseClient;

namespace Garrevex.Data
{
	public class ParameterGenerator
	{
		private TDSN_TYPE _dsn_type;
		public ParameterGenerator(TDSN_TYPE dsn_type)		
		{
			_dsn_type=dsn_type;
		}

		public IDbDataParameter GetParameter(string name,string dataType)
		{
			switch(_dsn_type)
			{
				case TDSN_TYPE.DSN_ORACLE:
					return GetParameterInOracle(name,dataType);
				case TDSN_TYPE.DSN_MSSQL:
					return GetParameterInMSSQL(name,dataType);
				case TDSN_TYPE.DSN_SYBASE:
					return GetParameterInSybase(name,dataType);

				default:
					return null;
			}
		}

		private OracleParameter GetParameterInOracle(string name,string dataType)
		{
			dataType=dataType.Trim();
			int pos=dataType.IndexOf("(");		
			
			OracleType temOracleType;
			// A new converter is created on each call, so the Oracle type XML is reloaded every
			// time.
			OracleTypeConverter converter=new OracleTypeConverter();
			string defaultSize;
			// Because of pos>0, a '(' at index 0 is not treated as the start of a size. An unknown
			// base type makes the method return null.
			bool result=converter.Convert(pos>0 ? dataType.Substring(0,pos) : dataType,out temOracleType,out defaultSize);

			if(result)
			{
				OracleParameter pm = new OracleParameter(name,temOracleType);
				pm.Direction = ParameterDirection.Output;
				string m_size;
				// When the text does not end with ')', the XML default size is used.
				// "NUMBER(10,2)" gives Precision 10, Scale 2 and Size 12, while an empty default
				// makes int.Parse throw, leaving Size unset.
				if(dataType.EndsWith(")")){
					m_size=dataType.Substring(pos+1).TrimEnd(')');
				}else{
					m_size = defaultSize;
				}
				string[] s = m_size.Split(',');
				try
				{
					if(s.Length == 2)
					{
						// Byte.Parse rejects values above 255, and a failure on the scale leaves
						// the precision already set.
						pm.Precision = Byte.Parse(s[0]);
						pm.Scale = Byte.Parse(s[1]);
						pm.Size = (int)pm.Precision+(int)pm.Scale;
					}
					else
					{
						pm.Size = int.Parse(s[0]);
					}
				}
				catch
				{
				}
				return pm;
			}
			else 
			{
				return null;
			}
		}

		private AseParameter GetParameterInSybase(string name,string datatype)
		{
			AseParameter pm = new AseParameter();
			pm.ParameterName = name;
			pm.Direction = ParameterDirection.Output;
			
			datatype=datatype.Trim();
			int pos=datatype.IndexOf("(");
			string size="";
			// The size is taken only when the text ends with ')', and the base name is trimmed, so
			// "varchar (30)" gives varchar and 30.
			if(pos>0)
			{
				if(datatype.EndsWith(")"))
				{
					size=datatype.Substring(pos+1).TrimEnd(')');
				}
				datatype=datatype.Substring(0,pos).Trim();
			}
			// VarChar is only the local's starting value. The parameter's type is set only by a
			// successful case-insensitive parse or by the "int" fallback.
			AseDbType temSybaseType=AseDbType.VarChar;
			try
			{
				temSybaseType=(AseDbType)System.Enum.Parse(typeof(AseDbType),datatype,true);
				pm.AseDbType = temSybaseType;
			}
			catch
			{
				// "int" in any case becomes Integer when the parse failed and the type is still 0.
				if(pm.AseDbType==0&&datatype.ToLower()=="int")
				{
					pm.AseDbType=AseDbType.Integer;
				}
			}

			// With no size the split yields one empty string, so int.Parse throws and Size keeps
			// AseParameter's default.
			string[] s = size.Split(',');
			try
			{
				if(s.Length == 2)
				{
					pm.Precision = Byte.Parse(s[0]);
					pm.Scale = Byte.Parse(s[1]);
					pm.Size = (int)pm.Precision+(int)pm.Scale;
				}
				else
				{
					pm.Size = int.Parse(s[0]);
				}
			}
			catch
			{
			}
			return pm;
		}

		private IDbDataParameter GetParameterInMSSQL(string name,string datatype)
		{
			SqlParameter pm= new SqlParameter();
			pm.ParameterName = name;
			pm.Direction = ParameterDirection.Output;
			
			datatype=datatype.Trim();
			int pos=datatype.IndexOf("(");
			string size="";
			if(pos>0)
			{
				if(datatype.EndsWith(")"))
				{
					size=datatype.Substring(pos+1).TrimEnd(')');
				}
				datatype=datatype.Substring(0,pos).Trim();
			}
			System.Data.SqlDbType temSybaseType=System.Data.SqlDbType.VarChar;
			try
			{
				// Names parse ignoring case. "nvarchar(50)" gives NVarChar with Size 50, and
				// "decimal(18,4)" gives Decimal with Precision 18, Scale 4 and Size 22. An unknown
				// name other than numeric leaves SqlParameter's default type.
				temSybaseType=(System.Data.SqlDbType)System.Enum.Parse(typeof(System.Data.SqlDbType),datatype,true);
				pm.SqlDbType = temSybaseType;
			}
			catch
			{
				// "numeric" is not a SqlDbType name, so it is mapped to Decimal here.
				if(datatype.ToLower()=="numeric")
				{
					pm.SqlDbType=System.Data.SqlDbType.Decimal;
				}
			}
			string[] s = size.Split(',');
			try
			{
				if(s.Length == 2)
				{
					pm.Precision = Byte.Parse(s[0]);
					pm.Scale = Byte.Parse(s[1]);
					pm.Size = (int)pm.Precision+(int)pm.Scale;
				}
				else
				{
					pm.Size = int.Parse(s[0]);
				}
			}
			catch
			{
			}
			return pm;
		}		
	}
}
