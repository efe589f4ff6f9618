using System;
using Xunit;

// The UI tests share one message loop thread per window; run the test classes one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garrevex.Tests
{
	/// <summary>Connection strings of the test servers that .ci/run starts.</summary>
	public static class TestDb
	{
		public static string MySql
		{
			get { return Environment.GetEnvironmentVariable("DBEXPERT_MYSQL_CS") ?? "Server=127.0.0.1;Port=3306;Database=dbexpert_test;Uid=dbexpert;Pwd=dbexpert;"; }
		}

		public static string PostgreSqlOdbc
		{
			get { return Environment.GetEnvironmentVariable("DBEXPERT_PG_ODBC_CS") ?? "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=dbexpert_test;Uid=dbexpert;Pwd=dbexpert;"; }
		}
	}
}
