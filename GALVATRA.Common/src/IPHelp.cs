namespace GALVATRA.Common
{
    /// <summary>
    /// IP 地址操作类
    /// </summary>
    public class IPHelp
    {
        /// <summary>
        /// 取访问者的 IP 地址
        /// </summary>
        public static string GetIPAddress()
        {
            return BrowserDep.GetBrowserIP();
        }
    }
}
