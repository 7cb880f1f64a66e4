/*
 * Renders the zh/Pro.html template into a string, writes it as the entire response, and ends the
 * response so nothing else follows.
 */
using System;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

/// <summary>
/// 产品分类页（ProClassList、PageNav 的链接 Pro.aspx?ClassId=）
/// </summary>
public partial class Pro : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string viewHTML = string.Empty;
        Common.GALVATRA_PageContent(ref viewHTML, "zh/Pro.html");
        Response.Write(viewHTML);
        Response.End();
    }
}
