/*
 * Scans SQL text as plain strings to find clause ends, keywords, comments, aliases, subqueries and
 * parameters, without building a syntax tree. Nearly every scanner walks the text once while a
 * CharStack records which quote, square bracket or parenthesis is open, so separators and keywords
 * inside literals, quoted names or nested parentheses are passed over. IsBeginWith, FindExpEnd and
 * TrimSQLElement are the shared building blocks. The Analysis methods use them to cut a statement
 * into union parts, select-list items, join tables and conditions, and six-field where relations,
 * writing into lists the caller passes in. SQLParser's own methods are static and share only the
 * static keyword arrays, whose order decides which keyword is tried first.
 */
using System;
using System.Data;
using System.Collections;
using System.Text.RegularExpressions;
using Garrevex.Common;
using Garrevex.Data.DDL;
using Garrevex.Common.Resource;
using System.Text;

namespace Garrevex.Data.Parser
{
	/// <summary>
	/// Summary description for SQLParser.
	/// </summary>
	public class SQLParser
	{
		/// <summary>
		/// The class's helpers are all static, so an instance carries no state.
		/// </summary>
		public SQLParser()
		{
		}

		/// <summary>
		/// One AND-separated piece of a join's ON condition, as AnalysisLinkList builds it.
		/// GroupIndex is shared by every piece from the same ON clause, LinkType is the sOuterJoin
		/// index folded with % 4, and TableList is a copy of the tables known when the join was
		/// reduced.
		/// </summary>
		public struct LinkExpPart
		{
			public EnumLinkType LinkType;
			public int GroupIndex;
			public string Exp;
			public TStringList TableList;
			public LinkExpPart(EnumLinkType linkType,int groupIndex,string exp,TStringList tableList)
			{
				LinkType = linkType;
				GroupIndex = groupIndex;
				Exp = exp;
				TableList = tableList;
			}
		}

		/// <summary>
		/// ArrayList that reads LinkExpPart values by unboxing in the indexer, so anything else
		/// stored through the base ArrayList makes a later read throw InvalidCastException. Add
		/// hides the base method with new, so a call made through an ArrayList reference still
		/// takes object.
		/// </summary>
		public class TLinkList:ArrayList
		{
			new public int Add(LinkExpPart value)
			{
				return base.Add(value);
			}
			public LinkExpPart this[int index]
			{
				get
				{
					return (LinkExpPart)(base[index]);
				}
				set
				{
					base[index] = value;
				}
			}
		}

		/// <summary>
		/// Holds a name, a type and two positions. Initialize sets Name to empty and Start and End
		/// to -1, but leaves Type as it was.
		/// </summary>
		public struct OracleBlock
		{
			public string Name;
			public string Type;
			public int Start;
			public int End;
			public void Initialize()
			{
				Name = "";
				Start = -1;
				End = -1;
			}
			/// <summary>
			/// For a default value Name is null, which differs from "", so null is returned; after
			/// Initialize the empty Name gives "??".
			/// </summary>
			public override string ToString()
			{
				if(Name!="")
					return Name;
				return "??";
			}
		}

		/// <summary>
		/// Keyword found by GetOraclePackageStruct: Value is the trimmed match text and Index its
		/// position.
		/// </summary>
		public struct MatchWord
		{
			public string Value;
			public int Index;
		}

		#region Helper function

		/// <summary>
		/// Puts a backslash before any character of the set below so Regex matches it literally;
		/// other characters pass through unchanged. For example '(' becomes "\(" and 'a' stays "a".
		/// </summary>
		public static string GetPattern(char ch)
		{
			string sSpecialChar = ".$^{}[](|)*+-?\\:";
			if(sSpecialChar.IndexOf(ch)>=0)
				return "\\"+ch.ToString();
			return ch.ToString();
		}


		/// <summary>
		/// Escapes a whole string one character at a time, so "a.b" becomes "a\.b" and can be
		/// embedded in a pattern such as the one ReversePos builds.
		/// </summary>
		public static string GetPattern(string exp)
		{
			string result = "";
			char ch;
			foreach(char ch2 in exp)
			{
				ch = ch2;
				result+=GetPattern(ch);
			}	
			return result;

		}


		/// <summary>
		/// Builds a one-character class of punctuation delimiters plus space, tab, CR and LF. Each
		/// punctuation mark goes through GetPattern, so ']' and '-' are escaped and can neither end
		/// the class nor form a range.
		/// </summary>
		public static string GetDelimitersReg()
		{
			return "["+GetPattern("~!@%^*()-+=|\\#/{}[]:;><,.?&")+" \t\r\n]";
		}

		/// <summary>
		/// Join keywords in a fixed order. AnalysisFromClause stores the matching index as the
		/// first digit of a stack entry, and AnalysisLinkList folds it with % 4, so "join" (4) and
		/// the outer forms (5 to 7) get the same values as inner, left, right and full join (0 to
		/// 3). Every index must stay a single digit other than 9, which marks an ON entry.
		/// </summary>
		public static string[] sOuterJoin = new string[]{"inner join","left join","right join","full join","join",
																"left outer join","right outer join","full outer join"};

		/// <summary>
		/// Connectives that split a where clause; FindKeyWord finds them only at top level, with
		/// whitespace on both sides.
		/// </summary>
		public static string[] sLogical = new string[]{"and","or"};

		/// <summary>
		/// Symbolic comparison operators. The two-character forms come before the one-character
		/// ones, so FindRelaOperator reads "&lt;=" as one operator instead of stopping at "&lt;".
		/// </summary>
		public static string[] sRelaCh1 = new string[]{"=*","*=","<>","!=",">=","<=",">","=","<"};

		/// <summary>
		/// Word operators, tried by IsBeginWith right after a top-level space; each must be
		/// followed by whitespace to match.
		/// </summary>
		public static string[] sRelaCh2 = new string[]{"like","not like","in","not in","is"};

		/// <summary>
		/// "union all" comes before "union" because IsBeginWith("union") also matches the start of
		/// "union all" and would leave "all" at the front of the next query.
		/// </summary>
		public static string[] sUnion = new string[]{"union all","union","minus","intersect"};
		


		/// <summary>
		/// Finds the last occurrence of substr outside '...' and "..." by scanning from the right,
		/// pushing a quote when one is met and popping it at its partner. Inside a single-quoted
		/// literal, a doubled '' is stepped over as one escaped quote. A search for a quote
		/// character itself returns the rightmost such quote. Example: in a,'x,y' the comma at 4
		/// lies inside the literal, so the result is 1. The result is -1 when nothing qualifies.
		/// </summary>
		public static int ReversePos1(string exp,string substr)
		{
			CharStack quotStack = new CharStack();

			// Starting substr.Length from the end keeps every Substring call inside the string.
			for(int i=exp.Length-substr.Length;i>=0;)
			{
				char ch=exp[i];

				switch(ch)
				{
					case '"':
						if(substr=="\"")
							return i;

						if(quotStack.Count>=1 && quotStack.Peek()=='"')
						{
							quotStack.Pop();
						}
						else
							quotStack.Push(ch);

						i--;
						break;
					case '\'':
						if(substr=="'")
							return i;
						if(quotStack.Count>=1 && quotStack.Peek()=='\'')
						{
							if(i-1>=0 && exp[i-1]=='\'')
							{
								i = i-2;
							}
							else
							{
								quotStack.Pop();
								i--;
							}
						}
						else
						{
							quotStack.Push(ch);
							i--;
						}
						break;
					default:
						if(quotStack.Count == 0 && exp.Substring(i,substr.Length)==substr)
							return i;
						i--;
						break;
				}
			}
			return -1;
		}


		/// <summary>
		/// Same search as ReversePos1, but driven by a right-to-left Regex that yields only substr
		/// and quote matches, so the characters between them are never visited. When a single quote
		/// inside a literal has another quote directly before it, i += 2 skips that neighbouring
		/// match and treats the pair as one escaped quote.
		/// </summary>
		public static int ReversePos(string exp,string substr)
		{
			string pattern = GetPattern(substr)+"|\"|'";
			Regex r = new Regex(pattern,RegexOptions.RightToLeft);
			MatchCollection mc = r.Matches(exp);
			CharStack sc = new CharStack();
			for(int i=0;i<mc.Count;)
			{
				Match m = mc[i];
				if(m.Value=="\"")
				{
					if(substr=="\"")
						return m.Index;
					if(sc.Count>=1 && sc.Peek()=='"')
					{
						sc.Pop();
					}
					else
						sc.Push('\"');

					i++;
				}
				else if(m.Value=="'")
				{
					if(substr=="'")
						return m.Index;
					if(sc.Count>=1 && sc.Peek()=='\'')
					{
						if(m.Index-1>=0 && exp[m.Index-1]=='\'')
						{
							i = i+2;
						}
						else
						{
							sc.Pop();
							i++;
						}
					}
					else
					{
						sc.Push('\'');
						i++;
					}
				}
				else
				{
					if(m.Value==substr && sc.Count==0)
						return m.Index;
					i++;
				}
			}
			return -1;
		}


		/// <summary>
		/// Splits a possibly qualified object name on seperater, ignoring separators inside the
		/// name quotes of the NameRule for dsn_type: Head1/Tail1 always, and Head2/Tail2 only when
		/// QuotationCount is 2. Pieces keep their quote characters. Example, with a rule whose
		/// Head1 and Tail1 are both '"': a."b.c".d gives a, "b.c" and d.
		/// </summary>
		public static TStringList Split(string objectName,char seperater, TDSN_TYPE dsn_type)
		{
			TStringList splitedList = new TStringList();
			string clause;
			CharStack sCharStack = new CharStack();
			int lastPos = 0;
			char ch,ch2;
			NameConventionReader.NameRule nameRule = NameConventionReader.GetInstance().GetNameRule(dsn_type);

			for(int i=0;i<objectName.Length;i++)
			{
				ch = objectName[i];
				if(ch==seperater)
				{
					if(sCharStack.Count==0)
					{
						// A separator right after the previous one, or at position 0, yields an
						// empty piece.
						if(i<=lastPos)
							clause = "";
						else
							clause = objectName.Substring(lastPos,i-lastPos);
						splitedList.Add(clause);
						lastPos = i+1;
					}
					continue;
				}

				// When the same opener is already open, the character closes it if head and tail
				// are equal. With distinct head and tail it is a nested opener, and the method
				// throws. An opener met while a different quote is open is ignored.
				if(ch==nameRule.Head1)
				{
					if(sCharStack.Count>=1)
					{
						ch2 = sCharStack.Peek();
						if(ch2==nameRule.Head1)
						{
							if(nameRule.Head1==nameRule.Tail1)					
								sCharStack.Pop();
							else
								throw new Exception("Can't split!");
						}
					}
					else
						sCharStack.Push(ch);
					continue;
				}
				else if(ch == nameRule.Tail1)
				{
					if(sCharStack.Count>=1 && sCharStack.Peek()==nameRule.Head1)
						sCharStack.Pop();
					continue;
				}
						
				// Past this point only the second quote pair is handled, so with a single pair the
				// remaining characters are plain text.
				if(nameRule.QuotationCount!=2)
					continue;

				if(ch == nameRule.Head2)
				{
					if(sCharStack.Count>=1)
					{
						ch2 = sCharStack.Peek();
						if(ch2==nameRule.Head2)
						{
							if(nameRule.Head2==nameRule.Tail2)
								sCharStack.Pop();
							else
								throw new Exception("Can't split!");
						}
					}
					else
						sCharStack.Push(ch);
				}
				else if(ch == nameRule.Tail2)
				{
					if(sCharStack.Count>=1 && sCharStack.Peek()==nameRule.Head2)
						sCharStack.Pop();
					continue;
				}
			}

			// A trailing separator leaves lastPos equal to the length, so no empty last piece is
			// added.
			if(lastPos < objectName.Length)
			{
				splitedList.Add(objectName.Substring(lastPos));
			}
			return splitedList;
		}


		public static int ReversePos(string exp,char ch)
		{
			return ReversePos(exp,ch.ToString());
		}


		/// <summary>
		/// Removes only leading space, CR, LF, tab and backspace (char 8); any other white space
		/// stays.
		/// </summary>
		public static string LTrimSQLElement(string element)
		{
			char[] charList = new char[]{' ','\r','\n',(char)8,'\t'};
			return element.TrimStart(charList);
		}

		/// <summary>
		/// Right-hand counterpart of LTrimSQLElement, with the same character set.
		/// </summary>
		public static string RTrimSQLElement(string element)
		{
			char[] charList = new char[]{' ','\r','\n',(char)8,'\t'};
			return element.TrimEnd(charList);
		}

		/// <summary>
		/// Trims the element and, while all of it is wrapped in one pair of parentheses, removes
		/// that pair and appends "(" to sHead and ")" to sTail. The outer pair qualifies only if
		/// the first ')' met with nothing open is the last character. Example: ((a+b)) gives a+b
		/// with sHead "((" and sTail "))", while (a)+(b) comes back trimmed but unchanged. Empty or
		/// whitespace-only input is returned as given.
		/// </summary>
		public static string TrimSQLElement(string element, out string sHead, out string sTail)
		{
			string oldElement = element;
			int len,i;
			CharStack sCharStack = new CharStack();
			char ch,ch2;
			bool stripped;

			sHead = "";
			sTail = "";
			while(true)
			{
				element = LTrimSQLElement(element);
				element = RTrimSQLElement(element);
				len = element.Length;
				if(element.Trim()=="")
					return oldElement;
				if(element[0]!='('||element[len-1]!=')')
					break;
				stripped = false;
				// The stack is empty whenever a pass strips a pair, because stripping needs the
				// closing ')' to be met with nothing open, so each new pass starts clean.
				for(i=1;i<len && !stripped;i++)
				{
					ch=element[i];
					switch(ch)
					{
						case '\\':
							break;
						case '"':
							if(sCharStack.Count==0)
								sCharStack.Push(ch);
							else
							{
								ch2 = sCharStack.Peek();
								if(ch2 == '"')
									sCharStack.Pop();
							}

							break;
						case '[':
							if(sCharStack.Count!=0)
								break;
							sCharStack.Push(ch);
							break;
						case ']':
							if(sCharStack.Count==0)
								break;
							ch2 = sCharStack.Peek();
							if(ch2=='[')
								sCharStack.Pop();
							break;
						// A doubled '' inside a literal is skipped as an escaped quote; the
						// literal closes at a single ' or at the last character.
						case '\'':
							if(sCharStack.Count==0)
								sCharStack.Push(ch);
							else if(sCharStack.Peek()=='\'')
							{
								if(i==element.Length-1)
								{
									sCharStack.Pop();
								}
								else
								{
									ch2 = element[i+1];
									if(ch2 == '\'')
										i++;
									else
										sCharStack.Pop();
								}
							}
							else
								sCharStack.Push(ch);
							break;
						// Parentheses count only outside quotes and square brackets. The opening
						// '(' at index 0 is never pushed, so its matching ')' arrives with an
						// empty stack.
						case '(':
							if(sCharStack.Count!=0 && sCharStack.Peek()!='(')
								break;
							sCharStack.Push(ch);						
							break;
						case ')':
							if(sCharStack.Count==0)
							{
								// Only a ')' that is the final character strips the outer pair.
								// One met earlier, as in (a)+(b), ends the method with the pairs
								// stripped so far left in sHead and sTail.
								if(i==len-1)
								{
									element = element.Remove(0,1);
									element = element.Remove(element.Length-1,1);	
									sHead = sHead+"(";
									sTail = sTail+")";
									// oldElement follows the stripped text, so if only whitespace
									// is left inside, that untrimmed inner text is returned; for
									// () it is the empty string.
									oldElement = element;
									stripped = true;
									break;
								}
								else
									return element;
							}
							ch2 = sCharStack.Peek();
							if(ch2 == '(')
								sCharStack.Pop();
							break;
					}
				}
				// Brackets or quotes that do not pair leave nothing to strip.
				if(!stripped)
					break;
			}

			return element;
		}


		/// <summary>
		/// Same trimming when the removed parentheses are not needed.
		/// </summary>
		public static string TrimSQLElement(string element)
		{
			string sHead, sTail;
			return TrimSQLElement(element,out sHead,out sTail);
		}

		public static string LTrimExp(string exp,TDSN_TYPE DSN_TYPE,out string sRemark)
		{
			// Nothing is ever pushed here, so the stack tests in the cases below always let the
			// comment checks go on.
			CharStack sCharStack = new CharStack();
			char ch;
			int i,j,len;
			sRemark = "";
			for(i=0,len = exp.Length;i<len;i++)
			{
				ch=exp[i];
				// Folding 'r' into 'R' lets one case catch REM in either case; the rest of the
				// word is compared in lower case.
				if(ch=='r')
					ch='R';
				switch(ch)
				{
					case '-':	// -- mark
						if((sCharStack.Count>0 && sCharStack.Peek()!='(') ||
							i>=len-1 || exp[i+1] != '-')
							continue;
						// A -- comment runs up to, but not including, the next CR or LF; that line
						// break is then removed as leading whitespace on the next pass.
						for(j=i+2;j<len;j++)
						{
							if(exp[j]=='\r' || exp[j]=='\n')
								break;
						}
						sRemark = sRemark + exp.Substring(i,j-i);
						exp = exp.Remove(i,j-i);
						len = exp.Length;
						i--;
						continue;
					case '/':	// /*----*/ mark
						if((sCharStack.Count>0 && sCharStack.Peek()!='(') ||
							i>=exp.Length-1|| exp[i+1]!='*')
							continue;
						for(j=i+2;j<len-1;j++)
						{
							if(exp[j]=='*' && exp[j+1]=='/')
								break;
						}
						// A comment that is never closed runs to the end of the text.
						j = Math.Min(j, len-2);
						sRemark = sRemark + exp.Substring(i,j+2-i);
						exp = exp.Remove(i,j+2-i);
						len = exp.Length;
						i--;
						continue;
					case 'R':
						if(DSN_TYPE!=TDSN_TYPE.DSN_MSACCESS ||
							sCharStack.Count != 0 && sCharStack.Peek()!='(' ||
							(exp.Substring(i+1,2).ToLower()!="em" || 
							exp[i+3]!=0 && exp[i+3]!='\n' && exp[i+3]!='\r' && exp[i+3]!=' ')
							&& (exp.Substring(i+1,5).ToLower()!="emark" || 
							exp[i+6]!=0 && exp[i+6]!='\r' && exp[i+6]!='\n' && exp[i+6]!=' '))
						{
							continue;
						}
						for(j=i+3;j<len;j++)
						{
							if(exp[j]=='\r' || exp[j]=='\n')
								break;
						}
						sRemark = sRemark + exp.Substring(i,j-i);
						exp = exp.Remove(i,j-i);
						len = exp.Length;
						i--;
						continue;
				}
				// Any other character ends the prefix, while whitespace is moved to sRemark one
				// character at a time.
				if(sCharStack.Count!=0 || 
					ch!=' ' && ch != '\r' && ch!='\n' && ch!=(char)8 && ch != '\t')
					break;
				sRemark = sRemark + exp[i];
				exp = exp.Remove(i,1);
				len--;
				i--;
			}
			sRemark = RTrimSQLElement(sRemark);
			return exp;
		}

		public static ArrayList GetOraclePackageStruct(string sql, int currentThreadID, ref int globalThreadID)
		{
			ArrayList result = new ArrayList();
			// The padding newlines give a keyword at either end the whitespace the pattern
			// demands. Each keyword match starts at the single whitespace character before it, and
			// one character was prepended, so a MatchWord Index equals the keyword's position in
			// the caller's text.
			sql = "\n" + sql + "\n";
			string pattern = "'|\"|(--)|(/\\*)|(\\*/)";
			// (remark) is tried before (rem), so the longer word is taken whole.
			pattern += "|(remark)|(rem)";
			pattern += "|([ \t\r\n]CREATE[ \t\r\n]*(OR[ \t\r\n]+REPLACE[ \t\r\n]+){0,1}PACKAGE[ \t\r\n])" + 
				"|([ \t\r\n]FUNCTION[ \t\r\n])" +  
				"|([ \t\r\n]PROCEDURE[ \t\r\n])" + 
				"|([ \t\r\n]END[ \t\r\n]*;)";

			Regex r = new Regex(pattern,RegexOptions.IgnoreCase|RegexOptions.Multiline|RegexOptions.ExplicitCapture);
			Match sM = r.Match(sql);
			int searchedPos = -1;
			while(sM!=null && sM.Success && currentThreadID == globalThreadID)
			{
				// searchedPos is the newline that ends the last -- or REM comment; tokens before
				// it belong to the comment. The trailing padding newline guarantees that IndexOf
				// finds one.
				if(sM.Index < searchedPos)
				{
					sM = sM.NextMatch();
					continue;
				}
				if(sM.Value == "'" || sM.Value == "\"")
				{
					sM = FindNextMatch(sM,sM.Value);
					sM = sM==null?null:sM.NextMatch();
				}
				else if(sM.Value == "/*")
				{
					sM = FindNextMatch(sM,"*/");
					sM = sM==null?null:sM.NextMatch();
				}
				else if(sM.Value == "--")
				{
					searchedPos = sql.IndexOf("\n",sM.Index+2);
					sM = sM.NextMatch();
				}
				else if(sM.Value.ToLower()=="rem" || sM.Value.ToLower() == "remark")
				   {
						// rem also matches inside words such as remove, so it counts only with
						// whitespace on both sides; the padding keeps both neighbouring characters
						// in range.
						char ch1 = sql[sM.Index-1], ch2 = sql[sM.Index+sM.Length];
						if(IsSpaceChar(ch1) && IsSpaceChar(ch2))
						{
							searchedPos = sql.IndexOf("\n",sM.Index+2);
							sM = sM.NextMatch();
						}
						else
						sM = sM.NextMatch();
					}
					else if(sM.Value.ToLower().StartsWith("create"))
					{
						// CREATE [OR REPLACE] PACKAGE headers are consumed without being reported.
						sM = sM.NextMatch();
					}
					else
					{
						// FUNCTION, PROCEDURE and END; are recorded with their surrounding
						// whitespace trimmed; END; keeps any whitespace between END and the
						// semicolon.
						MatchWord mw = new MatchWord();
						mw.Index = sM.Index;
						mw.Value = sM.Value.Trim();
						result.Add(mw);
						sM = sM.NextMatch();
					}
			}
			return result;

		}

		/// <summary>
		/// Removes comments outright instead of blanking them.
		/// </summary>
		public static string RemoveComment(string exp,TDSN_TYPE DSN_TYPE)
		{
			return RemoveComment(exp,DSN_TYPE,false);
		}

		/// <summary>
		/// Walks later matches of the same Regex and returns the first whose text equals nextValue
		/// exactly, or null when none is left. Callers call NextMatch on the result, so scanning
		/// resumes after the closing token, and nothing between opener and closer is interpreted.
		/// </summary>
		public static Match FindNextMatch(Match m,string nextValue)
		{
			for(Match m1 = m.NextMatch();m1.Success;m1=m1.NextMatch())
			{
				if(m1.Value==nextValue)
					return m1;
			}
			return null;
		}

		/// <summary>
		/// Keeps newlines and turns every other matched character into one space, so a blanked
		/// comment keeps its line breaks and every offset.
		/// </summary>
		static private string ReplaceWithSpace(Match M)
		{
			if(M.Value=="\n")
				return M.Value;
			return " ";
		}

		static private string ReplaceWithSpace(string exp, int startIndex, int count)
		{
			Regex regEx = new Regex(".|\n",RegexOptions.Multiline);
			return regEx.Replace(exp,new MatchEvaluator(ReplaceWithSpace),count,startIndex);
		}

		public static string RemoveComment(string sql,TDSN_TYPE dsn_type, bool isReplaceWithSpace)
		{
			// The padding newlines give a -- comment on the last line a newline to end at, and
			// keep sql[Index - 1] in range for the REM test.
			sql = "\n" + sql + "\n";
			string pattern = "'|\"|(--)|(/\\*)|(\\*/)";
			if(dsn_type==TDSN_TYPE.DSN_MSSQL || dsn_type==TDSN_TYPE.DSN_SYBASE)
				pattern += "|(\\[)|(\\])";
			else if(dsn_type==TDSN_TYPE.DSN_MSACCESS)
				pattern += "|(remark)|(rem)";
			pattern += "|(\n)";
			Regex r = new Regex(pattern,RegexOptions.IgnoreCase|RegexOptions.Multiline|RegexOptions.ExplicitCapture);
			Match sM = r.Match(sql);
			// Match indexes refer to the original text; removed counts the characters already
			// cut out in front of them.
			int removed = 0;
			while(sM!=null && sM.Success)
			{
				// A newline outside any comment is only a possible comment end and is passed over.
				if(sM.Value=="\n")
				{
					sM = sM.NextMatch();
				}
				else if(sM.Value == "'" || sM.Value == "\"")
				{
					sM = FindNextMatch(sM,sM.Value);
					sM = sM==null?null:sM.NextMatch();
				}
				else if(sM.Value == "[")
				{
					sM = FindNextMatch(sM,"]");
					sM = sM==null?null:sM.NextMatch();
				}
				else if(sM.Value == "/*")
				{
					int start = sM.Index;
					sM = FindNextMatch(sM,"*/");
					if(sM!=null)
					{
						if(isReplaceWithSpace)
							sql = ReplaceWithSpace(sql,start,sM.Index+sM.Length-start);
						else
							{ sql = sql.Remove(start-removed,sM.Index+sM.Length-start); removed += sM.Index+sM.Length-start; }
					}
					sM = sM==null?null:sM.NextMatch();
				}
				else if(sM.Value == "--")
				{
					int start = sM.Index;
					// The newline that closes a -- comment is part of the removed range, so the
					// lines on either side join; blanking keeps it.
					sM = FindNextMatch(sM,"\n");
					if(sM!=null)
					{
						if(isReplaceWithSpace)
							sql = ReplaceWithSpace(sql,start,sM.Index+sM.Length-start);
						else
							{ sql = sql.Remove(start-removed,sM.Index+sM.Length-start); removed += sM.Index+sM.Length-start; }
					}
					sM = sM==null?null:sM.NextMatch();
				}
				else if(sM.Value.ToLower()=="rem" || sM.Value.ToLower() == "remark")
				{
					// rem or remark counts as a comment only with whitespace on both sides. The
					// indexes are shifted by removed because sql may already be shorter than the
					// text the match came from.
					char ch1 = sql[sM.Index-1-removed], ch2 = sql[sM.Index+sM.Length-removed];
					if(IsSpaceChar(ch1) && IsSpaceChar(ch2))
					{
						int start = sM.Index;
						sM = FindNextMatch(sM,"\n");
						if(sM!=null)
						{
							if(isReplaceWithSpace)
								sql = ReplaceWithSpace(sql,start,sM.Index+sM.Length-start);
							else
								{ sql = sql.Remove(start-removed,sM.Index+sM.Length-start); removed += sM.Index+sM.Length-start; }
						}
						sM = sM==null?null:sM.NextMatch();
					}
					else
						sM = sM.NextMatch();
				}
				else
				{
					throw new SystemException("error");
				}
			}
			if(sql.Length>2)
				return sql.Substring(1,sql.Length-2);
			else
				return "";
		}


		/// <summary>
		/// Character-by-character comment removal. It tracks quotes and, for DSN_MSSQL and
		/// DSN_SYBASE, square brackets, and removes or blanks comments that start outside them.
		/// Unlike RemoveComment, a -- or REM comment stops before its CR or LF, so the line break
		/// survives removal.
		/// </summary>
		public static string RemoveComment_old(string exp,TDSN_TYPE DSN_TYPE, bool isReplaceWithSpace)
		{
			CharStack sCharStack = new CharStack();
			char ch,ch2;
			int i,j,len,remPos,nextPos;
			for(i=0,len = exp.Length;i<len;i++)
			{
				ch=exp[i];
				// Folding 'r' into 'R' lets one case handle REM written in lower case.
				if(ch=='r')
					ch='R';
				switch(ch)
				{
					case '"':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2!='"')
								break;
							sCharStack.Pop();
						}
						break;
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==exp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = exp[i+1];
								if(ch2 == '\'')
									i++;
								else 
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '[':
						if(sCharStack.Count!=0 || 
							DSN_TYPE!=TDSN_TYPE.DSN_MSSQL && DSN_TYPE!=TDSN_TYPE.DSN_SYBASE)
							break;
						sCharStack.Push(ch);
						break;
					case ']':
						if(sCharStack.Count==0 || 
							DSN_TYPE!=TDSN_TYPE.DSN_MSSQL && DSN_TYPE!=TDSN_TYPE.DSN_SYBASE)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='[')
							sCharStack.Pop();
						break;
					case '-':	// -- mark
						if((sCharStack.Count>0 && sCharStack.Peek()!='(') ||
							i>=len-1 || exp[i+1] != '-')
							break;
						for(j=i+2;j<len;j++)
						{
							if(exp[j]=='\r' || exp[j]=='\n')
								break;
						}
						// In blanking mode the length does not change, so len stays valid. In both
						// modes, i-- makes the loop look again at position i, which now holds the
						// character after the comment or a blank.
						if(!isReplaceWithSpace)
						{
							exp = exp.Remove(i,j-i);
							len = exp.Length;
						}
						else
							exp = ReplaceWithSpace(exp,i,j-i);
						i--;
						break;
					case '/':	// /*----*/ mark
						if((sCharStack.Count>0 && sCharStack.Peek()!='(') ||
							i>=exp.Length-1|| exp[i+1]!='*')
							break;
						for(j=i+2;j<len-1;j++)
						{
							if(exp[j]=='*' && exp[j+1]=='/')
								break;
						}
						if(!isReplaceWithSpace)
						{
							exp = exp.Remove(i,j+2-i);
							len = exp.Length;
						}
						else
							exp = ReplaceWithSpace(exp,i,j+2-i);
						i--;
						break;
					case 'R':
						if(DSN_TYPE!=TDSN_TYPE.DSN_MSACCESS  || 
							sCharStack.Count != 0 && sCharStack.Peek()!='(')
						{
							break;
						}
						// A REM comment starts where IsBeginWith finds the keyword at i followed
						// by whitespace.
						remPos = IsBeginWith("REM",exp,out nextPos,i,true);
						if(remPos<0)
						{
							IsBeginWith("emark",exp,out nextPos,i,true);
							remPos = nextPos;
						}
						if(remPos<0)
							break;
						for(j=i+3;j<len;j++)
						{
							if(exp[j]=='\r' || exp[j]=='\n')
								break;
						}
						if(!isReplaceWithSpace)
						{
							exp = exp.Remove(i,j-i);
							len = exp.Length;
						}
						else
							exp = ReplaceWithSpace(exp,i,j-i);
						i--;
						break;

				}
			}

			return exp;
		}

		public static string TrimExp(string exp,TDSN_TYPE DSN_TYPE)
		{
			CharStack sCharStack;
			int i,j,len,remPos,nextPos;
			char ch,ch2;
			// lastCharIsSpace is true only right after a whitespace character that was kept; every
			// other case clears it, so the next whitespace starts a new run.
			bool lastCharIsSpace = false;
			sCharStack = new CharStack();
			for(i=0,len = exp.Length;i<len;i++)
			{
				ch=exp[i];
				if(ch=='r')
					ch='R';
				switch(ch)
				{
					case '"':
						lastCharIsSpace = false;
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2!='"')
								break;
							sCharStack.Pop();
						}
						break;
					case '\'':
						lastCharIsSpace = false;
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==exp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = exp[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '[':
						lastCharIsSpace = false;
						if(sCharStack.Count!=0)
							break;
						sCharStack.Push(ch);
						break;
					case ']':
						lastCharIsSpace = false;
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='[')
							sCharStack.Pop();
						break;
					case '-':	// -- mark
						lastCharIsSpace = false;
						if((sCharStack.Count>0 && sCharStack.Peek()!='(') ||
							i>=len-1 || exp[i+1] != '-')
							break;
						for(j=i+2;j<len;j++)
						{
							if(exp[j]=='\r' || exp[j]=='\n')
								break;
						}
						exp = exp.Remove(i,j-i);
						len = exp.Length;
						i--;
						break;
					case '/':	// /*----*/ mark
						lastCharIsSpace = false;
						if((sCharStack.Count>0 && sCharStack.Peek()!='(') ||
							i>=exp.Length-1|| exp[i+1]!='*')
							break;
						for(j=i+2;j<len-1;j++)
						{
							if(exp[j]=='*' && exp[j+1]=='/')
								break;
						}
						// A comment that is never closed runs to the end of the text.
						j = Math.Min(j, len-2);
						exp = exp.Remove(i,j+2-i);
						len = exp.Length;
						i--;
						break;
					// Parentheses are pushed so that a ')' inside a literal is not taken for one.
					// Whitespace inside parentheses is still folded, because the default case also
					// acts when the top of the stack is '('.
					case '(':
						lastCharIsSpace = false;
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2=='(')
								sCharStack.Push(ch);
						}
						break;
					case ')':
						lastCharIsSpace = false;
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='(')
							sCharStack.Pop();
						break;
					case 'R':
						lastCharIsSpace = false;
						if(DSN_TYPE!=TDSN_TYPE.DSN_MSACCESS  || 
							sCharStack.Count != 0 && sCharStack.Peek()!='(')
						{
							break;
						}
						remPos = IsBeginWith("REM",exp,out nextPos,i,true);
						if(remPos<0)
						{
							IsBeginWith("emark",exp,out nextPos,i,true);
							remPos = nextPos;
						}
						if(remPos<0)
							break;
						for(j=i+3;j<len;j++)
						{
							if(exp[j]=='\r' || exp[j]=='\n')
								break;
						}
						exp = exp.Remove(i,j-i);
						len = exp.Length;
						i--;
						break;
					default:
						// Whitespace inside '...', "..." or [...] is copied as it is.
						if(sCharStack.Count==0 || sCharStack.Peek()=='(')
						{
							if(ch==' '|| ch == '\r' || ch=='\n' || ch==(char)8 || ch == '\t')
							{
								if(lastCharIsSpace)
								{
									exp = exp.Remove(i,1);
									len--;
									i--;
								}
								else if(i>0)
								{
									exp = exp.Substring(0,i)+" "+exp.Substring(i+1);
								}
								else
								{
									exp = " "+exp.Substring(i+1);
								}
								lastCharIsSpace = true;
							}
							else
								lastCharIsSpace= false;
						}
						else
							lastCharIsSpace= false;
						break;
				}
			}
			return exp;
		}

		/// <summary>
		/// Removes whitespace around every top-level dot, so "a . b . c" becomes "a.b.c".
		/// FindExpEnd returns the index just before the first dot outside quotes and parentheses.
		/// The text up to that index is right-trimmed, and the text after the dot is left-trimmed
		/// and handled by a recursive call. With no such dot FindExpEnd returns the last index, and
		/// a dot at index 0 or unbalanced text gives -1; either one stops the recursion.
		/// </summary>
		public static string TrimAroundDot(string exp)
		{
			string sHead;
			int dotPos;
			int dotPos2 = FindExpEnd(exp,'.',null,out sHead,out dotPos);
			if(dotPos2 != -1 && dotPos2 != exp.Length-1)
			{
				exp = RTrimSQLElement(exp.Substring(0,dotPos2+1))+'.'+TrimAroundDot(LTrimSQLElement(exp.Substring(dotPos2+1+1)));
			}
			return exp;
		}

		/// <summary>
		/// Replaces each occurrence of findText outside quotes and square brackets with
		/// replaceText, ignoring case in plain text. A findText that starts with '"' or '[' is
		/// compared exactly at that character; if it is not replaced, the character opens a quoted
		/// span as usual. A findText ending in '.' is left alone after a letter, digit or '_', so
		/// "t." is not replaced inside "st.". Example: ("select t.a, st.b", "t.", "x.") gives
		/// "select x.a, st.b".
		/// </summary>
		public static string ReplaceAllInSQL(string SQL, string findText, string replaceText)
		{
			int i,len;
			char ch,ch2;
			int putBackedNo = findText.Length;
			CharStack sCharStack = new CharStack();
			for(i=0,len=SQL.Length;i<len-putBackedNo;i++)
			{
				ch=SQL[i];
				switch(ch)
				{
					case '"':
						if(sCharStack.Count==0)
						{
							if(SQL.Substring(i).StartsWith(findText))
							{
								if(findText.EndsWith("."))
								{
									if(i>0 && IsAlphaNum_(SQL[i-1]))
									{
										sCharStack.Push(ch);
									}
									else
									{
										SQL = SQL.Substring(0,i)+replaceText+SQL.Substring(i+findText.Length);
										len = SQL.Length;
										// After a replacement, i moves past replaceText, so
										// inserted text is never searched again.
										i = i+replaceText.Length-1;
									}
								}
								else
									sCharStack.Push(ch);
							}
							else
								sCharStack.Push(ch);					
						}
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2 != '"')
								break;
							sCharStack.Pop();
						}
						break;
					case '[':
						if(sCharStack.Count!=0)
							break;
						if(SQL.Substring(i).StartsWith(findText))
						{
							if(findText.EndsWith("."))
							{
								if(i>0 && IsAlphaNum_(SQL[i-1]))
								{
									sCharStack.Push(ch);
								}
								else
								{
									SQL = SQL.Substring(0,i)+replaceText+SQL.Substring(i+findText.Length);
									len = SQL.Length;
									i = i+replaceText.Length-1;
								}
							}
							else
								sCharStack.Push(ch);
						}
						else
							sCharStack.Push(ch);
						break;
					case ']':
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='[')
							sCharStack.Pop();
						break;
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==SQL.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = SQL[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					default:
						if(sCharStack.Count==0 && SQL.Substring(i,findText.Length).ToLower()==findText.ToLower())
						{
							if(findText.EndsWith("."))
							{
								if(i<=0 || !IsAlphaNum_(SQL[i-1]))
								{
									SQL = SQL.Substring(0,i)+replaceText+SQL.Substring(i+findText.Length); 
									len = SQL.Length;
									i = i+replaceText.Length-1;
								}
							}
							else
							{
								SQL = SQL.Substring(0,i)+replaceText+SQL.Substring(i+findText.Length); 
								len = SQL.Length;
								i = i+replaceText.Length-1;
							}
						}
						break;
				}
			}
			
			return SQL;
		}

		/// <summary>
		/// ASCII letters, digits and '_' only; any other character, accented letters included,
		/// counts as a boundary.
		/// </summary>
		private static bool IsAlphaNum_(char ch)
		{
			if(ch >= 'a' && ch <= 'z' ||
				ch >= 'A' && ch <= 'Z' ||
				ch >= '0' && ch <= '9' ||
				ch == '_')
				return true;
			return false;
		}


		/// <summary>
		/// Unlike the trimming helpers, this test does not treat backspace (char 8) as whitespace.
		/// </summary>
		private static bool IsSpaceChar(char ch)
		{
			return ch == ' ' || ch == '\t' || ch == '\r' || ch== '\n';
		}


		/// <summary>
		/// Returns the index of the first tableName followed by '.' that lies outside '...' and
		/// [...] and does not follow a letter, digit or '_', or -1 if there is none. Plain text is
		/// compared without regard to case; a name that starts at '"' or '[' is compared exactly.
		/// Example: in "a.x + t.b" with tableName "t", the result is 6.
		/// </summary>
		public static int FindTableName(string exp,string tableName)
		{
			CharStack sCharStack = new CharStack();
			char ch,ch2;
			int i,len;
			for(i=0,len = exp.Length;i<len-tableName.Length;i++)
			{
				ch=exp[i];
				switch(ch)
				{
					case '"':
						if(sCharStack.Count==0)
						{
							if(exp.Substring(i).StartsWith(tableName+"."))
							{
								if(i>0)
								{
									if(IsAlphaNum_(exp[i-1]))
									{
										sCharStack.Push(ch);
										break;
									}
									return i;
								}
								return i;
							}
							else
							{
								sCharStack.Push(ch);
								break;
							}
						}
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2 != '"')
								break;
							sCharStack.Pop();
						}
						break;

					case '[':
						if(sCharStack.Count==0)
						{
							if(exp.Substring(i).StartsWith(tableName+"."))
							{
								if(i>0)
								{
									if(IsAlphaNum_(exp[i-1]))
									{
										sCharStack.Push(ch);
										break;
									}
									return i;
								}
								return i;
							}
							else
							{
								sCharStack.Push(ch);
								break;
							}
						}
						break;
					case ']':
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='[')
							sCharStack.Pop();
						break;

					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==exp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = exp[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					default:
						if(sCharStack.Count==0 && exp.Substring(i,tableName.Length+1).ToLower()==tableName.ToLower()+".")
						{
							if(i>0)
							{
								if(IsAlphaNum_(exp[i-1]))
								{
									sCharStack.Push(ch);
									break;
								}
								return i;
							}
							return i;
						}
						break;
				}
			}
			return -1;
		}

		/// <summary>
		/// Reports whether Expr contains TName.ColumnName outside quotes. It cuts Expr just past
		/// each TName. that FindTableName finds, and tests the text that follows. ColumnName must
		/// match case-sensitively and must not be followed by a letter or digit. Example: for "t.ab
		/// + t.a" with t and a, the first hit fails because 'b' follows, and the second succeeds at
		/// the end of the text. The result is false once no TName. remains.
		/// </summary>
		public static bool FindTableColumn(string Expr,string TName,string ColumnName)
		{
			int Pos;
			while(true)
			{
				Pos = SQLParser.FindTableName(Expr,TName);
				if(Pos<0)
					return false;
				Expr = Expr.Substring(Pos+TName.Length+1);
				if(Expr.StartsWith(ColumnName))
				{
					if(Expr.Length<=ColumnName.Length)
						return true;
					char ch = Expr[ColumnName.Length];
					if(ch>='a' && ch<='z')
						continue;
					if(ch>='A' && ch<='Z')
						continue;
					if(ch>='0' && ch<='9')
						continue;
					return true;
				}
			}
		}


		/// <summary>
		/// Rewrites the OldTableName. prefix to NewTableName. throughout SQL, or drops it when
		/// NewTableName is empty, except inside parenthesized subqueries. FindSQLInExp gives
		/// StartPos just after the '(' of each (select ...) and EndPos just before its ')'. The
		/// text before the '(' is rewritten, the span from '(' to ')' is copied unchanged, and
		/// scanning resumes after the ')'. Example: "t.a in (select t.b from t) and t.c" with t and
		/// x gives "x.a in (select t.b from t) and x.c".
		/// </summary>
		public static string ReplaceAllTableName(string SQL, string OldTableName, string NewTableName)
		{
			int startPos = 0,startQuat,endQuat;
			string strResult = "";
			if(NewTableName != "")
				NewTableName = NewTableName+".";
			while (true)
			{
				if(!SQLParser.FindSQLInExp(SQL,startPos,out startQuat,out endQuat))
				{
					strResult+=ReplaceAllInSQL(SQL.Substring(startPos),OldTableName+'.',NewTableName);
					break;
				}
				strResult+=ReplaceAllInSQL(SQL.Substring(startPos,startQuat-startPos-1),OldTableName+'.',NewTableName);
				strResult+=SQL.Substring(startQuat-1,endQuat-startQuat+3);
				startPos = endQuat+2;
			}
			return strResult;
		}

		/// <summary>
		/// Turns multi-line SQL into source text for a string constant. For CC2Plus, double quotes
		/// get a backslash, and each CRLF ends one quoted literal with \r\n and starts the next on
		/// a new line. For VisualBasic, single quotes are doubled, lines are joined with '+#13#10+,
		/// and the text ends with ';. Any other language gives an empty string.
		/// </summary>
		public static string ShiftSQLToStr(string SQL,TProgLanguage Language)
		{
			string result="";
			switch(Language)
			{
				case TProgLanguage.CC2Plus:
					SQL = SQL.Replace("\"","\\\"");
					result = "\"";
					result += SQL.Replace("\r\n","\\r\\n\"\r\n\"");
					result+= "\"";
					break;

				case TProgLanguage.VisualBasic:
					result = SQL.Replace("'","''");
					result = "'"+result;
					result = result.Replace("\r\n","'+#13#10+\r\n'");
					result+="';";
					break;
			}
			return result;
		}

		/// <summary>
		/// Recognizes the alias = expression column form. The alias is either a quoted one ("...",
		/// [...] or '...') followed by optional whitespace and '=', or a plain identifier (a letter
		/// or '_', then letters, digits, '_', '@', '#', '$') with optional whitespace before '='.
		/// ByName gets the alias, quotes included, and NewName the text after '=', right-trimmed
		/// only. Example: "total = price*qty" gives total and " price*qty", while "x &gt;= 1" stays
		/// whole because '&gt;' breaks the identifier scan. ls_Name must not be empty.
		/// </summary>
		private static void GetByNameAtMSSQL(string ls_Name,out string NewName,out string ByName)
		{
			NewName = ls_Name;
			ByName = "";
			int foundPos;
			int i,len=ls_Name.Length;
			char ch;
			if(ls_Name[0]=='"' || ls_Name[0]=='[' || ls_Name[0]=='\'')
			{
				foundPos = 0;
				if(ls_Name[0]=='"')
					foundPos= ls_Name.Substring(1).IndexOf('"');
				else if(ls_Name[0]=='[')
					foundPos = ls_Name.Substring(1).IndexOf(']');
				else
					foundPos = ls_Name.Substring(1).IndexOf('\'');
				// foundPos becomes the closing quote's index in ls_Name, or 0 when there is none;
				// a value of 2 or more means at least one character lies between the quotes.
				foundPos++;
				if(foundPos >= 2)
				{
					for(i=foundPos+1;i<len-1;i++)
					{
						ch = ls_Name[i];
						if(ch==' ' || ch=='\r' || ch=='\n' || ch==(char)8 || ch =='\t')
							continue;
						if(ch=='=')
						{
							ByName = ls_Name.Substring(0,foundPos+1);
							NewName = RTrimSQLElement(ls_Name.Substring(i+1));
							return;
						}
						break;
					}
				}
			}
			foundPos = ls_Name.IndexOf('=');
			if(foundPos>0)
			{
				ch = ls_Name[0];
				if(ch>='a' && ch<='z' ||
					ch>= 'A' && ch <= 'Z' || ch =='_' )
				{
					for(i=1;i<foundPos;i++)
					{
						ch = ls_Name[i];
						if(ch>='a' && ch<='z' ||
							ch>= 'A' && ch <= 'Z' ||
							ch=='_' || ch == '@' || ch=='#' || ch=='$' ||
							ch>= '0' && ch <=  '9' )
							continue;
						else if(ch==' ' || ch=='\r' || ch=='\n' || ch==(char)8 || ch =='\t')
						{
							i++;
							for(;i<foundPos;i++)
							{
								ch = ls_Name[i];
								if(ch==' ' || ch=='\r' || ch=='\n' || ch==(char)8 || ch =='\t')
									continue;
								break;
							}		
						}
						break;
					}
					// i reaches foundPos only when the scan passed the identifier and any
					// whitespace right up to '='.
					if(i==foundPos)
					{
						ByName = RTrimSQLElement(ls_Name.Substring(0,foundPos));
						NewName = RTrimSQLElement(ls_Name.Substring(foundPos+1));
					}
				}
			}
			
		}

		/// <summary>
		/// Splits a select-list item into the expression and its alias. For DSN_MSSQL and
		/// DSN_SYBASE columns, the alias = expression form is tried first. Otherwise, if exp ends
		/// with a closing name quote of the DSN's NameRule and its opener follows whitespace, the
		/// quoted part is the alias. Failing that, a trailing identifier after whitespace, built
		/// from NameRule.FirstChar and MiddleChar, is the alias. A whitespace-preceded AS before
		/// the alias is dropped, so "price*qty as total" gives price*qty and total. Without an
		/// alias, newName is exp and byName is empty.
		/// </summary>
		public static void GetByName(string exp,out string newName,out string byName,TDSN_TYPE DSN, bool isColumn)
		{
			if(DSN==TDSN_TYPE.DSN_MSSQL || DSN==TDSN_TYPE.DSN_SYBASE)
			{
				if(isColumn)
				{
					GetByNameAtMSSQL(exp,out newName,out byName);
					if(byName!="")
						return;
				}
			}

			int pos,len=exp.Length;
			char ch;
			string str;

			NameConventionReader.NameRule nameRule = NameConventionReader.GetInstance().GetNameRule(DSN);
			if(exp[len-1] == nameRule.Tail1 ||
				(nameRule.QuotationCount == 2 && exp[len-1] == nameRule.Tail2))
			{
				// ReversePos skips quoted text. When the head character is itself a quote, it
				// returns the nearest such quote to the left, which is the opener.
				if(exp[len-1]==nameRule.Tail1)
					pos = ReversePos(exp.Substring(0,len-1),nameRule.Head1);
				else
					pos = ReversePos(exp.Substring(0,len-1),nameRule.Head2);
				// pos >= 3 requires at least two characters before the whitespace that precedes
				// the quoted alias.
				if(pos>=3)
				{
					ch = exp[pos-1];
					if(ch == ' ' || ch == '\r' || ch == '\n' || ch == (char)8 || ch == '\t')
					{
						byName = exp.Substring(pos);
						str = exp.Substring(0,pos-1);
						str = RTrimSQLElement(str);
						len = str.Length;
						newName = str;
						// AS is dropped only when whitespace comes before it and there is text
						// before that, so a word that merely ends in "as", such as alias, is kept.
						if(len>3 && str.ToLower().EndsWith("as"))
						{
							ch = str[len-3];
							if(Array.IndexOf(new int[]{' ','\r','\n',(char)8,'\t'},(int)ch)>=0)
							{
								newName = RTrimSQLElement(str.Substring(0,len-3));
							}
						}
						return;
					}
				}
			}
			newName = exp;
			byName = "";
			// The pattern is one whitespace character, one FirstChar character and any number of
			// MiddleChar characters. Searching right to left and requiring the match to end at the
			// last character makes it the final word of exp.
			Regex r=new Regex("[ \t\r\n]"+"["+nameRule.FirstChar+"]["+nameRule.MiddleChar+"]*",RegexOptions.RightToLeft|RegexOptions.Singleline);
			Match M=r.Match(exp);
			if(M.Success && M.Index+M.Length== exp.Length)
			{
				byName = M.Value.Trim();
				str = exp.Substring(0,M.Index);
				str = RTrimSQLElement(str);
				len = str.Length;
				newName = str;
				if(len>3 && str.Substring(len-2,2).ToString().ToLower()=="as")
				{
					ch = str[len-3];
					if(Array.IndexOf(new char[]{' ','\r','\n',(char)8,'\t'},ch)>=0)
					{
						newName = RTrimSQLElement(str.Substring(0,len-3));
					}
				}
			}
		}
		

		/// <summary>
		/// Returns the index of the first ';' at or after startIndex that lies outside a {...}
		/// block and outside "..." strings, where "" inside a string is an escaped quote. Braces do
		/// not nest: a '{' counts only when nothing is open. With no such ';', the result is
		/// exp.Length when everything closed, or -1 when a brace or string is left open. Example:
		/// in a={x;y};b the ';' at 4 is inside braces, so the result is 7.
		/// </summary>
		public static int FindItemEndInCSN(string exp,int startIndex)
		{
			string sExp;
			char ch,ch2;
			int endPos=-1,i;
			CharStack sCharStack = new CharStack();
			bool endEnd=false;
			sExp = exp.Substring(startIndex);
			for(i=0;i<sExp.Length;i++)
			{
				ch = sExp[i];
				switch(ch)
				{
					case '{':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						break;
					case '}':
						if(sCharStack.Count>0 && sCharStack.Peek()=='{')
							sCharStack.Pop();
						break;
					case '"':
						if(sCharStack.Count==0)
						{
							sCharStack.Push(ch);
						}
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2=='"')
							{
								if(i< sExp.Length-1 && sExp[i+1]=='"')
									i++;
								else
									sCharStack.Pop();
							}
						}
						break;
					default:
						if(sCharStack.Count==0 && ch==';')
						{
							endPos = i+startIndex;
							return endPos;
						}
						break;
				}
			}
			if(!endEnd)
			{
				if(sCharStack.Count==0)
				{
					endPos = exp.Length;
				}
				else
				{
					endPos = -1;
				}
			}
			return endPos;
		}

		/// <summary>
		/// Public form of the scanner below, with parentheses tracked.
		/// </summary>
		public static int FindExpEnd(string exp,char EndC,TStringList EndKeyWordList,out string NextKeyWord, out int NextClausePos,int startIndex)
		{
			return FindExpEnd(exp,EndC,EndKeyWordList,out NextKeyWord, out NextClausePos,startIndex, false);
		}

		/// <summary>
		/// Core scanner shared by the keyword and clause helpers. It tracks "...", [...], '...'
		/// with doubled '' and, unless ignoreBracket is set, nested parentheses. At top level it
		/// stops at the first EndC, or at whitespace followed by a keyword from EndKeyWordList. It
		/// returns the absolute index of the last character before the stop, and NextClausePos is
		/// the absolute start of that keyword, or -1. A ')' closing a parenthesis opened before
		/// startIndex returns -1, as does reaching the end with something open; reaching it
		/// balanced returns the last index. Example: "a, b from t" from 3 with ',' and [from] gives
		/// 3 and 5.
		/// </summary>
		private static int FindExpEnd(string exp,char EndC,TStringList EndKeyWordList,out string NextKeyWord, out int NextClausePos,int startIndex, bool ignoreBracket)
		{
			string sExp;
			char ch,ch2;
			int endPos=-1,i,j,wordPos;
			CharStack sCharStack = new CharStack();
			bool endEnd=false;
			NextKeyWord = "";
			NextClausePos = 0;
			sExp = exp.Substring(startIndex);
			for(i=0;i<sExp.Length;i++)
			{
				ch = sExp[i];
				switch(ch)
				{
					case '"':
						if(sCharStack.Count==0)
						{
							sCharStack.Push(ch);
						}
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2=='"')
							{
								sCharStack.Pop();
							}
						}
						break;
					case '[':
						if(sCharStack.Count!=0)
							break;
						sCharStack.Push(ch);
						break;
					case ']':
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='[')
							sCharStack.Pop();
						break;
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==sExp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = sExp[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '(':
						if(ignoreBracket)
							break;
						if(sCharStack.Count==0)
						{
							sCharStack.Push(ch);
						}
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2=='(')
							{
								sCharStack.Push(ch);
							}
						}
						break;
					case ')':
						if(ignoreBracket)
							break;
						if(sCharStack.Count==0)
						{
							NextClausePos = -1;
							return -1;
						}
						ch2 = sCharStack.Peek();
						if(ch2=='(')
						{
							sCharStack.Pop();
						}
						break;
					default:
						if(sCharStack.Count==0)
						{
							if(ch== EndC)
							{
								endPos = i-1+startIndex;
								NextClausePos = -1;
								return endPos;
							}

							// Keywords are looked for only right after top-level whitespace, and
							// IsBeginWith also needs whitespace after them, so a keyword embedded
							// in a longer word never ends the expression. The list is tried in
							// order, and the first match wins.
							if(ch==' '|| ch == '\r' || ch=='\n' || ch==(char)8 || ch =='\t')
							{
								if(EndKeyWordList!=null)
								{
									for(j=0;j<=EndKeyWordList.Count-1;j++)
									{
										int foundPos = IsBeginWith(EndKeyWordList[j],sExp,out wordPos,i+1);
										if(foundPos>0)
										{
											endPos = i-1+startIndex;
											NextKeyWord = EndKeyWordList[j];
											endEnd = true;
											NextClausePos = foundPos+startIndex;
											break;
										}
										else 
										{
											// When a listed keyword did not match here and its
											// first character is whitespace, the expression ends
											// at this whitespace itself, with NextClausePos
											// pointing at it.
											ch2 = EndKeyWordList[j][0];
											if(ch2==' '|| ch2 == '\r' || ch2=='\n' || ch2==(char)8 || ch2 =='\t')
											{
												endPos = i-1+startIndex;
												NextKeyWord = EndKeyWordList[j];
												endEnd = true;
												NextClausePos = i+startIndex;
												break;
											}
										}
									}
								}
							}
						}
						break;
				}
				if(endEnd)
					break;
			}
			if(!endEnd)
			{
				if(sCharStack.Count==0)
				{
					endPos = exp.Length-1;
				}
				else
				{
					endPos = -1;
				}
				NextClausePos = -1;
			}
			return endPos;
		}

		public static int FindExpEnd(string exp,char EndC,TStringList EndKeyWordList,out string NextKeyWord, out int NextClausePos)
		{
			return FindExpEnd(exp,EndC,EndKeyWordList,out NextKeyWord,out NextClausePos,0);
		}


		/// <summary>
		/// Returns where keyWord starts as a whole word at top level after startIndex, or -1. EndC
		/// is NUL, so only the keyword ends the scan. Example: FindKeyWord("a=1 and (b=2 and c=3)",
		/// "and") is 4, because the inner and lies inside parentheses.
		/// </summary>
		public static int FindKeyWord(string exp,string keyWord, int startIndex)
		{
			int nextClausePos;
			string nextKeyWord;
			TStringList keyWordList = new TStringList();
			keyWordList.Add(keyWord);
			SQLParser.FindExpEnd(exp,'\0',keyWordList,out nextKeyWord, out nextClausePos,startIndex);
			return nextClausePos;
		}

		/// <summary>
		/// Same search without tracking parentheses, so the keyword can be found inside them, and
		/// an unmatched ')' does not stop the scan.
		/// </summary>
		private static int FindKeyWordForInteligent(string exp,string keyWord, int startIndex)
		{
			int nextClausePos;
			string nextKeyWord;
			TStringList keyWordList = new TStringList();
			keyWordList.Add(keyWord);
			SQLParser.FindExpEnd(exp,'\0',keyWordList,out nextKeyWord, out nextClausePos,startIndex, true);
			return nextClausePos;
		}

		public static int FindKeyWord(string exp,string keyWord)
		{
			return FindKeyWord(exp,keyWord,0);
		}


		/// <summary>
		/// FindKeyWod reports which listed keyword was found; when several start at the same place,
		/// the one earliest in the list wins.
		/// </summary>
		public static int FindKeyWord(string exp,TStringList KeyWordList, out string FindKeyWod, int startIndex)
		{
			int nextClausePos;
			SQLParser.FindExpEnd(exp,'\0',KeyWordList,out FindKeyWod, out nextClausePos,startIndex);
			return nextClausePos;
		}

		public static int FindKeyWord(string exp,TStringList keyWordList, out string findKeyWod)
		{
			return FindKeyWord(exp,keyWordList,out findKeyWod,0);
		}

		/// <summary>
		/// Finds the statement around currentIndex and returns its FROM clause text. Comments are
		/// blanked first, so offsets still match the caller's text. A right-to-left search over
		/// exp[0, currentIndex) looks for the nearest select, update or delete, passing over quoted
		/// spans. For select and delete the clause starts at the next "from"; for update it starts
		/// after the keyword and gets "from " in front. The clause ends at the first keyword such
		/// as where, group or order, a statement separator, or an unmatched quote. Example: "select
		/// a from t where b=1" gives "from t".
		/// </summary>
		public static bool FindSQLNearlyPosNew(string exp,int currentIndex,TDSN_TYPE dsnType,out string fromClause)
		{
			int startPos = -1;
			int endPos = -1;
			fromClause = "";

			exp = RemoveComment(exp,dsnType,true);

			// Maps each opening quote character to its closing one: the single quote always, plus
			// the name quotes of the NameRule for DSN_NOTVALID.
			Hashtable stack = new Hashtable();
			stack.Add('\'','\'');

			NameConventionReader reader = NameConventionReader.GetInstance();
			NameConventionReader.NameRule nameRule = reader.GetNameRule(TDSN_TYPE.DSN_NOTVALID);

			string statementPattern = StatementSeperator.GetPattern(dsnType);
			string statement = StatementSeperator.GetSeperator(dsnType);

			if(nameRule.QuotationCount>=1)
				stack.Add(nameRule.Head1,nameRule.Tail1);
			if(nameRule.QuotationCount>=2)
				stack.Add(nameRule.Head2,nameRule.Tail2);

			// The character class holds every opener and closer, so the backward search stops on
			// either.
			string pattern1 ="";
			foreach(char key in stack.Keys)
			{
				pattern1+=GetPattern(key)+GetPattern(stack[key].ToString());
			}
			pattern1 = "["+pattern1+"]";
			string quotePattern = pattern1;

			pattern1 = "(select)|(update)|(delete)|"+pattern1;
			// The appended newline gives a keyword at the end whitespace to be followed by, and
			// puts the clause's last possible character at Length - 2.
			exp = exp+"\n";
			Regex regEx = new Regex(pattern1,RegexOptions.IgnoreCase|RegexOptions.Multiline|RegexOptions.RightToLeft);
			Match M = regEx.Match(exp,0,currentIndex);
			bool isFound=false;
			while(M!=null && M.Success)
			{
				if(M.Value.ToLower()=="select" || M.Value.ToLower() == "delete" || M.Value.ToLower() =="update")
				{
					if(M.Index ==0 || M.Index >0 && IsSpaceChar(exp[M.Index-1]) || 
						M.Index >0 && exp[M.Index-1]=='(')
					{
						// select, update and delete each have six letters, so M.Index + 6 is the
						// character right after the keyword; the keyword counts only at the start
						// or after whitespace or '(', and only when whitespace follows it.
						if(M.Index+6<exp.Length)
						{
							char ch = exp[M.Index+6];
							if(IsSpaceChar(ch))
								isFound = true;
						}
						else
							return false;
						if(isFound)
						{
							int fromPos = 0;

							if(M.Value.ToLower()=="update")
								fromPos = M.Index+6+1;
							else
								fromPos = FindKeyWordForInteligent(exp,"from",M.Index+6);
							if(fromPos>0)
							{
								pattern1 = quotePattern;
								if(statement!="")
									pattern1 = pattern1+"|("+statementPattern+")";
								pattern1 = pattern1+"|([ \t\r\n](select|from|where|group|order|begin|end|insert|update|set|delete|create|replace|alter)[ \t\r\n;\\+\\-\\*/])";
								regEx = new Regex(pattern1,RegexOptions.IgnoreCase|RegexOptions.Multiline);
								// The search for the clause end starts four characters past
								// fromPos, the length of "from".
								Match M2 = regEx.Match(exp,fromPos+4);
								try
								{
									while(M2!=null && M2.Success)
									{
										bool found = false;
										// A quote skips to its partner, and an unmatched quote
										// ends the clause just before it.
										foreach(char key in stack.Keys)
										{
											if(M2.Value==key.ToString())
											{
												found = true;
												Match m3 = FindNextMatch(M2,stack[key].ToString());
												if(m3==null)
												{
													startPos = fromPos;
													endPos = M2.Index-1; 
													fromClause = exp.Substring(startPos,endPos-startPos+1);
													return true;
												}
												M2=m3.NextMatch();
											}
										}
										// Any other match ends the clause just before it. A
										// keyword match begins with the whitespace before the
										// keyword, so that whitespace is left out of the clause.
										if(!found)
										{
											if(M2.Length==1 && IsSpaceChar(M2.Value[0]))
											{
												startPos = fromPos;
												endPos = M2.Index-1; 
												fromClause = exp.Substring(startPos,endPos-startPos+1);
												return true;
											}
											else if(M2.Value==")")
											{
												startPos = fromPos;
												endPos = M2.Index-1; 
												fromClause = exp.Substring(startPos,endPos-startPos+1);
												return true;
											}
											else if(M2.Value.Trim()==statement)
											{
												startPos = fromPos;
												endPos = M2.Index-1; 
												fromClause = exp.Substring(startPos,endPos-startPos+1);
												return true;
											}
											else
											{
												startPos = fromPos;
												endPos = M2.Index-1; 
												fromClause = exp.Substring(startPos,endPos-startPos+1);
												return true;
											}
										}
									}
									// With no end marker, the clause runs to the character before
									// the appended newline.
									startPos = fromPos;
									endPos = exp.Length-2; 
									fromClause = exp.Substring(startPos,endPos-startPos+1);
									return true;
								}
								finally
								{
									// fromClause is an out parameter, so this change in finally
									// reaches the caller even after a return inside the try.
									if(M.Value.ToLower() == "update")
									{
										fromClause = "from "+fromClause;
									}
								}
							}
							return false;
						}
						M=M.NextMatch();
					}
					else
						M=M.NextMatch();
				}
				else
				{
					// Outside a keyword match, a quote character sends the search past its
					// partner; when no partner is found, M becomes null, the loop ends, and the
					// method returns false.
					bool found = false;
					foreach(char key in stack.Keys)
					{
						if(M.Value==key.ToString())
						{
							found = true;
							M = FindNextMatch(M,stack[key].ToString());
							M=M==null?null:M.NextMatch();
							break;
						}
					}
					if(!found)
						M = M.NextMatch();	
				}
			}	
			return false;
		}


		/// <summary>
		/// Looks for a parenthesized (select ...) whose inner span contains currentIndex. It tries
		/// FindSQLInExp from 0, 2, 4 and so on up to currentIndex and returns the first span that
		/// fits; startPos must be above 0. Otherwise it returns false, with both positions -1.
		/// </summary>
		public static bool FindSQLNearlyPos(string exp,int currentIndex,out int startPos,out int endPos)
		{
			int i=0;
			while(i<exp.Length)
			{
				SQLParser.FindSQLInExp(exp,i,out startPos,out endPos);
				if(startPos >0 && startPos<=currentIndex && currentIndex<=endPos )
				{
					return true;
				}
				i+=2;
				if(i>currentIndex)
				{
					startPos = -1;
					endPos = -1;
					return false;
				}
			}
			startPos = -1;
			endPos = -1;
			return false;
		}
		
		/// <summary>
		/// Finds the first (select ...) at or after startIndex outside quotes and square brackets.
		/// StartPos is the index right after its '(', and EndPos the index right before the ')' met
		/// while one parenthesis is open. Example: in "a in (select b from t) x" they are 6 and 20.
		/// Returns false when nothing is found or when a ')' closes a parenthesis opened before
		/// startIndex.
		/// </summary>
		public static bool FindSQLInExp(string exp,int startIndex,out int StartPos, out int EndPos)
		{
			StartPos = -1;
			EndPos = -1;
			CharStack sCharStack = new CharStack();
			char ch,ch2;
			int i,len,foundPos;
			for(i=startIndex,len = exp.Length;i<len;i++)
			{
				ch = exp[i];
				switch(ch)
				{
					case '\\':
						break;
					case '"':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2 != '"')
								break;
							sCharStack.Pop();
						}
						break;
					case '[':
						if(sCharStack.Count!=0)
							break;
						sCharStack.Push(ch);
						break;
					case ']':
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2=='[')
							sCharStack.Pop();
						break;
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==exp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = exp[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '(':
						if(sCharStack.Count!=0 && sCharStack.Peek()!='(')
							break;
						sCharStack.Push(ch);
						if(StartPos!=-1)
							break;
						
						// IsBeginWith allows whitespace after '(', so "( select" also qualifies;
						// the scan then jumps to the word after select.
						if(IsBeginWith("select",exp,out foundPos,i+1)<0)
							break;
						StartPos = i+1;
						i = foundPos-1;
						break;

					case ')':
						if(sCharStack.Count == 0)
						{
							return false;
						}
						ch2 = sCharStack.Peek();
						if(ch2!='(')
							break;
						if(StartPos >0 && sCharStack.Count==1)
						{
							EndPos = i-1;
							return true;
						}
						sCharStack.Pop();
						break;
				}
				
			}
			return false;
		}

		public static int IsBeginWith(string keyWord,string exp,out int nextWordPos,int startIndex)
		{
			return IsBeginWith(keyWord,exp,out nextWordPos,startIndex,true);
		}

		public static int IsBeginWith(string keyWord,string exp,out int nextWordPos)
		{
			return IsBeginWith(keyWord,exp,out nextWordPos,0,true);
		}

		/// <summary>
		/// Tests whether keyWord starts at startIndex, allowing whitespace before it and requiring
		/// whitespace after it; a space inside keyWord matches any run of whitespace. On success it
		/// returns the index of the keyword's first letter and sets nextWordPos just past the
		/// whitespace that follows; otherwise both are -1. Example: "left join" in "a  left\tjoin
		/// b" from 1 returns 3, with nextWordPos 13.
		/// </summary>
		public static int IsBeginWith(string keyWord,string exp,out int nextWordPos,int startIndex, bool isIgnoreCase)
		{
			nextWordPos = -1;
			keyWord = keyWord.Trim();
			// keyWord goes into the pattern without escaping, so its characters are read as Regex
			// syntax.
			string pattern = keyWord.Replace(" ","[ \t\r\n]{1,}");
			pattern = "[ \t\r\n]{0,}"+pattern+"[ \t\r\n]{1,}";

			Regex r;
			if(isIgnoreCase)
			{
				r= new Regex(pattern,RegexOptions.IgnoreCase|RegexOptions.Multiline|RegexOptions.ExplicitCapture);
			}
			else
			{
				r= new Regex(pattern,RegexOptions.Multiline|RegexOptions.ExplicitCapture);
			}
			// The extra space lets a keyword at the very end satisfy the trailing-whitespace part,
			// and requiring M.Index == startIndex rejects matches found further on.
			Match M=r.Match(exp+" ",startIndex);
			if(M.Success && M.Index == startIndex)
			{
				nextWordPos = M.Index+M.Length;
				// TrimStart with an empty array removes leading white space, so subtracting the
				// trimmed length steps over the whitespace before the keyword.
				return M.Index+M.Length-M.Value.TrimStart(new char[]{}).Length;
			}
			nextWordPos = -1;
			return -1;

		}

		/// <summary>
		/// Variant without Regex. It splits keyWord at spaces into words, optionally lower-cases
		/// both sides, skips leading whitespace, and requires each word in turn to be followed by
		/// whitespace or the end of the text. It returns the index of the first word's first
		/// letter, with nextWordPos just past the whitespace after the last word, or -1 for both.
		/// Example: "union all" in "x union  all y" from 1 gives 2 and 13.
		/// </summary>
		public static int IsBeginWith1(string keyWord,string exp,out int nextWordPos,int startIndex, bool isIgnoreCase)
		{
			int  foundPos,keyLen;
			string expUsed="";
			TStringList Keys = new TStringList();
			keyLen = exp.Length;
			exp = exp.Substring(startIndex);
			int result = -1;
			while(true)
			{
				// A keyword that starts with a space stops the split at once and is kept as a
				// single word.
				foundPos = keyWord.IndexOf(' ');
				if(foundPos <=0)
					break;
				Keys.Add(keyWord.Substring(0,foundPos));
				keyWord = keyWord.Remove(0,foundPos+1);
			}
			Keys.Add(keyWord);
			if(isIgnoreCase)
			{
				for(foundPos = 0; foundPos<=Keys.Count-1;foundPos++ )
				{
					Keys[foundPos] = Keys[foundPos].ToLower();
				}
				exp = exp.ToLower();
			}
			expUsed = LTrimSQLElement(exp);
			nextWordPos = -1;
			result = startIndex+exp.Length-expUsed.Length;
			for(foundPos=0;foundPos<=Keys.Count-1;foundPos++)
			{
				keyLen = Keys[foundPos].Length;
				if(expUsed.Length == keyLen || expUsed.Length >=keyLen+1 && (expUsed[keyLen]==' '|| expUsed[keyLen] == '\r' || expUsed[keyLen]=='\n' || expUsed[keyLen]==(char)8 || expUsed[keyLen] =='\t'))
				{
					if(expUsed.Substring(0,keyLen)==Keys[foundPos])
					{
						if(expUsed.Length>keyLen+1)
						{
							expUsed = LTrimSQLElement(expUsed.Substring(keyLen+1));
							continue;
						}
						else
						{
							expUsed = "";
							continue;
						}
					}
				}
				result = -1;
				nextWordPos = -1;
				break;
			}
			if(result>=0)
				nextWordPos = startIndex+exp.Length-expUsed.Length;
			return result;

		}

		
		/// <summary>
		/// Compares two statements after TrimExp, so differences in comments and whitespace do not
		/// count, but letter case and quoted content do.
		/// </summary>
		public static bool IsEqual(string SQL1, string SQL2,TDSN_TYPE DSN_TYPE)
		{
			return TrimExp(SQL1,DSN_TYPE)==TrimExp(SQL2,DSN_TYPE);
		}

		/// <summary>
		/// Reads the kind and name of a CREATE [OR REPLACE] FUNCTION, TRIGGER, PROCEDURE, PACKAGE
		/// or PACKAGE BODY statement. objectType is the last word of the matched header in upper
		/// case, or "PACKAGE BODY" when that word is BODY. The name is the first identifier after
		/// the header that is followed by '(' or whitespace. Example: "CREATE OR REPLACE PROCEDURE
		/// p_x(a int)" gives PROCEDURE and p_x. Without a header, both results are empty.
		/// </summary>
		public static string GetObjectName(string sql, out string objectType)
		{
			// (package[ \t\r\n]+body) is tried before package, so the body form is recognized.
			Regex r = new Regex("[ \t\r\n]+Create[ \t\r\n]+(or[ \t\r\n]+replace[ \t\r\n]+){0,1}(function|trigger|procedure|(package[ \t\r\n]+body)|package)[ \t\r\n]+",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			// The leading space lets a CREATE at the very start match. It also shifts match
			// positions by one, so M.Index + M.Length - 1 below is the first character after the
			// header in sql.
			Match M = r.Match(" "+sql);
			objectType = "";
			if(M.Success)
			{
				string createType = M.Value.Trim();
				int pos = createType.LastIndexOfAny(new char[]{' ','\t','\r','\n'});
				objectType = createType.Substring(pos+1).ToUpper();
				if(objectType == "BODY")
				{
					createType = createType.Substring(0,pos).Trim();
					pos = createType.LastIndexOfAny(new char[]{' ','\t','\r','\n'});
					objectType = createType.Substring(pos+1).ToUpper() + " BODY";
				}
				r = new Regex("[a-zA-Z_][a-zA-Z_0-9$]*[\\( \t\r\n]",RegexOptions.Multiline);
				M = r.Match(sql,M.Index+M.Length-1);
				if(M.Success)
				{
					string objectName = sql.Substring(M.Index,M.Length-1);
					return objectName;
				}
			}
			return "";
		}

		/// <summary>
		/// Analysis multiple queries concating with '': Union,Union ALL, Intersect, Minus
		/// </summary>
		public static void AnalysisUnionClause(string exp,TUnionList SQLList,string sHead, string sTail, string unionKey)
		{
			// Strips enclosing parentheses, then scans for a top-level space followed by a keyword
			// of sUnion. At the first one found, the text before it is analyzed recursively with
			// that keyword, and the text after it with the caller's unionKey. A piece with no
			// union keyword becomes one Union whose brackets carry the parentheses stripped around
			// it. Example: "(select a from t) union all select b from u" yields "select a from t"
			// with "(", ")" and union all, then "select b from u" with unionKey.
			int i=0,len,j,foundBracket,nextPos;
			CharStack sCharStack;
			char ch,ch2;
			bool first;
			string head, tail;
			exp = TrimSQLElement(exp,out head,out tail);
			if(exp=="")
				return;

			len = exp.Length;
			sCharStack = new CharStack();
			j = 0;
			first = true;
			for(;i<len;i++)
			{
				ch=exp[i];
				switch(ch)
				{
					case '\r':
					case '\n':
					case '\t':
					case (char)8:
						// Line breaks, tabs and backspace are read as spaces for the switch only;
						// exp itself is unchanged.
						ch = ' ';
						break;
				}
				switch(ch)
				{
					case '\\':
						break;
					case '"':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2!='"')
								break;
							sCharStack.Pop();
						}
						break;
					case '[':
						if(sCharStack.Count!=0)
							break;
						sCharStack.Push(ch);
						break;
					case ']':
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2!='[')
							break;
						sCharStack.Pop();
						break;
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==exp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = exp[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '(':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2!='(')
								break;
							sCharStack.Push(ch);
						}
						break;
					case ')':
						// A ')' with nothing open ends the method without adding an entry.
						if(sCharStack.Count==0)
							return;
						ch2 = sCharStack.Peek();
						if(ch2!='(')
							break;
						sCharStack.Pop();
						break;
					case ' ':
						if(sCharStack.Count==0)
						{
							foundBracket=0;
							for(j=0;j<sUnion.Length;j++)
							{
								foundBracket = IsBeginWith(sUnion[j],exp,out nextPos,i+1);
								if(foundBracket>=0)
								{
									AnalysisUnionClause(exp.Substring(0,foundBracket),SQLList,sHead+head,"",sUnion[j]);
									AnalysisUnionClause(exp.Substring(nextPos),SQLList,"",tail+sTail,unionKey);
									// After a split, first is false, so the next top-level space
									// where the first sUnion keyword does not begin returns; the
									// text after the keyword already went to the second recursive
									// call.
									first = false;
									break;
								}
								else if(!first)
									return;
							}
						}
						break;
					default:
						break;
				}
			}
			// Only a piece with no top-level union keyword is added.
			if(first)
			{
				Union union = new Union();
				union.LeftBracket = sHead+head;
				union.RightBracket = tail+sTail;
				union.SQL = exp;
				union.UnionKeyWord = unionKey;
				SQLList.Add(union);
			}
			return;
		}

		/// <summary>
		/// Checks that SQL from startIndex begins with keyWord, then cuts the following text at
		/// top-level commas into expList until a keyword of nextKeyWords ends the clause. Each item
		/// is trimmed and loses enclosing parentheses. nextKeyWord names the keyword that followed,
		/// and nextClausePos gives its absolute position. The result is empty on success, or a
		/// message from the resource manager. Example: "select a, (b) from t" with select and
		/// [from] gives items a and b, keyword from, and position 14.
		/// </summary>
		public static string AnalysisSQLClause(string SQL,string keyWord, TStringList nextKeyWords,out int nextClausePos, out string nextKeyWord, TStringList expList, int startIndex)
		{
			string sExp,clause;
			int nextExpPos,result,foundLen;
			string sResult="";
			sExp = SQL.Substring(startIndex);
			result = IsBeginWith(keyWord,sExp,out nextExpPos);
			nextKeyWord = ""; nextClausePos = -1;
			MyResourceManager resource = new MyResourceManager(typeof(SQLParser));
			if(result==-1 && keyWord!="")
			{
				sResult = resource.GetString(1)+keyWord;
				return sResult;
			}

			// With an empty keyWord, a failed match leaves nextExpPos at -1, so the items start at
			// 0.
			nextExpPos = (nextExpPos==-1?0:nextExpPos);
			while(nextExpPos<sExp.Length)
			{
				foundLen = FindExpEnd(sExp,',',nextKeyWords,out nextKeyWord,out nextClausePos,nextExpPos);
				if(foundLen==-1)
				{
					sResult = string.Format(resource.GetString("AnalysisSQLClause.M2"),sExp.Substring(0,nextExpPos+1));
					return sResult;
				}
				clause = TrimSQLElement(sExp.Substring(nextExpPos,foundLen-nextExpPos+1));
				expList.Add(clause);
				if(nextKeyWord!="")
				{
					nextClausePos = nextClausePos+startIndex;
					break;
				}
				// foundLen is the index before the comma, so + 2 moves past it. At the end of the
				// text FindExpEnd returns the last index, which ends the loop.
				nextExpPos = foundLen+2;
			}
			return sResult;
		}

		public static string AnalysisSQLClause(string SQL,string keyWord, TStringList nextKeyWords,out int nextClausePos, out string nextKeyWord, TStringList expList)
		{
			return AnalysisSQLClause(SQL,keyWord,nextKeyWords,out nextClausePos,out nextKeyWord,expList,0);
		}

		/// <summary>
		/// Breaks a FROM clause into tables and join conditions. Each top-level join keyword, and
		/// each ON after one, is pushed on sStack as a digit (the sOuterJoin index, or 9 for ON)
		/// and two four-wide numbers: the word's start and the position after it. When a join
		/// keyword or ON follows an ON, or the text ends, the latest join is reduced. The text
		/// before the join and the text between join and ON are analyzed recursively as tables, and
		/// the ON condition goes to AnalysisLinkList. Without any join, the whole clause is one
		/// table.
		/// </summary>
		public static bool AnalysisFromClause(string fromClause, ArrayList linkExpList, TStringList tabList, ref int groupIndex)
		{
			int startPos=0;
			fromClause = SQLParser.TrimSQLElement(fromClause);
			// MariaDB writes a join's condition as on(...), without a space.
			fromClause = Regex.Replace(fromClause, @"\bon\(", "on (", RegexOptions.IgnoreCase);
			int len,i,j,sLen = sOuterJoin.Length;
			int keyPos,lastClausePos,result;
			CharStack sCharStack;
			Stack sStack;
			string lastWord;
			char ch,ch2;
			bool first;
			TStringList newTableList;
			string resExp;
			if(fromClause=="")
				return false;
			len = fromClause.Length;
			sCharStack = new CharStack();
			// Entries are read back at fixed offsets 1 and 5, which holds only while every stored
			// position has at most four digits.
			sStack = new Stack();
			newTableList = new TStringList();
			i = 0;
			first = true;
			try
			{
				while(startPos<len)
				{
					ch=fromClause[startPos];
					switch(ch)
					{
						case '\r':
						case '\n':
						case '\t':
						case (char)8:
							ch = ' ';
							break;
					}
					switch(ch)
					{
						case '"':
							if(sCharStack.Count==0)
								sCharStack.Push(ch);
							else
							{
								ch2 = sCharStack.Peek();
								if(ch2!='"')
									break;
								sCharStack.Pop();
							}
							break;
						case '[':
							if(sCharStack.Count!=0)
								break;
							sCharStack.Push(ch);
							break;
						case ']':
							if(sCharStack.Count==0)
								break;
							ch2 = sCharStack.Peek();
							if(ch2!='[')
								break;
							sCharStack.Pop();
							break;
						case '\'':
							if(sCharStack.Count==0)
								sCharStack.Push(ch);
							else if(sCharStack.Peek()=='\'')
							{
								if(startPos==fromClause.Length-1)
								{
									sCharStack.Pop();
								}
								else
								{
									ch2 = fromClause[startPos+1];
									if(ch2 == '\'')
										startPos++;
									else
										sCharStack.Pop();
								}
							}
							else
								sCharStack.Push(ch);
							break;
						case '(':
							if(sCharStack.Count==0)
								sCharStack.Push(ch);
							else
							{
								ch2 = sCharStack.Peek();
								if(ch2!='(')
									break;
								sCharStack.Push(ch);
							}
							break;
						case ')':
							if(sCharStack.Count==0)
							{
								return false;
							}
							ch2 = sCharStack.Peek();
							if(ch2!='(')
								break;
							sCharStack.Pop();
							break;
						case ' ':
							if(sCharStack.Count!=0)
								break;
							i = 0;
							bool found = false;
							// sOuterJoin is tried in order at the character after this space;
							// startPos is set to lastClausePos - 1, so the loop's increment lands
							// on the word after the join keyword.
							for(j=0;j<sOuterJoin.Length;j++)
							{
								i = IsBeginWith(sOuterJoin[j],fromClause,out lastClausePos,startPos+1);
								if(i>=0)
								{
									if(sStack.Count>0)
									{
										lastWord =sStack.Peek().ToString();
										if(lastWord[0]=='9')
										{
											sStack.Pop();
											keyPos= int.Parse(lastWord.Substring(5,4));
											sLen = int.Parse(lastWord.Substring(1,4));
											lastWord=sStack.Pop().ToString();
											resExp = fromClause.Substring(keyPos,startPos-keyPos);
											keyPos = int.Parse(lastWord.Substring(1,4))-1;
											result = int.Parse(lastWord.Substring(5,4));
											if(sStack.Count==0)
												startPos = 0;
											else
											{
												lastWord =sStack.Peek().ToString();
												startPos = int.Parse(lastWord.Substring(5,4));
											}
											SQLParser.AnalysisFromClause(fromClause.Substring(startPos,keyPos-startPos+1),linkExpList,newTableList,ref groupIndex);
											SQLParser.AnalysisFromClause(fromClause.Substring(result,sLen-result),linkExpList,newTableList,ref groupIndex);
											
											ch = lastWord[0];
											AnalysisLinkList(int.Parse(ch.ToString()),resExp,linkExpList,newTableList,ref groupIndex);
										
											// The text from the reduced part's start up to the new
											// join word is cut out, so its tables are not read
											// again, and the new entry is pushed with positions
											// shifted to the shortened text.
											fromClause = fromClause.Remove(startPos,i-startPos);
											len = fromClause.Length;
											sStack.Push(j.ToString()+string.Format("{0,4}{1,4}",startPos,startPos+lastClausePos-i));
											startPos = startPos+lastClausePos-i-1;
										}
										else
										{
											sStack.Push(j.ToString()+string.Format("{0,4}{1,4}",i,lastClausePos));
											startPos = lastClausePos-1;
										}
									}
									else
									{
										sStack.Push(j.ToString()+string.Format("{0,4}{1,4}",i,lastClausePos));
										startPos = lastClausePos-1;
									}
									first = false;
									found = true;
									break;
								}
							}
							if(sStack.Count==0 ||  found )
								break;

							i= IsBeginWith("on",fromClause,out lastClausePos,startPos+1);
							if(i < 0)
								break;
							lastWord =sStack.Peek().ToString();
							if(lastWord[0]=='9')
							{
								sStack.Pop();
								keyPos= int.Parse(lastWord.Substring(5,4));
								sLen = int.Parse(lastWord.Substring(1,4));
								lastWord=sStack.Pop().ToString();
								resExp = fromClause.Substring(keyPos,startPos-keyPos);
								keyPos = int.Parse(lastWord.Substring(1,4))-1;
								result = int.Parse(lastWord.Substring(5,4));
								if(sStack.Count==0)
									startPos = 0;
								else
								{
									lastWord =sStack.Peek().ToString();
									startPos = int.Parse(lastWord.Substring(5,4));
								}
								SQLParser.AnalysisFromClause(fromClause.Substring(startPos,keyPos-startPos+1),linkExpList,newTableList,ref groupIndex);
								SQLParser.AnalysisFromClause(fromClause.Substring(result,sLen-result),linkExpList,newTableList,ref groupIndex);

								ch = lastWord[0];
								AnalysisLinkList(int.Parse(ch.ToString()),resExp,linkExpList,newTableList,ref groupIndex);
								fromClause = fromClause.Remove(startPos,i-startPos);
								len = fromClause.Length;
								sStack.Push('9'+string.Format("{0,4}{1,4}",startPos,startPos+lastClausePos-i));
								startPos = startPos+lastClausePos-i;
							}
							else
							{
								sStack.Push('9'+string.Format("{0,4}{1,4}",i,lastClausePos));
								startPos = lastClausePos;
							}
							// continue skips the increment, because startPos already points past
							// "on" and its whitespace.
							continue;
						default:
							break;
					}
					startPos++;
				}
				// Example: "a inner join b on a.id=b.id" leaves an inner join entry and an ON
				// entry; the reduction below adds a and b as tables and a.id=b.id as one
				// inner-join condition.
				if(first)
				{
					newTableList.Add(fromClause);
				}
				else
				{
					if(sStack.Count>0)
					{
						lastWord =sStack.Peek().ToString();
						if(lastWord[0]=='9')
						{
							sStack.Pop();
							keyPos= int.Parse(lastWord.Substring(5,4));
							sLen = int.Parse(lastWord.Substring(1,4));
							lastWord=sStack.Pop().ToString();
							resExp = fromClause.Substring(keyPos);
							keyPos = int.Parse(lastWord.Substring(1,4))-1;
							result = int.Parse(lastWord.Substring(5,4));
							if(sStack.Count==0)
								startPos = 0;
							else
							{
								lastWord =sStack.Peek().ToString();
								startPos = int.Parse(lastWord.Substring(5,4));
							}
							SQLParser.AnalysisFromClause(fromClause.Substring(startPos,keyPos-startPos+1),linkExpList,newTableList,ref groupIndex);
							SQLParser.AnalysisFromClause(fromClause.Substring(result,sLen-result),linkExpList,newTableList,ref groupIndex);

							ch = lastWord[0];
							AnalysisLinkList(int.Parse(ch.ToString()),resExp,linkExpList,newTableList,ref groupIndex);
						}
						else
						{
							sStack.Pop();
							keyPos= int.Parse(lastWord.Substring(1,4))-1;
							result = int.Parse(lastWord.Substring(5,4));
							if(sStack.Count==0)
								startPos = 0;
							else
							{
								lastWord =sStack.Peek().ToString();
								startPos = int.Parse(lastWord.Substring(5,4));
							}
							SQLParser.AnalysisFromClause(fromClause.Substring(startPos,keyPos-startPos+1),linkExpList,newTableList,ref groupIndex);
							resExp = fromClause.Substring(result);
							SQLParser.AnalysisFromClause(resExp,linkExpList,newTableList,ref groupIndex);
						}
					}
				}
			}
			finally
			{
				// Runs on every exit, so tables found before an early return false are still
				// added.
				tabList.AddRange(newTableList);
			}
			return true;
		}


		/// <summary>
		/// Flattens a WHERE clause into relaList as records of six strings: leading parentheses
		/// (with any leading not), left operand, operator, right operand, trailing parentheses, and
		/// the and/or linking to the next record. Enclosing parentheses are passed down in sHead
		/// and sTail, and a top-level and/or splits the text recursively. A record without an
		/// operator has empty operator and right side. Example: "a=1 and b like 'x%'" gives ("", a,
		/// =, 1, "", and) and ("", b, like, 'x%', "", "").
		/// </summary>
		public static bool AnalysisWhereClause(string whereClause,TStringList relaList,string sHead, string sTail, string clogical)
		{
			
			int i=0,len,j, foundPos, nextPos,pos2;
			CharStack sCharStack;
			char ch, ch2;
			bool hadNot;
			string lastWord;
			string head="",tail="";
			whereClause = TrimSQLElement(whereClause, out head, out tail);
			len = whereClause.Length;
			sCharStack = new CharStack();
			hadNot = false;
			// A leading not is remembered and skipped; when and/or splits the text, the not goes
			// into the head of the left part.
			foundPos = IsBeginWith("not",whereClause,out pos2);
			if(foundPos>=0)
			{
				i = pos2;
				hadNot = true;
			}
			else
			{
				i = 0;
				hadNot = false;
			}
			for(;i<len;i++)
			{
				ch=whereClause[i];
				switch(ch)
				{
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==whereClause.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = whereClause[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '(':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2 =='(')
								sCharStack.Push(ch);
						}
						break;
					case ')':
						if(sCharStack.Count==0)
						{
							return false;
						}
						ch2 = sCharStack.Peek();
						if(ch2 =='(')
							sCharStack.Pop();
						break;
					case ' ':
						if(sCharStack.Count==0)
						{
							for(j=0;j<sLogical.Length;j++)
							{
								foundPos = IsBeginWith(sLogical[j],whereClause,out nextPos,i+1);
								if(foundPos>=0)
								{
									if(hadNot)
									{
										string newHead = sHead+head;
										// The not is placed after the accumulated parentheses,
										// with a space before it unless the head ends in '('.
										if(newHead.Length>0 && newHead[newHead.Length-1]=='(')
											newHead+="not ";
										else
											newHead+=" not ";
										AnalysisWhereClause(whereClause.Substring(4,i-4),relaList,newHead,"",sLogical[j]);
									}
									else
									{
										AnalysisWhereClause(whereClause.Substring(0,i),relaList,sHead+head,"",sLogical[j]);
									}
									AnalysisWhereClause(whereClause.Substring(nextPos),relaList,"",tail+sTail,"");
									return true;
								}
							}

							if(!hadNot)
							{
								for(j=0;j<sRelaCh2.Length;j++)
								{
									foundPos = IsBeginWith(sRelaCh2[j],whereClause,out nextPos,i+1);
									int endFoundPos = nextPos;
									if(foundPos>=0)
									{
										for(int k=0;k<sLogical.Length;k++)
										{
											int foundPos2 = FindKeyWord(whereClause,sLogical[k],nextPos);
											if(foundPos2>=0)
											{
												relaList.Add(sHead+head);
												relaList.Add(whereClause.Substring(0,i));
												relaList.Add(sRelaCh2[j]);
												relaList.Add(whereClause.Substring(endFoundPos,foundPos2-endFoundPos-1));
												relaList.Add("");
												relaList.Add(sLogical[k]);
												return AnalysisWhereClause(whereClause.Substring(foundPos2+sLogical[k].Length+1),relaList,"",tail+sTail,clogical);
											}
										}

										relaList.Add(sHead+head);
										relaList.Add(whereClause.Substring(0,i));
										relaList.Add(sRelaCh2[j]);
										relaList.Add(whereClause.Substring(nextPos));
										relaList.Add(tail+sTail);
										relaList.Add(clogical);
										return true;
									}
								}
							}
						}
						break;

					default:
						if(sCharStack.Count==0)
						{
							for(j=0;j<sRelaCh1.Length;j++)
							{
								if(sRelaCh1[j].Length>=2 && whereClause[i]==sRelaCh1[j][1])
								{
									string tmpExp = whereClause.Substring(0,i+1);
									tmpExp+=LTrimSQLElement(whereClause.Substring(i+1));
									if(tmpExp.Length < whereClause.Length && tmpExp.Substring(i,sRelaCh1[j].Length)==sRelaCh1[j])
										whereClause = tmpExp;
								}
								if(whereClause.Length >= i+sRelaCh1[j].Length &&
									whereClause.Substring(i,sRelaCh1[j].Length)==sRelaCh1[j] )
								{
									TStringList logicList = new TStringList();
									logicList.AddRange(sLogical);
									// The operator's right side ends at the next top-level and/or.
									// That connective becomes the record's last field, and the
									// rest is analyzed with this call's tail and connective.
									foundPos = FindKeyWord(whereClause,logicList,out lastWord,i+sRelaCh1[j].Length);
									if(foundPos >= 0)
									{
										relaList.Add(sHead+head);
										relaList.Add(whereClause.Substring(0,i));
										relaList.Add(sRelaCh1[j]);
										relaList.Add(whereClause.Substring(i+sRelaCh1[j].Length,foundPos-1-i-sRelaCh1[j].Length));
										relaList.Add("");
										relaList.Add(lastWord);
										AnalysisWhereClause(whereClause.Substring(foundPos+lastWord.Length+1),relaList,"",tail+sTail,clogical);
										return true;
									}
									else
									{
										relaList.Add(sHead+head);
										relaList.Add(whereClause.Substring(0,i));
										relaList.Add(sRelaCh1[j]);
										relaList.Add(whereClause.Substring(i+sRelaCh1[j].Length));
										relaList.Add(tail+sTail);
										relaList.Add(clogical);
										return true;
									}
								}
							}
						}
						break;
				}
			}
			relaList.Add(sHead+head);
			relaList.Add(whereClause);
			relaList.Add("");
			relaList.Add("");
			relaList.Add(tail+sTail);
			relaList.Add(clogical);
			return true;
		}

		/// <summary>
		/// Splits a join condition at top-level "and" into LinkExpPart entries that share
		/// groupIndex, then increments groupIndex once. linkType % 4 folds the sOuterJoin index, so
		/// 5 (left outer join) gives the same value as 1 (left join). All parts share one copy of
		/// linkTabList, taken at the start.
		/// </summary>
		public static void AnalysisLinkList(int linkType,string linkExp, ArrayList linkList,TStringList linkTabList, ref int groupIndex)
		{
			int beginIndex = 0;
			int startIndex;
			TStringList sList = new TStringList();
			sList.AddRange(linkTabList);
			while(true)
			{
				startIndex = FindKeyWord(linkExp,"and",beginIndex);
				if(startIndex < 0)
					break;
				LinkExpPart part = new LinkExpPart();
				part.TableList = sList;
				part.GroupIndex = groupIndex;
				part.Exp = TrimSQLElement(linkExp.Substring(beginIndex,startIndex-beginIndex));
				part.LinkType = (EnumLinkType)(linkType%4);
				linkList.Add(part);
				// + 4 skips "and" and the character after it; TrimSQLElement removes any further
				// whitespace.
				beginIndex = startIndex+4;
			}
			LinkExpPart part2 = new LinkExpPart();
			part2.TableList = sList;
			part2.GroupIndex = groupIndex;
			part2.Exp = TrimSQLElement(linkExp.Substring(beginIndex));
			part2.LinkType = (EnumLinkType)(linkType%4);
			linkList.Add(part2);
			groupIndex++;
		}

		/// <summary>
		/// Returns the index of the first top-level relational operator in relaExp and sets nextPos
		/// just past it, or returns -1 with nextPos -1. Word operators from sRelaCh2 are found only
		/// after a space. Symbolic ones are tried in sRelaCh1 order, and their two characters may
		/// be separated by whitespace. A ')' with nothing open returns -1. Example: in "a &gt;= 5"
		/// the result is 2, with nextPos 4.
		/// </summary>
		public static int FindRelaOperator(string relaExp,out int nextPos,out string relaOperator )
		{
			nextPos = 0;
			int j,wordEnd;
			CharStack sCharStack = new CharStack();
			char ch, ch2;
			relaOperator = "";

			for(int i=0;i<relaExp.Length;i++)
			{
				ch=relaExp[i];
				if(ch=='\r' || ch=='\n' || ch=='\t' || ch==(char)8)
					ch = ' ';
				switch(ch)
				{
					case '"':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2!='"')
								break;
							sCharStack.Pop();
						}
						break;
					case '[':
						if(sCharStack.Count!=0)
							break;
						sCharStack.Push(ch);
						break;
					case ']':
						if(sCharStack.Count==0)
							break;
						ch2 = sCharStack.Peek();
						if(ch2!='[')
							break;
						sCharStack.Pop();
						break;
					case '\'':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else if(sCharStack.Peek()=='\'')
						{
							if(i==relaExp.Length-1)
							{
								sCharStack.Pop();
							}
							else
							{
								ch2 = relaExp[i+1];
								if(ch2 == '\'')
									i++;
								else
									sCharStack.Pop();
							}
						}
						else
							sCharStack.Push(ch);
						break;
					case '(':
						if(sCharStack.Count==0)
							sCharStack.Push(ch);
						else
						{
							ch2 = sCharStack.Peek();
							if(ch2!='(')
								break;
							sCharStack.Push(ch);
						}
						break;
					case ')':
						if(sCharStack.Count==0)
							return -1;
						ch2 = sCharStack.Peek();
						if(ch2!='(')
							break;
						sCharStack.Pop();
						break;
					case ' ':
						if(sCharStack.Count==0)
						{
							for(j=0;j<sRelaCh2.Length;j++)
							{
								int result = IsBeginWith(sRelaCh2[j],relaExp,out wordEnd,i+1);
								if(result>=0)
								{
									nextPos = wordEnd;
									relaOperator = sRelaCh2[j];	
									return result;
								}
							}
						}
						break;
					default:
						if(sCharStack.Count==0)
						{
							for(j=0;j<sRelaCh1.Length;j++)
							{
								if(relaExp[i]==sRelaCh1[j][0])
								{
									if(sRelaCh1[j].Length==1)
									{
										nextPos = i+1;
										relaOperator = sRelaCh1[j];
										return i;
									}
									// The second character may follow after whitespace, so nextPos
									// is computed from where the trimmed remainder starts in
									// relaExp.
									string ex = LTrimSQLElement(relaExp.Substring(i+1));
									if(ex.Substring(0,sRelaCh1[j].Length-1)==sRelaCh1[j].Substring(1,sRelaCh1[j].Length-1))
									{
										nextPos = relaExp.Length-ex.Length+sRelaCh1[j].Length-1;
										relaOperator = sRelaCh1[j];
										return i;
									}
								}
							}
						}
						break;
				}
				
			}
			nextPos = -1;
			relaOperator = "";
			return -1;
		}

		
		/// <summary>
		/// Reads the parameter list, and a function's RETURNS type, from a PROCEDURE or FUNCTION
		/// header whose names may be backquoted. After the header match it walks matches of `, (
		/// and ): backquoted names and nested parentheses are jumped over, and the first unmatched
		/// ) closes the list. Each parameter may start with IN, OUT or INOUT, and is Input when
		/// none is given. The first identifier is the name, and the text after it and one more
		/// character is the DataType. Returns null when no header or closing ) is found.
		/// </summary>
		public static ArrayList GetParameters(string DDL)
		{
			Regex regEx = new Regex(@"[ \t\r\n]+((procedure)|(function))[ \t\r\n]+((`[^`]+`)|([a-zA-Z_][a-zA-Z0-9_$]*))[ \t\r\n]*\(",RegexOptions.IgnoreCase|RegexOptions.Multiline);
			Match M = regEx.Match(DDL);
			if(M.Success)
			{
				DDL = DDL.Substring(M.Index+M.Length);
				regEx = new Regex("`|\\(|\\)",RegexOptions.Multiline);
				M = regEx.Match(DDL);
				while(M!=null && M.Success)
				{
					if(M.Value=="`")
					{
						M = FindNextMatch(M,"`");
						M = M==null?null:M.NextMatch();
					}
					else if(M.Value=="(")
					{
						M = FindNextMatch(M,")");
						M = M==null?null:M.NextMatch();
					}
					else if(M.Value==")")
					{
						{
							// paras is the text inside the list. A comma is a separator unless a
							// ')' follows it before any '(', so the comma in decimal(10,2) does
							// not split.
							string paras = DDL.Substring(0,M.Index);

							// An empty list has no parameters; a function's RETURNS is still read below.
							string[] parameters = paras.Trim().Length==0 ? new string[0] : Regex.Split(paras, ",(?![^(]*\\))");
							ArrayList paramList = new ArrayList();
							foreach(string parameter in parameters)
							{
								ParameterDefinition para = new ParameterDefinition();
								// inout is tried before in, so INOUT is not read as IN; a
								// direction counts only at the start of the parameter.
								regEx = new Regex("[ \t\r\n]*((inout)|(in)|(out))[ \t\r\n]+",RegexOptions.IgnoreCase|RegexOptions.Multiline);
								Match M2 = regEx.Match(parameter);
								para.ParameterType = System.Data.ParameterDirection.Input;
								if(M2!=null && M2.Success && M2.Index==0)
								{
									string paramType = M2.Value.Trim().ToLower();
									if(paramType.CompareTo("in")==0)
										para.ParameterType = System.Data.ParameterDirection.Input;
									else if(paramType.CompareTo("out")==0)
										para.ParameterType = System.Data.ParameterDirection.Output;
									else
										para.ParameterType = System.Data.ParameterDirection.InputOutput;
								}
								// The name search starts at the end of the direction match; a
								// failed Match has Index and Length 0, so without a direction it
								// starts at 0. Example: " out p_n varchar(20)" gives Output, p_n
								// and varchar(20).
								regEx = new Regex("(`[^`]+`)|([a-zA-Z_][a-zA-Z0-9_$]*)");
								M2 = regEx.Match(parameter,M2.Index+M2.Length);
								if(M2!=null && M2.Success)
								{
									para.Name = M2.Value;
									para.DataType = parameter.Substring(M2.Index+M2.Length+1);
									paramList.Add(para);
								}
								else
									throw new Exception("Can't parse parameter.");
							}

							// RETURNS counts only right after the closing ')', at M.Index + 1.
							// Substring(7) drops the word returns, and the return value is put
							// first in the list.
							regEx = new Regex("[ \t\r\n]+returns[ \t\r\n]+[^ \t\r\n]+",RegexOptions.IgnoreCase|RegexOptions.Multiline);
							Match M1 = regEx.Match(DDL,M.Index+1);
							if(M1.Success && M1.Index == M.Index+1)
							{
								ParameterDefinition retValue = new ParameterDefinition();
								retValue.ParameterType = System.Data.ParameterDirection.ReturnValue;
								retValue.DataType = M1.Value.Trim().Substring(7).Trim();
								paramList.Insert(0,retValue);
							}
							return paramList;
						}
					}
				}
				return null;
			}
			return null;
		}
		#endregion
	}
}
