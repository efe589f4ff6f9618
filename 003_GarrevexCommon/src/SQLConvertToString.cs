/*
 * Turns a block of SQL text into source code for a string literal in a chosen programming
 * language, so the query can be pasted into a program. The single static method works in three
 * steps. It first normalizes line endings and escapes the target language's quote character. It
 * then replaces each newline with either a space or a closing quote, an optional line-break
 * expression, a concatenation operator and a fresh opening quote. Finally it wraps the result in
 * quotes.
 */
namespace Garrevex.Common
{
	using System;
 
	/// <summary>
    /// SQLConvertToString 的摘要描述。
    /// SQLConvertToString 將一段SQL語法經過各種Programing Language轉換為String。
    /// 用途為將SQL Query 送入Variable（Java）或LiteralData（Delphi）。
	/// </summary>
	public class SQLConvertToString
	{
		/// <summary>
        /// 將SQL陳述式轉換成程式語言String型別的陳述式。
		/// </summary>
        /// <remarks>
        /// 注意：此function會依指定的程式語言型別作對應的string接合。
        /// 參數WithCR有true及false選項 true表示回覆您的指定languguage的換行符(Visual Language為chr(13)& chr(10))、false表示不須換行符。
        /// 參數MultiLine為true時接上每行換行符號，可作程式內成串連結符號的SQL語法。
        /// 每一行的換行符號皆會自動加上，不影響原本的格式。  
        /// </remarks>
        /// <param name="SQL">The string of SQL.</param>
        /// <param name="Language">The language of your programing language.</param>
        /// <param name="WithCR">True if you wan with CR;False if you don't wan CR.</param>
        /// <param name="MultiLine">True if you want MultiLine CR;False if you don't MultiLine CR Result.</param>
		public static string ShiftSQLToStr(string SQL, Garrevex.Common.TProgLanguage Language, bool WithCR,bool MultiLine)
		{
			string tempSQL="";
			// Folding CRLF into LF means each line break is exactly one "\n" for the later Replace
			// calls; a lone "\r" stays in the text, and a null SQL throws NullReferenceException
			// here.
			SQL=SQL.Replace("\r\n","\n");
 
			switch (Language)
			{
				//T-SQL版本
				case Garrevex.Common.TProgLanguage.TSQL:
				// Doubling single quotes keeps quotes inside the SQL from closing the literal, so
				// O'Brien becomes O''Brien.
				SQL=SQL.Replace("'","''");
				if (WithCR==true)
				{
					if(MultiLine==true)
					{
						// With MultiLine the piece ends after the last "+", because the next line
						// opens its own quote; otherwise it reopens the quote on the same line.
						tempSQL=" ' + Char(13) + Char(10) + ";
					}
					else
					{
						tempSQL=" ' + Char(13) + Char(10) + '";
					}
				}
				else
				{
					tempSQL=""; 
				}
                if (MultiLine==true)
				{
					if (WithCR==true)
					{
						SQL=SQL.Replace("\n",tempSQL+" \n'");
					}
					else
					{
						SQL=SQL.Replace("\n",tempSQL+" ' + \n'");
					}
				}
				else 
				{
					// Without MultiLine each newline becomes a space, giving one line, with any
					// Char(13) + Char(10) pieces still spliced in.
					SQL=SQL.Replace("\n",tempSQL+" ");
				}
				return SQL=("'"+SQL+"'");
				//PL/SQL版本
				case Garrevex.Common.TProgLanguage.PL_SQL:
                SQL=SQL.Replace("'","''");
				if (WithCR==true)
				{
					if(MultiLine==true)
					{
						tempSQL=" ' || CHR(13) || CHR(10) || ";
					}
					else
					{
						tempSQL=" ' || CHR(13) || CHR(10) || '";
					}
				}
				else
				{
					tempSQL=""; 
				}
				if (MultiLine==true)
				{
					if (WithCR==true)
					{
						SQL=SQL.Replace("\n",tempSQL+" \n'");
					}
					else
					{
						SQL=SQL.Replace("\n",tempSQL+" ' || \n'");
					}
				}
				else 
				{
					SQL=SQL.Replace("\n",tempSQL+" ");
				}
                return SQL=("'"+SQL+"'");
                //C/Java版本
                case Garrevex.Common.TProgLanguage.C4Plus: 
				case Garrevex.Common.TProgLanguage.CC2Plus:
				case Garrevex.Common.TProgLanguage.Java:
                // Only double quotes are escaped here.
                SQL=SQL.Replace("\"","\\\"");
				if (WithCR==true)
				{
					// This writes the two-character escape sequences \r\n into the literal's
					// source text, not real control characters.
					tempSQL=" \\r\\n"; 
				}
				else
				{
					tempSQL=""; 
				}
                if (MultiLine==true)
				{
					// C++ joins adjacent literals, so its lines take no '+' between them.
					SQL=SQL.Replace("\n",tempSQL+(Language==Garrevex.Common.TProgLanguage.CC2Plus?" \"\n\"":" \" +\n\""));
				}
				else
				{
					SQL=SQL.Replace("\n",tempSQL+" ");
				}

                return SQL=("\""+SQL+"\"");
                //Delphi07版本
                case Garrevex.Common.TProgLanguage.Delphi:
                SQL=SQL.Replace("'","''");
				if (WithCR==true)
				{
					if (MultiLine==true)
					{
						tempSQL=" ' + #13#10 + ";
					}
					else
					{
						tempSQL=" ' + #13#10 + '";
					}
				}
				else
				{
					tempSQL=""; 
				}
				if (MultiLine==true)
				{
					if (WithCR==true)
					{
						SQL=SQL.Replace("\n",tempSQL+" \n'");
					}
					else
					{
						SQL=SQL.Replace("\n",tempSQL+" ' + \n'");
					}
				}
				else 
				{
					SQL=SQL.Replace("\n",tempSQL+" ");
				}
				return SQL=("'"+SQL+"'");
				//PowerBuilder版本
				case Garrevex.Common.TProgLanguage.PowerBuilder:
				// PowerBuilder escapes quotes with a tilde, and WithCR is ignored because tempSQL
				// stays empty.
				SQL=SQL.Replace("\"","~\"");
				tempSQL=""; 
				if (MultiLine==true)
				{
					SQL=SQL.Replace("\n",tempSQL+" \" + & \n\"");
				}
				else
				{
					SQL=SQL.Replace("\n",tempSQL+" ");
				}
                return SQL=("\""+SQL+"\"");
				//VB6版本
				case Garrevex.Common.TProgLanguage.VisualBasic:
                SQL=SQL.Replace("\"","\"\"");
				if (WithCR==true)
				{
					if (MultiLine==true)
					{
						// The trailing "_" continues the VB expression onto the next source line,
						// where a new quote opens.
						tempSQL=" \" & chr(13) & chr(10) & _ ";
					}
					else
					{
						tempSQL=" \" & chr(13) & chr(10) & \"";
					}
				}
				else
				{
					tempSQL=""; 
				}
				if (MultiLine==true)
				{
					if (WithCR==true)
					{
						SQL=SQL.Replace("\n",tempSQL+" \n\"");
					}
					else
					{
						SQL=SQL.Replace("\n",tempSQL+" \" & _ \n\"");
					}
				}
				else 
				{
					SQL=SQL.Replace("\n",tempSQL+" ");
				}
                return SQL=("\""+SQL+"\"");
                
				// Unhandled languages get an empty string, since tempSQL is still "" at this
				// point.
				default:
					return tempSQL;
			}
		}
	}
}
