/*
 * Runs SQL against a database file named on each call. Each call reopens one shared SQLiteBase on
 * that path, then executes text built from table, column and ordering strings. Each call replaces
 * the connection left by the previous call, and only the file-based SQLQuery closes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DORBENOR.SQlite 
{
	public  class SQLiteHelper
	{

		SQLiteBase SQL=new SQLiteBase();




	 


				
			public List<String[]> getValues(String Databasepath, String   SQLString)
			{
				SQL.Open(Databasepath);
				return SQL.Query(SQLString);
			}

		/// <summary>
		/// The third parameter is never read and only separates this overload from the file-path
		/// one.
		/// </summary>
		public void SQLQuery(String Databasepath, String  SQLQuery, String dummydonotusethis)
			{ 
				SQL.Open(Databasepath);
				SQL.Query(SQLQuery);
			}

		public void SQLQuery(String Databasepath, String QueryFilePath  )
		{


			SQL.Open(Databasepath);
			// A missing query file is skipped silently, but the connection is still opened and
			// closed.
			if (File.Exists(QueryFilePath))
				SQL.Query(File.ReadAllText(QueryFilePath));

			SQL.Close();
		}

     public  List<String[]> getValues(String Databasepath, String   Tablename,String Columname, String TableNameOrderBy, String ordercondition)
		{
			SQL.Open(Databasepath);
			return SQL.Query(buildSelectString(Tablename, Columname, TableNameOrderBy, ordercondition));
		}

      public List<String[]> deleteValues(String Databasepath, String Tablename, String Columname, String condition)
      {
          SQL.Open(Databasepath);
             return SQL.Query(buildDeleteString(Tablename,  Columname,  condition));
      }

      private String buildDeleteString(String Tablename, String Columname,  String condition)
      {
          // For example, table users, column id and condition 5 give DELETE FROM `users` WHERE id
          // = 5. Only the table name is quoted, so the condition is inserted as raw SQL.
          return "DELETE FROM `" + Tablename + "` WHERE " + Columname + " = " + condition;
      }


       private String buildSelectString(String Tablename, String TableNameOrderBy, String ordercondition)
			{
				return "SELECT * FROM `"+Tablename+"` ORDER BY "+TableNameOrderBy+" "+ordercondition;
			}
			private String buildSelectString(String Tablename,String Columname, String TableNameOrderBy, String ordercondition)
			{
				// For example, t, "a,b", a and DESC give SELECT a,b FROM `t` ORDER BY a DESC.
				return "SELECT "+Columname+" FROM `"+Tablename+"` ORDER BY "+TableNameOrderBy+" "+ordercondition;
			}

	}
}
