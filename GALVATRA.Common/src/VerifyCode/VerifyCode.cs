using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;
using GALVATRA.Caches;
using GALVATRA.Common;
using GALVATRA.Config;

namespace GALVATRA.VerifyCode
{
    /// <summary>
    /// 验证码：随机生成验证码，按 GALVATRAPage.CheckValidateCode 的比对方式（小写后 SHA1）存入
    /// Session[BaseConfigs.SessionKey("validate_code")]，并把验证码图片（PNG）输出到当前响应
    /// </summary>
    public class VerifyCode
    {
        /// <summary>
        /// 生成验证码并输出图片
        /// </summary>
        /// <param name="codeType">字符类型（站内只用 2：数字和字母，由 StringUtil.RandomCode 生成）</param>
        /// <param name="length">字符个数</param>
        /// <param name="lines">干扰线条数</param>
        public void DrawImage(int codeType, int length, int lines)
        {
            string code = StringUtil.RandomCode(length);
            // A Guid-based seed gives different sequences even when instances are created in the
            // same clock tick.
            Random rnd = new Random(Guid.NewGuid().GetHashCode());
            HttpContext context = HttpContext.Current;
            // The code is lowercased before hashing so the check ignores case. The key must match
            // the one used by the checker.
            context.Session[BaseConfigs.SessionKey("validate_code")] = BUtils.Encrypt(code.ToLower(), 0);

            // Each character takes 14 px, plus a 10 px margin. A 4-char code gives a 66 x 24
            // image.
            using (Bitmap image = new Bitmap(length * 14 + 10, 24))
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(FontFamily.GenericSansSerif, 13, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                for (int i = 0; i < lines; i++)
                {
                    g.DrawLine(Pens.Silver, rnd.Next(image.Width), rnd.Next(image.Height), rnd.Next(image.Width), rnd.Next(image.Height));
                }
                for (int i = 0; i < code.Length; i++)
                {
                    // x is 5 + 14i, and y jitters randomly from 0 to 3.
                    g.DrawString(code[i].ToString(), font, Brushes.DarkBlue, 5 + i * 14, rnd.Next(4));
                }
                g.DrawRectangle(Pens.Gray, 0, 0, image.Width - 1, image.Height - 1);
                image.Save(ms, ImageFormat.Png);
                // ClearContent drops any buffered output so the response body is only the PNG.
                context.Response.ClearContent();
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(ms.ToArray());
            }
        }
    }
}
