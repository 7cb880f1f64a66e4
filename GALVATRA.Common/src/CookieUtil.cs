/*
 * Writes UTF-8 URL-encoded cookies to the current response and reads them back decoded from the
 * current request. The shorter SetCookie overloads fill in a null domain or a one-day expiry and
 * all end in the four-argument version, which RemoveCookie also uses.
 */
using System;
using System.Web;

namespace GALVATRA.Common
{
    public class CookieUtil
    {
        public static void SetCookie(string name, string valu)
        {
            // Expiry is one day from now in server local time.
            SetCookie(name, valu, null, DateTime.Now.AddDays(1f));
        }

        public static void SetCookie(string name, string valu, string domain)
        {
            SetCookie(name, valu, domain, DateTime.Now.AddDays(1f));
        }

        public static void SetCookie(string name, string valu, DateTime expires)
        {
            SetCookie(name, valu, null, expires);
        }

        public static void SetCookie(string name, string valu, string domain, DateTime expires)
        {
            //设置值对象
            HttpCookie objCookie = new HttpCookie(name, HttpUtility.UrlEncode(valu, System.Text.Encoding.UTF8));

            //设置过期时间
            objCookie.Expires = expires;

            // A null or empty domain leaves Domain unset, so the browser scopes the cookie to the
            // host that sent it.
            if (!string.IsNullOrEmpty(domain))
                objCookie.Domain = domain;

            //将HttpCookie对象保存的值保存到客户端机器中
            HttpContext context = HttpContext.Current;
            context.Response.Cookies.Add(objCookie);
        }

        /// <summary>
        /// 取得COOKIE值
        /// </summary>
        /// <param name="name">Cookie名称</param>
        /// <returns>Cookie值，不存在时返回空字符串</returns>
        public static string GetCookie(string name)
        {
            // Starts empty, so a missing cookie and one holding an empty value both return "".
            string res = "";

            HttpContext context = HttpContext.Current;

            //从客户端请求中读取HttpCookie对象
            HttpCookie objCookie = context.Request.Cookies[name];
            if (objCookie != null)
            {
                res = HttpUtility.UrlDecode(objCookie.Value, System.Text.Encoding.UTF8);
            }
            return res;
        }

        public static void RemoveCookie(string name)
        {
            // Overwrites the cookie with an empty value dated one day in the past so the browser
            // discards it; the empty domain means no Domain is set.
            SetCookie(name, "", "", DateTime.Now.AddDays(-1f));
        }
    }
}
