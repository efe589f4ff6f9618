// Stand-in for the ADODB COM library (Windows only, not served by any package registry): only the members this program calls.
namespace ADODB
{
	/// <summary>
	/// An ADO connection as the program uses it: a holder of its connection string.
	/// </summary>
	public interface _Connection
	{
		string ConnectionString { get; set; }
	}

	public class ConnectionClass : _Connection
	{
		private string _connectionString = "";

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
	}
}
