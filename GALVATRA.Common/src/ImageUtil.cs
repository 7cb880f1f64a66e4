/*
 * Scales, crops and watermarks images with System.Drawing. All four public MakeThumbnail overloads
 * feed one private worker. The worker loads the source from a stream or a file path, works out the
 * output size and source crop rectangle from the ImageMode, redraws with high-quality
 * interpolation and saves a JPEG. AddWaterMark draws text at a chosen corner, and AddWaterPic
 * stamps a second image into the bottom-right corner. Each method writes its result to a separate
 * path.
 */
using System;
using System.Drawing;

namespace GALVATRA.Common
{
    public class ImageUtil
    {
        /// <summary>
        /// Selects how the output size and the drawn part of the source are derived; Width mode
        /// ignores the height argument and Height mode ignores the width argument.
        /// </summary>
        public enum ImageMode
        {
            WidthHeight,//指定高宽缩放模式(可能变形) 
            Width, //指定宽，高按比例 
            Height,//指定高，宽按比例 
            Cut //指定高宽裁减模式，居中缩放 
        }

        /// <summary> 
        /// 生成缩略图 
        /// </summary> 
        /// <param name="imgPath">原始图片/超文本绝对路径</param> 
        /// <param name="width">指定宽度</param> 
        public static void MakeThumbnail(string imgPath, string newPath, int width)
        {
            // A null stream makes the worker read from imgPath; the height of 0 is replaced
            // because Width mode recomputes it from the aspect ratio.
            MakeThumbnail(imgPath,null, newPath, width, 0, ImageMode.Width);
        }

        /// <summary> 
        /// 生成缩略图 
        /// </summary> 
        /// <param name="imgPath">原始图片/超文本绝对路径</param> 
        /// <param name="width">指定宽度</param> 
        /// <param name="height">指定高度</param> 
        /// <param name="mode">缩放模式(ImageMode)</param> 
        public static void MakeThumbnail(string imgPath, string newPath, int width, int height, ImageMode mode)
        {
            MakeThumbnail(imgPath, null, newPath, width, height, mode);
        }

        /// <summary> 
        /// 生成缩略图 
        /// </summary> 
        /// <param name="imgStream">原始图片流(如果不为空,优先使用)</param> 
        /// <param name="width">指定宽度</param> 
        public static void MakeThumbnail(System.IO.Stream imgStream, string newPath, int width)
        {
            // The worker reads the stream whenever it is non-null, so the empty path is only used
            // if a null stream is passed.
            MakeThumbnail("",imgStream, newPath, width, 0, ImageMode.Width);
        }

        /// <summary> 
        /// 生成缩略图 
        /// </summary> 
        /// <param name="imgStream">原始图片流</param> 
        /// <param name="width">指定宽度</param> 
        /// <param name="height">指定高度</param> 
        /// <param name="mode">缩放模式(ImageMode)</param> 
        public static void MakeThumbnail(System.IO.Stream imgStream, string newPath, int width, int height, ImageMode mode)
        {
            MakeThumbnail("",imgStream, newPath, width, height, mode);
        }

        /// <summary>
        /// Shared by all thumbnail overloads: the mode fills in the output size and source
        /// rectangle, then the chosen region is drawn into a new bitmap and saved as JPEG to
        /// newPath.
        /// </summary>
        private static void MakeThumbnail(string imgPath, System.IO.Stream imgStream, string newPath, int width, int height, ImageMode mode)
        {
            Image sourceImage = null;
            try
            {
                // A non-null stream takes precedence over imgPath.
                sourceImage = imgStream != null ? Image.FromStream(imgStream) : Image.FromFile(imgPath);
            }
            catch(Exception ex)
            {
                throw ex;
            }
            if (sourceImage == null)
                return;

            // towidth/toheight size the output bitmap, while x, y, ow and oh mark the source
            // rectangle to draw, defaulting to the whole image.
            int towidth = width;
            int toheight = height;

            int x = 0;
            int y = 0;
            int ow = sourceImage.Width;
            int oh = sourceImage.Height;

            switch (mode)
            {
                case ImageMode.WidthHeight://指定高宽缩放（可能变形）            
                    break;
                case ImageMode.Width://指定宽，高按比例                     
                    // Multiplying before dividing keeps integer precision: an 800x400 source at
                    // width 200 gives 400*200/800 = 100.
                    toheight = sourceImage.Height * width / sourceImage.Width;
                    break;
                case ImageMode.Height://指定高，宽按比例 
                    towidth = sourceImage.Width * height / sourceImage.Height;
                    break;
                case ImageMode.Cut://指定高宽裁减（不变形）                 
                    // Comparing aspect ratios picks the axis to crop. A source wider than the
                    // target keeps its full height and trims the sides; otherwise it keeps its
                    // full width and trims top and bottom. Example: 800x400 into 200x200 gives 2.0
                    // > 1.0, so oh=400, ow=400*200/200=400 and x=(800-400)/2=200, the centred
                    // 400x400 square.
                    if ((double)sourceImage.Width / (double)sourceImage.Height > (double)towidth / (double)toheight)
                    {
                        oh = sourceImage.Height;
                        ow = sourceImage.Height * towidth / toheight;
                        y = 0;
                        x = (sourceImage.Width - ow) / 2;
                    }
                    else
                    {
                        ow = sourceImage.Width;
                        // In Cut mode toheight still equals height, because this case leaves both
                        // target sizes unchanged.
                        oh = sourceImage.Width * height / towidth;
                        x = 0;
                        y = (sourceImage.Height - oh) / 2;
                    }
                    break;
                default:
                    break;
            }

            // The source rectangle is stretched into the full output bitmap, so WidthHeight mode
            // distorts the picture when the two aspect ratios differ.
            Image newImg = new Bitmap(towidth, toheight);
            Graphics g = Graphics.FromImage(newImg);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.Clear(Color.Transparent);
            g.DrawImage(sourceImage, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);

            // The finally block releases the source, the new bitmap and its Graphics whether or
            // not Save throws.
            try
            {
                newImg.Save(newPath, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sourceImage.Dispose();
                newImg.Dispose();
                g.Dispose();
            }
        }

        #region 图片加水印（文字/图片） 

        /// <summary>
        /// Corner used by AddWaterMark for the text; AddWaterPic always uses the bottom-right
        /// corner.
        /// </summary>
        public enum WaterPos
        {
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight
        }

        /// <summary> 
        /// 向图片中添加水印 
        /// </summary> 
        /// <param name="imgPath">图片绝对路径</param> 
        /// <param name="newPath">新图片绝对路径</param> 
        /// <param name="addText">待添加水印文字</param> 
        public static void AddWaterMark(string imgPath, string newPath, string addText)
        {
            // Defaults to a 60-point Verdana font in green at the bottom-right corner.
            AddWaterMark(imgPath, newPath, addText, new Font("Verdana", 60f), Color.Green, ImageUtil.WaterPos.BottomRight);
        }

        /// <summary> 
        /// 向图片中添加文字 
        /// </summary> 
        /// <param name="imgPath">图片绝对路径</param> 
        /// <param name="newPath">新图片绝对路径</param> 
        /// <param name="addText">待添加水印文字</param> 
        public static void AddWaterMark(string imgPath, string newPath, string addText, Font f, Color c, ImageUtil.WaterPos pos)
        {
            Image image = Image.FromFile(imgPath);
            int width = image.Width;
            int height = image.Height;

            // Drawing goes straight onto the loaded image, which is then saved to newPath.
            Graphics gs = Graphics.FromImage(image);
            gs.DrawImage(image, 0, 0, width, height);

            Brush brush = new SolidBrush(c);

            // Here x holds the vertical offset and y the horizontal one, and DrawString receives
            // them as (y, x). Right-hand positions estimate text width as font size times
            // character count: a 60-point font with 5 characters at BottomRight gives y = width -
            // 300 and x = height - 60.
            int x, y;
            switch (pos)
            {
                case ImageUtil.WaterPos.TopLeft:
                    x = 20;
                    y = 20;
                    break;
                case ImageUtil.WaterPos.TopRight:
                    x = 20;
                    y = width - Convert.ToInt32(f.Size) * addText.Length;
                    break;
                case ImageUtil.WaterPos.BottomLeft:
                    x = height - Convert.ToInt32(f.Size);
                    y = 20;
                    break;
                case ImageUtil.WaterPos.BottomRight:
                    x = height - Convert.ToInt32(f.Size);
                    y = width - Convert.ToInt32(f.Size) * addText.Length;
                    break;
                default:
                    x = 20;
                    y = 20;
                    break;
            }
            gs.DrawString(addText, f, brush, y, x);
            gs.Dispose();

            image.Save(newPath);
            image.Dispose();
        }

        /// <summary> 
        /// 向图片中添加图片 
        /// </summary> 
        /// <param name="imgPath">原始图片绝对路径</param> 
        /// <param name="newPath">新图片绝对路径</param> 
        /// <param name="picPath">待添加小图片</param> 
        public static void AddWaterPic(string imgPath, string newPath, string picPath)
        {
            Image image = Image.FromFile(imgPath);
            Image copyImage = Image.FromFile(picPath);
            Graphics g = Graphics.FromImage(image);

            // The overlay is anchored so its bottom-right corner meets the base image's, with no
            // margin; an overlay larger than the base gets a negative origin and is clipped.
            Rectangle r = new Rectangle(image.Width - copyImage.Width, image.Height - copyImage.Height, copyImage.Width, copyImage.Height);

            // The whole overlay is copied at its own pixel size, so it is not scaled.
            g.DrawImage(copyImage, r, 0, 0, copyImage.Width, copyImage.Height, GraphicsUnit.Pixel);
            g.Dispose();
            copyImage.Dispose();

            image.Save(newPath);
            image.Dispose();
        }
        #endregion 
    }
}
