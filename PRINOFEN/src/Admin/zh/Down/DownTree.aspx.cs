/*
 * Builds a client script that draws the download class tree. After the view-permission check, the
 * first request starts the script with a root node and then adds a line for each class from
 * GetAllIlist. A class with children becomes a folder kept in variable N{ID}; a class without
 * children becomes a leaf link. Each is attached to treeRoot when top-level, otherwise to its
 * parent's N variable. The script ends with initializeDocument() and is written into ShowScript.
 */
using System;
using GALVATRA.Pager;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Data.Common;
using DataLayer.Components;
using System.Text;
using System.Web;
using MySoft.Data;

public partial class Admin_zh_Down_DownTree : AdminPage
{
    protected GALVATRA_DownClass bllDownClass = new GALVATRA_DownClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0006", (int)PopedomType.View); //操作权限验证

        if (!this.Page.IsPostBack)
        {
            //生成树型头部、主体部分
            StringBuilder StrJS = new StringBuilder();
            StrJS.AppendLine("<script language='JavaScript'>");
            StrJS.AppendLine("Fold_id='';");
            StrJS.AppendLine("treeRoot = gFld(\"mainbody\", \"下载分类列表\", \"0\",\"0\")");

            // Each child line refers to the variable N{ClassParentId}, which the script defines
            // only if that parent's folder line came earlier in this list's order.
            SourceList<GALVATRA.Model.DownClass> collDownClass = bllDownClass.GetAllIlist();
            foreach (GALVATRA.Model.DownClass modle in collDownClass)
            {
                // Classes with children become folders held in N{ID} so their children can be
                // inserted; all others become leaf links.
                if (modle.ClassChildCount > 0)
                {
                    if (modle.ClassParentId == 0)
                    {
                        // Example: top-level class 5 with children emits N5=insFld(treeRoot,...),
                        // and its child 9 without children emits insDoc(N5,gLnk(...,"9")).
                        StrJS.AppendLine("N" + modle.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + TreeText(modle.ClassName) + "\",\"\",\"" + modle.ID + "\"))");
                    }
                    else
                    {
                        StrJS.AppendLine("N" + modle.ID + "=insFld(N" + modle.ClassParentId + ",gFld(\"mainbody\",\"" + TreeText(modle.ClassName) + "\",\"\",\"" + modle.ID + "\"))");
                    }
                }
                else
                {
                    if (modle.ClassParentId == 0)
                    {
                        StrJS.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + TreeText(modle.ClassName) + "\",\"\",\"" + modle.ID + "\"))");
                    }
                    else
                    {
                        StrJS.AppendLine("insDoc(N" + modle.ClassParentId + ",gLnk(\"mainbody\",\"" + TreeText(modle.ClassName) + "\",\"\",\"" + modle.ID + "\"))");
                    }
                }
            }

            StrJS.AppendLine("initializeDocument();");
            StrJS.AppendLine("</script>");
            ShowScript.Text = StrJS.ToString();
        }
    }

    /// <summary>
    /// HTML-encodes the name, then escapes it for a double-quoted JavaScript string, so quotes and
    /// angle brackets in a class name stay inside the quoted argument as text.
    /// </summary>
    private static string TreeText(string text)
    {
        return HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(text));
    }
}
