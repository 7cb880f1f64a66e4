/*
 * Public brand list page: renders the zh/Brand.html template into a string through
 * GALVATRA_PageContent, writes it as the whole response and ends it.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 品牌列表页（BrandContent 的链接 Brand.aspx?Classid=）
/// </summary>
public partial class Brand : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/Brand.html");
        Response.Write(viewHTML);
        Response.End();
    }
}
