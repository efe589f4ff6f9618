/*
 * A CommonDialog component that hosts the SQL builder form TFormMain, shown modally through
 * ShowDialog or Execute, or non-modally through Show, optionally embedded in a parent control.
 * init pushes the designer-set connection, options, location, size, caption and toolbox page into
 * a new or reused form. It then tries to open the connection, directly or through a login prompt,
 * and when the connection is open it rebuilds the form from the stored SQL. After a modal run,
 * RunDialog copies the SQL, visibility flags, location and size back and disposes the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Garrevex.Data;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Tool.SQLBuilder.Form;
using Garrevex.Tool.SQLBuilder.Control;
using Garrevex.Data.Parser;

namespace Garrevex.Tool.SQLBuilder
{
	/// <summary>
	/// Summary description for SQLDialog.
	/// </summary>
	public delegate void DialogTextChangeHandler(string newtext);

	[ToolboxBitmap ( typeof(TSQLDialog) ) ]
	public class TSQLDialog : System.Windows.Forms.CommonDialog
	{
		private TFormMain FormMain;
		private DBConnection _connection;
		private MyResourceManager res;
		[Category("DataBase")]
		public DBConnection Connection
		{
			get{ return _connection; }
			set
			{
				// Assigning a different connection object discards the stored SQL; reassigning the
				// same object keeps it.
				if( _connection != value )
				{
					_SQL="";
					_connection = value;
				}
			}
		}

		private string _SQL;

		public event DialogTextChangeHandler DialogTextChanged;

		public TSQLDialog()
		{
			_operateOption = new TOperateOption();
			_scriptOption = new TScriptOption();
			res = new MyResourceManager(typeof(TSQLDialog));
			_SQL = "";
			_toolBoxIndex = 2;
			_formSize = new Size(800, 600);
		}

		#region Property : IsChange
		/// <summary>
		/// Both flags read false whenever no form exists, for example after RunDialog has disposed
		/// it.
		/// </summary>
		public bool SQLChanged
		{
			get	{  return (FormMain != null && FormMain.SQLChanged); }
		}
		public bool IsNotSaved
		{
			get	{  return (FormMain != null && FormMain.IsNotSaved); }
		}
		#endregion Property : IsChange

		private bool _isCreateView;

		#region Property : Both 
		public System.Windows.Forms.Control ParentControlOfMainForm
		{
			set
			{
				if( FormMain != null)
				{
					if( _parentControlOfMainForm != value)
						_parentControlOfMainForm =value;
				}
				else
				{
					_parentControlOfMainForm =value;
				}
			}
			get {return _parentControlOfMainForm;}
		}
		#endregion Property : Both 

		#region ShowWhichObjects Property
		private WillShowObject _showWhichObjects;
		public WillShowObject ShowWhichObjects
		{
			get{ return _showWhichObjects ; }
			set{ _showWhichObjects = value ;}
		}
		#endregion ShowWhichObjects Property

		#region Property : Connected
		public bool Connected
		{
			get
			{
				if( _connection == null)
					return false;
				else
				{
					// A null connection counts as not connected.
					return ( _connection.State == ConnectionState.Open );
				}
			}
		}
		#endregion Property : Connected

		#region SQL Property
		public string SQL
		{
			get
			{
				// While the form is visible this returns its live text; otherwise it returns the
				// last stored value.
				if( FormMain != null && FormMain.Visible == true )
				{
					return FormMain.GetSQL(true);
				}
				else
				{
					return _SQL;
				}
			}
			set 
			{
				_SQL = value;
			}
		}
		#endregion SQL Property

		private Point _formLocation;
		#region FormLocation Property
		[Category("Apperancec")]
		public Point FormLocation
		{
			get { return _formLocation; }
			set { _formLocation = value; }
		}
		#endregion FormLocation Property

		private Size _formSize;
		#region FormSize Property
		[Category("Apperancec")]
		public Size FormSize
		{
			get { return _formSize; }
			set	{	_formSize=value;}
		}
		#endregion FormSize Property

		private string _caption;
		#region FormCaption Property
		[Category("Apperancec")]
		public string Caption
		{
			get { return _caption;  }
			set { _caption = value; }
		}
		#endregion FormCaption Property

		private int _toolBoxIndex;

		#region ToolBoxIndex Property
		[DefaultValue(2)]
		[Category("Apperancec")]
		public int ToolBoxIndex
		{
			get { return _toolBoxIndex;  }
			set
			{
				// Values outside 0 to 7 are ignored and the previous index is kept; the
				// constructor starts it at 2.
				if( value >=0 && value <=7)
				{
					_toolBoxIndex = value;
				}
			}
		}
		#endregion ToolBoxIndex Property

		#region IsCreateView
		[DefaultValue(false)]
		[Browsable(false)]
		public bool IsCreateView
		{
			get { return _isCreateView; }
			set { _isCreateView = value; }
		}
		#endregion IsCreateView

		#region OperateOption Property

		private TOperateOption _operateOption;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TOperateOption OperateOption
		{
			get { return _operateOption; }

		}
		#endregion OperateOption Property


		#region ScriptOption Property

		private TScriptOption _scriptOption;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(Garrevex.Tool.SQLBuilder.Control.SQLOptionEditor), typeof(UITypeEditor))]
		public TScriptOption ScriptOption
		{
			get
			{
				return _scriptOption;
			}
		}
		#endregion ScriptOption Property

		/// <summary>
		/// Connection must be set before this runs, because its CSN is read without a null check.
		/// The form is created only when none exists, so calling Show and then Show again reuses
		/// the same form.
		/// </summary>
		private void init()
		{
			if( FormMain == null)
				FormMain = new TFormMain();

			FormMain.OwnerDialog		= this;

			FormMain.StartPosition      = FormStartPosition.Manual;
			FormMain.Location		    = _formLocation;
			FormMain.Width				= FormSize.Width;
			FormMain.Height				= FormSize.Height;
			FormMain.SetShowProperty( ShowWhichObjects );
			FormMain.SetScriptOption(this._scriptOption );
			FormMain.SetOperateOption(this._operateOption );
			FormMain.SetToolboxIndex( this._toolBoxIndex );
			FormMain.Caption							  = this._caption;

			FormMain.TextChanged += new EventHandler(FormMain_TextChanged);

			if( Connection.CSN  == null ||  Connection.CSN.Trim() == "" )
			{
				FormMain.Connection = Connection;
			}
			else 
			{
				FormMain.Connection = _connection;
			}
			OleCSNInfo info = FormMain.Connection.GetOleCSNInfo();
			// A login is attempted only when the connection is not already open and it names a
			// provider.
			if (FormMain.Connection.State != ConnectionState.Open &&
				FormMain.Connection.Provider != "")
			{
				// With a saved password the code opens directly first. Only if that throws does it
				// ask FormDbLogin for new parameters and retry once, and an error on the retry is
				// shown rather than thrown.
				if(info.IsSavePassword)
				{
					//如果存储了登录参数再尝试登录
					try
					{
						FormMain.Connection.Open();
					}
					catch
					{
						string tempOleCSN=FormMain.Connection.OleCSN;
						
						if( FormDbLogin.GetLoginParam( FormMain.Connection.DBType,ref tempOleCSN))
						{
							FormMain.Connection.ConnectionString=tempOleCSN;
							
							try
							{
								FormMain.Connection.Open();
							}
							catch(Exception e)
							{
								ExceptionDialog.Show(res.GetString("init.M1"), Garrevex.Common.Resource.MessageboxTitle.Title.Information, e );
							}
						}
					}
				}
				else
				{
					string tempOleCSN=FormMain.Connection.OleCSN;
					
					bool logSuccessed=false;
					// Without a saved password, a direct open is tried only when the connection
					// info says no prompt is needed. Otherwise, or when that open fails, the login
					// prompt is used. If that prompt returns false, the connection is left closed.
					if( info.NeedNotLoginPrompt )
					{
						//如果存储特点是不需要显示登录提示框的,那么尝试登录
						try
						{
							FormMain.Connection.Open();
							logSuccessed=true;
						}
						catch
						{
							logSuccessed=false;
						}
					}
					if( !logSuccessed )
					{
						if ( FormDbLogin.GetLoginParam( FormMain.Connection.DBType,ref tempOleCSN))
						{
							FormMain.Connection.ConnectionString=tempOleCSN;
							
							try
							{
								FormMain.Connection.Open();
							}
							catch(Exception e)
							{
								ExceptionDialog.Show(res.GetString("init.M1"), Garrevex.Common.Resource.MessageboxTitle.Title.Information, e );
							}
						}
					}
				}
				
			}

			// GetDSN runs whether or not the connection opened.
			FormMain.GetDSN();

			if ( FormMain.Connection.State == ConnectionState.Open )
			{
				FormMain.ExpandConnection();
				// Only SQL that is non-blank after trimming is parsed into the form. OldSQL is
				// then set to the form's regenerated text, not to the raw input.
				if ( SQLParser.TrimSQLElement(SQL) != "" )
				{
					FormMain.ReBuildSQL( SQL );
					FormMain.OldSQL = FormMain.GetSQL(true);
					// Toolbox page 6 is applied again after the rebuild; every other index keeps
					// the value set earlier in init.
					if ( _toolBoxIndex == 6 )
						FormMain.SetToolboxIndex( 6 );
				}
			}
		}

		#region class: TSQLDialog
		public override void Reset()
		{}
		#endregion class: TSQLDialog

		#region Override Function : RunDialog

		/// <summary>
		/// Returns true only when the form closes with OK. SQL is captured only if the connection
		/// is still open; otherwise the stored SQL stays as it was. Visibility flags, location and
		/// size are copied back on both OK and Cancel, then the form is disposed and cleared so the
		/// next call builds a new one.
		/// </summary>
		protected override bool RunDialog(IntPtr hwndOwner)
		{
			init();
			bool result = false;
			if (FormMain.ShowDialog () == DialogResult.OK )
			{
				if ( FormMain.Connection.State == ConnectionState.Open )
				{ 
					SQL=FormMain.GetSQL();
				}

				result = true;
			}
			else
				result = false;

			this.ShowWhichObjects.AllDBObject = FormMain.IsShowAllDBObject();
			this.ShowWhichObjects.SystemObject = FormMain.IsShowSystemObject();
			this._formLocation.X = FormMain.Location.X;
			this._formLocation.Y = FormMain.Location.Y;
			this._formSize.Height = FormMain.Size.Height;
			this._formSize.Width = FormMain.Size.Width;
			
			FormMain.Dispose();
			FormMain = null;

			return result;
		}
		#endregion Override Function : RunDialog

		#region Show
		/// <summary>
		/// When a parent control is set, the form becomes a child window placed at 0,0, sized to
		/// the parent and anchored on all sides so it resizes with it. It is added to the parent
		/// only once. The form is not disposed afterwards, so SQL and PObjectVisible keep reaching
		/// it.
		/// </summary>
		public void Show()
		{
			init();
			if( this._parentControlOfMainForm != null )
			{
				FormMain.TopLevel				= false;
				FormMain.Left					= 0;
				FormMain.Top					= 0;
				FormMain.Width					= this._parentControlOfMainForm.Width ;
				FormMain.Height					= this._parentControlOfMainForm.Height ;
				if ( _parentControlOfMainForm.Controls.Contains ( FormMain ) == false )
					_parentControlOfMainForm.Controls.Add( FormMain );
				FormMain.BringToFront();
				FormMain.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
				
			}
			FormMain.Show();
		}
		/// <summary>
		/// Does nothing when no form exists.
		/// </summary>
		public void PObjectVisible(  bool visible )
		{
			if( FormMain != null)
			{

				FormMain.PObjectVisible( visible );
			}
		}


		#endregion
		/// <summary>
		/// Shows the form modally but skips RunDialog's copy-back and disposal, so the form and its
		/// state stay alive afterwards.
		/// </summary>
		public System.Windows.Forms.DialogResult Execute()
		{
			init();
			return FormMain.ShowDialog();
		}


		/// <summary>
		/// Forwards the form's new caption text to DialogTextChanged subscribers; the sender must
		/// be a TFormMain or the cast throws.
		/// </summary>
		private void FormMain_TextChanged(object sender, EventArgs e)
		{
			if( DialogTextChanged != null)
				DialogTextChanged( ((Garrevex.Tool.SQLBuilder.Form.TFormMain)sender).Text );
		}
		private System.Windows.Forms.Control _parentControlOfMainForm;
	}
}
