/*
 * Wraps one DBConnection to run SQL through it. It fills DataTables, rows and XML through the
 * connection's DBAccess object, returns readers and scalar values from one reused command, and
 * runs non-queries. It also builds provider-specific data adapters for fill-edit-save round trips:
 * GetAdapter fills a DataSet and returns an adapter with a command builder attached, and the
 * static Update later writes a changed DataTable back through that adapter. One parameter list is
 * shared by every call, so parameters a caller adds stay attached to later queries until they are
 * removed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;
using System.Data.OracleClient;
using System.Collections;
using Garrevex.DbAccess;
using Garrevex.Data;
using Garrevex.Data.DBInfo;
using System.Xml;

namespace Garrevex.Data
{
  /// <summary>
  /// Summary description for DB.
  /// </summary>
  public class DB
  {
    /// <summary>
    /// Command reused by GetReader and GetValue, created from the connection's IDbConnection; each
    /// call overwrites its command type, text and parameters.
    /// </summary>
    private  IDbCommand _selectCommand;
    private DBConnection _connection;
    private ArrayList _parameters;
    private string _errMessage="";
		
    /// <summary>
    /// connection.Connection must already be non-null, because the shared command is created from
    /// it at once.
    /// </summary>
    public DB(DBConnection connection)
    {
      _connection=connection;
      _selectCommand = connection.Connection.CreateCommand();
    }

    public DBConnection Connection
    {
      get
      {				
        return _connection;
      }
      set
      {
        _connection=value;
        // The command is rebuilt because a command belongs to the connection that created it.
        _selectCommand = _connection.Connection.CreateCommand();
      }
    }

    public string ErrMessage
    {
      get
      {
        return _errMessage;
      }
    }

    public ArrayList Parameters
    {
      get
      {
        // Created on first access; the same list is then sent with every later query until the
        // caller removes entries.
        if(_parameters==null)
          _parameters=new ArrayList();
        return _parameters;
      }
    }

    /// <summary>
    /// Returns null when Parameters was never read, so queries then run without parameters; an
    /// element that is not an IDataParameter makes ToArray throw InvalidCastException.
    /// </summary>
    private IDataParameter[] GetParameterArray()
    {
      if (_parameters == null)
        return null;
      return (IDataParameter[]) _parameters.ToArray(typeof(IDataParameter));
    }

    public DataTable GetDataTable(string sQL)
    {
      if(Connection.DBAccess!=null)
        return Connection.DBAccess.Fill(sQL,GetParameterArray());
      else
        throw(new Exception("DBConnection.DBAccess Is null"));
    }

    public DataRow GetDataRow(string sQL)
    {
      // The full query runs and only the first row is kept; an empty result gives null rather than
      // an exception.
      DataTable dt=GetDataTable(sQL);
      if (dt.Rows.Count > 0)
        return dt.Rows[0];
      return null;
    }

    public XmlDocument GetXML(string sQL)
    {
      XmlDocument doc = new XmlDocument();
      // Serializes the whole DataSet that the filled table belongs to, then parses that text back
      // into a DOM.
      doc.LoadXml(this.GetDataTable(sQL).DataSet.GetXml());
      return doc;
    }

    public IDataReader GetReader(string sQL)
    {
      return GetReader(sQL,CommandType.Text);
    }

    public IDataReader GetReader(string text, CommandType commandType)
    {
      return GetReader(text,commandType,CommandBehavior.Default);
    }
		
    public IDataReader GetReader(string text, CommandType commandType, CommandBehavior behavior)
    {
      // GetReader and GetValue prepare the command the same way: each parameter is cast to
      // ICloneable and a copy is added, so the originals stay free for the next call.
      _selectCommand.CommandType = commandType;
      _selectCommand.CommandText = text;
      _selectCommand.Parameters.Clear();
      if (_parameters != null)
        foreach(IDataParameter parameter in _parameters)
          _selectCommand.Parameters.Add(((ICloneable)parameter).Clone());
      // The connection is opened only if it is Closed; the caller must close the returned reader,
      // and CommandBehavior.CloseConnection closes the connection along with it.
      _connection.Open();
      return _selectCommand.ExecuteReader(behavior);
    }
		
    public object GetValue(string sQL)
    {
      _selectCommand.CommandType = CommandType.Text;
      _selectCommand.CommandText = sQL;
      _selectCommand.Parameters.Clear();
      if (_parameters != null)
        foreach(IDataParameter parameter in _parameters)
          _selectCommand.Parameters.Add(((ICloneable)parameter).Clone());
      _connection.Open();
      // ExecuteScalar yields the first column of the first row, or null when there are no rows.
      return _selectCommand.ExecuteScalar();
    }

    public int Execute(string sQL,CommandType commandType)
    {
      // Unlike GetDataTable, this does not first check that DBAccess is set.
      return _connection.DBAccess.ExecuteNonQuery(sQL,GetParameterArray(),commandType);
    }

    public int Execute(string sQL)
    {
      return Execute(sQL,CommandType.Text);
    }
		
    public IDataAdapter GetAdapter(string sQL ,ref System.Data.DataSet ds)
    {
      //先宣告(暫時)
      int rows;
      // Same as the three-argument overload, with the row count discarded.
      IDataAdapter retAdapter = GetAdapter(sQL ,ref ds, out rows);
      return retAdapter;
    }


    public IDataAdapter GetAdapter(string sQL ,ref System.Data.DataSet ds, out int rowsAffected)
    {
      //必須保留第三個參數,因為
      //ODBC的System.data.odbc.OdbcDataAdapter的Fill沒有回傳值

      //IDataAdapter 所使用的Interface
      IDataAdapter oda = _connection.DBAccess.GetDataAdapter();
      DataTable dt = new DataTable();
      _connection.Open();

      // A fresh command is used here so the adapter's select command is not disturbed by later
      // GetReader or GetValue calls. It gets copies of the parameters, since providers refuse a
      // parameter that already sits in another command's collection.
      IDbCommand cmd = _connection.Connection.CreateCommand();
      cmd.CommandText=sQL;

      if (_parameters != null)
        foreach(System.Data.IDataParameter parameter in _parameters)
          cmd.Parameters.Add(((ICloneable)parameter).Clone());			

      #region 切換各種DataAdapter
      // The adapter type follows Connection.DBType; if the connection created a command of another
      // provider, the cast throws InvalidCastException.
      switch(this.Connection.DBType)
      {
        case DbCatalog.ODBC :					
          oda = new System.Data.Odbc.OdbcDataAdapter((OdbcCommand)cmd);
          // Each builder is kept only for its side effect: once attached to the adapter, it
          // generates from the select the insert, update and delete commands that a later Update
          // needs.
          OdbcCommandBuilder cb_odbc = new OdbcCommandBuilder((OdbcDataAdapter) oda);
          // Fill returns the number of rows added to ds; for example, a query that returns 12 rows
          // gives rowsAffected 12.
          rowsAffected = oda.Fill(ds);
          break;
        case DbCatalog.OLEDB :
          oda = new System.Data.OleDb.OleDbDataAdapter((OleDbCommand)cmd);
          OleDbCommandBuilder cb_oledb = new OleDbCommandBuilder((OleDbDataAdapter) oda);
          rowsAffected = oda.Fill(ds);
          break;
        case DbCatalog.ORACLE :
          oda = new System.Data.OracleClient.OracleDataAdapter((OracleCommand)cmd);
          OracleCommandBuilder cb_oracle = new OracleCommandBuilder((OracleDataAdapter) oda);
          rowsAffected = oda.Fill(ds);
          break;
        case DbCatalog.SYBASE :
          oda = new Sybase.Data.AseClient.AseDataAdapter((Sybase.Data.AseClient.AseCommand)cmd);
          Sybase.Data.AseClient.AseCommandBuilder cb_sybase = new Sybase.Data.AseClient.AseCommandBuilder((Sybase.Data.AseClient.AseDataAdapter) oda);
          rowsAffected = oda.Fill(ds);
          break;
        case DbCatalog.MySQL :
          oda = new MySql.Data.MySqlClient.MySqlDataAdapter((MySql.Data.MySqlClient.MySqlCommand)cmd);
          MySql.Data.MySqlClient.MySqlCommandBuilder cb_mysql = new MySql.Data.MySqlClient.MySqlCommandBuilder((MySql.Data.MySqlClient.MySqlDataAdapter) oda);
          rowsAffected = oda.Fill(ds);
          break;
        case DbCatalog.MSSQL :
          oda = new SqlDataAdapter((SqlCommand)cmd);
          SqlCommandBuilder cb_SQLServer = new SqlCommandBuilder((SqlDataAdapter) oda);
          rowsAffected = oda.Fill(ds);
          break;
        case DbCatalog.IBMDB2 :
          oda = new IBM.Data.DB2.DB2DataAdapter((IBM.Data.DB2.DB2Command)cmd);
          IBM.Data.DB2.DB2CommandBuilder cb_DB2 = new IBM.Data.DB2.DB2CommandBuilder((IBM.Data.DB2.DB2DataAdapter) oda);
          rowsAffected = oda.Fill(ds);
          break;
        default :
          // For any other kind, null is returned with rowsAffected -1, after the connection has
          // already been opened.
          rowsAffected = -1;
          return null;
      }	

      #endregion			

      return oda;
    }

    /// <summary>
    /// IDataAdapter declares only Update(DataSet), so each concrete adapter type is tested and cast
    /// to reach its Update(DataTable) overload; an adapter of any other type returns without saving
    /// dt and without an error.
    /// </summary>
    public static void Update(IDataAdapter oda, DataTable dt)
    {
      if(oda is OracleDataAdapter )
      {
        (oda as OracleDataAdapter).Update(dt);
        return;
      }
      if(oda is OdbcDataAdapter )
      {
        (oda as OdbcDataAdapter).Update(dt);
        return;
      }
      if(oda is OleDbDataAdapter )
      {
        (oda as OleDbDataAdapter).Update(dt);
        return;
      }
      if(oda is SqlDataAdapter )
      {
        (oda as SqlDataAdapter).Update(dt);
        return;
      }
      if(oda is Sybase.Data.AseClient.AseDataAdapter)
      {
        (oda as Sybase.Data.AseClient.AseDataAdapter).Update(dt);
        return;
      }
      if(oda is MySql.Data.MySqlClient.MySqlDataAdapter)
      {
        (oda as MySql.Data.MySqlClient.MySqlDataAdapter).Update(dt);
        return;
      }

      if(oda is IBM.Data.DB2.DB2DataAdapter)
      {
        (oda as IBM.Data.DB2.DB2DataAdapter).Update(dt);
        return;
      }

    }
  }
}
