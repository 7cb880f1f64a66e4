/*
 * Reads the configured product thumbnail size and passes the source and target paths to the upload
 * helper's thumbnail maker in "Cut" mode.
 */
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    /// <summary>
    /// 按固定尺寸生成缩略图
    /// </summary>
    public class GALVATRA_Thumbs
    {
        /// <summary>
        /// 按系统设置的商品缩略图尺寸（SysSetting.xml 的 ThumbSize_Pro，"宽,高"）裁剪生成缩略图
        /// </summary>
        /// <param name="path">源图路径（物理路径）</param>
        /// <param name="thumbsPath">缩略图路径（物理路径）</param>
        public void GetThumbsPath(string path, string thumbsPath)
        {
            string[] size = StringHelper.SplitString(new GALVATRA_SystemData().ThumbSize_Pro, ",");
            // When the setting does not yield exactly two parts, the method makes no thumbnail and
            // reports nothing to the caller.
            if (size.Length == 2)
            {
                GALVATRA_UpLoadFile.MakeThumbnail(path, thumbsPath, TypeCon.StrToInt(size[0]), TypeCon.StrToInt(size[1]), "Cut");
            }
        }
    }
}
