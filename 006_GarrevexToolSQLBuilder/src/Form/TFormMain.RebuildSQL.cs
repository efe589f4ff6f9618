/*
 * Turns SQL text back into the designer's state. ReBuildSQL strips a MySQL limit and the order by
 * clause, splits off union parts and parses the select, from, where, group by and having clauses
 * with SQLParser. It checks the statement by opening a reader on the live connection, then fills
 * DisplayList, ConditionList, GroupColumn, OrderColumn, ConditionGroupList and ScriptOption, and
 * regenerates MSQL.Text through GetSQL. ParseFile reads a file and passes its text to ReBuildSQL.
 * mOpen_Click lets the user pick that file once connected. The designer lists are filled while
 * BuildIngSQL is true, and a finally block resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Data;
using System.IO;
using System.Resources;

using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Data;
using Garrevex.Data.Parser;
using Garrevex.Data.DDL;

using Garrevex.Tool.SQLBuilder.Control;

namespace Garrevex.Tool.SQLBuilder.Form
{
	internal partial class TFormMain : System.Windows.Forms.Form
	{
		/// <summary>
		///does sql build ok
		/// </summary>
		/// <param name="_SQL">sql string</param>
		public bool ReBuildSQL(string _SQL)
		{
			// The untrimmed input is kept so that, on success, the text exactly as loaded goes
			// into HistorySQL.
			string OldSQL = _SQL;
			// Stays 0 unless a cmbGroup item is recognised in the group by clause, and is applied
			// to cmbGroup.SelectedIndex after parsing.
			int cmbGroup_SelectIndex = 0;
			int LimitCount = 0;

			_SQL = SQLParser.TrimSQLElement(_SQL);

			string sResult, sGroupBy, sRemark;
			// Only the remark output is used here: it later becomes Remark and Comment, and the
			// returned string is discarded.
			SQLParser.LTrimExp(_SQL, DSN_TYPE, out sRemark);
			
			if (DSN_TYPE == TDSN_TYPE.DSN_MYSQL)
			{
				int i = SQLParser.FindKeyWord(_SQL, "limit");
				// Requiring a position past 6 keeps a match inside the leading select keyword from
				// counting; i + 6 skips the five letters of the keyword and one following
				// character.
				if (i > 6)
				{
					string S = _SQL.Substring(i + 6);
					try
					{
						// short.Parse limits the value to the short range, and any text that isn't
						// a single number makes it throw; the empty catch then leaves the limit in
						// the SQL and the options unchanged.
						int TopCount = short.Parse(SQLParser.TrimSQLElement(S));
						OwnerDialog.ScriptOption.Percent = false;
						OwnerDialog.ScriptOption.TopCount = TopCount;
						LimitCount = TopCount;
						// The clause is cut off so that the select/from parsing below never sees
						// it.
						_SQL = _SQL.Substring(0, i - 1);
					}
					catch {}
				}
			}
			int now;
			TStringList OrderBys = new TStringList();
			int nextp = SQLParser.FindKeyWord(_SQL, "order by");
			if (nextp > 6)
			{
				// The order by items are collected into OrderBys starting at nextp and matched
				// against the designer columns at the end of the method.
				sResult = SQLParser.AnalysisSQLClause(_SQL, "order by", null, out now, out sGroupBy, OrderBys, nextp);
				if (sResult != "")
				{
					MessageBox.Show(sResult, MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				_SQL = _SQL.Substring(0, nextp - 1);
			}
			TUnionList _UnionList = new TUnionList();
			// Only the first union part drives the designer; the whole list is copied into
			// UnionList later, and an empty list aborts with message M1.
			SQLParser.AnalysisUnionClause(_SQL, _UnionList, "", "", "");
			if (_UnionList.Count > 0)
			{
				_SQL = SQLParser.TrimExp(_UnionList[0].SQL, DSN_TYPE);
			}
			else
			{
				MessageBox.Show(res.GetString("ReBuildSQL.M1"), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			TStringList f = new TStringList();
			f.Add("from");
			TStringList selectList = new TStringList();
			// Parsing stops at from; now receives the stop position and is reused as the start of
			// the from clause.
			sResult = SQLParser.AnalysisSQLClause(_SQL, "select", f, out now, out sGroupBy, selectList);
			if (sResult != "")
			{
				MessageBox.Show(sResult, MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			try
			{
				// The remaining SQL is run against the live connection and the reader closed at
				// once, purely as a validity check; any exception aborts before any designer
				// control is touched.
				IDataReader dr = Connection.CEO.GetReader(_SQL);
				dr.Close();
			}
			catch (Exception ex)
			{
				ExceptionDialog.Show(res.GetString("ReBuildSQL.M2"), MessageboxTitle.Title.Information, ex);
				return false;
			}

			f.Clear();
			f.Add("where");
			f.Add("group by");
			TStringList FromListTmp = new TStringList();
			// sGroupBy reports which stop keyword ended the from clause (where or group by), and
			// that value decides which of the following blocks run.
			sResult = SQLParser.AnalysisSQLClause(_SQL, "from", f, out now, out sGroupBy, FromListTmp, now);
			if (sResult != "")
			{
				MessageBox.Show(sResult, MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			int LinkType = 0;
			ArrayList FromList = new ArrayList();
			TStringList FromListAlias = new TStringList();
			for (int i = 0; i < FromListTmp.Count; i++)
			{
				// Each from item appends join parts to FromList and table or subquery entries to
				// FromListAlias; LinkType is carried by ref from one item to the next.
				bool TF = SQLParser.AnalysisFromClause(FromListTmp[i], FromList, FromListAlias, ref LinkType);
				if (!TF)
				{
					MessageBox.Show(String.Format(res.GetString("ReBuildSQL.M3"), FromListTmp[i]), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}
			TStringList WhereList = new TStringList();
			int nextIndex, sNow;
			if (sGroupBy == "where")
			{
				f.Clear();
				f.Add("group by");
				// now + 6 moves past the five letters of where plus one character before the
				// expression end is searched up to group by.
				nextp = now + 6;
				nextIndex = SQLParser.FindExpEnd(_SQL, '\0', f, out sGroupBy, out now, nextp);
				if (nextIndex > 0)
				{
					// WhereList is a flat list holding six entries per condition; later code uses
					// them as two Expr1 parts, the relation, two Expr2 parts and the logical
					// connector.
					bool TF = SQLParser.AnalysisWhereClause(
						_SQL.Substring(nextp, nextIndex - nextp + 1),
						WhereList, "", "", "");
					if (TF)
					{
						// Integer division drops any incomplete trailing group; for example, 12
						// entries give i = 0 and 1, touching indexes 0 to 11.
						for (int i = 0; i <= WhereList.Count / 6 - 1; i++)
						{
							nextp = i * 6;
							WhereList[nextp] =
								SQLParser.RTrimSQLElement(WhereList[nextp]);
							WhereList[nextp] =
								SQLParser.LTrimSQLElement(WhereList[nextp]);
							nextp++;
							WhereList[nextp] =
								SQLParser.RTrimSQLElement(WhereList[nextp]);
							WhereList[nextp] =
								SQLParser.LTrimSQLElement(WhereList[nextp]);
							nextp++;
							WhereList[nextp] =
								SQLParser.RTrimSQLElement(WhereList[nextp]);
							WhereList[nextp] =
								SQLParser.LTrimSQLElement(WhereList[nextp]);
							nextp++;
							WhereList[nextp] =
								SQLParser.RTrimSQLElement(WhereList[nextp]);
							WhereList[nextp] =
								SQLParser.LTrimSQLElement(WhereList[nextp]);
							nextp++;
							WhereList[nextp] =
								SQLParser.RTrimSQLElement(WhereList[nextp]);
							WhereList[nextp] =
								SQLParser.LTrimSQLElement(WhereList[nextp]);
							nextp++;
							WhereList[nextp] =
								SQLParser.RTrimSQLElement(WhereList[nextp]);
							WhereList[nextp] =
								SQLParser.LTrimSQLElement(WhereList[nextp]);
						}
					}
					else
					{
						ExceptionDialog.Show(res.GetString("ReBuildSQL.M4"), MessageboxTitle.Title.Information, _SQL.Substring(nextp, nextIndex - nextp + 1));
						return false;
					}
				}
			}
			TStringList Group = new TStringList();
			int GroupIndex, NowGroup;
			string ss2, ss3;

			if (sGroupBy == "group by")
			{
				f.Clear();
				f.Add("having");
				sResult = SQLParser.AnalysisSQLClause(_SQL, "group by", f, out now, out sGroupBy, Group, now);
				if (sResult != "")
				{
					MessageBox.Show(sResult, MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// For Access, one group item of the form M (a, b), where M is the text of a
				// cmbGroup item other than index 0, is unwrapped into its inner list and M is
				// recorded as the selected index.
				if ((Group.Count == 1) && (DSN_TYPE == TDSN_TYPE.DSN_MSACCESS))
				{
					string S = Group[0];
					S = S.Trim();

					if (S.EndsWith(")"))
					{
						for (int k = 1; k < cmbGroup.Items.Count; k++)
						{
							string sSQL2 = cmbGroup.Items[k].ToString();
							if (S.ToLower().StartsWith(sSQL2.ToLower()))
							{
								S = S.Substring(sSQL2.Length);
								S = S.Trim();
								if (!S.StartsWith("("))
								{
									break;
								}

								// The outer parentheses are dropped and a union prefix is added,
								// so that the call below splits the comma list into Group; its
								// return value is ignored.
								S = "union " + S.Substring(1, S.Length - 2);
								f.Clear();
								Group.Clear();

								SQLParser.AnalysisSQLClause(S, "union", f, out GroupIndex, out ss2, Group);

								cmbGroup_SelectIndex = k;

								break;
							}
						}
					}
				}

				// For SQL Server, a last group item that has a with tail ending in the text of a
				// cmbGroup item loses that tail, and the item's index is recorded.
				if ((DSN_TYPE == TDSN_TYPE.DSN_MSSQL) && (Group.Count > 1))
				{
					string Remark1 = Group[Group.Count - 1];
					int iRemarkIndex = SQLParser.FindKeyWord(Remark1, "with");
					if (iRemarkIndex > 0)
					{
						// iRemarkIndex + 5 skips the four letters of with plus one character; the
						// same index cuts the tail off the original item below.
						Remark1 = Remark1.Substring(iRemarkIndex + 5);
						Remark1 = Remark1.Trim();
						for (int k = 1; k < cmbGroup.Items.Count; k++)
						{
							string sSQL2 = cmbGroup.Items[k].ToString();

							if (Remark1.ToLower().EndsWith(sSQL2.ToLower()))
							{
								Remark1 = Group[Group.Count - 1].ToString();
								Group[Group.Count - 1] = Remark1.Substring(0, iRemarkIndex - 1).Trim();
								cmbGroup_SelectIndex = k;

								break;
							}
						}
					}
				}
			}
			TStringList HavingList = new TStringList();
			if (sGroupBy == "having")
			{
				f.Clear();
				nextp = now + 6;
				// With an empty stop list the expression runs to the end of the statement; a
				// result of 0 or less means no having expression and aborts with M6.
				NowGroup = SQLParser.FindExpEnd(_SQL, '\0', f, out sGroupBy, out now, nextp);
				if (NowGroup > 0)
				{
					bool TF2 = SQLParser.AnalysisWhereClause(
						_SQL.Substring(nextp, NowGroup - nextp + 1),
						HavingList, "", "", "");
					if (!TF2)
					{
						ExceptionDialog.Show(res.GetString("ReBuildSQL.M5"), MessageboxTitle.Title.Information, _SQL.Substring(nextp, NowGroup - nextp + 1));
						return false;
					}
				}
				else
				{
					MessageBox.Show(res.GetString("ReBuildSQL.M6"), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			try
			{
				// Set before the designer is filled; the finally block resets it even when a
				// return inside the try ends the method early.
				BuildIngSQL = true;

				TStringList tsTmp = new TStringList();
				TStringList tsID = new TStringList();

				// tsTmp starts as a copy so that it has one slot per select item; each slot is
				// then overwritten with that item's alias, and tsID records the item's original
				// row so rows keep their place as matched items are removed.
				tsTmp.AddRange(selectList);

				OwnerDialog.ScriptOption.Distinct = false;
				// This overwrites the TopCount set by the limit branch with the same value, or
				// resets it to 0 when there was no limit.
				OwnerDialog.ScriptOption.TopCount = LimitCount;
				for (int i = 0; i < selectList.Count; i++)
				{
					selectList[i] = SQLParser.LTrimSQLElement(selectList[i]);
					selectList[i] = SQLParser.RTrimSQLElement(selectList[i]);
					if (i == 0)
					{
						// if is top syntax!
						int fround = SQLParser.IsBeginWith("distinct", selectList[i], out GroupIndex);
						// Only the first select item can carry the distinct prefix, which is
						// removed and stored in ScriptOption.
						if (fround >= 0)
						{
							OwnerDialog.ScriptOption.Distinct = true;
							selectList[i] = selectList[i].Substring(GroupIndex);
						}
						if (DSN_TYPE == TDSN_TYPE.DSN_MSSQL)
						{
							fround = SQLParser.IsBeginWith("top", selectList[i], out GroupIndex);
							if (fround >= 0)
							{
								// Digits are read up to the first whitespace; for example, s = "10
								// a" stops at j = 2, giving TopCount 10 and the item "a". A
								// non-digit before any whitespace aborts with M7, and a number
								// with nothing after it leaves TopCount unchanged.
								string s = selectList[i].Substring(GroupIndex).TrimStart(' ', '\r', '\n', '\b', '\t');
								for (int j = 0; j < s.Length; j++)
								{
									char c = s[j];
									if ((c == ' ') || (c == '\r') || (c == '\n') || (c == '\b') || (c == '\t'))
									{
										OwnerDialog.ScriptOption.TopCount = int.Parse(s.Substring(0, j));
										selectList[i] = s.Substring(j + 1);
										break;
									}
									else if ((c > '9') || (c < '0'))
									{
										MessageBox.Show(res.GetString("ReBuildSQL.M7") + selectList[i], MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
										return false;
									}
								}

								// A percent keyword after the number is removed and switches
								// ScriptOption.Percent on.
								fround = SQLParser.IsBeginWith("percent", selectList[i], out GroupIndex);
								if (fround >= 0)
								{
									selectList[i] = selectList[i].Substring(GroupIndex);
									OwnerDialog.ScriptOption.Percent = true;
								}
							}
						}
					}

					// make an fName be fStr and fRemark!
					// fName eg. a as a1. a is fStr ,a1 is fRemark
					SQLParser.GetByName(SQLParser.TrimAroundDot(selectList[i]), out ss2, out ss3, DSN_TYPE, true);

					// selectList now holds the bare expression and tsTmp the alias, for example a
					// and a1 for "a as a1".
					selectList[i] = ss2;
					tsTmp[i] = ss3;
					tsID.Add(i);
				}

				InitInterface();

				UnionList.Clear();
				UnionList.AddRange(_UnionList);
				Remark = sRemark;
				bool isAllClm = false;

				// One row per select item, with each ID first set to its own position.
				DisplayList.RowCount = selectList.Count;
				for (int i = 0; i < DisplayList.RowCount; i++)
				{
					DisplayList.SetID(i, i);
				}

				NameConvention nc = new NameConvention(DSN_TYPE);

				for (int i = 0; i < FromListAlias.Count; i++)
				{
					SQLParser.GetByName(SQLParser.TrimAroundDot(FromListAlias[i]), out ss2, out ss3, DSN_TYPE, false);

					ss2 = SQLParser.TrimSQLElement(ss2);
					GroupIndex = SQLParser.IsBeginWith("select", ss2, out now);

					// An alias whose text starts with select is created as a subquery and any
					// other as a table; a null result skips that entry.
					TSQLTableA sqlTable = TSQLTableA.Create(ss2, ss3, 0, 0,
						Connection, GroupIndex >= 0 ? EnumObjectType.SubQuery : EnumObjectType.Table, tPArea);

					if (sqlTable != null)
					{
						// The handler is detached while columns are checked from code, so that
						// SetItemChecked does not raise Table_OnColItemCheckChanged, and it is
						// attached again once matching ends.
						sqlTable.ColumnCheckChanged -= new ColumnCheckChangedHandler(Table_OnColItemCheckChanged);
						// match select's rowset!
						for (int j = 0; j < selectList.Count; j++)
						{
							if (selectList[j] == "*")
							{
								// Once a * item is seen, the flag stays set for every later table
								// as well.
								isAllClm = true;
							}
							for (int k = 0; k < sqlTable.ColList.Items.Count; k++)
							{
								// Only unchecked columns are tried, so each column of a table
								// matches at most one select item. Index 0 serves as the whole-row
								// entry: it becomes TName.* below and is kept out of the order and
								// group lists.
								if (!sqlTable.ColList.GetItemChecked(k)) //Not is columns already is selected
								{
									if (nc.IsSame(selectList[j], sqlTable.TName, sqlTable.ColList.Items[k].ToString()))
									{
										//Column is selected
										sqlTable.ColList.SetItemChecked(k, true);
										int xx1 = int.Parse(tsID[j]);
										DisplayList.SetID(xx1, int.Parse(tsID[j]));
										DisplayList.SetTableName(xx1, sqlTable.TName);
										DisplayList.SetExpr(xx1, sqlTable.TName + "." + sqlTable.ColList.Items[k].ToString());
										DisplayList.SetColIndex(xx1, k);
										DisplayList.SetAlias(xx1, tsTmp[j]);

										if (k > 0)
										{
											OrderList.Items.Add(new structColumn(enumColClass.TableColumn, sqlTable.TName + "." + sqlTable.ColList.Items[k].ToString()));
											GroupList.Items.Add(new structColumn(enumColClass.TableColumn, sqlTable.TName + "." + sqlTable.ColList.Items[k].ToString()));
										}

										// A matched item is removed from all three parallel lists,
										// and j-- revisits the same index, which now holds the
										// next item.
										selectList.RemoveAt(j);
										tsTmp.RemoveAt(j);
										tsID.RemoveAt(j);
										j--;

										break;
									}
								}
							}
						}
						if (isAllClm)
						{
							if (!sqlTable.ColList.GetItemChecked(0))
							{
								// A TName.* row is appended for the table unless its whole-row
								// entry was already matched.
								DisplayList.Add();

								int rowIndex = DisplayList.RowCount - 1;
								DisplayList.SetTableName(rowIndex, sqlTable.TName);
								DisplayList.SetExpr(rowIndex, string.Concat(sqlTable.TName, ".*"));
								DisplayList.SetColIndex(rowIndex, 0);
								DisplayList.SetAlias(rowIndex, "");
							}
						}
						sqlTable.ColumnCheckChanged += new ColumnCheckChangedHandler(Table_OnColItemCheckChanged);
					}
				}

				// Items that matched no table column remain as free expressions, with table "*"
				// and column index -1.
				for (int i = 0; i < selectList.Count; i++)
				{
					int xx1 = int.Parse(tsID[i]);
					DisplayList.SetTableName(xx1, "*");
					DisplayList.SetExpr(xx1, selectList[i]);
					DisplayList.SetColIndex(xx1, -1);
					DisplayList.SetAlias(xx1, tsTmp[i]);

					DisplayList.SetID(xx1, int.Parse(tsID[i]));
					if (selectList[i] != "*")
					{
						// Items ending in .* are kept out of the order and group lists; anything
						// of two characters or fewer is always added.
						if (selectList[i].Length <= 2 || !selectList[i].EndsWith(".*"))
						{
							OrderList.Items.Add(new structColumn(enumColClass.ComputeColumn, selectList[i]));
							GroupList.Items.Add(new structColumn(enumColClass.ComputeColumn, selectList[i]));
						}
					}
				}

				nextp = 0;
				string[] arrTemp = { "", "", "", "", "", "" };
				bool TF1 = true;

				TStringList NotForLinkList = new TStringList();
				// First pass: join conditions that IsLinkList accepts are removed from FromList
				// without advancing nextp and switch the script to standard inner join syntax; TF1
				// records that a join was found.
				while (nextp < FromList.Count)
				{
					SQLParser.LinkExpPart s = (SQLParser.LinkExpPart)FromList[nextp];
					arrTemp[0] = "";
					// The operator goes to arrTemp[2], the text before it to arrTemp[1] and the
					// text from sNow on to arrTemp[3]; no operator aborts with M8.
					nextIndex = SQLParser.FindRelaOperator(s.Exp, out sNow, out arrTemp[2]);
					if (nextIndex <= 0)
					{
						MessageBox.Show(res.GetString("ReBuildSQL.M8"), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					arrTemp[1] = SQLParser.TrimSQLElement(s.Exp.Substring(0, nextIndex));
					arrTemp[3] = SQLParser.TrimSQLElement(s.Exp.Substring(sNow));
					arrTemp[4] = "";
					arrTemp[5] = "";
					LinkType = (int)s.LinkType;
					int fround2 = IsLinkList(arrTemp, DSN_TYPE, false, LinkType, s.TableList, s.GroupIndex, NotForLinkList);
					if (fround2 >= 0)
					{
						FromList.RemoveAt(nextp);
						OwnerDialog.ScriptOption.IsStandardJoinSyntax = true;
						OwnerDialog.ScriptOption.IsInnerSyntax = true;
						TF1 = false;
					}
					else
					{
						nextp++;
					}
				}
				int i2 = 0;
				// Second pass: remaining from conditions that are not joins become ConditionList
				// rows joined by and, counted by i2.
				for (int i = 0; i < FromList.Count; i++)
				{
					arrTemp[0] = "";
					SQLParser.LinkExpPart s = (SQLParser.LinkExpPart)FromList[i];
					nextIndex = SQLParser.FindRelaOperator(s.Exp, out sNow, out arrTemp[2]);
					if (nextIndex <= 0)
					{
						MessageBox.Show(res.GetString("ReBuildSQL.M8"), MessageboxTitle.Title.Information, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
					arrTemp[1] = SQLParser.TrimSQLElement(s.Exp.Substring(0, nextIndex));
					arrTemp[3] = SQLParser.TrimSQLElement(s.Exp.Substring(sNow));
					arrTemp[4] = "";
					arrTemp[5] = "";
					LinkType = (int)s.LinkType;
					int fround2 = IsLinkList(arrTemp, DSN_TYPE, false, LinkType, s.TableList, s.GroupIndex, NotForLinkList);
					if (fround2 < 0)
					{
						if (i2 >= ConditionList.RowCount)
						{
							ConditionList.Add();
						}
						ConditionList.SetExpr1(i2, arrTemp[0] + arrTemp[1]);
						ConditionList.SetRelation(i2, arrTemp[2].ToString());
						ConditionList.SetExpr2(i2, arrTemp[3] + arrTemp[4]);

						// The right side of an in relation is wrapped in parentheses when it lacks
						// them.
						if (arrTemp[2].ToLower() == "in")
						{
							if (ConditionList.GetExpr2(i2)[0] != '(')
							{
								ConditionList.SetExpr2(i2, '(' + ConditionList.GetExpr2(i2) + ')');
							}
						}

						ConditionList.SetLogical(i2, "and");
						i2++;
					}
					else
					{
						OwnerDialog.ScriptOption.IsStandardJoinSyntax = true;
						TF1 = false;
					}
				}

				// Grows the grid to hold the where conditions after the i2 from conditions; for
				// example, i2 = 2 with 18 entries (3 conditions) needs RowCount 5.
				if (ConditionList.RowCount - 1 < (WhereList.Count / 6) + (i2 - 1))
				{
					ConditionList.RowCount = (WhereList.Count / 6) + i2;
				}
				int konw = i2;
				for (int i = 0; i <= WhereList.Count / 6 - 1; i++)
				{
					i2 = i * 6;
					arrTemp[0] = (String)WhereList[i2];
					arrTemp[1] = (String)WhereList[i2 + 1];
					arrTemp[2] = (String)WhereList[i2 + 2];
					arrTemp[3] = (String)WhereList[i2 + 3];
					arrTemp[4] = (String)WhereList[i2 + 4];
					arrTemp[5] = (String)WhereList[i2 + 5];

					// A where condition is treated as a join only when the from clause produced
					// none and IsLinkList accepts it; every other condition fills the next
					// ConditionList row from konw on.
					if (!(TF1 && (IsLinkList(arrTemp, DSN_TYPE) >= 0)))
					{
						if (arrTemp[0] != "")
						{
							ConditionList.SetExpr1(konw, arrTemp[0] + " " + arrTemp[1]);
						}
						else
						{
							ConditionList.SetExpr1(konw, arrTemp[1]);
						}
						ConditionList.SetRelation(konw, arrTemp[2].ToString());
						ConditionList.SetExpr2(konw, arrTemp[3] + arrTemp[4]);

						if (arrTemp[2].ToLower() == "in")
						{
							if (ConditionList.GetExpr2(konw)[0] != '(')
							{
								ConditionList.SetExpr2(konw, "(" + ConditionList.GetExpr2(konw) + ")");
							}
						}

						ConditionList.SetLogical(konw, arrTemp[5]);
						konw++;
					}
				}

				bool TTemp1;
				// Each group item is looked up in GroupList as a table column, then as an
				// expression column, then by case-insensitive text, then by a ".name" suffix. A
				// match moves into GroupColumn, and an item with no match is added as a new
				// expression column.
				for (int i = 0; i <= Group.Count - 1; i++)
				{
					TTemp1 = false;
					structColumn aC = new structColumn(enumColClass.TableColumn, Group[i]);
					int ji = GroupList.Items.IndexOf(aC);
					if (ji < 0)
					{
						aC = new structColumn(enumColClass.ExprColumn, Group[i]);
						ji = GroupList.Items.IndexOf(aC);
					}
					if (ji >= 0)
					{
						GroupColumn.Items.Add(GroupList.Items[ji]);
						GroupList.Items.RemoveAt(ji);
						TTemp1 = true;
					}
					else
					{
						for (int k = 0; k <= GroupList.Items.Count - 1; k++)
						{
							aC = (structColumn)GroupList.Items[k];
							if (aC.Expr.ToLower() == Group[i].ToLower())
							{
								GroupColumn.Items.Add(GroupList.Items[k]);
								GroupList.Items.RemoveAt(k);
								TTemp1 = true;
								break;
							}

							int xx1 = aC.Expr.IndexOf("." + Group[i]);
							if (xx1 >= 0)
							{
								// Suffix check example: item id and Expr t.id give an index of 1,
								// and 1 + 1 + 2 = 4 equals the length, so it matches.
								if (xx1 + 1 + Group[i].Length == aC.Expr.Length)
								{
									GroupColumn.Items.Add(GroupList.Items[k]);
									GroupList.Items.RemoveAt(k);
									TTemp1 = true;
									break;
								}
							}
						}
					}
					if (!TTemp1)
					{
						GroupColumn.Items.Add(new structColumn(enumColClass.ExprColumn, Group[i]));
					}
				}
				cmbGroup.SelectedIndex = cmbGroup_SelectIndex;

				if (((ArrayList)HavingList).Count / 6 > ConditionGroupList.RowCount - 1)
				{
					// The grid keeps one row more than the number of having conditions.
					ConditionGroupList.RowCount = ((ArrayList)HavingList).Count / 6 + 1;
				}
				for (int i = 0; i <= ((ArrayList)HavingList).Count / 6 - 1; i++)
				{
					int xx1 = i * 6;
					ConditionGroupList.SetExpr1(i, ((String)HavingList[xx1]) + ((String)HavingList[xx1 + 1]));
					ConditionGroupList.SetRelation(i, ((String)HavingList[xx1 + 2]));
					ConditionGroupList.SetExpr2(i, ((String)HavingList[xx1 + 3]) + ((String)HavingList[xx1 + 4]));
					ConditionGroupList.SetLogical(i, ((String)HavingList[xx1 + 5]));
				}

				for (int i = 0; i <= ((ArrayList)OrderBys).Count - 1; i++)
				{
					TTemp1 = false;
					int ji;
					ji = 0;
					structColumn aC;
					int ii = SQLParser.FindKeyWord((string)OrderBys[i], "desc");
					// desc counts only at the very end of the item; it and the character before it
					// are removed, and ii stays above 0 so the added column is checked to show
					// descending order.
					if (ii > 0 && ii + 4 == ((String)OrderBys[i]).Length)
					{
						OrderBys[i] = (OrderBys[i]).Substring(0, ((String)OrderBys[i]).Length - 5);
						OrderBys[i] = SQLParser.TrimSQLElement((String)OrderBys[i]);
					}
					else
					{
						// A trailing asc is stripped the same way, but ii is reset to 0 so the
						// column is not checked.
						ii = SQLParser.FindKeyWord((string)OrderBys[i], "asc");
						if (ii > 0)
						{
							if (ii + 3 == ((String)OrderBys[i]).Length)
							{
								OrderBys[i] = (OrderBys[i]).Substring(0, ((String)OrderBys[i]).Length - 4);
								OrderBys[i] = SQLParser.TrimSQLElement((String)OrderBys[i]);
							}
						}
						ii = 0;
					}
					try
					{
						// A numeric item is a 1-based position in DisplayList, so 2 refers to row
						// 1; positions past RowCount are skipped. A non-numeric item makes Parse
						// throw and is handled in the catch.
						ji = Int32.Parse((String)OrderBys[i]);
						TTemp1 = true;
						if (ji <= DisplayList.RowCount)
						{
							if (DisplayList.IsTableExpr(ji - 1))
							{
								aC = new structColumn(enumColClass.TableColumn, DisplayList.GetExpr(ji - 1), true);
							}
							else
							{
								aC = new structColumn(enumColClass.ComputeColumn, DisplayList.GetExpr(ji - 1), true);
							}
							OrderColumn.Items.Add(aC);

							if (ii > 0)
							{
								OrderColumn.SetItemChecked(OrderColumn.Items.Count - 1, true);
							}
							aC.IsOrderColumn = false;
							i2 = OrderList.Items.IndexOf(aC);
							if (i2 >= 0)
							{
								OrderList.Items.RemoveAt(i2);
							}
						}
						continue;
					}
					catch
					{
						// Named items are matched like the group items: table column, compute
						// column, case-insensitive text, then a ".name" suffix.
						aC = new structColumn(enumColClass.TableColumn, (String)OrderBys[i]);
						ji = OrderList.Items.IndexOf(aC);
						if (ji < 0)
						{
							aC = new structColumn(enumColClass.ComputeColumn, (String)OrderBys[i]);
							ji = OrderList.Items.IndexOf(aC);
						}
						if (ji >= 0)
						{
							aC.IsOrderColumn = true;
							OrderColumn.Items.Add(aC);
							if (ii > 0)
							{
								OrderColumn.SetItemChecked(OrderColumn.Items.Count - 1, true);
							}
							OrderList.Items.RemoveAt(ji);
							TTemp1 = true;
						}
						else
						{
							for (int k = 0; k <= OrderList.Items.Count - 1; k++)
							{
								aC = (structColumn)OrderList.Items[k];
								if (aC.Expr.ToLower() == ((String)OrderBys[i]).ToLower())
								{
									aC.IsOrderColumn = true;
									OrderColumn.Items.Add(aC);
									if (ii > 0)
									{
										OrderColumn.SetItemChecked(OrderColumn.Items.Count - 1, true);
									}
									OrderList.Items.RemoveAt(k);
									TTemp1 = true;
									break;
								}

								// Unlike the group search, the suffix must appear after index 0
								// here.
								int jj = OrderList.Items[k].ToString().IndexOf(("." + OrderBys[i]));
								if (jj > 0)
								{
									if (jj + 1 + ((String)OrderBys[i]).Length == aC.Expr.Length)
									{
										aC.IsOrderColumn = true;
										OrderColumn.Items.Add(aC);
										if (ii > 0)
										{
											OrderColumn.SetItemChecked(OrderColumn.Items.Count - 1, true);
										}
										OrderList.Items.RemoveAt(k);
										TTemp1 = true;
										break;
									}
								}
							}
							if (!TTemp1)
							{
								// An order item with no match is added as an expression column.
								OrderColumn.Items.Add(new structColumn(enumColClass.ExprColumn, (string)OrderBys[i], true));
								if (ii > 0)
								{
									OrderColumn.SetItemChecked(OrderColumn.Items.Count - 1, true);
								}
							}
						}
					}
				}

			}
			finally
			{
				BuildIngSQL = false;
			}
			Comment = sRemark;
			this.SQLChanged = false;
			// The SQL box is regenerated from the designer rather than keeping the loaded text,
			// and the input is added to the history only when that result is not blank.
			MSQL.Text = GetSQL(true);
			if (MSQL.Text.Trim() != "")
				HistorySQL.Add(OldSQL);
			return true;
		}

		/// <summary>
		///parse file
		/// </summary>
		private void ParseFile(string fileName)
		{
			FileInfo fi = new FileInfo(fileName);
			// Files over 8192 bytes need confirmation; the size is shown in KB to two decimals
			// (10240 bytes shows 10), and No is the default button.
			if ((fi.Length > 8192) && (MessageBox.Show(String.Format(res.GetString("ParseFile.M1"), (Math.Round(fi.Length / (double)1024, 2))), 
				MessageboxTitle.Title.Information, MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No))
			{
				return;
			}

			// The system default encoding is used unless a byte order mark says otherwise, with a
			// 64 KiB buffer.
			TextReader Find = new StreamReader(fileName, Encoding.Default, true, 65536);
			
			string S = Find.ReadToEnd();
			try
			{
				if (ReBuildSQL(S))
				{
					// The file name, caption and the OldSQL field, set to the regenerated text,
					// change only when the rebuild succeeds.
					OldSQL = MSQL.Text;
					FileName = fileName;
					Text = GetFullCaption();
				}
			}
			finally
			{
				Find.Close();
			}
		}

		private void mOpen_Click(object sender, System.EventArgs e)
		{
			// A connection is required because ReBuildSQL checks the statement against it, and
			// IsCanShiftAnotherCSN must also return true.
			if (Connected && IsCanShiftAnotherCSN())
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = res.GetString("mOpen_Click.M1");
				dlg.Multiselect = false;
				dlg.Title = res.GetString("mOpen_Click.M2");
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					ParseFile(dlg.FileName);
				}
			}
		}
	}
}
