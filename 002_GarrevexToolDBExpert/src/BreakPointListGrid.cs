/*
 * Defines a breakpoint list grid on top of StringGrid. Bind adds seven columns to the inherited
 * table DT and pairs each with a column style in the inherited dgts. Each style's header comes
 * from a resource string named after the column plus ".Text". Bind then replaces any existing rows
 * with the same number of blank, numbered rows and installs the table style sorted by ID.
 */
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Garrevex.Windows.UI;
using System.Resources;

namespace Garrevex.Tool.DBExpert.Form
{
	/// <summary>
	/// BreakPointListGrid 的摘要说明。
	/// </summary>
	public class BreakPointListGrid:StringGrid
	{
		/// <summary>
		/// Positions of the columns in the order Bind adds them; CodeIndex is 4 because Code is the
		/// fifth column added.
		/// </summary>
		public const int IDIndex=0;
		public const int OwnerIndex=1;
		public const int NameIndex=2;
		public const int LineIndex=3;
		public const int CodeIndex=4;				
		public const int PointNumberIndex=5;
		public const int NamespaceIndex=6;

		/// <summary>
		/// Built from the runtime type, so header lookups use the resources of whatever concrete
		/// grid class is created.
		/// </summary>
		private ResourceManager res;

		public BreakPointListGrid()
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

			dtc=new DataColumn("Owner",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName=dtc.ColumnName;
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.ReadOnly=true;
			dtts.Width=100;
			dgts.GridColumnStyles.Add(dtts);

			dtc=new DataColumn("Name",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName=dtc.ColumnName;
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.ReadOnly=true;
			dtts.Width=100;
			dgts.GridColumnStyles.Add(dtts);

			dtc=new DataColumn("Line",typeof(int));
			dtc.DefaultValue="0";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName=dtc.ColumnName;
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.ReadOnly=true;
			dtts.Width=60;
			dgts.GridColumnStyles.Add(dtts);
            
			dtc=new DataColumn("Code",typeof(string));
			dtc.DefaultValue="";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName=dtc.ColumnName;
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.ReadOnly=true;
			dtts.Width=200;
			dgts.GridColumnStyles.Add(dtts);
            		
			dtc=new DataColumn("PointNumber",typeof(int));
			dtc.DefaultValue="0";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName=dtc.ColumnName;
			dtts.HeaderText=res.GetString(dtc.ColumnName+".Text");
			dtts.ReadOnly=true;
			dtts.Width=60;
			dgts.GridColumnStyles.Add(dtts);			
						
			// The data column is named NamespaceIndex, not Namespace; its zero width and empty
			// header keep it out of view while it still holds a value for each row.
			dtc=new DataColumn("NamespaceIndex",typeof(int));
			dtc.DefaultValue="0";
			DT.Columns.Add(dtc);
			dtts=new DataGridTextBoxColumnExt();
			dtts.MappingName=dtc.ColumnName;
			dtts.HeaderText="";
			dtts.ReadOnly=true;
			dtts.Width=0;
			dgts.GridColumnStyles.Add(dtts);			


			// Existing rows are only counted, and each is replaced by a fresh row of defaults;
			// three old rows become rows with IDs 1, 2 and 3 and empty Owner, Name and Code.
			int _RowCount=DT.Rows.Count;
			DT.Rows.Clear();

			this.RowHeaderWidth=20;

			for (int i=0;i<_RowCount;i++)
			{
				DataRow dr=DT.NewRow();
				dr[0]=i+1;
				DT.Rows.Add(dr);				
			}
			
			// Removes the grid's blank new-row line, so users cannot append rows through the view.
			DT.DefaultView.AllowNew=false;
			this.TableStyles.Clear();
			this.TableStyles.Add(dgts);

			DT.DefaultView.Sort="ID";
		}
	}
}
