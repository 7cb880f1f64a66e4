/*
 * Builds the admin welcome panel's environment report. On the first load it assembles one HTML
 * table of server details from ServerDep and browser details from BrowserDep, and places it in the
 * liInfo literal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
namespace PRINOFEN.Web
{
    public partial class Admin_right : AdminPage
    {
        GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The login check runs on every request, before the postback test.
            bllAdmin.CheckIsLogin();
            if (!Page.IsPostBack)
            {
                // The table is built by appending rows to liInfo.Text, so every later line depends
                // on this opening tag; each row pairs a table_body label cell with a table_none
                // value cell.
                liInfo.Text = "<table width=\"100%\" border=\"0\" cellspacing=\"1\" cellpadding=\"3\" align=\"center\">";
                // Header rows span both columns and split the table into a server section and a
                // browser section.
                liInfo.Text += "<tr><td class=\"table_body\" colspan=\"2\"><strong>服务器支持</strong></td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">服务器名称：</td><td class=\"table_none\">" + ServerDep.GetServerName() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">服务器IP：</td><td class=\"table_none\">" + ServerDep.GetServerIP() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">服务器域名：</td><td class=\"table_none\">" + ServerDep.GetServerDomain() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">.NET框架版本：</td><td class=\"table_none\">" + ServerDep.GetServerNetCLR() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">操作系统：</td><td class=\"table_none\">" + ServerDep.GetServerOSServicePack() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">IIS环境：</td><td class=\"table_none\">" + ServerDep.GetServerIIS() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">服务器端口：</td><td class=\"table_none\">" + ServerDep.GetServerPort() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">脚本超时设置：</td><td class=\"table_none\">" + ServerDep.GetScriptTimeout() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">虚拟目录绝对路径：</td><td class=\"table_none\">" + ServerDep.GetServerPath() + "</td></tr>";
                // HTTPS support is a fixed "off" rather than a value read from the server.
                liInfo.Text += "<tr><td class=\"table_body\">HTTPS支持：</td><td class=\"table_none\">off</td></tr>";
                // Session.Contents.Count is the number of items stored in the current user's
                // session state, not a count of sessions on the server.
                liInfo.Text += "<tr><td class=\"table_body\">seesion总数：</td><td class=\"table_none\">" + Session.Contents.Count.ToString() + "</td></tr>";

                // From here on the values describe the requesting client as reported by
                // BrowserDep.
                liInfo.Text += "<tr><td class=\"table_body\" colspan=\"2\"><strong>本地浏览器支持</strong></td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">客户端ＩＰ：</td><td class=\"table_none\">" + BrowserDep.GetBrowserIP() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">cookies支持：</td><td class=\"table_none\">" + BrowserDep.GetBrowserSupportCookies() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">操作系统：</td><td class=\"table_none\">" + BrowserDep.GetBrowserOS() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">浏览器：</td><td class=\"table_none\">" + BrowserDep.GetBrowserName() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">JavaApplets：</td><td class=\"table_none\">" + BrowserDep.GetBrowserSupportJava() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">语言：</td><td class=\"table_none\">" + BrowserDep.GetDefaultLanguage() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">框架支持：</td><td class=\"table_none\">" + BrowserDep.GetBrowserSupportFrame() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">VBScript：</td><td class=\"table_none\">" + BrowserDep.GetBrowserSupportVBScript() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">ActiveX：</td><td class=\"table_none\">" + BrowserDep.GetBrowserSupportActiveX() + "</td></tr>";
                liInfo.Text += "<tr><td class=\"table_body\">DOM：</td><td class=\"table_none\">" + BrowserDep.GetBrowserSupportDom() + "</td></tr>";
                // The closing tag is appended last; rows added after it would fall outside the
                // table.
                liInfo.Text += "</table>";
            }

        }
    }
}
