/*
 * Serves the English other-information detail page from the en/OtherInfo.html template.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 英文其他信息详细页（EnOtherInfoList 的链接 En/OtherInfo.aspx?Id=）
/// </summary>
public partial class En_OtherInfo : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Assigned because a ref argument needs it; it stays empty if the builder sets nothing.
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "en/OtherInfo.html");
        Response.Write(viewHTML);
        Response.End();
    }
}
