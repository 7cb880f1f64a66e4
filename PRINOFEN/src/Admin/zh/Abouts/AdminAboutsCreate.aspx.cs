/*
 * Rebuilds the static page of one About record, chosen by the query value IDX, on the first
 * request. It needs only list rights under code "LJ0020". The record's file name is mapped to a
 * server path and any existing file is deleted. The template under "zh/" is rendered while
 * LabelParse.Id holds IDX, the output is written to that path, and LabelParse.Id is then set back
 * to 0. The completion message redirects to AdminAbouts.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.TemplateAction;
using System.Data.SqlClient;
using DataLayer.Components;

public partial class Admin_zh_Abouts_AdminAboutsCreate : AdminPage
{
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_Abouts bllAbouts = new GALVATRA_Abouts();
    protected Abouts modelAbouts = new Abouts();
    /// <summary>
    /// IDX is 0 when the query has no IDX value.
    /// </summary>
    protected int IDX = UrlOper.GetInt("IDX", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();//权限管理

    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.List);
        if (!this.IsPostBack)
        {
            modelAbouts = bllAbouts.GetModel(IDX);
            if (modelAbouts != null)
            {
                //计算服务器路径
                string path = modelAbouts.FileName;
                // A root is added before mapping, for example "about.html" becomes "/about.html".
                if (!path.StartsWith("/")) path = "/" + path;
                path = HttpContext.Current.Server.MapPath(path);

                //模板路径
                string tPath = "zh/" + modelAbouts.TemPlate;


                //包含路径的目录
                if (FileSystemObject.IsExist(path, FsoMethod.File))
                {
                    FileSystemObject.Delete(path, FsoMethod.File);
                }

                string content = string.Empty;
                //修改Label记录编号
                LabelParse.Id = IDX;
                Common.GALVATRA_PageContent(ref content, tPath);
                FileSystemObject.WriteFile(path, content);
                // Setting it back to 0 keeps later renders from using this record's ID.
                LabelParse.Id = 0;
            }
            // This message runs even when no record was found for IDX.
            GALVATRA.Common.MessageBox.JsExe("生成成功!", "AdminAbouts.aspx", 2);
        }
    }
}
