/*
 * Reads one worksheet of an Excel workbook into a DataTable through an OLE DB Jet connection. The
 * constructor only builds the connection for the file path. GetData opens that connection, selects
 * every row of the named sheet, and closes the connection on success and on error.
 */
using System;
using System.Data;
using System.Data.OleDb;

  /// <summary>
  /// 对标准的Excel Sheet。第一行是字段名，第二行开始是数据。
  /// </summary>
 namespace GALVATRA.Common
{
    public class XlsControl
    {
        private string _strXlsFile;
        private OleDbConnection _con;

        public XlsControl(string _XlsFile)
        {
            try
            {
                _con = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Extended Properties=Excel 8.0;Data Source=" + _XlsFile);

            }
            catch (Exception ex)
            {
                throw (ex);
            }

            _strXlsFile = _XlsFile;
        }
        
        public DataTable GetData(string _SheetName)
        {

                DataSet ds = new DataSet();

            try
            {
                // If the connection is already open, the method returns null instead of reading.
                if (_con.State != ConnectionState.Open)
                {
                    _con.Open();
                }
                else
                {
                    return null;
                }
                // Doubling "]" keeps the name inside the bracketed identifier, so "Q1]" becomes
                // [Q1]]$]. A null name queries "[$]".
                string sheetName = _SheetName == null ? "" : _SheetName.Replace("]", "]]");
                OleDbCommand com = new OleDbCommand("select * from [" + sheetName + "$]", _con);               
                OleDbDataAdapter dap = new OleDbDataAdapter();
                dap.SelectCommand = com;
                dap.Fill(ds);
                _con.Close();
            }
            catch (Exception ex)
            {
                _con.Close();
                throw (ex);
            }

            // Fill loads the single query result into the first table of the DataSet.
            return ds.Tables[0];
        }

        

    }
}
