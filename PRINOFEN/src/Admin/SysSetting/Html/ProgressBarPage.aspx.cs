/*
 * Regenerates a static home page while streaming progress to the browser. It writes the
 * ProgressBar.htm shell, then the BeginTrans script call. The pagetype query value then picks the
 * Chinese or English template, which is rendered through Common.GALVATRA_PageContent and written
 * to the static file path. It ends with EndTrans and SetTimeInfo calls carrying the elapsed time.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.TemplateAction;
using GALVATRA.Pager;
namespace PRINOFEN.Web
{
    public partial class Admin_SysSetting_Html_ProgressBarPage : AdminPage
    {
        GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        /// <summary>
        /// Read from the query string when the page object is created, before Page_Load runs.
        /// </summary>
        string pagetype = UrlOper.GetString("pagetype");
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin();
            if (!Page.IsPostBack)
            {

                string strMain = FileSystemObject.ReadFile(UrlOper.GetMapPath("ProgressBar.htm"));
                string templatePath = string.Empty;
                string htmlPath = string.Empty;
                string ModelCode = string.Empty;

                Response.Write(strMain);
                Response.Write("<script>BeginTrans('开始处理...');</script>");
                DateTime time1 = GALVATRAPage.Now();

                // Only "index" and "enindex" generate a file; any other pagetype still writes the
                // start, end and timing scripts.
                switch (pagetype)
                {
                    case "index": //首页(中文)
                        templatePath = UrlOper.GetMapPath(Cms.Dir + "Skins/zh/" + bllSystemData.Tem_Index);
                        htmlPath = UrlOper.GetMapPath(Cms.Dir + bllSystemData.Tem_CIndex);
                        // A missing template raises an alert, but this branch does not skip the
                        // render and write calls that follow.
                        if (FileSystemObject.IsExist(templatePath, FsoMethod.File) == false)
                        {
                            MessageBox.Alert("中文首页的模板名为" + bllSystemData.Tem_Index + ",请确定文件存在!", 2);
                        }
                        // The template is named relative to the skins folder with its language
                        // prefix; templatePath above serves only the existence check.
                        Common.GALVATRA_PageContent(ref ModelCode, "zh/" + bllSystemData.Tem_Index);
                        FileSystemObject.WriteFile(htmlPath, ModelCode);
                        Response.Write("<script>SetPorgressBar('已完成1','100');</script>");
                        break;
                    case "enindex"://首页(英文)
                        templatePath = UrlOper.GetMapPath(Cms.Dir + "Skins/en/" + bllSystemData.Tem_EnIndex);
                        htmlPath = UrlOper.GetMapPath(Cms.Dir + "En/" + bllSystemData.Tem_EnCIndex);
                        if (FileSystemObject.IsExist(templatePath, FsoMethod.File) == false)
                        {
                            MessageBox.Alert("英文首页的模板名为" + bllSystemData.Tem_EnIndex + ",请确定文件存在!", 2);
                        }
                        Common.GALVATRA_PageContent(ref ModelCode, "en/" + bllSystemData.Tem_EnIndex);
                        FileSystemObject.WriteFile(htmlPath, ModelCode);
                        Response.Write("<script>SetPorgressBar('已完成1','100');</script>");
                        break;
                }

                DateTime time2 = GALVATRAPage.Now();
                Response.Write("<script>EndTrans('处理完成。');</script>");
                // Seconds between the start and end timestamps, reported to the user as the time
                // taken.
                long timeout = DTime.DateDiff("second", time1, time2);
                Response.Write("<script>SetTimeInfo('用时" + timeout + "秒');</script>");

            }

        }
    }
}
