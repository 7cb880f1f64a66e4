/*
 * Wraps System.IO for file and folder work on physical paths, with FsoMethod choosing a file or a
 * folder; in IsExist and Delete any other value covers both. Text is read and written as UTF-8.
 * ListFolder alone takes a virtual path, maps it through UrlOper.GetMapPath, and returns a
 * DataTable of the folder's direct children.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace GALVATRA.Common
{
    /// <summary>
    /// 文件和文件夹操作类（参数为物理路径，ListFolder 除外）
    /// </summary>
    public class FileSystemObject
    {
        /// <summary>
        /// 判断文件或文件夹是否存在
        /// </summary>
        public static bool IsExist(string path, FsoMethod method)
        {
            if (method == FsoMethod.File)
                return File.Exists(path);
            if (method == FsoMethod.Folder)
                return Directory.Exists(path);
            // Any FsoMethod other than File or Folder falls through to here and accepts either
            // kind.
            return File.Exists(path) || Directory.Exists(path);
        }

        /// <summary>
        /// 创建文件夹，或创建空文件（所在文件夹不存在时一并创建）
        /// </summary>
        public static void Create(string path, FsoMethod method)
        {
            if (method == FsoMethod.Folder)
            {
                Directory.CreateDirectory(path);
                return;
            }
            // Creating the parent first lets a new file go into a folder that does not exist yet;
            // CreateDirectory does nothing when the folder is already there. Close releases the
            // handle that File.Create opens and leaves an empty file.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.Create(path).Close();
        }

        /// <summary>
        /// 删除文件或文件夹（文件夹连同内容），不存在时不做任何事
        /// </summary>
        public static void Delete(string path, FsoMethod method)
        {
            // The two tests are independent, so a method other than File or Folder removes
            // whichever of the two exists at path.
            if (method != FsoMethod.Folder && File.Exists(path))
                File.Delete(path);
            if (method != FsoMethod.File && Directory.Exists(path))
                Directory.Delete(path, true);
        }

        /// <summary>
        /// 移动文件或文件夹
        /// </summary>
        public static void Move(string oldPath, string newPath, FsoMethod method)
        {
            if (method == FsoMethod.Folder)
                Directory.Move(oldPath, newPath);
            else
                File.Move(oldPath, newPath);
        }

        /// <summary>
        /// 复制文件，目标已存在时覆盖
        /// </summary>
        public static void CopyFile(string oldPath, string newPath)
        {
            File.Copy(oldPath, newPath, true);
        }

        /// <summary>
        /// 读取文本文件，文件不存在时返回空串
        /// </summary>
        public static string ReadFile(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path, Encoding.UTF8) : "";
        }

        /// <summary>
        /// 写入文本文件（覆盖原内容，所在文件夹不存在时一并创建）
        /// </summary>
        public static void WriteFile(string path, string content)
        {
            // Same parent-folder step as Create, so WriteFile works on new paths; WriteAppend has
            // no such step, and File.AppendAllText needs the folder to exist already.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content, Encoding.UTF8);
        }

        /// <summary>
        /// 在文本文件末尾追加内容
        /// </summary>
        public static void WriteAppend(string path, string content)
        {
            File.AppendAllText(path, content, Encoding.UTF8);
        }

        /// <summary>
        /// 列出虚拟目录下的文件夹和文件
        /// </summary>
        /// <param name="path">要列出的虚拟目录，如 /UploadFiles/ProImage/2010-01</param>
        /// <param name="basePath">FullName 相对的虚拟目录（调用处都与 path 相同，FullName 即 Name）</param>
        /// <returns>列 Name、FullName、Type（"1" 文件夹，"0" 文件）、Size（字节）、CreationDate</returns>
        public static DataTable ListFolder(string path, string basePath)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("FullName");
            table.Columns.Add("Type");
            table.Columns.Add("Size", typeof(long));
            table.Columns.Add("CreationDate", typeof(DateTime));
            DirectoryInfo dir = new DirectoryInfo(UrlOper.GetMapPath(path));
            // A missing folder gives an empty table that still has all five columns, rather than
            // an error.
            if (!dir.Exists)
                return table;
            foreach (FileSystemInfo item in dir.GetFileSystemInfos())
            {
                bool isFolder = item is DirectoryInfo;
                // Folders get Type "1" and Size 0, files get "0" and their length in bytes;
                // FullName holds the same value as Name.
                table.Rows.Add(item.Name, item.Name, isFolder ? "1" : "0", isFolder ? 0 : ((FileInfo)item).Length, item.CreationTime);
            }
            return table;
        }
    }
}
