/*
 * Serves the English product category page from the en/Pro.html template.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 英文产品分类页（EnProClassList、EnProContent、PageNav 的链接 En/Pro.aspx?ClassId=）
/// </summary>
public partial class En_Pro : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "en/Pro.html");
        Response.Write(viewHTML);
        // Stops here, so the page's own markup never renders after it.
        Response.End();
    }
}
