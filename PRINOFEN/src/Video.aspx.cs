/*
 * Renders the zh/Video.html template into a string through the shared page-content routine, writes
 * it as the whole response and ends the request.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 视频列表页（VideoContent 的链接 Video.aspx?Classid=）
/// </summary>
public partial class Video : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/Video.html");
        Response.Write(viewHTML);
        Response.End();
    }
}
