/*
 * Answers the download detail request with HTML built from the zh/DownInfo.html template.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 下载页（DownsList 的链接 DownInfo.aspx?Id=）
/// </summary>
public partial class DownInfo : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/DownInfo.html");
        Response.Write(viewHTML);
        // Ending the response keeps the .aspx markup from rendering.
        Response.End();
    }
}
