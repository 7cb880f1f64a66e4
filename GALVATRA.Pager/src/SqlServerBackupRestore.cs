/*
 * Holds one SMO Server connection, created in the constructor from a server name and a SQL login,
 * and uses it to back up, restore, copy and truncate databases on that server. A backup writes a
 * full database backup to a file. Both restore overloads close connections to an existing target,
 * restore with replace, reread the database list and set the database online, and they forward SMO
 * progress and completion through this class's own PercentComplete and Complete events. CopyData
 * and TruncateDatabase build one T-SQL script from the tables SMO reports and run it against a
 * database in a single call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;

namespace GALVATRA.Pager
{
    /// <summary>
    /// Subscribe to PercentComplete and Complete before calling a RestoreDatabase overload to
    /// receive its progress.
    /// </summary>
    public class SqlServerBackupRestore
    {
        //字段
        private Server sqlServer;

        /// <summary>
        /// 构造函数 传入sql服务器信息
        /// </summary>
        /// <param name="serverName"></param>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        public SqlServerBackupRestore(String serverName, String userName, String password)
        {
            sqlServer = new Server(new ServerConnection(serverName, userName, password));
        }
    
        /// <summary>
        /// 备份指定的数据库
        /// </summary>
        /// <param name="databaseName">数据库名称</param>
        /// <param name="destinationPath">备份路径</param>
        public void BackupDatabase(string databaseName, string destinationPath)
        {
            // Makes a full, non-incremental backup of databaseName. The call runs synchronously
            // and throws on failure.
            Backup sqlBackup = new Backup();

            sqlBackup.Action = BackupActionType.Database;
            sqlBackup.BackupSetDescription = "ArchiveDataBase:" + DateTime.Now.ToShortDateString();
            sqlBackup.BackupSetName = "Archive";
            sqlBackup.Database = databaseName;

            // The path is resolved on the SQL Server machine, because the server writes the file.
            BackupDeviceItem deviceItem = new BackupDeviceItem(destinationPath, DeviceType.File);
            Database db = sqlServer.Databases[databaseName];
            // Initialize overwrites the backup sets already in the file instead of appending, and
            // FormatMedia false keeps the existing media header. Checksum validates pages as they
            // are read, and ContinueAfterError keeps going past checksum errors.
            sqlBackup.Initialize = true;
            sqlBackup.Checksum = true;
            sqlBackup.ContinueAfterError = true;
            sqlBackup.Devices.Add(deviceItem);

            sqlBackup.Incremental = false;
            // The set expires three days from now; SkipTapeHeader skips the expiration check, so
            // with Initialize true a later backup can overwrite it at any time.
            sqlBackup.SkipTapeHeader = true;
            sqlBackup.ExpirationDate = DateTime.Now.AddDays(3);
            sqlBackup.LogTruncation = BackupTruncateLogType.Truncate;
            sqlBackup.FormatMedia = false;
            sqlBackup.SqlBackup(sqlServer);
        }


        /// <summary>
        /// 回复数据库
        /// </summary>
        /// <param name="databaseName">要还原的数据库名字</param>
        /// <param name="filePath">备份的文件</param>
        public void RestoreDatabase(string databaseName, String filePath)
        {
            // Restores a full backup from filePath over databaseName, replacing any existing
            // database with that name.
            Restore sqlRestore = new Restore();
            BackupDeviceItem deviceItem = new BackupDeviceItem(filePath, DeviceType.File);
            sqlRestore.Devices.Add(deviceItem);
            sqlRestore.Database = databaseName;
            Database db = sqlServer.Databases[databaseName];

            // Connections are closed only when the database already exists; a new database has
            // none.
            if (db != null)
                sqlServer.KillAllProcesses(databaseName);//强制关闭所有连接
            sqlRestore.Action = RestoreActionType.Database;
            db= sqlServer.Databases[databaseName];
            sqlRestore.ReplaceDatabase = true;
            sqlRestore.Complete += new ServerMessageEventHandler(sqlRestore_Complete);
            // Progress is reported in steps of 10 percent.
            sqlRestore.PercentCompleteNotification = 10;

            sqlRestore.PercentComplete += sqlRestore_PercentComplete;

            
            sqlRestore.SqlRestore(sqlServer);

            // The Databases collection is read again after the restore, so a database the restore
            // created is found.
            sqlServer.Databases.Refresh();
            db = sqlServer.Databases[databaseName];
            db.SetOnline();

            //刷新SMB
            sqlServer.Refresh();
        }


        /// <summary>
        /// Same as the two-argument restore, but moves the files: the logical names are assumed to
        /// be databaseName and databaseName + "_log". Example: "Shop" with "D:\Data\" and "E:\Log\"
        /// yields D:\Data\Shop.mdf and E:\Log\Shop_Log.ldf, so both folder paths need trailing
        /// separators.
        /// </summary>
        public void RestoreDatabase(string databaseName, string filePath, string dataFilePath, string logFilePath)
        {
            Restore sqlRestore = new Restore();
            BackupDeviceItem deviceItem = new BackupDeviceItem(filePath, DeviceType.File);
            sqlRestore.Devices.Add(deviceItem);
            sqlRestore.Database = databaseName;
            Database db = sqlServer.Databases[databaseName];

            if (db != null)
                sqlServer.KillAllProcesses(databaseName);//强制关闭所有连接
            sqlRestore.Action = RestoreActionType.Database;
            string userdbref = dataFilePath + databaseName + ".mdf";
            string userdblogref = logFilePath + databaseName + "_Log.ldf";
            db = sqlServer.Databases[databaseName];

            RelocateFile rf = new RelocateFile(databaseName, userdbref);
            sqlRestore.RelocateFiles.Add(
                new RelocateFile(databaseName, userdbref));
            sqlRestore.RelocateFiles.Add(
               new RelocateFile(databaseName + "_log", userdblogref));
            sqlRestore.ReplaceDatabase = true;
            sqlRestore.Complete += new ServerMessageEventHandler(sqlRestore_Complete);
            sqlRestore.PercentCompleteNotification = 10;

            sqlRestore.PercentComplete += sqlRestore_PercentComplete;
            sqlRestore.SqlRestore(sqlServer);

            sqlServer.Databases.Refresh();
            db = sqlServer.Databases[databaseName];
            db.SetOnline();

            //刷新SMB
            sqlServer.Refresh();
        }



        public event EventHandler<PercentCompleteEventArgs> PercentComplete;
        void sqlRestore_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            // The null check lets restores run without any subscriber.
            if (PercentComplete != null)
                PercentComplete(sender, e);
        }



        public event EventHandler<ServerMessageEventArgs> Complete;
        void sqlRestore_Complete(object sender, ServerMessageEventArgs e)
        {
            // Forwards the SMO completion message to subscribers, if there are any.
            if (Complete != null)
                Complete(sender, e);
        }


        /// <summary>
        /// 复制所有数据，将数据库中所有表数据从source复制到dest
        /// </summary>
        /// <param name="sourceDatabase">数据源的数据库名，必须是本服务器上的数据库</param>
        /// <param name="destinationDataBase">目的数据库名，必须是本服务器上的数据库</param>
        public void CopyData(String sourceDatabase, String destinationDataBase)
        {
            // Both databases must be on this server. Source tables with no destination table of
            // the same name and schema are skipped. SELECT * relies on both tables having the same
            // column order.
            Database sourDb = sqlServer.Databases[sourceDatabase];
            Database destPb = sqlServer.Databases[destinationDataBase];

            if (destPb == null || sourDb == null)
                throw new Exception("Specified Database not found the server " + sqlServer.Name);

            StringBuilder sb = new StringBuilder("");
            sb.AppendLine("USE " + QuoteName(destinationDataBase) + ";");
            sb.AppendLine("");
            foreach (Table table in sourDb.Tables)
            {
                //不同的表，顺便会忽略
                if (!destPb.Tables.Contains(table.Name, table.Schema))
                    continue;
                // Both sides are qualified with database and schema, so rows go from the source
                // table into the destination table.
                string qualifiedName = QuoteName(table.Schema) + "." + QuoteName(table.Name);
                // Example: table dbo.Users copied from Src to Dst gives INSERT INTO
                // [Dst].[dbo].[Users] SELECT * FROM [Src].[dbo].[Users].
                sb.AppendFormat("INSERT INTO {0}.{1} \n SELECT * FROM {2}.{1}", QuoteName(destinationDataBase), qualifiedName, QuoteName(sourceDatabase));
                sb.AppendLine();
            }

            // The whole script runs as one batch, and a failing statement throws from
            // ExecuteNonQuery.
            destPb.ExecuteNonQuery(sb.ToString());
        }


        /// <summary>
        /// 清除数据库中指定表的数据（此操作不能恢复）
        /// </summary>
        /// <param name="tableNames">要删除的数据的表的名字集合</param>
        /// <param name="databaseName">数据库名称</param>
        public void TrancateData(String[] tableNames, String databaseName)
        {
            // Each table name is inserted into the script as given, so callers pass it already
            // quoted, as TruncateDatabase does.
            StringBuilder sb = new StringBuilder("");

            //必须说明是哪个数据库
            sb.AppendFormat("USE {0};", QuoteName(databaseName));
            sb.AppendLine();

            foreach (string name in tableNames)
            {
                sb.AppendFormat("TRUNCATE TABLE {0}", name);
                sb.AppendLine();
            }
            Database db = sqlServer.Databases[databaseName];
            db.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 清除指定数据库的所有数据
        /// </summary>
        /// <param name="databaseName">数据库名称</param>
        public void TruncateDatabase(String databaseName)
        {
            // Collects every table as [schema].[name] and truncates all of them in a single
            // script.
            Database db = sqlServer.Databases[databaseName];
            if (db == null)
                throw new Exception("Specified Database not found the server " + sqlServer.Name);

            List<String> tableNameList = new List<String>();
            foreach (Table table in db.Tables)
            {
                tableNameList.Add(QuoteName(table.Schema) + "." + QuoteName(table.Name));
            }

            TrancateData(tableNameList.ToArray(), databaseName);
        }

        /// <summary>
        /// Wraps the name in brackets and doubles closing brackets, so dbo becomes [dbo] and a]b
        /// becomes [a]]b].
        /// </summary>
        private static string QuoteName(string name)
        {
            if (name == null)
                return null;
            return "[" + name.Replace("]", "]]") + "]";
        }

    }
}
