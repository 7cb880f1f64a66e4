using System;
using System.Collections.Generic;
using System.Text;
using GALVATRA.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;

namespace GALVATRA.Common
{
    /// <summary>
    /// SQLSERVER数据库备份与还原工具.
    /// </summary>
    public class SqlServerBackupRestore
    {
        private Server sqlServer;
        public SqlServerBackupRestore(string serverName, string userName, string password)
        {
            sqlServer = new Server(new ServerConnection(serverName, userName, password));
        }

        /// <summary>
        /// 备份数据库.
        /// </summary>
        /// <param name="databaseName">要备份的数据库名称</param>
        /// <param name="destinationPath">备份路径</param>
        public void BackupDatabase(string databaseName, string destinationPath)
        {
            Backup bk = new Backup
            {
                Action = BackupActionType.Database,
                BackupSetDescription = "ArchiveDataBase:" + DateTime.Now.ToShortDateString(),
                BackupSetName = "Archive",
                Database = databaseName
            };

            BackupDeviceItem bdi = new BackupDeviceItem(destinationPath, DeviceType.File);
            Database db = sqlServer.Databases[databaseName];
            bk.Initialize = true;
            bk.SkipTapeHeader = true;
            bk.Checksum = true;
            bk.ContinueAfterError = true;
            bk.Devices.Add(bdi);
            bk.Incremental = false;
            bk.ExpirationDate = DateTime.Now.AddDays(3);
            bk.LogTruncation = BackupTruncateLogType.TruncateOnly;
            bk.FormatMedia = false;
            bk.SqlBackup(sqlServer);
        }

        /// <summary>
        /// 还原数据库.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="databaseName"></param>
        public void RestoreDatabase(string databaseName, string filePath)
        {
            Restore restore = new Restore();
            BackupDeviceItem bdi = new BackupDeviceItem(filePath, DeviceType.File);
            restore.Devices.Add(bdi);
            restore.Database = databaseName;

            Database dbf = sqlServer.Databases[databaseName];
            if (dbf != null)
            {
                sqlServer.KillAllProcesses(databaseName);
            }
            restore.Action = RestoreActionType.Database;
            dbf = sqlServer.Databases[databaseName];
            restore.ReplaceDatabase = true;
            restore.Complete += new ServerMessageEventHandler(sqlRestore_Complete);
            restore.PercentCompleteNotification = 10;
            restore.PercentComplete += new PercentCompleteEventHandler(sqlRestore_PercentComplete);

            restore.SqlRestore(sqlServer);
            // Set the database online when finished. The list is read again first, as a database
            // the restore created is not in it yet.
            sqlServer.Databases.Refresh();
            dbf = sqlServer.Databases[databaseName];
            dbf.SetOnline();
            sqlServer.Refresh();
        }

        /// <summary>
        ///    还原数据库.
        /// </summary>
        /// <param name="filePath">备份文件路径.</param>
        /// <param name="databaseName">数据库名称.</param>
        /// <param name="dataFilePath">数据文件路径.</param>
        /// <param name="logFilePath">日志文件路径</param>
        public void RestoreDatabase(string databaseName, string filePath, string dataFilePath, string logFilePath)
        {
            Restore restore = new Restore();
            BackupDeviceItem bdi = new BackupDeviceItem(filePath, DeviceType.File);
            restore.Devices.Add(bdi);
            restore.Database = databaseName;
            //检查数据库在SERVER中是否存在，如存在则 杀掉占用数据库的所有进程
            Database dbf = sqlServer.Databases[databaseName];
            if (dbf != null)
            {
                sqlServer.KillAllProcesses(databaseName);
            }
            restore.Action = RestoreActionType.Database;
            
            string DataPath = dataFilePath + databaseName + ".mdf";
            string LogPath = logFilePath + databaseName + "_Log.ldf";
            dbf = sqlServer.Databases[databaseName]; 
            RelocateFile rf = new RelocateFile(databaseName, DataPath);
            restore.RelocateFiles.Add(new RelocateFile(databaseName, DataPath));
            restore.RelocateFiles.Add(new RelocateFile(databaseName + "_log", LogPath));           
           
            restore.ReplaceDatabase = true;
            restore.Complete += new ServerMessageEventHandler(sqlRestore_Complete);
            restore.PercentCompleteNotification = 10;
            restore.PercentComplete += new PercentCompleteEventHandler(sqlRestore_PercentComplete);

            restore.SqlRestore(sqlServer);
            // Set the database online when finished. The list is read again first, as a database
            // the restore created is not in it yet.
            sqlServer.Databases.Refresh();
            dbf = sqlServer.Databases[databaseName];
            dbf.SetOnline();
            sqlServer.Refresh();
        }

        /// <summary>
        /// 进度.
        /// </summary>
        public event EventHandler<PercentCompleteEventArgs> PercentComplete;
        void sqlRestore_PercentComplete(object sender, PercentCompleteEventArgs e)
        {
            if (PercentComplete != null)
                PercentComplete(sender, e);
        }

        /// <summary>
        /// 还原完成.
        /// </summary>
        public event EventHandler<ServerMessageEventArgs> Complete;
        void sqlRestore_Complete(object sender, ServerMessageEventArgs e)
        {
            if (Complete != null)
                Complete(sender, e);
        }

        private static string QuoteName(string name)
        {
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// 将数据从一个数据库复制到另一个数据库.
        /// </summary>
        /// <param name="sourceDatabase"></param>
        /// <param name="destinationDataBase"></param>
        public void CopyData(string sourceDatabase, string destinationDataBase)
        {
            Database des = sqlServer.Databases[sourceDatabase];
            Database dest = sqlServer.Databases[destinationDataBase];

            if (dest == null || des == null)
                throw new Exception("Specified Database not found the server " + sqlServer.Name);
            StringBuilder sb = new StringBuilder("");
            sb.AppendLine("USE " + QuoteName(destinationDataBase) + ";");
            sb.AppendLine("");
            foreach (Table table in des.Tables)
            {
                if (!dest.Tables.Contains(table.Name, table.Schema))
                    continue;
                sb.AppendFormat("INSERT INTO {0}.{1} \n SELECT * FROM {2}.{0}.{1}", QuoteName(table.Schema), QuoteName(table.Name), QuoteName(sourceDatabase));
                sb.AppendLine();
            }
            dest.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 清空数据库指定的表的数据.
        /// </summary>
        /// <param name="tableNames">数据表名称数组.</param>
        /// <param name="databaseName">数据库名称.</param>
        public void TrancateData(string[] tableNames, string databaseName)
        {
            StringBuilder sb = new StringBuilder("");
            sb.AppendFormat("USE {0};", QuoteName(databaseName));
            sb.AppendLine();
            foreach (var tableName in tableNames)
            {
                // Names are inserted as given: TruncateDatabase passes them quoted, with their schema.
                sb.AppendFormat("TRUNCATE TABLE {0}", tableName);
                sb.AppendLine();
            }
            Database db = sqlServer.Databases[databaseName];
            db.ExecuteNonQuery(sb.ToString());
        }

        /// <summary>
        /// 清空指定数据库中所有表的数据
        /// </summary>
        /// <param name="databaseName"></param>
        public void TruncateDatabase(string databaseName)
        {
            Database db = sqlServer.Databases[databaseName];
            if (db == null)
                throw new Exception("Specified Database not found the server " + sqlServer.Name);
            List<string> tableNames = new List<string>();
            foreach (Table table in db.Tables)
            {
                tableNames.Add(QuoteName(table.Schema) + "." + QuoteName(table.Name));
            }
            TrancateData(tableNames.ToArray(), databaseName);
        }
        
    }
}
