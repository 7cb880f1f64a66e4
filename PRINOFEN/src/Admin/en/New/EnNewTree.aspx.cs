/*
 * Builds a client-side script that draws the English news category tree and places it in the
 * ShowScript literal. Each category from GetAllIlist becomes a folder when its child count is
 * positive and a document otherwise. Each is attached either to the root or to its parent's folder
 * variable.
 */
using MySoft.Data;
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using DataLayer.Components;
using GALVATRA.Model;
using System.Web.SessionState;
using PRINOFEN.Web;
using System.Web.UI.WebControls;
using GALVATRA.Pager;

public partial class Admin_en_New_EnNewTree :AdminPage, IRequiresSessionState
{
    protected GALVATRA_EnNewClass bllNewClass = new GALVATRA_EnNewClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        //验证用户是否已登录,是否有权限查看内容或继续该操作
        bllAdmin.CheckIsLogin("LJ0002", (int)PopedomType.删除);


        if (!Page.IsPostBack)
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine("<script language='JavaScript'>");
            str.AppendLine("Fold_id='';");
            // treeRoot is the attachment point for every entry whose parent ID is 0.
            str.AppendLine("treeRoot = gFld(\"mainbody\", \"英文新闻分类列表\", \"0\",\"0\")");



            var allIlist = bllNewClass.GetAllIlist();
            foreach (var info in allIlist)
            {
                // Encoded for HTML first, then escaped for a double-quoted JavaScript string,
                // because the name ends up inside both.
                string className = HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(info.EnClassName));
                if (info.EnClassChildCount > 0)//文件夹
                {
                    if (info.EnClassParentId == 0)
                    {
                        // Each folder is stored in a variable named N plus its ID, for example
                        // N12, which children with parent ID 12 attach to. A parent must therefore
                        // be a folder and must appear earlier in the list than its children, or
                        // the N name the children refer to is undefined.
                        str.AppendLine("N" + info.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + className + "\",\"\",\"" +
                            info.ID + "\"))");
                    }
                    else
                    {
                        str.AppendLine("N" + info.ID + "=insFld(N" + info.EnClassParentId + ",gFld(\"mainbody\",\"" + className + "\",\"\",\"" +
                            info.ID + "\"))");
                    }
                }
                else//内容
                {
                    if (info.EnClassParentId == 0)
                    {
                        // Documents are inserted without a variable because nothing ever attaches
                        // beneath them.
                        str.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" +
                            className + "\",\"\",\"" + info.ID + "\"))");
                    }
                    else
                    {
                        str.AppendLine("insDoc(N" + info.EnClassParentId + ",gLnk(\"mainbody\",\"" +
                            className + "\",\"\",\"" + info.ID + "\"))");
                    }
                }
            }

            // Called last, after every node has been inserted.
            str.AppendLine("initializeDocument();");
            str.AppendLine("</script>");
            this.ShowScript.Text = str.ToString();

        }
    }
}
