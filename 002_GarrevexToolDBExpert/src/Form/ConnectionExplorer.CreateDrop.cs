using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Crownwood.Magic.Docking;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Common;
using Crownwood.Magic.Menus;

using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DDL;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Windows.UI.SQLEditor.Template;

using TabPage = Crownwood.Magic.Controls.TabPage;

namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer : System.Windows.Forms.UserControl
	{
		#region CreateObjectByTemplate
		private void CreateObjectByTemplate(object sender, System.EventArgs e)
		{			
			string DbOrSchema=this.GetPrefixOfObject(this.tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			ClsNodeType.EnumNodeType nodeType=GetChildNodeType(tvConnection.SelectedNode);

			TplReader Reader=new TplReader(NDT.DSN_TYPE);

			string tempKey;
			if(nodeType==ClsNodeType.EnumNodeType.SelfFunction)
				tempKey="Function";
			else
				tempKey=nodeType.ToString();

			TplReader.TemplateSQL tplSQL=Reader.GetStatement(
				"DDL",
				tempKey);

			FrmTemplateWizard frmTplWizard=new FrmTemplateWizard();
			frmTplWizard.DSN_TYPE=NDT.DSN_TYPE;
			frmTplWizard.TplSQL=tplSQL;
			frmTplWizard.Parameters.Add("DBOrSchema","");
			frmTplWizard.Parameters.Add("Connection",NDT.Connection);

			if(frmTplWizard.ShowDialog()==DialogResult.OK)
			{
				FrmSQLEditor editor			= new FrmSQLEditor(++currentEditorIndex);
				editor.Connection			= NDT.Connection;
				OleCSNInfo info				= NDT.Connection.GetOleCSNInfo();
				editor.DSN_TYPE				= info.DSNType;
				editor.MainTitle			= info.DataSourceName;
                
				int startIndex, endIndex;
				editor.SQL					= frmTplWizard.GetSQL(out startIndex, out endIndex);

				TabPage newPage				= GetNewTabPage();
				BindEventHandler(editor, newPage);

				CancelEventArgs ee			= new CancelEventArgs(false);                
				MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
				newPage.Controls.Add(editor);
				newPage.Title				= editor.Text;
                
				this.ResizeForm(editor, newPage);
			}
		}
		#endregion

		#region DropColumn
		private void DropColumn(object sender, System.EventArgs e)
		{
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);
			string TableName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent)+tvConnection.SelectedNode.Parent.Parent.Text;

			NameConvention nameCov=new NameConvention(NDT.DSN_TYPE);
			string ColumnName=nameCov.GetColumnName(tvConnection.SelectedNode.Text);

			if(MessageBox.Show(
				this.ParentForm,
				@"Drop Column "+ColumnName+" of "+TableName+"?",
				MessageboxTitle.Title.Question,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1
				)==DialogResult.Yes)
			{
				try
				{
					if(NDT.DSN_TYPE==TDSN_TYPE.DSN_INFORMIX)
						NDT.Connection.CEO.Execute("Alter Table "+TableName+" Drop "+ColumnName);
					else
						NDT.Connection.CEO.Execute("Alter Table "+TableName+" Drop column "+ColumnName);

					TreeNode selectTreeNode=tvConnection.SelectedNode.Parent;
					tvConnection.SelectedNode.Remove();
					tvConnection.SelectedNode=selectTreeNode;
				}
				catch(Exception ex)
				{
					ExceptionDialog.Show("Can't drop column","Error",ex);
				}
			}
		}
		#endregion



		#region DropIdx_FK_TR
		private void DropIdx_FK_TR(object sender, System.EventArgs e)
		{
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent);
			string TableName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent)+tvConnection.SelectedNode.Parent.Parent.Text;

			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			#region Drop Index
			if(NDT.NodeType==ClsNodeType.EnumNodeType.Index)
			{
				int pos=tvConnection.SelectedNode.Text.IndexOf("=>");
				if(pos>0)
				{
					string IndexName=tvConnection.SelectedNode.Text.Substring(0,pos);
					if(MessageBox.Show(
						this.ParentForm,
						@"Drop Index "+IndexName+" of "+TableName+"?",
						MessageboxTitle.Title.Question,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1
						)==DialogResult.Yes)
					{
						try
						{
						switch(NDT.DSN_TYPE)
						{
							case TDSN_TYPE.DSN_ORACLE:
								IndexName=DbOrSchema+IndexName;
								NDT.Connection.CEO.Execute("Drop Index "+IndexName);
								break;
							case TDSN_TYPE.DSN_MSSQL:
							case TDSN_TYPE.DSN_INFORMIX:
								IndexName=TableName+"."+IndexName;
								NDT.Connection.CEO.Execute("Drop Index "+IndexName);
								break;
							case TDSN_TYPE.DSN_MYSQL:
								NDT.Connection.CEO.Execute("alter table "+TableName+" drop index "+IndexName);
								break;
							default:
								return;
						}

						TreeNode selectTreeNode=tvConnection.SelectedNode.Parent;
						tvConnection.SelectedNode.Remove();
						tvConnection.SelectedNode=selectTreeNode;
						}
						catch(Exception ex)
						{
							ExceptionDialog.Show("Can't drop index","Error",ex);
						}
					}
				}
			}
				#endregion

				#region Drop FK
			else if(NDT.NodeType==ClsNodeType.EnumNodeType.ForeignKey)
			{
				int pos=tvConnection.SelectedNode.Text.IndexOf(@" on (");
				if(pos>0)
				{
					string FK=tvConnection.SelectedNode.Text.Substring(0,pos);
					if(MessageBox.Show(
						this.ParentForm,
						@"Drop Foreign Key "+FK+" of "+TableName+"?",
						MessageboxTitle.Title.Question,
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1
						)==DialogResult.Yes)
					{
						try
						{
							NDT.Connection.CEO.Execute(@"Alter Table "+TableName+@" Drop constraint "+FK);

							TreeNode selectTreeNode=tvConnection.SelectedNode.Parent;
							tvConnection.SelectedNode.Remove();
							tvConnection.SelectedNode=selectTreeNode;
						}
						catch(Exception ex)
						{
							ExceptionDialog.Show("Can't drop foreign key","Error",ex);
						}
					}
				}
			}
				#endregion

				#region Drop Trigger
			else if(NDT.NodeType==ClsNodeType.EnumNodeType.Trigger)
			{
				string trigger=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent.Parent)+tvConnection.SelectedNode.Text;
				if(MessageBox.Show(
					this.ParentForm,
					@"Drop Trigger "+trigger+" of "+TableName+"?",
					MessageboxTitle.Title.Question,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1
					)==DialogResult.Yes)
				{
					try
					{
						NDT.Connection.CEO.Execute(@"Drop Trigger "+trigger);

						TreeNode selectTreeNode=tvConnection.SelectedNode.Parent;
						tvConnection.SelectedNode.Remove();
						tvConnection.SelectedNode=selectTreeNode;
					}
					catch(Exception ex)
					{
						ExceptionDialog.Show("Can't drop trigger","Error",ex);
					}
				}
			}
			#endregion
		}
		#endregion

        private void CurrentTabControl_ClosePressed(object sender,EventArgs e)
		{
		}

		private void editor_MaximumSizeChanged(object sender, System.EventArgs e)
		{            
			((System.Windows.Forms.Form)sender).Show();
		}

		private void newPage_Resize(object sender, System.EventArgs e)
		{
			TabPage p					= (TabPage)sender;
			p.Controls[0].Width			= p.Width;
			p.Controls[0].Height        = p.Height;
		}

		#region PK

		#region AddPrimaryKey(object sender, System.EventArgs e)
		private void AddPrimaryKey(object sender, System.EventArgs e)
		{			
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			TplReader Reader=new TplReader(NDT.DSN_TYPE);
			TplReader.TemplateSQL tplSQL=Reader.GetStatement(
				"DDL For Table",
				"Primary Key");

			FrmTemplateWizard frmTplWizard=new FrmTemplateWizard();
			frmTplWizard.DSN_TYPE=NDT.DSN_TYPE;
			frmTplWizard.TplSQL=tplSQL;
			string ObjectName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent)+tvConnection.SelectedNode.Parent.Text;
			frmTplWizard.Parameters.Add("ObjectName",ObjectName);
			frmTplWizard.Parameters.Add("PKName","PK_"+tvConnection.SelectedNode.Parent.Text);
			frmTplWizard.Parameters.Add("DBOrSchema",this.GetDbOrSchema(tvConnection.SelectedNode.Parent));
			frmTplWizard.Parameters.Add("Connection",NDT.Connection);

			if(frmTplWizard.ShowDialog()==DialogResult.OK)
			{
				FrmSQLEditor editor			= new FrmSQLEditor(++currentEditorIndex);
				editor.Connection			= NDT.Connection;
				OleCSNInfo info				= NDT.Connection.GetOleCSNInfo();
				editor.DSN_TYPE				= info.DSNType;
				editor.MainTitle			= info.DataSourceName;
                
				int startIndex, endIndex;
				editor.SQL					= frmTplWizard.GetSQL(out startIndex, out endIndex);

				TabPage newPage				= GetNewTabPage();
				BindEventHandler(editor, newPage);

				CancelEventArgs ee			= new CancelEventArgs(false);                
				MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
				newPage.Controls.Add(editor);
				newPage.Title				= editor.Text;
                
				this.ResizeForm(editor, newPage);
			}
		}
		#endregion

		#region DropPrimaryKey
		private void DropPrimaryKey(object sender, System.EventArgs e)
		{
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			TplReader Reader=new TplReader(NDT.DSN_TYPE);
			TplReader.TemplateSQL tplSQL;
			if(NDT.DSN_TYPE==TDSN_TYPE.DSN_MYSQL || NDT.DSN_TYPE==TDSN_TYPE.DSN_ORACLE)
			{
				tplSQL=Reader.GetStatement(
					"DDL For Table",
					"Drop Primary Key");
			}
			else
			{
				tplSQL=Reader.GetStatement(
					"DDL For Table",
					"Drop Constraint");
			}

			FrmTemplateWizard frmTplWizard=new FrmTemplateWizard();
			frmTplWizard.DSN_TYPE=NDT.DSN_TYPE;
			frmTplWizard.TplSQL=tplSQL;
			string ObjectName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent)+tvConnection.SelectedNode.Parent.Text;
			frmTplWizard.Parameters.Add("ObjectName",ObjectName);

			if(NDT.DSN_TYPE==TDSN_TYPE.DSN_MSSQL || NDT.DSN_TYPE==TDSN_TYPE.DSN_INFORMIX)
			{
				PrimaryKeyDDL ddl		= new PrimaryKeyDDL(ObjectName, NDT.Connection);
				string pkName			= ddl.GetPKName();
				frmTplWizard.Parameters.Add("ConstraintName",pkName);
			}
			frmTplWizard.Parameters.Add("DBOrSchema",this.GetDbOrSchema(tvConnection.SelectedNode.Parent));
			frmTplWizard.Parameters.Add("Connection",NDT.Connection);
			
			
			if(frmTplWizard.ShowDialog()==DialogResult.OK)
			{
				FrmSQLEditor editor			= new FrmSQLEditor(++currentEditorIndex);
				editor.Connection			= NDT.Connection;
				OleCSNInfo info				= NDT.Connection.GetOleCSNInfo();
				editor.DSN_TYPE				= info.DSNType;
				editor.MainTitle			= info.DataSourceName;
                
				int startIndex, endIndex;
				editor.SQL					= frmTplWizard.GetSQL(out startIndex, out endIndex);

				TabPage newPage				= GetNewTabPage();
				BindEventHandler(editor, newPage);

				CancelEventArgs ee=new CancelEventArgs(false);                
				MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
				newPage.Controls.Add(editor);
				newPage.Title				= editor.Text;
                
				this.ResizeForm(editor, newPage);
			}
		}
		#endregion
		#endregion



		#region CreateIndex(object sender, System.EventArgs e)
		private void CreateIndex(object sender, System.EventArgs e)
		{
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			TplReader Reader=new TplReader(NDT.DSN_TYPE);
			TplReader.TemplateSQL tplSQL=Reader.GetStatement(
				"DDL For Table",
				"Index");

			FrmTemplateWizard frmTplWizard=new FrmTemplateWizard();
			frmTplWizard.DSN_TYPE=NDT.DSN_TYPE;
			frmTplWizard.TplSQL=tplSQL;
			string ObjectName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent)+tvConnection.SelectedNode.Parent.Text;
			frmTplWizard.Parameters.Add("ObjectName",ObjectName);
			frmTplWizard.Parameters.Add("DBOrSchema",this.GetDbOrSchema(tvConnection.SelectedNode.Parent));
			frmTplWizard.Parameters.Add("Connection",NDT.Connection);

			if(frmTplWizard.ShowDialog()==DialogResult.OK)
			{
				FrmSQLEditor editor			= new FrmSQLEditor(++currentEditorIndex);
				editor.Connection			= NDT.Connection;
				OleCSNInfo info				= NDT.Connection.GetOleCSNInfo();
				editor.DSN_TYPE				= info.DSNType;
				editor.MainTitle			= info.DataSourceName;
                
				int startIndex, endIndex;
				editor.SQL					= frmTplWizard.GetSQL(out startIndex, out endIndex);

				TabPage newPage				= GetNewTabPage();
				BindEventHandler(editor, newPage);

				CancelEventArgs ee			= new CancelEventArgs(false);                
				MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
				newPage.Controls.Add(editor);
				newPage.Title				= editor.Text;
                
				this.ResizeForm(editor, newPage);
			}
		}
		#endregion

		#region CreateTrigger(object sender, System.EventArgs e)
		private void CreateTrigger(object sender, System.EventArgs e)
		{
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			TplReader Reader=new TplReader(NDT.DSN_TYPE);
			TplReader.TemplateSQL tplSQL=Reader.GetStatement(
				"DDL For Table",
				"Trigger");

			FrmTemplateWizard frmTplWizard=new FrmTemplateWizard();
			frmTplWizard.DSN_TYPE=NDT.DSN_TYPE;
			frmTplWizard.TplSQL=tplSQL;
			string ObjectName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent)+tvConnection.SelectedNode.Parent.Text;
			frmTplWizard.Parameters.Add("TableName",ObjectName);
			frmTplWizard.Parameters.Add("DBOrSchema",this.GetDbOrSchema(tvConnection.SelectedNode.Parent));
			frmTplWizard.Parameters.Add("Connection",NDT.Connection);

			if(frmTplWizard.ShowDialog()==DialogResult.OK)
			{
				FrmSQLEditor editor			= new FrmSQLEditor(++currentEditorIndex);
				editor.Connection			= NDT.Connection;
				OleCSNInfo info				= NDT.Connection.GetOleCSNInfo();
				editor.DSN_TYPE				= info.DSNType;
				editor.MainTitle			= info.DataSourceName;
                
				int startIndex, endIndex;
				editor.SQL					= frmTplWizard.GetSQL(out startIndex, out endIndex);

				TabPage newPage				= GetNewTabPage();
				BindEventHandler(editor, newPage);

				CancelEventArgs ee			= new CancelEventArgs(false);                
				MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
				newPage.Controls.Add(editor);
				newPage.Title				= editor.Text;
                
				this.ResizeForm(editor, newPage);
			}
		}
		#endregion

		#region CreateForeignKey(object sender, System.EventArgs e)
		private void CreateForeignKey(object sender, System.EventArgs e)
		{
			string DbOrSchema=this.GetPrefixOfObject(tvConnection.SelectedNode);
			NodeData NDT=this.GetNodeData(tvConnection.SelectedNode);

			TplReader Reader=new TplReader(NDT.DSN_TYPE);
			TplReader.TemplateSQL tplSQL=Reader.GetStatement(
				"DDL For Table",
				"Foreign Key");



			FrmTemplateWizard frmTplWizard=new FrmTemplateWizard();
			frmTplWizard.DSN_TYPE=NDT.DSN_TYPE;
			frmTplWizard.TplSQL=tplSQL;
			string ObjectName=this.GetPrefixOfObject(tvConnection.SelectedNode.Parent)+tvConnection.SelectedNode.Parent.Text;
			frmTplWizard.Parameters.Add("ObjectName",ObjectName);
			frmTplWizard.Parameters.Add("DBOrSchema",this.GetDbOrSchema(tvConnection.SelectedNode.Parent));
			frmTplWizard.Parameters.Add("Connection",NDT.Connection);

			if(frmTplWizard.ShowDialog()==DialogResult.OK)
			{
				FrmSQLEditor editor			= new FrmSQLEditor(++currentEditorIndex);
				editor.Connection			= NDT.Connection;
				OleCSNInfo info				= NDT.Connection.GetOleCSNInfo();
				editor.DSN_TYPE				= info.DSNType;
				editor.MainTitle			= info.DataSourceName;
                
				int startIndex, endIndex;
				editor.SQL					= frmTplWizard.GetSQL(out startIndex, out endIndex);

				TabPage newPage				= GetNewTabPage();
				BindEventHandler(editor, newPage);

				CancelEventArgs ee			= new CancelEventArgs(false);                
				MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));
				newPage.Controls.Add(editor);
				newPage.Title				= editor.Text;
                
				this.ResizeForm(editor, newPage);
			}
		}
		#endregion



		#region CreateExplainer(object sender, System.EventArgs e)
		private void CreateExplainer(object sender, System.EventArgs e)
		{
			if(this.tvConnection.SelectedNode.Tag is NodeData)
			{
#if Viewer_Version
#else
				NodeData ND=(NodeData)this.tvConnection.SelectedNode.Tag;
				this.CreateExplainer(ND.Connection);
#endif
			}
		}
		#endregion

		#region Class NodeData
		private struct NodeData
		{
			public ClsNodeType.EnumNodeType NodeType;
			public Garrevex.Data.DBConnection Connection;
			public TDSN_TYPE DSN_TYPE;
			public ConnectionInfo ExtendData;
			public object Tag;

			public NodeData Clone()
			{
				NodeData ND=new NodeData();
				ND.NodeType=this.NodeType;
				ND.Connection=this.Connection;
				ND.DSN_TYPE=this.DSN_TYPE;
				ND.ExtendData=this.ExtendData;

				return ND;
			}
		}
		#endregion
	}
}
