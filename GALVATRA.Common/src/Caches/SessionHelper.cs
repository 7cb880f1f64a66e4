using GALVATRA.Common;
using GALVATRA.Config;

namespace GALVATRA.Caches
{
    /// <summary>
    /// Session 操作。名称均加上 BaseConfigs.SessionKey 的前缀。
    /// </summary>
    public class SessionHelper
    {
        /// <summary>
        /// 读取 Session，不存在时返回 null
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetS(string name)
        {
            return Current.Session(BaseConfigs.SessionKey(name));
        }
    }
}
