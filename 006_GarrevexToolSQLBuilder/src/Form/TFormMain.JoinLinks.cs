/*
 * Turns one parsed comparison from a WHERE or ON condition into a TSQLLink control that joins two
 * TSQLTableA controls on the tPArea panel. IsLinkList checks the six-part expression and strips
 * Oracle (+) markers and backtick-quoted column parts. It then finds the table controls that own
 * each operand, either by scanning every table or, in ON mode, by reusing the pair already
 * recorded for the same join group. LinkTablst holds that group record: FindTabByGroupIndex reads
 * it and UpdateGroupIndex writes it, so the first condition of a group fixes the pair that later
 * conditions reuse. The short overload covers WHERE conditions, which have no join type, table
 * list or group record.
 */
using System;
using System.Windows.Forms;
using Garrevex.Tool.SQLBuilder.Control;

namespace Garrevex.Tool.SQLBuilder.Form
{
	/// <summary>
	/// Garrevex SQL 查询分析器
	/// </summary>
	internal partial class TFormMain : System.Windows.Forms.Form

    {
 
        /// <summary>
        /// Stores the table pair for a join group in LinkTablst. Each entry is a four-character,
        /// right-aligned group number followed by "NameA,NameB". An existing entry for the group is
        /// overwritten; otherwise one is appended. For example, group 7 with tables A and B gives "
        /// 7A,B". Every entry must start with a numeric four-character prefix, because int.Parse
        /// reads it.
        /// </summary>
        private void UpdateGroupIndex(int ControlIndexA, int ControlIndexB, int GroupIndex, Garrevex.Common.TStringList LinkTablst)
        {
            int K;


            for (K = 0; K <= LinkTablst.Count - 1; K++)
            {
                if (int.Parse(LinkTablst[K].Substring(0, 4).TrimStart()) == GroupIndex)
                {
                    LinkTablst[K] = LinkTablst[K].Substring(0, 4) + ((Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[ControlIndexA]).TName + "," + ((Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[ControlIndexB]).TName;
                    return;
                }
            }
            LinkTablst.Add(GroupIndex.ToString().PadLeft(4) + ((Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[ControlIndexA]).TName + "," + ((Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[ControlIndexB]).TName);
        }

        /// <summary>
        /// Looks up the pair stored for GroupIndex and returns the tPArea control indexes of its
        /// two tables. Names compare without regard to case, and the first matching control wins
        /// for each side.
        /// </summary>
        private void FindTabByGroupIndex(out int ControlIndexA, out int ControlIndexB, int GroupIndex, Garrevex.Common.TStringList LinkTablst)
        {
            int J;
            Garrevex.Common.TStringList tmplst;
            string stmp;
            string FirstTab;
            string SecondTab;
            int K;

            tmplst = new Garrevex.Common.TStringList();
            // Both outputs start at -1, so a missing group, a tail that does not split into two
            // names, or an absent table each report -1.
            ControlIndexA = -1;
            ControlIndexB = -1;
            for (J = 0; J <= LinkTablst.Count - 1; J++)
            {
                // The comparison is on text, so the prefix "   7" matches GroupIndex 7 once
                // trimmed.
                if (LinkTablst[J].Substring(0, 4).Trim() == GroupIndex.ToString())
                {
                    // The entry goes to the parser with 4 as the last argument, and the pieces it
                    // yields are collected in tmplst; only exactly two pieces are taken as table
                    // names.
                    Garrevex.Data.Parser.SQLParser.AnalysisSQLClause(LinkTablst[J], "", null, out K, out stmp, tmplst, 4);
                    if (tmplst.Count == 2)
                    {
                        FirstTab = tmplst[0];
                        SecondTab = tmplst[1];
                        K = 0;

                        // The type check skips controls that are not tables, such as the TSQLLink
                        // controls this file adds to the same panel.
                        for (K = 0; K <= this.tPArea.Controls.Count - 1; K++)
                        {
                            if (this.tPArea.Controls[K] is Garrevex.Tool.SQLBuilder.Control.TSQLTableA)
                            {

                                if (ControlIndexA == -1 && ((Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[K]).TName.ToLower() == FirstTab.ToLower())
                                {
                                    ControlIndexA = K;
                                }
                                if (ControlIndexB == -1 && ((Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[K]).TName.ToLower() == SecondTab.ToLower())
                                {
                                    ControlIndexB = K;
                                }
                                if (ControlIndexA != -1 && ControlIndexB != -1)
                                {
                                    return;
                                }
                            }
                        }
                    }
                    // Returns after the first matching entry, even if one or both tables were not
                    // found.
                    return;
                }
            }
        }

 
        /// <summary>
        /// Builds a link for one condition held in RelaExp, where elements 1, 2 and 3 are the left
        /// operand, the operator and the right operand. Returns -2 if the array is not indexed
        /// exactly 0 to 5, -1 when the condition cannot become a link, and otherwise a join-type
        /// code after adding the new TSQLLink to tPArea. IsWhereFlag false means an ON condition,
        /// where LinkType, the LinkTabS table list and the group record all take part.
        /// </summary>
        private int IsLinkList(string[] RelaExp, Garrevex.Common.TDSN_TYPE DSN, bool IsWhereFlag, int LinkType, Garrevex.Common.TStringList LinkTabS, int GroupIndex, Garrevex.Common.TStringList LinkTablst)
        {
            // SourceOrder1 and DestinyOrder1 are tPArea control indexes of the two tables,
            // SourceOrder and DestinyOrder are column positions inside their lists, and Source and
            // Destiny are positions in the table list.
            int SourceOrder = -1;
            int DestinyOrder = -1;
            int SourceOrder1 = -1;
            int DestinyOrder1 = -1;
            int OutEqualWay = 0;
            bool IsOtherManner = false;
            bool FindFirstCol = false;
            bool FindSecondCol = false;
            int J;
            int K;
            int Source = -1;
            int Destiny = -1;
            int TabIndex = -1;
            string TableName;
            string ConName;

            Garrevex.Common.TStringList tmplst = null;
            string FirstExp;
            string SecondExp;
            Garrevex.Tool.SQLBuilder.Control.TSQLTableA eTS;
            Garrevex.Tool.SQLBuilder.Control.TSQLLink ret = null;

            // Each LinkTabS entry is rewritten in place to the ConName the parser returns when
            // that is not blank, otherwise to TableName. tmplst then refers to the caller's own
            // list, and later lookups compare TName against it.
            if (LinkTabS != null)
            {
                for (J = 0; J <= LinkTabS.Count - 1; J++)
                {
                    Garrevex.Data.Parser.SQLParser.GetByName(LinkTabS[J], out TableName, out ConName, DSN_TYPE, false);
                    if (ConName.Trim() != "")
                    {
                        LinkTabS[J] = ConName;
                    }
                    else
                    {
                        LinkTabS[J] = TableName;
                    }
                }
                tmplst = LinkTabS;
            }

            // Any other shape returns -2 before anything else is checked.
            if (RelaExp.GetLowerBound(0) != 0 || RelaExp.GetUpperBound(0) != 5)
            {
                return -2;
            }
            // An "or" connective, or any text left in elements 0 and 4 after trimming, rules the
            // condition out as a link.
            if (Garrevex.Data.Parser.SQLParser.TrimSQLElement(RelaExp[5]) == "or" || Garrevex.Data.Parser.SQLParser.TrimSQLElement(RelaExp[0] + RelaExp[4]) != "")
            {
                return -1;
            }

            RelaExp[2] = Garrevex.Data.Parser.SQLParser.TrimSQLElement(RelaExp[2]);
            // MSSQL and Sybase also accept the *= and =* outer-join operators. Any other operator
            // is rejected only in WHERE mode; an ON condition carries on with it.
            if (DSN == Garrevex.Common.TDSN_TYPE.DSN_MSSQL || DSN == Garrevex.Common.TDSN_TYPE.DSN_SYBASE)
            {
                if (RelaExp[2] != "=" && RelaExp[2] != "*=" && RelaExp[2] != "=*")
                {
                    if (IsWhereFlag == true)
                    {
                        return -1;
                    }
                }
            }
            else if (RelaExp[2] != "=")
            {
                if (IsWhereFlag == true)
                {
                    return -1;
                }
            }

            // Oracle marks the optional side with a trailing (+). On the left operand OutEqualWay
            // becomes 2, on the right operand 1, and the marker is cut off before matching. For
            // example, "a.id(+)" = "b.id" gives FirstExp "a.id" and OutEqualWay 2. The length test
            // needs at least one character before the marker.
            if (DSN == Garrevex.Common.TDSN_TYPE.DSN_ORACLE)
            {
                if (RelaExp[1].Length > 3 && RelaExp[1].Substring(RelaExp[1].Length - 3, 3) == "(+)")
                {
                    OutEqualWay = 2;
                    FirstExp = Garrevex.Data.Parser.SQLParser.TrimSQLElement(RelaExp[1].Substring(0, RelaExp[1].Length - 3));
                    SecondExp = RelaExp[3];
                }
                else if (RelaExp[3].Length > 3 && RelaExp[3].Substring(RelaExp[3].Length - 3, 3) == "(+)")
                {
                    OutEqualWay = 1;
                    SecondExp = Garrevex.Data.Parser.SQLParser.TrimSQLElement(RelaExp[3].Substring(0, RelaExp[3].Length - 3));
                    FirstExp = RelaExp[1];
                }
                else
                {
                    OutEqualWay = 0;
                    FirstExp = RelaExp[1];
                    SecondExp = RelaExp[3];
                }
            }
            else
            {
                FirstExp = RelaExp[1];
                SecondExp = RelaExp[3];
            }
            // MariaDB quotes the column as well (`c`.`id`); the column is matched unquoted.
            FirstExp = System.Text.RegularExpressions.Regex.Replace(FirstExp, "\\.`([^`]*)`$", ".$1");
            // Only a trailing quoted part after a dot is unquoted: "`c`.`id`" becomes "`c`.id",
            // and the table part keeps its quotes.
            SecondExp = System.Text.RegularExpressions.Regex.Replace(SecondExp, "\\.`([^`]*)`$", ".$1");


            SourceOrder = -1;
            SourceOrder1 = -1;
            DestinyOrder = -1;
            DestinyOrder1 = -1;
            // In ON mode, a pair already recorded for this group fixes both tables and sends
            // control to the reuse branch below. In WHERE mode the tables are always found by
            // scanning.
            if (IsWhereFlag == false)
            {
                FindTabByGroupIndex(out SourceOrder1, out DestinyOrder1, GroupIndex, LinkTablst);
            }

            // Scan path: table controls are tried until both operands have an owner. Item 0 of
            // each column list is never compared, because K starts at 1. A column matches when its
            // name, or TName.column, equals the operand regardless of case.
            if (SourceOrder1 == -1)
            {
                IsOtherManner = true;
                for (J = 0; J <= this.tPArea.Controls.Count - 1; J++)
                {
                    if (this.tPArea.Controls[J] is Garrevex.Tool.SQLBuilder.Control.TSQLTableA)
                    {
                        if (DestinyOrder1 == -1 || SourceOrder1 == -1)
                        {

                            eTS = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[J];
                            // With a table list in ON mode, tables not named in the list are
                            // skipped. TabIndex keeps the table's position in the list, which
                            // becomes Source or Destiny.
                            if (IsWhereFlag == false && tmplst != null)
                            {
                                TabIndex = tmplst.IndexOf(eTS.TName);
                                if (TabIndex < 0)
                                {
                                    continue;
                                }
                            }
                            for (K = 1; K <= eTS.ColList.Items.Count - 1; K++)
                            {
                                if (SourceOrder1 == -1)
                                {

                                    if (eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower())
                                    {
                                        SourceOrder1 = J;
                                        SourceOrder = K;
                                        FindFirstCol = true;
                                        // Each break leaves the column loop after one match, so a
                                        // table supplies at most one operand and the two owners
                                        // found are different controls.
                                        if (IsWhereFlag == true || tmplst == null)
                                        {
                                            break; 
                                        }
                                        else
                                        {
                                            Source = TabIndex;
                                            break;
                                        }
                                    }
                                }
                                if (DestinyOrder1 == -1)
                                {

                                    if (eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower())
                                    {
                                        DestinyOrder1 = J;
                                        DestinyOrder = K;
                                        FindSecondCol = true;
                                        if (IsWhereFlag == true || tmplst == null)
                                        {
                                            break; 
                                        }
                                        else
                                        {
                                            Destiny = TabIndex;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }//控件为链接表
                }//for

                // Recording the pair sends later conditions of the same group through the reuse
                // branch.
                if (IsWhereFlag == false && SourceOrder1 != -1 && DestinyOrder1 != -1)
                {
                    UpdateGroupIndex(SourceOrder1, DestinyOrder1, GroupIndex, LinkTablst);
                }
            }
            else
            {
                // Reuse path: the stored source table is searched for either operand. Finding
                // SecondExp there means the condition names the tables in reverse order, and
                // IsOtherManner records that.
                eTS = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[SourceOrder1];
                for (K = 1; K <= eTS.ColList.Items.Count - 1; K++)
                {
                    if (eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower())
                    {
                            SourceOrder = K;
                            FindFirstCol = true;
                            break;
                    }
                    else if (eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower())
                    {
                        SourceOrder = K;
                        FindSecondCol = true;
                        IsOtherManner = true;
                        break;
                    }
                }

                // The destination table then looks for the operand the source did not take. If the
                // source matched nothing, whichever operand matches here first decides the order,
                // and FirstExp counts as reversed.
                eTS = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[DestinyOrder1];
                for (K = 1; K <= eTS.ColList.Items.Count - 1; K++)
                {
                    if (SourceOrder < 1)
                    {
                        
                        if (eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower())
                        {
                            DestinyOrder = K;
                            FindFirstCol = true;
                            IsOtherManner = true;
                            break;
                        }
                        else if (eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower())
                        {
                            FindSecondCol = true;
                            DestinyOrder = K;
                            break;
                        }
                    }
                    else if (DestinyOrder < 1)
                    {
                        if (IsOtherManner == false)
                        {
                            if (eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == SecondExp.ToLower())
                            {
                                FindSecondCol = true;
                                DestinyOrder = K;
                                break;
                            }
                        }
                        if (IsOtherManner == true)
                        {
                            if (eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower() || eTS.TName.ToLower() + '.' + eTS.ColList.Items[K].ToString().ToLower() == FirstExp.ToLower())
                            {
                                FindFirstCol = true;
                                DestinyOrder = K;
                                break;
                            }
                        }
                    }
                }
                // Order 0 stands for a column not in the list; its text is supplied through
                // ColumnName1 or ColumnName2 below.
                if (SourceOrder < 1)
                {
                    SourceOrder = 0;
                }
                if (DestinyOrder < 1)
                {
                    DestinyOrder = 0;
                }

                Garrevex.Tool.SQLBuilder.Control.TSQLTableA SourceTabA = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[SourceOrder1];
                Garrevex.Tool.SQLBuilder.Control.TSQLTableA DestinyTabA = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[DestinyOrder1];
                // The requested LinkType is applied first. When GetOtherLinkType reports PCol, its
                // result replaces it; otherwise a reversed condition swaps LeftJoin and RightJoin
                // so the outer side stays on the same table.
                ret = new Garrevex.Tool.SQLBuilder.Control.TSQLLink(SourceTabA, DestinyTabA, Garrevex.Data.EnumLinkType.InnerJoin, SourceOrder, DestinyOrder, "=", true);
                ret.LinkType = Garrevex.Tool.SQLBuilder.Control.TSQLLink.Parse(LinkType);
                bool PCol;
                Garrevex.Data.EnumLinkType Reallyendway = ret.GetOtherLinkType(out PCol);
                if (PCol == true)
                {
                    ret.LinkType = Reallyendway;
                }
                else if (IsOtherManner == true)
                {
                    if (ret.LinkType == Garrevex.Data.EnumLinkType.LeftJoin)
                    {
                        ret.LinkType = Garrevex.Data.EnumLinkType.RightJoin;
                    }
                    else if (ret.LinkType == Garrevex.Data.EnumLinkType.RightJoin)
                    {
                        ret.LinkType = Garrevex.Data.EnumLinkType.LeftJoin;
                    }
                }

                // An unmatched source side takes the operand the other side did not use. If only
                // SecondExp was found, it takes FirstExp, and the reverse. When both or neither
                // were found, a link type changed from the requested one picks SecondExp,
                // otherwise FirstExp.
                if (SourceOrder == 0)
                {
                    if (FindFirstCol == false && FindSecondCol != false)
                    {
                        ret.ColumnName1 = FirstExp;
                    }
                    else if (FindSecondCol == false && FindFirstCol != false)
                    {
                        ret.ColumnName1 = SecondExp;
                    }
                    else if ((int)ret.LinkType != LinkType)
                    {
                        ret.ColumnName1 = SecondExp;
                    }
                    else
                    {
                        ret.ColumnName1 =  FirstExp;
                    }
                }

                // The destination side mirrors the source rule: when both or neither were found, a
                // changed link type picks FirstExp, otherwise SecondExp.
                if (DestinyOrder == 0)
                {
                    if (FindFirstCol == false && FindSecondCol != false)
                    {
                        ret.ColumnName2 =  FirstExp;
                    }
                    else if (FindSecondCol == false && FindFirstCol != false)
                    {
                        ret.ColumnName2 = SecondExp;
                    }
                    else if ((int)ret.LinkType != LinkType)
                    {
                        ret.ColumnName2 = FirstExp;
                    }
                    else
                    {
                        ret.ColumnName2 =  SecondExp;
                    }
                }

                OutEqualWay = (int)ret.LinkType;
                if (ret != null)
                {
                    this.tPArea.Controls.Add(ret);
                }

                // Returns the caller's LinkType, not the possibly swapped type now held by the
                // link.
                return LinkType;
            }

            // If neither operand found a table, the result is -1 and no link is added.
            if (DestinyOrder1 != -1 || SourceOrder1 != -1)
            {
                if (SourceOrder1 != DestinyOrder1)
                {
                    if (SourceOrder1 != -1 && DestinyOrder1 != -1)
                    {
                        Garrevex.Tool.SQLBuilder.Control.TSQLTableA SourceTabA = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[SourceOrder1];
                        Garrevex.Tool.SQLBuilder.Control.TSQLTableA DestinyTabA = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[DestinyOrder1];
                        ret = new Garrevex.Tool.SQLBuilder.Control.TSQLLink(SourceTabA, DestinyTabA, Garrevex.Data.EnumLinkType.InnerJoin, SourceOrder, DestinyOrder, "=", true);
                        // When the source table comes later in LinkTabS than the destination, 3 -
                        // LinkType swaps codes 1 and 2 so the join direction follows list order.
                        // For example, 1 becomes 2; other codes stay as they are.
                        if (LinkTabS != null)
                        {
                            if (LinkTabS.IndexOf(SourceTabA.TName) > LinkTabS.IndexOf(DestinyTabA.TName))
                            {
                                if (LinkType == 1 || LinkType == 2)
                                {
                                    LinkType = 3 - LinkType;
                                }
                            }
                        }
                        if (SourceOrder == 0)
                        {
                            ret.ColumnName1 =  RelaExp[1];
                        }
                        if (DestinyOrder == 0)
                        {
                            ret.ColumnName2 = RelaExp[3];
                        }
                    }
                    else if (IsWhereFlag == false && tmplst != null && tmplst.Count == 2)
                    {
                        if (SourceOrder1 == -1 && Destiny != -1)
                        {
                            SourceOrder = 0;
                            Garrevex.Tool.SQLBuilder.Control.TSQLTableA SourceTabA = Garrevex.Tool.SQLBuilder.Control.TSQLTableA.FindByTableName(tmplst[1 - Destiny], this.tPArea, DSN);
                            Garrevex.Tool.SQLBuilder.Control.TSQLTableA DestinyTabA = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[DestinyOrder1];
                            ret = new Garrevex.Tool.SQLBuilder.Control.TSQLLink(SourceTabA, DestinyTabA, Garrevex.Data.EnumLinkType.InnerJoin, SourceOrder, DestinyOrder, "=", true);
                            // Destiny 0 means the found column belongs to the first listed table,
                            // so the link runs from the second table to the first and codes 1 and
                            // 2 are swapped. Source 1 below is the same case seen from the other
                            // side.
                            if (LinkType == 1 || LinkType == 2)
                            {
                                if (Destiny == 0)
                                {
                                    LinkType = 3 - LinkType;
                                }
                            }
                            ret.ColumnName1 = RelaExp[1];
                        }
                        else if (DestinyOrder1 == -1 && Source != -1)
                        {
                            DestinyOrder = 0;
                            Garrevex.Tool.SQLBuilder.Control.TSQLTableA SourceTabA = (Garrevex.Tool.SQLBuilder.Control.TSQLTableA)this.tPArea.Controls[SourceOrder1];
                            Garrevex.Tool.SQLBuilder.Control.TSQLTableA DestinyTabA = Garrevex.Tool.SQLBuilder.Control.TSQLTableA.FindByTableName(tmplst[1 - Source], this.tPArea, DSN);
                            ret = new Garrevex.Tool.SQLBuilder.Control.TSQLLink(SourceTabA, DestinyTabA, Garrevex.Data.EnumLinkType.InnerJoin, SourceOrder, DestinyOrder, "=", true);
                            ret.ColumnName2 = RelaExp[3];
                            if ((LinkType == 1 || LinkType == 2) && Source == 1)
                            {
                                LinkType = 3 - LinkType;
                            }
                        }
                    }
                    else
                    {
                        // Any other partial match gives up without adding a link.
                        return -1;
                    }

                    // An explicit join type wins: it is applied together with the condition's
                    // operator and returned at once.
                    if (LinkType != -1)
                    {
                        ret.LinkType = Garrevex.Tool.SQLBuilder.Control.TSQLLink.Parse(LinkType);
                        ret.Operator = RelaExp[2];
                        OutEqualWay = LinkType;
                        if (ret != null)
                        {
                            this.tPArea.Controls.Add(ret);
                        }
                        return LinkType;
                    }

                    // With no type given (-1, as the WHERE overload passes), the dialect decides.
                    // For MSSQL and Sybase, *= gives LeftJoin and 1, =* gives RightJoin and 2, and
                    // these outer operators are replaced by "=". Any other operator gives
                    // InnerJoin and 0.
                    if (DSN == Garrevex.Common.TDSN_TYPE.DSN_MSSQL || DSN == Garrevex.Common.TDSN_TYPE.DSN_SYBASE)
                    {
                        if (RelaExp[2] == "*=")
                        {
                            ret.LinkType = Garrevex.Data.EnumLinkType.LeftJoin;
                            ret.Operator = "=";
                            OutEqualWay = 1;
                        }
                        else if (RelaExp[2] == "=*")
                        {
                            ret.LinkType = Garrevex.Data.EnumLinkType.RightJoin;
                            ret.Operator = "=";
                            OutEqualWay = 2;
                        }
                        else
                        {
                            ret.LinkType = Garrevex.Data.EnumLinkType.InnerJoin;
                            ret.Operator = RelaExp[2];
                            OutEqualWay = 0;
                        }
                    }
                    else if (DSN == Garrevex.Common.TDSN_TYPE.DSN_ORACLE)
                    {
                        // Oracle takes the code from the (+) position found earlier and keeps the
                        // "=" operator passed to the constructor.
                        ret.LinkType = Garrevex.Tool.SQLBuilder.Control.TSQLLink.Parse(OutEqualWay);
                    }
                    else
                    {
                        ret.LinkType = Garrevex.Data.EnumLinkType.InnerJoin;
                        ret.Operator = RelaExp[2];
                        OutEqualWay = 0;
                    }
                }
                else
                {
                    OutEqualWay = -1;
                }
            }
            else
            {
                OutEqualWay = -1;
            }
            // Only a non-negative result adds the link; the code is returned either way.
            if (OutEqualWay >= 0 && ret != null)
            {
                this.tPArea.Controls.Add(ret);
            }

            return OutEqualWay;
        }


        /// <summary>
        /// WHERE form: no join type, table list or group record is passed, so the join type comes
        /// from the operator or the (+) marker.
        /// </summary>
        private int IsLinkList(string[] RelaExp, Garrevex.Common.TDSN_TYPE DSN)
        {
            return IsLinkList(RelaExp, DSN, true, -1, null, 9999, null);
        }
    }
}
