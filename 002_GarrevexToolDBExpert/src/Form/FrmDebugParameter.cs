/*
 * Shows a stored routine's parameters in a grid and turns the user's entries into an anonymous
 * PL/SQL block for a test run. The caller sets ObjectName, MemberName and Parameters before the
 * form is shown, and the Load handler then fills the grid from Parameters. GetSQL reads the grid
 * back row by row. It builds declarations, assignments, the named-argument call and an optional
 * cursor query, and fills OutParameters with the Oracle bind parameters the block writes to.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OracleClient;
using Garrevex.Windows.UI;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.Common;
using Garrevex.Windows.UI.SQLEditor;

namespace Garrevex.Tool.DBExpert.Form
{
	public class FrmDebugParameter : System.Windows.Forms.Form
	{
		private Garrevex.Windows.UI.FlatButton mRun;
		private Garrevex.Windows.UI.FlatButton flatButton1;
		private Garrevex.Windows.UI.FlatControl flatControl1;
		private ParameterListGrid parameterList;
		private string _objectName;
		private string _memberName;
		private int _overload;         //重载类型
		private EnumObjectType _objectType;  //数据库对象类型
		private DBConnection _connection;
		private ArrayList _parameters;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Cleared and refilled by every GetSQL call, so read it only after GetSQL has built the
		/// block it belongs to.
		/// </summary>
		private ArrayList _outParameters=new ArrayList();

		public FrmDebugParameter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmDebugParameter));
			this.mRun = new Garrevex.Windows.UI.FlatButton();
			this.flatButton1 = new Garrevex.Windows.UI.FlatButton();
			this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
			this.parameterList = new ParameterListGrid();
			this.flatControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.parameterList)).BeginInit();
			this.SuspendLayout();
			// 
			// mRun
			// 
			this.mRun.AccessibleDescription = resources.GetString("mRun.AccessibleDescription");
			this.mRun.AccessibleName = resources.GetString("mRun.AccessibleName");
			this.mRun.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRun.Anchor")));
			this.mRun.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRun.BackgroundImage")));
			this.mRun.BorderColor = System.Drawing.Color.Gray;
			this.mRun.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mRun.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRun.Dock")));
			this.mRun.Enabled = ((bool)(resources.GetObject("mRun.Enabled")));
			this.mRun.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRun.FlatStyle")));
			this.mRun.Font = ((System.Drawing.Font)(resources.GetObject("mRun.Font")));
			this.mRun.Image = ((System.Drawing.Image)(resources.GetObject("mRun.Image")));
			this.mRun.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRun.ImageAlign")));
			this.mRun.ImageIndex = ((int)(resources.GetObject("mRun.ImageIndex")));
			this.mRun.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRun.ImeMode")));
			this.mRun.Location = ((System.Drawing.Point)(resources.GetObject("mRun.Location")));
			this.mRun.Name = "mRun";
			this.mRun.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRun.RightToLeft")));
			this.mRun.Size = ((System.Drawing.Size)(resources.GetObject("mRun.Size")));
			this.mRun.TabIndex = ((int)(resources.GetObject("mRun.TabIndex")));
			this.mRun.Text = resources.GetString("mRun.Text");
			this.mRun.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRun.TextAlign")));
			this.mRun.Visible = ((bool)(resources.GetObject("mRun.Visible")));
			// 
			// flatButton1
			// 
			this.flatButton1.AccessibleDescription = resources.GetString("flatButton1.AccessibleDescription");
			this.flatButton1.AccessibleName = resources.GetString("flatButton1.AccessibleName");
			this.flatButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatButton1.Anchor")));
			this.flatButton1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatButton1.BackgroundImage")));
			this.flatButton1.BorderColor = System.Drawing.Color.Gray;
			this.flatButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.flatButton1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatButton1.Dock")));
			this.flatButton1.Enabled = ((bool)(resources.GetObject("flatButton1.Enabled")));
			this.flatButton1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("flatButton1.FlatStyle")));
			this.flatButton1.Font = ((System.Drawing.Font)(resources.GetObject("flatButton1.Font")));
			this.flatButton1.Image = ((System.Drawing.Image)(resources.GetObject("flatButton1.Image")));
			this.flatButton1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton1.ImageAlign")));
			this.flatButton1.ImageIndex = ((int)(resources.GetObject("flatButton1.ImageIndex")));
			this.flatButton1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatButton1.ImeMode")));
			this.flatButton1.Location = ((System.Drawing.Point)(resources.GetObject("flatButton1.Location")));
			this.flatButton1.Name = "flatButton1";
			this.flatButton1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatButton1.RightToLeft")));
			this.flatButton1.Size = ((System.Drawing.Size)(resources.GetObject("flatButton1.Size")));
			this.flatButton1.TabIndex = ((int)(resources.GetObject("flatButton1.TabIndex")));
			this.flatButton1.Text = resources.GetString("flatButton1.Text");
			this.flatButton1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("flatButton1.TextAlign")));
			this.flatButton1.Visible = ((bool)(resources.GetObject("flatButton1.Visible")));
			// 
			// flatControl1
			// 
			this.flatControl1.AccessibleDescription = resources.GetString("flatControl1.AccessibleDescription");
			this.flatControl1.AccessibleName = resources.GetString("flatControl1.AccessibleName");
			this.flatControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl1.Anchor")));
			this.flatControl1.AutoScroll = ((bool)(resources.GetObject("flatControl1.AutoScroll")));
			this.flatControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl1.AutoScrollMargin")));
			this.flatControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl1.AutoScrollMinSize")));
			this.flatControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl1.BackgroundImage")));
			this.flatControl1.BorderColor = System.Drawing.Color.Gray;
			this.flatControl1.Controls.Add(this.parameterList);
			this.flatControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl1.Dock")));
			this.flatControl1.Enabled = ((bool)(resources.GetObject("flatControl1.Enabled")));
			this.flatControl1.Font = ((System.Drawing.Font)(resources.GetObject("flatControl1.Font")));
			this.flatControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl1.ImeMode")));
			this.flatControl1.Location = ((System.Drawing.Point)(resources.GetObject("flatControl1.Location")));
			this.flatControl1.Name = "flatControl1";
			this.flatControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl1.RightToLeft")));
			this.flatControl1.Size = ((System.Drawing.Size)(resources.GetObject("flatControl1.Size")));
			this.flatControl1.TabIndex = ((int)(resources.GetObject("flatControl1.TabIndex")));
			this.flatControl1.Text = resources.GetString("flatControl1.Text");
			this.flatControl1.Visible = ((bool)(resources.GetObject("flatControl1.Visible")));
			// 
			// parameterList
			// 
			this.parameterList.AccessibleDescription = resources.GetString("parameterList.AccessibleDescription");
			this.parameterList.AccessibleName = resources.GetString("parameterList.AccessibleName");
			this.parameterList.AllowSorting = false;
			this.parameterList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("parameterList.Anchor")));
			this.parameterList.BackColor = System.Drawing.Color.White;
			this.parameterList.BackgroundColor = System.Drawing.Color.White;
			this.parameterList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("parameterList.BackgroundImage")));
			this.parameterList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.parameterList.CaptionFont = ((System.Drawing.Font)(resources.GetObject("parameterList.CaptionFont")));
			this.parameterList.CaptionText = resources.GetString("parameterList.CaptionText");
			this.parameterList.CaptionVisible = false;
			this.parameterList.DataMember = "";
			this.parameterList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("parameterList.Dock")));
			this.parameterList.Enabled = ((bool)(resources.GetObject("parameterList.Enabled")));
			this.parameterList.Font = ((System.Drawing.Font)(resources.GetObject("parameterList.Font")));
			this.parameterList.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.parameterList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("parameterList.ImeMode")));
			this.parameterList.Location = ((System.Drawing.Point)(resources.GetObject("parameterList.Location")));
			this.parameterList.Name = "parameterList";
			this.parameterList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("parameterList.RightToLeft")));
			this.parameterList.RowCount = 4;
			this.parameterList.Size = ((System.Drawing.Size)(resources.GetObject("parameterList.Size")));
			this.parameterList.TabIndex = ((int)(resources.GetObject("parameterList.TabIndex")));
			this.parameterList.Visible = ((bool)(resources.GetObject("parameterList.Visible")));
			// 
			// FrmDebugParameter
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.flatControl1);
			this.Controls.Add(this.mRun);
			this.Controls.Add(this.flatButton1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FrmDebugParameter";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.FrmDebugParameter_Load);
			this.flatControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.parameterList)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public string ObjectName
		{
			get{
				return _objectName;
			}
			set{
				_objectName=value;
			}
		}

		public string MemberName
		{
			get{
				return _memberName;
			}
			set{
				_memberName=value;
			}
		}

		public int Overload
		{
			get{
				return _overload;
			}
			set{
				_overload=value;
			}
		}

        public EnumObjectType ObjectType
		{
			get{
				return _objectType;
			}
			set{
				_objectType=value;
			}
		}

		public DBConnection Connection
		{
			get{
				return _connection;
			}
			set{
				_connection=value;
			}
		}

		/// <summary>
		/// Every element must be a ParameterDefinition, and grid row i is taken to describe element
		/// i both when loading and in GetSQL.
		/// </summary>
		public ArrayList Parameters
		{
			get{
				return _parameters;
			}
			set{
				_parameters=value;
			}
		}
		#region 加载参数

		private void LoadParameter()
		{
			// If the grid already has columns, loading stops here, so a repeated Load does not
			// overwrite values the user has typed.
			if(parameterList.ColCount>0) return;
			if(_parameters!=null)
				parameterList.RowCount=_parameters.Count;
			else
				parameterList.RowCount=0;
			// Bind runs after RowCount is set, giving one grid row per parameter: column 1 is the
			// name, 2 the direction, 3 the data type and 4 the default value.
			parameterList.Bind();

			if(_parameters!=null)
			{
				for(int i=0;i<_parameters.Count;i++)
				{
					ParameterDefinition o=(ParameterDefinition)_parameters[i];
					parameterList[i,1]=o.Name;
					parameterList[i,2]=o.ParameterType;
					// Drops the seven-character "PL/SQL " prefix, so "PL/SQL BOOLEAN" is shown as
					// "BOOLEAN".
					if(o.DataType.StartsWith("PL/SQL "))
						parameterList[i,3]=o.DataType.Substring(7);
					else
						parameterList[i,3]=o.DataType;
					parameterList[i,4]=o.DefaultValue;
				}
			}
		}
		#endregion

		public ArrayList OutParameters
		{
			get{
				return _outParameters;
			}
		}

        #region  返回是否带有擦长度的数据类型
		/// <summary>
		/// 返回是否带有擦长度的数据类型,不带长度的加增省长度
		/// 数据类型无法识别或不需要添加长度返回原数据
		/// </summary>
		/// <param name="dataType"></param>
		/// <returns></returns>
		private string GetFullDataType(string dataType)
		{
			OracleTypeConverter c=new OracleTypeConverter();

			// A type that already has "(", such as "NUMBER(10,2)", is returned unchanged;
			// otherwise, if the converter recognises type T and gives length L, the result is
			// "T(L)".
			int p=dataType.IndexOf("(");

			if(p<0)
			{
				OracleType _to=OracleType.VarChar;
				string _len="";
				bool b=c.Convert(dataType,out _to,out _len);

				if(b && _len!="")
					return dataType +"("+_len+")";
				else
					return dataType;
			}
			else
				return dataType;
		}
		#endregion

		/// <summary>
		/// 根据用户输入的参数数据生成用于测试选择的SQL
		/// </summary>
		/// <returns></returns>
		public string GetSQL()
		{
			string decl="",parameter="",cursorPart="",callStr="",returnPart="",sql="",assignPart="";
			this.OutParameters.Clear();
			for(int i=0;i<parameterList.RowCount;i++)
			{
				ParameterDefinition p=(ParameterDefinition)this._parameters[i];
				// A skipped parameter is left out of the call entirely and gets no variable and no
				// bind.
				if(parameterList.IsChecked(i,5))  //是否启用该参数
				{
					continue;    //跳过
				}
				
				if(p.ParameterType==ParameterDirection.Input || p.ParameterType==ParameterDirection.InputOutput)
				{
					//Input或InputOut的参数，需要输入参数
					decl+="\tvar"+p.Name+" "+this.GetFullDataType(parameterList[i,3].ToString())+";\r\n";
					parameter+="\tvar"+p.Name+" := ";
					// A blank cell becomes null; any other text is pasted in as a PL/SQL
					// expression, so string values must carry their own quotes.
					if(parameterList[i,4].ToString().Trim()=="")
						parameter+="null;";
					else
						parameter+=parameterList[i,4].ToString()+";";
					parameter+="\r\n";
					
					//在调用时，Input和InputOut参数都通过变量传入
					assignPart+=p.Name+"=>var"+p.Name+",";
					if(p.ParameterType==ParameterDirection.InputOutput)
					{
						//当是InputOut参数，而且能生成绑定参数时，需要给参数绑定一个输出参数，否则通过游标返回
						ParameterGenerator pg=new ParameterGenerator(TDSN_TYPE.DSN_ORACLE);
						OracleParameter op=(OracleParameter)pg.GetParameter(p.Name,parameterList[i,3].ToString());
						if(op!=null)
						{
                            // This copy into the bind variable is collected in callStr and emitted
                            // after the call, once the routine has updated the variable.
                            callStr += "\t:" + p.Name + " := var" + p.Name + ";\n";
							this.OutParameters.Add(op);
						}
						else
						{
							cursorPart+="var"+p.Name+",";				 
						}
					}
				}
				else if(p.ParameterType==ParameterDirection.Output)
				{
					ParameterGenerator pg=new ParameterGenerator(TDSN_TYPE.DSN_ORACLE);
					IDbDataParameter op=pg.GetParameter(p.Name,parameterList[i,3].ToString());
					
					//Output参数，能生成绑定参数的直接绑定输出参数
					if(op!=null)
					{
						// A bindable output is passed straight to the routine as a named bind,
						// with no local variable.
						assignPart+=p.Name+"=>:"+p.Name+",";
						this.OutParameters.Add(op);
					}
						//输出参数是游标类型的
					else
					{
						// The declared type here is the raw grid text, with no length added by
						// GetFullDataType.
						decl+="\tvar"+p.Name+" "+parameterList[i,3]+";\r\n";
						assignPart+=p.Name+"=>var"+p.Name+",";
						cursorPart+="var"+p.Name+",";
					}
				}			
				else if(p.ParameterType==ParameterDirection.ReturnValue)
				{
					//Return参数，需要进行输出中获取返回值
					ParameterGenerator pg=new ParameterGenerator(TDSN_TYPE.DSN_ORACLE);
					IDbDataParameter op=pg.GetParameter(p.Name,parameterList[i,3].ToString());
					if(op!=null)
					{
						// The return target is put first so that the call text becomes ":R :=
						// OBJ.MEMBER(...)".
						returnPart+=":"+p.Name+" := ";
						this.OutParameters.Add(op);
					}
					else
					{
						decl+="\tvar"+p.Name+" "+parameterList[i,3]+";\r\n";
						returnPart+="var"+p.Name+" := ";
						cursorPart+="var"+p.Name+",";
					}
				}
			}
			// Example: object PKG, member F, bindable return R, input A with default 5 gives
			// "declare \r\n\tvarA <type>;\r\nbegin\r\n\tvarA := 5;\r\n\t:R :=
			// PKG.F(A=>varA);\r\nend;".
			returnPart+=this._objectName;
			if(_memberName!=null && _memberName!="")
			{
				returnPart+="."+this._memberName;
			}
			returnPart+="(";
			if(assignPart!="")
			{
                // Removes the trailing comma left by the argument loop.
                assignPart = assignPart.TrimEnd(',');
				returnPart+=assignPart;
			}
			returnPart+=");";

			if(decl!="")
			{
				sql+="declare \r\n"+decl;
			}

			sql+="begin\r\n";
			if(parameter!="")
			{
				sql+=parameter;
			}
			
			//返回部分

			sql+="\t"+returnPart+"\r\n";

			if(cursorPart!="")
			{
                // Values that have no bind type are returned as one row selected from dual through
                // the c_out cursor, which is added after all other out parameters.
                sql += "\topen :c_out for select " + cursorPart.TrimEnd(',') + " from dual;\r\n";
				OracleParameter p=new OracleParameter("c_out",OracleType.Cursor);
				p.Direction=ParameterDirection.Output;
				this.OutParameters.Add(p);
			}

			if(callStr!="")
			{
				sql+=callStr;
			}

			sql+="end;";

			return sql;

		}

		private void FrmDebugParameter_Load(object sender, System.EventArgs e)
		{
			// Parameters must already be set when the form loads, because the grid is filled only
			// here.
			this.LoadParameter();
		}



	}
}
