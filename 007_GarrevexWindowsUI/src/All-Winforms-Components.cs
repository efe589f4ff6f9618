using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

namespace Garrevex.Windows.UI
{
#if TSYNEDIT
    /// <summary>
    /// Pascal编辑器
    /// </summary>
    public class TPasSynEdit : TSynEdit
    {
        [ToolboxItem(true)]
        public TPasSynEdit()
        {
            string[] PasKeyWords =
                {
                "unit", "uses", "type", "class", "procedure", "function", "begin", "end", "public", "private"
                ,"protected", "implementation", "property", "if", "then", "else", "while", "exit", "published"
                ,"read", "write", "message", "const", "string", "array", "off", "resourcestring", "constructor"
                ,"destructor", "div", "mod", "not", "and", "or", "in", "for", "to", "downto"
                ,"do", "inherited", "nil", "with", "is", "try", "except", "finally", "object"
                ,"default", "program", "interface", "var", "asm"
                };
            string[] PasFunctions = { "inc", "dec", "copy", "format", "succ", "pred" };

            // The list is empty, so Pascal comments are found only by the remark markers set
            // below.
            string[] PasComments = { };

            SingleRowRemark = "//";
            MultiRowRemHead = "{";
            MultiRowRemTail = "}";
            // The third argument is the escape string. Here a doubled quote stands for one quote
            // inside a string.
            Quota.Add(new TSynQuota('\'', '\'', "''"));

            KeyWordHighlighter.IsIgnoreCase = true;
            KeyWordHighlighter.AddMultiWords(PasKeyWords);
            KeyWordHighlighter.ForeColor = Color.Black;
            KeyWordHighlighter.fontStyle = FontStyle.Bold;

            FunctionHighlighter.IsIgnoreCase = true;
            FunctionHighlighter.AddMultiWords(PasFunctions);
            FunctionHighlighter.ForeColor = Color.DarkRed;

            CommentHighlighter.IsIgnoreCase = true;
            CommentHighlighter.AddMultiWords(PasComments);
            CommentHighlighter.ForeColor = Color.DarkBlue;
            CommentHighlighter.fontStyle = FontStyle.Italic;
        }
    }
    /// <summary>
    /// SQL编辑器
    /// </summary>
    public class TSQLSynEdit : TSynEdit
    {
        [ToolboxItem(true)]
        public TSQLSynEdit()
        {
            string[] SQLKeyWords =
            {
                "select","from","where","order","by","group","having","distinct","union","all"
                ,"intersect","minus","full","left","right","inner","outer","join","on","cross"
                ,"using","natural","case","when","not","and","or","like","exists","in"
                ,"delete","update","set","declare","open","close","off","exec","execute","next"
                ,"if","else","then","insert","into","values","table","view","create","is"
                ,"out","as","null","alter","procedure","function","for","index","trigger","revoke"
                ,"grant","user","add","cursor","fetch" ,"drop","begin","end","desc","asc"
                ,"primary","foreign","constraint","key","char","varchar","int","float","numeric"
            };
            string[] SQLFunctions = { "count", "min", "max", "avg", "sum" };

            string[] SQLComments = { "rem", "" };

            SingleRowRemark = "--";
            MultiRowRemHead = "/*";
            MultiRowRemTail = "*/";
            Quota.Add(new TSynQuota('\'', '\'', "''"));
            // An empty escape string gives double-quoted text no escape sequence.
            Quota.Add(new TSynQuota('"', '"', ""));

            KeyWordHighlighter.IsIgnoreCase = true;
            KeyWordHighlighter.AddMultiWords(SQLKeyWords);
            KeyWordHighlighter.ForeColor = Color.Blue;

            FunctionHighlighter.IsIgnoreCase = true;
            FunctionHighlighter.AddMultiWords(SQLFunctions);
            FunctionHighlighter.ForeColor = Color.Green;

            CommentHighlighter.IsIgnoreCase = true;
            CommentHighlighter.AddMultiWords(SQLComments);
            CommentHighlighter.ForeColor = Color.DarkGray;
        }

        /// <summary>
        /// -1 is not a named TDSN_TYPE value, so the first assignment of any real type counts as a
        /// change.
        /// </summary>
        private Garrevex.Common.TDSN_TYPE _DSN_TYPE = (Garrevex.Common.TDSN_TYPE)(-1);
        /// <summary>
        /// DSN类型
        /// </summary>
        public Garrevex.Common.TDSN_TYPE DSN_TYPE
        {
            get { return _DSN_TYPE; }
            set
            {
                // Changing the type drops all extra keywords and functions. Setting the same type
                // again keeps them.
                if (_DSN_TYPE != value)
                {
                    _DSN_TYPE = value;
                    ExtraKeys.Clear();
                    ExtraFunction.Clear();
                }
            }
        }

    }
#endif
    /// <summary>
    /// 分隔符和转义字符
    /// </summary>
    public struct TSynQuota
    {
        public char QuotaHead;
        public char QuotaTail;

        private string _shiftStr;

        public TSynQuota(char PQuotaHead, char PQuotaTail, string PShiftStr)
        {
            QuotaHead = PQuotaHead;
            QuotaTail = PQuotaTail;
            _shiftStr = PShiftStr;
        }

        /// <summary>
        /// 转移字符串, 只能为一个或者两个字符
        /// </summary>
        public string ShiftStr
        {
            get { return _shiftStr; }
            set
            {
                // Escape strings longer than two characters are rejected.
                if (value.Length > 2)
                    throw new Exception("转义字符串,只能为一个或者连个字符");
                _shiftStr = value;
            }
        }
    }
    /// <summary>
    /// 分割字符和转移集合
    /// </summary>
    public class TSynQuotaCollection
    {
        private System.Collections.ArrayList list;
        public TSynQuotaCollection()
        {
            list = new System.Collections.ArrayList();
        }

        public void Add(TSynQuota quota)
        {
            list.Add(quota);
        }

        public TSynQuota this[int index]
        {
            get
            {
                // An index at or past Count throws instead of returning a default value.
                if (index < list.Count)
                    return (TSynQuota)list[index];
                throw new Exception("超出数组的下届");
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// 转义字符个数
        /// </summary>
        public int Count
        {
            get { return list.Count; }
        }
    }
    /// <summary>
    /// 列数据类型读取器
    /// </summary>
    public class ColDataTypeReader
    {
        private Garrevex.Common.TDSN_TYPE _dsnType;
        private System.Xml.XmlDocument _doc;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ColDataTypeReader(Garrevex.Common.TDSN_TYPE dsnType)
        {
            _dsnType = dsnType;
            _doc = new System.Xml.XmlDocument();
            // The list is read from a resource embedded in this assembly. If the resource name
            // does not match, GetManifestResourceStream returns null and Load throws.
            _doc.Load(typeof(ColDataTypeReader).Assembly.GetManifestResourceStream("Garrevex.Windows.UI.ColDataType.xml"));
        }

        /// <summary>
        /// 获取数据类型
        /// </summary>
        public System.Collections.ArrayList GetColDataTypes()
        {
            // The match is on the enum member name that ToString returns, against the value
            // attribute of a Type element.
            System.Xml.XmlNode node = _doc.SelectSingleNode("TDSN_TYPE//Type[@value='" + _dsnType.ToString() + "']");
            if (node != null)
            {
                System.Collections.ArrayList list = new System.Collections.ArrayList();
                foreach (System.Xml.XmlNode child in node.ChildNodes)
                {
                    ColDataType t = new ColDataType();
                    // Each child must carry TypeName, LengthConstraint and DecConstraint. A
                    // missing attribute indexes to null and throws.
                    t.TypeName = child.Attributes["TypeName"].Value;
                    // Parsing ignores case, so the XML values need not match the InputOption
                    // member case.
                    t.LengthConstraint = (InputOption)Enum.Parse(typeof(InputOption), child.Attributes["LengthConstraint"].Value, true);
                    t.DecConstraint = (InputOption)Enum.Parse(typeof(InputOption), child.Attributes["DecConstraint"].Value, true);
                    list.Add(t);
                }
                return list;
            }
            // An unknown database type returns null. A matching type with no children returns an
            // empty list.
            return null;
        }
    }
    /// <summary>
    /// 列数据类型
    /// </summary>
    public struct ColDataType
    {
        /// <summary>
        /// 数据类型名称
        /// </summary>
        public string TypeName;
        /// <summary>
        /// 长度限制
        /// </summary>
        public InputOption LengthConstraint;
        /// <summary>
        /// 小数位数限制
        /// </summary>
        public InputOption DecConstraint;

        /// <summary>
        /// Lists and dropdowns show TypeName as the item text.
        /// </summary>
        public override string ToString()
        {
            return TypeName;
        }
    }
    [ToolboxItem(false)]
    public class StringGrid : System.Windows.Forms.DataGrid
    {
        private Garrevex.Common.Resource.MyResourceManager res;

        protected System.Data.DataTable DT;
        protected System.Windows.Forms.DataGridTableStyle dgts;

        /// <summary>
        /// Returning false skips DataGrid's own key preview. Keys sent to an editing control reach
        /// it without the grid handling them first.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            return false;
        }

        /// <summary>
        /// The grid is always bound to DT. Hiding DataSource stops callers from binding another
        /// source.
        /// </summary>
        [Browsable(false)]
        new private object DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                base.DataSource = value;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // The method indexes TableStyles[0], which the constructor never fills. A table style
            // must be added before focus can leave with a current cell.
            if (CurrentCell.ColumnNumber >= 0)
            {
                if (CurrentCell.RowNumber >= 0)
                {
                    System.Windows.Forms.DataGridColumnStyle c = this.TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                    // Passing false commits the pending edit. Without this, text typed in the cell
                    // editor is not written to DT when focus leaves.
                    this.EndEdit(c, CurrentCell.RowNumber, false);
                }
            }
            base.OnLostFocus(e);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        new private System.Windows.Forms.GridTableStylesCollection TableStyles
        {
            get { return base.TableStyles; }
        }

        protected bool MoveRowing = false;

        public StringGrid()
        {
            this.AllowSorting = false;
            this.CaptionVisible = false;

            this.BackColor = Color.White;
            this.BackgroundColor = Color.White;

            DT = new System.Data.DataTable();
            dgts = new System.Windows.Forms.DataGridTableStyle();
            this.DataSource = DT;

            dgts.AllowSorting = false;
            // With AllowNew off, the grid shows no blank append row. Rows come only from Add,
            // InsertAt, Paste or RowCount.
            DT.DefaultView.AllowNew = false;
            res = new global::Garrevex.Common.Resource.MyResourceManager(typeof(StringGrid));
        }

        public virtual void Bind()
        {
        }

        public int ColCount
        {
            get
            {
                return DT.Columns.Count;
            }
        }

        /// <summary>
        /// Only column name, type, default value, AutoIncrement and caption are copied. The copy
        /// holds no rows and no constraints.
        /// </summary>
        private System.Data.DataTable CloneDataSourceStruct()
        {
            System.Data.DataTable dtTemp = new System.Data.DataTable();
            for (int i = 0; i < DT.Columns.Count; i++)
            {
                System.Data.DataColumn dc = new System.Data.DataColumn(DT.Columns[i].ColumnName, DT.Columns[i].DataType);
                dc.DefaultValue = DT.Columns[i].DefaultValue;
                dc.AutoIncrement = DT.Columns[i].AutoIncrement;
                dc.Caption = DT.Columns[i].Caption;
                dc.ColumnName = DT.Columns[i].ColumnName;
                dtTemp.Columns.Add(dc);
            }
            return dtTemp;
        }

        public void Paste()
        {
            if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(System.Collections.ArrayList)))
            {
                System.Collections.ArrayList al = (System.Collections.ArrayList)System.Windows.Forms.Clipboard.GetDataObject().GetData(typeof(System.Collections.ArrayList));
                // Only the format written by Copy and Cut is accepted: a two-entry list of this
                // grid's full type name and a DataTable. Rows copied from a grid of another type
                // fall through to neither branch.
                if (al.Count == 2 && al[0].GetType() == typeof(string) && (string)al[0] == this.GetType().FullName && al[1].GetType() == typeof(System.Data.DataTable))
                {
                    int i;
                    //删除
                    bool b = false;
                    for (i = 0; i < RowCount; i++)
                    {
                        if (this.IsSelected(i))
                        {
                            b = true;
                            break;
                        }
                    }
                    if (b && System.Windows.Forms.MessageBox.Show(res.GetString("Paste.M1"),
                        Garrevex.Common.Resource.MessageboxTitle.Title.Question, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        for (i = 0; i < RowCount; )
                        {
                            if (this.IsSelected(i))
                                RemoveAt(i);
                            else
                                i++;
                        }

                    //插入拷贝的记录
                    i = this.CurrentRowIndex;
                    if (i < 0)
                        i = RowCount;
                    System.Data.DataRowCollection drc = ((System.Data.DataTable)al[1]).Rows;
                    // Every blank row is inserted at the same index, so the n pasted rows occupy
                    // CurrentRowIndex to CurrentRowIndex + n - 1. They are filled in order from
                    // there.
                    InsertAt(i, drc.Count);
                    foreach (System.Data.DataRow dr in drc)
                    {
                        // Values are matched by column name. AutoIncrement columns are skipped, so
                        // they keep their generated values.
                        foreach (System.Data.DataColumn dc in DT.Columns)
                            if (!dc.AutoIncrement)
                                DT.Rows[i][dc] = dr[dc.ColumnName];
                        i++;
                    }
                }
            }
            else
            {
                if (CurrentCell.ColumnNumber >= 0)
                {
                    if (CurrentCell.RowNumber >= 0)
                    {
                        System.Windows.Forms.DataGridColumnStyle c = this.TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                        // Only the first matching branch runs, so a column type derived from
                        // another tested type must be checked before it.
                        if (c is DataGridDropDownListColumn)
                        {
                            DataGridDropDownListColumn t = (DataGridDropDownListColumn)c;
                            t.Combo.Paste();
                        }
                        else if (c is DataGridTextBoxColumnExt)
                        {
                            DataGridTextBoxColumnExt t = (DataGridTextBoxColumnExt)c;
                            t.TextBox.Paste();
                        }
                        else if (c is System.Windows.Forms.DataGridTextBoxColumn)
                        {
                            System.Windows.Forms.DataGridTextBoxColumn t = (System.Windows.Forms.DataGridTextBoxColumn)c;
                            t.TextBox.Paste();
                        }
                    }
                }
            }
        }

        public void Copy()
        {
            bool HSelectChk = false;
            System.Data.DataTable TempDataSource = this.CloneDataSourceStruct();
            int i;
            for (i = 0; i < this.RowCount; i++)
            {
                if (this.IsSelected(i))
                {
                    HSelectChk = true;
                    System.Data.DataRow r = TempDataSource.NewRow();
                    for (int j = 0; j < TempDataSource.Columns.Count; j++)
                        r[j] = DT.Rows[i][j];
                    TempDataSource.Rows.Add(r);
                }
            }
            // With no whole rows selected, copying falls back to the text of the cell being
            // edited.
            if (!HSelectChk)
            {
                if (CurrentCell.ColumnNumber >= 0)
                {
                    if (CurrentCell.RowNumber >= 0)
                    {
                        // This is an exact type match, so a subclass of these column styles gets
                        // no cell-level copy. The same holds in Cut.
                        System.Type t = TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber].GetType();
                        if (t == typeof(DataGridDropDownListColumn))
                        {
                            DataGridDropDownListColumn c = (DataGridDropDownListColumn)TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                            c.Combo.Copy();
                            return;
                        }
                        else if (t == typeof(DataGridTextBoxColumnExt))
                        {
                            DataGridTextBoxColumnExt c = (DataGridTextBoxColumnExt)TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                            c.TextBox.Copy();
                            return;
                        }
                        else if (t == typeof(System.Windows.Forms.DataGridTextBoxColumn))
                        {
                            System.Windows.Forms.DataGridTextBoxColumn c = (System.Windows.Forms.DataGridTextBoxColumn)TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                            c.TextBox.Copy();
                            return;
                        }
                    }
                }
            }
            else
            {
                System.Collections.ArrayList al = new System.Collections.ArrayList(2);
                al.Add(this.GetType().FullName);
                al.Add(TempDataSource);
                // Passing true keeps the data on the clipboard after the application exits.
                System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject(al), true);
            }
        }

        public void Cut()
        {
            string ChkDelRow = "";
            bool HSelectChk = false;

            System.Data.DataTable TempDataSource = this.CloneDataSourceStruct();

            int i;
            // All selected rows are copied into TempDataSource before any is removed, so the
            // indices read here still match DT.
            for (i = 0; i < this.RowCount; i++)
            {
                if (this.IsSelected(i))
                {
                    HSelectChk = true;
                    System.Data.DataRow r = TempDataSource.NewRow();
                    for (int j = 0; j < TempDataSource.Columns.Count; j++)
                        r[j] = DT.Rows[i][j];
                    TempDataSource.Rows.Add(r);
                    ChkDelRow = ChkDelRow + i.ToString() + ",";
                }
            }

            // ChkDelRow lists the selected rows in ascending order, such as "2,5,". Each removal
            // shifts later rows up by one, so t counts earlier removals and is subtracted: row 2
            // is removed, then 5 - 1 = 4.
            int t = 0;
            while (ChkDelRow != "")
            {
                int idx = ChkDelRow.IndexOf(',');
                // The loop stops if no digits come before the next comma.
                if (idx < 1) break;
                System.Int32 rr = System.Int32.Parse(ChkDelRow.Substring(0, idx));
                this.RemoveAt(rr - t);
                t = t + 1;
                if (idx == ChkDelRow.Length - 1)
                    break;
                else
                    ChkDelRow = ChkDelRow.Substring(idx + 1);
            }

            if (HSelectChk)
            {
                System.Collections.ArrayList al = new System.Collections.ArrayList(2);
                al.Add(this.GetType().FullName);
                al.Add(TempDataSource);
                System.Windows.Forms.Clipboard.SetDataObject(new System.Windows.Forms.DataObject(al), true);
            }
            else
            {
                if (CurrentCell.ColumnNumber >= 0)
                {
                    if (CurrentCell.RowNumber >= 0)
                    {
                        System.Type t2 = TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber].GetType();
                        if (t2 == typeof(DataGridDropDownListColumn))
                        {
                            DataGridDropDownListColumn c = (DataGridDropDownListColumn)TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                            c.Combo.Cut();
                        }
                        else if (t2 == typeof(DataGridTextBoxColumnExt))
                        {
                            DataGridTextBoxColumnExt c = (DataGridTextBoxColumnExt)TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                            c.TextBox.Cut();
                        }
                        else if (t2 == typeof(System.Windows.Forms.DataGridTextBoxColumn))
                        {
                            System.Windows.Forms.DataGridTextBoxColumn c = (System.Windows.Forms.DataGridTextBoxColumn)TableStyles[0].GridColumnStyles[CurrentCell.ColumnNumber];
                            c.TextBox.Cut();
                        }
                    }
                }
            }
        }

        public void Add(int RowNum)
        {
            bool unbound = Unbind();
            for (int i = 0; i < RowNum; i++)
            {
                System.Data.DataRow r = DT.NewRow();
                if (DT.Columns.Contains("ID"))
                    r["ID"] = RowCount + 1;
                DT.Rows.Add(r);
            }
            Rebind(unbound);
            Invalidate();
        }

        /// <summary>
        /// Mono's DataGrid loses the first row that its bound, empty table gets: it moves the
        /// current cell there before it has made the row, and a later Enter ends the program.
        /// So an empty table takes its first rows unbound; Rebind binds it again.
        /// </summary>
        protected bool Unbind()
        {
            if (DT.Rows.Count > 0)
                return false;
            DataSource = null;
            return true;
        }

        protected void Rebind(bool unbound)
        {
            if (unbound)
                DataSource = DT;
        }

        public void Add()
        {
            Add(1);
        }

        public void InsertAt(int Index, int RowNum)
        {
            bool unbound = Unbind();
            for (int i = 0; i < RowNum; i++)
            {
                System.Data.DataRow r = DT.NewRow();
                DT.Rows.InsertAt(r, Index);
            }

            // ID is renumbered 1 to n across every row after the insert, so numbers stay in step
            // with position.
            if (DT.Columns.Contains("ID"))
                for (int i = 0; i < DT.Rows.Count; i++)
                    DT.Rows[i]["ID"] = (i + 1);

            Rebind(unbound);
            Invalidate();
        }

        public void InsertAt(int index)
        {
            InsertAt(index, 1);
        }

        public void Remove()
        {
            Remove(1);
        }

        public void Remove(int rowNum)
        {
            // The last rowNum rows are removed. With 5 rows, Remove(2) calls RemoveAt(3, 2). A
            // count equal to or above the row total clears the table.
            if (DT.Rows.Count > rowNum)
                this.RemoveAt(DT.Rows.Count - rowNum, rowNum);
            else
                DT.Rows.Clear();
        }

        public void RemoveAt(int index)
        {
            this.RemoveAt(index, 1);
        }

        /// <summary>
        /// 删除指定行
        /// </summary>
        public void RemoveAt(int Index, int RowNum)
        {
            // Removal stops at the end of the table, so a RowNum past the last row does not throw.
            while (Index < DT.Rows.Count && RowNum > 0)
            {
                DT.Rows.RemoveAt(Index);
                RowNum--;
            }
            Invalidate();
        }

        /// <summary>
        /// Items for one table carry the prefix "TName." and must stay in one contiguous run.
        /// RenameTNameAtGridDropDown and RemoveTableAllColumnName stop after the first run they
        /// find.
        /// </summary>
        public void AddTableColumns(int ColumnIndex, string TName, Garrevex.Common.TStringList Columns)
        {
            if (Columns.Count > 0)
                if (TableStyles[0].GridColumnStyles[ColumnIndex].GetType() == typeof(DataGridDropDownListColumn))
                {
                    DataGridDropDownListColumn c = (DataGridDropDownListColumn)TableStyles[0].GridColumnStyles[ColumnIndex];
                    int i = c.Combo.Items.Count - 1;
                    bool hs = false;
                    // The scan runs backward to the last item of the table. New items are inserted
                    // at that index, just before it, and i++ keeps them in list order.
                    for (; i >= 0; i--)
                        if (c.Combo.Items[i].ToString().StartsWith(TName + "."))
                        {
                            foreach (string s in Columns)
                            {
                                c.Combo.Items.Insert(i, TName + "." + s);
                                i++;
                            }
                            hs = true;
                            break;
                        }
                    // A table not yet in the list has its columns appended at the end.
                    if (!hs)
                        foreach (string s in Columns)
                        {
                            c.Combo.Items.Add(TName + "." + s);
                            i++;
                        }
                }

        }

        public void RemoveTableColumns(int columnIndex, string tName, Garrevex.Common.TStringList columns)
        {
            if (columns.Count > 0)
                if (TableStyles[0].GridColumnStyles[columnIndex].GetType() == typeof(DataGridDropDownListColumn))
                {
                    DataGridDropDownListColumn combo = (DataGridDropDownListColumn)TableStyles[0].GridColumnStyles[columnIndex];
                    foreach (string s in columns)
                        combo.Combo.Items.Remove(tName + "." + s);
                }
        }

        public void RenameTNameAtGridCell(int columnIndex, string oldName, string newName)
        {
            {
                int i;
                string str;
                string str1;
                for (i = 0; i < RowCount; i++)
                {
                    str = this.GetGridValue(i, columnIndex).ToString();
                    str1 = Garrevex.Data.Parser.SQLParser.ReplaceAllTableName(str, oldName, newName);
                    if (str != str1)
                        this.SetGridValue(i, columnIndex, str1);
                }
            }
        }

        public void RenameTNameAtGridDropDown(int columnIndex, string oldName, string newName)
        {
            if (TableStyles[0].GridColumnStyles[columnIndex].GetType() == typeof(DataGridDropDownListColumn))
            {
                DataGridDropDownListColumn combo = (DataGridDropDownListColumn)TableStyles[0].GridColumnStyles[columnIndex];
                int i = 0;
                bool changed = false;
                for (; i <= combo.Combo.Items.Count - 1; i++)
                {
                    string str = combo.Combo.Items[i].ToString();
                    if (str.StartsWith(oldName + "."))
                    {
                        // Substring keeps the dot and the column part: "T1.ID" renamed from "T1"
                        // to "Orders" becomes "Orders.ID".
                        combo.Combo.Items[i] = newName + str.Substring(oldName.Length);
                        changed = true;
                    }
                    else if (changed) return;
                }
            }
        }

        public void RemoveTableAllColumnName(int columnIndex, string tName)
        {
            if (TableStyles[0].GridColumnStyles[columnIndex].GetType() == typeof(DataGridDropDownListColumn))
            {
                DataGridDropDownListColumn combo = (DataGridDropDownListColumn)TableStyles[0].GridColumnStyles[columnIndex];
                int i = 0;
                bool finded = false;
                for (; i <= combo.Combo.Items.Count - 1;)
                {
                    if (combo.Combo.Items[i].ToString().StartsWith(tName + "."))
                    {
                        // i is not advanced after RemoveAt, because the next item shifts into
                        // position i.
                        combo.Combo.Items.RemoveAt(i);
                        finded = true;
                    }
                    else
                    {
                        if (finded) return;
                        i++;
                    }
                }
            }
        }

        public void Clear()
        {
            // Rows are kept and reset to each column's DefaultValue. AutoIncrement values are left
            // untouched.
            for (int i = 0; i < DT.Rows.Count; i++)
                for (int j = 0; j < DT.Columns.Count; j++)
                    if (!DT.Columns[j].AutoIncrement)
                        DT.Rows[i][j] = DT.Columns[j].DefaultValue;
        }

        public void Clear(int Row)
        {
            for (int j = 0; j < DT.Columns.Count; j++)
                if (!DT.Columns[j].AutoIncrement)
                    DT.Rows[Row][j] = DT.Columns[j].DefaultValue;
        }

        public void MoveRow(bool downOrUp)
        {
            try
            {
                MoveRowing = true;
                System.Data.DataTable dtTemp = CloneDataSourceStruct();
                int newIdx = -1;
                int delIdx = -1;
                int idx = -1;
                for (int i = 0; i < RowCount; i++)
                {
                    if (this.IsSelected(i))
                    {
                        // Only the first run of adjacent selected rows is moved. The first gap
                        // ends the scan.
                        if (idx != -1 && idx != i - 1)
                            break;
                        idx = i;
                        if (newIdx == -1)
                        {
                            delIdx = i;
                            if (!downOrUp)
                            {
                                // The top row cannot move up, so the grid is left unchanged.
                                if (i == 0)
                                    return;
                                newIdx = i - 1;
                            }
                            else
                                newIdx = i + 1;
                        }
                        // Values are saved into dtTemp before the rows are deleted, then written
                        // back after InsertAt.
                        System.Data.DataRow r = dtTemp.NewRow();
                        for (int j = 0; j < dtTemp.Columns.Count; j++)
                            r[j] = DT.Rows[i][j];
                        dtTemp.Rows.Add(r);
                    }
                }

                if (dtTemp.Rows.Count == 0)
                    return;
                // Moving down needs one row below the block. With 5 rows and rows 3 and 4
                // selected, newIdx is 4, and 4 + 2 > 5 returns. With rows 2 and 3 selected, 3 + 2
                // = 5 goes ahead.
                if (downOrUp && newIdx + dtTemp.Rows.Count > this.RowCount)
                    return;

                // Rows are removed repeatedly at delIdx, because each removal shifts the next
                // selected row into that place.
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    this.RemoveAt(delIdx);
                }

                this.InsertAt(newIdx, dtTemp.Rows.Count);

                this.CurrentRowIndex = newIdx;

                foreach (System.Data.DataRow dr in dtTemp.Rows)
                {
                    foreach (System.Data.DataColumn dc in DT.Columns)
                        if (!dc.AutoIncrement)
                            DT.Rows[newIdx][dc] = dr[dc.ColumnName];
                    Select(newIdx);
                    newIdx++;
                }
            }
            finally
            {
                // The finally block clears MoveRowing on every path, including the early returns.
                MoveRowing = false;
            }
        }

        public void SetGridValue(int row, int col, object value)
        {
            if (row >= DT.Rows.Count || col >= DT.Columns.Count)
                throw new System.Exception("");

            DT.Rows[row][col] = value;
            // Mono's DataGrid repaints a row changed by code only while it edits, so the grid is repainted here.
            Invalidate();
        }

        public object GetGridValue(int row, int col)
        {
            if (row >= DT.Rows.Count || col >= DT.Columns.Count)
                throw new System.Exception("");
            return DT.Rows[row][col];
        }

        public void SetCurrentCell(Point p)
        {
            System.Windows.Forms.DataGrid.HitTestInfo HT = HitTest(p);
            CurrentCell = new System.Windows.Forms.DataGridCell(HT.Row, HT.Column);
        }

        public bool IsChecked(int row, int col)
        {
            if (row >= DT.Rows.Count || col >= DT.Columns.Count)
                throw new System.Exception("");
            return dgts.GridColumnStyles[col].GetType() == typeof(System.Windows.Forms.DataGridBoolColumn) && DT.Rows[row][col] is bool && (bool)DT.Rows[row][col];
        }

        public int RowCount
        {
            get
            {
                return DT.Rows.Count;
            }
            set
            {
                if (value > DT.Rows.Count)
                {
                    // Rows added here get no ID value, unlike Add and InsertAt.
                    bool unbound = Unbind();
                    while (value > DT.Rows.Count)
                        DT.Rows.Add(DT.NewRow());
                    Rebind(unbound);
                }
                else if (value < DT.Rows.Count)
                {
                    // Shrinking always drops rows from the end.
                    while (value < DT.Rows.Count)
                        DT.Rows.RemoveAt(DT.Rows.Count - 1);
                }
                Invalidate();
            }
        }
    }
}
