/*
 * Holds three pieces of the SQL builder's UI: a container pairing copied grid data with the grid
 * type it came from, a parameter grid, and a property-grid editor for script options.
 * ParameterListGrid.Bind builds the grid's table schema and column styles together, so each column
 * index constant matches the order columns are added. SQLOptionEditor shows a modal option dialog
 * from a property grid and hands back the edited script option only when the dialog is confirmed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using Garrevex.Common;
using Garrevex.Windows.UI;

namespace Garrevex.Tool.SQLBuilder.Control
{
	/// <summary>
	/// GridClipData 객체는 DataGrid의 복사 클립보드 데이터
	/// 클래스.
	/// </summary>
	public class GridClipData
	{
		/// <summary>
		/// 클립 데이터를 복사한 그리드의 타입.
		/// </summary>
		public Type GridType;
		/// <summary>
		/// DataGrid 복사 Data.
		/// </summary>
		public System.Data.DataTable ClipData;
		/// <summary>
		/// Stores both values as given; it checks neither for null nor whether the table matches
		/// the grid type.
		/// </summary>
		public GridClipData(System.Type gridType, DataTable clipData)
		{
			GridType = gridType;
			ClipData = clipData;
		}
	}

	#region ParameterListGrid 파라메터 리스트 그리드
	/// <summary>
	/// ParameterListGrid 입력 파라메터 그리드 컨트롤
	/// 파라메터 설정을 위하여 SQL 파일 편집기에서 사용.
	/// </summary>
	public class ParameterListGrid : StringGrid
	{
		/// <summary>
		/// These positions follow the order Bind adds columns to DT, so index 5 is the Mask column.
		/// </summary>
		public const int IDIndex = 0;
		public const int NameIndex = 1;
		public const int DirectionIndex = 2;
		public const int DataTypeIndex = 3;
		public const int ValueIndex = 4;
		public const int DisableIndex = 5;

		private System.Resources.ResourceManager res;

		public ParameterListGrid()
		{
			// Resources are looked up by this grid's runtime type, so a subclass reads its own
			// resource set.
			res = new System.Resources.ResourceManager(this.GetType());
		}

		/// <summary>
		/// DataGrid를 정의하는 메소드.
		/// </summary>
		public override void Bind()
		{
			DataColumn dc;

			// Index
			dc = new DataColumn("ID", typeof(System.Int32));
			dc.AutoIncrement = true;
			dc.AutoIncrementSeed = 1;
			dc.AutoIncrementStep = 1;
			this.DT.Columns.Add(dc);

			DataGridColumnStyle gc1 = new DataGridTextBoxColumnExt();
			gc1.ReadOnly = false;
			gc1.MappingName = "ID";
			// Header text comes from the resource key "<column name>.Text", here "ID.Text".
			gc1.HeaderText = res.GetString(dc.ColumnName + ".Text");
			gc1.Width = 20;
			this.dgts.GridColumnStyles.Add(gc1);

			// Name
			dc = new DataColumn("Name", typeof(System.String));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);

			DataGridColumnStyle gc2 = new DataGridTextBoxColumnExt();
			gc2.MappingName = "Name";
			gc2.HeaderText = res.GetString(dc.ColumnName + ".Text");
			gc2.ReadOnly = true;
			gc2.Width = 100;
			this.dgts.GridColumnStyles.Add(gc2);

			// Direction
			dc = new DataColumn("Direction", typeof(System.String));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);

			// The drop-down offers the names of four ParameterDirection values, so Direction
			// stores names like "Input" as text.
			TStringList al = new TStringList();
			al.Add(System.Data.ParameterDirection.Input.ToString());
			al.Add(System.Data.ParameterDirection.Output.ToString());
			al.Add(System.Data.ParameterDirection.InputOutput.ToString());
			al.Add(System.Data.ParameterDirection.ReturnValue.ToString());

			DataGridColumnStyle gc3 = new DataGridDropDownListColumn(al);
			gc3.MappingName = "Direction";
			gc3.HeaderText = res.GetString(dc.ColumnName + ".Text");
			gc3.Width = 60;
			gc3.ReadOnly = false;
			this.dgts.GridColumnStyles.Add(gc3);

			// Data Type
			dc = new DataColumn("DataType", typeof(System.String));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);

			DataGridColumnStyle gc4 = new DataGridTextBoxColumnExt();
			gc4.MappingName = "DataType";
			gc4.HeaderText = res.GetString(dc.ColumnName + ".Text");
			gc4.Width = 100;
			this.dgts.GridColumnStyles.Add(gc4);

			// Value
			dc = new DataColumn("Value", typeof(System.String));
			dc.DefaultValue = "";
			this.DT.Columns.Add(dc);

			DataGridColumnStyle gc5 = new DataGridTextBoxColumnExt();
			gc5.MappingName = "Value";
			gc5.HeaderText = res.GetString(dc.ColumnName + ".Text");
			gc5.Width = 200;
			this.dgts.GridColumnStyles.Add(gc5);

			// Mask
			dc = new DataColumn("Mask", typeof(System.Boolean));
			dc.DefaultValue = false;
			this.DT.Columns.Add(dc);

			DataGridColumnStyle gc6 = new DataGridBoolColumn();
			((DataGridBoolColumn)gc6).AllowNull = false;
			gc6.MappingName = "Mask";
			gc6.HeaderText = res.GetString(dc.ColumnName + ".Text");
			gc6.Width = 60;
			this.dgts.GridColumnStyles.Add(gc6);

			// 행 Index.
			int rowCount = this.DT.Rows.Count;
			this.DT.Rows.Clear();
			
			this.RowHeaderWidth = 20;

			for(int i = 0;i < rowCount;i++)
			{
				DataRow dr = DT.NewRow();
				dr[IDIndex] = i+1;
				this.DT.Rows.Add(dr);
			}
			// Turning off AllowNew stops the grid's new-row line, so rows come only from code.
			DT.DefaultView.AllowNew = false;

			// Only this one table style is kept, so the column styles built above are the ones
			// shown.
			this.TableStyles.Clear();
			this.TableStyles.Add(this.dgts);

			this.DT.DefaultView.Sort = "ID";
		}

	}
	#endregion

	#region SQLScriptOptionEditor : SQL 스크립트 옵션 편집기
	/// <summary>
	/// SQLScriptOptionEditor에 편집기 클래스.
	/// </summary>
	public class SQLOptionEditor : System.Drawing.Design.UITypeEditor 
	{
		public SQLOptionEditor()
		{
		}

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}
		
		public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
		{
			// Draws the embedded icon 2 pixels in from the left of the value's cell in the
			// property grid.
			e.Graphics.DrawIcon(Crownwood.Magic.Common.ResourceHelper.LoadIcon(typeof(TSQLDialog),
				"Garrevex.Tool.SQLBuilder.Resource.pk.ico"),
				e.Bounds.X + 2 , e.Bounds.Y);
		}

		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
			System.IServiceProvider provider, object value)
		{
			// Any other value, or an instance that is not a TSQLDialog, is returned unchanged
			// without a dialog.
			if (value is TScriptOption && context.Instance is TSQLDialog)
			{
				TScriptOption so = (TScriptOption)value;
				System.Windows.Forms.Design.IWindowsFormsEditorService 
					edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)
					provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

				// Without the editor service no dialog can be shown, so the original value falls
				// through.
				if (edSvc != null)
				{
					Garrevex.Tool.SQLBuilder.Form.FrmOption
						dlgOption = new Garrevex.Tool.SQLBuilder.Form.FrmOption();
					dlgOption.ScriptOption = so;
				
					if (edSvc.ShowDialog(dlgOption) 
						== System.Windows.Forms.DialogResult.OK)
					{
						// The change is reported before returning, so the host learns the
						// component changed; cancelling skips both and keeps the original value.
						context.OnComponentChanged();
						return dlgOption.ScriptOption;
					}
				}
				return value;
			}
			else
				return value;
		}
	}
	#endregion
}
