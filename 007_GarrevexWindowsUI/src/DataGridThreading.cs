/*
 * Runs one SQL statement on a worker thread and shows its result tables in a data grid, with
 * buttons to save, export, refresh and page through result sets. Query builds a GetResultForThread
 * from the SQL, the parameters and a DB on Connection, starts a thread on GetDataSet and enables a
 * 100 ms timer. timer_Tick polls Finished on the UI thread and, once it is set, binds the first
 * table or shows a rows-affected count or error text, then raises AfterRefreshResult. The
 * getResult instance is the state shared by both threads, and currentDataTableIndex selects which
 * of its tables SetDataSource binds.
 */
using System;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

using Garrevex.Data;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI.EditorControl;

using Garrevex.Data.DBInfo;
using Garrevex.Data.DDL;
using Garrevex.DbAccess;
using Garrevex.Data.Parser;

namespace Garrevex.Windows.UI 
{
	public class DataGridThreading : System.Windows.Forms.UserControl
	{
		#region GetResultForThread
		/// <summary>
		/// Holds one statement's inputs and outputs so a worker thread can run it while the UI
		/// thread polls Finished, then reads DS, E, RowsAffected and dataAdapter.
		/// </summary>
		private class GetResultForThread	
		{
			private IDataAdapter _dataAdapter;
			private DataSet _ds;
			private bool _finished;
			private ArrayList _parameters;
			private Exception _E;
			private string _sql;
			private DB _myDB;
			public DateTime EndT, beginT;
			/// <summary>
			/// Stays -1 when the statement fails before Execute or GetAdapter assigns it.
			/// </summary>
			private int _rowsAffected = -1;

			public IDataAdapter dataAdapter{ get {return _dataAdapter;}}

			public int RowsAffected
			{
				get{ return _rowsAffected;}
			}
			public bool Finished 
			{
				get {return _finished;}
			}
		
			public ArrayList Parameters {get{return _parameters;}}
			public DataSet DS{get{return _ds;}}
			public Exception E {get {return _E;}}
			public GetResultForThread(string sql,DB myDB)
			{
				_sql = sql;
				_myDB = myDB;
					
				_ds = new DataSet();
				_finished = false;
				_E = null;
				this._parameters = new ArrayList();
			}
			private bool _nonQuery;
			public bool NonQuery
			{
				get{return _nonQuery;}
				set{_nonQuery=value;}
			}

			/// <summary>
			/// Thread entry point: loads _parameters into the DB's cleared parameter list, then
			/// either executes the statement for a row count (NonQuery) or fills _ds through an
			/// adapter. Errors are kept in _E instead of thrown, and finally sets _finished on
			/// every path, including abort.
			/// </summary>
			public void GetDataSet()
			{
				try
				{
					beginT = DateTime.Now;
					_finished = false;
					_myDB.Parameters.Clear();
					foreach(IDataParameter parameter in _parameters)
					{
						_myDB.Parameters.Add(parameter);
					}
					if(_nonQuery)
						_rowsAffected = _myDB.Execute(_sql);
					else
						_dataAdapter = _myDB.GetAdapter (_sql,ref _ds,out _rowsAffected);
				}
				catch(ThreadAbortException)
				{
					_finished = true;
				}
				catch(OracleCompilerError ex)
				{
					ObjectSchema sch = new ObjectSchema();
					string sType="";
					string objectName = "";
					objectName = SQLParser.GetObjectName(_sql,out sType);
					OracleObjectWarning warning;
					warning = new OracleObjectWarning(objectName,sType,_myDB);
					ArrayList warnings = warning.GetWarnings();
					string msg = ex.Message+"\r\nErrors for "+sType+" "+objectName;
					if(warnings != null)
					{
						msg += "\r\nLine/Col Error";
						foreach(OracleObjectWarning.WarningInfo w in warnings)
						{
							msg += "\r\n"+(w.Row+"/"+w.Col).PadRight(8,' '); 
							string m = w.Description.Replace("\r","");
							m = m.Replace("\n","         \r\n");
							msg+=m;
						}
					}
					_E = new OracleCompilerError(msg,objectName);
				}
				catch(Exception ex)
				{
					_E = ex;
				}
				finally
				{
					_finished = true;
				}
			}
		}
		#endregion
		#region Properties
		public DBConnection Connection 
		{
			set{this._connection = value;}
			get{return _connection;}
		}
		private DBConnection _connection;
		public string SQL
		{
			set{_sql =value;}
			get {return _sql;}
		}
		private string _sql;
		#endregion
		public DataGridThreading()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
			// Polling timer that hands the worker's result back to the UI thread; it stays off
			// until Query starts a run.
			timer = new System.Windows.Forms.Timer();  
			timer.Interval = 100; // 100 Milleseconds
			timer.Enabled =false;  

			timer.Tick += new EventHandler(timer_Tick);


			res = new MyResourceManager(this.GetType(),true);

		
			SetToolButtonImage();

			// The message panel covers the control with a 1-pixel margin and stays hidden until
			// there is a message or row count to show.
			this.flatMessage.Location = new Point(1,1);
			this.flatMessage.Size = new Size(this.Width - 2,this.Height - 2);
			this.flatMessage.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom);
			this.flatMessage.Visible = false;
			this._parameters = new System.Collections.ArrayList();
		}

		#region 釋放資源
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region 元件設計器產生的程式碼
		/// <summary>
		/// 設計器支援所需的方法 - 不要使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.PStatus = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pRight = new System.Windows.Forms.Panel();
			this.btnExport = new Garrevex.Windows.UI.FlatButton();
			this.btnSave = new Garrevex.Windows.UI.FlatButton();
			this.btnRefresh = new Garrevex.Windows.UI.FlatButton();
			this.btnPrevResult = new Garrevex.Windows.UI.FlatButton();
			this.btnNextResult = new Garrevex.Windows.UI.FlatButton();
			this.Grid = new Garrevex.Windows.UI.MyDataGrid();
			this.pGrid = new Garrevex.Windows.UI.TPanel();
			this.txtMessage = new System.Windows.Forms.RichTextBox();
			this.flatMessage = new Garrevex.Windows.UI.FlatControl();
			this.PStatus.SuspendLayout();
			this.pRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
			this.pGrid.SuspendLayout();
			this.flatMessage.SuspendLayout();
			this.SuspendLayout();
			// 
			// PStatus
			// 
			this.PStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PStatus.Controls.Add(this.lblStatus);
			this.PStatus.Location = new System.Drawing.Point(1, 255);
			this.PStatus.Name = "PStatus";
			this.PStatus.Size = new System.Drawing.Size(426, 32);
			this.PStatus.TabIndex = 1;
			// 
			// lblStatus
			// 
			this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblStatus.Location = new System.Drawing.Point(8, 8);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(314, 23);
			this.lblStatus.TabIndex = 1;
			// 
			// pRight
			// 
			this.pRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pRight.Controls.Add(this.btnExport);
			this.pRight.Controls.Add(this.btnSave);
			this.pRight.Controls.Add(this.btnRefresh);
			this.pRight.Controls.Add(this.btnPrevResult);
			this.pRight.Controls.Add(this.btnNextResult);
			this.pRight.Location = new System.Drawing.Point(427, 1);
			this.pRight.Name = "pRight";
			this.pRight.Size = new System.Drawing.Size(59, 252);
			this.pRight.TabIndex = 3;
			// 
			// btnExport
			// 
			this.btnExport.BorderColor = System.Drawing.Color.Gray;
			this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExport.Location = new System.Drawing.Point(19, 85);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(24, 24);
			this.btnExport.TabIndex = 2;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// btnSave
			// 
			this.btnSave.BorderColor = System.Drawing.Color.Gray;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(19, 53);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(24, 24);
			this.btnSave.TabIndex = 1;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.BorderColor = System.Drawing.Color.Gray;
			this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRefresh.Location = new System.Drawing.Point(19, 20);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(24, 24);
			this.btnRefresh.TabIndex = 0;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnPrevResult
			// 
			this.btnPrevResult.BorderColor = System.Drawing.Color.Gray;
			this.btnPrevResult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrevResult.Location = new System.Drawing.Point(19, 121);
			this.btnPrevResult.Name = "btnPrevResult";
			this.btnPrevResult.Size = new System.Drawing.Size(24, 24);
			this.btnPrevResult.TabIndex = 2;
			this.btnPrevResult.Text = "<=";
			this.btnPrevResult.Click += new System.EventHandler(this.btnPrevResult_Click);
			// 
			// btnNextResult
			// 
			this.btnNextResult.BorderColor = System.Drawing.Color.Gray;
			this.btnNextResult.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNextResult.Location = new System.Drawing.Point(19, 158);
			this.btnNextResult.Name = "btnNextResult";
			this.btnNextResult.Size = new System.Drawing.Size(24, 24);
			this.btnNextResult.TabIndex = 2;
			this.btnNextResult.Text = ">";
			this.btnNextResult.Click += new System.EventHandler(this.btnNextResult_Click);
			// 
			// Grid
			// 
			this.Grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.Grid.BackgroundColor = System.Drawing.Color.White;
			this.Grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.Grid.CaptionVisible = false;
			this.Grid.DataMember = "";
			this.Grid.DataSource = null;
			this.Grid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.Grid.Location = new System.Drawing.Point(1, 1);
			this.Grid.Name = "Grid";
			this.Grid.Size = new System.Drawing.Size(423, 250);
			this.Grid.TabIndex = 0;
			// 
			// pGrid
			// 
			this.pGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pGrid.AutoScroll = true;
			this.pGrid.BorderColor = System.Drawing.Color.Gray;
			this.pGrid.Controls.Add(this.Grid);
			this.pGrid.Location = new System.Drawing.Point(1, 1);
			this.pGrid.Name = "pGrid";
			this.pGrid.Size = new System.Drawing.Size(425, 252);
			this.pGrid.TabIndex = 4;
			// 
			// txtMessage
			// 
			this.txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtMessage.DetectUrls = false;
			this.txtMessage.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtMessage.Location = new System.Drawing.Point(1, 1);
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.Size = new System.Drawing.Size(49, 28);
			this.txtMessage.TabIndex = 1;
			this.txtMessage.Text = "";
			// 
			// flatMessage
			// 
			this.flatMessage.BorderColor = System.Drawing.Color.Gray;
			this.flatMessage.Controls.Add(this.txtMessage);
			this.flatMessage.Location = new System.Drawing.Point(433, 259);
			this.flatMessage.Name = "flatMessage";
			this.flatMessage.Size = new System.Drawing.Size(51, 30);
			this.flatMessage.TabIndex = 5;
			// 
			// DataGridThreading
			// 
			this.Controls.Add(this.flatMessage);
			this.Controls.Add(this.pGrid);
			this.Controls.Add(this.PStatus);
			this.Controls.Add(this.pRight);
			this.Name = "DataGridThreading";
			this.Size = new System.Drawing.Size(488, 289);
			this.PStatus.ResumeLayout(false);
			this.pRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
			this.pGrid.ResumeLayout(false);
			this.flatMessage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel PStatus;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Panel pRight;

		private MyResourceManager res;
		public MyDataGrid Grid;
		private FlatButton btnRefresh;
		private FlatButton btnSave;
		private Garrevex.Windows.UI.FlatButton btnExport;
		/// <summary>
		/// Adapter of the last successful query, kept so btnSave_Click can write edits back.
		/// </summary>
		System.Data.IDataAdapter oda=null;
		public delegate void AfterGotResultHandler(object sender, Exception E);
		public AfterGotResultHandler AfterRefreshResult;
		private TPanel pGrid;
		private RichTextBox txtMessage;
		private FlatControl flatMessage;
		/// <summary>
		/// False while a run's result is still unbound; set once timer_Tick has processed it, so
		/// the result is bound a single time.
		/// </summary>
		private bool bindFlag=false;
		private bool hasRecordSet=false;
		private FlatButton btnNextResult;
		private FlatButton btnPrevResult;
		private FlatButton btnAbort;
		/// <summary>
		/// -1 until a result table is bound; otherwise the index into getResult.DS.Tables shown in
		/// the grid.
		/// </summary>
		private int currentDataTableIndex = -1;
		public bool HasRecordSet
		{
			get{return hasRecordSet;}
		}
		/// <summary>
		/// Prefers the status line; when it is empty, the message box text is returned instead.
		/// </summary>
		public string Message
		{
			get
			{
				if(lblStatus.Text =="")
					return txtMessage.Text;
				return lblStatus.Text;
			}
		}
		/// <summary>
		/// Ignored while a previous run is still executing or when no Connection is set. Buttons
		/// are disabled until timer_Tick sees the result. The parameter list is copied into the new
		/// worker object here, so later changes to Parameters do not reach a running query.
		/// </summary>
		public void Query()
		{
			if(getResult == null || getResult.Finished)
			{
				if(Connection != null)
				{
					bindFlag = false;
					timer.Enabled =true;
					Grid.DataSource = null;
					if(!flatMessage.Visible)
						lblStatus.Text = res.GetString("Query.M1");
					else
						txtMessage.Text =res.GetString("Query.M1");
					// The abort button is created on first use and docked right in the status
					// panel; later runs only show it again.
					if(btnAbort == null)
					{
						btnAbort = new FlatButton();
						btnAbort.Size = new Size(80,PStatus.Height - 2);
						btnAbort.Click +=new EventHandler(btnAbort_Click);
						btnAbort.Text = res.GetString(3);
						btnAbort.Dock = DockStyle.Right;
						PStatus.Controls.Add(btnAbort);
					}
					else
					{
						btnAbort.Visible = true;
					}
					DB pDB = new DB(Connection);
					this.currentDataTableIndex = -1;
					btnRefresh.Enabled =false;
					btnSave.Enabled = false;
					btnExport.Enabled = false;
					btnNextResult.Enabled = false;
					btnPrevResult.Enabled =false;
					getResult = new GetResultForThread(_sql,pDB);	
					getResult.NonQuery = _nonQuery;
					this.hasRecordSet =false;
					getResult.Parameters.AddRange(_parameters);
					ThreadStart sefStart = new ThreadStart(getResult.GetDataSet);
					thread = new Thread(sefStart);
					
					thread.Start();
				}
			}
		}

		/// <summary>
		/// Width is the largest of the header text width and the text widths of the first
		/// VisibleRowCount-1 rows, each plus 3 pixels, measured in the grid font; e.g. a header of
		/// 40.2 px and values up to 57.6 px give 60.
		/// </summary>
		private void SetColumnWidth(int columnIndex)
		{
			//Get Title Width
			int iWidth = 0;
			Graphics gh = this.Grid.CreateGraphics();
			iWidth = (int)(gh.MeasureString(
				Grid.TableStyles[0].GridColumnStyles[columnIndex].HeaderText,
				this.Grid.Font).Width + 3);

			int w;
			for(int i = 0;i<(this.Grid.VisibleRowCount-1);i++)
			{
				w = (int)(gh.MeasureString(this.getResult.DS.Tables[this.currentDataTableIndex].Rows[i][columnIndex].ToString(),this.Grid.Font).Width+3);
				if(w > iWidth)iWidth = w;
			}
			Grid.TableStyles[0].GridColumnStyles[columnIndex].Width = iWidth;
		}
		private GetResultForThread getResult;
		private Thread thread;
		private System.Windows.Forms.Timer timer;
		/// <summary>
		/// Rebuilds the single table style from the current table's CurrencyManager and rebinds the
		/// grid. DateTime columns get the "G" format, each text column's editing box opens the
		/// value editor on double-click, and every column is sized from its content. The status
		/// line then shows the row count and elapsed seconds.
		/// </summary>
		private void SetDataSource()
		{
			// Mono keeps the last run's style while its MappingName matches the new table's name,
			// and the new style then gets no column styles; the old one is renamed to let go of it.
			if (Grid.TableStyles.Count > 0)
				Grid.TableStyles[0].MappingName = "";
			Grid.DataSource = null;
			Grid.TableStyles.Clear();
			Grid.TableStyles.Add(new DataGridTableStyle(
				(CurrencyManager)this.BindingContext[this.getResult.DS.Tables[this.currentDataTableIndex]]));
			// Mono builds the column styles only when the grid binds to a table of the style's name.
			Grid.TableStyles[0].MappingName = this.getResult.DS.Tables[currentDataTableIndex].TableName;
			Grid.DataSource =this.getResult.DS.Tables[currentDataTableIndex];
			
			System.Data.DataColumn dc;
			for(int i = 0;i < this.getResult.DS.Tables[currentDataTableIndex].Columns.Count;i++)
			{
				dc = this.getResult.DS.Tables[currentDataTableIndex].Columns[i];
				
				if(dc.DataType == typeof(System.DateTime))
				{
					if(Grid.TableStyles[0].GridColumnStyles[i] is System.Windows.Forms.DataGridTextBoxColumn)
						(Grid.TableStyles[0].GridColumnStyles[i] as System.Windows.Forms.DataGridTextBoxColumn).Format = "G"; 
					
				}
			}
			
					
			for(int i = 0;i < this.getResult.DS.Tables[this.currentDataTableIndex].Columns.Count;i++)
			{
				// 將表格內與顯示文字相關的控制代碼加入
				if(Grid.TableStyles[0].GridColumnStyles[i] is System.Windows.Forms.DataGridTextBoxColumn)
					((DataGridTextBoxColumn)Grid.TableStyles[0].GridColumnStyles[i]).TextBox.DoubleClick
						+=new EventHandler(TextBox_DoubleClick);
				SetColumnWidth(i);
			}
			this.hasRecordSet = true;
			this.lblStatus.Text = String.Format(res.GetString("timer_Tick.M1"),getResult.DS.Tables[currentDataTableIndex].Rows.Count);
			// EndT is stamped by timer_Tick when it notices completion, so the shown time can
			// include up to one timer interval of polling.
			TimeSpan Ts = getResult.EndT - getResult.beginT;
			this.lblStatus.Text += String.Format("      {0} seconds",Ts.TotalSeconds);

		}

		/// <summary>
		/// On the first tick after the worker finishes, the timer stops and the UI is reset. On
		/// success, the first table is bound and the paging buttons are shown only for multiple
		/// tables, with Previous disabled at index 0. With no table, the rows-affected count is
		/// shown instead. AfterRefreshResult receives null on success or the stored exception on
		/// failure.
		/// </summary>
		private void timer_Tick(object sender, System.EventArgs e)
		{
			if(getResult != null && getResult.Finished)
			{
				if(bindFlag == false)
				{
					timer.Enabled = false;
					btnAbort.Visible = false;
					flatMessage.Visible =false;
					this.hasRecordSet =false;
					lblStatus.Text = "";
					txtMessage.Text ="";
					btnRefresh.Enabled = true;
					btnSave.Enabled = true;
					btnExport.Enabled = true;
					btnNextResult.Enabled = true;
					btnPrevResult.Enabled = true;
					getResult.EndT =DateTime.Now;
					if(getResult.E == null)
					{
						this.oda = getResult.dataAdapter;
						if(getResult.DS != null && this.getResult.DS.Tables.Count > 0)
						{
							currentDataTableIndex = 0;
							SetDataSource();
							if(this.getResult.DS.Tables.Count ==1)
							{
								btnNextResult.Visible=false;
								btnPrevResult.Visible = false;
							}
							else
							{
								btnNextResult.Visible = true;
								btnPrevResult.Visible = true;
								btnPrevResult.Enabled = false;
							}
						}
						else
						{
							flatMessage.Visible =true;
							txtMessage.Text = String.Format(res.GetString(2),getResult.RowsAffected);
						}
						bindFlag = true;
						if(AfterRefreshResult != null)
							AfterRefreshResult(this,null);
					}
					else
					{
						bindFlag = true;
						this.lblStatus.Text = "";
						flatMessage.Visible =true;
						txtMessage.Text = getResult.E.Message;
						if(AfterRefreshResult != null)
							AfterRefreshResult(this,getResult.E);
					}
				}
			}
		}
		/// <summary>
		/// Reports Unstarted until Query has created a thread.
		/// </summary>
		public System.Threading.ThreadState RunState
		{
			// Running = 0x0000,StopRequested= 0x0001,SuspendRequested= 0x0002,
			// Background= 0x0004,Unstarted= 0x0008,Stopped= 0x0010,
			// WaitSleepJoin= 0x0020,Suspended= 0x0040,AbortRequested= 0x0080,Aborted= 0x0100
			get
			{
				if(thread != null)
					return thread.ThreadState;
				return System.Threading.ThreadState.Unstarted;
			}
		}

		/// <summary>
		/// Stopping the timer first keeps timer_Tick from binding a partial result. The paging
		/// buttons are left disabled, and listeners get a null exception as on success.
		/// </summary>
		private void btnAbort_Click(object sender, System.EventArgs e)
		{
			if(getResult !=null)
			{
				timer.Enabled = false;
				thread.Abort();
				lblStatus.Text = res.GetString("Query.M4");
				btnAbort.Visible =false;
				btnRefresh.Enabled = true;
				btnSave.Enabled = true;
				btnExport.Enabled = true;
				if(AfterRefreshResult != null)
					AfterRefreshResult(this,null);

			}
		}

		private void btnExport_Click(object sender, System.EventArgs e)
		{
			String FileName="";
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.Filter = res.GetString(1);
			sfd.FileName = FileName; 
			sfd.FilterIndex = 0;
			// 檔案存在時詢問
			sfd.OverwritePrompt =true;		
			if(sfd.ShowDialog(this)== DialogResult.OK)
			{
				// A name ending in .sql, in any letter case, is written as SQL statements for the
				// connection's DSN type; any other name goes to the grid's file export. FileName
				// is empty here, so the two-argument SaveAsSQL call is taken.
				if(sfd.FileName.ToLower().EndsWith(".sql"))
				{
					OleCSNInfo info = this.Connection.GetOleCSNInfo();
					TDSN_TYPE ss = info.DSNType;

					if(FileName!="")
						Grid.SaveAsSQL(FileName,sfd.FileName,ss);
					else
						Grid.SaveAsSQL(sfd.FileName,ss);
				}
				else
				{
					Grid.ExportToFile(sfd.FileName);
				}
			}
		}

		/// <summary>
		/// Needs both a stored adapter and a bound table; the table bound in the grid is passed to
		/// DB.Update, and any failure is shown in an exception dialog rather than thrown.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(this.oda !=null && this.Grid.DataSource!=null)
			{
				try
				{
					DB.Update(oda,(DataTable)Grid.DataSource);
					lblStatus.Text = res.GetString(2)+String.Format(res.GetString("timer_Tick.M1"),getResult.DS.Tables[currentDataTableIndex].Rows.Count);

				}
				catch(Exception ex)
				{
					ExceptionDialog.Show(res.GetString(1),MessageboxTitle.Title.Error,ex);
				}
			}
		}//end save
		public event System.EventHandler BeforeRefreshResult;
		/// <summary>
		/// Listeners get the grid as sender before the query is re-run on the current SQL and
		/// parameters.
		/// </summary>
		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			if(this.BeforeRefreshResult != null)
				this.BeforeRefreshResult(this.Grid,System.EventArgs.Empty);
			this.Query();
		}
		private bool NoResultHideGrid
		{
			get{return _noResultHideGrid;}
			set{_noResultHideGrid = value;}
		}
		private bool _noResultHideGrid=false;
		private void SetToolButtonImage()
		{

			ToolTip tp = new ToolTip();
			// Buttons share one strip of 24x24 images; indices 2, 0 and 1 pick the save, refresh
			// and export pictures.
			System.Windows.Forms.ImageList im=Crownwood.Magic.Common.ResourceHelper.LoadBitmapStrip(this.GetType() ,"Garrevex.Windows.UI.Toolbox.bmp",new Size(24,24),new Point(0,0));;
			this.btnSave.ImageList = im;
			this.btnSave.ImageIndex = 2;
			tp.SetToolTip(this.btnSave,res.GetString(1));
			this.btnRefresh.ImageList = im;
			this.btnRefresh.ImageIndex = 0;
			tp.SetToolTip(this.btnRefresh,res.GetString(2));
			this.btnExport.ImageList = im;
			this.btnExport.ImageIndex= 1;
			tp.SetToolTip(this.btnExport,res.GetString(3));

		}
		/// <summary>
		/// Hit-tests the mouse position to find the cell, then edits it in a dialog typed by the
		/// column's data type. Rows are reached through DefaultView, so a sorted grid row maps to
		/// the right data row. A null result is stored as DBNull.
		/// </summary>
		private void TextBox_DoubleClick(object sender, EventArgs e)
		{
			Point pos2 = this.PointToClient(Control.MousePosition);
			DataGrid.HitTestInfo hi = Grid.HitTest(pos2);
			if(hi.Type == DataGrid.HitTestType.Cell && hi.Column >=0 && hi.Row >= 0)
			{
				FrmEdit frm = new FrmEdit();
				frm.CreateEditor(this.getResult.DS.Tables[currentDataTableIndex].Columns[hi.Column].DataType);
				frm.Value =getResult.DS.Tables[currentDataTableIndex].DefaultView[hi.Row].Row[hi.Column];
				if(frm.ShowDialog(this.ParentForm)==DialogResult.OK)
				{
					if(frm.Value==null)
						getResult.DS.Tables[currentDataTableIndex].DefaultView[hi.Row].Row[hi.Column]=DBNull.Value;
					else
						getResult.DS.Tables[currentDataTableIndex].DefaultView[hi.Row].Row[hi.Column]=frm.Value;
				}
			}
		}

		/// <summary>
		/// Moves one table forward; reaching the last table disables Next, and Previous is always
		/// enabled after a move.
		/// </summary>
		private void btnNextResult_Click(object sender, System.EventArgs e)
		{
			if(this.getResult != null && this.getResult.DS.Tables.Count > currentDataTableIndex+1)
			{
				currentDataTableIndex ++ ;
				SetDataSource();
				if(currentDataTableIndex == this.getResult.DS.Tables.Count -1)
				{
					btnNextResult.Enabled =false;
				}
				btnPrevResult.Enabled = true;
			}
		}

		/// <summary>
		/// Mirror of the Next handler: stops at index 0, where Previous is disabled.
		/// </summary>
		private void btnPrevResult_Click(object sender, System.EventArgs e)
		{
			if(currentDataTableIndex > 0)
			{
				currentDataTableIndex -- ;
				SetDataSource();
				if(currentDataTableIndex == 0)
				{
					btnPrevResult.Enabled =false;
				}
				btnNextResult.Enabled = true;
			}
		}

		private bool _nonQuery;
		private ArrayList _parameters;
		public ArrayList Parameters 
		{
			get{return _parameters;}
		}
		public bool NonQuery
		{
			get{return _nonQuery;}
			set{_nonQuery = value;}
		}
	}
}
