/*
 * Wraps SQL Server access. Each query, and most writes, open their own connection from
 * ConnectionString, which re-reads pos.ini on every access. Dictionary parameters become @-named
 * SqlParameters in CreateCommand; other methods take ready SqlParameter arrays instead. ToModels
 * maps result rows onto models by comparing column and property names after removing underscores
 * and uppercasing. The list overload of update runs a batch in one transaction, while updateData
 * with a connection lets callers compose their own transaction. GetSqlConnection keeps one
 * connection on the instance until Close.
 */
using NLog;
using PosCommons.Module;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace PosCommons.Database
{
    /// <summary>
    /// The POS database (SQL Server through SqlClient). The connection comes from the [DataBase]
    /// section of pos.ini: Server, Database, Uid, Pwd. Dictionary keys bind the @parameter of the
    /// same name.
    /// </summary>
    public class DataBase
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Used only by GetSqlConnection and Close. The query and update methods never touch it.
        /// </summary>
        private SqlConnection connection;

        public static string ConnectionString
        {
            get
            {
                // Nothing is cached, so an ini change takes effect on the next connection that is
                // built.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = UtilCommons.iniReadValue("DataBase", "Server");
                builder.InitialCatalog = UtilCommons.iniReadValue("DataBase", "Database");
                builder.UserID = UtilCommons.iniReadValue("DataBase", "Uid");
                builder.Password = UtilCommons.iniReadValue("DataBase", "Pwd");
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// An open connection, kept by this object until Close.
        /// </summary>
        public SqlConnection GetSqlConnection()
        {
            // A closed or broken connection is replaced by a new, opened one. An open connection
            // is returned as it is.
            if (connection == null || connection.State != ConnectionState.Open)
            {
                connection = new SqlConnection(ConnectionString);
                connection.Open();
            }
            return connection;
        }

        public void Close()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }

        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, null);
        }

        public DataTable GetDataTable(string sql, Dictionary<string, object> param)
        {
            DataTable table = new DataTable();
            // SqlDataAdapter.Fill opens and closes a closed connection itself, so no Open call is
            // needed here.
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(sql, param, conn, null))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                adapter.Fill(table);
            }
            return table;
        }

        public DataRow GetDataRow(string sql)
        {
            return GetDataRow(sql, null);
        }

        /// <summary>
        /// The first row, or null when there is none.
        /// </summary>
        public DataRow GetDataRow(string sql, Dictionary<string, object> param)
        {
            DataTable table = GetDataTable(sql, param);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// Rows as dictionaries keyed by column name.
        /// </summary>
        public List<Dictionary<string, object>> getDictionaryList(string sql)
        {
            // Values are kept as the raw column objects, so NULL columns appear as DBNull.Value.
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            DataTable table = GetDataTable(sql, null);
            foreach (DataRow row in table.Rows)
            {
                Dictionary<string, object> item = new Dictionary<string, object>();
                foreach (DataColumn column in table.Columns)
                {
                    item[column.ColumnName] = row[column];
                }
                list.Add(item);
            }
            return list;
        }

        public List<T> getModelList<T>(string sql)
        {
            return getModelList<T>(sql, null);
        }

        /// <summary>
        /// Rows as models: a column fills the property whose name equals it once underscores and case
        /// are ignored (PRODUCT_ID fills productId, UNIT_NAME unitName, an alias categoryName
        /// categoryName). For T = Dictionary&lt;string, string&gt; the keys are the column names
        /// without underscores (SALE_PRICE gives SALEPRICE) and the values their text.
        /// </summary>
        public List<T> getModelList<T>(string sql, Dictionary<string, object> param)
        {
            return ToModels<T>(GetDataTable(sql, param));
        }

        /// <summary>
        /// Rows as models whose properties carry the column names (IS_CX_ZDZK), matched as in getModelList.
        /// </summary>
        public List<T> GetDataSql<T>(string sql, SqlParameter[] param)
        {
            DataTable table = new DataTable();
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
            {
                // Parameters are cleared after Fill so the caller's SqlParameter objects can be
                // added to another command; a parameter cannot belong to two collections at once.
                if (param != null)
                {
                    cmd.Parameters.AddRange(param);
                }
                adapter.Fill(table);
                cmd.Parameters.Clear();
            }
            return ToModels<T>(table);
        }

        public object ExecuteScalar(string sql, Dictionary<string, object> param)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(sql, param, conn, null))
            {
                conn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Returns true or throws; there is no false path.
        /// </summary>
        public bool update(string sql)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            using (SqlCommand cmd = CreateCommand(sql, null, conn, null))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
                return true;
            }
        }

        /// <summary>
        /// Runs each statement with the parameters at the same index, all in one transaction; false
        /// (and nothing written) when one of them fails.
        /// </summary>
        public bool update(List<string> sqlList, List<Dictionary<string, object>> paramList)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlTransaction trans = conn.BeginTransaction();
                try
                {
                    for (int i = 0; i < sqlList.Count; i++)
                    {
                        // A statement with no matching entry in paramList runs without parameters.
                        Dictionary<string, object> param = paramList != null && i < paramList.Count ? paramList[i] : null;
                        using (SqlCommand cmd = CreateCommand(sqlList[i], param, conn, trans))
                        {
                            cmd.ExecuteNonQuery();
                        }
                    }
                    trans.Commit();
                    return true;
                }
                catch (Exception ex)
                {
                    logger.Error("DataBase update: " + ex.Message);
                    // The exception is logged and swallowed, so callers see only false and none of
                    // the batch is committed.
                    trans.Rollback();
                    return false;
                }
            }
        }

        public int updateData(string sql, SqlParameter[] param)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // The connection is disposed when this call returns, so the caller's SqlParameter
                // array can be reused.
                return updateData(sql, param, conn, null);
            }
        }

        /// <summary>
        /// Runs the statement on the caller's connection and transaction; the number of rows affected.
        /// </summary>
        public int updateData(string sql, SqlParameter[] param, SqlConnection conn, SqlTransaction trans)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn, trans))
            {
                if (param != null)
                {
                    cmd.Parameters.AddRange(param);
                }
                // Parameters are cleared, as in GetDataSql, so the caller can reuse them.
                int count = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return count;
            }
        }

        public static SqlCommand CreateCommand(string sql, Dictionary<string, object> param, SqlConnection conn, SqlTransaction trans)
        {
            SqlCommand cmd = new SqlCommand(sql, conn, trans);
            if (param != null)
            {
                foreach (KeyValuePair<string, object> pair in param)
                {
                    // Keys may be given with or without the prefix: "storeId" and "@storeId" both
                    // bind @storeId.
                    string name = pair.Key.StartsWith("@") ? pair.Key : "@" + pair.Key;
                    // A SqlParameter whose Value is null counts as not supplied, so null is sent
                    // as DBNull to write SQL NULL.
                    cmd.Parameters.AddWithValue(name, pair.Value ?? DBNull.Value);
                }
            }
            return cmd;
        }

        private static List<T> ToModels<T>(DataTable table)
        {
            List<T> list = new List<T>();
            // In this branch every column is kept, even a NULL one, which Convert.ToString turns
            // into "". Columns whose names differ only by underscores overwrite one another, so
            // SALE_PRICE and SALEPRICE both land on SALEPRICE.
            if (typeof(T) == typeof(Dictionary<string, string>))
            {
                foreach (DataRow row in table.Rows)
                {
                    Dictionary<string, string> item = new Dictionary<string, string>();
                    foreach (DataColumn column in table.Columns)
                    {
                        item[Plain(column.ColumnName)] = Convert.ToString(row[column]);
                    }
                    list.Add((T)(object)item);
                }
                return list;
            }
            Dictionary<string, PropertyInfo> properties = new Dictionary<string, PropertyInfo>();
            // Only writable properties are mapped. Two properties with the same underscore-free,
            // uppercased name leave only the later one in the map.
            foreach (PropertyInfo property in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite)
                {
                    properties[Plain(property.Name)] = property;
                }
            }
            foreach (DataRow row in table.Rows)
            {
                // T needs a public parameterless constructor.
                T item = Activator.CreateInstance<T>();
                foreach (DataColumn column in table.Columns)
                {
                    PropertyInfo property;
                    // NULL columns and columns with no matching property are skipped, so the
                    // property keeps its default value.
                    if (row[column] != DBNull.Value && properties.TryGetValue(Plain(column.ColumnName), out property))
                    {
                        property.SetValue(item, ToType(row[column], property.PropertyType), null);
                    }
                }
                list.Add(item);
            }
            return list;
        }

        private static string Plain(string name)
        {
            // For example, PRODUCT_ID and productId both become PRODUCTID.
            return name.Replace("_", "").ToUpperInvariant();
        }

        private static object ToType(object value, Type type)
        {
            // For a Nullable property, conversion targets the underlying type, e.g. int for int?.
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
            {
                return value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value);
            }
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            // For example, a decimal 12.00 column read into an int property gives 12. A value that
            // cannot be converted throws, and that ends the whole mapping.
            return Convert.ChangeType(value, target);
        }
    }
}
