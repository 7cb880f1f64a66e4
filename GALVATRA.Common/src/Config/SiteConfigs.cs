/*
 * Reads site.config once into a static SiteConfigInfo, so every caller shares that one object
 * until ResetConfig clears it and the next GetConfig reads the file again.
 */
using System.IO;
using GALVATRA.Caches;
using GALVATRA.Common;

namespace GALVATRA.Config
{
    /// <summary>
    /// 网站配置，读自 ~/config/site.config，读后缓存至 ResetConfig
    /// </summary>
    public class SiteConfigs
    {
        private static SiteConfigInfo m_configinfo;

        /// <summary>
        /// 取得网站配置
        /// </summary>
        /// <returns></returns>
        public static SiteConfigInfo GetConfig()
        {
            if (m_configinfo == null)
            {
                // File.ReadAllText throws if the file is missing; m_configinfo then stays null and
                // the next call tries again.
                m_configinfo = new Serialize<SiteConfigInfo>().DeserializeField(File.ReadAllText(BUtils.GetMapPath("~/config/site.config")));
            }
            return m_configinfo;
        }

        /// <summary>
        /// 清除缓存的配置，下次使用时重新读取文件
        /// </summary>
        public static void ResetConfig()
        {
            m_configinfo = null;
        }
    }
}
