/*
 * Edits images with System.Drawing and returns the results as JPEG bytes. Most byte-array methods
 * decode the input and draw it onto a new bitmap: scaled, cropped, centred in a frame, overlaid
 * with another image or text, or rotated. They then encode that bitmap as JPEG, at quality 100
 * when GetEncoderInfo finds a JPEG encoder. Most file-path overloads read their source file whole,
 * call the matching byte-array overload and write its result to the destination path. Private
 * helpers turn colour strings, 1–10 opacity levels and size arguments into GDI+ values.
 * MontageImage chains the others: MakeBitmap makes the canvas, CenterImage fits each file into a
 * cell and DrawImage pastes that cell onto the canvas.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
    
namespace GALVATRA.Common
{
    /// <summary>
    /// Holds no state and every member is static, so calls share nothing and each one builds and
    /// disposes its own GDI+ objects.
    /// </summary>
    public class CImage
    {
        #region "EumnMode"
        /// <summary>
        /// 定位方式
        /// </summary>
        public enum PositionMode
        {
            /// <summary>
            /// None has no case of its own anywhere. CenterImage centres it like Middle, and
            /// ImageWatermark puts the mark at (0,0) without the 1% margin. TextWatermark leaves
            /// every band and text coordinate at zero, so it draws an empty band and puts the text
            /// at the top-left corner.
            /// </summary>
            None = 0,
            TopLeft = 1,
            TopRight = 2,
            Middle = 3,
            BottomLeft = 4,
            BottomRight = 5
        }
        /// <summary>
        /// 铺设方式
        /// </summary>
        public enum RangeMode
        {
            Vertical = 0,
            Horizontal = 1
        }
        /// <summary>
        /// 旋转方式
        /// </summary>
        public enum RotateMode
        {
            /// <summary>
            /// 向左旋转90度
            /// </summary>
            TurnLeft = 0,
            /// <summary>
            /// 向右旋转90度
            /// </summary>
            TurnRight = 1,
            /// <summary>
            /// 垂直翻转
            /// </summary>
            TurnVertical = 2,
            /// <summary>
            /// 水平翻转
            /// </summary>
            TurnHorizontal = 3
        }
        #endregion

        #region "CenterImage 固定大小填空居中"
        /// <summary>
        /// Fits the picture inside a fixed Width × Height frame. GetCenterRect shrinks it to fit
        /// while keeping its aspect ratio, or keeps its size if it already fits, and places it
        /// according to Position. The rest of the frame is BackColor, and a one-pixel BorderColor
        /// outline is drawn last, so it lies over the picture.
        /// </summary>
        public static byte[] CenterImage(byte[] ImageBytes, int Width, int Height, string BorderColor, string BackColor, CImage.PositionMode Position)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            System.Drawing.Rectangle SourceRect;
            System.Drawing.Rectangle DestinationRect;

            // The stream is not disposed here because a GDI+ image decoded from a stream needs
            // that stream for as long as the image lives. The two false arguments skip embedded
            // colour management and full validation of the image data.
            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            // A 24-bit RGB target has no alpha channel, so transparent parts of the source blend
            // onto the BackColor fill.
            OutputImg = new System.Drawing.Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);

            SourceRect = new System.Drawing.Rectangle(0, 0, SourceImg.Width, SourceImg.Height);
            DestinationRect = CImage.GetCenterRect(SourceRect, Position, Width, Height);

            OutputMS = new MemoryStream();
            G.CompositingQuality = CompositingQuality.HighQuality;
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            // The fill must come before DrawImage; otherwise the margins left around a picture
            // smaller than the frame would stay unpainted.
            G.FillRectangle(new System.Drawing.SolidBrush(CImage.GetColor(BackColor)), 0, 0, OutputImg.Width, OutputImg.Height);
            // Draws the whole source rectangle into the computed destination rectangle, so GDI+
            // does the scaling with bicubic interpolation.
            G.DrawImage(SourceImg, DestinationRect, SourceRect, System.Drawing.GraphicsUnit.Pixel);
            G.DrawRectangle(new System.Drawing.Pen(new System.Drawing.SolidBrush(CImage.GetColor(BorderColor))), 0, 0, OutputImg.Width, OutputImg.Height);

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            // Quality 100 is the least lossy JPEG setting, and it only reaches the encoder when a
            // JPEG codec is found.
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                // Used when no installed encoder reports the image/jpeg MIME type: the output is
                // still JPEG, but at the encoder's default quality.
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            // ToArray copies the buffer and still works after the stream is closed. The bitmap has
            // already been encoded into it, so disposing the GDI+ objects first loses nothing.
            return OutputMS.ToArray();
        }


        public static void CenterImage(string SourceFileName, int Width, int Height, string BorderColor, string BackColor, CImage.PositionMode Position, string DestinationFileName)
        {
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.CenterImage(ImageBytes, Width, Height, BorderColor, BackColor, Position);
            // WriteAllBytes creates or overwrites the destination, and the output is JPEG whatever
            // extension the destination path has.
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion

        #region "CutImage 按坐标和大小截出图像"

        /// <summary>
        /// Copies a Width × Height region at 1:1 scale. The argument order is Top before Left,
        /// while the rectangle takes Left as x. For example, CutImage(bytes, 10, 20, 100, 50)
        /// copies source columns 20–119 and rows 10–59.
        /// </summary>
        public static byte[] CutImage(byte[] ImageBytes, int Top, int Left, int Width, int Height)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            System.Drawing.Rectangle SourceRect;
            System.Drawing.Rectangle DestinationRect;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            OutputImg = new System.Drawing.Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);

            SourceRect = new System.Drawing.Rectangle(Left, Top, Width, Height);
            DestinationRect = new System.Drawing.Rectangle(0, 0, Width, Height);

            OutputMS = new MemoryStream();
            G.CompositingQuality = CompositingQuality.HighQuality;
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            // White fill first, so any part of the output that the drawn source leaves uncovered
            // stays white.
            G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.White), 0, 0, OutputImg.Width, OutputImg.Height);
            // The source and destination rectangles have the same size, so pixels are copied
            // without scaling.
            G.DrawImage(SourceImg, DestinationRect, SourceRect, System.Drawing.GraphicsUnit.Pixel);

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }


        public static void CutImage(string SourceFileName, int Top, int Left, int Width, int Height, string DestinationFileName)
        {
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.CutImage(ImageBytes, Top, Left, Width, Height);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion

        #region "DrawImage 画入图像"

        /// <summary>
        /// Pastes SubImageBytes at its own size over a copy of ImageBytes, with its top-left corner
        /// at (Left, Top). The result keeps the base image's size, so any part of the sub-image
        /// past the edges is cut off. Alpha 1–10 sets opacity in tenths, and any other value means
        /// half. Pure opaque green (0,255,0) in the sub-image becomes fully transparent, acting as
        /// a colour key.
        /// </summary>
        public static byte[] DrawImage(byte[] ImageBytes, byte[] SubImageBytes, int Alpha, int Top, int Left)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Image SubImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            float sngAlpha;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            SubImg = System.Drawing.Image.FromStream(new MemoryStream(SubImageBytes), false, false);
            OutputImg = new System.Drawing.Bitmap(SourceImg.Width, SourceImg.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);

            OutputMS = new MemoryStream();

            if ((Alpha >= 1) && (Alpha <= 10))
            {
                // Float division: Alpha 3 gives 0.3 and 10 gives 1.0, while 0 or 11 fall through
                // to 0.5 below.
                sngAlpha = Alpha / 10F;
            }
            else
            {
                sngAlpha = 0.5F;
            }

            // Identity colour matrix except for the alpha-to-alpha entry. Red, green and blue pass
            // through unchanged, and each pixel's alpha is multiplied by sngAlpha, so an opaque
            // pixel drawn with Alpha 7 ends with alpha 0.7 × 255.
            float[][] MultiPoint = { 
                new float[] {1, 0, 0, 0, 0},
                new float[] {0, 1, 0, 0, 0},
                new float[] {0, 0, 1, 0, 0},
                new float[] {0, 0, 0, sngAlpha, 0},
                new float[] {0, 0, 0, 0, 1}
            };

            System.Drawing.Imaging.ColorMap Map = new System.Drawing.Imaging.ColorMap();
            // Remap entry: exactly opaque pure green becomes transparent black, so the base image
            // shows through there. Near-greens are not matched.
            Map.OldColor = System.Drawing.Color.FromArgb(255, 0, 255, 0);
            Map.NewColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);

            System.Drawing.Imaging.ColorMap[] Maps = { Map };
            System.Drawing.Imaging.ColorMatrix Matrix = new System.Drawing.Imaging.ColorMatrix(MultiPoint);
            System.Drawing.Imaging.ImageAttributes Attr = new System.Drawing.Imaging.ImageAttributes();

            Attr.SetRemapTable(Maps, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            Attr.SetColorMatrix(Matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // The base image is drawn first at full opacity so the sub-image blends over it.
            G.DrawImage(SourceImg, 0, 0, SourceImg.Width, SourceImg.Height);
            // The destination and source rectangles have the same size, so the sub-image is only
            // offset, not scaled. The ImageAttributes apply the colour key and the opacity here.
            G.DrawImage(SubImg,
                        new System.Drawing.Rectangle(Left, Top, SubImg.Width, SubImg.Height),
                        0, 0, SubImg.Width, SubImg.Height,
                        System.Drawing.GraphicsUnit.Pixel,
                        Attr
            );

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            Attr.Dispose();
            Attr = null;
            SubImg.Dispose();
            SubImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }
        #endregion

        #region "DrawString 画入文字"

        /// <summary>
        /// Writes TextString onto a copy of the image, with the text's layout box starting at
        /// (Left, Top). It uses a regular-style font with an em size of FontSize pixels, coloured
        /// ForeColor at the opacity GetAlpha derives from Alpha. Text that runs past the image
        /// edges is lost.
        /// </summary>
        public static byte[] DrawString(byte[] ImageBytes, string TextString, string FontName, int FontSize, string ForeColor, int Alpha, int Top, int Left)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            System.Drawing.Font StringFont;
            System.Drawing.SizeF StringSize;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            OutputImg = new System.Drawing.Bitmap(SourceImg.Width, SourceImg.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);
            OutputMS = new MemoryStream();

            // GraphicsUnit.Pixel makes FontSize a pixel size, independent of the image's
            // resolution.
            StringFont = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            StringSize = G.MeasureString(TextString, StringFont);

            G.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            G.DrawImage(SourceImg, 0, 0, SourceImg.Width, SourceImg.Height);
            // FromArgb(alpha, colour) keeps ForeColor's RGB and replaces its alpha. For example,
            // Alpha 4 gives 102, so the text is about 40% opaque.
            G.DrawString(TextString, StringFont, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(CImage.GetAlpha(Alpha), CImage.GetColor(ForeColor))), Left, Top);

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }
        #endregion

        #region "GetAlpha 取得Alpha值并转换为系统值"
        private static int GetAlpha(int Alpha)
        {

            /*----------------------------------
            输入 1 - 10    : 颜色分量栏位，越小越透明
                 最终值 0 - 255
            -----------------------------------*/
            if ((Alpha >= 1) && (Alpha <= 10))
            {
                // The cast truncates: 1 gives 25, 3 gives 76 (from 76.5) and 10 gives 255.
                // Out-of-range input gives 125, roughly half opacity, matching the 0.5 that
                // DrawImage uses for the same case.
                return (int)(Alpha * 25.5);
            }
            else
            {
                return 125;
            }
        }
        #endregion

        #region "GetCenterRect 取得置中矩陈"
        /// <summary>
        /// Returns where, and at what size, a picture of Source's size sits in a Width × Height
        /// frame. Only a picture larger than the frame in either direction is shrunk, and it is
        /// shrunk by the smaller of the two ratios so both sides fit. The shrunk side is floored,
        /// so it never exceeds the frame.
        /// </summary>
        private static System.Drawing.Rectangle GetCenterRect(System.Drawing.Rectangle Source, CImage.PositionMode Position, int Width, int Height)
        {

            //-------------------------------
            //固定大小定位坐标
            int X;
            int Y;

            //固定大小，比例调整后大小
            int ZoomWidth;
            int ZoomHeight;

            // A picture that already fits in both directions keeps its native size and is never
            // enlarged. For example, 120×80 in a 200×200 frame stays 120×80 and, when centred,
            // lands at (40,60).
            if ((Source.Width > Width) || (Source.Height > Height))
            {
                double Rw = (double)Width / (double)Source.Width;
                double Rh = (double)Height / (double)Source.Height;
                // Rw > Rh means height is the tighter limit. For example, a 400×800 source in a
                // 200×200 frame gives Rw 0.5 and Rh 0.25, so the height becomes 200 and the width
                // floor(0.25 × 400) = 100.
                if (Rw > Rh)
                {
                    ZoomWidth = (int)Math.Floor((double)(Rh * Source.Width));
                    ZoomHeight = Height;
                }
                else
                {
                    // Reached when width is the tighter limit or the two ratios tie. For example,
                    // 800×600 into 200×200 gives Rw 0.25 and Rh about 0.33, so the result is 200
                    // wide and floor(0.25 × 600) = 150 high.
                    ZoomWidth = Width;
                    ZoomHeight = (int)Math.Floor((double)(Rw * Source.Height));
                }
            }
            else
            {
                ZoomWidth = Source.Width;
                ZoomHeight = Source.Height;
            }

            //-------------------------------
            //定位坐标
            switch (Position)
            {
                case PositionMode.TopLeft:
                    X = 0;
                    Y = 0;
                    break;
                case PositionMode.TopRight:
                    // The picture sits against the right edge of the frame.
                    X = Width - ZoomWidth;
                    Y = 0;
                    break;
                case PositionMode.BottomLeft:
                    X = 0;
                    Y = Height - ZoomHeight;
                    break;
                case PositionMode.BottomRight:
                    // Subtracting the zoomed size from the frame size pins the picture to the
                    // frame's right and bottom edges.
                    X = Width - ZoomWidth;
                    Y = Height - ZoomHeight;
                    break;
                default:
                    // Middle and None both land here. The halving is integer division done before
                    // Math.Floor, so an odd gap rounds down. For example, 800×600 into 200×200
                    // gives X = 0 and Y = (200 − 150) / 2 = 25, and a gap of 51 also gives 25.
                    X = (int)Math.Floor((double)((Width - ZoomWidth) / 2));
                    Y = (int)Math.Floor((double)((Height - ZoomHeight) / 2));
                    break;
            }
            return new Rectangle(X, Y, ZoomWidth, ZoomHeight);
        }
        #endregion

        #region "GetColor 从字符串里取得颜色"
        /// <summary>
        /// A string starting with '#' is parsed by ColorConverter as hex, such as #FF0000; anything
        /// else is looked up as a known colour name such as White. An unknown name yields a colour
        /// whose ARGB components are all 0, and a null string throws at StartsWith.
        /// </summary>
        private static System.Drawing.Color GetColor(string ColorName)
        {
            if (ColorName.StartsWith("#"))
            {
                System.Drawing.ColorConverter CC;
                CC = new System.Drawing.ColorConverter();
                return (System.Drawing.Color)CC.ConvertFromString(ColorName);
            }
            else
            {
                return System.Drawing.Color.FromName(ColorName);
            }
        }
        #endregion

        #region "GetEncoderInfo 取得图像编码信息"
        /// <summary>
        /// Scans the installed GDI+ encoders for one whose MimeType equals TargetMimeType exactly
        /// (ordinal, case-sensitive). It returns the first match, or null when there is none, and
        /// every caller then falls back to ImageFormat.Jpeg.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string TargetMimeType)
        {
            ImageCodecInfo[] Codecs;
            int I;

            Codecs = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (I = 0; I < Codecs.Length; I++)
            {
                if (Codecs[I].MimeType == TargetMimeType)
                {
                    return Codecs[I];
                }
            }
            return null;
        }
        #endregion

        #region "GetZoomRect 依据比例或长度计算大小"
        /// <summary>
        /// A Size above 10 is a target length in pixels for the longer side, with the other side
        /// scaled to keep the aspect ratio. A Size of 10 or less is a scale factor for both sides.
        /// For example, an 800×600 source gives 200×150 with Size 200 and 400×300 with Size 0.5.
        /// Square sources take the second branch, which sets the height to Size. All results are
        /// floored and placed at (0,0).
        /// </summary>
        private static System.Drawing.Rectangle GetZoomRect(System.Drawing.Rectangle Source, double Size)
        {
            if (Size > 10)
            {
                if (Source.Width > Source.Height)
                {
                    return new System.Drawing.Rectangle(0, 0, (int)Math.Floor(Size), (int)Math.Floor((double)(Source.Height * (Size / Source.Width))));
                }
                else
                {
                    return new System.Drawing.Rectangle(0, 0, (int)Math.Floor((double)(Source.Width * (Size / Source.Height))), (int)Math.Floor(Size));
                }
            }
            else
            {
                // Because 10 and below are read as factors, Size 10 makes the image ten times
                // larger. A factor small enough to floor either side to 0 makes the Bitmap
                // constructor in ZoomImage throw.
                return new System.Drawing.Rectangle(0, 0, (int)Math.Floor((double)(Source.Width * Size)), (int)Math.Floor((double)(Source.Height * Size)));
            }
        }

        #endregion

        #region "ImageWatermark 图像水印"

        /// <summary>
        /// Stamps WatermarkBytes at its own size onto a copy of ImageBytes, at a corner or the
        /// centre chosen by Position. Corner placements keep a margin of 1% of the image's width
        /// and height. Opacity and the pure-green colour key are set up the same way as in
        /// DrawImage.
        /// </summary>
        public static byte[] ImageWatermark(byte[] ImageBytes, byte[] WatermarkBytes, int Alpha, PositionMode Position)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Image WatermarkImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            float sngAlpha;

            float pFontX;
            float pFontY;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            WatermarkImg = System.Drawing.Image.FromStream(new MemoryStream(WatermarkBytes), false, false);
            OutputImg = new System.Drawing.Bitmap(SourceImg.Width, SourceImg.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);

            OutputMS = new MemoryStream();

            switch (Position)
            {
                case PositionMode.TopLeft:
                    pFontX = (int)(SourceImg.Width * 0.01F);
                    pFontY = (int)(SourceImg.Height * 0.01F);
                    break;
                case PositionMode.TopRight:
                    // The int casts truncate before the watermark size is subtracted. A mark wider
                    // than 99% of the image gets a negative X and is cut off at the left edge.
                    pFontX = (int)(SourceImg.Width * 0.99F) - WatermarkImg.Width;
                    pFontY = (int)(SourceImg.Height * 0.01F);
                    break;
                case PositionMode.Middle:
                    // WatermarkImg.Width / 2 is integer division. A 1000×800 image with a 200×100
                    // mark gives (400, 350).
                    pFontX = (int)(SourceImg.Width * 0.5F) - WatermarkImg.Width / 2;
                    pFontY = (int)(SourceImg.Height * 0.5F) - WatermarkImg.Height / 2;
                    break;
                case PositionMode.BottomLeft:
                    pFontX = (int)(SourceImg.Width * 0.01F);
                    pFontY = (int)(SourceImg.Height * 0.99F)
                    - WatermarkImg.Height;
                    break;
                case PositionMode.BottomRight:
                    // With the same 1000×800 image and 200×100 mark, X = 990 − 200 = 790 and Y =
                    // 792 − 100 = 692. That leaves margins of 10 pixels on the right and 8 pixels
                    // at the bottom.
                    pFontX = (int)(SourceImg.Width * 0.99F) - WatermarkImg.Width;
                    pFontY = (int)(SourceImg.Height * 0.99F) - WatermarkImg.Height;
                    break;
                default:
                    // None places the mark flush at the origin, with no margin.
                    pFontX = 0;
                    pFontY = 0;
                    break;
            }

            if ((Alpha >= 1) && (Alpha <= 10))
            {
                sngAlpha = Alpha / 10F;
            }
            else
            {
                sngAlpha = 0.5F;
            }

            float[][] MultiPoint = { 
                new float[] {1, 0, 0, 0, 0},
                new float[] {0, 1, 0, 0, 0},
                new float[] {0, 0, 1, 0, 0},
                new float[] {0, 0, 0, sngAlpha, 0},
                new float[] {0, 0, 0, 0, 1}
            };

            System.Drawing.Imaging.ColorMap Map = new System.Drawing.Imaging.ColorMap();
            Map.OldColor = System.Drawing.Color.FromArgb(255, 0, 255, 0);
            Map.NewColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);

            System.Drawing.Imaging.ColorMap[] Maps = { Map };
            System.Drawing.Imaging.ColorMatrix Matrix = new System.Drawing.Imaging.ColorMatrix(MultiPoint);
            System.Drawing.Imaging.ImageAttributes Attr = new System.Drawing.Imaging.ImageAttributes();

            Attr.SetRemapTable(Maps, System.Drawing.Imaging.ColorAdjustType.Bitmap);
            Attr.SetColorMatrix(Matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            G.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            G.DrawImage(SourceImg, 0, 0, SourceImg.Width, SourceImg.Height);
            // pFontX and pFontY already hold whole numbers, so the int casts lose nothing. The
            // ImageAttributes apply the colour key and the opacity to the mark.
            G.DrawImage(WatermarkImg,
                        new System.Drawing.Rectangle((int)pFontX, (int)pFontY, WatermarkImg.Width, WatermarkImg.Height),
                        0, 0, WatermarkImg.Width, WatermarkImg.Height,
                        System.Drawing.GraphicsUnit.Pixel,
                        Attr
            );

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            Attr.Dispose();
            Attr = null;
            WatermarkImg.Dispose();
            WatermarkImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }


        public static void ImageWatermark(string SourceFileName, string WatermarkImage, int Alpha, PositionMode Position, string DestinationFileName)
        {
            // The watermark file is read first, so if both paths are bad, the watermark's error is
            // the one thrown.
            byte[] WatermarkBytes = System.IO.File.ReadAllBytes(WatermarkImage);
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.ImageWatermark(ImageBytes, WatermarkBytes, Alpha, Position);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion

        #region "文字水印"
        /// <summary>
        /// Draws WatermarkText over a BackColor band on a copy of the image, and both band and text
        /// use the opacity GetAlpha derives from Alpha. The text is padded by half the font's line
        /// height, using integer division. For the corner positions the band spans the full image
        /// width and is one line height taller than the measured text. For Middle the band only
        /// wraps the text.
        /// </summary>
        public static byte[] TextWatermark(
                             byte[] ImageBytes,
                             string WatermarkText,
                             string FontName,
                             int FontSize,
                             string ForeColor,
                             string BackColor,
                             int Alpha,
                             PositionMode Position
                         )
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            System.Drawing.Font StringFont;
            System.Drawing.SizeF StringSize;

            float pRectangleX = 0;
            float pRectangleY = 0;
            float pStringX = 0;
            float pStringY = 0;
            float pRectangleW = 0;
            float pRectangleH = 0;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            OutputImg = new System.Drawing.Bitmap(SourceImg.Width, SourceImg.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);
            OutputMS = new MemoryStream();

            StringFont = new System.Drawing.Font(FontName, FontSize, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            // Measuring on the output Graphics keeps the size consistent with what DrawString
            // produces on that surface.
            StringSize = G.MeasureString(WatermarkText, StringFont);

            switch (Position)
            {
                case PositionMode.TopLeft:
                    pRectangleX = 0;
                    pRectangleY = 0;
                    pStringX = StringFont.Height / 2;
                    pStringY = StringFont.Height / 2;
                    pRectangleW = SourceImg.Width;
                    pRectangleH = StringFont.Height + StringSize.Height;
                    break;
                case PositionMode.TopRight:
                    pRectangleX = 0;
                    pRectangleY = 0;
                    pStringX = SourceImg.Width - StringSize.Width - StringFont.Height / 2;
                    pStringY = StringFont.Height / 2;
                    pRectangleW = SourceImg.Width;
                    pRectangleH = StringFont.Height + StringSize.Height;
                    break;
                // Middle centres the text and pads the band by half a line height on every side.
                // For example, 120×24 text with a font Height of 24 on a 400×300 image puts the
                // text at (140, 138) and the band at (128, 126), sized 144×48.
                case PositionMode.Middle:
                    pStringX = (SourceImg.Width - StringSize.Width) / 2;
                    pStringY = (SourceImg.Height - StringSize.Height) / 2;
                    pRectangleX = pStringX - StringFont.Height / 2;
                    pRectangleY = pStringY - StringFont.Height / 2;
                    pRectangleW = StringSize.Width + StringFont.Height;
                    pRectangleH = StringSize.Height + StringFont.Height;
                    break;
                case PositionMode.BottomLeft:
                    pRectangleX = 0;
                    pRectangleY = SourceImg.Height - StringSize.Height - StringFont.Height;
                    pStringX = StringFont.Height / 2;
                    pStringY = SourceImg.Height - StringSize.Height - StringFont.Height / 2;
                    pRectangleW = SourceImg.Width;
                    pRectangleH = StringSize.Height + StringFont.Height;
                    break;
                // For example, take a 400×300 image, a font whose Height is 24 and text measuring
                // 120×24. The band covers y 252 to 300 across the full width, and the text starts
                // at (268, 264), 12 pixels in from the right and bottom edges.
                case PositionMode.BottomRight:
                    pRectangleX = 0;
                    pRectangleY = SourceImg.Height - StringSize.Height - StringFont.Height;
                    pStringX = SourceImg.Width - StringSize.Width - StringFont.Height / 2;
                    pStringY = SourceImg.Height - StringSize.Height - StringFont.Height / 2;
                    pRectangleW = SourceImg.Width;
                    pRectangleH = StringSize.Height + StringFont.Height;
                    break;
            }

            G.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            G.DrawImage(SourceImg, 0, 0, SourceImg.Width, SourceImg.Height);
            // The band is drawn first and the text second, so the text lies on top. Because both
            // brushes share one alpha, a low Alpha makes the text as faint as its background.
            G.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(CImage.GetAlpha(Alpha), CImage.GetColor(BackColor))),
                                                          pRectangleX, pRectangleY, pRectangleW, pRectangleH);
            G.DrawString(WatermarkText, StringFont, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(CImage.GetAlpha(Alpha), CImage.GetColor(ForeColor))), pStringX, pStringY);


            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }

        public static void TextWatermark(string SourceFileName, string WatermarkText, string FontName, int FontSize, string ForeColor, string BackColor, int Alpha, PositionMode Position, string DestinationFileName)
        {
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.TextWatermark(ImageBytes, WatermarkText, FontName, FontSize, ForeColor, BackColor, Alpha, Position);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }

        #endregion

        #region "MakeBitmap 生成空位图"
        /// <summary>
        /// Produces a JPEG of the given size filled with BackColor; MontageImage uses it as its
        /// blank canvas.
        /// </summary>
        public static byte[] MakeBitmap(int Width, int Height, string BackColor)
        {
            MemoryStream OutputMS;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;

            OutputImg = new System.Drawing.Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);
            OutputMS = new MemoryStream();
            G.SmoothingMode = SmoothingMode.HighQuality;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.FillRectangle(new System.Drawing.SolidBrush(CImage.GetColor(BackColor)), 0, 0, OutputImg.Width, OutputImg.Height);

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;

            return OutputMS.ToArray();
        }
        #endregion

        #region "MontageImage 合并成一张图"
        /// <summary>
        /// Lays the files out row by row in a grid of Width × Height cells, with Padding pixels
        /// around and between the cells. A Cols value outside 1 to the file count puts every file
        /// in one row. For example, 5 files with Cols 3, 100×80 cells and Padding 10 give 3 columns
        /// and 2 rows. The canvas is then 3×100 + 4×10 = 340 wide and 2×80 + 3×10 = 190 high.
        /// </summary>
        public static byte[] MontageImage(string[] ImageFiles, int Width, int Height, int Cols, int Padding, string BorderColor, string BackColor)
        {

            int MaxCols;
            int MaxRows;
            int MaxWidth;
            int MaxHeight;

            int R;
            int C;

            byte[] N;
            byte[] D = null;
            MaxCols = ((Cols > 0) && (Cols <= ImageFiles.Length)) ? Cols : ImageFiles.Length;
            // Ceiling makes sure a partly filled last row still gets space.
            MaxRows = (int)(Math.Ceiling((double)ImageFiles.Length / (double)MaxCols));
            MaxWidth = MaxCols * Width + (MaxCols + 1) * Padding;
            MaxHeight = MaxRows * Height + (MaxRows + 1) * Padding;

            // The canvas starts white whatever BackColor is. BackColor only colours the unused
            // part of each cell.
            D = CImage.MakeBitmap(MaxWidth, MaxHeight, "White");

            for (int i = 0; i < ImageFiles.Length; i++)
            {
                // A path that does not exist is skipped but still uses up its index. Its cell
                // stays white, and later files keep their places.
                if (System.IO.File.Exists(ImageFiles[i]))
                {
                    // Each file is fitted into its cell by CenterImage, with BackColor filling the
                    // unused part of the cell and a BorderColor outline around it.
                    N = CImage.CenterImage(System.IO.File.ReadAllBytes(ImageFiles[i]), Width, Height, BorderColor, BackColor, CImage.PositionMode.Middle);
                    // The row is i / MaxCols in integer division, so Floor changes nothing, and
                    // the column is the remainder. In the example above, index 4 is row 1, column
                    // 1, at Top 1×(80+10)+10 = 100 and Left 1×(100+10)+10 = 120.
                    R = (int)(Math.Floor((double)(i / MaxCols)));
                    Math.DivRem(i, MaxCols, out C);

                    int Top = R * (Height + Padding) + Padding;
                    int Left = C * (Width + Padding) + Padding;

                    // Alpha 10 pastes the cell fully opaque. DrawImage's colour key still turns
                    // any pure green pixels in the cell transparent, so the white canvas shows
                    // through there. D is decoded and re-encoded as JPEG for every pasted file.
                    D = CImage.DrawImage(D, N, 10, Top, Left);

                }
            }
            // When no listed file exists, this is the plain white canvas.
            return D;
        }

        public static void MontageImage(string[] SourceFileNames, int Width, int Height, int Cols, int Padding, string BorderColor, string BackColor, string DestinationFileName)
        {
            byte[] OutputBytes = CImage.MontageImage(SourceFileNames, Width, Height, Cols, Padding, BorderColor, BackColor);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion

        #region "RotateImage 旋转图像"
        /// <summary>
        /// Copies the image at native size onto a new bitmap, then rotates or flips that bitmap in
        /// place. A quarter turn swaps the output's width and height. A Mode outside the four cases
        /// returns the image re-encoded but otherwise unchanged.
        /// </summary>
        public static byte[] RotateImage(byte[] ImageBytes, RotateMode Mode)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            Bitmap OutputImg;
            System.Drawing.Graphics G;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            // No pixel format is given, so GDI+ uses its default 32-bit ARGB format. The alpha
            // channel is dropped when the JPEG is written.
            OutputImg = new System.Drawing.Bitmap(SourceImg.Width, SourceImg.Height);
            // Sets the resolution metadata to 72 dpi. The drawing below uses pixel units, so the
            // pixel dimensions are unaffected.
            OutputImg.SetResolution(72, 72);
            G = System.Drawing.Graphics.FromImage(OutputImg);
            OutputMS = new MemoryStream();

            G.SmoothingMode = SmoothingMode.HighQuality;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            G.DrawImage(SourceImg,
                        new Rectangle(new System.Drawing.Point(0, 0), new Size(SourceImg.Width, SourceImg.Height)),
                        0, 0, SourceImg.Width, SourceImg.Height, System.Drawing.GraphicsUnit.Pixel);

            switch (Mode)
            {
                case RotateMode.TurnLeft:
                    // Rotate270 turns 270 degrees clockwise, which is a quarter turn to the left,
                    // so 800×600 becomes 600×800.
                    OutputImg.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
                case RotateMode.TurnRight:
                    // Rotate90 is a quarter turn clockwise.
                    OutputImg.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case RotateMode.TurnVertical:
                    // Rotate180FlipX is the same transform as RotateNoneFlipY, a top-to-bottom
                    // flip.
                    OutputImg.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
                case RotateMode.TurnHorizontal:
                    OutputImg.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;
            }
            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }


        public static void RotateImage(string SourceFileName, RotateMode Mode, string DestinationFileName)
        {
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.RotateImage(ImageBytes, Mode);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion

        #region "StretchImage 拉伸图像"
        /// <summary>
        /// Scales the whole image to exactly Width × Height, ignoring aspect ratio. For example,
        /// 800×600 scaled to 200×200 shrinks the width by a factor of 4 and the height by a factor
        /// of 3.
        /// </summary>
        public static byte[] StretchImage(byte[] ImageBytes, int Width, int Height)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            System.Drawing.Rectangle SourceRect;
            System.Drawing.Rectangle DestinationRect;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);

            SourceRect = new System.Drawing.Rectangle(0, 0, SourceImg.Width, SourceImg.Height);
            DestinationRect = new System.Drawing.Rectangle(0, 0, Width, Height);

            OutputImg = new System.Drawing.Bitmap(DestinationRect.Width, DestinationRect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);
            OutputMS = new MemoryStream();

            G.CompositingQuality = CompositingQuality.HighQuality;
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            G.DrawImage(SourceImg, DestinationRect, SourceRect, System.Drawing.GraphicsUnit.Pixel);

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }

        public static void StretchImage(string SourceFileName, int Width, int Height, string DestinationFileName)
        {
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.StretchImage(ImageBytes, Width, Height);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion

        #region "ZoomImage 等比例缩放图像"
        /// <summary>
        /// Resizes while keeping the aspect ratio, using GetZoomRect. GetZoomRect reads Size as a
        /// pixel length for the longer side when it is above 10, and as a scale factor otherwise.
        /// The output bitmap is exactly the zoomed size, because the rectangle starts at (0,0).
        /// </summary>
        public static byte[] ZoomImage(byte[] ImageBytes, double Size)
        {
            MemoryStream OutputMS;
            System.Drawing.Image SourceImg;
            System.Drawing.Bitmap OutputImg;
            System.Drawing.Graphics G;
            System.Drawing.Rectangle SourceRect;
            System.Drawing.Rectangle DestinationRect;

            SourceImg = System.Drawing.Image.FromStream(new MemoryStream(ImageBytes), false, false);
            SourceRect = new System.Drawing.Rectangle(0, 0, SourceImg.Width, SourceImg.Height);

            DestinationRect = GetZoomRect(SourceRect, Size);

            OutputImg = new System.Drawing.Bitmap(DestinationRect.Width, DestinationRect.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            G = System.Drawing.Graphics.FromImage(OutputImg);
            OutputMS = new MemoryStream();

            G.CompositingQuality = CompositingQuality.HighQuality;
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            G.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
            G.DrawImage(SourceImg, DestinationRect, SourceRect, System.Drawing.GraphicsUnit.Pixel);

            EncoderParameters Paras;
            ImageCodecInfo Codec;

            Paras = new System.Drawing.Imaging.EncoderParameters(1);
            Paras.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.
            Encoder.Quality, 100L);
            Codec = CImage.GetEncoderInfo("image/jpeg");
            if ((Codec != null))
            {
                OutputImg.Save(OutputMS, Codec, Paras);
            }
            else
            {
                OutputImg.Save(OutputMS, ImageFormat.Jpeg);
            }
            Paras.Dispose();
            Paras = null;

            G.Dispose();
            G = null;
            OutputImg.Dispose();
            OutputImg = null;
            SourceImg.Dispose();
            SourceImg = null;
            return OutputMS.ToArray();
        }

        public static void ZoomImage(string SourceFileName, double Size, string DestinationFileName)
        {
            byte[] ImageBytes = System.IO.File.ReadAllBytes(SourceFileName);
            byte[] OutputBytes = CImage.ZoomImage(ImageBytes, Size);
            System.IO.File.WriteAllBytes(DestinationFileName, OutputBytes);
        }
        #endregion
    }
}
