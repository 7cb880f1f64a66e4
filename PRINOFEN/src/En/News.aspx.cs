/*
 * On the first request, renders the en/News.html template into a string, writes it to the response
 * and ends it.
 */
using System;
using PRINOFEN.Web;

public partial class En_News : BasicPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string content = string.Empty;
        if (!Page.IsPostBack)
        {
            GALVATRA.TemplateAction.Common.GALVATRA_PageContent(ref content, "en/News.html");
            Response.Write(content);
            Response.End();
        }
    }
}
