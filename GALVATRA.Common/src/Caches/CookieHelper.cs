using System;
using System.Web;
using GALVATRA.Common;
using GALVATRA.Config;

namespace GALVATRA.Caches
{
    /// <summary>
    /// Cookie 操作。名称均加上 BaseConfigs.CookieKey 的前缀；AddCookie 的 Cookie 由调用者命名。
    /// </summary>
    public class CookieHelper
    {
        /// <summary>
        /// 读取 Cookie，不存在时返回 null
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static HttpCookie GetCookies(string name)
        {
            return HttpContext.Current.Request.Cookies[BaseConfigs.CookieKey(name)];
        }

        /// <summary>
        /// 读取 Cookie 的值，不存在时返回空字符串
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetCookie(string name)
        {
            return CookieUtil.GetCookie(BaseConfigs.CookieKey(name));
        }

        /// <summary>
        /// 读取 Cookie 的子键值，Cookie 或子键不存在时返回 null
        /// </summary>
        /// <param name="name"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string GetCookie(string name, string key)
        {
            HttpCookie cookie = GetCookies(name);
            return cookie == null ? null : cookie.Values[key];
        }

        /// <summary>
        /// 写 Cookie（一天后过期）
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetCookie(string name, string value)
        {
            CookieUtil.SetCookie(BaseConfigs.CookieKey(name), value);
        }

        /// <summary>
        /// 写 Cookie
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="hours">有效小时数</param>
        public static void SetCookie(string name, string value, int hours)
        {
            CookieUtil.SetCookie(BaseConfigs.CookieKey(name), value, DateTime.Now.AddHours(hours));
        }

        /// <summary>
        /// 设置 Cookie 的过期时间（清空其值），过去的时间即删除
        /// </summary>
        /// <param name="name"></param>
        /// <param name="expires"></param>
        public static void SetCookie1(string name, DateTime expires)
        {
            CookieUtil.SetCookie(BaseConfigs.CookieKey(name), "", expires);
        }

        /// <summary>
        /// 删除 Cookie
        /// </summary>
        /// <param name="name"></param>
        public static void RemoveCookie(string name)
        {
            CookieUtil.RemoveCookie(BaseConfigs.CookieKey(name));
        }

        /// <summary>
        /// 写入调用者建好的 Cookie（名称须已含前缀）
        /// </summary>
        /// <param name="cookie"></param>
        public static void AddCookie(HttpCookie cookie)
        {
            HttpContext.Current.Response.Cookies.Add(cookie);
        }
    }
}
