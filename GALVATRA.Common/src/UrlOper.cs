using System;
using System.IO;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary>
    /// 请求参数、地址和路径操作类
    /// </summary>
    public class UrlOper
    {
        /// <summary>
        /// 取参数值：先查 QueryString，再查 Form，都没有时返回空串
        /// </summary>
        public static string GetString(string name)
        {
            // HttpContext.Current is null outside a request, so these methods need one.
            HttpRequest request = HttpContext.Current.Request;
            // The query string wins when a name is in both. An empty query value is "", not null,
            // so it hides the Form value.
            return request.QueryString[name] ?? request.Form[name] ?? "";
        }

        /// <summary>
        /// 取整数参数，没有或不是整数时返回默认值
        /// </summary>
        public static int GetInt(string name, int defValue)
        {
            // StrToInt trims the value first, so " 5 " gives 5.
            return TypeCon.StrToInt(GetString(name), defValue);
        }

        /// <summary>
        /// 取服务器变量，没有时返回空串
        /// </summary>
        public static string GetServerString(string name)
        {
            return HttpContext.Current.Request.ServerVariables[name] ?? "";
        }

        /// <summary>
        /// 虚拟路径（/a、~/a）转物理路径
        /// </summary>
        public static string GetMapPath(string path)
        {
            return HttpContext.Current.Server.MapPath(path);
        }

        /// <summary>
        /// 当前页面文件名（不含路径和扩展名），如 /En/News.aspx 为 News
        /// </summary>
        public static string GetUrlName()
        {
            // FilePath excludes the query string and path info.
            return Path.GetFileNameWithoutExtension(HttpContext.Current.Request.FilePath);
        }

        /// <summary>
        /// 来源页完整地址，没有时返回空串
        /// </summary>
        public static string GetUrlReferrer()
        {
            Uri referrer = HttpContext.Current.Request.UrlReferrer;
            return referrer == null ? "" : referrer.ToString();
        }

        /// <summary>
        /// 来源页的路径和参数（不含协议和主机），没有时返回空串
        /// </summary>
        public static string GetRefererUrl()
        {
            Uri referrer = HttpContext.Current.Request.UrlReferrer;
            return referrer == null ? "" : referrer.PathAndQuery;
        }

        /// <summary>
        /// 当前请求的路径和参数（不含协议和主机）
        /// </summary>
        public static string GetCurrentUrl()
        {
            // RawUrl keeps the query string exactly as requested.
            return HttpContext.Current.Request.RawUrl;
        }

        /// <summary>
        /// 当前站点地址，如 http://localhost:8080
        /// </summary>
        public static string ServerUrl()
        {
            // Authority keeps the port only when it is not the scheme's default.
            return HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority);
        }
    }
}
