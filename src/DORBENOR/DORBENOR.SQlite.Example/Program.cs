/*
 * Runs example.sql from the program's base directory against the database at the first argument,
 * prints item titles by descending price, deletes the row with sku 20, then prints the remaining
 * count and cheapest title.
 */
using System;
using System.IO;
using DORBENOR.SQlite;

namespace DORBENOR.SQlite.Example
{
	class Program
	{
		static void Main(string[] args)
		{
			// There is no argument check, so running without one throws IndexOutOfRangeException.
			String Databasepath = args[0];
			SQLiteHelper Helper = new SQLiteHelper();
			Helper.SQLQuery(Databasepath, Path.Combine(AppContext.BaseDirectory, "example.sql"));

			foreach (String[] row in Helper.getValues(Databasepath, "item", "title", "price", "DESC"))
				Console.WriteLine(row[0]);

			Helper.deleteValues(Databasepath, "item", "sku", "20");

			SQLiteBase SQL = new SQLiteBase();
			SQL.Open(Databasepath);
			Console.WriteLine("items left: " + SQL.READ_intSQL("SELECT COUNT(*) FROM item"));
			Console.WriteLine("cheapest: " + SQL.READ_StringSQL("SELECT title FROM item ORDER BY price LIMIT 1"));
			SQL.Close();
		}
	}
}
