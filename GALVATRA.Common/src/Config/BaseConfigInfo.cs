using System;

namespace GALVATRA.Config
{
    /// <summary>
    /// 系统基本配置信息（~/config/base.config 的内容）
    /// </summary>
    [Serializable]
    public class BaseConfigInfo
    {
        /// <summary>
        /// 系统安装目录，以 / 结尾
        /// </summary>
        public string InstallDir { get; set; }
        /// <summary>
        /// 配置文件目录（相对安装目录）
        /// </summary>
        public string ConfigDir { get; set; }
        /// <summary>
        /// 伪静态配置文件名
        /// </summary>
        public string URLRewriter { get; set; }
        /// <summary>
        /// Cookie 及缓存键的前缀
        /// </summary>
        public string CookieKey { get; set; }
        /// <summary>
        /// Session 键的前缀
        /// </summary>
        public string SessionKey { get; set; }
        /// <summary>
        /// 数据库备份目录，以 / 结尾
        /// </summary>
        public string BackUpSQL { get; set; }
    }
}
