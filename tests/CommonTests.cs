/*
 * Unit tests, with no database or window, for the conversion of SQL text into source-code string
 * literals and for a keyed password cipher that must decrypt its own output.
 */
using Garrevex.Common;
using Xunit;

namespace Garrevex.Tests
{
	public class CommonTests
	{
		[Fact]
		public void ShiftSQLToStr_QuotesEachLineForTheLanguage()
		{
			string sql = "select 'a'\r\nfrom t";
			// For T-SQL the embedded quotes are doubled. In each language the first line's literal
			// gets a trailing space before it closes, and a newline comes before the next literal.
			Assert.Equal("'select ''a'' ' + \n'from t'", SQLConvertToString.ShiftSQLToStr(sql, TProgLanguage.TSQL, false, true));
			Assert.Equal("\"select 'a' \" +\n\"from t\"", SQLConvertToString.ShiftSQLToStr(sql, TProgLanguage.Java, false, true));
			// C++ joins adjacent literals; a '+' between them would not compile
			Assert.Equal("\"select 'a' \"\n\"from t\"", SQLConvertToString.ShiftSQLToStr(sql, TProgLanguage.CC2Plus, false, true));
			// The parser's own C++ conversion keeps the line break as escapes inside the literal
			// and separates the literals with CRLF.
			Assert.Equal("\"select 'a'\\r\\n\"\r\n\"from t\"", Garrevex.Data.Parser.SQLParser.ShiftSQLToStr(sql, TProgLanguage.CC2Plus));
		}

		[Fact]
		public void SimpleCrypt_DecryptsWhatItEncrypted()
		{
			SimpleCrypt crypt = new SimpleCrypt("key");
			string encrypted = crypt.GetEncryptPassword("p@ss word");
			Assert.Equal(27, encrypted.Length);
			Assert.NotEqual("p@ss word", encrypted);
			Assert.Equal("p@ss word", crypt.GetDecryptPassword(encrypted));
			Assert.Equal("", crypt.GetDecryptPassword(""));
		}
	}
}
