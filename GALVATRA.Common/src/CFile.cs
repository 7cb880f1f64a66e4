/*
 * Static file-system helpers wrap System.IO calls and return CResult codes, alongside recursive
 * folder walks and path builders. The create and delete helpers check whether the target exists
 * first. They return 0 on success, 1 with the exception message on failure, and 2 when the target
 * is already present or absent. The two-argument GetPhysicalPath joins a base folder and a
 * relative path. PathState uses it to build a probe folder and file, and decides a writability
 * code by creating, writing and reading them back. It then removes both through FileDelete and
 * DirectoryDelete.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.IO;

namespace GALVATRA.Common
{
    /// <summary>
    /// 文件帮助类
    /// </summary>
    public class CFile
    {
        #region 静态方法

        /// <summary>
        /// 创建文件夹
        /// </summary>
        /// <param name="FullPath">完整路径</param>
        /// <returns></returns>
        public static CResult DirectoryCreate(string FullPath)
        {
            // An existing folder returns code 2 before any create attempt, so callers can tell
            // "already there" apart from "created".
            if (Directory.Exists(FullPath))
            {
                return new CResult(2, "文件夹已经存在");
            }
            try
            {
                Directory.CreateDirectory(FullPath);
                return new CResult(0, "创建文件夹成功");
            }
            catch (Exception ex)
            {
                return new CResult(1, ex.Message);
            }
        }


        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="FullPath">完整路径</param>
        /// <returns></returns>
        public static CResult DirectoryDelete(string FullPath)
        {
            if (Directory.Exists(FullPath))
            {
                try
                {
                    // Directory.Delete without the recursive flag throws on a folder that still
                    // has contents, and that exception comes back as code 1.
                    Directory.Delete(FullPath);
                    return new CResult(0, "删除文件夹成功");
                }
                catch (Exception ex)
                {
                    return new CResult(1, ex.Message);
                }
            }
            else
            {
                return new CResult(2, "要删除的文件夹不存在");
            }

        }

        /// <summary>
        /// 文件删除
        /// </summary>
        /// <param name="FileName">文件名称</param>
        /// <returns></returns>
        public static CResult FileDelete(string FileName)
        {
            if (File.Exists(FileName))
            {
                try
                {
                    File.Delete(FileName);
                    return new CResult(0, "删除文件成功");
                }
                catch (Exception ex)
                {
                    return new CResult(1, ex.Message);
                }
            }
            else
            {
                return new CResult(2, "要删除的文件不存在");
            }

        }


        /// <summary>
        /// 遍历某个文件夹下所有文件
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <param name="Pattern">搜索模式，如*.*为所有文件，*.txt为搜索所有txt文件</param>
        /// <param name="Files">所有搜索出来的文件列表</param>
        public static void GetDirectoryFiles(string Path, string Pattern, ref string[] Files)
        {  
            DirectoryInfo directoryInfo = new DirectoryInfo(Path);  
            FileInfo[] fileInfoArray = directoryInfo.GetFiles(Pattern);  
            foreach (FileInfo fileInfo in fileInfoArray)  
            {  
                // Files must be non-null on entry because its Length is read. The array grows by
                // one slot per match and keeps earlier entries, so results are appended to
                // whatever the caller passed in. Matches from this folder come first, then each
                // subfolder's, depth-first.
                Array.Resize(ref Files, Files.Length + 1);  
                Files[Files.Length-1]=fileInfo.FullName;  
            }  
            DirectoryInfo[] directoryInfoArray = directoryInfo.GetDirectories();  
            // The same Pattern is applied at every level, and any error from GetFiles or
            // GetDirectories propagates out of the whole walk.
            foreach (DirectoryInfo SubDirectoryInfo in directoryInfoArray)  
                GetDirectoryFiles(SubDirectoryInfo.FullName, Pattern, ref Files);  
        }


        /// <summary>
        /// 遍历某个文件夹大小
        /// </summary>
        /// <param name="Path">文件路径</param>
        /// <param name="Length">所有搜索出来的文件大小</param>
        public static void GetDirectoryLentgh(string Path, ref long Length)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(Path);
            FileInfo[] fileInfoArray = directoryInfo.GetFiles();
            foreach (FileInfo fileInfo in fileInfoArray)
            {
                // Sizes are added to whatever Length already holds, so the caller starts it at 0.
                // For example, files of 100 and 250 bytes plus a subfolder holding a 50-byte file
                // add 400.
                Length += fileInfo.Length;
            }
            DirectoryInfo[] directoryInfoArray = directoryInfo.GetDirectories();
            foreach (DirectoryInfo SubDirectoryInfo in directoryInfoArray)
                GetDirectoryLentgh(SubDirectoryInfo.FullName, ref Length);
        }


        /// <summary>
        /// 获取guid型文件名
        /// </summary>
        /// <param name="Extension"></param>
        /// <returns></returns>
        public static string GetGuidFileName(string Extension)
        {
            // Guid.ToString gives 36 characters with four hyphens, and these become underscores.
            // Extension is appended verbatim, so it should carry its dot: ".jpg" yields a name
            // ending in "_xxxxxxxxxxxx.jpg".
            return Guid.NewGuid().ToString().Replace("-", "_") + Extension;
        }


        /// <summary>
        /// 转换为物理路径，如~/Content/转为D:/site/Content/
        /// </summary>
        /// <param name="Src">虚拟路径</param>
        /// <returns></returns>
        public static string GetPhysicalPath(string Src)
        {
            string Result = TypeCon.ToString(Src);
            if (Result.StartsWith("~"))
            {
                // Replace swaps every "~" in the string, not only the leading one, for
                // Common.Current.PhysicalPath.
                Result = Result.Replace("~", Common.Current.PhysicalPath);
            }
            // Only a backslash counts as a trailing separator, so a path ending in "/" or in a
            // file name also gets "\" appended.
            if (!Result.EndsWith("\\"))
            {
                Result += "\\";
            }
            return Result;
        }

        /// <summary>
        /// 获取有效的路径
        /// </summary>
        /// <param name="Physical">指定一个有效的路径，如d:/xx/</param>
        /// <param name="Src">源路径</param>
        /// <returns></returns>
        public static string GetPhysicalPath(string Physical, string Src)
        {
            string Result = TypeCon.ToString(Src);
            string p = TypeCon.ToString(Physical);
            if (!p.EndsWith("\\"))
            {
                p += "\\";
            }
            // Only Src is converted to backslashes and stripped of one leading backslash, while
            // Physical keeps its own slashes. For example, "d:/xx" and "/a/b.txt" combine to
            // "d:/xx\a\b.txt".
            Result = Result.Replace("/", "\\");
            if (Result.StartsWith("\\"))
            {
                Result = Result.Substring(1);
            }
            return p + Result;
        }


        /// <summary>
        /// 验证某个路径是否可写
        /// </summary>
        /// <param name="Path">路径</param>
        /// <returns>返回状态：写入Sniffer.txt，文件创建文件夹，文件是否存在</returns>
        public static CResult PathState(string Path)
        {
            // Builds Path\Sniffer as the probe folder and Path\Sniffer\Sniffer.txt as the probe
            // file.
            string pathCache = CFile.GetPhysicalPath(Path, "Sniffer");
            string pathTxt = CFile.GetPhysicalPath(pathCache, "Sniffer.txt");
            if (Directory.Exists(Path))
            {
                try
                {
                    Directory.CreateDirectory(pathCache);
                    if (Directory.Exists(pathCache))
                    {
                        try
                        {
                            // AppendAllText adds to any existing Sniffer.txt, so the read-back
                            // equals "ok" only when the file started absent or empty. Any other
                            // content gives code 1.
                            File.AppendAllText(pathTxt, "ok");
                            if (File.Exists(pathTxt) && File.ReadAllText(pathTxt) == "ok")
                            {
                                return new CResult(0, "拥有此路径具有完全控制权限。");//如果成功那么返回0。。
                            }
                            else
                            {
                                return new CResult(1, "无此路径文件写入，改写权限。");//文件如果存在但从文件内读不出内容也返回1,文件创建失败但没有抛出异常这种情况好像是不存的暂时这样设置先。到IOException异常中捕获异常。
                            }
                        }
                        catch (IOException ex)
                        {
                            return new CResult(1, ex.Message);//无此路径文件写入或文件改写权限。
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            return new CResult(1, ex.Message);
                        }
                        finally
                        {
                            // Runs after the return value is chosen, so cleanup cannot change the
                            // result, and its own CResult is discarded.
                            FileDelete(pathTxt);//删除创建的文件然后再删创建的文件夹，不管如果再删除不成功也不处理。
                        }
                    }
                    else
                    {
                        return new CResult(2, "无此路径文件创建文件夹权限。");//如果文件夹创建失败但没有抛出异常执行此处的操作。
                    }

                }
                catch (IOException ex)
                {
                    // Code 2 marks failure to create the probe folder. Other exception types are
                    // not caught here and leave once both finally blocks have run.
                    return new CResult(2, ex.Message);//无此路径文件创建文件夹权限。
                }
                catch (UnauthorizedAccessException ex)
                {
                    return new CResult(2, ex.Message);
                }
                finally
                {
                    // Runs after the inner finally has removed the probe file, so the
                    // non-recursive delete finds an empty folder unless that file removal failed.
                    // Its result is ignored.
                    DirectoryDelete(pathCache);//删除创建的文件夹不管如果创建不成功也不做处理。
                }
            }
            else
            {
                // Code 3 means Path itself does not exist, and nothing is created in that case.
                return new CResult(3, "无此路径访问权限。");//如果Physidcal这个文件夹不存在。
            }


        }

        #endregion
    }
}
