/*
 * Serves the other-information detail page from the zh/OtherInfo.html template.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 其他信息详细页（OtherInfoList、OtherInfoContent 的链接 OtherInfo.aspx?Id=）
/// </summary>
public partial class OtherInfo : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/OtherInfo.html");
        Response.Write(viewHTML);
        // Response.End stops page processing, so only the template HTML is sent.
        Response.End();
    }
}
