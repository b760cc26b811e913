/*
 * Runs SQL Server queries and writes for the screens, with a connection string rebuilt from the
 * encrypted XML settings file on every open. Each public method opens its own connection through
 * open() and closes it in a using block. getDataSet, executeNonQuery (when not throwing),
 * UpdateDataset and delete log failures to standard error and return null, -1 or false, while the
 * getObject overloads and GetServerDateTime let exceptions reach the caller. UpdateDataset and
 * delete find the target table's primary key in INFORMATION_SCHEMA through keysOf, and
 * UpdateDataset also takes the table name from a SELECT or EXEC text through tableOf.
 */
namespace DataAccess
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    /// <summary>
    /// The database helper of every screen. It connects with what frmSettings saved in db_data.NS
    /// beside the program.
    /// </summary>
    public class common
    {
        /// <summary>
        /// Column names and messages for callers to compare against or show; nothing in this class
        /// reads them.
        /// </summary>
        public string col_bit_true = "True";
        public string column_access_excute = "access_excute";
        public string column_access_row_exits = "access_row_exits";
        public string message_access_excute = "Bạn không có quyền thực hiện thao tác này.";
        public string message_access_row_exits = "Chứng từ không tồn tại.";

        /// <summary>Reads db_data.NS again on each call, so new settings take effect at once.</summary>
        internal string connectionString
        {
            get
            {
                // Each access reads the file and derives the key again, so every open() pays that
                // cost. A missing file throws FileNotFoundException.
                string xml = SECURITY.Encription.decryptByte(File.ReadAllBytes(Application.StartupPath + @"\db_data.NS"));
                DataSet ds = new DataSet();
                ds.ReadXml(new StringReader(xml));
                // Only the first row of the DB_DATA table is used, with its SERVER, DATABASE,
                // USERNAME and PASSWORD columns.
                DataRow row = ds.Tables["DB_DATA"].Rows[0];
                string str = "Server=" + row["SERVER"] + ";Database=" + row["DATABASE"];
                // Appending "" turns a DBNull into an empty string, so a missing value and an
                // empty one both leave Uid out. Example: SERVER "srv", DATABASE "Shop" and no user
                // give "Server=srv;Database=Shop".
                if (row["USERNAME"] + "" != "")
                {
                    str = str + ";Uid=" + row["USERNAME"];
                }
                if (row["PASSWORD"] + "" != "")
                {
                    str = str + ";Pwd=" + row["PASSWORD"];
                }
                return str;
            }
        }

        /// <summary>
        /// Returns an already opened connection that the caller owns and must dispose; every caller
        /// here wraps it in using.
        /// </summary>
        private SqlConnection open()
        {
            SqlConnection connection = new SqlConnection(this.connectionString);
            connection.Open();
            return connection;
        }

        public DataSet getDataSet(string sql)
        {
            try
            {
                using (SqlConnection connection = this.open())
                {
                    DataSet ds = new DataSet();
                    new SqlDataAdapter(sql, connection).Fill(ds);
                    return ds;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing or unreadable settings file, ends here, so a
                // null result cannot tell a bad query from a bad connection.
                Console.Error.WriteLine(ex.Message + " in: " + sql);
                return null;
            }
        }

        public DataTable getDataTable(string sql)
        {
            DataSet ds = this.getDataSet(sql);
            // Null both on failure and when the query returns no result set; any tables after the
            // first are dropped.
            return (ds == null || ds.Tables.Count == 0) ? null : ds.Tables[0];
        }

        public object getObject(string sql)
        {
            using (SqlConnection connection = this.open())
            {
                // ExecuteScalar gives the first column of the first row: null when there are no
                // rows, and DBNull.Value when that value is NULL.
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        public object getObject(string proc, string[] names, object[] values)
        {
            using (SqlConnection connection = this.open())
            {
                SqlCommand command = new SqlCommand(proc, connection);
                command.CommandType = CommandType.StoredProcedure;
                // Names and values pair by index, so values must have at least as many items as
                // names, or the index throws.
                for (int i = 0; i < names.Length; i++)
                {
                    // A null value is sent as DBNull.Value, because a parameter whose value is
                    // null counts as not supplied.
                    command.Parameters.AddWithValue(names[i], values[i] ?? DBNull.Value);
                }
                return command.ExecuteScalar();
            }
        }

        public int executeNonQuery(string sql, bool throwOnError)
        {
            try
            {
                using (SqlConnection connection = this.open())
                {
                    // ExecuteNonQuery can also return -1 on success for statements that report no
                    // row count, so -1 alone does not prove an error.
                    return new SqlCommand(sql, connection).ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (throwOnError)
                {
                    throw;
                }
                Console.Error.WriteLine(ex.Message + " in: " + sql);
                return -1;
            }
        }

        public DateTime GetServerDateTime()
        {
            // This is the database server's clock, not the local one; failures throw through
            // getObject.
            return Convert.ToDateTime(this.getObject("SELECT GETDATE()"));
        }

        /// <summary>
        /// The table that src reads: a bare table name, the first quoted name of an EXEC
        /// (sp_getbyid 'table', ..), or the table after FROM.
        /// </summary>
        private static string tableOf(string src)
        {
            // Example: "exec sp_getbyid 'KHACHHANG', 5" gives KHACHHANG.
            Match match = Regex.Match(src, @"^\s*exec\s+\S+\s+'([^']+)'", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                // Group 2 is the last part of a dotted name. Example: "SELECT * FROM dbo.[SANPHAM]
                // WHERE ..." gives SANPHAM. Only the first FROM counts.
                match = Regex.Match(src, @"\bfrom\s+((?:\[?\w+\]?\.)*\[?(\w+)\]?)", RegexOptions.IgnoreCase);
                if (match.Success)
                {
                    return match.Groups[2].Value;
                }
                // With no EXEC or FROM match, src itself is the name, so "[SANPHAM]" gives
                // SANPHAM.
                return src.Trim().Trim('[', ']');
            }
            return match.Groups[1].Value;
        }

        private static List<string> keysOf(SqlConnection connection, SqlTransaction transaction, string table)
        {
            // The match is on table name only, in any schema, and ignores case. With no ORDER BY,
            // the columns of a multi-column key come in the server's order.
            SqlCommand command = new SqlCommand("SELECT k.COLUMN_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS c JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE k ON k.CONSTRAINT_NAME = c.CONSTRAINT_NAME AND k.TABLE_NAME = c.TABLE_NAME WHERE c.CONSTRAINT_TYPE = 'PRIMARY KEY' AND LOWER(c.TABLE_NAME) = LOWER(@table)", connection, transaction);
            command.Parameters.AddWithValue("@table", table);
            List<string> keys = new List<string>();
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    keys.Add(reader.GetString(0));
                }
            }
            return keys;
        }

        /// <summary>
        /// Returns the first key column that changes has, spelled as changes spells it, because
        /// DataColumnCollection.Contains ignores case. A table without a primary key leaves keys
        /// empty, and the exception below follows.
        /// </summary>
        private static string keyOf(List<string> keys, DataColumnCollection columns)
        {
            foreach (string key in keys)
            {
                if (columns.Contains(key))
                {
                    return columns[key].ColumnName;
                }
            }
            throw new InvalidOperationException("no primary key");
        }

        /// <summary>
        /// Writes the added, changed and deleted rows of changes to the table that src reads, in one
        /// transaction, by the table's primary key. An added row without a key value gets the
        /// identity that the server gives it.
        /// </summary>
        public bool UpdateDataset(ref DataTable changes, string src)
        {
            // This is worked out before the try so the catch can name the table in its log.
            string table = tableOf(src);
            try
            {
                // Every command below joins this transaction; an exception before Commit disposes
                // it uncommitted, which rolls back all earlier rows.
                using (SqlConnection connection = this.open())
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    DataTable schema = new DataTable();
                    // WHERE 1 = 0 fetches only the columns, so columns of changes that the table
                    // lacks can be left out below.
                    new SqlDataAdapter(new SqlCommand("SELECT * FROM [" + table + "] WHERE 1 = 0", connection, transaction)).Fill(schema);
                    string key = keyOf(keysOf(connection, transaction, table), changes.Columns);
                    foreach (DataRow row in changes.Rows)
                    {
                        SqlCommand command = new SqlCommand("", connection, transaction);
                        if (row.RowState == DataRowState.Deleted)
                        {
                            command.CommandText = "DELETE FROM [" + table + "] WHERE [" + key + "] = @k";
                            // A deleted row can be read only through its Original version; the
                            // current version throws.
                            command.Parameters.AddWithValue("@k", row[key, DataRowVersion.Original]);
                            command.ExecuteNonQuery();
                            continue;
                        }
                        List<string> names = new List<string>();
                        foreach (DataColumn column in changes.Columns)
                        {
                            // For added rows, null columns are left out so that server defaults
                            // and identity apply; modified rows send every shared column, with
                            // nulls sent as DBNull.
                            if (schema.Columns.Contains(column.ColumnName) && !(row.RowState == DataRowState.Added && row.IsNull(column)))
                            {
                                command.Parameters.AddWithValue("@p" + names.Count, row[column]);
                                names.Add(column.ColumnName);
                            }
                        }
                        if (row.RowState == DataRowState.Added)
                        {
                            // Example: names [TEN, GHICHU] give "INSERT INTO [T] ([TEN], [GHICHU])
                            // VALUES (@p0, @p1)"; column names in a DataTable are unique, so
                            // IndexOf gives each name's own position.
                            command.CommandText = "INSERT INTO [" + table + "] ([" + string.Join("], [", names) + "]) VALUES (@p" + string.Join(", @p", names.ConvertAll(n => names.IndexOf(n).ToString())) + ")";
                            if (row.IsNull(key))
                            {
                                command.CommandText += "; SELECT SCOPE_IDENTITY()";
                                // ExecuteScalar has already run the insert, so continue skips the
                                // ExecuteNonQuery below, which would insert the row a second time;
                                // the new identity is written back into the caller's row.
                                row[key] = command.ExecuteScalar();
                                continue;
                            }
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            List<string> sets = names.ConvertAll(n => "[" + n + "] = @p" + names.IndexOf(n));
                            command.CommandText = "UPDATE [" + table + "] SET " + string.Join(", ", sets) + " WHERE [" + key + "] = @k";
                            // The original key finds the row even when the edit changed the key
                            // itself.
                            command.Parameters.AddWithValue("@k", row[key, DataRowVersion.Original]);
                        }
                        else
                        {
                            // Unchanged rows need no statement.
                            continue;
                        }
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    // Called only after Commit, so a failed save leaves the row states pending; on
                    // success, deleted rows are removed and the rest become Unchanged.
                    changes.AcceptChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message + " in update of " + table);
                return false;
            }
        }

        /// <summary>Deletes the row of table whose primary key is id.</summary>
        public bool delete(string table, object id)
        {
            try
            {
                using (SqlConnection connection = this.open())
                {
                    // This uses the first key column. A table without a primary key makes keys[0]
                    // throw, which the catch turns into false.
                    List<string> keys = keysOf(connection, null, table);
                    SqlCommand command = new SqlCommand("DELETE FROM [" + table + "] WHERE [" + keys[0] + "] = @id", connection);
                    command.Parameters.AddWithValue("@id", id);
                    // False also when no row had that id, the same result as a failed call.
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message + " in delete from " + table);
                return false;
            }
        }
    }
}
