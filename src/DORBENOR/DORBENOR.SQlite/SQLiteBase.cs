/*
 * Wraps a single SQLite connection and runs raw SQL text on it, returning results as strings. One
 * of the Open overloads must run before any query method, because every command is built on the
 * stored connection. Open replaces and disposes any earlier connection. Query and QueryDS collect
 * every row, _Query keeps only the last row read, and the READ_ methods convert the first column
 * of that row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.SQLite;
using System.Data;
namespace DORBENOR.SQlite
{
    public class SQLiteBase
    {
        public string DBName = "";
        public SQLiteConnection con; 
 
        public bool Open()
        {
            // With no path given, the database file is client.sqlite in the process's current
            // working directory, not the executable's folder.
            DBName = Path.Combine(Directory.GetCurrentDirectory(), "client.sqlite");
            return this.Open(DBName);
        }

        public bool Open(string Databasename)
        {
            DBName = Databasename;

            SQLiteConnection con = new SQLiteConnection();
            con.ConnectionString = @"Data Source=" + Databasename;
             
            // The new connection is opened before the old one is disposed, so if opening throws,
            // the previous connection stays in place.
            con.Open();
         
            if (this.con != null)
                this.con.Dispose();
            this.con = con;
            return true;
        }
        public bool Close()
        {
            con.Close();
            con.Dispose();
            return true;
        }


 
 
        public bool READ_BoolSQL(string strSQL)
        {
            // Convert.ToBoolean of a null string gives false, so a query that returns no rows
            // yields false.
            return Convert.ToBoolean(this._Query(strSQL)[0]);
        }
 
        public string READ_StringSQL(string strSQL)
        {
            return Convert.ToString(this._Query(strSQL)[0]);
        }
 
        public short READ_intSQL(string strSQL)
        {
            // With no rows the first value is null and Convert.ToInt16 returns 0. Numbers outside
            // the short range throw OverflowException.
            return Convert.ToInt16(this._Query(strSQL)[0]);
        }
 

        /// <summary>
        /// get data in
        /// to dataset 
        /// </summary>
        /// <param name="SQLQuery"></param>
        /// <param name="dsReturn"></param>
        /// <returns>DataSet</returns>
        public DataSet QueryDS(string SQLQuery, DataSet dsReturn)
        {
             SQLiteCommand dbcmd = new SQLiteCommand(this.con);
            dbcmd.CommandText = SQLQuery;

            SQLiteDataReader reader = dbcmd.ExecuteReader();
            while (reader.Read())
            {
                String[] values = new String[reader.FieldCount];
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    values[i] = reader[i].ToString();
                }
                // The table at index 0 must already exist with at least FieldCount columns. The
                // string array becomes the row's item array, so each column gets its text form,
                // and NULL database values become empty strings.
                dsReturn.Tables[0].Rows.Add(values); 
            }
            
            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();
            return dsReturn;
        }
 


       public String[] _Query(string strSQL)
        { 
            SQLiteCommand dbcmd =new SQLiteCommand(this.con);
            dbcmd.CommandText = strSQL;

            SQLiteDataReader reader = dbcmd.ExecuteReader();

            // The array is sized once from the column count and overwritten for each row, so the
            // result holds the last row's values, or all nulls when no row matches.
            String[] values = new String[reader.FieldCount];

            while (reader.Read())
            {
                 for (int i = 0; i < reader.FieldCount; i++)
                {
                     values[i] = reader[i].ToString();
                }
            }

            reader.Close();
            reader.Dispose();
            dbcmd.Dispose();
            return values;
        }
       public List<String[]> Query(string strSQL)
       {
           List<String[]> Rows = new List<String[]>();
           SQLiteCommand dbcmd = new SQLiteCommand(this.con);
           dbcmd.CommandText = strSQL;

           SQLiteDataReader reader = dbcmd.ExecuteReader();
           while (reader.Read())
           {

               String[] values = new String[reader.FieldCount];
               for (int i = 0; i < reader.FieldCount; i++)
               {
                   values[i] = reader[i].ToString();
               }
               Rows.Add(values); 
           }

           reader.Close();
           reader.Dispose();
           dbcmd.Dispose();
           return Rows;
       } 

        /// <summary>
        /// Returns the affected-row count reported by ExecuteNonQuery.
        /// </summary>
        public int Execute(string strSQL)
        {
            SQLiteCommand dbcmd = new SQLiteCommand(this.con);
            dbcmd.CommandText = strSQL;

            int i = dbcmd.ExecuteNonQuery();
            dbcmd.Dispose();
            return i;
        }
 

 

    }
}
