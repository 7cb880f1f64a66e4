/*
 * Base page for the site's ASP.NET pages. Initialisation raises the script timeout and loads the
 * first system-data record into Cms, while sci and bci are read as field initialisers when the
 * page object is built, before OnInit. Static helpers redirect to the admin or user Msg.aspx page
 * with flag, message type and URL-encoded text in the query string. Instance helpers reset cached
 * configuration over AjaxPro, add stylesheet and script tags to the page head, and append visit or
 * intrusion records to daily log files under ~/_data/log.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Config;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using AjaxPro;
using System.IO;
using MySoft.Data;
using GALVATRA.Caches;
using System.Text;

namespace PRINOFEN.Web
{
	/// <summary>
	/// BasicPage 的摘要说明
	/// </summary>
	public class BasicPage : GALVATRAPage
	{
        /// <summary>
        /// 换行
        /// </summary>
        public string vbCrlf = "\r\n";
        /// <summary>
        /// 缓存系统配置
        /// </summary>
        public SystemData Cms = new SystemData();
        /// <summary>
        /// 系统设置
        /// </summary>
        public GALVATRA_SystemData bllSystemData = new GALVATRA_SystemData();
        /// <summary>
        /// 网站配置
        /// </summary>
        public SiteConfigInfo sci = SiteConfigs.GetConfig();
        /// <summary>
        /// 系统配置
        /// </summary>
        public BaseConfigInfo bci = BaseConfigs.GetBaseConfig();
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // The 90-second script timeout is set before base.OnInit so it applies to the rest of
            // the request.
            Server.ScriptTimeout = 90;
            // Replaces the empty SystemData from the field initialiser with the first record from
            // GetAllIlist, so at least one record must exist for a page to initialise.
            Cms = new GALVATRA_SystemData().GetAllIlist()[0];
            base.OnInit(e);
        }
        /// <summary>
        /// 是否本站地址：非空，无控制字符，不以 // 开头且不带协议
        /// </summary>
        public static bool IsLocalUrl(string url)
        {
            // Null and empty strings are rejected first. Control characters are then checked on
            // the untrimmed input.
            if (string.IsNullOrEmpty(url)) return false;
            foreach (char c in url) if (char.IsControl(c)) return false;
            // The path is taken before any query or fragment and backslashes become slashes.
            // "/a?t=10:30" gives "/a", which is accepted, and "\\host" gives "//host", which is
            // rejected.
            string path = url.Trim().Split('?', '#')[0].Replace('\\', '/');
            // A leading "//" means a protocol-relative address, and any colon in the path means a
            // scheme such as "http:", so both return false.
            return !path.StartsWith("//") && path.IndexOf(':') < 0;
        }
        #region 后台跳转Js
        /// <summary>
        /// AdminMsg 的 flag：成功 / 失败
        /// </summary>
        public const int MsgIcon_Succeed = 1, MsgIcon_Error = 0;
        /// <summary>
        /// 操作提示
        /// </summary>
        /// <param name="flag">0 为失败 1 为成功 2 表示警示</param>
        /// <param name="code">消息</param>
        public static void AdminMsg(int flag, string code)
        {
            // MsgType is fixed at 0 here. The single-argument Redirect ends the response, so code
            // after this call does not run.
            System.Web.HttpContext.Current.Response.Redirect("/admin/Msg.aspx?Flag=" + flag + "&MsgType=" + 0 + "&Code=" + DataSecurity.UrlEncodes(code));
        }
        /// <summary>
        /// Same as the two-argument AdminMsg but sends the message to /user/Msg.aspx.
        /// </summary>
        public static void UserMsg(int flag, string code)
        {
            System.Web.HttpContext.Current.Response.Redirect("/user/Msg.aspx?Flag=" + flag + "&MsgType=" + 0 + "&Code=" + DataSecurity.UrlEncodes(code));
        }
        /// <summary>
        /// 操作提示
        /// </summary>
        /// <param name="flag">0为失败 1 为成功</param>
        /// <param name="code">消息</param>
        /// <param name="num">消息类型 0为Html形式 1为Js形式</param>
        public static void AdminMsg(int flag, string code, int num)
        {
            System.Web.HttpContext.Current.Response.Redirect("/admin/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code));
        }
        /// <summary>
        /// 操作提示
        /// </summary>
        /// <param name="flag">0为失败 1 为成功</param>
        /// <param name="code">消息</param>
        /// <param name="num">消息类型 0为Html形式 1为Js形式</param>
        public static void AdminMsg(int flag, string code, int num,int num1)
        {
            // When num1 is 0, Redirect is called with endResponse false, so the caller keeps
            // executing after the redirect header is set. Any other value ends the response
            // immediately.
            if (num1 == 0)
            {
                System.Web.HttpContext.Current.Response.Redirect("/admin/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code), false);
            }
            else
            {
                System.Web.HttpContext.Current.Response.Redirect("/admin/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code));
            }
        }
        /// <summary>
        /// User-side counterpart of AdminMsg with a caller-chosen message type; it always ends the
        /// response.
        /// </summary>
        public static void UserMsg(int flag, string code, int num)
        {
            System.Web.HttpContext.Current.Response.Redirect("/user/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code));
        }
        public static void UserMsg(int flag, string code, int num, int num1)
        {
            // Same rule as the admin overload: 0 lets the caller continue after the redirect, and
            // any other value ends the response.
            if (num1 == 0)
            {
                System.Web.HttpContext.Current.Response.Redirect("/user/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code), false);
            }
            else
            {
                System.Web.HttpContext.Current.Response.Redirect("/user/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code));
            }
        }
        /// <summary>
        /// IsEmail is appended through bool's string form, so the query carries "True" or "False".
        /// </summary>
        public static void AdminMsg(int flag, string code, int num,bool IsEmail)
        {
            System.Web.HttpContext.Current.Response.Redirect("/admin/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code)+"&IsEmail="+IsEmail);
        }
        /// <summary>
        /// User-side counterpart of the IsEmail overload, targeting /user/Msg.aspx.
        /// </summary>
        public static void UserMsg(int flag, string code, int num,bool IsEmail)
        {
            System.Web.HttpContext.Current.Response.Redirect("/user/Msg.aspx?Flag=" + flag + "&MsgType=" + num + "&Code=" + DataSecurity.UrlEncodes(code)+"&IsEmail="+IsEmail);
        } 
        #endregion
        #region 缓存Ajax处理
        /// <summary>
        /// The AjaxPro attribute makes this callable from client script. It drops the system-data
        /// cache and both configuration caches so the next reads reload them.
        /// </summary>
        [AjaxMethod]
        public void ClearCache()
        {
            //清除系统信息
            new GALVATRA_SystemData().ClearCache();
            //清除网站配置信息
            GALVATRA.Config.SiteConfigs.ResetConfig();
            //清除系统配置信息
            GALVATRA.Config.BaseConfigs.ResetConfig();
            // Forces a full garbage collection after the cached objects have been released.
            GC.Collect();
        } 
        #endregion
        #region 动态插入js和css
        /// <summary>
        /// Adds the admin stylesheet, then two scripts, then an inline script, in that order in the
        /// head. Page.Header is used directly, so the page needs a server-side head element.
        /// </summary>
        protected void Admin_CSSOrJS()
        {
            Admin_Nav(false, "/Admin/Style/Css.css");
            Admin_Nav(true, "/Admin/js/checkform.js");
            Admin_Nav(true, "/Admin/js/date.js");
            HtmlGenericControl token = new HtmlGenericControl("script");
            // The token from GALVATRA_Admin.DelToken is emitted as a global JavaScript string
            // named DelToken for client scripts to read.
            token.InnerHtml = "var DelToken='" + new GALVATRA_Admin().DelToken() + "';";
            Page.Header.Controls.Add(token);
        }
        /// <summary>
        /// isJS false adds a link element with rel Stylesheet. isJS true adds an external script
        /// element. virtualPath is written unchanged as href or src.
        /// </summary>
        protected void Admin_Nav(bool isJS, string virtualPath)
        {
            if (!isJS)
            {
                HtmlGenericControl dynamicLink = new HtmlGenericControl("link");
                dynamicLink.Attributes.Add("type", "text/css");
                dynamicLink.Attributes.Add("rel", "Stylesheet");
                dynamicLink.Attributes.Add("href", virtualPath);
                Page.Header.Controls.Add(dynamicLink);
            }
            else
            {
                HtmlGenericControl dynamicLink = new HtmlGenericControl("script");
                dynamicLink.Attributes.Add("language", "javascript");
                dynamicLink.Attributes.Add("type", "text/javascript");
                dynamicLink.Attributes.Add("src", virtualPath);
                Page.Header.Controls.Add(dynamicLink);
            }
        } 
        #endregion
        #region 记录日志
        ///<summary>
        /// 记录日志
        ///</summary>
        /// <param name="_type">日志类型：1=正常日志(访问记录)， 0=黑客日志</param>
        /// <param name="_second">用时超过多少秒才记录日志</param>
        public void SaveVisitLog(int _type, int _second)
        {
            // An empty file name makes the full overload choose the default daily file.
            SaveVisitLog(_type, _second, "");
        }

        ///<summary>
        /// 记录日志
        ///</summary>
        /// <param name="_type">日志类型：1=正常日志(访问记录)， 0=黑客日志</param>
        /// <param name="_second">用时超过多少秒才记录日志</param>
        /// <param name="_logfilename">日志文件名</param>
        public void SaveVisitLog(int _type, int _second, System.String _logfilename)
        {
            System.String logfilename = "";
            // Only type 1 is a visit log; every other value, not just 0, goes to the hacker
            // branch.
            if (_type == 1)
            {
                // The default name holds the current date as yyyyMMdd, so each day gets its own
                // vister file. A non-empty _logfilename is used as given and passed to MapPath.
                logfilename = _logfilename == "" ? "~/_data/log/vister_" + DateTime.Now.ToString("yyyyMMdd") + ".log" : _logfilename;

                // Elapsed seconds since the request began, from HttpContext.Timestamp.
                System.Single UsedTime = (Single)DateTime.Now.Subtract(HttpContext.Current.Timestamp).TotalSeconds;

                // With _second = 3, a request taking 3.5 s is logged and one taking 2 s is not.
                // With _second = 0, almost every request qualifies.
                if (UsedTime > _second)
                {
                    // Opens in append mode with UTF-8, so entries pile up in one file per day; the
                    // log directory must already exist.
                    StreamWriter sw = new StreamWriter(HttpContext.Current.Server.MapPath(logfilename), true, Encoding.UTF8);
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine("\tIP 地 址：" + IPHelp.GetIPAddress());
                    sw.WriteLine("\t访 问 者：" + ThisUser());
                    sw.WriteLine("\t浏 览 器：" + HttpContext.Current.Request.Browser.Browser + HttpContext.Current.Request.Browser.Version);
                    // Elapsed time is computed again here, so the logged figure can be slightly
                    // larger than the value that passed the check.
                    sw.WriteLine("\t耗    时：" + ((Single)DateTime.Now.Subtract(HttpContext.Current.Timestamp).TotalSeconds).ToString("0.000") + "秒");
                    sw.WriteLine("\t地    址：" + UrlOper.ServerUrl() + UrlOper.GetCurrentUrl());
                    sw.WriteLine("---------------------------------------------------------------------------------------------------");
                    sw.Close();
                    sw.Dispose();
                }
            }
            else
            {
                // Hacker entries are written regardless of elapsed time and go to a daily hacker
                // file unless a name is given.
                logfilename = _logfilename == "" ? "~/_data/log/hacker_" + DateTime.Now.ToString("yyyyMMdd") + ".log" : _logfilename;
                StreamWriter sw = new StreamWriter(HttpContext.Current.Server.MapPath(logfilename), true, Encoding.UTF8);
                sw.WriteLine(DateTime.Now.ToString());
                sw.WriteLine("\tIP 地 址：" + IPHelp.GetIPAddress());
                sw.WriteLine("\t访 问 者：" + ThisUser());
                sw.WriteLine("\t浏 览 器：" + HttpContext.Current.Request.Browser.Browser + HttpContext.Current.Request.Browser.Version);
                // Unlike the visit log, this entry also records the referring URL.
                sw.WriteLine("\t来    源：" + UrlOper.ServerUrl() + UrlOper.GetRefererUrl());
                sw.WriteLine("\t地    址：" + UrlOper.ServerUrl() + UrlOper.GetCurrentUrl());
                sw.WriteLine("---------------------------------------------------------------------------------------------------");
                sw.Close();
                sw.Dispose();
            }
        }

        /// <summary>
        /// 返回当前管理员用户名
        /// </summary>
        /// <returns></returns>
        public string ThisUser()
        {
            // Only the presence of the "Admin" cookie is checked. Its "Admin" subkey is then
            // decrypted and URL-decoded to get the name; otherwise the guest label is returned.
            if (CookieHelper.GetCookies("Admin") != null)
            {
                return DataSecurity.UrlDecodes(GALVATRAPage.Decrypt(CookieHelper.GetCookie("Admin", "Admin")));
            }
            else
            {
                return "游客";
            }
        } 
        #endregion
	}
}
