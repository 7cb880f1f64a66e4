/*
 * Saves uploaded images under the configured upload folder and post-processes them with
 * System.Drawing. Processing can resize the file in place, make a thumbnail through ZoomImage and
 * add a watermark through GALVATRA_WaterMark. Each upload entry point validates the file, and then
 * imgsmall writes it to disk and returns its path. Every resize step copies the file to a "_1"
 * temporary, reads the copy, draws a scaled bitmap over the original and deletes the copy. In
 * every flow thumbnails come before watermarks, and rejections call Response.End, which stops the
 * request.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Config;
using System.IO;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_UpLoadPic:Base
    {
        /// <summary>
        /// Carries the candidate name between recursive File_GetName calls. The outermost call
        /// returns whatever the deepest call last wrote here.
        /// </summary>
        private string ScanBy = string.Empty;

        #region 图片处理公共方法
        /// <summary>
        /// 根据指定的最大值生成宽度于高度
        /// </summary>
        /// <param name="MaxWidth">最大值</param>
        /// <param name="MaxHeight">最大值</param>
        /// <param name="Width">原始宽度</param>
        /// <param name="Height">原始高度</param>
        /// <returns></returns>
        private static Size SizeMax(int MaxWidth, int MaxHeight, int Width, int Height)
        {
            // Fits Width x Height inside MaxWidth x MaxHeight while keeping the aspect ratio.
            double newW = 0;
            double newH = 0;
            double a2 = System.Convert.ToInt32(Width);
            double a3 = System.Convert.ToInt32(Height);
            double a0 = System.Convert.ToInt32(MaxWidth);
            double a1 = System.Convert.ToInt32(MaxHeight);
            // An image strictly smaller than the box in both directions keeps its own size.
            // Touching the limit on either side sends it to the ratio branches.
            if ((a2 < a0) && (a3 < a1))
            {
                newW = a2;
                newH = a3;
            }
            else if ((a2 / a3) > (a0 / a1))
            {
                // The image is relatively wider than the box, so the width is pinned. For example,
                // a 400x100 image in a 200x100 box has ratio 4, which is above 2, giving 200 x 50.
                newW = MaxWidth;
                newH = newW * a3 / a2;
            }
            else
            {
                // Otherwise the height is pinned. For example, a 150x120 image in a 200x100 box
                // has ratio 1.25, which is below 2, giving 100 high and 100*150/120 = 125 wide.
                newH = MaxHeight;
                newW = newH * a2 / a3;
            }
            // Convert.ToInt32 rounds the doubles to the nearest whole number, with halves going to
            // even.
            return new Size(System.Convert.ToInt32(newW), System.Convert.ToInt32(newH));
        }

        /// <summary>
        /// 根据指定的最大值生成宽度或高度
        /// </summary>
        /// <param name="MaxWidth">最大宽度</param>
        /// <param name="MaxHeight">最大高度</param>
        /// <param name="Width">原始宽度</param>
        /// <param name="Height">原始高度</param>
        /// <param name="HW">指定比列0为宽度1为高度</param>
        /// <returns></returns>
        public static Size NewSize(int MaxWidth, int MaxHeight, int Width, int Height, int HW)
        {
            // HW 0 pins the width and HW 1 pins the height. The other side follows the aspect
            // ratio and is clipped to its own maximum.
            double newW = 0;
            double newH = 0;
            double a2 = System.Convert.ToInt32(Width);
            double a3 = System.Convert.ToInt32(Height);
            double a0 = System.Convert.ToInt32(MaxWidth);
            double a1 = System.Convert.ToInt32(MaxHeight);
            if ((a2 < a0) && (a3 < a1))
            {
                newW = a2;
                newH = a3;
                return new Size(System.Convert.ToInt32(newW), System.Convert.ToInt32(newH));
            }
            // Any HW other than 0 or 1 falls through with both sides still zero.
            switch (HW)
            {
                case 0:
                    // The width is over its limit. For example, 1000x500 into a 400x300 box gives
                    // 400 x 200, and 200 needs no clipping.
                    if (a2 > a0)
                    {
                        newW = MaxWidth;
                        newH = newW * a3 / a2;
                        if (newH > a1)
                            newH = a1;
                    }
                    else
                    {
                        // The width already fits, so the original width is kept and MaxHeight is
                        // used as the height.
                        newW = a2;
                        newH = a1;
                    }
                    break;
                case 1:
                    if (a3>a1)
                    {
                    newH = MaxHeight;
                    newW = newH * a2 / a3;
                    if (newW > a0)
                        newW = a0;
                    }
                    else
                    {
                        // The height already fits, so MaxWidth is used as the width and the
                        // original height is kept.
                        newW = a0;
                        newH = a3;
                    }
                    break;
            }
            return new Size(System.Convert.ToInt32(newW), System.Convert.ToInt32(newH));
        }

        /// <summary>
        ///  根据指定最大值生成最大宽度或高度
        /// </summary>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="maxHeight">最大高度</param>
        /// <param name="width">原始宽度</param>
        /// <param name="height">原始高度</param>
        /// <returns></returns>
        public static Size NewSize(int maxWidth, int maxHeight, int width, int height)
        {
            // Gives the same result as SizeMax, made public for callers outside the class.
            return SizeMax(maxWidth, maxHeight, width, height);
        }

        /// <summary>
        /// 生成压缩图片
        /// </summary>
        /// <param name="UpLoadPicPath">图片名称</param>
        /// <param name="NewSize">大小调整</param>
        /// <param name="MaxWidth">大小调整后的宽度</param>
        /// <param name="MaxHeight">大小调整后的高度</param>
        /// <param name="BiLi">是否设定比列值</param>
        /// <param name="BiLiValue">比列值</param>
        /// <param name="Thumbs">生成缩略图</param>
        public string GetUpLoadPicPath(string UpLoadPicPath, string FilePicPath, bool WaterMark, bool NewSize, int MaxWidth, int MaxHeight, bool BiLi, int BiLiValue, bool IsFastness, bool Thumbs)
        {
            // Works on an image already saved as UpLoadPicPath under the FilePicPath folder;
            // nothing is uploaded here. This is the virtual path that ZoomImage and AddWaterMark
            // take.
            string PostUrl = BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + UpLoadPicPath;
            //判断使用快速转换或尺寸转换
            if (NewSize || IsFastness)
            {
                // imgsmallalert rewrites the file in place and handles Thumbs and WaterMark
                // itself. The else branch only serves files kept at their saved size.
                return imgsmallalert(UpLoadPicPath, FilePicPath, WaterMark, MaxWidth, MaxHeight, BiLi, BiLiValue, IsFastness,Thumbs);
            }
            else
            {
                if (Thumbs)
                {
                    //生成缩略图
                    ZoomImage(PostUrl);
                }
                if (WaterMark)
                {
                    GALVATRA_WaterMark BLLWaterMark = new GALVATRA_WaterMark();
                    BLLWaterMark.AddWaterMark(PostUrl);
                }
                // The name passed in is returned unchanged.
                return UpLoadPicPath;
            }
        }

        /// <summary>
        /// [上传学员头像用]图片上传函数（）
        /// </summary>
        /// <param name="FilePicName">上传文件流</param>
        /// <param name="FileSize">图片大小</param>
        /// <param name="WaterMark">加水印</param>
        /// <param name="ZoomImage">生成缩略图</param>
        /// <param name="FilePicPath">图片存放路径</param>
        /// <returns></returns>
        public string GetUpLoadPicPath(HttpPostedFile FilePicName, int FileSize, bool WaterMark, bool ZoomImage, string FilePicPath)
        {
            // The upload switch and size limit come from site settings. Cms.MaxUploadSize goes
            // through int.Parse, which throws if it is not a whole number.
            return GetUpLoadPicPath(FilePicName, FileSize, WaterMark, ZoomImage, FilePicPath, TypeCon.StrToBool(Cms.IsUpload), int.Parse(Cms.MaxUploadSize));
        }

        /// <summary>
        /// [Plugins/FCKeditor/editor/plugins/Insertimg.aspx.cs]图片上传函数（）
        /// </summary>
        /// <param name="FilePicName">上传文件流</param>
        /// <param name="FileSize">图片大小</param>
        /// <param name="WaterMark">加水印</param>
        /// <param name="ZoomImage">生成缩略图</param>
        /// <param name="FilePicPath">图片存放路径</param>
        /// <returns></returns>
        public string GetUpLoadPicPath(HttpPostedFile FilePicName, int FileSize, bool WaterMark, bool ZoomImage, string FilePicPath, bool IsUpload, int MaxUploadSize)
        {
            // SendResults ends the response, so the request stops here when uploads are disabled.
            if (!IsUpload)
            {
                SendResults(1, "", "不允许上传图片");
            }
            //取得文件名
            string FileName = System.IO.Path.GetFileName(FilePicName.FileName);
            // FileSize is in KB, and 0 means no limit. For example, 200 rejects files larger than
            // 204800 bytes.
            if (FileSize != 0 && FilePicName.ContentLength > FileSize * 1024)
            {
                SendResults(1, "", "请上传小于" + MaxUploadSize + "KB的文件");
            }
            // The public GetPostUrl saves the file and shrinks it to the configured maximum width.
            // It returns the full virtual path, which is also the form ZoomImage and AddWaterMark
            // expect.
            string PostUrl = GetPostUrl(FilePicName, FilePicPath, UploadMethod.HttpPostedFile);
            if (ZoomImage)
            {
                //生成缩略图
                this.ZoomImage(PostUrl);
            }
            if (WaterMark)
            {
                GALVATRA_WaterMark BLLWaterMark = new GALVATRA_WaterMark();
                BLLWaterMark.AddWaterMark(PostUrl);
            }
            // For HttpPostedFile uploads this is the full virtual path starting at InstallDir.
            return PostUrl;
        }
        /// <summary>
        /// [编辑器调用]图片上传函数（）
        /// </summary>
        /// <param name="FilePicName">上传文件流</param>
        /// <param name="FileSize">图片大小</param>
        /// <param name="WaterMark">加水印</param>
        /// <param name="FilePicPath">图片存放路径</param>
        /// <returns></returns>
        public string GetUpLoadPicPath(HtmlInputFile FilePicName, string FilePicPath, bool WaterMark, bool NewSize, int MaxWidth, int MaxHeight, bool BiLi, int BiLiValue, bool IsFastness, int FileSize, bool IsUpload, bool Thumbs)
        {
            // The checks run in this order: upload switch, empty file name, extension in
            // Cms.UpLoadPic, declared content type, then size. Each failure writes an alert plus
            // window.parent.cancel() and ends the response.
            string FileName = System.IO.Path.GetFileName(FilePicName.PostedFile.FileName);
            string fileEx = System.IO.Path.GetExtension(FilePicName.PostedFile.FileName).ToString();
            if (!IsUpload)
            {
                HttpContext.Current.Response.Write("<script language=javascript>alert('不允许上传图片');window.parent.cancel();</script>");
                HttpContext.Current.Response.End();
            }
            bool flag = false;
            // An empty file name means no file was chosen.
            switch (FileName)
            {
                case "":
                    HttpContext.Current.Response.Write("<script language=javascript>alert('请选择需要上传的文件');window.parent.cancel();</script>");
                    HttpContext.Current.Response.End();
                    break;
            }
            string[] types = Cms.UpLoadPic.Split('|');
            for (int i = 0; i < types.Length; i++)
            {
                // Entries are compared with the extension including its leading dot, ignoring
                // case. The list therefore has to hold values in the form Path.GetExtension
                // returns.
                if (types[i].ToLower() == fileEx.ToLower())
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                HttpContext.Current.Response.Write("<script>alert('上传图片格式只能够是：" + Cms.UpLoadPic + "');window.parent.cancel();</script>");
                HttpContext.Current.Response.End();
            }
            // The ContentType sent by the browser must equal Utils.GetContentType for the
            // extension, ignoring case.
            if ((FilePicName.PostedFile.ContentType.ToLower()) != Utils.GetContentType(fileEx).ToLower())
            {
                HttpContext.Current.Response.Write("<script>alert('上传文件格式不正确');window.parent.cancel();</script>");
                HttpContext.Current.Response.End();
            }
            // FileSize is again in KB, with 0 meaning unlimited.
            if (FileSize != 0 && FilePicName.PostedFile.ContentLength > FileSize * 1024)
            {
                HttpContext.Current.Response.Write("<script>alert('上传图片大小超出了限制');window.parent.cancel();</script>");
                HttpContext.Current.Response.End();
            }
            //判断使用快速转换或尺寸转换
            if (NewSize || IsFastness)
            {
                // The resize path saves the file, overwrites it at the new size and handles the
                // thumbnail and watermark steps itself.
                return GetPostUrl(FilePicName, FilePicPath, WaterMark, MaxWidth, MaxHeight, BiLi, BiLiValue, IsFastness, Thumbs,UploadMethod.HtmlInputFile);
            }
            else
            {
                // For HtmlInputFile uploads imgsmall returns a path relative to the FilePicPath
                // folder. The prefix is added back for the thumbnail and watermark steps, while
                // the caller receives the relative name.
                string PostUrl = imgsmall(FilePicName, FilePicPath, UploadMethod.HtmlInputFile);
                string PostUrlPath = BaseConfigs.InstallDir +  Cms.UploadFolder + "/" + FilePicPath + "/" + PostUrl;
                if (Thumbs)
                {
                    //生成缩略图
                    this.ZoomImage(PostUrlPath);
                }
                if (WaterMark)
                {
                    GALVATRA_WaterMark BLLWaterMark = new GALVATRA_WaterMark();
                    BLLWaterMark.AddWaterMark(PostUrlPath);
                }
                return PostUrl;
            }
        }

        /// <summary>
        /// 生成指定图片的缩略图
        /// </summary>
        /// <param name="file">相对路径</param>
        public void ZoomImage(string file)
        {
            // Takes a virtual path. The thumbnail is written beside the image with "_S" inserted
            // between the two parts that StringHelper.LastSubString returns around the dot.
            string strPath = UrlOper.GetMapPath(file);
            string strThePath = UrlOper.GetMapPath(StringHelper.LastSubString(file, ".", 0) + "_S" + "." + StringHelper.LastSubString(file, ".", 1));
            if(Cms.ThumbsCType=="0")
            {
                CreateImg(strPath, strThePath,System.Convert.ToDouble(Cms.ThumbsBL));
            }else{
                GALVATRA_Thumbs BLLThumbs = new GALVATRA_Thumbs();
                BLLThumbs.GetThumbsPath(strPath, strThePath);
            }
          
        }

        /// <summary>
        /// 图片等比例缩放
        /// </summary>
        /// <param name="path">绝对路径</param>
        /// <param name="destFileName">要头存储的绝对路径</param>
        /// <param name="bili">比例</param>
        public void CreateImg(string path, String destFileName, double bili)
        {
            System.Drawing.Image imgPhoto = System.Drawing.Image.FromFile(path);
            // Both sides are multiplied by bili. For example, 800x600 with 0.5 gives 400x300.
            Size CutPicSize = new Size(System.Convert.ToInt32(imgPhoto.Width * bili), System.Convert.ToInt32(imgPhoto.Height * bili));
            Bitmap TheBitmap = new Bitmap(CutPicSize.Width, CutPicSize.Height);
            Graphics aGraphics = Graphics.FromImage(TheBitmap);
            aGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            aGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // The whole source rectangle is drawn into the whole target, so the picture is
            // stretched exactly to CutPicSize.
            aGraphics.DrawImage(imgPhoto, new Rectangle(0, 0, CutPicSize.Width, CutPicSize.Height), 0, 0, imgPhoto.Width, imgPhoto.Height, GraphicsUnit.Pixel);
            aGraphics.Dispose();
            // The output format follows the extension of the source path, not of destFileName.
            string fileEx = StringHelper.LastSubString(path, ".", 1).ToLower();
            if (fileEx != null)
            {
                switch (fileEx)
                {
                    case "gif":
                        TheBitmap.Save(destFileName, ImageFormat.Gif);
                        break;
                    case "jpg":
                        TheBitmap.Save(destFileName, ImageFormat.Jpeg);
                        break;
                    case "jpeg":
                        TheBitmap.Save(destFileName, ImageFormat.Jpeg);
                        break;
                    case "bmp":
                        TheBitmap.Save(destFileName, ImageFormat.Bmp);
                        break;
                    case "png":
                        TheBitmap.Save(destFileName, ImageFormat.Png);
                        break;
                    case "ico":
                        TheBitmap.Save(destFileName, ImageFormat.Icon);
                        break;
                }
            }
            else
            {
                TheBitmap.Save(destFileName, ImageFormat.Jpeg);
            }
            // Disposing imgPhoto releases the lock that Image.FromFile holds on the source file.
            TheBitmap.Dispose();
            imgPhoto.Dispose();
        }

        /// <summary>
        /// 图片等比例缩放公共方法
        /// </summary>
        /// <param name="UpLoadPicPath">图片名</param>
        /// <param name="FilePicPath">图片存放路径</param>
        /// <param name="WaterMark">加水印</param>
        /// <param name="MaxWidth">调整最大宽度</param>
        /// <param name="MaxHeight">调整最大高度</param>
        /// <param name="BiLi">按比例调整</param>
        /// <param name="BiLiValue">调整最大比列</param>
        /// <param name="IsFastness">快速转换比列</param>
        private string imgsmallalert(string UpLoadPicPath, string FilePicPath, bool WaterMark, int MaxWidth, int MaxHeight, bool BiLi, int BiLiValue, bool IsFastness,bool Thumbs)
        {
             // UpLoadPicPath is read as folder/name.ext relative to FilePicPath. The temporary
             // copy is name_1.ext inside the first folder segment.
             string PostUrl = BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + UpLoadPicPath;
            string[] name = UpLoadPicPath.Split('/');
            // imgname stops at the first dot of the last segment, and the extension used later is
            // the text after that dot. For example, pic.jpg gives pic and jpg.
            string imgname = name[name.Length - 1].Split('.')[0]; //获取名称
            string PostUrlPath = UrlOper.GetMapPath(PostUrl);
            string PostUrlPath2 = UrlOper.GetMapPath(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + name[0] + "/" + imgname + "_1." + name[name.Length - 1].Split('.')[1]);
            // Image.FromFile keeps its file locked until disposed. Reading from a copy lets the
            // resized bitmap be saved over the original path.
            if (File.Exists(PostUrlPath))
            {
                File.Copy(PostUrlPath, PostUrlPath2);
            }
            System.Drawing.Image image = System.Drawing.Image.FromFile(PostUrlPath2);
            Size newSize = new Size();
            // BiLi scales to BiLiValue percent through SizeMax, using a box of image size times
            // BiLiValue / 100 with integer division. For example, 800x600 at 50 gives a 400x300
            // box and a 400x300 result. IsFastness takes MaxWidth x MaxHeight exactly. Otherwise
            // the image is fitted into that box keeping its ratio.
            if (BiLi)
            {
                ////执行按比例缩小
                newSize = NewSize(image.Width * BiLiValue / 100, image.Height * BiLiValue / 100, image.Width, image.Height);
            }
            else if (IsFastness)
            {
                ////指定高宽缩放（可能变形）
                newSize.Width = MaxWidth;
                newSize.Height = MaxHeight;
            }
            else
            {
                ////按比例缩放
                newSize = NewSize(MaxWidth, MaxHeight, image.Width, image.Height);
            }
            // The target bitmap is exactly newSize. Drawing the full source into it scales the
            // picture, and only the IsFastness mode can change the aspect ratio.
            Bitmap TheBitmap = new Bitmap(newSize.Width, newSize.Height);
            Graphics aGraphics = Graphics.FromImage(TheBitmap);
            aGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            aGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            aGraphics.DrawImage(image, new Rectangle(0, 0, newSize.Width, newSize.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            aGraphics.Dispose();
            // The format is chosen from that extension, and unknown extensions are saved as JPEG.
            string fileEx = name[name.Length - 1].Split('.')[1].ToLower();
            if (fileEx != null)
            {
                switch (fileEx)
                {
                    case "gif":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Gif);
                        break;
                    case "jpg":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
                        break;
                    case "jpeg":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
                        break;
                    case "bmp":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Bmp);
                        break;
                    case "png":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Png);
                        break;
                    case "ico":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Icon);
                        break;
                    default:
                        TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
                        break;
                }
            }
            else
            {
                TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
            }
            TheBitmap.Dispose();
            image.Dispose();
            // The copy can only be deleted now, after image.Dispose has released it.
            if (File.Exists(PostUrlPath2))
            {
                File.Delete(PostUrlPath2);
            }
            //是否生成缩略图
            if (Thumbs)
            {
                // The thumbnail is taken from the resized file before the watermark step runs.
                ZoomImage(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + UpLoadPicPath);
            }
            //是否添加水印
            if (WaterMark)
            {
                GALVATRA_WaterMark BLLWaterMark = new GALVATRA_WaterMark();
                BLLWaterMark.AddWaterMark(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + UpLoadPicPath);
            }
            // The name passed in is returned unchanged; the file on disk now holds the resized
            // image.
            return UpLoadPicPath;
        }

        /// <summary>
        /// 图片专用上传函数（Controls/CallBack.aspx）
        /// </summary>
        /// <param name="FilePicName"></param>
        /// <param name="MaxWidth"></param>
        /// <param name="MaxHeight"></param>
        /// <param name="WaterMark"></param>
        /// <param name="BiLi"></param>
        /// <param name="BiLiValue"></param>
        /// <param name="IsFastness"></param>
        /// <param name="Thumbs"></param>
        private string GetPostUrl(object FilePicName, string FilePicPath, bool WaterMark, int MaxWidth, int MaxHeight, bool BiLi, int BiLiValue, bool IsFastness,bool Thumbs, UploadMethod uploadmehod)
        {
            // imgsmall saves the upload first. The following lines treat its result as relative to
            // FilePicPath, which is the form returned for HtmlInputFile uploads.
            string PostUrl = imgsmall(FilePicName, FilePicPath, uploadmehod);
            //获取到原图绝对路径做为原图参数
            string PostUrlPath = UrlOper.GetMapPath(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + PostUrl);
            //获取到非缩略的图路径
            string PostUrlPath2 = StringHelper.LastSubString(PostUrlPath, ".", 0) + "_1" + "." + StringHelper.LastSubString(PostUrlPath, ".", 1);
            //把原图copy到新的路径
            if (File.Exists(PostUrlPath))
            {
                // This uses the same copy-then-overwrite order as imgsmallalert, because the open
                // image keeps its source file locked.
                File.Copy(PostUrlPath, PostUrlPath2);
            }
            System.Drawing.Image image = System.Drawing.Image.FromFile(PostUrlPath2);
            Size newSize = new Size();
            // The three sizing modes match imgsmallalert: BiLi percent, IsFastness exact size, or
            // a ratio-preserving fit into MaxWidth x MaxHeight.
            if (BiLi)
            {
                ////执行按比例缩小
                newSize = NewSize(image.Width * BiLiValue / 100, image.Height * BiLiValue / 100, image.Width, image.Height);
            }
            else if (IsFastness)
            {
                ////指定高宽缩放（可能变形）
                newSize.Height = MaxHeight;
                newSize.Width = MaxWidth;
            }
            else
            {
                ////按比例缩放
                newSize = NewSize(MaxWidth, MaxHeight, image.Width, image.Height);
            }
            Bitmap TheBitmap = new Bitmap(newSize.Width, newSize.Height);
            Graphics aGraphics = Graphics.FromImage(TheBitmap);
            aGraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            aGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            aGraphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            aGraphics.DrawImage(image, new Rectangle(0, 0, newSize.Width, newSize.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            aGraphics.Dispose();
            // Here the extension is taken from the saved file's full path, and unknown extensions
            // are written as JPEG.
            string fileEx = StringHelper.LastSubString(PostUrlPath, ".", 1).ToLower();
            if (fileEx != null)
            {
                switch (fileEx)
                {
                    case "gif":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Gif);
                        break;
                    case "jpg":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
                        break;
                    case "jpeg":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
                        break;
                    case "bmp":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Bmp);
                        break;
                    case "png":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Png);
                        break;
                    case "ico":
                        TheBitmap.Save(PostUrlPath, ImageFormat.Icon);
                        break;
                    default:
                        TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
                        break;
                }
            }
            else
            {
                TheBitmap.Save(PostUrlPath, ImageFormat.Jpeg);
            }
            TheBitmap.Dispose();
            image.Dispose();
            //删除临时文件
            if (File.Exists(PostUrlPath2))
            {
                // The temporary copy is removed only after the image has been disposed.
                File.Delete(PostUrlPath2);
            }
            //生成缩略图
            if (Thumbs)
            {
                ZoomImage(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + PostUrl);
            }
            //给图片添加水印信息
            if (WaterMark)
            {
                GALVATRA_WaterMark BLLWaterMark = new GALVATRA_WaterMark();
                BLLWaterMark.AddWaterMark(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + PostUrl);
            }
            // Returns imgsmall's relative name, not the mapped disk path.
            return PostUrl;
        }

        /// <summary>
        /// 生成压缩图片
        /// </summary>
        public string GetPostUrl(object FilePicName,string FilePicPath, UploadMethod uploadmehod)
        {
            // FilePicName is cast according to uploadmehod, so an object of the other kind throws
            // InvalidCastException.
            string filename = string.Empty;
            if (uploadmehod == UploadMethod.HttpPostedFile)
            {
                filename = ((HttpPostedFile)FilePicName).FileName;
            }
            else
            {
                filename = ((HtmlInputFile)FilePicName).PostedFile.FileName;
            }
            string FileName = System.IO.Path.GetFileName(filename);
            // An empty name means no file was picked, and SendResults ends the request.
            switch (FileName)
            {
                case "":
                    SendResults(1, "", "请选择需要上传的文件");
                    break;
            }
            //生成图片文件路径
            string PostUrl = imgsmall(FilePicName, FilePicPath, uploadmehod);
            // For HttpPostedFile uploads imgsmall returns the full virtual path, so it maps
            // straight to disk here.
            string PostUrlPath = UrlOper.GetMapPath(PostUrl);
            //获取到非缩略的图路径
            string PostUrlPath2 = UrlOper.GetMapPath(StringHelper.LastSubString(PostUrl, ".", 0) + "_1" + "." + StringHelper.LastSubString(FileName, ".", 1));
            //把原图copy到新的路径
            if (File.Exists(PostUrlPath))
            {
                File.Copy(PostUrlPath, PostUrlPath2);
            }
            System.Drawing.Image image = System.Drawing.Image.FromFile(PostUrlPath2);
            double resizeBl = 0;
            // Only images wider than Cms.MaxWHSize are shrunk, using the width ratio for both
            // sides. For example, a limit of 600 with a 1200x900 image gives factor 0.5 and
            // 600x450.
            if (image.Width > System.Convert.ToDouble(Cms.MaxWHSize))
            {
                resizeBl = System.Convert.ToDouble(Cms.MaxWHSize) / image.Width;
            }
            else//宽度不超过最大值时不处理直接返回
            {
                // The image is disposed before the copy is deleted, because it holds a lock on
                // that file.
                image.Dispose();
                if (File.Exists(PostUrlPath2))
                {
                    File.Delete(PostUrlPath2);
                }
                return PostUrl;
            }
            // CreateImg reads the copy and writes the scaled image over the original path.
            CreateImg(PostUrlPath2, PostUrlPath, resizeBl);
            image.Dispose();
            //删除临时文件
            if (File.Exists(PostUrlPath2))
            {
                File.Delete(PostUrlPath2);
            }
            return PostUrl;
        }

        /// <summary>
        /// 生成压缩图片和原图片
        /// </summary>
        private string imgsmall(object FilePicName, string FilePicPath, UploadMethod uploadmehod)
        {
            string filename = string.Empty;
            if (uploadmehod == UploadMethod.HttpPostedFile)
            {
                filename = ((HttpPostedFile)FilePicName).FileName;
            }
            else
            {
                filename = ((HtmlInputFile)FilePicName).PostedFile.FileName;
            }
            // fileEx keeps its leading dot and is lowercased. For example, photo.JPG gives .jpg.
            string baseName = System.IO.Path.GetFileNameWithoutExtension(filename);//获取文件名
            string fileEx = System.IO.Path.GetExtension(filename).ToLower();//获取文件后缀扩展名
            // These script and server-page extensions are refused outright. The match is made on
            // the extension with its dot removed.
            string strc = "asp|asa|aspx|asmx|axd|cdx|cer|php|php2|php3|php4|php5|shtml|shtm|jsp|cgi";
            //判断是否为系统禁止上传类型
            if (StringHelper.FoundCharInArr(strc, fileEx.Replace(".", ""), "|"))
            {
                // HttpPostedFile callers get the CKEditor callback and others get the
                // alert-and-cancel script. Both end the request before anything is saved.
                if (uploadmehod == UploadMethod.HttpPostedFile)
                {
                    SendResults(1, "", "上传文件类型不对！不能上传危险类型！");
                }
                else
                {
                    SendResults("上传文件类型不对！不能上传危险类型！");
                }
            }
            //判断是否为允许上传的图片类型
            bool allowed = false;
            // Each Cms.UpLoadPic entry is compared with the dotted, lowercased extension.
            string[] types = Cms.UpLoadPic.Split('|');
            for (int i = 0; i < types.Length; i++)
            {
                if (types[i].ToLower() == fileEx)
                {
                    allowed = true;
                    break;
                }
            }
            if (!allowed)
            {
                if (uploadmehod == UploadMethod.HttpPostedFile)
                {
                    SendResults(1, "", "上传图片格式只能够是：" + Cms.UpLoadPic);
                }
                else
                {
                    SendResults("上传图片格式只能够是：" + Cms.UpLoadPic);
                }
            }
            // The GetFolderGZ value is appended straight to the mapped upload path, and the
            // directory is created if it is missing.
            string TheFolder = GetFolderGZ();
            string DirecoryPath = UrlOper.GetMapPath(BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/") + TheFolder;
            if (!Directory.Exists(DirecoryPath))
            {
                Directory.CreateDirectory(DirecoryPath);
            }
            // File_GetName decides the base name; the extension is added separately below.
            string TheName = File_GetName(DirecoryPath, baseName, fileEx, 0);

            // This is the full disk path the upload is saved to.
            string strWybk = DirecoryPath + TheName + fileEx;
            if (uploadmehod == UploadMethod.HttpPostedFile)
            {
                ((HttpPostedFile)FilePicName).SaveAs(strWybk);//保存文件
                // The two upload kinds return different forms. HttpPostedFile gets the full
                // virtual path from InstallDir, while HtmlInputFile gets only the part below
                // FilePicPath. The callers above build their paths from those forms.
                return BaseConfigs.InstallDir + Cms.UploadFolder + "/" + FilePicPath + "/" + TheFolder + TheName + fileEx;  //返回文件保存的图片路径
            }
            else
            {
                ((HtmlInputFile)FilePicName).PostedFile.SaveAs(strWybk);//保存文件
                return TheFolder + TheName + fileEx;  //返回文件保存的图片路径
            }
        }

        /// <summary>
        /// 取得文件名
        /// </summary>
        /// <param name="dirPath">存放目录</param>
        /// <param name="baseName">原文件名</param>
        /// <param name="fileEx">扩展名</param>
        /// <param name="index">序号</param>
        /// <returns></returns>
        private string File_GetName(string dirPath, string baseName, string fileEx, int index)
        {
            // A UploadAutoName of 1 keeps the uploaded base name, adding _1, _2 and so on while a
            // file with that name and extension exists in dirPath. Any other value uses
            // GALVATRAPage.GetFileName.
            if (TypeCon.StrToInt(Cms.UploadAutoName) == 1)
            {
                ScanBy = baseName;
                if (index != 0)
                {
                    ScanBy = baseName + "_" + index;
                }
                if (File.Exists(dirPath + ScanBy + fileEx))
                {
                    // The recursive call's return value is not read. The deepest call leaves the
                    // free name in ScanBy, and this call then returns it. For example, with
                    // photo.jpg and photo_1.jpg present, the result is photo_2.
                    File_GetName(dirPath, baseName, fileEx, index + 1);
                }
                return ScanBy;
            }
            else
            {
                return GALVATRAPage.GetFileName();
            }

        }
        #endregion

        #region CKEditor上传使用公共方法
        public void SendResults(int errorNumber, string fileUrl, string customMsg)
        {
            // Clear drops any output already buffered, so the reply holds only this script. The
            // script calls window.parent.CKEDITOR.tools.callFunction with errorNumber, fileUrl and
            // the message. Single quotes in the message are escaped so the JavaScript string stays
            // intact, and Response.End stops the request so the caller does not continue.
            HttpContext.Current.Response.Clear();
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">");
            HttpContext.Current.Response.Write("window.parent.CKEDITOR.tools.callFunction(" + errorNumber + ",'" + fileUrl + "','" + customMsg.Replace("'", "\\'") + "') ;");
            HttpContext.Current.Response.Write("</script>");
            HttpContext.Current.Response.End();
        }
        #endregion

        #region 编辑器上传使用公共方法
        /// <summary>
        /// 弹出警告信息
        /// </summary>
        /// <param name="customMsg"></param>
        public void SendResults(string customMsg)
        {
            // The script shows an alert and calls window.parent.cancel(). Response.End then stops
            // the request, so the calling method never reaches its next line.
            HttpContext.Current.Response.Write("<script>alert('" + customMsg + "');window.parent.cancel();</script>");
            HttpContext.Current.Response.End();
        }
        #endregion
    }


}
