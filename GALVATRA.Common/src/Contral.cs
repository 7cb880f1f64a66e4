/*
 * Builds small client-side scripts and HTML fragments that show alerts, confirmations and dialogs
 * in ASP.NET Web Forms pages, plus a daily log writer and a holder for a date with two related
 * values. Scripts reach the browser in two ways: methods that take a Page register a startup
 * script with ClientScriptManager so it renders with that page, while the others write straight to
 * HttpContext.Current.Response, and some of those then call Response.End so that nothing further
 * is sent. Registration is keyed by page type and key, so when several calls in one request share
 * the key "message" or "window.onload", only the first script is rendered. User text placed inside
 * JavaScript string literals goes through HttpUtility.JavaScriptStringEncode, while parameters
 * that hold code, ids, class names or option values are inserted as given. The dialog methods call
 * J.dialog.get, and the D-prefixed ones rely on globals D and P such as those declared by the
 * ErrView markup.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.DirectoryServices;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.IO.Compression;
using GALVATRA.Common;


namespace GALVATRA.Common
{
    /// <summary>
    /// 提示对话框架类
    /// </summary>
    public class MessageBox : System.Web.UI.UserControl
    {
        /// <summary>
        /// 描 述：弹出对话框
        /// </summary>
        /// <param name="Control"></param>
        /// <param name="msg"></param>
        public static void ShowConfirm(WebControl Control, string msg)
        {
            // Adds an onclick handler that returns the confirm result, so choosing Cancel returns
            // false and cancels the control's default click action, such as a postback.
            Control.Attributes.Add("onclick", "return confirm('" + HttpUtility.JavaScriptStringEncode(msg) + "');");
        }
        /// <summary>
        /// Shows an alert, then sends the current window to url. It uses the shared "message" key,
        /// so it is dropped if another "message" script was already registered for this page type.
        /// </summary>
        public static void ShowAndRedirect(System.Web.UI.Page page, string msg, string url)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script language='javascript' defer>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.location=\"" + HttpUtility.JavaScriptStringEncode(url) + "\"</script>");
        }
        /// <summary>
        /// Same as ShowAndRedirect, but it assigns top.location.href, so when the page sits inside
        /// a frame the whole top-level window navigates instead of only the frame.
        /// </summary>
        public static void ShowAndRedirects(System.Web.UI.Page page, string msg, string url) {
            StringBuilder strb = new StringBuilder();
            strb.Append("<script language='javascript' defer>");
            strb.AppendFormat("alert('{0}');",HttpUtility.JavaScriptStringEncode(msg));
            strb.AppendFormat("top.location.href='{0}'",HttpUtility.JavaScriptStringEncode(url));
            strb.Append("</script>");
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", strb.ToString());
        }
        /// <summary>
        /// 描 述：输出脚本代码
        /// </summary>
        /// <param name="page"></param>
        /// <param name="script"></param>
        public static void ResponseScript(Page page, string script)
        {
            // The script is wrapped without any encoding, so it must already be valid JavaScript.
            // It shares the "message" key with the alert helpers.
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script language='javascript' defer>" + script + "</script>");
        }
        /// <summary>
        /// Writes a complete notice page with the message and back, home and close links, then ends
        /// the response so the calling page sends nothing more. Str is rendered as raw HTML through
        /// ToString, so a null argument throws and any markup in it is rendered.
        /// </summary>
        public static void ErrView(object Str)
        {
            StringBuilder htmStr = new StringBuilder();
            htmStr.AppendLine("<title>提示信息 - 星河CMS系统</title>");
            htmStr.AppendLine("<script language=\"javascript\" type=\"text/javascript\">");
            // Declares the globals P, the parent window, and D, the result of the parent's
            // loadinndlg call. The scripts from _AlertDlg and _GetPValue refer to D and P.
            htmStr.AppendLine("        var P = window.parent, D = P.loadinndlg();");
            htmStr.AppendLine("</script>");
            htmStr.AppendLine("<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\"><tr><td>");
            htmStr.AppendLine("<table align=\"center\" border=\"0\" cellpadding=\"5\" cellspacing=\"0\" width=\"400\" style=\"border:1px #CCCCCC solid;\">");
            htmStr.AppendLine("<tr><td height=\"22\" style=\"border-bottom:1px #CCCCCC solid;padding:2px;background-color:#EFEFEF\">&nbsp;<b>友情提示：</b></td></tr>");
            htmStr.AppendLine("<tr><td height=\"180\">");   
            htmStr.AppendLine("<table width='80%' height='100%' border=0 cellspacing=0 cellpadding=0 align=center><tr><td>");
            htmStr.AppendLine(Str.ToString());
            htmStr.AppendLine("<br><br>·<a href=# Onclick=\"javascript:history.back()\" style='cursor:pointer'>返回上一页</a>");
            htmStr.AppendLine("<br>·<a href='/' style='cursor:pointer'>返回首页</a>");
            htmStr.AppendLine("<br>·<a href=# Onclick=\"javascript:window.parent.close()\" style='cursor:pointer'>关闭当前页</a>");
            htmStr.AppendLine("</td></tr></table>");
            htmStr.AppendLine("</td></tr>");
            // The footer link target and the version text come from Utils.SystemUrl and
            // Utils.SystemVersion.
            htmStr.AppendLine("<tr><td style='padding:10px 0 0 0;text-align:center;'><a href='"+Utils.SystemUrl+"' target=_blank style='color:#CCCCCC'>Powered By " + Utils.SystemVersion + "</a></td></tr>");
            htmStr.AppendLine("</table>");
            htmStr.AppendLine("</td></tr></table>");
            // Response.End stops the request once the notice is written, so the caller's code
            // after ErrView does not continue normally.
            HttpContext.Current.Response.Write(htmStr.ToString());
            HttpContext.Current.Response.End();
        }
        /// <summary>
        /// 弹出错误信息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="i">0：输入框直接关闭
        //	                1：是回退当前文件
        //	                    2：是关闭当前文件</param>
        public static void Alert(string msg, int i)
        {
            //=============================直接关闭=======================================//
            if (i == 0)
            {
                // Mode 0 only shows the alert. Every mode ends the response; an i outside 0 to 2
                // writes nothing and returns normally.
                HttpContext.Current.Response.Write("<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
                HttpContext.Current.Response.End();
            }

            //=============================是回退当前文件=======================================//

            if (i == 1)
            {
                // Mode 1 shows the alert and then steps back one history entry. Alert(msg) and
                // MessageTitle.网页提示 both select this mode.
                HttpContext.Current.Response.Write("<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');history.back();</script>");
                HttpContext.Current.Response.End();
            }

            //=============================是关闭当前文件=======================================//

            if (i == 2)
            {
                // Mode 2 shows the alert and then calls window.close on the current window.
                HttpContext.Current.Response.Write("<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');window.close();</script>");
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// Registers an alert under a key chosen by the caller, so alerts with different names can
        /// appear on one page, while a repeated name keeps only the first.
        /// </summary>
        public static void Alert(string name, string msg)
        {
            // Precondition: the current handler must be a Page. Otherwise the as-cast yields null
            // and the next line throws NullReferenceException.
            Page currentpage = HttpContext.Current.Handler as Page;
            currentpage.ClientScript.RegisterStartupScript(currentpage.GetType(), name, "<script language='javascript'>alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');</script>");
        }

        /// <summary>弹出提示后回退（同 Alert(msg, 1)）</summary>
        public static void Alert(string msg) { Alert(msg, 1); }

        /// <summary>Alert 的提示方式：网页提示为弹出后回退</summary>
        public static class MessageTitle { public const int 网页提示 = 1; }

        /// <summary>弹出提示后转到 cmd 地址（同 JsExe(name, cmd, 2)）</summary>
        public static void JsExe(string name, string cmd) { JsExe(name, cmd, 2); }

        /// <summary>
        /// 弹出异常提示信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg"></param>
        public static void Show(Page page, string msg)
        {

            // Registers a plain deferred alert under the shared "message" key.
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", "<script language='javascript' defer>alert('" + HttpUtility.JavaScriptStringEncode(msg.ToString()) + "');</script>");
        }

        /// <summary>
        /// 弹出确认对话框
        /// </summary>
        /// <param name="page"></param>
        /// <param name="msg">对话框中的文字提示信息</param>
        /// <param name="trueDoSomething">如果用户确认操作将调用的方法</param>
        /// <param name="falseDoSomething">如果用户取消操作将调用的方法</param>
        public static void ShowConfirm(Page page, string msg, string trueDoSomething, string falseDoSomething)
        {
            StringBuilder script = new StringBuilder();
            script.Append("<SCRIPT language='JavaScript' defer>");
            // Only msg is encoded. The two branch arguments are inserted below as raw statements;
            // for example, "location.href='a.aspx'" and "" produce
            // if(confirm('...')){location.href='a.aspx'}else{}.
            script.Append("if(confirm ('" + HttpUtility.JavaScriptStringEncode(msg) + "')){");
            script.Append(trueDoSomething + "}");
            script.Append("else{");
            script.Append(falseDoSomething + "}");
            script.Append("</SCRIPT>");

            page.ClientScript.RegisterStartupScript(page.GetType(), "message", script.ToString());
        }

        /// <summary>
        /// 弹出信息并指定当前页转向到指定的页面 .
        /// </summary>
        public static void ShowAndRedirect(System.Web.UI.Page page, string msg, string url, bool openPage)
        {
            StringBuilder Builder = new StringBuilder();
            Builder.Append("<script language='javascript' defer>");
            Builder.AppendFormat("alert('{0}');", HttpUtility.JavaScriptStringEncode(msg));
            // When openPage is true the top-level window navigates; when it is false only the
            // current window or frame moves.
            if (openPage)
                Builder.AppendFormat("top.location.href='{0}'", HttpUtility.JavaScriptStringEncode(url));
            else
                Builder.AppendFormat("location.href='{0}'", HttpUtility.JavaScriptStringEncode(url));
            Builder.Append("</script>");

            page.ClientScript.RegisterStartupScript(page.GetType(), "message", Builder.ToString());
        }

        /// <summary>
        /// Carries the user's choice into a postback. A hidden field named hiddenfield_name starts
        /// at '0'. Choosing Yes sets it to '1' and submits the first form; choosing No sets '0' and
        /// does not submit. Server code can read the field by that name on the next request.
        /// </summary>
        public static void confirm(Page page, string msg, string hiddenfield_name)
        {
            // Double quotes become single quotes before encoding, because the text is placed
            // inside a double-quoted literal.
            string tmpMsg = msg.Replace("\"", "'");
            tmpMsg = HttpUtility.JavaScriptStringEncode(tmpMsg);

            StringBuilder strb = new StringBuilder();

            // The hidden input is emitted together with the startup script, so it renders where
            // ClientScriptManager places startup scripts.
            strb.Append("<INPUT type=hidden value='0' name='" + hiddenfield_name + "'>");
            strb.Append("<script language='javascript' defer>");
            strb.Append(" if(confirm( \"" + tmpMsg + "\" ))");
            strb.Append(" { ");
            // Uses document.forms[0], so the first form on the page must be the one that contains
            // the hidden field.
            strb.Append("document.forms[0]." + hiddenfield_name + ".value='1';document.forms[0].submit(); }");
            strb.Append(" else { ");
            strb.Append("document.forms[0]." + hiddenfield_name + ".value='0'; }");
            strb.Append("</script>");
            page.ClientScript.RegisterStartupScript(page.GetType(), "message", strb.ToString());
        }

        /// <summary>
        /// Like ResponseScript(page, script), but with a caller-chosen key, so an earlier "message"
        /// registration does not suppress it.
        /// </summary>
        public static void ResponseScript(string key, Page page, string script)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), key, "<script language='javascript' defer>" + script + "</script>");
        }

        /// <summary>
        /// Writes a script that reloads the current URL. It goes directly to the response and does
        /// not end it, so the page still renders afterwards.
        /// </summary>
        public static void Location()
        {
            StringBuilder strb = new StringBuilder();
            strb.Append("<script language=\"javascript\"> \n");
            strb.Append("window.location.href=window.location.href;");
            strb.Append("</script>");

            HttpContext.Current.Response.Write(strb.ToString());
        }

        /// <summary>
        /// 弹出错误信息,并返回上一页.
        /// </summary>
        /// <param name="str">提示信息</param>
        public static void ShowPre(string str)
        {
            StringBuilder strb = new StringBuilder();
            strb.Append("<script language=\"javascript\" defer> \n");
            strb.Append("alert(\"" + HttpUtility.JavaScriptStringEncode(str.Trim()) + "\"); \n");
            // Navigates to document.referrer, the page that linked here, instead of stepping back
            // in history. str.Trim() throws when str is null.
            strb.Append("var p=document.referrer; \n");
            strb.Append("window.location.href=p;\n");
            strb.Append("</script>");

            HttpContext.Current.Response.Write(strb.ToString());
        }

        /// <summary>
        /// Shows an alert, then calls history.back(). Unlike Alert(msg, 1), it does not end the
        /// response.
        /// </summary>
        public static void ShowBack(string str)
        {
            StringBuilder strb = new StringBuilder();
            strb.Append("<script language=\"javascript\" defer> \n");
            strb.Append("alert(\"" + HttpUtility.JavaScriptStringEncode(str.Trim()) + "\"); \n");
            strb.Append("history.back();\n");
            strb.Append("</script>");

            HttpContext.Current.Response.Write(strb.ToString());
        }

        /// <summary>
        /// 运行js代码
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="i">0：js直接执行
        //	                1：弹出后执行本页连接地址,如cmd='?id=a';
        //	                    2：弹出后执行指定连接地址,如cmd='bbb.asp?id=a';
        //	                    3：纯粹弹出框</param>
        public static void JsExe(string name, string cmd, int i)
        {
            // Mode 0 runs cmd as raw script. A semicolon is appended, so cmd does not need one.
            if (i == 0)
            {
                HttpContext.Current.Response.Write("<script language='javascript'>" + cmd + ";</script>");
                HttpContext.Current.Response.End();
            }                
            // Mode 1 navigates parent.document, so when the page runs in a frame, the containing
            // page moves. cmd is encoded as a string literal.
            if (i == 1)
            {
                HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(name) + "');parent.document.location.href='" + HttpUtility.JavaScriptStringEncode(cmd) + "';</script>");
                HttpContext.Current.Response.End();
            }
            // Mode 2, which is also the default used by JsExe(name, cmd), navigates this document.
            // For example, cmd "list.aspx?id=3" becomes
            // this.document.location.href='list.aspx?id=3'.
            if (i == 2)
            {
                HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(name) + "');this.document.location.href='" + HttpUtility.JavaScriptStringEncode(cmd) + "';</script>");
                HttpContext.Current.Response.End();
            }
            // Mode 3 shows name, then runs cmd as raw code. Any other i writes nothing and does
            // not end the response.
            if (i == 3)
            {
                HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(name) + "');" + cmd + ";</script>");
                HttpContext.Current.Response.End();
            }
        }

        /// <summary>
        /// Shows an alert, assigns cmd to this document's location, then reloads the frame named
        /// framename in the parent window. All three statements are in one script block, and the
        /// response is then ended.
        /// </summary>
        public static void JsExe(string name, string cmd, string framename)
        {
            HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(name) + "');this.document.location.href='" + HttpUtility.JavaScriptStringEncode(cmd) + "';window.parent.frames[\"" + HttpUtility.JavaScriptStringEncode(framename) + "\"].location.reload();</script>");
            HttpContext.Current.Response.End();
        }
        public static void JsWindows(string message, string url)
        {
            // Only an exact empty string skips the redirect; any other url, including whitespace,
            // gets the window.location assignment. Neither branch ends the response.
            if (url == "")
            {
                HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "')</script>");
            }
            else
            {
                HttpContext.Current.Response.Write("<script>alert('" + HttpUtility.JavaScriptStringEncode(message) + "');window.location='" + HttpUtility.JavaScriptStringEncode(url) + "'</script>");
            }
        }

        /// <summary>
        /// 记录错误日志
        /// </summary>
        /// <param name="mes"></param>
        public static void SaveLog(object mes)
        {
            // Each day gets one log file: "log_" plus the date as yyyyMMdd, under ~/_data/log. The
            // path is mapped through UrlOper.GetMapPath.
            string FileUrl = "~/_data/log/log_" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            // The file is created first when the existence check fails, so that WriteAppend has a
            // file to append to.
            if (!FileSystemObject.IsExist(UrlOper.GetMapPath(FileUrl), FsoMethod.File))
            {
                FileSystemObject.Create(UrlOper.GetMapPath(FileUrl), FsoMethod.File);
            }
            StringBuilder strLog = new StringBuilder();
            // Each entry is a timestamp line followed by tab-indented IP, browser, message and
            // time lines. mes is joined by string concatenation, so a null message leaves that
            // value empty.
            strLog.AppendLine(DateTime.Now.ToString());
            strLog.AppendLine("\tIP 地 址：" + IPHelp.GetIPAddress());
            // Browser name and version are joined without a separator; for example, "IE" and "8.0"
            // give "IE8.0".
            strLog.AppendLine("\t浏 览 器：" + HttpContext.Current.Request.Browser.Browser + HttpContext.Current.Request.Browser.Version);
            strLog.AppendLine("\t提示信息：" + mes);
            strLog.AppendLine("\t提示时间：" + DateTime.Now);
            FileSystemObject.WriteAppend(UrlOper.GetMapPath(FileUrl), strLog.ToString());
        }

        /// <summary>
        /// 描 述：弹出消息对话框
        /// </summary>
        /// <param name="_PageUrl"></param>
        /// <param name="_StrPage"></param>
        public static void _Alert(string _PageUrl, Page _StrPage)
        {
            StringBuilder _StrContent = new StringBuilder();

            _StrContent.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // The dialog loads _PageUrl as its content instead of inline HTML. The id is fixed to
            // 'But_Sumbit'.
            _StrContent.Append("J.dialog.get({ id: 'But_Sumbit',title:'星河管理系统提醒您：', width: 400, height: 150, page: '" + HttpUtility.JavaScriptStringEncode(_PageUrl) + "', cover: true, nodrag: true, noresize: true });");
            _StrContent.Append("</script>");

            String cstext = _StrContent.ToString();
            // Guard: only the first script registered under "window.onload" for this page type is
            // kept. Every _Alert overload, _AlertDlg and _GetPValue use this key, so later calls
            // in the same request emit nothing.
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }
        /// <summary>
        /// 描 述：弹出消息对话框
        /// </summary>
        /// <param name="_StrStyle"></param>
        /// <param name="_StrContent"></param>
        /// <param name="_StrPage"></param>
        public static void _Alert(string _StrStyle, string _StrContent, Page _StrPage)
        {
            StringBuilder _StrJavaScript = new StringBuilder();

            _StrJavaScript.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // The content is encoded for the JavaScript literal, but _StrStyle goes into a class
            // attribute as given, so it must be a bare class name with no quotes.
            _StrJavaScript.Append("J.dialog.get({ id: 'But_Sumbit',title:'星河管理系统提醒您：', width: 400, height: 150, html: '<div id=\"Div_Dialog\"><span class=\"" + _StrStyle + "\">" + HttpUtility.JavaScriptStringEncode(_StrContent) + "</span></div>', cover: true, nodrag: true, noresize: true });");
            _StrJavaScript.Append("</script>");

            String cstext = _StrJavaScript.ToString();
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }
        public static void _Alert(string _StrStyle, string _StrContent, Page _StrPage,string gotoUrl)
        {
            StringBuilder _StrJavaScript = new StringBuilder();

            _StrJavaScript.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // Same dialog as the three-argument overload, with nofoot added.
            _StrJavaScript.Append("J.dialog.get({ id: 'But_Sumbit',title:'星河管理系统提醒您：', width: 400, height: 150, html: '<div id=\"Div_Dialog\"><span class=\"" + _StrStyle + "\">" + HttpUtility.JavaScriptStringEncode(_StrContent) + "</span></div>', cover: true, nodrag: true, noresize: true, nofoot: true });");
            _StrJavaScript.Append("</script>");
            // A meta refresh sends the page to gotoUrl after 3 seconds. The URL is
            // attribute-encoded because it sits inside content='...'.
            _StrJavaScript.Append("<meta http-equiv=refresh content='3;URL=" + HttpUtility.HtmlAttributeEncode(gotoUrl) + "'>");

            String cstext = _StrJavaScript.ToString();
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }

        /// <summary>
        /// 描 述：弹出消息对话框
        /// </summary>
        /// <param name="id"></param>
        /// <param name="_StrStyle"></param>
        /// <param name="_StrContent"></param>
        /// <param name="_StrPage"></param>
        public static void _Alert(string id, string _StrStyle, string _StrContent, Page _StrPage)
        {
            StringBuilder _StrJavaScript = new StringBuilder();

            _StrJavaScript.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // id is inserted unencoded as the dialog id, so it must not contain quotes.
            _StrJavaScript.Append("J.dialog.get({ id: '" + id + "',title:'星河管理系统提醒您：', width: 400, height: 150, html: '<div id=\"Div_Dialog\"><span class=\"" + _StrStyle + "\">" + HttpUtility.JavaScriptStringEncode(_StrContent) + "</span></div>', cover: true, nodrag: true, noresize: true });");
            _StrJavaScript.Append("</script>");

            String cstext = _StrJavaScript.ToString();
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }

        /// <summary>
        /// 描 述：弹出消息对话框
        /// </summary>
        /// <param name="_StrID"></param>
        /// <param name="_StrTitle"></param>
        /// <param name="_StrType"></param>
        /// <param name="_StrStyle"></param>
        /// <param name="_StrContent"></param>
        /// <param name="_StrConver"></param>
        /// <param name="_StrPage"></param>
        public static void _Alert(string _StrID, string _StrTitle, string _StrType, string _StrStyle, string _StrContent, string _StrConver, int _StrWidth, int _StrHeight, Page _StrPage)
        {
            StringBuilder _StrJavaScript = new StringBuilder();

            _StrJavaScript.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // Every option comes from the caller. _StrType names the option that receives the
            // content (for example "html"). _StrConver is raw JavaScript (for example "true").
            // Width and height print as numbers, so 400 and 150 give "width: 400, height: 150".
            _StrJavaScript.Append("J.dialog.get({ id: '" + _StrID + "', title: '" + _StrTitle + "',  width: " + _StrWidth + ", height: " + _StrHeight + ", " + _StrType + ": '<div id=\"Div_Dialog\"><span class=\"" + _StrStyle + "\">" + HttpUtility.JavaScriptStringEncode(_StrContent) + "</span></div>', cover: " + _StrConver + "});");
            _StrJavaScript.Append("</script>");

            String cstext = _StrJavaScript.ToString();
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }

        /// <summary>
        /// 描 述：弹出消息对话框
        /// </summary>
        /// <param name="_StrStyle"></param>
        /// <param name="_StrContent"></param>
        /// <param name="_StrPage"></param>
        public static void _AlertDlg(string _StrStyle, string _StrContent, Page _StrPage)
        {
            StringBuilder _StrJavaScript = new StringBuilder();

            _StrJavaScript.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // Runs through D.J, so D must already be defined in the page. When D.J.ie is falsy,
            // the fixed string '11' is shown instead of the content.
            _StrJavaScript.Append("D.J.dialog.get({ id: 'But_AlertDlg', width: 400, height: 150, html: D.J.ie ? '<div id=\"Div_Dialog\"><span class=\"" + _StrStyle + "\">" + HttpUtility.JavaScriptStringEncode(_StrContent) + "</span></div>' : '11', cover: true, nodrag: true, noresize: true });");
            _StrJavaScript.Append("</script>");

            String cstext = _StrJavaScript.ToString();
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }

        /// <summary>
        /// 描 述：文本输入框选择
        /// </summary>
        /// <param name="_StrPValue">接收值</param>
        /// <param name="_StrDValue">传送值</param>
        /// <param name="_StrPage"></param>
        public static void _GetPValue(string _StrPValue, string _StrDValue, Page _StrPage)
        {
            StringBuilder _StrJavaScript = new StringBuilder();

            _StrJavaScript.Append("<script type=\"text/javascript\" language=\"javascript\">");
            // Reads the value of the element whose id is _StrDValue in this document and writes it
            // with D.J(_StrPValue).val. _StrPValue is used as a complete selector, so the caller
            // supplies any '#'; _StrDValue has '#' prepended. Example: "#txtName" and "hidVal".
            _StrJavaScript.Append("D.J('" + _StrPValue + "').val( D.J('#" + _StrDValue + "',document).value );");
            // P.cancel() runs after the copy, so the value is written before that call.
            _StrJavaScript.Append("P.cancel();");
            _StrJavaScript.Append("</script>");

            String cstext = _StrJavaScript.ToString();
            if (!_StrPage.ClientScript.IsStartupScriptRegistered(_StrPage.GetType(), "window.onload"))
            {
                _StrPage.ClientScript.RegisterStartupScript(_StrPage.GetType(), "window.onload", cstext);
            }
        }
    }

    /// <summary>
    /// 月亮阴历基本类：处理日期的计算
    /// </summary>
    public class Eclipse
    {
        #region 属性变量区
        /// <summary>
        /// Backing fields for three plain get/set properties. No validation or date calculation
        /// happens here.
        /// </summary>
        private DateTime dateTime;
        private EclipsePhenomena phenomena;
        private Syzygy syzygy;
        public DateTime DateTime
        {
            set { dateTime = value; }
            get { return dateTime; }
        }
        public EclipsePhenomena Phenomena
        {
            set { phenomena = value; }
            get { return phenomena; }
        }
        public Syzygy Syzygy
        {
            set { syzygy = value; }
            get { return syzygy; }
        }
        #endregion
    }
}
