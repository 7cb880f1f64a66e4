/*
 * Serves the other-information list page from the zh/Others.html template, writing the built HTML
 * directly.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 其他信息列表页（OtherInfoContent、EnOtherInfoContent 的链接 Others.aspx?Classid=）
/// </summary>
public partial class Others : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/Others.html");
        Response.Write(viewHTML);
        // Ending here skips the .aspx markup.
        Response.End();
    }
}
