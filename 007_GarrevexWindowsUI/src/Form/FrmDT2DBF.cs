/*
 * Lets the user review and edit column definitions for a new Visual FoxPro table, then turns them
 * into DDL text. The caller sets TypeList, Columns and FileName before showing the form. On load,
 * the grid gets one row per TypeList entry, with names and types filled in, a default length for
 * character columns, and warnings in a notes column. Closing runs Check unless Cancel was pressed,
 * so the form stays open until every row validates. GetCreateSQL then reads the edited grid back
 * and returns a CREATE TABLE statement, with an optional primary-key ALTER TABLE statement passed
 * out separately.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Garrevex.Data;
namespace Garrevex.Windows.UI.Form
{
	//Descript:由 VFP 建立 DBF 档
	public class FrmDT2DBF : System.Windows.Forms.Form
	{

		private ColumnListGrid ColumnsGrid;
		private FlatButton btnOK;
		private TPanel panel1;
		private FlatButton btnCancel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds DT2DBF.VFPDataType values, one per column; its count sets the number of grid rows,
		/// and GetCreateSQL overwrites its entries with the edited types.
		/// </summary>
		private System.Collections.ArrayList _typeList;
		/// <summary>
		/// Indexed in step with _typeList; only ColumnName is read, to seed grid column 1.
		/// </summary>
		private System.Data.DataColumnCollection _columns;
		/// <summary>
		/// Placed in double quotes as the table name in both generated statements.
		/// </summary>
		private string _fileName;
		public FrmDT2DBF()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmDT2DBF));
			this.ColumnsGrid = new ColumnListGrid();
			this.btnOK = new FlatButton();
			this.panel1 = new TPanel();
			this.btnCancel = new FlatButton();
			((System.ComponentModel.ISupportInitialize)(this.ColumnsGrid)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ColumnsGrid
			// 
			this.ColumnsGrid.AllowSorting = false;
			this.ColumnsGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			this.ColumnsGrid.BackColor = System.Drawing.Color.White;
			this.ColumnsGrid.BackgroundColor = System.Drawing.Color.White;
			this.ColumnsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ColumnsGrid.CaptionVisible = false;
			this.ColumnsGrid.DataMember = "";
			this.ColumnsGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.ColumnsGrid.Location = new System.Drawing.Point(1, 1);
			this.ColumnsGrid.Name = "ColumnsGrid";
			this.ColumnsGrid.RowCount = 1;
			this.ColumnsGrid.Size = new System.Drawing.Size(670, 406);
			this.ColumnsGrid.TabIndex = 4;
			// 
			// btnOK
			// 
			this.btnOK.BorderColor = System.Drawing.Color.Gray;
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Location = new System.Drawing.Point(232, 425);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(84, 28);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.BorderColor = System.Drawing.Color.Gray;
			this.panel1.Controls.Add(this.ColumnsGrid);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(672, 408);
			this.panel1.TabIndex = 6;
			// 
			// btnCancel
			// 
			this.btnCancel.BorderColor = System.Drawing.Color.Gray;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Location = new System.Drawing.Point(359, 426);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(84, 28);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// FrmDT2DBF
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 467);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmDT2DBF";
			this.Text = "FrmDT2DBF";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmDT2DBF_Closing);
			this.Load += new System.EventHandler(this.FrmDT2DBF_Load);
			((System.ComponentModel.ISupportInitialize)(this.ColumnsGrid)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region 属性
		public System.Collections.ArrayList TypeList
		{
			get
			{
				return _typeList;
			}
			set
			{
				_typeList = value;
			}

		}
		public DataColumnCollection Columns
		{
			get
			{
				return _columns;
			}
			set
			{
				_columns = value;
			}

		}
		public string FileName
		{
			get
			{
				return _fileName;
			}
			set
			{
				_fileName = value;
			}

		}
		#endregion
		#region 方法
		/// <summary>
		/// Stops at the first bad row: it shows a message, moves the current cell to that row's
		/// name column, and returns false. Names must pass the MDXFOX naming rule, have at most 10
		/// characters, and be unique; the Hashtable lookup is case-sensitive.
		/// </summary>
		public bool Check()
		{
			Garrevex.Data.DDL.NameConvention nc = new Garrevex.Data.DDL.NameConvention(Garrevex.Common.TDSN_TYPE.MDXFOX);
			Hashtable htName = new Hashtable();
			for (int i = 0; i < this.ColumnsGrid.RowCount; i++)
			{
				//栏位检查
				string name = this.ColumnsGrid.GetGridValue(i, 1).ToString();
				if (!nc.IsValid(name))
				{
					MessageBox.Show(this, "The column name at row " + (i + 1).ToString() + " is invalid!", "Information");
					DataGridCell dc = new DataGridCell(i, 1);
					this.ColumnsGrid.CurrentCell = dc;
					return false;
				}
				if (name.Length > 10)
				{
					MessageBox.Show(this, "Length of column name at row " + (i + 1).ToString() + " is greater than 10!", "Information");
					DataGridCell dc = new DataGridCell(i, 1);
					this.ColumnsGrid.CurrentCell = dc;
					return false;
				}

				//类型检查
				try
				{
					// The type text is parsed case-insensitively, so "C" and "c" are both
					// accepted.
					Enum.Parse(typeof(DT2DBF.VFPDataType), this.ColumnsGrid.GetGridValue(i, 2).ToString(), true);
				}
				catch
				{
					MessageBox.Show(this, "Datatype at row " + (i + 1).ToString() + " is invalid!", "Information");
					DataGridCell dc = new DataGridCell(i, 1);
					this.ColumnsGrid.CurrentCell = dc;
					return false;
				}

				//重复检查
				if (htName.Contains(name))
				{
					MessageBox.Show(this, "Column Name at row " + (i + 1).ToString() + " exists!", "Information!");
					DataGridCell dc = new DataGridCell(i, 1);
					this.ColumnsGrid.CurrentCell = dc;
					return false;
				}
				htName.Add(name, name);
			}
			return true;
		}
		/// <summary>
		/// Expects _typeList to hold at least RowCount entries, which Load ensures by sizing the
		/// grid from it. Example: rows "id"/i with column 5 checked and "nm"/c/20 unchecked produce
		/// Create Table "f"\n (id i,\nnm c(20) null\n).
		/// </summary>
		public string GetCreateSQL(out string pkSQL)
		{
			//获得类型
			for (int i = 0; i < ColumnsGrid.RowCount; i++)
			{
				this._typeList[i] = (DT2DBF.VFPDataType)Enum.Parse(typeof(DT2DBF.VFPDataType), this.ColumnsGrid.GetGridValue(i, 2).ToString(), true);
			}

			//获得 CreateTable Script
			string strSQL = "Create Table \"" + this._fileName + "\"\n (";
			for (int i = 0; i < this._typeList.Count; i++)
			{
				DT2DBF.VFPDataType type = (DT2DBF.VFPDataType)_typeList[i];
				strSQL += ColumnsGrid.GetGridValue(i, 1).ToString() + " ";
				if (type == DT2DBF.VFPDataType.c)
				{
					// Only character columns carry a length, taken from grid column 3.
					strSQL += type.ToString() + "(" + ColumnsGrid.GetGridValue(i, 3).ToString() + ")";
				}
				else
				{
					strSQL += type.ToString();
				}
				
				// A checked column 5 leaves the column without the " null" suffix.
				if (!ColumnsGrid.IsChecked(i,5))
				{
					strSQL += " null";
				}

				if (i == this._typeList.Count - 1)
				{
					strSQL += "\n";
				}
				else
				{
					strSQL += ",\n";
				}
			}
			strSQL += ")";

			//获得 PK SQL
			System.Collections.SortedList pkCols = new System.Collections.SortedList();
			for (int i = 0; i < this.ColumnsGrid.RowCount; i++)
			{
				bool b= (bool)ColumnsGrid.GetGridValue(i,7);
				if (b)
				{
					// Keys are the order values in column 8, so the SortedList emits key columns
					// in that order; two key rows with the same order value make Add throw.
					pkCols.Add(ColumnsGrid.GetGridValue(i,8),ColumnsGrid.GetGridValue(i,1));
				}
			}
			pkSQL = "";
			if (pkCols.Count > 0)
			{
				pkSQL = "Alter Table \"" + this._fileName + "\" Add Primary Key (";
				// Each key is cast to int, so column 8 must hold integers.
				foreach (int key in pkCols.Keys)
				{
					pkSQL +=  pkCols[key] + ",";
				}
				pkSQL = pkSQL.TrimEnd(new char[] { ',' });
				pkSQL += ")";
			}
			return strSQL;
		}
		#endregion
		#region 事件
		private void FrmDT2DBF_Load(object sender, System.EventArgs e)
		{
			this.ColumnsGrid.Bind();
			// Must run after Bind and before the TableStyles indexing below, which assumes at
			// least ten column styles.
			this.ColumnsGrid.RowCount = this._typeList.Count;
			// Zero width hides columns 4, 6, 7 and 8 while keeping their values readable.
			ColumnsGrid.TableStyles[0].GridColumnStyles[6].Width = 0;
			ColumnsGrid.TableStyles[0].GridColumnStyles[4].Width = 0;
			ColumnsGrid.TableStyles[0].GridColumnStyles[0].Width = 20;
			ColumnsGrid.TableStyles[0].GridColumnStyles[0].ReadOnly = true;
			ColumnsGrid.TableStyles[0].GridColumnStyles[2].Width = 55;
			ColumnsGrid.TableStyles[0].GridColumnStyles[3].Width = 40;
			ColumnsGrid.TableStyles[0].GridColumnStyles[5].Width = 55;
			ColumnsGrid.TableStyles[0].GridColumnStyles[7].Width = 0;
			ColumnsGrid.TableStyles[0].GridColumnStyles[8].Width = 0;
			ColumnsGrid.TableStyles[0].GridColumnStyles[9].Width = 300;
			this.ColumnsGrid.AddDataType(Garrevex.Common.TDSN_TYPE.MDXFOX);
			for (int i = 0; i < this._typeList.Count; i++)
			{
				ColumnsGrid.SetGridValue(i, 1, this._columns[i].ColumnName);
				if (this._columns[i].ColumnName.Length > 10)
				{
					this.ColumnsGrid.SetGridValue(i, 9, "The column name's length is greater than 10!");
				}
				ColumnsGrid.SetGridValue(i, 2, this._typeList[i].ToString());
				if ((DT2DBF.VFPDataType)_typeList[i] == DT2DBF.VFPDataType.c)
				{
					ColumnsGrid.SetGridValue(i, 3, 200);
					// Appends to any length warning already written in column 9, so both notes can
					// appear together.
					ColumnsGrid.SetGridValue(i, 9, ColumnsGrid.GetGridValue(i, 9).ToString() + "Please set length. The default length is 200");
				}
			}
		}

		/// <summary>
		/// Set only by Cancel, whose click handler runs before the close is attempted, so Cancel
		/// closes without validation.
		/// </summary>
		bool forceClose = false;
		private void FrmDT2DBF_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!forceClose && !Check())
				e.Cancel = true;
			// Reset after every attempt, so a later close by OK or the window's close box
			// validates again.
			forceClose = false;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			forceClose = false;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			forceClose = true;
		}

		#endregion
	}
}
