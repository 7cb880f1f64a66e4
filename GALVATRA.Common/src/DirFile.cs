/*
 * Maps a virtual path to a physical one with UrlOper.GetMapPath, then hands it to
 * FileSystemObject, so the existence check and the read resolve paths the same way.
 */
namespace GALVATRA.Common
{
    /// <summary>
    /// 按虚拟路径（/a、~/a）读文件
    /// </summary>
    public class DirFile
    {
        /// <summary>
        /// 判断虚拟路径所指的文件是否存在
        /// </summary>
        public static bool FileExists(string path)
        {
            return FileSystemObject.IsExist(UrlOper.GetMapPath(path), FsoMethod.File);
        }

        /// <summary>
        /// 读取虚拟路径所指的文本文件，不存在时返回空串
        /// </summary>
        public static string ReadFile(string path)
        {
            return FileSystemObject.ReadFile(UrlOper.GetMapPath(path));
        }
    }
}
