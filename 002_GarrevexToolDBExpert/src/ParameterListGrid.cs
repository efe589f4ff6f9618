/*
 * Builds the column layout of a parameter list grid on StringGrid. Bind adds ID, Name, Direction,
 * DataType, Value and a Mask check column to the inherited table DT, each with a column style in
 * dgts headed by the resource string for the column name plus ".Text". Name is the only style set
 * read-only, and Direction uses a drop-down list. The row rebuild is wrapped in Unbind and Rebind.
 */
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using Garrevex.Windows.UI;
using Garrevex.Common;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// ParameterListGrid 的摘要说明。
	/// </summary>
	public class ParameterListGrid:StringGrid
	{
		public const int IDIndex=0;
		public const int NameIndex=1;
		public const int DirectionIndex=2;
		public const int DataTypeIndex=3;
		public const int ValueIndex=4;
		/// <summary>
		/// Indexes the column named Mask, which stores the flag shown as a check box.
		/// </summary>
		public const int DisableIndex=5;

		private ResourceManager res;

		public ParameterListGrid()
		{			
			res=new ResourceManager(this.GetType());
		}


		public override void Bind()
		{
			//Init
			DataColumn dtc=new DataColumn("ID",typeof(int));
			dtc.AutoIncrement=true;
			dtc.AutoIncrementSeed=1;
			dtc.AutoIncrementStep=1;
			DT.Columns.Add(dtc);
			DataGridColumnStyle dtts=new DataGridTextBoxColumnExt();
			dtts.ReadOnly=false;
			dtts.MappingName="ID";
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.Width=20;
			dgts.GridColumnStyles.Add(dtts);

			dtc=new DataColumn("Name",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName="Name";
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.ReadOnly=true;
			dtts.Width=100;
			dgts.GridColumnStyles.Add(dtts);

			dtc=new DataColumn("Direction",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			// Offers the enum names Input, Output, InputOutput and ReturnValue; the chosen text is
			// stored as a string, not as a ParameterDirection value.
			TStringList peList=new TStringList();
			peList.Add(ParameterDirection.Input.ToString());
			peList.Add(ParameterDirection.Output.ToString());
			peList.Add(ParameterDirection.InputOutput.ToString());
			peList.Add(ParameterDirection.ReturnValue.ToString());			
			dtts=new DataGridDropDownListColumn(peList);
			dtts.MappingName="Direction";
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.Width=60;
			dtts.ReadOnly=false;
			dgts.GridColumnStyles.Add(dtts);


			dtc=new DataColumn("DataType",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName="DataType";
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.Width=100;
			dgts.GridColumnStyles.Add(dtts);


			dtc=new DataColumn("Value",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName="Value";
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.Width=200;
			dgts.GridColumnStyles.Add(dtts);

			dtc=new DataColumn("Mask",typeof(bool));
			dtc.DefaultValue=false;
			DT.Columns.Add(dtc);
			// AllowNull false with a false default keeps each cell strictly true or false, with no
			// third null state.
			dtts=new DataGridBoolColumn();
			((DataGridBoolColumn)dtts).AllowNull=false;
			dtts.MappingName="Mask";
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.Width=60;
			dgts.GridColumnStyles.Add(dtts);


			int _RowCount=DT.Rows.Count;
			DT.Rows.Clear();
			// Unbind's result is handed back to Rebind once the blank rows, numbered 1 to the old
			// row count, have been added.
			bool unbound=Unbind();

			this.RowHeaderWidth=20;

			for (int i=0;i<_RowCount;i++)
			{
				DataRow dr=DT.NewRow();
				dr[0]=i+1;
				DT.Rows.Add(dr);				
			}
			Rebind(unbound);
			
			DT.DefaultView.AllowNew=false;
			this.TableStyles.Clear();
			this.TableStyles.Add(dgts);

			DT.DefaultView.Sort="ID";
		}
	}
}
