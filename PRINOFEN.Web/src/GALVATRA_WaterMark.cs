/*
 * Stamps a text or image watermark into an image file in place, using System.Drawing and the Cms
 * watermark settings. AddWaterMark redraws the source onto a white bitmap of the same size. It
 * then calls AddWatermarkText or AddWatermarkImage on that canvas according to WaterMarkType and
 * saves the result as a JPEG next to the source. Finally it deletes the source and moves the new
 * file into its place. Both helpers take placement from WaterMarkPos, where 1 to 4 are corners and
 * 5 uses the configured X and Y. Errors are raised through CustomException.ThrowBllException.
 */
using System;
using System.Drawing;
using GALVATRA.Common;
using GALVATRA.Pager;
using System.IO;										 
using GALVATRA.Config;
using MySoft.Data;
using GALVATRA.Model;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace PRINOFEN.Web
{
    public class GALVATRA_WaterMark : Base
    {
        #region 公有相关方法
        /// <summary>
        /// 添加水印
        /// </summary>
        /// <param name="originalImagePath">源图路径（物理路径）</param>
        public void AddWaterMark(string originalImagePath)
        {
            string thumbnailPath = "";
            string str_name = System.IO.Path.GetExtension(originalImagePath);
            // The output name inserts "WaterMark" before the extension, so "/up/a.jpg" becomes
            // "/up/aWaterMark.jpg". Replace acts on every occurrence of the extension text, and
            // both paths are still virtual at this point.
            thumbnailPath = originalImagePath.Replace(str_name, "WaterMark" + str_name);

            // WaterMarkType 1 draws text, 2 draws an image, and any other value re-saves the image
            // with no mark. WaterMarkLight is divided by 100, so a setting of 60 gives an alpha
            // factor of 0.6 in AddWatermarkImage.
            int type = Cms.WaterMarkType;
            //背景图片透明度设置，类型为float型 取值为0.1-1  值越大话图片水印会越模糊 
            float transparence = (Convert.ToSingle(Cms.WaterMarkLight)) / 100;
            originalImagePath = UrlOper.GetMapPath(originalImagePath);
            thumbnailPath = UrlOper.GetMapPath(thumbnailPath);

            System.Drawing.Image img = null;
            try
            {
                img = System.Drawing.Image.FromFile(originalImagePath);
            }
            catch (System.IO.FileNotFoundException)
            {
                CustomException.ThrowBllException("添加水印的源图片未找到。");
            }

            // new Bitmap(width, height) is 32-bit ARGB, so Graphics.FromImage works even when the
            // source uses indexed colors, which it cannot draw on directly; Clear puts white under
            // any transparent source pixels.
            Bitmap tPhoto = new Bitmap(img.Width, img.Height);
            Graphics picture = Graphics.FromImage(tPhoto);
            picture.Clear(System.Drawing.Color.White);//设置背景的透明色
            picture.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;//使绘图质量最高，即消除锯齿
            picture.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;//插值模式为高质量
            picture.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;//复合模式设置为，对颜色进行合成（即将源颜色和背景颜色合成后产生第三种颜色，结果图像是指原图像中的像素被替换的那部分区域的颜色与背景颜色进行合成的结果）
            picture.DrawImage(img, 0, 0, img.Width, img.Height);
            switch (type)
            {
                case 1://文字水印
                   
                    AddWatermarkText(picture, img.Width, img.Height);

                    break;
                case 2://图片水印
                   
                    AddWatermarkImage(picture, img.Width, img.Height, transparence);

                    break;
            }

            try
            {
                try
                {
                    // The output is always JPEG whatever the original extension, and because it
                    // replaces the source file, the stored name keeps the old extension.
                    tPhoto.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                catch (System.ArgumentNullException)
                {
                    CustomException.ThrowBllException("该图像的保存路径未找到。");
                }
            }
            finally
            {
                // Disposal comes before the file operations below, which releases the handle
                // Image.FromFile holds on the source so the source can be deleted.
                tPhoto.Dispose();
                img.Dispose();
                picture.Dispose();
            }

            //对水印优化，使只产生一张图
            FileSystemObject.Delete(originalImagePath, FsoMethod.File);
            // The stamped copy takes the original's path and name.
            string thumbnailPathNew = originalImagePath;
            FileSystemObject.Move(thumbnailPath, thumbnailPathNew, FsoMethod.File);


        }

        #endregion

        #region 私有方法
        /// <summary>
        /// 添加图片水印
        /// </summary>
        /// <param name="picture">绘图画布</param>
        /// <param name="width">图像的宽度</param>
        /// <param name="height">图像的高度</param>
        /// <param name="transparence">图片透明度设置</param>
        void AddWatermarkImage(Graphics picture, int width, int height, float transparence)
        {
            string strTemp = UrlOper.GetMapPath(Cms.WaterMarkPath);

            string strWaterMarkStatus = Cms.WaterMarkPos.ToString();
            // Both custom coordinates are parsed even when WaterMarkPos is not 5, so int.Parse
            // throws FormatException if either setting is not an integer.
            int txtWaterMarketTextPositionX = int.Parse(Cms.TxtWaterMarketTextPositionX);
            int txtWaterMarketTextPositionY = int.Parse(Cms.TxtWaterMarketTextPositionY);

            System.Drawing.Image watermark = null;

            try
            {
                watermark = new Bitmap(strTemp);
            }
            catch (System.ArgumentException)
            {
                CustomException.ThrowBllException("图片水印的路径未找到。");
            }

            ImageAttributes imageAttributes = new ImageAttributes();

            ColorMap colorMap = new ColorMap();
            // Opaque pure green (A255 R0 G255 B0) in the watermark is remapped to fully
            // transparent, so that color works as a see-through key.
            colorMap.OldColor = Color.FromArgb(255, 0, 255, 0);
            colorMap.NewColor = Color.FromArgb(0, 0, 0, 0);
            //图片水印透明度设置
            ColorMap[] remapTable = { colorMap };
            imageAttributes.SetRemapTable(remapTable, ColorAdjustType.Bitmap);
            // This is the identity matrix except for the alpha row, which multiplies each pixel's
            // alpha by transparence; 0.6 makes an opaque pixel 60% opaque.
            float[][] colorMatrixElements = {    new float[]{1.0f,  0.0f,  0.0f,  0.0f, 0.0f},//红色分量
                                                 new float[]{0.0f,  1.0f,  0.0f,  0.0f, 0.0f},//绿色分量
                                                 new float[]{0.0f,  0.0f,  1.0f,  0.0f, 0.0f},//蓝色分量
                                                 new float[]{0.0f,  0.0f,  0.0f,  transparence, 0.0f},//透明度
                                                 new float[]{0.0f,  0.0f,  0.0f,  0.0f, 1.0f}};//变换

            ColorMatrix wmColorMatrix = new ColorMatrix(colorMatrixElements);

            imageAttributes.SetColorMatrix(wmColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            int xPosOfWm = 0;
            int yPosOfWm = 0;
            int WatermarkWidth = 0;
            int WatermarkHeight = 0;
            double scale = 1;

            #region 新增代码
            // A zero WaterMarkPercent falls back to 4 and a zero WaterMarkThumbPercent falls back
            // to 1, which keeps the divisions below from dividing by zero.
            int scaleNumber = Cms.WaterMarkPercent == 0 ? 4 : Cms.WaterMarkPercent;
            int scaleThumbNumber = Cms.WaterMarkThumbPercent == 0 ? 1 : Cms.WaterMarkThumbPercent;
            if (Cms.WaterMarkPercentType == "ManualSet")
            {
                // ManualSet shrinks the watermark by a fixed factor; for example,
                // WaterMarkThumbPercent 3 gives a scale of 1/3.
                scale = 1.0 / Convert.ToDouble(scaleThumbNumber);
            }
            else
            {
                double w1, h1, w2, h2;
                // w1 and h1 use integer division before conversion, so 803 / 4 gives 200.
                w1 = Convert.ToDouble(width / scaleNumber);
                h1 = Convert.ToDouble((height / scaleNumber));
                w2 = Convert.ToDouble(watermark.Width);
                h2 = Convert.ToDouble(watermark.Height);
                // Auto mode keeps the watermark at full size when the image is more than
                // scaleNumber times larger on both sides; otherwise it fits the mark to
                // 1/scaleNumber of the image on the limiting side. For example, with an 800x600
                // image, a 300x100 watermark and scaleNumber 4, 800 is not above 1200 but 600 is
                // above 400, so scale = 200/300 and the mark becomes 200x67. Ties fall through to
                // the aspect comparison.
                if (width > watermark.Width * scaleNumber && height > watermark.Height * scaleNumber)
                    scale = 1;
                else if (width > watermark.Width * scaleNumber && height < watermark.Height * scaleNumber)
                    scale = (double)(h1 / h2);
                else if (width < watermark.Width * scaleNumber && height > watermark.Height * scaleNumber)
                    scale = (double)(w1 / w2);
                else if (width * watermark.Height > height * watermark.Width)
                    scale = h1 / h2;
                else
                    scale = w1 / w2;
            }

            // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 66.67
            // becomes 67.
            WatermarkWidth = Convert.ToInt32(watermark.Width * scale);
            WatermarkHeight = Convert.ToInt32(watermark.Height * scale);
            #endregion



            // The corner cases keep a 10-pixel margin, and case 5 uses the configured point as the
            // mark's top-left corner. A value outside 1 to 5 leaves the mark at 0,0.
            switch (strWaterMarkStatus)
            {
                //左上
                case "1":
                    xPosOfWm = 10;
                    yPosOfWm = 10;
                    break;
                //右上
                case "2":
                    xPosOfWm = width - WatermarkWidth - 10;
                    yPosOfWm = 10;
                    break;
                //右下
                case "4":
                    xPosOfWm = width - WatermarkWidth - 10;
                    yPosOfWm = height - WatermarkHeight - 10;
                    break;
                //左下
                case "3":
                    xPosOfWm = 10;
                    yPosOfWm = height - WatermarkHeight - 10;
                    break;
                //自定义
                case "5":
                    xPosOfWm = txtWaterMarketTextPositionX;
                    yPosOfWm = txtWaterMarketTextPositionY;
                    break;


            }

            try
            {
                // The whole watermark is stretched into the scaled destination rectangle with the
                // color key and alpha matrix applied. Any exception while drawing becomes a BLL
                // exception, and the finally block disposes the watermark and attributes either
                // way.
                picture.DrawImage(watermark, new Rectangle(xPosOfWm, yPosOfWm, WatermarkWidth, WatermarkHeight),
                        0, 0, watermark.Width, watermark.Height,
                        GraphicsUnit.Pixel, imageAttributes);
            }
            catch
            {
                CustomException.ThrowBllException("添加图片水印出现异常。");
            }
            finally
            {
                watermark.Dispose();
                imageAttributes.Dispose();
            }
        }

        /// <summary>
        /// 添加文字水印
        /// </summary>
        /// <param name="picture">绘图画布</param>
        /// <param name="width">图像的宽度</param>
        /// <param name="height">图像的高度</param>  
        void AddWatermarkText(Graphics picture, int width, int height)
        {

            // Reads the text, font and color settings, works out a position, and draws the text
            // twice: a shadow in the border color offset by WaterMarkTextFoneBorder, then the text
            // itself on top.
            string text = Cms.WaterMarkStr;
            string strWaterMarkStatus = Cms.WaterMarkPos.ToString();

            int txtWaterMarketTextPositionX = int.Parse(Cms.TxtWaterMarketTextPositionX);
            int txtWaterMarketTextPositionY = int.Parse(Cms.TxtWaterMarketTextPositionY);

            int waterMarkFontSize = Cms.WaterMarkFontSize;
            string waterMarkFontName = Cms.WaterMarkFontName;
            string waterMarkIsBold = Cms.WaterMarkIsBold;
            string waterMarkFontColor = Cms.WaterMarkFontColor;
            int waterMarkTextFoneBorder = Cms.WaterMarkTextFoneBorder;
            string waterMarkTextFoneBorderColor = Cms.WaterMarkTextFoneBorderColor;

            Font font = null;
            // WaterMarkIsBold holds a FontStyle name; unrecognised values fall back to Regular.
            switch (waterMarkIsBold)
            {
                case "Bold":
                    font = new Font(waterMarkFontName, waterMarkFontSize, FontStyle.Bold);
                    break;
                case "Italic":
                    font = new Font(waterMarkFontName, waterMarkFontSize, FontStyle.Italic);
                    break;
                case "Regular":
                    font = new Font(waterMarkFontName, waterMarkFontSize, FontStyle.Regular);
                    break;
                case "Strikeout":
                    font = new Font(waterMarkFontName, waterMarkFontSize, FontStyle.Strikeout);
                    break;
                case "Underline":
                    font = new Font(waterMarkFontName, waterMarkFontSize, FontStyle.Underline);
                    break;
                default:
                    font = new Font(waterMarkFontName, waterMarkFontSize, FontStyle.Regular);
                    break;
            }


            SizeF crSize = picture.MeasureString(text, font);

            float xpos = 0;
            float ypos = 0;

            // Because StrFormat centers text horizontally, xpos is the center of the text, so left
            // positions add half the text width and right positions subtract it, inside a 1%
            // margin. For example, width 800 and text 100 wide at position 1 gives xpos = 8 + 50 =
            // 58, so the text spans 8 to 108. Bottom positions subtract the full height, since
            // ypos is the top edge.
            switch (strWaterMarkStatus)
            {
                //左上
                case "1":
                    xpos = (float)width * (float).01 + (crSize.Width / 2);
                    ypos = (float)height * (float).01;
                    break;
                //右上
                case "2":
                    xpos = ((float)width * (float).99) - (crSize.Width / 2);
                    ypos = (float)height * (float).01;
                    break;
                //右下
                case "4":
                    xpos = ((float)width * (float).99) - (crSize.Width / 2);
                    ypos = ((float)height * (float).99) - crSize.Height;
                    break;
                //左下
                case "3":
                    xpos = ((float)width * (float).01) + crSize.Width / 2;
                    ypos = ((float)height * (float).99) - crSize.Height;
                    break;
                //自定义
                case "5":
                    xpos = txtWaterMarketTextPositionX;
                    ypos = txtWaterMarketTextPositionY;
                    break;


            }

            StringFormat StrFormat = new StringFormat();
            StrFormat.Alignment = StringAlignment.Center;
            ////设置阴影效果
            System.Drawing.ColorConverter converter = new System.Drawing.ColorConverter();
            // ColorConverter accepts color names such as "Red" or hex values such as "#FF0000".
            Color cc = (System.Drawing.Color)converter.ConvertFromString(waterMarkTextFoneBorderColor);
            SolidBrush semiTransBrush2 = new SolidBrush(cc);
            // The shadow is drawn first, shifted right and down by the border width, so the main
            // text painted afterwards covers all of it except the offset edge.
            picture.DrawString(text, font, semiTransBrush2, xpos + (float)waterMarkTextFoneBorder, ypos + (int)waterMarkTextFoneBorder, StrFormat);


            ////设置文字颜色
            System.Drawing.ColorConverter converter1 = new System.Drawing.ColorConverter();
            Color c = (System.Drawing.Color)converter1.ConvertFromString(waterMarkFontColor);

            SolidBrush semiTransBrush = new SolidBrush(c);
            // Only an ArgumentNullException from the main draw is converted; the finally block
            // frees both brushes, the format and the font.
            try
            {
                picture.DrawString(text, font, semiTransBrush, xpos, ypos, StrFormat);
            }
            catch (System.ArgumentNullException)
            {
                CustomException.ThrowBllException("添加文字水印出现异常。");
            }
            finally
            {
                semiTransBrush.Dispose();
                semiTransBrush2.Dispose();
                StrFormat.Dispose();
                font.Dispose();
            }

        }

        #endregion



    }
}
