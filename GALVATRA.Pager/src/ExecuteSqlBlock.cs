/*
 * Runs SQL text against the configured SQL Server database and wraps backup, restore and a few
 * catalog lookups. The static constructor loads the connection string once from configuration; the
 * ExecuteCommand overloads open their own connection with it, while GetDataBaseVersion,
 * Checkfiledname and CheckTable go through DbSession.Default instead. Script text is broken into
 * batches, either at lines that are exactly "GO" (ExecuteSqlInFile) or at a whole-word splitter
 * token (ExecuteCommandWithSplitter), before it runs. Backup and RestoreDatabase delegate to
 * SqlServerBackupRestore, while RestoreSQLServer sends KILL and RESTORE statements itself over a
 * connection to master. Many methods report failure as false or as an error message string instead
 * of throwing.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Config;
using MySoft.Data;

namespace GALVATRA.Pager
{
    /// <summary>
    ///数据备份器
    /// </summary>
    public class ExecuteSqlBlock
    {


        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string connectionstring;
        /// <summary>
        /// A static constructor runs once, before the first use of the class, so connectionstring
        /// is filled before any ExecuteCommand call; if the configuration lookup throws, the type
        /// fails to initialize.
        /// </summary>
        static ExecuteSqlBlock()
        {
            connectionstring = String.Empty;
            GetConnAndType();
        }

        /// <summary>
        /// 取得数据库所在版本信息
        /// </summary>
        /// <returns></returns>
        public static string GetDataBaseVersion()
        {
            // The query yields one row with one text column, which is returned as the version
            // string.
            return DbSession.Default.FromSql("SELECT @@version").ToScalar().ToString();
        }
        /// <summary>
        /// 取得连接字符串
        /// </summary>
        public static void GetConnAndType()
        {
            // Calling this again reloads the value, and every later ExecuteCommand call uses the
            // new connection string.
            connectionstring = XmlCOM.GetConn("default");
        }


        /// <summary>
        /// Runs every statement in the list in order, on one connection and one transaction, and
        /// commits only after the last one succeeds. Any failure, including an element that is not
        /// a string, returns false with nothing committed. Opening the connection happens before
        /// the try, so a connection failure throws instead of returning false.
        /// </summary>
        public static bool ExecuteCommand(ArrayList varSqlList)
        {
            SqlConnection conn = new SqlConnection(connectionstring);
            conn.Open();
            SqlTransaction tx = conn.BeginTransaction();
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = conn;
            myCommand.Transaction = tx;
            string SQLStatement = string.Empty;
            try
            {
                foreach (string SQL in varSqlList)
                {
                    SQLStatement = SQL;
                    myCommand.CommandText = SQL;
                    myCommand.ExecuteNonQuery();
                }
                // Close in the finally block rolls back a transaction that was never committed, so
                // on failure none of the statements take effect.
                tx.Commit();
                return true;
            }
            catch
            {
               
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Same transaction pattern for a single command text. The text may hold several
        /// statements, but not GO separators, because GO is not T-SQL and the whole string is sent
        /// as one command.
        /// </summary>
        public static bool ExecuteCommand(string varSqlList)
        {
            SqlConnection conn = new SqlConnection(connectionstring);
            conn.Open();
            SqlTransaction tx = conn.BeginTransaction();
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = conn;
            myCommand.Transaction = tx;
            try
            {
                myCommand.CommandText = varSqlList;
                myCommand.ExecuteNonQuery();
                tx.Commit();
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Returns false when the file is missing, when it yields no batches, or when running them
        /// fails. Otherwise every batch runs in one transaction through ExecuteCommand(ArrayList).
        /// Example: the lines "CREATE TABLE A(x int)", "GO", "", "GO", "SELECT 1" give two batches,
        /// "CREATE TABLE A(x int)\r\n" and "SELECT 1\r\n".
        /// </summary>
        public static bool ExecuteSqlInFile(string pathToScriptFile)
        {
            if (!File.Exists(pathToScriptFile))
                return false;
            else
            {
                StreamReader theReader = File.OpenText(pathToScriptFile);
                ArrayList executeSQL = new ArrayList();
                string Sql = "";
                string str = "";
                // Peek returns -1 at the end of the stream, which ends the loop.
                while (theReader.Peek() > -1)
                {
                    str = theReader.ReadLine();
                    // Blank lines are dropped, so they never join a batch.
                    if(str!="")
                    {
                        // The test is exact and case-sensitive, so "go" or " GO" stays inside the
                        // batch text.
                        if (str != "GO")
                        {
                            Sql = Sql + str + "\r\n";
                        }
                        else
                        {
                            if (Sql.Trim().Length > 0)
                            {
                                executeSQL.Add(Sql);
                            }
                            Sql = "";
                        }
                    }
                }
                theReader.Close();
                // Text after the last GO still makes up a final batch. A batch that is empty
                // between two GO lines is skipped.
                if (Sql.Trim().Length > 0)
                {
                    executeSQL.Add(Sql);
                }
                if (executeSQL.Count == 0)
                {
                    return false;
                }
                else
                {
                    try
                    {
                        // ExecuteCommand throws if its connection cannot be opened; this catch
                        // turns that into false.
                        return ExecuteCommand(executeSQL);
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
        }

        public static void ExecuteCommandWithSplitter(string commandText, string splitter)
        {
            int startIndex = 0;
            do
            {
                // The splitter is matched only where it is not part of a longer word, so "GO"
                // inside a word such as "CATEGORY" does not split the text. Each piece runs in its
                // own transaction, and failures are ignored.
                int index = IndexOfSplitter(commandText, splitter, startIndex);
                // Example with "A GO B" and "GO": index 2 gives length 2 and piece "A ";
                // startIndex becomes 4, the next search returns -1, so length is 6 - 4 = 2 and
                // piece " B" runs before the loop ends.
                int length = (index > startIndex ? index : commandText.Length) - startIndex;
                string sqlStatement = commandText.Substring(startIndex, length);
                if (sqlStatement.Trim().Length > 0)
                {
                    try
                    {
                        ExecuteCommand(sqlStatement);
                    }
                    catch { }
                }
                if (index == -1)
                    break;
                // Moves past the splitter. The loop stops once startIndex reaches the end, so a
                // trailing splitter adds no extra run.
                startIndex = index + splitter.Length;

            } while (startIndex < commandText.Length);
        }

        public static void ExecuteCommandWithSplitter(string commandText)
        {
            // The default splitter is GO, the usual batch separator in SQL Server scripts.
            ExecuteCommandWithSplitter(commandText, "GO");
        }

        /// <summary>
        /// Returns the first case-sensitive match at or after startIndex whose neighbouring
        /// characters are not letters, digits or underscores, or -1 if none. Example: in "CATEGORY
        /// GO", "GO" is first found at 4 after 'E' and rejected; the next search finds 9, preceded
        /// by a space and at the end of the text, so 9 is returned.
        /// </summary>
        private static int IndexOfSplitter(string text, string splitter, int startIndex)
        {
            int index = text.IndexOf(splitter, startIndex);
            while (index != -1
                && ((index > 0 && (char.IsLetterOrDigit(text[index - 1]) || text[index - 1] == '_'))
                    || (index + splitter.Length < text.Length
                        && (char.IsLetterOrDigit(text[index + splitter.Length]) || text[index + splitter.Length] == '_'))))
            {
                // The search resumes one character past the rejected match.
                index = text.IndexOf(splitter, index + 1);
            }
            return index;
        }

        #region 备份及还原

        /// <summary>
        /// Writes the backup to backUpPath + strFileName + ".config", joined directly, so
        /// backUpPath needs its trailing separator. Returns an empty string on success. On failure
        /// it returns the message with single quotes and line feeds turned into spaces and
        /// backslashes into slashes, so "C:\a'b" becomes "C:/a b".
        /// </summary>
        public static string BackUpDatabase(string backUpPath, string serverName, string userName, string password, string strDbName, string strFileName)
        {
            SqlServerBackupRestore sqlb = new SqlServerBackupRestore(serverName, userName, password);
            string path = backUpPath + strFileName + ".config";
            try
            {
                sqlb.BackupDatabase(strDbName, path);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message.Replace("'", " ").Replace("\n", " ").Replace("\\", "/");
            }
            finally
            {
            }
        }


        /// <summary>
        /// Restores from strFileName inside the mapped BackUpSQL folder, replacing the database.
        /// Returns an empty string on success or the raw exception message.
        /// </summary>
        public static string RestoreDatabase(string serverName, string userName, string password, string strDbName, string strFileName)
        {
            string rPath = GALVATRA.Caches.BUtils.GetMapPath(GALVATRA.Config.BaseConfigs.BackUpSQL);
            SqlServerBackupRestore sqlR = new SqlServerBackupRestore(serverName, userName, password);

            string path = rPath + strFileName;
            try
            {
                sqlR.RestoreDatabase(strDbName, path);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// 还原SQLServer数据库
        /// </summary>
        /// <param name="fileName">备份文件名</param>
        /// <param name="Ip">SQLServer地址</param>
        /// <param name="UserId">SQLServer用户名</param>
        /// <param name="Password">SQLServer密码</param>
        /// <param name="Database">数据库名</param>
        public static string RestoreSQLServer(string fileName, string Ip, string UserId, string Password, string Database)
        {
            string filePath = GALVATRA.Config.BaseConfigs.BackUpSQL;
            string FilePath = GALVATRA.Caches.BUtils.GetMapPath(filePath+fileName);
            // The connection targets master, because RESTORE needs exclusive use of the target
            // database and the connection itself must not be using it.
            string connectionString = "Server=" + Ip + ";Database=Master;User ID=" + UserId + ";Password=" + Password + ";";

            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                // Lists the session ids connected to the target database so each can be ended
                // before the restore.
                SqlCommand cmd = new SqlCommand("SELECT spid FROM dbo.sysprocesses ,dbo.sysdatabases WHERE dbo.sysprocesses.dbid=dbo.sysdatabases.dbid AND dbo.sysdatabases.Name=@name", conn);
                cmd.Parameters.AddWithValue("@name", (object)Database ?? DBNull.Value);
                SqlDataReader reader = cmd.ExecuteReader();
                ArrayList myArrayList = new ArrayList();
                while (reader.Read())
                {
                    // GetInt16 matches spid, which sysprocesses stores as smallint.
                    myArrayList.Add(reader.GetInt16(0));
                }
                // The reader must be closed before more commands run on this connection, which
                // allows only one open reader at a time.
                reader.Close();
                for (int i = 0; i < myArrayList.Count; i++)
                {
                    cmd = new SqlCommand(String.Format("KILL {0}", myArrayList[i]), conn);
                    cmd.ExecuteNonQuery();
                }

                SqlCommand mySqlCommand = new SqlCommand();
                mySqlCommand.CommandType = CommandType.Text;
                mySqlCommand.Connection = conn;
                // QuoteName brackets the database name and EscapeLiteral doubles quotes in the
                // path; WITH REPLACE overwrites an existing database of that name.
                mySqlCommand.CommandText = "restore database " + QuoteName(Database) + "  from disk='" + EscapeLiteral(FilePath) + "' WITH REPLACE";
                mySqlCommand.ExecuteNonQuery();
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// 判断数据库是否有字段名相同
        /// </summary>
        /// <param name="table">表名称</param>
        /// <param name="name">字段名</param>
        /// <returns></returns>
        public static bool Checkfiledname(string table, string name)
        {
            StringBuilder sb = new StringBuilder();
            // Returns true when syscolumns has a column with this name on the user table whose id
            // matches object_id of the bracketed table name.
            sb.Append("select name "
     + " from syscolumns "
     + " where name='" + EscapeLiteral(name)
     + "' and  OBJECTPROPERTY(id, N'IsUserTable') = 1"
     + " and id=(select id from dbo.sysobjects where id = object_id(N'[" + EscapeLiteral(table)
     + "]'))");
            try
            {
                string s;
                s = DbSession.Default.FromSql(sb.ToString()).ToScalar<string>();

                // Any exception, whether from the query or from the length check, falls through to
                // the catch and yields false.
                if (s.Length > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 判断数据库是否存在相同表名
        /// </summary>
        /// <param name="table">表名</param>
        /// <returns></returns>
        public static bool CheckTable(string table)
        {
            // Matches user tables (type 'U') by name only, in any schema. Unlike Checkfiledname,
            // query errors are not caught.
            string checkstr = "select * from dbo.sysobjects where type='U' and name='" + EscapeLiteral(table) + "'";
            DataTable dt = DbSession.Default.FromSql(checkstr).ToTable();

            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal: O'Brien becomes
        /// O''Brien. Null stays null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps the name in brackets and doubles any closing bracket: a]b becomes [a]]b].
        /// </summary>
        private static string QuoteName(string name)
        {
            if (name == null)
                return null;
            return "[" + name.Replace("]", "]]") + "]";
        }
    }
}
