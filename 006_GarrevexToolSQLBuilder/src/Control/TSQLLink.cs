/*
 * Draws a join line between a column of one table box and a column of another inside a shared
 * parent control, and turns that line into join condition text. The constructor validates the
 * tables and column indexes, subscribes to both tables' move, resize, scroll and delete events,
 * bolds the joined rows and calls ReBoundLink. ReBoundLink sizes this control to span the two rows
 * and records layout cases in LnkX and LnkY; OnPaint reads them to draw stubs, a diagonal, a
 * center square and join arrows, and clips the control's Region to that shape. Join type changes
 * made from the context menu or the properties dialog are copied to sibling links that join the
 * same two tables, mirrored for links whose table order is reversed, and reported through
 * PropChanged. GetLinkExpr builds the condition from the full column names, the operator and, on
 * request, old-style outer join markers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Crownwood.Magic.Common;
using Crownwood.Magic.Menus;
using Garrevex.Common.Resource;
using Garrevex.Common;
using Garrevex.Data;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;

namespace Garrevex.Tool.SQLBuilder.Control {
    /// <summary>
    /// 字段之间的连接线控件
    /// </summary>
    [ToolboxItemAttribute(false)]
    public class TSQLLink : PictureBox {
        /// <summary>
        /// Resource lookup for the exception texts, menu captions and warning messages this control
        /// shows.
        /// </summary>
        Garrevex.Common.Resource.MyResourceManager res = new MyResourceManager(typeof(TSQLLink));

        /// <summary>
        /// Raised only by the context menu's delete command, after the link has been removed from
        /// its parent and disposed; removal driven by a table's own events does not raise it.
        /// </summary>
        public event EventHandler Destroyed;
        /// <summary>
        /// Raised when the user changes the join type, columns or operator through the menu or the
        /// properties dialog, after the change has been applied and copied to sibling links.
        /// </summary>
        public event EventHandler PropChanged;

        /// <summary>
        /// Length in pixels of the horizontal stub drawn next to each table. It is also the extra
        /// margin added when both ends leave from right edges.
        /// </summary>
        private const int Hand = 15;
        private const int Hand2 = 12;

        private TSQLTableA m_TB1;
        private TSQLTableA m_TB2;
        private int m_ColIndex1;
        private int m_ColIndex2;
        private string m_ColumnName1;
        private string m_ColumnName2;
        /// <summary>
        /// Horizontal layout case set by ReBoundLink and read by OnPaint. 1 means TB1 lies left of
        /// TB2 with a gap wider than Hand, and 4 is the mirror of that. 2 and 3 are overlapping
        /// layouts where both stubs leave from right edges: 2 when TB2's right edge is the outer
        /// one, 3 when TB1's reaches at least as far.
        /// </summary>
        private byte LnkX;
        /// <summary>
        /// Vertical case: 1 when TB1's joined row is above TB2's, 2 otherwise, including rows at
        /// equal height.
        /// </summary>
        private byte LnkY;
        /// <summary>
        /// Context menu built in the constructor. This_MouseDown, AllA_Click and AllB_Click address
        /// its commands by position, so the item order set in the constructor must stay as it is.
        /// </summary>
        private PopupMenu PopMenu;

        #region 属性
        /// <summary>
        /// 第一个表
        /// </summary>
        public TSQLTableA TB1 {
            get {
                return m_TB1;
            }
        }
        /// <summary>
        /// 第二个表
        /// </summary>
        public TSQLTableA TB2 {
            get {
                return m_TB2;
            }
        }
        /// <summary>
        /// 第一个字段的索引
        /// </summary>
        public int ColIndex1 {
            get {
                return m_ColIndex1;
            }
        }
        /// <summary>
        /// 第二个字段的索引
        /// </summary>
        public int ColIndex2 {
            get {
                return m_ColIndex2;
            }
        }
        /// <summary>
        /// 第一个字段的名称
        /// </summary>
        public string ColumnName1 {
            get {
                return m_ColumnName1;
            }
            set {
                // IndexOf returning 0 or -1 both store index 0, which FullColumnName1 treats as a
                // bare name without a table prefix; the given name is kept either way. The setter
                // neither moves the bold row mark nor repositions the line.
                int ColIndex = m_TB1.AllColumns.IndexOf(value);
                if(ColIndex > 0) {
                    m_ColIndex1 = ColIndex;
                    m_ColumnName1 = value;
                }
                else {
                    m_ColIndex1 = 0;
                    m_ColumnName1 = value;
                }
            }
        }

        /// <summary>
        /// 第一个字段的全名
        /// </summary>
        public string FullColumnName1 {
            // Prefixes the table name only for a column index of 1 or more. For example, TName "A"
            // with column "id" at index 2 gives "A.id", while index 0 returns just the stored
            // name.
            get {
                if(m_ColIndex1 >= 1)
                    return m_TB1.TName + "." + this.ColumnName1;
                else
                    return this.ColumnName1;
            }
        }
        /// <summary>
        /// 第二个字段的名称
        /// </summary>
        public string ColumnName2 {
            get {
                return m_ColumnName2;
            }
            set {
                // Same rule as ColumnName1, checked against TB2's column list.
                int ColIndex = m_TB2.AllColumns.IndexOf(value);
                if(ColIndex > 0) {
                    m_ColIndex2 = ColIndex;
                    m_ColumnName2 = value;
                }
                else {
                    m_ColIndex2 = 0;
                    m_ColumnName2 = value;
                }
            }
        }
        /// <summary>
        /// 第二个字段的全名
        /// </summary>
        public string FullColumnName2 {
            get {
                if(m_ColIndex2 >= 1)
                    return m_TB2.TName + "." + this.ColumnName2;
                else
                    return this.ColumnName2;
            }
        }

        /// <summary>
        /// 取得连接表达式
        /// </summary>
        public string GetLinkExpr() {
            // Plain form: TB1's column first and no outer join markers, giving FullColumnName1 +
            // Operator + FullColumnName2.
            return GetLinkExpr(false, false, TDSN_TYPE.DSN_OTHER);
        }

        /// <summary>
        /// 取得连接表达式
        /// </summary>
        /// <param name="isReverse">是否调换左右表达式的次序</param>
        /// <param name="isSpecial">是否按照特殊格式生成, 如果为true那么Argument的LinkType 和 库语言类型必须有定义</param>
        /// <param name="dSNType">库语言类型</param>
        public string GetLinkExpr(bool isReverse, bool isSpecial, TDSN_TYPE dSNType) {
            // Assembly order is: first column, optional marker, operator, optional marker, second
            // column, optional Oracle marker. Non-reversed SQL Server LeftJoin gives "A.x" + "*" +
            // Operator + "B.y", so "A.x*=B.y" when Operator comes back as an unpadded "="; Oracle
            // LeftJoin puts "(+)" after "B.y" instead, giving "A.x=B.y(+)".
            string str = "";


            // Reversing puts TB2's column first, so the markers move with the tables. A reversed
            // SQL Server LeftJoin gives "B.y=*A.x", and a reversed Oracle LeftJoin gives
            // "B.y(+)=A.x".
            if(isReverse) {
                str = FullColumnName2;

                // FullJoin passes this test but matches no marker below, so it yields the plain
                // text; database types other than SQL Server and Oracle also get only the
                // operator.
                if(isSpecial && m_LinkType != EnumLinkType.InnerJoin) {
                    switch(dSNType) {
                        case TDSN_TYPE.DSN_MSSQL:
                            if(m_LinkType == EnumLinkType.RightJoin) {
                                str += "*";
                            }
                            break;
                        case TDSN_TYPE.DSN_ORACLE:
                            if(m_LinkType == EnumLinkType.LeftJoin) {
                                str += "(+)";
                            }
                            break;
                    }

                    str += this.Operator;

                    if(dSNType == TDSN_TYPE.DSN_MSSQL && m_LinkType == EnumLinkType.LeftJoin) {
                        str += "*";
                    }
                }
                else {
                    str += this.Operator;
                }
            }
            else {
                str = FullColumnName1;

                if(isSpecial && m_LinkType != EnumLinkType.InnerJoin) {
                    switch(dSNType) {
                        case TDSN_TYPE.DSN_MSSQL:
                            if(m_LinkType == EnumLinkType.LeftJoin) {
                                str += "*";
                            }
                            break;
                        case TDSN_TYPE.DSN_ORACLE:
                            if(m_LinkType == EnumLinkType.RightJoin) {
                                str += "(+)";
                            }
                            break;
                    }

                    str += this.Operator;

                    if(dSNType == TDSN_TYPE.DSN_MSSQL && m_LinkType == EnumLinkType.RightJoin) {
                        str += "*";
                    }
                }
                else {
                    str += this.Operator;
                }
            }



            // Second operand. For Oracle the "(+)" goes on the column whose table is not the
            // preserved one, here after the trailing column.
            if(isReverse) {
                str += FullColumnName1;

                if(isSpecial && m_LinkType == EnumLinkType.RightJoin && dSNType == TDSN_TYPE.DSN_ORACLE) {
                    str += "(+)";
                }
            }
            else {
                str += FullColumnName2;

                if(isSpecial && m_LinkType == EnumLinkType.LeftJoin && dSNType == TDSN_TYPE.DSN_ORACLE) {
                    str += "(+)";
                }
            }

            return str;
        }

        /// <summary>
        /// Operator for new links when none is given. The properties dialog can replace it with any
        /// text entered in cmbOperator.
        /// </summary>
        string m_Operator = "=";
        /// <summary>
        /// 取得或设置连接表达式的操作符
        /// </summary>
        public string Operator {
            get {
                // Operators found in the parser's sRelaCh1 table are returned as stored. Any other
                // operator gets a space on each side, so it stays separated from the column names
                // in GetLinkExpr.
                if(Array.IndexOf(Garrevex.Data.Parser.SQLParser.sRelaCh1, m_Operator) >= 0) {
                    return this.m_Operator;
                }
                return " " + this.m_Operator + " ";
            }
            set {
                this.m_Operator = value;
            }
        }

        EnumLinkType m_LinkType = EnumLinkType.InnerJoin;
        /// <summary>
        /// 连接类型
        /// </summary>
        public EnumLinkType LinkType {
            get {
                return m_LinkType;
            }
            set {
                // Repaints only on a real change, because the arrowheads in OnPaint depend on this
                // value. UpdateOtherLinkType changes siblings through this setter, so they repaint
                // too.
                if(m_LinkType != value) {
                    m_LinkType = value;
                    this.Invalidate();
                }
            }
        }
        #endregion

        public bool Activate(TSQLTableA t1, TSQLTableA t2, string name1, int name2) {
            return this.Activate(t1, t2, t1.AllColumns.IndexOf(name1), t2.AllColumns.IndexOf(name2));
        }

        public bool Activate(TSQLTableA t1, TSQLTableA t2, int index1, int index2) {
            return true;
        }

        /// <summary>
        /// Builds the clickable outline of the stub–diagonal–stub line as one 8-point polygon and
        /// adds it to gp. x0 and x1 are the start point and first knee on row y0; x2 and x3 are the
        /// second knee and end point on row y1.
        /// </summary>
        private void ComputeRegionP(float x0, float x1, float x2, float x3, float y0, float y1, GraphicsPath gp) {
            PointF pp;
            PointF[] PX;
            float distance;

            PointF[] Temp = new PointF[] { new PointF(0, 0), new PointF(0, 0), new PointF(0, 0), new PointF(0, 0), new PointF(0, 0), new PointF(0, 0), new PointF(0, 0), new PointF(0, 0) };
            PX = Temp;
            pp = new PointF(0, 0);
            distance = (float)System.Math.Sqrt((x2 - x1) * (x2 - x1) + (y1 - y0) * (y1 - y0));
            // The diagonal runs between the two knees. pp is placed one stub length along it from
            // the first knee and then averaged with the start point; its slope sets how far the
            // band's end is slanted. Example: x0 0, x1 15, x2 85, y0 7, y1 47 gives distance
            // 80.62, averaged pp (14.01, 10.72), PX[0].X about 15.27 and PX[3].X about 14.73.
            pp.X = x1 + System.Math.Abs(x0 - x1) / distance * (x2 - x1);
            pp.Y = y0 + System.Math.Abs(x0 - x1) / distance * (y1 - y0);
            pp.X = (x0 + pp.X) / 2;
            pp.Y = (y0 + pp.Y) / 2;
            // The outline is a band about 2 pixels tall around each horizontal stub. With pp.Y
            // equal to y0 the line runs level, and the band's end is not slanted.
            PX[0].X = pp.Y == y0 ? x1 : x1 - 1 * (pp.X - x1) / (pp.Y - y0);
            PX[0].Y = y0 - 1;
            PX[1].X = x0;
            PX[1].Y = y0 - 1;
            PX[2].X = x0;
            PX[2].Y = y0 + 1;
            PX[3].X = x1 + (x1 - PX[0].X);
            PX[3].Y = y0 + 1;
            // A positive product means both stubs run in the same horizontal direction, so the
            // second end reuses the first end's offset. Otherwise the offset is recomputed from
            // the second knee.
            if((x0 - x1) * (x2 - x3) > 0) {
                PX[4].X = x2 + (x1 - PX[0].X);
                PX[4].Y = y1 + 1;
                PX[5].X = x3;
                PX[5].Y = y1 + 1;
                PX[6].X = x3;
                PX[6].Y = y1 - 1;
                PX[7].X = x2 - (x1 - PX[0].X);
                PX[7].Y = y1 - 1;
            }
            else {
                // Mirror of the first computation: a point one stub length from the second knee
                // back along the diagonal, averaged with the end point.
                pp.X = x2 + System.Math.Abs(x2 - x3) / distance * (x1 - x2);
                pp.Y = y1 + System.Math.Abs(x2 - x3) / distance * (y0 - y1);
                pp.X = (x3 + pp.X) / 2;
                pp.Y = (y1 + pp.Y) / 2;
                PX[4].X = y1 == pp.Y ? x2 : x2 - 1 * (x2 - pp.X) / (y1 - pp.Y);
                PX[4].Y = y1 - 1;
                PX[5].X = x3;
                PX[5].Y = y1 - 1;
                PX[6].X = x3;
                PX[6].Y = y1 + 1;
                PX[7].X = y1 == pp.Y ? x2 : x2 + 1 * (x2 - pp.X) / (y1 - pp.Y);
                PX[7].Y = y1 + 1;
            }
            // Only added to the path; OnPaint closes the figures and turns the path into the
            // Region.
            gp.AddPolygon(PX);
        }

        #region 构造函数

        /// <summary>
        /// 字段之间的连接线
        /// </summary>
        /// <param name="T1">表1</param>
        /// <param name="T2">表2</param>
        public TSQLLink(TSQLTableA T1, TSQLTableA T2, EnumLinkType linkType, int index1, int index2) :
            this(T1, T2, linkType, index1, index2, "=") {
        }

        /// <summary>
        /// 字段之间的连接线
        /// </summary>
        /// <param name="T1">表1</param>
        /// <param name="T2">表2</param>
        public TSQLLink(TSQLTableA T1, TSQLTableA T2, EnumLinkType linkType, int index1, int index2, String _Operator) :
            this(T1, T2, linkType, index1, index2, _Operator, false) {
        }
        /// <summary>
        /// 字段之间的连接线
        /// </summary>
        /// <param name="T1">表1</param>
        /// <param name="T2">表2</param>
        public TSQLLink(TSQLTableA T1, TSQLTableA T2, EnumLinkType linkType, int index1, int index2, String _Operator, Boolean IsAnalysis) {
            if(m_ColIndex1 < 0 || m_ColIndex2 < 0) {
                throw new Exception(res.GetString("TSQLLink.M1"));
            }

            // Both ends must be different table boxes. Every argument check throws before any
            // event is subscribed or any row is bolded, so a failed construction leaves the tables
            // untouched.
            if(T1.Equals(T2)) {
                throw new Exception(res.GetString("TSQLLink.M2"));
            }

            m_TB1 = T1;
            m_TB2 = T2;

            // The index must be below the column count, and the message reports it one-based as
            // index + 1. Index 0 is accepted but leaves the column name unset.
            if(index1 < m_TB1.AllColumns.Count) {
                m_ColIndex1 = index1;
                if(m_ColIndex1 > 0) {
                    m_ColumnName1 = m_TB1.AllColumns[m_ColIndex1];
                }
            }
            else {
                throw new Exception(String.Format(res.GetString("TSQLLink.M3"), m_TB1.TName, index1 + 1));
            }

            if(index2 < m_TB2.AllColumns.Count) {
                m_ColIndex2 = index2;
                if(m_ColIndex2 > 0) {
                    m_ColumnName2 = m_TB2.AllColumns[m_ColIndex2];
                }
            }
            else {
                throw new Exception(String.Format(res.GetString("TSQLLink.M3"), m_TB2.TName, index2 + 1));
            }

            m_Operator = _Operator;

            // Each table's delete events tear this link down, and each move, resize or column-list
            // scroll repositions it. SQLLinkClose and SQLLink_Destroy remove exactly these
            // handlers.
            m_TB1.DeleteAllLink += new EventHandler(SQLLink_Destroy);
            m_TB1.Destroyed += new EventHandler(SQLLink_Destroy);
            m_TB1.SizeChanged += new EventHandler(ReBound);
            m_TB1.LocationChanged += new EventHandler(ReBound);
            m_TB1.ColList.ScrollChanged += new ScrollChangedHandler(ReBound);

            m_TB2.DeleteAllLink += new EventHandler(SQLLink_Destroy);
            m_TB2.Destroyed += new EventHandler(SQLLink_Destroy);
            m_TB2.SizeChanged += new EventHandler(ReBound);
            m_TB2.LocationChanged += new EventHandler(ReBound);
            m_TB2.ColList.ScrollChanged += new ScrollChangedHandler(ReBound);

            // The joined rows are drawn bold; they are unbolded when the link is torn down or its
            // column changes in the dialog.
            m_TB1.ColList.SetItemBold(m_ColIndex1);
            m_TB2.ColList.SetItemBold(m_ColIndex2);

            // The transparent background lets the tables show through; OnEnter swaps it to
            // ForeColor to highlight the link.
            this.ForeColor = Color.Blue;
            this.BackColor = Color.Transparent;

            EnumLinkType newLinkType;

            // Outside analysis mode, a new link takes the type of an existing link between the
            // same tables, mirrored if that link has them in reverse order, so a table pair keeps
            // one join type. The linkType argument is used only when that lookup yields InnerJoin.
            // With IsAnalysis true, neither applies and m_LinkType keeps its InnerJoin initial
            // value. The lookup reads TB1's parent, so TB1 must already be placed in one.
            if(!IsAnalysis) {
                newLinkType = GetOtherLinkType();

                if(newLinkType != EnumLinkType.InnerJoin) {
                    m_LinkType = newLinkType;
                }
                else {
                    m_LinkType = linkType;
                }
            }
            // Temporary size; ReBoundLink at the end of the constructor sets the real bounds.
            this.Size = new Size(120, 150);

            this.Click += new EventHandler(TSQLLink_Click);


            // 右键菜单
            this.PopMenu = new PopupMenu();
            // Menu positions: 0 is a disabled caption naming both tables, 1 a separator, 2 and 3
            // toggle keeping all rows of TB1 or of TB2, 4 opens ChangeLinkProperty, and 5 runs
            // SQLLinkClose.
            MenuCommand[] items = new MenuCommand[] {
				new MenuCommand(""),
				new MenuCommand("-"),
				new MenuCommand(String.Format(res.GetString("TSQLLink.M4"), m_TB1.FullName)),
				new MenuCommand(String.Format(res.GetString("TSQLLink.M4"), m_TB2.FullName)),
				new MenuCommand(res.GetString("TSQLLink.M5")),
				new MenuCommand(res.GetString("TSQLLink.M6"))
			};

            // Loads an 18x18 bitmap strip; item 4 shows image 31 from it.
            ImageList imageList = ResourceHelper.LoadBitmapStrip(this.GetType(), "Garrevex.Tool.SQLBuilder.Resource.Menu.bmp", new Size(18, 18), new System.Drawing.Point(0, 0));
            items[4].ImageList = imageList;
            items[4].ImageIndex = 31;

            this.PopMenu.MenuCommands.AddRange(items);

            items[0].Enabled = false;
            items[0].Text = T1.TName + "::" + T2.TName;
            items[2].Click += new EventHandler(AllA_Click);
            items[3].Click += new EventHandler(AllB_Click);
            items[4].Click += new EventHandler(ChangeLinkProperty);
            items[5].Click += new EventHandler(SQLLinkClose);
            // A right click opens the menu; a double click opens the same properties dialog as
            // item 4.
            this.MouseDown += new MouseEventHandler(This_MouseDown);
            this.DoubleClick += new EventHandler(ChangeLinkProperty);

            // Positions the control at once from the tables' current geometry.
            ReBoundLink();
        }
        #endregion

        #region 事件处理
        /// <summary>
        /// Toggles keeping all rows of TB2, using the check state that This_MouseDown set before
        /// showing the menu. Unchecked adds TB2 (LeftJoin to FullJoin, InnerJoin to RightJoin);
        /// checked removes it (RightJoin to InnerJoin, FullJoin to LeftJoin). m_LinkType is written
        /// directly, bypassing the setter's Invalidate, hence the explicit Invalidate at the end.
        /// </summary>
        private void AllB_Click(object sender, EventArgs e) {
            if(!this.PopMenu.MenuCommands[3].Checked) {
                if(m_LinkType == EnumLinkType.LeftJoin) {
                    m_LinkType = EnumLinkType.FullJoin;
                }
                else if(m_LinkType == EnumLinkType.InnerJoin) {
                    m_LinkType = EnumLinkType.RightJoin;
                }
                UpdateOtherLinkType(m_LinkType);

                if(this.PropChanged != null) {
                    this.PropChanged(this, EventArgs.Empty);
                }
            }
            else {
                if(m_LinkType == EnumLinkType.RightJoin) {
                    m_LinkType = EnumLinkType.InnerJoin;
                }
                else if(m_LinkType == EnumLinkType.FullJoin) {
                    m_LinkType = EnumLinkType.LeftJoin;
                }
                UpdateOtherLinkType(m_LinkType);

                if(this.PropChanged != null) {
                    this.PropChanged(this, EventArgs.Empty);
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Same toggle for TB1. Unchecked turns RightJoin into FullJoin and InnerJoin into
        /// LeftJoin; checked turns LeftJoin into InnerJoin and FullJoin into RightJoin. The result
        /// is pushed to sibling links and reported through PropChanged.
        /// </summary>
        private void AllA_Click(object sender, EventArgs e) {
            if(!this.PopMenu.MenuCommands[2].Checked) {
                if(m_LinkType == EnumLinkType.RightJoin) {
                    m_LinkType = EnumLinkType.FullJoin;
                }
                else if(m_LinkType == EnumLinkType.InnerJoin) {
                    m_LinkType = EnumLinkType.LeftJoin;
                }
                UpdateOtherLinkType(m_LinkType);

                if(this.PropChanged != null) {
                    this.PropChanged(this, EventArgs.Empty);
                }
            }
            else {
                if(m_LinkType == EnumLinkType.LeftJoin) {
                    m_LinkType = EnumLinkType.InnerJoin;
                }
                else if(m_LinkType == EnumLinkType.FullJoin) {
                    m_LinkType = EnumLinkType.RightJoin;
                }
                UpdateOtherLinkType(m_LinkType);

                if(this.PropChanged != null) {
                    this.PropChanged(this, EventArgs.Empty);
                }
            }

            this.Invalidate();
        }

        private void This_MouseDown(object sender, MouseEventArgs e) {
            // Refreshes captions and check marks just before showing, because the click handlers
            // read Checked to choose the toggle direction. Item 2 is checked for LeftJoin or
            // FullJoin, item 3 for RightJoin or FullJoin.
            if(e.Button == MouseButtons.Right) {
                this.PopMenu.MenuCommands[2].Text = String.Format(res.GetString("This_MouseDown.M1"), m_TB1.FullName);
                this.PopMenu.MenuCommands[3].Text = String.Format(res.GetString("This_MouseDown.M1"), m_TB2.FullName);
                this.PopMenu.MenuCommands[2].Checked = (m_LinkType == EnumLinkType.FullJoin) || (m_LinkType == EnumLinkType.LeftJoin);
                this.PopMenu.MenuCommands[3].Checked = (m_LinkType == EnumLinkType.FullJoin) || (m_LinkType == EnumLinkType.RightJoin);
                this.PopMenu.TrackPopup(this.PointToScreen(new Point(e.X, e.Y)));
            }
        }

        /// <summary>
        /// On being added to a parent, scans the sibling links and throws if one already joins the
        /// same two columns in either table order. For example, an existing TB1.col2–TB2.col3 link
        /// and a new TB2.col3–TB1.col2 link count as duplicates.
        /// </summary>
        protected override void OnParentChanged(EventArgs e) {
            if(this.Parent != null) {
                base.OnParentChanged(e);
                for(int i = 0; i < this.Parent.Controls.Count; i++) {
                    if(this.Parent.Controls[i] is TSQLLink && !this.Parent.Controls[i].Equals(this)) {
                        TSQLLink t = (TSQLLink)this.Parent.Controls[i];
                        if(t.TB1 == this.TB1 && t.TB2 == this.TB2 &&
                            t.ColIndex1 == this.ColIndex1 && t.ColIndex2 == this.ColIndex2 ||
                            t.TB2 == this.TB1 && t.TB1 == this.TB2 &&
                            t.ColIndex1 == this.ColIndex2 && t.ColIndex2 == this.ColIndex1) {
                            throw new Exception(res.GetString("OnParentChanged.M1"));
                        }
                    }
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Keeps one join type per table pair. A sibling with the same TB1 and TB2 gets newLinkType
        /// unchanged; a sibling with the tables swapped gets it mirrored, so LeftJoin and RightJoin
        /// trade places. This control must already have a parent.
        /// </summary>
        private void UpdateOtherLinkType(EnumLinkType newLinkType) {
            foreach(System.Windows.Forms.Control c in this.Parent.Controls) {
                if(c.GetType() == typeof(TSQLLink) && !c.Equals(this)) {
                    TSQLLink t = (TSQLLink)c;

                    if(t.TB1 == this.m_TB1 &&
                        t.TB2 == this.m_TB2) {
                        if(t.LinkType != newLinkType) {
                            t.LinkType = newLinkType;
                        }
                    }
                    else if(t.TB1 == this.m_TB2 &&
                        t.TB2 == this.m_TB1) {
                        // The three blocks run in sequence, each reading the sibling's updated
                        // type. Trace newLinkType LeftJoin on a swapped sibling at InnerJoin: the
                        // first block sets RightJoin, the second is skipped, the third keeps
                        // RightJoin. If that sibling was already LeftJoin, the second block sets
                        // RightJoin and the third keeps it. For newLinkType InnerJoin on a sibling
                        // at RightJoin, the third block copies InnerJoin.
                        if((t.LinkType == EnumLinkType.InnerJoin || t.LinkType == EnumLinkType.FullJoin) && newLinkType != t.LinkType) {
                            if(newLinkType == EnumLinkType.LeftJoin) {
                                t.LinkType = EnumLinkType.RightJoin;
                            }
                            else if(newLinkType == EnumLinkType.RightJoin) {
                                t.LinkType = EnumLinkType.LeftJoin;
                            }
                            else {
                                t.LinkType = newLinkType;
                            }
                        }

                        if(t.LinkType == EnumLinkType.LeftJoin) {
                            if(newLinkType == EnumLinkType.InnerJoin || newLinkType == EnumLinkType.FullJoin) {
                                t.LinkType = newLinkType;
                            }
                            else if(newLinkType == EnumLinkType.RightJoin) {
                                t.LinkType = EnumLinkType.LeftJoin;
                            }
                            else {
                                t.LinkType = EnumLinkType.RightJoin;
                            }
                        }

                        if(t.LinkType == EnumLinkType.RightJoin) {
                            if(newLinkType == EnumLinkType.InnerJoin || newLinkType == EnumLinkType.FullJoin) {
                                t.LinkType = newLinkType;
                            }
                            else if(newLinkType == EnumLinkType.LeftJoin) {
                                t.LinkType = EnumLinkType.RightJoin;
                            }
                            else {
                                t.LinkType = EnumLinkType.LeftJoin;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the join type of the first sibling, in the parent's control order, that links
        /// the same two tables. A same-order link's type is returned as is; a swapped link's type
        /// comes back with LeftJoin and RightJoin exchanged. IsFind is needed because InnerJoin is
        /// returned both for a found inner link and when no link exists. It searches TB1's parent,
        /// so it works before this control is added.
        /// </summary>
        public EnumLinkType GetOtherLinkType(out bool IsFind) {
            IsFind = false;

            foreach(System.Windows.Forms.Control c in m_TB1.Parent.Controls) {
                if(c.GetType() == typeof(TSQLLink) && !c.Equals(this)) {
                    TSQLLink t = (TSQLLink)c;

                    if(t.TB1 == this.m_TB1 &&
                        t.TB2 == this.m_TB2) {
                        IsFind = true;
                        return t.LinkType;
                    }
                    else if(t.TB1 == this.m_TB2 &&
                        t.TB2 == this.m_TB1) {
                        IsFind = true;
                        if(t.LinkType == EnumLinkType.InnerJoin || t.LinkType == EnumLinkType.FullJoin) {
                            return t.LinkType;
                        }
                        else if(t.LinkType == EnumLinkType.LeftJoin) {
                            return EnumLinkType.RightJoin;
                        }
                        else if(t.LinkType == EnumLinkType.RightJoin) {
                            return EnumLinkType.LeftJoin;
                        }
                    }
                }
            }
            return EnumLinkType.InnerJoin;
        }

        /// <summary>
        /// Same lookup when the caller does not need to know whether a link was found.
        /// </summary>
        public EnumLinkType GetOtherLinkType() {
            Boolean b;
            return GetOtherLinkType(out b);
        }

        /// <summary>
        /// Returns true when another link joins colIndex1 of TB1 with colIndex2 of TB2, checked in
        /// both table orders.
        /// </summary>
        private Boolean FindEqualLink(int colIndex1, int colIndex2) {
            foreach(System.Windows.Forms.Control c in this.Parent.Controls) {
                if(c.GetType() == typeof(TSQLLink) && !c.Equals(this)) {
                    TSQLLink t = (TSQLLink)c;

                    if(t.TB1 == this.m_TB1 &&
                        t.TB2 == this.m_TB2 &&
                        t.ColIndex1 == colIndex1 &&
                        t.ColIndex2 == colIndex2) {
                        return true;
                    }

                    if(t.TB1 == this.m_TB2 &&
                        t.TB2 == this.m_TB1 &&
                        t.ColIndex1 == colIndex2 &&
                        t.ColIndex2 == colIndex1) {
                        return true;
                    }
                }
            }
            return false;
        }
        #region 对话框函数
        /// <summary>
        /// 修改连接关系 
        /// </summary>
        private void ChangeLinkProperty(object sender, EventArgs e) {
            // Prefix of the resource keys for this dialog's messages.
            string keyName = "ChangeLinkProperty.M";
            Boolean IsChanged = false;

            // 对话框
            Garrevex.Tool.SQLBuilder.Form.FrmLink frmLink = new Garrevex.Tool.SQLBuilder.Form.FrmLink();

            frmLink.lbl_T1.Text = m_TB1.GetFullName('(');
            frmLink.lbl_T2.Text = m_TB2.GetFullName('(');

            System.Resources.ResourceManager resForm = new System.Resources.ResourceManager(typeof(Garrevex.Tool.SQLBuilder.Form.FrmLink));

            frmLink.chkT1.Text = String.Format(resForm.GetString("chkT1.Text"), frmLink.lbl_T1.Text);
            frmLink.chkT2.Text = String.Format(resForm.GetString("chkT2.Text"), frmLink.lbl_T2.Text);

            string T1Full = m_TB1.ColList.Items[0].ToString();

            // The combos list columns from position 1 on, so combo index i stands for column index
            // i + 1. A SelectedIndex of -1, meaning nothing chosen, maps to 0.
            for(int i = 1; i < m_TB1.AllColumns.Count; i++) {
                frmLink.cmbCol1.Items.Add(m_TB1.AllColumns[i]);
            }
            for(int i = 1; i < m_TB2.AllColumns.Count; i++) {
                frmLink.cmbCol2.Items.Add(m_TB2.AllColumns[i]);
            }

            frmLink.cmbCol1.Text = ColumnName1;
            frmLink.cmbCol2.Text = ColumnName2;
            frmLink.cmbOperator.Text = m_Operator;

            // Each check box means "keep all rows" for its table: TB1's box is on for LeftJoin or
            // FullJoin, TB2's for RightJoin or FullJoin.
            if(m_LinkType == EnumLinkType.LeftJoin || m_LinkType == EnumLinkType.FullJoin) {
                frmLink.chkT1.Checked = true;
            }
            if(m_LinkType == EnumLinkType.RightJoin || m_LinkType == EnumLinkType.FullJoin) {
                frmLink.chkT2.Checked = true;
            }


            if(frmLink.ShowDialog() == DialogResult.OK) {
                Int32 newIndex1;
                Int32 newIndex2;

                // -1 marks a side whose column index stays the same.
                newIndex1 = newIndex2 = -1;

                // A new index counts as a change, and so does the same index with edited text,
                // which lets the stored name differ from the list entry.
                if(m_ColIndex1 != frmLink.cmbCol1.SelectedIndex + 1) {
                    newIndex1 = frmLink.cmbCol1.SelectedIndex + 1;
                    IsChanged = true;
                }
                else if(frmLink.cmbCol1.Text != m_ColumnName1) {
                    IsChanged = true;
                }

                if(m_ColIndex2 != frmLink.cmbCol2.SelectedIndex + 1) {
                    newIndex2 = frmLink.cmbCol2.SelectedIndex + 1;
                    IsChanged = true;
                }
                else if(frmLink.cmbCol2.Text != m_ColumnName2) {
                    IsChanged = true;
                }

                if(IsChanged) {
                    // If another link already uses this column pair, shows a warning and returns,
                    // so nothing from the dialog is applied, including the join type and operator.
                    if(this.FindEqualLink(newIndex1, newIndex2)) {
                        MessageBox.Show(res.GetString(keyName + "1"), MessageboxTitle.Title.Warning, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Moves the bold mark from the old row to the new one around storing the new
                    // index and name.
                    if(newIndex1 != m_ColIndex1) {
                        m_TB1.ColList.UnSetItemBold(m_ColIndex1);

                        m_ColIndex1 = frmLink.cmbCol1.SelectedIndex + 1;
                        m_ColumnName1 = frmLink.cmbCol1.Text;


                        m_TB1.ColList.SetItemBold(m_ColIndex1);
                    }
                    else if(frmLink.cmbCol1.Text != m_ColumnName1) {
                        m_ColumnName1 = frmLink.cmbCol1.Text;
                    }
                    if(newIndex2 != m_ColIndex2) {
                        m_TB2.ColList.UnSetItemBold(m_ColIndex2);

                        m_ColIndex2 = frmLink.cmbCol2.SelectedIndex + 1;
                        m_ColumnName2 = frmLink.cmbCol2.Text;


                        m_TB2.ColList.SetItemBold(m_ColIndex2);
                    }
                    else if(frmLink.cmbCol2.Text != m_ColumnName2) {
                        m_ColumnName2 = frmLink.cmbCol2.Text;
                    }
                }


                EnumLinkType newLinkType;

                // The check boxes map back to a type: TB1 only gives LeftJoin, TB2 only RightJoin,
                // both FullJoin, neither InnerJoin. A changed type is pushed to sibling links of
                // the same table pair.
                if(!frmLink.chkT1.Checked && !frmLink.chkT2.Checked) {
                    newLinkType = EnumLinkType.InnerJoin;
                }
                else if(frmLink.chkT1.Checked && !frmLink.chkT2.Checked) {
                    newLinkType = EnumLinkType.LeftJoin;
                }
                else if(frmLink.chkT2.Checked && !frmLink.chkT1.Checked) {
                    newLinkType = EnumLinkType.RightJoin;
                }
                else {
                    newLinkType = EnumLinkType.FullJoin;
                }

                if(newLinkType != m_LinkType) {
                    m_LinkType = newLinkType;
                    IsChanged = true;

                    UpdateOtherLinkType(newLinkType);
                }


                //重新设置连接关系
                if(m_Operator != frmLink.cmbOperator.Text) {
                    m_Operator = frmLink.cmbOperator.Text;
                    IsChanged = true;
                }

                // Repositions only when something changed. ReBoundLink invalidates, so OnPaint
                // redraws the arrows and rebuilds the region.
                if(IsChanged) {
                    ReBoundLink();
                }

                if(IsChanged && this.PropChanged != null) {
                    this.PropChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region 右键菜单事件
        /// <summary>
        /// Delete from the menu: unbolds both rows and detaches every handler added in the
        /// constructor. Delegates to the same method on the same instance compare equal, so -=
        /// removes them. The link then removes itself from the parent and is disposed; Destroyed
        /// fires last, so listeners find it already gone.
        /// </summary>
        private void SQLLinkClose(object sender, EventArgs e) {
            m_TB1.ColList.UnSetItemBold(m_ColIndex1);
            m_TB2.ColList.UnSetItemBold(m_ColIndex2);

            m_TB1.DeleteAllLink -= new EventHandler(SQLLink_Destroy);
            m_TB1.Destroyed -= new EventHandler(SQLLink_Destroy);
            m_TB1.SizeChanged -= new EventHandler(ReBound);
            m_TB1.LocationChanged -= new EventHandler(ReBound);
            m_TB1.ColList.ScrollChanged -= new ScrollChangedHandler(ReBound);

            m_TB2.DeleteAllLink -= new EventHandler(SQLLink_Destroy);
            m_TB2.Destroyed -= new EventHandler(SQLLink_Destroy);
            m_TB2.SizeChanged -= new EventHandler(ReBound);
            m_TB2.LocationChanged -= new EventHandler(ReBound);
            m_TB2.ColList.ScrollChanged -= new ScrollChangedHandler(ReBound);

            this.Parent.Controls.Remove(this);
            this.Dispose();

            if(this.Destroyed != null) {
                this.Destroyed(this, e);
            }
        }
        #endregion

        #region 处理事件
        /// <summary>
        /// Same teardown when a table raises DeleteAllLink or Destroyed, but this path raises no
        /// Destroyed event.
        /// </summary>
        private void SQLLink_Destroy(object sender, EventArgs e) {
            m_TB1.ColList.UnSetItemBold(m_ColIndex1);
            m_TB2.ColList.UnSetItemBold(m_ColIndex2);

            m_TB1.DeleteAllLink -= new EventHandler(SQLLink_Destroy);
            m_TB1.Destroyed -= new EventHandler(SQLLink_Destroy);
            m_TB1.SizeChanged -= new EventHandler(ReBound);
            m_TB1.LocationChanged -= new EventHandler(ReBound);
            m_TB1.ColList.ScrollChanged -= new ScrollChangedHandler(ReBound);

            m_TB2.DeleteAllLink -= new EventHandler(SQLLink_Destroy);
            m_TB2.Destroyed -= new EventHandler(SQLLink_Destroy);
            m_TB2.SizeChanged -= new EventHandler(ReBound);
            m_TB2.LocationChanged -= new EventHandler(ReBound);
            m_TB2.ColList.ScrollChanged -= new ScrollChangedHandler(ReBound);

            this.Parent.Controls.Remove(this);
            this.Dispose();
        }

        /// <summary>
        /// Refresh paints immediately, so the line follows a dragged table without waiting for a
        /// queued repaint.
        /// </summary>
        private void ReBound(object sender, EventArgs e) {
            ReBoundLink();
            this.Refresh();
        }
        /// <summary>
        /// Sets this control's bounds to the rectangle spanning the two joined rows and records the
        /// layout case. Example: TB1 Left 10 Width 100 and TB2 Left 200 give 10 + 100 + 15 = 125
        /// &lt; 200, so x1 is 110, x2 is 200 and LnkX is 1. If the tables overlap horizontally, the
        /// box instead reaches Hand pixels past the outer right edge.
        /// </summary>
        private void ReBoundLink() {
            int x1;
            int x2;

            if(m_TB1 == m_TB2) {
                x1 = m_TB1.Left + m_TB1.Width;
                x2 = m_TB1.Left + m_TB1.Width + TSQLLink.Hand;
            }
            else if(m_TB1.Left < m_TB2.Left) {
                if(m_TB1.Left + m_TB1.Width + TSQLLink.Hand < m_TB2.Left) {
                    x1 = m_TB1.Left + m_TB1.Width;
                    x2 = m_TB2.Left;

                    LnkX = 1;
                }
                else if(m_TB1.Left + m_TB1.Width > m_TB2.Left + m_TB2.Width) {
                    x1 = m_TB2.Left + m_TB2.Width;
                    x2 = m_TB1.Left + m_TB1.Width + TSQLLink.Hand;

                    LnkX = 3;
                }
                else {
                    x1 = m_TB1.Left + m_TB1.Width;
                    x2 = m_TB2.Left + m_TB2.Width + TSQLLink.Hand;

                    LnkX = 2;
                }
            }
            else {
                if(m_TB2.Left + m_TB2.Width + TSQLLink.Hand > m_TB1.Left) {
                    if(m_TB2.Left + m_TB2.Width > m_TB1.Left + m_TB1.Width) {
                        x1 = m_TB1.Left + m_TB1.Width;
                        x2 = m_TB2.Left + m_TB2.Width + TSQLLink.Hand;

                        LnkX = 2;
                    }
                    else {
                        x1 = m_TB2.Left + m_TB2.Width;
                        x2 = m_TB1.Left + m_TB1.Width + TSQLLink.Hand;

                        LnkX = 3;
                    }
                }
                else {
                    x1 = m_TB2.Left + m_TB2.Width;
                    x2 = m_TB1.Left;

                    LnkX = 4;
                }
            }

            // Row y values come from each table's GetRowY, widened by 7 pixels on each side so
            // that OnPaint's lines at y 7 and Height - 7 fall on the rows. Example: rows at 50 and
            // 90 give y1 43, y2 97, height 54 and LnkY 1. When TB2's row is higher or level, y1
            // comes from TB2 and y2 from TB1, keeping the height positive; level rows give a
            // height of 14.
            int y1 = m_TB1.GetRowY(m_ColIndex1);
            int y2 = m_TB2.GetRowY(m_ColIndex2);

            if(y1 < y2) {
                y1 = m_TB1.GetRowY(m_ColIndex1) - 7;
                y2 = m_TB2.GetRowY(m_ColIndex2) + 7;

                LnkY = 1;
            }
            else {
                y2 = m_TB1.GetRowY(m_ColIndex1) + 7;
                y1 = m_TB2.GetRowY(m_ColIndex2) - 7;

                LnkY = 2;
            }

            // Invalidate is needed because OnPaint also rebuilds the Region for the new size.
            this.SetBounds(x1, y1, x2 - x1, y2 - y1);
            this.Invalidate();
        }

        /// <summary>
        /// Chooses four points from LnkX and LnkY: PT[0] and PT[1] form a horizontal stub on y 7,
        /// PT[2] and PT[3] one on Height - 7, and PT[1] to PT[2] is the diagonal. It then draws a
        /// center square and outer-join arrowheads, and sets Region to the union of these shapes so
        /// only the drawn line takes mouse input.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            Point[] PT = new Point[] { new Point(0, 0), new Point(0, 0), new Point(0, 0), new Point(0, 0) };
            Point[] PT1 = new Point[] { new Point(0, 0), new Point(0, 0), new Point(0, 0), new Point(0, 0) };
            Point pp = new Point(0, 0);
            Point m_ids1 = new Point(0, 0);
            Point m_ids2 = new Point(0, 0);
            SolidBrush brushre = new SolidBrush(this.ForeColor);
            Pen pen1 = new Pen(this.ForeColor);
            if(m_TB1 != m_TB2) {
                // Cases 1/1 and 4/2: the upper row belongs to the left table, so the line runs
                // from the left top edge down to the right bottom edge, with a stub at each end.
                if(LnkX == 1 && LnkY == 1 || LnkX == 4 && LnkY == 2) {
                    PT[0].X = 0;
                    PT[0].Y = 7;
                    PT[1].X = TSQLLink.Hand;
                    PT[1].Y = 7;
                    PT[2].X = this.Width - TSQLLink.Hand;
                    PT[2].Y = this.Height - 7;
                    PT[3].X = this.Width;
                    PT[3].Y = this.Height - 7;
                }
                // For boxes wider than 27 pixels in overlapping layouts, both stubs leave right
                // edges. The end on the inner table starts at x 0, and the end on the outer table
                // sits Hand pixels left of the control's right edge.
                if(this.Width > TSQLLink.Hand * 2 - 3) {
                    if(LnkX == 2 && LnkY == 1 || LnkX == 3 && LnkY == 2) {
                        PT[0].X = 0;
                        PT[0].Y = 7;
                        PT[1].X = TSQLLink.Hand;
                        PT[1].Y = 7;
                        PT[2].X = this.Width - 5;
                        PT[2].Y = this.Height - 7;
                        PT[3].X = this.Width - TSQLLink.Hand;
                        PT[3].Y = this.Height - 7;
                    }
                    if(LnkX == 3 && LnkY == 1 || LnkX == 2 && LnkY == 2) {
                        PT[0].X = this.Width - TSQLLink.Hand;
                        PT[0].Y = 7;
                        PT[1].X = this.Width - 5;
                        PT[1].Y = 7;
                        PT[2].X = TSQLLink.Hand;
                        PT[2].Y = this.Height - 7;
                        PT[3].X = 0;
                        PT[3].Y = this.Height - 7;
                    }
                }
                else {
                    // Narrower overlapping boxes draw a bracket instead: out to Width - 12 on both
                    // rows, joined vertically.
                    if(LnkX == 2 && LnkY == 1 || (LnkX == 3 && LnkY == 2 || (LnkX == 3 && LnkY == 1 || LnkX == 2 && LnkY == 2))) {
                        PT[0].X = 0;
                        PT[0].Y = 7;
                        PT[1].X = this.Width - 12;
                        PT[1].Y = 7;
                        PT[2].X = this.Width - 12;
                        PT[2].Y = this.Height - 7;
                        PT[3].X = 0;
                        PT[3].Y = this.Height - 7;
                    }
                }
                // Cases 4/1 and 1/2: the upper row belongs to the right table, so the top stub
                // starts at the right edge and the bottom stub ends at x 0.
                if(LnkX == 4 && LnkY == 1 || LnkX == 1 && LnkY == 2) {
                    PT[0].X = this.Width;
                    PT[0].Y = 7;
                    PT[1].X = this.Width - TSQLLink.Hand;
                    PT[1].Y = 7;
                    PT[2].X = TSQLLink.Hand;
                    PT[2].Y = this.Height - 7;
                    PT[3].X = 0;
                    PT[3].Y = this.Height - 7;
                }
            }
            else {
                // Both ends on one table: a bracket 10 pixels wide joining the two rows.
                PT[0].X = 0;
                PT[0].Y = 7;
                PT[1].X = 10;
                PT[1].Y = 7;
                PT[2].X = 10;
                PT[2].Y = this.Height - 7;
                PT[3].X = 0;
                PT[3].Y = this.Height - 7;
            }

            e.Graphics.DrawLines(pen1, PT);

            GraphicsPath gp = new GraphicsPath();
            // The center marker is a 10x10 square centered on the diagonal's midpoint; it is also
            // added to the region as a click target.
            RectangleF G0 = new RectangleF(new PointF((PT[1].X + PT[2].X) / 2f - 5f, (PT[1].Y + PT[2].Y) / 2f - 5f), new SizeF(10f, 10f));
            e.Graphics.FillRectangle(brushre, G0);
            gp.AddRectangle(G0);

            // Is_Right is true when PT[0], in screen coordinates, lies exactly on TB1's left or
            // right edge within its height, meaning the upper end belongs to TB1. It decides which
            // end gets the arrow for LeftJoin and RightJoin.
            pp = this.PointToScreen(PT[0]);
            m_ids1.X = m_TB1.Left;
            m_ids1.Y = m_TB1.Top;
            m_ids2 = TB1.Parent.PointToScreen(m_ids1);
            bool Is_Right = false;
            if(pp.X == m_ids2.X && pp.Y > m_ids2.Y && pp.Y < m_ids2.Y + m_TB1.Height || pp.X == m_ids2.X + m_TB1.Width && pp.Y > m_ids2.Y && pp.Y < m_ids2.Y + m_TB1.Height) {
                Is_Right = true;
            }
            else {
                Is_Right = false;
            }
            int a = 5;
            // The arrow goes at the upper end for FullJoin, for RightJoin when that end is TB1's,
            // and for LeftJoin when it is TB2's. The triangle's tip is PT[0] and its base lies 5
            // pixels toward the stub; a is negated when the stub runs left, and PT1[3] repeats
            // PT1[0] to close it. PT[0].X then moves to the base, so the region band starts behind
            // the triangle.
            if(m_LinkType == EnumLinkType.FullJoin || Is_Right && m_LinkType == EnumLinkType.RightJoin || !Is_Right && m_LinkType == EnumLinkType.LeftJoin) {
                if(PT[0].X > PT[1].X) {
                    a = -a;
                }
                PT1[0].X = PT[0].X + a;
                PT1[0].Y = PT[0].Y + a;
                PT1[1] = PT[0];
                PT1[2].X = PT[0].X + a;
                PT1[2].Y = PT[0].Y - a;
                PT1[3].X = PT1[0].X;
                PT1[3].Y = PT1[0].Y;
                e.Graphics.FillPolygon(brushre, PT1);
                PT[0].X = PT1[0].X;
                gp.AddPolygon(PT1);
            }
            a = 5;
            // Same arrow at the lower end PT[3], with the table roles swapped.
            if(m_LinkType == EnumLinkType.FullJoin || (!Is_Right && m_LinkType == EnumLinkType.RightJoin || Is_Right && m_LinkType == EnumLinkType.LeftJoin)) {
                if(PT[3].X > PT[2].X) {
                    a = -a;
                }
                PT1[0].X = PT[3].X + a;
                PT1[0].Y = PT[3].Y + a;
                PT1[1] = PT[3];
                PT1[2].X = PT[3].X + a;
                PT1[2].Y = PT[3].Y - a;
                PT1[3].X = PT1[0].X;
                PT1[3].Y = PT1[0].Y;
                e.Graphics.FillPolygon(brushre, PT1);
                PT[3].X = PT1[3].X;
                gp.AddPolygon(PT1);
            }
            // Adds the band around the stubs and the diagonal. Because Region is set here, each
            // repaint reshapes the control to the current geometry.
            ComputeRegionP(PT[0].X, PT[1].X, PT[2].X, PT[3].X, PT[0].Y, PT[3].Y, gp);
            gp.CloseAllFigures();
            this.Region = new Region(gp);

        }

        /// <summary>
        /// While focused, the background fills with ForeColor; since Region is clipped to the
        /// line's shape, this thickens the drawn line as a highlight.
        /// </summary>
        protected override void OnEnter(EventArgs e) {
            base.OnEnter(e);
            this.BackColor = this.ForeColor;
        }

        protected override void OnLeave(EventArgs e) {
            base.OnLeave(e);
            this.BackColor = Color.Transparent;
        }

        /// <summary>
        /// A click gives the link focus, which triggers the OnEnter highlight; focus moving
        /// elsewhere triggers OnLeave and clears it.
        /// </summary>
        private void TSQLLink_Click(object sender, EventArgs e) {
            this.Focus();
        }
        #endregion


        /// <summary>
        /// Maps stored integers 0 to 3 to InnerJoin, LeftJoin, RightJoin and FullJoin. Any other
        /// value is cast unchanged, giving whichever enum member, if any, has that number.
        /// </summary>
        public static EnumLinkType Parse(int linkType) {
            switch(linkType) {
                case 0:
                    return EnumLinkType.InnerJoin;
                case 1:
                    return EnumLinkType.LeftJoin;
                case 2:
                    return EnumLinkType.RightJoin;
                case 3:
                    return EnumLinkType.FullJoin;
                default:
                    return (EnumLinkType)linkType;
            }
        }
    }
}
