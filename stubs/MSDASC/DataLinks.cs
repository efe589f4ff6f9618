// Stand-in for the OLE DB Data Links COM component MSDASC (Windows only, not served by any package registry):
// only the members this program calls. The data link dialog is a plain prompt for the connection string,
// and .udl files are read and written as the text files they are.
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MSDASC
{
	public interface DataLinks
	{
		int hWnd { get; set; }
		object PromptNew();
		bool PromptEdit(ref object ppADOConnection);
		void LoadStringFromStorage(string pwszFileName, out string ppwszInitializationString);
		void WriteStringToStorage(string pwszFileName, string pwszInitializationString, int dwCreationDisposition);
	}

	public class DataLinksClass : DataLinks
	{
		private const string UdlHeader = "[oledb]\r\n; Everything after this line is an OLE DB initstring\r\n";
		private int _hWnd;

		public int hWnd
		{
			get { return _hWnd; }
			set { _hWnd = value; }
		}

		/// <summary>
		/// Asks for a new connection string; null when the user cancels.
		/// </summary>
		public object PromptNew()
		{
			string connectionString = "";
			if (!Prompt(ref connectionString))
				return null;
			ADODB.ConnectionClass connection = new ADODB.ConnectionClass();
			connection.ConnectionString = connectionString;
			return connection;
		}

		/// <summary>
		/// Lets the user edit the connection string of the given connection; false when cancelled.
		/// </summary>
		public bool PromptEdit(ref object ppADOConnection)
		{
			ADODB._Connection connection = (ADODB._Connection)ppADOConnection;
			string connectionString = connection.ConnectionString;
			if (!Prompt(ref connectionString))
				return false;
			connection.ConnectionString = connectionString;
			return true;
		}

		public void LoadStringFromStorage(string pwszFileName, out string ppwszInitializationString)
		{
			ppwszInitializationString = "";
			foreach (string line in File.ReadAllLines(pwszFileName))
			{
				if (line.Trim() != "" && !line.StartsWith("[") && !line.StartsWith(";"))
				{
					ppwszInitializationString = line.Trim();
					break;
				}
			}
		}

		/// <summary>
		/// dwCreationDisposition follows CreateFile: 1 creates a new file only, 2 always overwrites.
		/// </summary>
		public void WriteStringToStorage(string pwszFileName, string pwszInitializationString, int dwCreationDisposition)
		{
			if (dwCreationDisposition == 1 && File.Exists(pwszFileName))
				throw new IOException(pwszFileName);
			File.WriteAllText(pwszFileName, UdlHeader + pwszInitializationString + "\r\n", Encoding.Unicode);
		}

		private static bool Prompt(ref string connectionString)
		{
			using (Form form = new Form())
			{
				TextBox text = new TextBox();
				Button ok = new Button();
				Button cancel = new Button();
				form.Text = "Data Link Properties";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ClientSize = new System.Drawing.Size(420, 80);
				text.SetBounds(10, 12, 400, 20);
				text.Text = connectionString;
				ok.SetBounds(250, 45, 75, 25);
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				cancel.SetBounds(335, 45, 75, 25);
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				form.Controls.AddRange(new Control[] { text, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				if (form.ShowDialog() != DialogResult.OK)
					return false;
				connectionString = text.Text;
				return true;
			}
		}
	}
}
