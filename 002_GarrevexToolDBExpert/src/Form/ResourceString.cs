/*
 * Holds two sets of constant message numbers, one for menu entries and one for connection
 * messages. Code passes a constant instead of a literal number, so each value must match a key
 * present in the resource file, or the lookup finds no text.
 */
namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// Numbers of the menu texts CreatePopupMenu reads with MyResourceManager.GetString(int), that is
	/// the keys "CreatePopupMenu.M&lt;n&gt;" of ConnectionExplorer.ext.
	/// </summary>
	internal class ResourceString
	{
		/// <summary>
		/// Values are distinct, so each menu item reads its own text; a duplicate value would make
		/// two items show the same entry.
		/// </summary>
		public const int RefreshObjectList = 1;
		public const int CreateDocument = 2;
		public const int NewView = 3;
		public const int CopyDDLtoClipboard = 4;
		public const int CopyObjectNameToClipboard = 5;
		public const int OpenObject = 6;
		public const int OpenObjectViaGrid = 7;
		public const int OpenRowsViaGrid = 8;
		public const int DropObject = 9;
		public const int Rebuild = 10;
		/// <summary>
		/// The numbering jumps from 10 to 12 and no constant uses 11, so renumbering must keep
		/// every value tied to its existing resource key.
		/// </summary>
		public const int ModifyObject = 12;
		public const int BackupDatabase = 13;
		public const int RestoreDatabase = 14;
		public const int CreateTable = 15;
		public const int DDLListGenerator = 16;
		public const int CreateNewConnection = 17;
		public const int ConnectToDatabase = 18;
		public const int DisconnectDatabase = 19;
		public const int ShowWhichObjectsForPackage = 20;
		public const int CreateSqlBuilder = 21;
		public const int CreateSqlEditor = 22;
		public const int RemoveConnection = 23;
		public const int ExecuteNamedBlock = 24;
		public const int ModifyPackageBody = 25;
		public const int DebugNamedBlock = 26;
		public const int AddDebugInformation = 27;
		public const int CreateExplainer = 28;
		public const int AddColumn = 29;
		public const int OpenObjectViaEditor = 30;
		public const int OpenObjectInEditor = 31;
		public const int OpenRowsInEditor = 32;
		public const int AddPrimaryKey = 33;
		public const int DropPrimaryKey = 34;
		public const int CreateIndex = 35;
		public const int CreateTrigger = 36;
		public const int CreateForeignKey = 37;
	}

	/// <summary>
	/// Numbers of the messages CreateConnection reads, the keys "CreateConnection.M&lt;n&gt;".
	/// </summary>
	internal class ConnectMessage
	{
		/// <summary>
		/// Values restart at 1 here because they are read under a different key prefix from the
		/// menu texts.
		/// </summary>
		public const int ConnectFailure = 1;
		public const int OracleConnectFailure = 2;
	}
}
