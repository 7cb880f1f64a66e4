/*
 * Answers the request with HTML built from the zh/BrandInfo.html template.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 品牌详细页（BrandsList、EnBrandsList、BrandContent 的链接 BrandInfo.aspx?Id=）
/// </summary>
public partial class BrandInfo : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/BrandInfo.html");
        Response.Write(viewHTML);
        // Ends the response so none of the page's own markup follows.
        Response.End();
    }
}
