/*
 * Runs OLE DB queries against an Excel workbook through the Jet 4.0 provider. It uses one static
 * connection that PrepareCommand points at the given file and opens, and that ExecuteTable closes
 * afterwards. A lock serialises calls so no two queries change the shared connection at once. Any
 * exception, or a result with no tables, yields null.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace GALVATRA.Common
{
    public class ExcelHelper
    {

        public static OleDbConnection Conn = new OleDbConnection();

        private static readonly object ConnLock = new object();

        public static DataTable ExecuteTable(CommandType cmdType, string cmdText, string ExcelPath, params OleDbParameter[] commandParameters)
        {
            // The lock covers the whole try/finally, including the Close, so the next caller
            // always finds the connection closed.
            lock (ConnLock)
            try
            {
                OleDbCommand cmd = new OleDbCommand();
                PrepareCommand(ExcelPath, cmd, null, cmdType, cmdText, commandParameters);
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand = cmd;
                DataSet ds = new DataSet();
                da.Fill(ds, "Result");
                // Clearing the parameters frees the OleDbParameter objects so they can be added to
                // another command.
                cmd.Parameters.Clear();
                if (ds.Tables.Count > 0)
                {
                    return ds.Tables["Result"];
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                Conn.Close();
            }

        }

        private static  void PrepareCommand(string excelPath, OleDbCommand cmd, OleDbTransaction trans, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
        {
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
            builder.Provider = "Microsoft.Jet.OleDb.4.0";
            builder.DataSource = excelPath;
            // HDR=Yes reads the first row as column names, and IMEX=1 reads mixed-type columns as
            // text.
            builder["Extended Properties"] = "Excel 8.0;HDR=Yes;IMEX=1";
            // The connection string can be changed here because ExecuteTable closes the connection
            // after every call.
            Conn.ConnectionString = builder.ConnectionString;
            if (Conn.State != ConnectionState.Open)
            {
                Conn.Open();
            }
            cmd.Connection = Conn;
            cmd.CommandText = cmdText;
            cmd.CommandTimeout = 60;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            if (cmdParms != null)
            {
                foreach (OleDbParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
            }
            return;
        }
    }
}
