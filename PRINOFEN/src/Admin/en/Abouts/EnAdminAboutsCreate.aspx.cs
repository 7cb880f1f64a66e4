/*
 * Regenerates the static English HTML page for the record named by IDX on first load, after
 * checking LJ0021 at level 2. It deletes any existing output file, renders the record's template
 * from the en folder while LabelParse.Id holds IDX, and writes the result. It then shows a message
 * that redirects to EnAdminAbouts.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.TemplateAction;

public partial class Admin_en_Abouts_EnAdminAboutsCreate : AdminPage
{
    protected GALVATRA_EnAbouts bllEnAbouts = new GALVATRA_EnAbouts();
    protected GALVATRA.Model.EnAbouts modelAbouts = new GALVATRA.Model.EnAbouts();
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    /// <summary>
    /// Read from the query string, 0 when absent.
    /// </summary>
    protected int IDX = UrlOper.GetInt("IDX", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0021", 2);
        if (!Page.IsPostBack)
        {
            modelAbouts = bllEnAbouts.GetModel(IDX);
            if (modelAbouts != null)
            {
                string EnHtmlAbsoluteUrl = modelAbouts.EnFileName;
                // An EnFileName of "about.html" becomes "/about.html" before it is mapped to a
                // physical path; the template path gets an "en/" prefix.
                if (!EnHtmlAbsoluteUrl.StartsWith("/")) EnHtmlAbsoluteUrl = "/" + EnHtmlAbsoluteUrl;
                string EnHtmlFile = UrlOper.GetMapPath(EnHtmlAbsoluteUrl);
                string EnTempFile = "en/" + modelAbouts.EnTemplate;
                if (FileSystemObject.IsExist(EnHtmlFile, FsoMethod.File))
                {
                    FileSystemObject.Delete(EnHtmlFile, FsoMethod.File);
                }
                string Html = string.Empty;
                LabelParse.Id = IDX;
                Common.GALVATRA_PageContent(ref Html, EnTempFile);
                FileSystemObject.WriteFile(EnHtmlFile, Html);
                LabelParse.Id = 0;

            }
            MessageBox.JsExe("生成成功!", "EnAdminAbouts.aspx", 2);
        }
    }
}
