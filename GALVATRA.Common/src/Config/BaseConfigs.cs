using System.IO;
using GALVATRA.Caches;
using GALVATRA.Common;

namespace GALVATRA.Config
{
    /// <summary>
    /// 系统基本配置，读自 ~/config/base.config，读后缓存至 ResetConfig
    /// </summary>
    public class BaseConfigs
    {
        private static BaseConfigInfo m_configinfo;

        /// <summary>
        /// 取得基本配置
        /// </summary>
        /// <returns></returns>
        public static BaseConfigInfo GetBaseConfig()
        {
            if (m_configinfo == null)
            {
                m_configinfo = new Serialize<BaseConfigInfo>().DeserializeField(File.ReadAllText(BUtils.GetMapPath("~/config/base.config")));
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

        /// <summary>
        /// 系统安装目录
        /// </summary>
        public static string InstallDir
        {
            get { return GetBaseConfig().InstallDir; }
        }

        /// <summary>
        /// 配置文件目录
        /// </summary>
        public static string ConfigDir
        {
            get { return GetBaseConfig().ConfigDir; }
        }

        /// <summary>
        /// 伪静态配置文件名
        /// </summary>
        public static string URLRewriter
        {
            get { return GetBaseConfig().URLRewriter; }
        }

        /// <summary>
        /// 数据库备份目录
        /// </summary>
        public static string BackUpSQL
        {
            get { return GetBaseConfig().BackUpSQL; }
        }

        /// <summary>
        /// 加上本站前缀的 Cookie（及缓存）名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string CookieKey(string name)
        {
            return GetBaseConfig().CookieKey + name;
        }

        /// <summary>
        /// 加上本站前缀的 Session 名
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string SessionKey(string name)
        {
            return GetBaseConfig().SessionKey + name;
        }
    }
}
