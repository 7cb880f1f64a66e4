/*
 * Saves files posted from ASP.NET WebForms uploads under a generated or given name, checks their
 * extension and their size in whole kilobytes, and returns a path string, or "1" when the type is
 * rejected and "2" when the file is too large. The FileUpload overloads all reach one worker that
 * writes the original first, because the optional JPEG thumbnail under /UploadFiles/ProImage/s/
 * and the watermarked copy under /UploadFiles/ProImage/syp/ are both read back from that saved
 * file. The HttpPostedFile overloads reach a simpler worker that saves only the original.
 * MakeThumbnail calls NewSize to fit the requested box before its scaling mode runs.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_UpLoadFile
    {
        public static string UploadFile(System.Web.UI.WebControls.FileUpload postedFile)
        {
            // Defaults: the ProImage folder, no size limit, an empty type list (so the
            // decoder-based extension check applies), thumbnail on, no watermark, and mode "H" in
            // a 129 by 79 box.
            return UploadFile(postedFile, "", 0, "", 1, 0, 0, "H", 129, 79, "");
        }

        public static string UploadFile(System.Web.UI.WebControls.FileUpload postedFile, string path)
        {
            return UploadFile(postedFile, path, 0, "", 1, 0, 0, "H", 129, 79, "");
        }

        /// <summary>
        /// size is a limit in kilobytes, where 0 means none; filetype is empty, "default", or a
        /// pipe-separated list of extensions; s == 1 makes a thumbnail; syp == 1 adds the picture
        /// watermark found at the web path WebFilePath_sypf; sType is passed to MakeThumbnail as
        /// its mode.
        /// </summary>
        public static string UploadFile(System.Web.UI.WebControls.FileUpload postedFile, string path, int size,
            string filetype, int s, int sy, int syp, string sType, int SWidth, int SHeight, string WebFilePath_sypf)
        {
            if (postedFile.HasFile)
            {
                var isImg = postedFile.PostedFile.ContentType.ToLower();
                if (!isImg.Contains("image"))
                {
                    MessageBox.Alert("上传的不是图片！", 1);
                }
            }
            try
            {
                var ran = new System.Random();
                // A random number from 0 to 99 is appended to the timestamp, so two uploads in the
                // same second are less likely to get the same name.
                var fm = ran.Next(100).ToString();
                var fileName = postedFile.PostedFile.FileName;
                var fileName2 = Path.GetFileName(postedFile.PostedFile.FileName);
                var exName = Path.GetExtension(postedFile.PostedFile.FileName);
                var filenameonly = Path.GetFileNameWithoutExtension(postedFile.PostedFile.FileName);
                //生成新的文件名
                string fileSName;
                string fileName0;
                string fileName1;
                string fileName3;
                string path2;
                string path2S;
                string path2Sy;
                string path2Syp;
                int fileSize;
                var isupload = false;
                string[] arrSize;

                var nowTime = System.DateTime.Now.ToLocalTime();
                // Colons, hyphens, spaces and slashes are stripped from the culture-formatted
                // local time, then the random number and the original extension follow; a random
                // 42 and ".png" give a name ending in "42.png".
                fileSName = nowTime.ToString().Replace(":", "").Replace("-", "").Replace(" ", "").Replace("/", "") +
                            fm + exName;

                // The thumbnail name carries an "s_" prefix, while fileName1 and fileName3 both
                // equal the plain generated name.
                fileName0 = "s_" + fileSName;
                fileName1 = fileSName;

                fileName3 = fileSName;
                #region 上传文件不带path时写入/UploadFiles/ProImage/，并自动创建各文件夹
                // webPath keeps the web form of the folder for the returned URL, and path is then
                // overwritten with its physical form.
                var webPath = path == "" ? "/UploadFiles/ProImage/" : path;
                path = UrlOper.GetMapPath(webPath);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // The s, sy and syp subfolders are created under ProImage whatever path was given,
                // because the thumbnail and watermark targets are fixed there.
                if (!Directory.Exists(UrlOper.GetMapPath("/UploadFiles/ProImage/")))
                {
                    Directory.CreateDirectory(UrlOper.GetMapPath("/UploadFiles/ProImage/"));
                }

                if (!Directory.Exists(UrlOper.GetMapPath("/UploadFiles/ProImage/s/")))
                {
                    Directory.CreateDirectory(UrlOper.GetMapPath("/UploadFiles/ProImage/s/"));
                }

                if (!Directory.Exists(UrlOper.GetMapPath("/UploadFiles/ProImage/sy/")))
                {
                    Directory.CreateDirectory(UrlOper.GetMapPath("/UploadFiles/ProImage/sy/"));
                }

                if (!Directory.Exists(UrlOper.GetMapPath("/UploadFiles/ProImage/syp/")))
                {
                    Directory.CreateDirectory(UrlOper.GetMapPath("/UploadFiles/ProImage/syp/"));
                }
                #endregion
                // Plain concatenation, so the mapped folder has to end in a separator for the name
                // to land inside it.
                path2 = path + fileName1;
                path2S = UrlOper.GetMapPath("/UploadFiles/ProImage/s/" + fileName0);
                path2Sy = UrlOper.GetMapPath("/UploadFiles/ProImage/sy/" + fileName3);
                path2Syp = UrlOper.GetMapPath("/UploadFiles/ProImage/syp/" + fileName1);

                // Integer division truncates: 1023 bytes counts as 0 KB and 205824 bytes as 201
                // KB.
                fileSize = postedFile.PostedFile.ContentLength/1024;
                if (filetype.Length > 0)
                {
                    if (filetype.ToLower().Equals("default"))
                    {
                        if (exName.ToLower() != ".jpg" && exName.ToLower() != ".png" && exName.ToLower() != ".gif")
                            return "1";
                    }
                    else
                    {
                        //取得所有的文件类型
                        isupload = false;
                        arrSize = filetype.Split('|');
                        foreach (var fl in arrSize)
                        {
                            // The lowercased extension must equal an entry exactly, so entries
                            // need to be lowercase and carry the leading dot, as in ".jpg|.png";
                            // an entry ".JPG" never matches.
                            if (exName.ToLower() == fl)
                                isupload = true;
                        }
                        if (!isupload) return "1"; //文件类型错误
                    }
                }
                else if (!IsImageExtension(exName))
                {
                    return "1"; //文件类型错误
                }

                // With size 200, a 204800-byte file (200 KB) is saved, while a 205824-byte file
                // (201 KB) returns "2" and nothing is written.
                if (size > 0)
                {
                    if (fileSize <= size)
                    {
                        //保存至固定图片（加入缩略图和图片水印）
                        postedFile.PostedFile.SaveAs(path2);
                        var fileurl = string.Empty;

                        #region 缩略图开始

                        //生成缩略图
                        if (s == 1)
                        {
                            // The thumbnail is read from the original that was just saved to
                            // path2.
                            MakeThumbnail(path2, path2S, SWidth, SHeight, sType); //缩略图1，常态
                            // fileurl stays empty when no thumbnail is made, so the result then
                            // begins with "||".
                            fileurl = webPath + fileSName;
                        }

                        #endregion

                        #region 水印开始

                        if (syp == 1)
                        {
                            //图片水印
                            if (!FileSystemObject.IsExist(UrlOper.GetMapPath(WebFilePath_sypf), FsoMethod.File))
                            {
                                MessageBox.Alert("请检查水印图片是否存在", 1);
                            }

                            AddWaterPic(path2, path2Syp, UrlOper.GetMapPath(WebFilePath_sypf));
                            // When a watermark is added, the watermarked copy's URL replaces the
                            // main URL.
                            fileurl = "/UploadFiles/ProImage/syp/" + fileName3;
                        }

                        #endregion

                        // The result takes the form "main URL||thumbnail URL", and the thumbnail
                        // part is appended whether or not s was 1.
                        return fileurl + "||" + "/UploadFiles/ProImage/s/" + fileName0;
                    }
                    return "2"; //文件大小错误
                }

                // Without a size limit, the same save, thumbnail and watermark steps run with no
                // size check.
                postedFile.PostedFile.SaveAs(path2);
                var fileurl_noSize = string.Empty;
                if (s == 1)
                {
                    MakeThumbnail(path2, path2S, SWidth, SHeight, sType); //缩略图

                    #region ContentUploadFile

                    fileurl_noSize = webPath + fileSName;

                    #endregion
                }

                if (syp == 1)
                {
                    //图片水印
                    if (!FileSystemObject.IsExist(UrlOper.GetMapPath(WebFilePath_sypf), FsoMethod.File))
                    {
                        MessageBox.Alert("请检查水印图片是否存在", 1);
                    }
                    AddWaterPic(path2, path2Syp, UrlOper.GetMapPath(WebFilePath_sypf));
                    fileurl_noSize = "/UploadFiles/ProImage/syp/" + fileName1;
                }
                return fileurl_noSize + "||" + "/UploadFiles/ProImage/s/" + fileName0;
            }
            catch (System.Exception ex)
            {
                // Errors are reported through ErrView and end in an empty string, which callers
                // can tell apart from "1" and "2".
                MessageBox.ErrView(ex);
                return string.Empty;
            }
        }

        public static string UploadFile(System.Web.HttpPostedFile postedFile)
        {
            // The worker maps "UploadFiles/" when path is empty, and an empty fileName makes it
            // generate a timestamp name.
            return UploadFile(postedFile, "", 0, "", "");
        }

        public static string UploadFile(System.Web.HttpPostedFile postedFile, string path)
        {
            return UploadFile(postedFile, path, 0, "", "");
        }

        public static string UploadFile(System.Web.HttpPostedFile postedFile, string path, string fileName)
        {
            return UploadFile(postedFile, path, 0, "", fileName);
        }

        public static string UploadFile(System.Web.HttpPostedFile postedFile, string path, int size, string filetype, string fileName)
        {
            var isImg = postedFile.ContentType.ToLower();
            if (!isImg.Contains("image"))
            {
                MessageBox.Alert("上传的不是图片！", 1);
            }
            try
            {
                var ran = new System.Random();
                var fm = ran.Next(100).ToString();
                var fileName2 = postedFile.FileName;
                var fileName3 = Path.GetFileName(postedFile.FileName);
                var exName = Path.GetExtension(postedFile.FileName);
                var filenameonly = Path.GetFileNameWithoutExtension(postedFile.FileName);
                //生成新的文件名
                string fileSName = "";

                // A supplied fileName is used exactly as given, including its extension.
                if (fileName.Length == 0)
                {
                    var nowTime = System.DateTime.Now.ToLocalTime();
                    fileSName = nowTime.ToString().Replace(":", "").Replace("-", "").Replace(" ", "").Replace("/", "") + fm + exName;
                }
                else fileSName = fileName;

                if (path.Length == 0) path = UrlOper.GetMapPath("UploadFiles/");
                else path = UrlOper.GetMapPath(path);

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                var path1 = path + fileSName;
                var fileSize = postedFile.ContentLength / 1024;
                // An explicit filetype is checked against the posted file's extension, but with no
                // filetype the extension of the stored name fileSName is checked, which can differ
                // when a fileName was supplied.
                if (filetype.Length > 0)
                {
                    if (filetype.ToLower().Equals("default"))
                    {
                        if (exName.ToLower() != ".jpg" && exName.ToLower() != ".png" && exName.ToLower() != ".gif")
                            return "1";
                    }
                    else
                    {
                        //取得所有的文件类型
                        var isupload = false;
                        var arrSize = filetype.Split('|');
                        foreach (var fl in arrSize)
                        {
                            if (exName.ToLower() == fl) isupload = true;
                        }
                        if (!isupload) return "1"; //文件类型错误
                    }
                }
                else if (!IsImageExtension(Path.GetExtension(fileSName)))
                {
                    return "1"; //文件类型错误
                }

                if (size > 0)
                {
                    if (fileSize <= size)
                    {
                        postedFile.SaveAs(path1);
                        // Only the stored file name is returned, not its folder or a URL.
                        return fileSName;
                    }
                    return "2";
                }
                postedFile.SaveAs(path1);
                return fileSName;

            }
            catch (System.Exception ex)
            {
                // Unlike the FileUpload worker, this one passes the exception on to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// GDI+ decoders list their extensions as strings like "*.BMP;*.DIB;*.RLE", so ".png" is
        /// turned into "*.PNG" and compared without regard to case; a null or empty extension
        /// returns false.
        /// </summary>
        private static bool IsImageExtension(string extension)
        {
            if (string.IsNullOrEmpty(extension)) return false;
            var pattern = "*" + extension.ToUpperInvariant();
            foreach (var codec in ImageCodecInfo.GetImageDecoders())
            {
                if (codec.FilenameExtension == null) continue;
                foreach (var ext in codec.FilenameExtension.Split(';'))
                {
                    if (ext.Trim().ToUpperInvariant() == pattern) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 创建缩略图
        /// </summary>
        /// <param name="originalImagePath">源图路径（物理路径）</param>
        /// <param name="thumbnailPath">缩略图路径（物理路径）</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <param name="mode">生成缩略图的方式</param>    
        public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
        {
            // Image.FromFile keeps the source file open until the Dispose call in the finally
            // block.
            var originalImage = Image.FromFile(originalImagePath);
            Size newimage;
            // A zero width or height is derived from the other with the source's aspect ratio:
            // with height 79 and an 800 by 600 source, width becomes 79 * 800 / 600 = 105; when
            // both are set, NewSize shrinks the box to fit the source.
            if (width == 0)
            {
                width = height * originalImage.Width / originalImage.Height;
            }
            else if (height == 0)
            {
                height = width * originalImage.Height / originalImage.Width;
            }
            else
            {
                newimage = NewSize(width, height, originalImage.Width, originalImage.Height, 0);
                width = newimage.Width;
                height = newimage.Height;
            }
            var towidth = width;
            var toheight = height;
            var x = 0;
            var y = 0;
            var ow = originalImage.Width;
            var oh = originalImage.Height;
            switch (mode)
            {
                case "HW": //指定高宽缩放（可能变形）				
                    towidth = width;
                    toheight = height;
                    break;
                case "W": //指定宽，高按比例 				
                    toheight = originalImage.Height * width / originalImage.Width;
                    break;
                // Default call traced: 800 by 600 into 129 by 79 gives 129 by 79 from NewSize,
                // then towidth = 800 * 79 / 600 = 105, so the thumbnail is 105 by 79.
                case "H": //指定高，宽按比例
                    towidth = originalImage.Width * height / originalImage.Height;
                    break;
                case "Cut": //指定高宽裁减（不变形）				
                    // Comparing aspect ratios picks which side to crop, centred: for 800 by 600
                    // into 129 by 79, 1.33 is less than 1.63, so ow = 800, oh = 800 * 79 / 129 =
                    // 489 and y = (600 - 489) / 2 = 55.
                    if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                    {
                        oh = originalImage.Height;
                        ow = originalImage.Height * towidth / toheight;
                        y = 0;
                        x = (originalImage.Width - ow) / 2;
                    }
                    else
                    {
                        ow = originalImage.Width;
                        oh = originalImage.Width * height / towidth;
                        y = (originalImage.Height - oh) / 2;
                        x = 0;
                    }
                    break;
                default:
                    break;
            }

            //新建一个bmp图片
            var bitmap = new System.Drawing.Bitmap(towidth, toheight);

            //新建一个画板
            var g = System.Drawing.Graphics.FromImage(bitmap);

            //设置高质量插值法
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;

            //设置高质量,低速度呈现平滑程度
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            //清空画布并以透明背景色填充
            g.Clear(System.Drawing.Color.Transparent);

            //在指定位置并且按指定大小绘制原图片的指定部分
            g.DrawImage(originalImage, new System.Drawing.Rectangle(0, 0, towidth, toheight), new System.Drawing.Rectangle(x, y, ow, oh), System.Drawing.GraphicsUnit.Pixel);

            try
            {
                //以jpg格式保存缩略图
                bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (System.Exception e)
            {
                // A failed save is reported rather than thrown, and the finally block still
                // releases the source, the bitmap and the canvas.
                MessageBox.ErrView(e);
            }
            finally
            {
                originalImage.Dispose();
                bitmap.Dispose();
                g.Dispose();
            }
        }

        //添加水印字符
        public static void AddWater(string Path, string Path_sy, string addText)
        {
            // The text is drawn in 60-point green Verdana at offset (35, 35) on the loaded image,
            // and the result is written to Path_sy.
            Image image = Image.FromFile(Path);
            Graphics g = Graphics.FromImage(image);

            g.DrawImage(image, 0, 0, image.Width, image.Height);

            Font f = new Font("Verdana", 60);
            Brush b = new SolidBrush(Color.Green);

            g.DrawString(addText, f, b, 35, 35);
            g.Dispose();


            image.Save(Path_sy);
            image.Dispose();
        }

        //添加透明图片水印
        public static void AddWaterPic(string Path, string Path_syp, string Path_sypf)
        {
            Image image = Image.FromFile(Path);
            Image copyImage = Image.FromFile(Path_sypf);
            // Graphics.FromImage throws for indexed-pixel images such as many GIFs, and that
            // exception reaches the caller, which in the FileUpload worker means ErrView.
            Graphics g = Graphics.FromImage(image);

            // The watermark is drawn at its natural size in the bottom-right corner: an 800 by 600
            // image with a 120 by 40 mark gets the rectangle (680, 560, 120, 40); a mark larger
            // than the image gets negative offsets.
            g.DrawImage(copyImage, new Rectangle(image.Width - copyImage.Width, image.Height - copyImage.Height, copyImage.Width, copyImage.Height), 0, 0, copyImage.Width, copyImage.Height, GraphicsUnit.Pixel);
            g.Dispose();
            copyImage.Dispose();

            image.Save(Path_syp);
            image.Dispose();
        }

        /// <summary>
        /// 计算新尺寸
        /// </summary>
        /// <param name="width">原始宽度</param>
        /// <param name="height">原始高度</param>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="maxHeight">最大高度</param>
        /// <param name="i">从第几个参数开始计算</param>
        /// <returns></returns>
        public static Size NewSize(int maxWidth, int maxHeight, int width, int height, int i)
        {
            // The first two arguments are the box and the next two are the source size; case 0
            // fits width first and case 1 fits height first.
            double newwidth = 0;
            double newheight = 0;
            var oldwidth = System.Convert.ToInt32(width);
            var oldheight = System.Convert.ToInt32(height);
            var widthnum = System.Convert.ToInt32(maxWidth);
            var heightnum = System.Convert.ToInt32(maxHeight);

            // A source strictly smaller than the box on both sides is returned unchanged, so
            // images are never enlarged; a side equal to the box falls through to the switch.
            if (oldwidth < widthnum && oldheight < heightnum)
            {
                newwidth = oldwidth;
                newheight = oldheight;
                return new Size(System.Convert.ToInt32(newwidth), System.Convert.ToInt32(newheight));
            }
            switch (i)
            {
                // Width 800 into a 129 by 79 box gives 129 by 129 * 600 / 800 = 96.75, clamped to
                // 79; a width that already fits keeps its width and takes the box height, so 100
                // by 200 becomes 100 by 79 without keeping the ratio.
                case 0:
                    if (oldwidth > widthnum)
                    {
                        newwidth = maxWidth;
                        newheight = (newwidth * height) / width;
                        if (newheight > heightnum)
                            newheight = heightnum;
                    }
                    else
                    {
                        newwidth = oldwidth;
                        newheight = heightnum;
                    }
                    break;
                // Height-first mirror of case 0: a height over the box is set to the box height,
                // the width is scaled and capped at the box width, and a height that fits keeps
                // itself while taking the box width.
                case 1:
                    if (oldheight > heightnum)
                    {
                        newheight = maxHeight;
                        newwidth = (newheight * width) / height;
                        if (newwidth > widthnum)
                            newwidth = widthnum;
                    }
                    else
                    {
                        newwidth = widthnum;
                        newheight = oldheight;
                    }
                    break;
            }
            // Convert.ToInt32 rounds a double to the nearest integer, with halves going to the
            // even integer, and any i other than 0 or 1 falls through to a 0 by 0 size.
            return new Size(System.Convert.ToInt32(newwidth), System.Convert.ToInt32(newheight));
        }
    }
}
