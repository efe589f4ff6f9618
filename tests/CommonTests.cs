using Garrevex.Common;
using Xunit;

namespace Garrevex.Tests
{
	public class CommonTests
	{
		[Fact]
		public void ShiftSQLToStr_QuotesEachLineForTheLanguage()
		{
			// The CRLF comes out as \n. T-SQL doubles the embedded quote and Java keeps it, and
			// each line but the last gets a trailing space inside its quotes.
			string sql = "select 'a'\r\nfrom t";
			Assert.Equal("'select ''a'' ' + \n'from t'", SQLConvertToString.ShiftSQLToStr(sql, TProgLanguage.TSQL, false, true));
			Assert.Equal("\"select 'a' \" +\n\"from t\"", SQLConvertToString.ShiftSQLToStr(sql, TProgLanguage.Java, false, true));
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
