/*
 * Runs IDbAccess against MySQL on one connection from DbAccessFactory: table setup, a
 * parameterised Fill, two transactions and DataSet fills, each step relying on the rows earlier
 * steps left. Ids flattens a DataTable's first column so whole result sets compare with
 * Assert.Equal.
 */
using System.Data;
using Garrevex.DbAccess;
using Xunit;

namespace Garrevex.Tests
{
	public class DbAccessTests
	{
		[Fact]
		public void MySql_RunsStatementsParametersAndTransactions()
		{
			using (IDbAccess db = DbAccessFactory.CreateInstance(TestDb.MySql, DbCatalog.MySQL))
			{
				db.Open();
				// Dropping first lets the test rerun on a database that still holds the table from
				// an earlier run.
				db.ExecuteNonQuery("drop table if exists dbaccess_t");
				db.ExecuteNonQuery("create table dbaccess_t (id int primary key, name varchar(20)) engine=InnoDB");
				Assert.Equal(1, db.ExecuteNonQuery("insert into dbaccess_t values (1, 'one')"));

				DataTable table = db.Fill("select id, name from dbaccess_t where id = @id",
					new IDataParameter[] { db.CreateParameter("@id", 1) });
				Assert.Equal("one", table.Rows[0]["name"]);

				db.BeginTrans();
				db.ExecuteNonQuery("insert into dbaccess_t values (2, 'two')");
				db.Rollback();
				db.BeginTrans();
				db.ExecuteNonQuery("insert into dbaccess_t values (3, 'three')");
				// A failed query inside the transaction leaves it open
				Assert.ThrowsAny<System.Exception>(() => db.Fill("select * from dbaccess_no_such_table"));
				db.Commit();
				// After Commit a statement runs outside the finished transaction
				Assert.Equal(1, db.ExecuteNonQuery("insert into dbaccess_t values (4, 'four')"));

				// Expects 1, 3, 4: row 2 was rolled back, row 3 committed despite the failed
				// query, row 4 inserted after Commit.
				Assert.Equal(new object[] { 1, 3, 4 }, Ids(db.Fill("select id from dbaccess_t order by id")));

				// The procedure runner fills a DataSet with its own parameters on every run
				db.Fill(new DataSet(), "select @id as v", new IDataParameter[] { db.CreateParameter("@id", 1) });
				DataSet second = new DataSet();
				db.Fill(second, "select @id as v", new IDataParameter[] { db.CreateParameter("@id", 2) });
				Assert.Equal(2L, System.Convert.ToInt64(second.Tables[0].Rows[0][0]));
			}
		}

		private static object[] Ids(DataTable table)
		{
			object[] ids = new object[table.Rows.Count];
			for (int i = 0; i < ids.Length; i++) ids[i] = table.Rows[i][0];
			return ids;
		}
	}
}
