/*
 * Holds shared values for web pages: two static physical paths resolved from configured locations,
 * and a per-instance site configuration read when the object is created.
 */
using GALVATRA.Config;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class Base
    {

        /// <summary>
        /// 文件夹的绝对路径
        /// </summary>
        public static string WPath = UrlOper.GetMapPath(BaseConfigs.InstallDir);
        /// <summary>
        /// This path is resolved once, at the same time as WPath.
        /// </summary>
        public static string WPath1 = UrlOper.GetMapPath(Utils.ApplicationRootPath);




        /// <summary>
        /// 取得系统配置
        /// </summary>
        protected SiteConfigInfo Cms = SiteConfigs.GetConfig();


        public string GetFolderGZ()
        {
            return DTime.GetNow(7);
        }



    }
}
