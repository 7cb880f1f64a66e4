namespace GALVATRA.Pager
{
    /// <summary>
    /// 基本信息类。
    /// </summary>
    public class BaseFields
    {
        /// <summary>
        /// 检查是否序列号
        /// </summary>
        public static bool NeedLicence = true;

        /// <summary>
        /// 系统安装目录。
        /// </summary>
        public static string InstallPath =GALVATRA.Config.BaseConfigs.InstallDir;
        /// <summary>
        /// 配置文件存储目录。
        /// </summary>
        public static string ConfDir =GALVATRA.Config.BaseConfigs.ConfigDir;
        /// <summary>
        /// 伪静态配置文档名称。
        /// </summary>
        public static string URLRewriter = InstallPath + ConfDir + "/" +GALVATRA.Config.BaseConfigs.URLRewriter;
    }
}
