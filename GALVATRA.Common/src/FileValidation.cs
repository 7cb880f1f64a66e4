/*
 * Checks uploads in two stages: IsSecureUploadPhoto compares the leading bytes of a posted image
 * before it is saved, and IsSecureUpfilePhoto scans a saved file for script markers.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary>
    /// 上传文件安全检查类
    /// </summary>
    public class FileValidation
    {
        /// <summary>
        /// 上传的文件是否安全：扩展名为 gif/jpg/jpeg/png/bmp 的，文件头须与图片格式相符；
        /// 其他文件（视频、下载文件）由保存后的内容检查把关
        /// </summary>
        public static bool IsSecureUploadPhoto(HttpPostedFile file)
        {
            string ext = Path.GetExtension(file.FileName).ToLower();
            // Any extension outside the five image types passes here, an empty extension included.
            if (Array.IndexOf(new string[] { ".gif", ".jpg", ".jpeg", ".png", ".bmp" }, ext) < 0)
                return true;
            byte[] head = new byte[4];
            Stream stream = file.InputStream;
            long position = stream.Position;
            int read = stream.Read(head, 0, head.Length);
            // Putting the position back lets a later save or read get the whole file.
            stream.Position = position;
            // Only the first two bytes are compared, so an empty or one-byte file is rejected.
            if (read < 2)
                return false;
            return (head[0] == 'G' && head[1] == 'I')   // GIF
                || (head[0] == 0xFF && head[1] == 0xD8) // JPEG
                || (head[0] == 0x89 && head[1] == 'P')  // PNG
                || (head[0] == 'B' && head[1] == 'M');  // BMP
        }

        /// <summary>
        /// 已保存的图片文件是否安全：内容中不含服务器脚本或网页脚本标记
        /// </summary>
        /// <param name="path">文件物理路径</param>
        public static bool IsSecureUpfilePhoto(string path)
        {
            // ASCII decoding turns each byte above 0x7F into '?', while the ASCII markers stay
            // findable; lower-casing makes <SCRIPT match too.
            string content = Encoding.ASCII.GetString(File.ReadAllBytes(path)).ToLower();
            foreach (string mark in new string[] { "<%", "<script", "<?php", "<?=" })
            {
                if (content.IndexOf(mark) >= 0)
                    return false;
            }
            return true;
        }
    }
}
