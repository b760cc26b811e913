/*
 * Loads the rows of an Excel workbook into a DataSet. getDataset, the public entry, checks the
 * extension and reads the first sheet with ExcelDataReader into one table of positional columns;
 * on any failure it shows a message box and returns null. The private pair takes an OLE DB route:
 * ReadDataBase opens the workbook through the Jet or ACE provider and returns a reader over one
 * sheet, and ConvertDataReaderToDataSet copies such a reader into a typed table. objConnection
 * holds the connection that the last ReadDataBase call opened.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
namespace GARROLIO
{
    /// <summary>
    /// Reads Excel workbooks (.xls and .xlsx).
    /// </summary>
    class ConnectExcel
    {   OleDbConnection objConnection;
        /// <summary>
        /// Returns null rather than throwing in three cases: a non-numeric count, any open or query
        /// error, or an extension matching neither branch. In the last case the empty connection
        /// string fails at Open and the catch handles it.
        /// </summary>
        private OleDbDataReader ReadDataBase(string str_fileName, string str_numrecord)
        {
            OleDbDataReader OleDbreader = null;
            string querry = "";
            try
            {
                int numRecord;
                if (!int.TryParse(str_numrecord, out numRecord)) return OleDbreader;
                string cnnStr = "";
                FileInfo fi = new FileInfo(str_fileName);
                if (fi == null) return OleDbreader;
                if (fi.Extension == ".xls")
                    cnnStr = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + str_fileName + ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                else if (fi.Extension == ".xlsx")
                    cnnStr = "Provider=Microsoft.ACE.OLEDB.12.0;" + "Data Source=" + str_fileName + ";Extended Properties=\"Excel 12.0;HDR=YES\""; ;
                objConnection = new OleDbConnection(cnnStr);
                string sTableName = "Sheet1";
                objConnection.Open();
                string Tables = "";
                string[] lstTable = new string[0];
                DataTable userTable;
                userTable = objConnection.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null });
                if (userTable.Rows.Count > 0)
                {
                    foreach (DataRow user in userTable.Rows)
                    {
                        if (Tables == "")
                        {
                            Tables = user["TABLE_NAME"].ToString();
                        }
                        else
                        {
                            Tables = Tables + "" + ";" + user["TABLE_NAME"].ToString();
                        }
                    }
                }
                lstTable = Tables.Split(new char[] { '=' });
                int i = 0;
                // Skips entries that name a Print_Area range. If every entry is one, sTableName
                // stays as the plain default Sheet1.
                while (i < lstTable.Length && lstTable[i].Contains("Print_Area"))
                    i++;
                if (i < lstTable.Length)
                {
                    sTableName = lstTable[i];
                    sTableName = sTableName.Replace("$", "");
                    sTableName = sTableName.Replace("\'", "");
                    // Example: 'My Sheet$' loses its dollar sign and quotes to become My Sheet,
                    // and is then rewrapped as [My Sheet$].
                    sTableName = "[" + sTableName + "$" + "]";
                }
                // numRecord caps the rows. For example, 50 gives SELECT top 50 * FROM [Sheet1$].
                querry = "SELECT top " + numRecord + " * FROM " + sTableName;
                OleDbCommand myOleDbCommand = new OleDbCommand(querry, objConnection);
                // With CloseConnection, closing the returned reader also closes objConnection.
                OleDbreader = myOleDbCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                OleDbreader = null;
            }
            return OleDbreader;
        }
        /// <summary>
        /// Builds one table whose columns copy the reader's schema names and .NET types, then
        /// copies each remaining row field by field, by position. A null reader or a duplicate
        /// column name throws; the catch then shows the format message and returns null.
        /// </summary>
        private DataSet ConvertDataReaderToDataSet(OleDbDataReader OleDbreader)
        {
            try
            {
                DataSet ds = new DataSet();
                DataTable dtschema = OleDbreader.GetSchemaTable();
                DataTable dt = new DataTable();
                for (int i = 0; i <= dtschema.Rows.Count - 1; i++)
                {
                    DataRow dr = dtschema.Rows[i];
                    string columnName = (string)dr["ColumnName"];
                    DataColumn dc = new DataColumn(columnName, (Type)dr["DataType"]);
                    dt.Columns.Add(dc);
                }
                ds.Tables.Add(dt);
                while (OleDbreader.Read())
                {
                    DataRow drdata = dt.NewRow();
                    for (int i = 0; i <= OleDbreader.FieldCount - 1; i++)
                    {
                        drdata[i] = OleDbreader.GetValue(i);
                    }
                    dt.Rows.Add(drdata);
                }
                OleDbreader.Close();
                return ds;
            }
            catch
            {
                MessageBox.Show("Chọn file Excel phải đúng định dạng!", "Thông báo");
                return null;
            }
        }
        /// <summary>
        /// Shows an error box and returns null when the extension is not exactly .xls or .xlsx (the
        /// check is case sensitive), when the file can't be opened, or when reading fails.
        /// </summary>
        public DataSet getDataset(string str_fileName, string str_numrecord)
        {
            try
            {
                FileInfo fi = new FileInfo(str_fileName);
                if (fi.Extension != ".xls" && fi.Extension != ".xlsx")
                    throw new NotSupportedException(fi.Extension);
                // The Jet and ACE OLE DB providers exist only on Windows: the first sheet is read
                // with ExcelDataReader, its first row as the headers (HDR=YES); the columns are named
                // F1, F2, ... and the callers read them by position.
                DataTable dtbl = new DataTable("Excel");
                using (FileStream stream = File.Open(str_fileName, FileMode.Open, FileAccess.Read))
                using (ExcelDataReader.IExcelDataReader reader = ExcelDataReader.ExcelReaderFactory.CreateReader(stream))
                {
                    // The first Read consumes the header row. Its text is dropped, and only its
                    // width sets the column count. An empty sheet yields a table with no columns
                    // and no rows.
                    if (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                            dtbl.Columns.Add("F" + (i + 1));
                        while (reader.Read())
                        {
                            DataRow row = dtbl.NewRow();
                            for (int i = 0; i < reader.FieldCount; i++)
                                row[i] = reader.GetValue(i) ?? DBNull.Value;
                            dtbl.Rows.Add(row);
                        }
                    }
                }
                DataSet objSet = new DataSet();
                objSet.Tables.Add(dtbl);
                return objSet;
            }
            catch
            {
                MessageBox.Show("Chọn file Excel phải đúng định dạng!", "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }
    }
}
