using System;

namespace GALVATRA.Config
{
    /// <summary>
    /// 网站配置信息（~/config/site.config 的内容）
    /// </summary>
    [Serializable]
    public class SiteConfigInfo
    {
        /// <summary>
        /// Cookie 加密密钥
        /// </summary>
        public string Passwordkey { get; set; }
        /// <summary>
        /// 启用的语言：含 2 为中文，含 4 为英文
        /// </summary>
        public string Lanuage { get; set; }

        #region 上传
        /// <summary>
        /// 是否允许上传
        /// </summary>
        public string IsUpload { get; set; }
        /// <summary>
        /// 上传文件最大值（KB）
        /// </summary>
        public string MaxUploadSize { get; set; }
        /// <summary>
        /// 上传目录（相对安装目录）
        /// </summary>
        public string UploadFolder { get; set; }
        /// <summary>
        /// 允许上传的图片扩展名，如 .jpg|.gif
        /// </summary>
        public string UpLoadPic { get; set; }
        /// <summary>
        /// 1 为保留原文件名，否则按时间命名
        /// </summary>
        public string UploadAutoName { get; set; }
        /// <summary>
        /// 图片最大宽度，超出则等比缩小
        /// </summary>
        public int MaxWHSize { get; set; }
        /// <summary>
        /// 缩略图方式：0 为按比例
        /// </summary>
        public string ThumbsCType { get; set; }
        /// <summary>
        /// 缩略图比例
        /// </summary>
        public double ThumbsBL { get; set; }
        #endregion

        #region 水印
        /// <summary>
        /// 水印类型：1 文字，2 图片
        /// </summary>
        public int WaterMarkType { get; set; }
        /// <summary>
        /// 图片水印透明度（0-100）
        /// </summary>
        public int WaterMarkLight { get; set; }
        /// <summary>
        /// 水印图片路径
        /// </summary>
        public string WaterMarkPath { get; set; }
        /// <summary>
        /// 水印位置：1 左上，2 右上，3 左下，4 右下，5 自定义
        /// </summary>
        public int WaterMarkPos { get; set; }
        /// <summary>
        /// 自定义位置 X
        /// </summary>
        public string TxtWaterMarketTextPositionX { get; set; }
        /// <summary>
        /// 自定义位置 Y
        /// </summary>
        public string TxtWaterMarketTextPositionY { get; set; }
        /// <summary>
        /// 图片水印占原图的比例（1/N，0 为 4）
        /// </summary>
        public int WaterMarkPercent { get; set; }
        /// <summary>
        /// 手动设置时水印缩小的比例（1/N，0 为 1）
        /// </summary>
        public int WaterMarkThumbPercent { get; set; }
        /// <summary>
        /// ManualSet 为手动设置水印大小
        /// </summary>
        public string WaterMarkPercentType { get; set; }
        /// <summary>
        /// 水印文字
        /// </summary>
        public string WaterMarkStr { get; set; }
        /// <summary>
        /// 水印文字字号
        /// </summary>
        public int WaterMarkFontSize { get; set; }
        /// <summary>
        /// 水印文字字体
        /// </summary>
        public string WaterMarkFontName { get; set; }
        /// <summary>
        /// 水印文字样式：Bold、Italic、Regular、Strikeout、Underline
        /// </summary>
        public string WaterMarkIsBold { get; set; }
        /// <summary>
        /// 水印文字颜色
        /// </summary>
        public string WaterMarkFontColor { get; set; }
        /// <summary>
        /// 水印文字阴影偏移
        /// </summary>
        public int WaterMarkTextFoneBorder { get; set; }
        /// <summary>
        /// 水印文字阴影颜色
        /// </summary>
        public string WaterMarkTextFoneBorderColor { get; set; }
        #endregion
    }
}
