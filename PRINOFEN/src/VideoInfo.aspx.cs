/*
 * Serves the video detail page from the zh/VideoInfo.html template.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 视频详细页（VideoList、VideoContent 的链接 VideoInfo.aspx?Id=）
/// </summary>
public partial class VideoInfo : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/VideoInfo.html");
        Response.Write(viewHTML);
        // Ends the response so only the template HTML is sent.
        Response.End();
    }
}
