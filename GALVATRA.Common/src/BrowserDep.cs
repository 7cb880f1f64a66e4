/*
 * Static helpers read the current request's client and browser capability data and return each
 * value as a string, so boolean capabilities come back as "True" or "False". Every method goes
 * through HttpContext.Current, so they only work while a request is being handled.
 */
using System;
using System.Web;

namespace GALVATRA.Common
{
    /// <summary>
    /// BrowserDep 的摘要说明。
    /// </summary>
    public class BrowserDep
    {
        /// <summary>
        /// Holds no state; every member is static, so an instance is never needed.
        /// </summary>
        public BrowserDep()
        {
        }

        public static string GetBrowserOS()//得到操作系统类型
        {

            // Platform is the operating system reported for the requesting client, not the
            // server's.
            return HttpContext.Current.Request.Browser.Platform.ToString();
        }

        public static string GetBrowserIP()//得到访问者的IP地址
        {
            // UserHostAddress is the address of the connection's remote end, so behind a proxy it
            // is the proxy's address.
            return HttpContext.Current.Request.UserHostAddress;
        }

        public static string GetBrowserSupportJava()//得到是否支持JAVASCRIPT
        {
            return HttpContext.Current.Request.Browser.JavaScript.ToString();
        }

        public static string GetBrowserSupportVBScript()//得到是否支持 VBSCRIPT
        {
            return HttpContext.Current.Request.Browser.VBScript.ToString();
        }

        public static string GetBrowserName()//得到浏览器类型
        {
            // Name and version are joined with no separator; for example "IE" and "11.0" give
            // "IE11.0".
            return HttpContext.Current.Request.Browser.Browser.ToString() + HttpContext.Current.Request.Browser.Version.ToString();
        }

        public static string GetBrowserNETCLR()//Browser是否支持.NET Framework
        {
            return HttpContext.Current.Request.Browser.ClrVersion.ToString();
        }

        public static string GetBrowserSupportCookies()//得到是否支持CORRIES
        {
            return HttpContext.Current.Request.Browser.Cookies.ToString();
        }

        public static string GetBrowserSupportFrame()//是否支持FRAMES
        {
            return HttpContext.Current.Request.Browser.Frames.ToString();
        }

        public static string GetBrowserSupportActiveX()//得到是否支持ActiveX控件                
        {
            return HttpContext.Current.Request.Browser.ActiveXControls.ToString();
        }

        public static string GetBrowserSupportDom()//得到浏览器支持的DHTML的版本//
        {
            return HttpContext.Current.Request.Browser.MSDomVersion.ToString();
        }

        public static string GetBrowserSupportJavaApplets()//是否支持 Java applets                        
        {
            return HttpContext.Current.Request.Browser.JavaApplets.ToString();
        }

        public static string GetDefaultLanguage()//得到浏览器的默认语言
        {
            // Passes the server variable name for the Accept-Language header to
            // UrlOper.GetServerString and returns whatever that gives back.
            return GALVATRA.Common.UrlOper.GetServerString("HTTP_ACCEPT_LANGUAGE");
        }
    }
}
