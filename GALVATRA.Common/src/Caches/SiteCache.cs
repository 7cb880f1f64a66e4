using System;
using System.Web;
using System.Web.Caching;

namespace GALVATRA.Caches
{
    /// <summary>
    /// 网站缓存（HttpRuntime.Cache）
    /// </summary>
    public class SiteCache
    {
        /// <summary>
        /// 读取缓存，不存在时返回 null
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static object Get(string key)
        {
            return HttpRuntime.Cache.Get(key);
        }

        /// <summary>
        /// 写入不过期的缓存，返回写入的对象
        /// </summary>
        /// <param name="key"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object SCache(string key, object obj)
        {
            SetCache(key, obj, Cache.NoAbsoluteExpiration, Cache.NoSlidingExpiration);
            return obj;
        }

        /// <summary>
        /// 写入缓存
        /// </summary>
        /// <param name="key"></param>
        /// <param name="obj"></param>
        /// <param name="absoluteExpiration">绝对过期时间</param>
        /// <param name="slidingExpiration">相对过期时间</param>
        public static void SetCache(string key, object obj, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            HttpRuntime.Cache.Insert(key, obj, null, absoluteExpiration, slidingExpiration);
        }

        /// <summary>
        /// 删除缓存，返回是否删除了一项
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool Remove(string key)
        {
            return HttpRuntime.Cache.Remove(key) != null;
        }
    }
}
