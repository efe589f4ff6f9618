/*
 * Wraps the OLE DB Data Links component to read and write connection strings in UDL files and to
 * show its connection dialog. ShowDialog prompts for a new connection when ConnectionString is
 * empty, or edits an ADO connection preset with that string, then stores the resulting string back
 * into ConnectionString. Owner is handed to the component as its window handle before either
 * prompt.
 */
using System.Windows.Forms;
using MSDASC;
using ADODB;


namespace Garrevex.Tool.SQLBuilder
{			
	/// <summary>
	/// Build ole connection string
	/// </summary>
	public class ADOCSNBuilder
	{
		#region Property : ConnectionString
		public string ConnectionString 
		{
			get{ return _connectionString;} 
			set{ _connectionString = value; }
		}
		private string _connectionString = string.Empty;
		#endregion

		public int Owner;

		private DataLinks _dataLinks;
		private _Connection _connection;

		public ADOCSNBuilder()
		{
			_dataLinks = new DataLinksClass();
		}

		public string GetCSNFromUDL(string fileName)
		{
			string CSN;
			_dataLinks.LoadStringFromStorage(fileName, out CSN);
			return CSN;
		}
		public void SaveCSNToUDL(string CSN, string fileName)
		{
			_dataLinks.WriteStringToStorage(fileName, CSN, 2);
		}

		public DialogResult ShowDialog ()
		{
			try
			{
				_dataLinks.hWnd = Owner;
				// An empty ConnectionString opens the blank "new connection" prompt; any other
				// value is loaded into a fresh ADO connection and opened for editing.
				if (_connectionString == "")
				{
					_connection = (_Connection) _dataLinks.PromptNew();
				}
				else
				{
					_connection = new ConnectionClass();
					_connection.ConnectionString = _connectionString;
					object connectionObject = _connection;
					_dataLinks.PromptEdit (ref connectionObject);
				}
				
				// A null connection (no connection returned from the prompt) is reported as
				// Cancel.
				if (_connection == null)
				{
					return DialogResult.Cancel; 
				}
				else
				{
					_connectionString = _connection.ConnectionString;
					// A prompt that leaves an empty or null string also counts as Cancel, so
					// callers only see OK with a usable string.
					if ((_connectionString == "") || (_connectionString == null))
					{
						return DialogResult.Cancel;
					}
						// User clicked OK

					else
					{
						return DialogResult.OK;
					}
				}
			}
			catch
			{
				// Any exception from the COM calls, including one raised by a malformed preset
				// string, becomes Abort instead of propagating.
				return DialogResult.Abort;
			}
			
		}
	}
}
