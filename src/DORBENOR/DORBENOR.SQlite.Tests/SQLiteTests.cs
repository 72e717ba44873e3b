/*
 * xUnit tests that fix the expected behaviour of SQLiteBase and SQLiteHelper against a real SQLite
 * file. Seeded opens a connection, runs the three-row Seed script and hands the still-open
 * connection to the caller.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

namespace DORBENOR.SQlite.Tests
{
	public class SQLiteTests
	{
		const String Seed = "CREATE TABLE item(sku INTEGER, title TEXT, sold BOOLEAN); INSERT INTO item VALUES (10, 'lamp', 0), (20, 'chair', 1), (30, 'rug', 1);";
		/// <summary>
		/// xUnit creates a new class instance for each test, so every test gets its own temporary
		/// directory and database.
		/// </summary>
		String Databasepath = Path.Combine(Directory.CreateTempSubdirectory().FullName, "test.sqlite");
		SQLiteHelper Helper = new SQLiteHelper();

		SQLiteBase Seeded()
		{
			SQLiteBase SQL = new SQLiteBase();
			SQL.Open(Databasepath);
			SQL.Execute(Seed);
			return SQL;
		}

		[Fact]
		public void ExecuteReturnsRowsAffected()
		{
			SQLiteBase SQL = Seeded();
			// Two rows have sold = 1 (chair and rug), so the affected count is 2.
			Assert.Equal(2, SQL.Execute("UPDATE item SET sold = 0 WHERE sold = 1"));
			var previous = SQL.con;
			// Reopening the same object is expected to dispose the earlier connection, so reading
			// its State throws.
			SQL.Open(Databasepath);
			Assert.Throws<ObjectDisposedException>(() => previous.State);
			Assert.True(SQL.Close());
		}

		[Fact]
		public void QueryReturnsEveryRow()
		{
			// Every value comes back as a string, including the INTEGER sku column.
			var rows = Seeded().Query("SELECT sku, title FROM item ORDER BY sku");
			Assert.Equal(new[] { new[] { "10", "lamp" }, new[] { "20", "chair" }, new[] { "30", "rug" } }, rows);
		}

		[Fact]
		public void ReadOneValue()
		{
			SQLiteBase SQL = Seeded();
			Assert.Equal("chair", SQL.READ_StringSQL("SELECT title FROM item WHERE sku = 20"));
			Assert.Equal(3, SQL.READ_intSQL("SELECT COUNT(*) FROM item"));
			// sold is stored as 1 or 0, and the test expects those to read as true and false.
			Assert.True(SQL.READ_BoolSQL("SELECT sold FROM item WHERE sku = 30"));
			Assert.False(SQL.READ_BoolSQL("SELECT sold FROM item WHERE sku = 10"));
		}

		[Fact]
		public void QueryDSFillsFirstTable()
		{
			DataSet ds = new DataSet();
			// The table and its title column exist before the call, and the rows are expected to
			// land in Tables[0].
			ds.Tables.Add().Columns.Add("title");
			Seeded().QueryDS("SELECT title FROM item ORDER BY sku", ds);
			Assert.Equal(3, ds.Tables[0].Rows.Count);
			Assert.Equal("chair", ds.Tables[0].Rows[1][0]);
		}

		[Fact]
		public void OpenWithNoPathUsesClientSqliteInCurrentDirectory()
		{
			SQLiteBase SQL = new SQLiteBase();
			SQL.Open();
			SQL.Execute("CREATE TABLE IF NOT EXISTS item(sku INTEGER)");
			SQL.Close();
			String expected = Path.Combine(Directory.GetCurrentDirectory(), "client.sqlite");
			Assert.Equal(expected, SQL.DBName);
			Assert.True(File.Exists(expected));
		}

		[Fact]
		public void SQLQueryRunsStatementAndGetValuesReadsIt()
		{
			// With a third argument, the second is run as SQL text rather than read as a file
			// path.
			Helper.SQLQuery(Databasepath, Seed, "");
			Assert.Equal(new[] { new[] { "rug" } }, Helper.getValues(Databasepath, "SELECT title FROM item WHERE sku = 30"));
		}

		[Fact]
		public void SQLQueryRunsScriptFile()
		{
			String script = Databasepath + ".sql";
			File.WriteAllText(script, Seed + " DELETE FROM item WHERE sku = 10;");
			Helper.SQLQuery(Databasepath, script);
			// A script path that does not exist is expected to return without throwing or changing
			// any data.
			Helper.SQLQuery(Databasepath, script + ".missing");
			// Seed inserts 3 rows and the script then deletes sku 10, leaving 2.
			Assert.Equal(2, Helper.getValues(Databasepath, "SELECT * FROM item").Count);
		}

		[Fact]
		public void GetValuesSelectsColumnInOrder()
		{
			Helper.SQLQuery(Databasepath, Seed, "");
			// Sorted by sku descending: 30 rug, 20 chair, 10 lamp.
			Assert.Equal(new[] { new[] { "rug" }, new[] { "chair" }, new[] { "lamp" } }, Helper.getValues(Databasepath, "item", "title", "sku", "DESC"));
		}

		[Fact]
		public void DeleteValuesRemovesMatchingRows()
		{
			Helper.SQLQuery(Databasepath, Seed, "");
			// Removing sold = 1 deletes chair and rug, leaving only lamp.
			Helper.deleteValues(Databasepath, "item", "sold", "1");
			Assert.Equal(new[] { new[] { "lamp" } }, Helper.getValues(Databasepath, "SELECT title FROM item"));
		}
	}
}
