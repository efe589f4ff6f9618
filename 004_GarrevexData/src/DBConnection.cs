/*
 * Holds the connection string, database kind and live IDbConnection for one database and keeps
 * them in step: setting the kind, or setting a string while no kind is known, rebuilds the
 * IDbAccess object through the factory and takes its connection. OleCSN and Provider turn the
 * stored string into an OLE DB style string by adding a provider name for the kind. A DB (through
 * CEO) and a DBVersion are created lazily around this object. StateChange forwards state events
 * from the underlying connection once Open has attached to it, and IsInvalidLogin sorts provider
 * exceptions into login failures and others.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OracleClient;
using Garrevex.DbAccess;
using Garrevex.Data.DBInfo;
using Garrevex.Data;
using Sybase.Data.AseClient;
using MySql.Data.MySqlClient;


namespace Garrevex.Data
{
	/// <summary>
	/// Summary description for DBConnection.
	/// </summary>
	public class DBConnection
  {
    /// <summary>
    /// Access object from DbAccessFactory; the constructor, the DBType setter and the
    /// ConnectionString setter (when no kind is known) replace it, and _connection is then taken
    /// from it.
    /// </summary>
    private IDbAccess _DBAccess;
    private DBVersion _version;
    private OleCSNInfo _info;

    #region constructor
    /// <summary>
    /// Cached DB returned by CEO; it is cleared when DBType changes.
    /// </summary>
    private DB _innerCEO;
    private IDbConnection _connection;
    private string _connectionString;
    private DbCatalog _dBType;

    public DBConnection()
    {
      _connectionString="";
      this.DBType=DbCatalog.None;
    }

    public IDbAccess DBAccess
    {
      get{return _DBAccess;}
    }

    public DBConnection(DbCatalog dBType ,string connectionString)
    {
      // _dBType is assigned before the factory call because CreateInstance reads it back through
      // DBType.
      _dBType=dBType;
      _connectionString=connectionString;
      OleCSNInfo oleCSNInfo = new OleCSNInfo(connectionString);

      if (dBType != DbCatalog.OLEDB)
      {
        _connectionString = oleCSNInfo.CSNNoProvider;
      }           
      _DBAccess=DbAccessFactory.CreateInstance(_connectionString,this.DBType);
      
      _DBAccess.AlwaysOpen=true;
      _connection=_DBAccess.Connection;
      
    }

    public DBVersion Version
    {
      get
      {
        // Created on first read and then kept, even if the string or kind changes later.
        if(_version == null)
        {
          _version = new DBVersion(this);
        }
        
        return _version;
      }
    }

    /// <summary>
    /// 傳回是否為使用者名稱或密碼不符合
    /// </summary>
    /// <param name="E"></param>
    /// <returns></returns>
    /// <remarks>注意:SQLServer不保證正確</remarks>
    public static bool IsInvalidLogin(Exception E)
    {
      // Each provider exception is matched by type and then compared with one fixed error number;
      // an Oracle, MySQL or SQL Server exception with any other number gives false.
      if (E is OracleException)
      {
        OracleException exErr = (OracleException)E ;        
        if (exErr.Code == 1017)
        {
          return true;
        }
        
        return false;
      }

      if (E is AseException)
      {
        AseException exErr = (AseException)E;
        // With a null Errors collection, a Sybase exception falls through the later tests, matches
        // none of them and gives false; otherwise only the first error is inspected.
        if (exErr.Errors != null)
        {
          if (exErr.Errors[0].MessageNumber == 4002)
          {
            return true;
          }
          
          return false;
        }
      }

      if (E is MySqlException)
      {
        MySqlException exErr = (MySqlException) E;
        // The driver may wrap the server's error 1045 in an outer exception numbered 0.
        if (exErr.Number == 1045 || (exErr.InnerException is MySqlException && ((MySqlException)exErr.InnerException).Number == 1045))
        {
          return true;
        }
        
        return false;
      
      }

      if (E is SqlException)
      {
        SqlException exErr = (SqlException) E;
        if (exErr.Number == 18456)
        {
          return true;
        }
        
        return false;
      }
        
      //無法分辨實際錯誤,有連線之虞
      if (E is OleDbException)
      {
        // Any OleDb or ODBC exception counts as a login failure, whatever its real cause.
        return true;
      }
        
      //無法分辨實際錯誤,有連線之虞
      if (E is OdbcException)
      {
        return true;
      }


      return false;

    }


  


    #endregion

    #region public property
    public string CSN
    {
      get
      {
        // The stored string wins; the live connection's string is used only when a connection
        // exists and the stored string is empty.
        if( _connection != null )
        {
          if(_connectionString == "")
          {
            return _connection.ConnectionString;
          }
          else
          {
            return _connectionString;
          }          
        }
        else
        {
          return _connectionString;
        }
      }
    }

    public string OleCSN
    {
      get
      {
					
        if (_dBType == DbCatalog.OLEDB)
        {
          return CSN;
        }
				
        OleCSNInfo info = new OleCSNInfo(CSN);
        // A Provider prefix is added only when the string has neither a Provider nor a Driver
        // item; for example, the MSSQL string "Data Source=s;Initial Catalog=d" becomes
        // "Provider=SQLOLEDB.1;Data Source=s;Initial Catalog=d".
        if (info.FindItem("Provider") < 0 && info.FindItem("Driver")<0  )
        {
          return "Provider=" + this.Provider + ";" + CSN;
        }
        else
        {
          return CSN;
        }
      }
    }

    public OleCSNInfo GetOleCSNInfo()
    {
      // Built from OleCSN on the first call and cached, so later changes to the string or kind are
      // not reflected.
      if (_info == null)
      {
        _info = new OleCSNInfo(this.OleCSN);
      }
      return _info;
    }

    public DB CEO
    {
      get
      {

        if (_innerCEO==null)
        {
          _innerCEO = new DB(this);
        }
        return _innerCEO;
      }
    }

    private DbCatalog GetDBType(IDbConnection connection)
    {
      // Compares exact runtime types, so a subclass of a listed connection type yields None, and
      // SetEvent then attaches nothing.
      if(connection.GetType()== typeof(OleDbConnection))
      {
        return DbCatalog.OLEDB;
      }

      if(connection.GetType()== typeof(SqlConnection))
      {
        return DbCatalog.MSSQL;
      }

      if(connection.GetType()== typeof(OdbcConnection))
      {
        return DbCatalog.ODBC;
      }

      if(connection.GetType()== typeof(OracleConnection))
      {
        return DbCatalog.ORACLE;
      }
      
      if(connection.GetType()== typeof(AseConnection))
      {
        return DbCatalog.SYBASE;
      }
      
      if(connection.GetType()== typeof(MySqlConnection))
      {
        return DbCatalog.MySQL;
      }
            
      return DbCatalog.None;
    }

    public IDbConnection Connection
    {
      get
      {
        return _connection;		  
      }
    }

    public System.Data.ConnectionState State
    {
      get
      {
        // Reports Closed when no connection exists yet, so callers need not test for null.
        if (_connection!=null)
        {
          return _connection.State;
        }
        else
        {
          return System.Data.ConnectionState.Closed;
        }
      }
    }

    private void SetEvent(IDbConnection connection)
    {
      switch(GetDBType(connection))	
      {
        case DbCatalog.ODBC:
          ((System.Data.Odbc.OdbcConnection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
        case DbCatalog.OLEDB:
          ((System.Data.OleDb.OleDbConnection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
        case DbCatalog.ORACLE:
          ((System.Data.OracleClient.OracleConnection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
        case DbCatalog.MSSQL:
          ((System.Data.SqlClient.SqlConnection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
        case DbCatalog.SYBASE:
          ((Sybase.Data.AseClient.AseConnection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
        case DbCatalog.MySQL:
          ((MySql.Data.MySqlClient.MySqlConnection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
        case DbCatalog.IBMDB2:
          ((IBM.Data.DB2.DB2Connection)connection).StateChange +=new StateChangeEventHandler(Connection_StateChanged);
          break;
      }	
    }

    public event System.Data.StateChangeEventHandler StateChange;

    private void Connection_StateChanged(object sender, System.Data.StateChangeEventArgs e)
    {
      // Re-raises the event with the underlying connection as sender, not this object.
      if(StateChange!=null)
        StateChange(sender,e);		
    }
    #endregion
    
    /// <summary>
    /// 開啟連接
    /// </summary>
    public void Open()
    {
      if(_connection == null)
      {
        // When no connection exists, a new one is built from the stored string and kind; the
        // synthetic Broken-to-Closed event that follows carries this object as sender, unlike
        // forwarded events.
        IDbAccess db = Garrevex.DbAccess.DbAccessFactory.CreateInstance(_connectionString,this.DBType);
        _connection = db.Connection;
        //MySql Closed時不會引發Event，手動引發Connection State Event
        if(StateChange!=null)
          StateChange(this,new StateChangeEventArgs(ConnectionState.Broken,ConnectionState.Closed));
          
        SetEvent(_connection);
      }
      // Only a Closed connection is opened and an open one is left alone, so Open can be called
      // before every query.
      if(_connection.State ==  ConnectionState.Closed)
      {
        _connection.Open();
      }
    }

    #region patched
    public string Provider
    {
			
      get
      {
        // Each known kind maps to a fixed OLE DB provider name; OLEDB, and a string of any other
        // kind, read the Provider item from the stored string instead, and an empty string gives
        // "".
        if (this.DBType == DbCatalog.ODBC)
          return "MSDASQL.1";

        if (this.DBType == DbCatalog.OLEDB)
        {
          OleCSNInfo info = new OleCSNInfo(this._connectionString);
          return info.GetProperty("Provider");
        }

        if (this.DBType == DbCatalog.ORACLE)
          return "MSDAORA.1";
			
        if (this.DBType == DbCatalog.MSSQL)
          return "SQLOLEDB.1";

        if (this.DBType == DbCatalog.SYBASE)
          return "Sybase.ASEOLEDBProvider.2";

        if (this.DBType == DbCatalog.MySQL)
          return "MySqlProv.3.0";
       
        if (this.DBType == DbCatalog.IBMDB2)
          return "IBMDADB2.1";

        if (_connectionString != "")
        {
          OleCSNInfo info = new OleCSNInfo(_connectionString);
          return info.GetProperty("Provider");
        }

        return "";
      }
    }
		
    #endregion

    /// <summary>
    /// 關閉連接
    /// </summary>
    public void Close()
    {
      // The connection object is kept, so Open can reopen it later.
      if (_connection.State !=  ConnectionState.Closed)
      {
        _connection.Close();
      }
    }
    
    /// <summary>
    /// Connection String
    /// </summary>
    public string ConnectionString
    {
      set
      {
        _connectionString=value;
        //決定ODBC DB
        #region 根據CSN決定連線方式
        if (this._dBType == DbCatalog.None)
        {
          // With no kind set yet, the kind is detected from the string and a new access object and
          // connection are built for it; otherwise the existing connection is kept and only its
          // string is updated below.
          OleCSNInfo  info = new OleCSNInfo(_connectionString);
          this._dBType = info.DBType;
          //ODBC CSN不可以 NO PROVIDER 否則 無法呼叫ODBCMessage()
          if (this._dBType != DbCatalog.ODBC )
          {
            _connectionString = info.CSNNoProvider;
          }
          else
          {            
            _connectionString = info.ODBCCSN;
          }
          
          _DBAccess=DbAccessFactory.CreateInstance(_connectionString,this.DBType);
          _DBAccess.AlwaysOpen=true;
          _connection=_DBAccess.Connection;
        }
        else if (this._dBType != DbCatalog.OLEDB)
        {
          // As in the constructor, every kind but OleDb drops the Provider item, which native
          // connections reject; an ODBC "DSN=...;UID=...;PWD=..." string is kept as it is.
          _connectionString = new OleCSNInfo(_connectionString).CSNNoProvider;
        }
        #endregion
        
        #region 最後更新date Connection String
        // The connection is updated only when the stored string differs from its current string. An
        // open connection is closed first, since the string cannot change while it is open.
        if( _connection != null )
        {
          if ( _connectionString  != _connection.ConnectionString)
          {
            if (_connection.State == ConnectionState.Open)
            {
              _connection.Close();
            }

            _connection.ConnectionString = _connectionString;
          }          
        }
        #endregion
      }

    }
    /// <summary>
    /// DB Type
    /// </summary>
    public Garrevex.DbAccess.DbCatalog DBType
    {
      get
      {
        return _dBType;
      }
      set
      {
        // Changing the type closes the old connection, ignoring any failure, and builds a new
        // access object from the current string. The cached CEO, whose command belongs to the
        // old connection, is dropped.
        if ( value != this._dBType )
        {
          this._dBType = value;
          if (_connection != null)
          {
            try
            {
              if (_connection.State != ConnectionState.Closed)
              {
                _connection.Close();
              }
            }
            catch
            {
           
            }
          }

          // The new kind is already in _dBType here because CreateInstance reads it through
          // DBType.
          _DBAccess=DbAccessFactory.CreateInstance(_connectionString,this.DBType);
          _DBAccess.AlwaysOpen=true;
          _connection=_DBAccess.Connection;
          _innerCEO = null;
        }
      } 

    }
  }
}
