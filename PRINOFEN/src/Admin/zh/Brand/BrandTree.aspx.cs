/*
 * Writes a client script into ShowScript that builds the brand class tree from every class
 * returned by GetAllIlist, under a root node labelled for the class list. Classes with children
 * become folders held in script variables named N plus their ID, and the others become documents.
 * Each class is inserted under treeRoot when its ClassParentId is 0, or under the variable for its
 * parent otherwise, and initializeDocument runs at the end.
 */
using MySoft.Data;
using DataLayer.Components;
using DataLayer.WebControls;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Model;
using System.Text;

public partial class Admin_zh_Brand_BrandTree : AdminPage
{
    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The check runs on every request, postbacks included, before the IsPostBack test.
        bllAdmin.CheckIsLogin("LJ0048", 2);
        if (!Page.IsPostBack)
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine("<script language='JavaScript'>");
            str.AppendLine("Fold_id='';");
            str.AppendLine("treeRoot = gFld(\"mainbody\", \"商标分类列表\", \"0\",\"0\")");
            var getlist = bllBrandClass.GetAllIlist();
            // A child's line refers to N plus its ClassParentId, so the parent must appear earlier
            // in the list with ClassChildCount above 0; otherwise the script uses a variable not
            // yet assigned. For example, a leaf class 7 under class 3 emits insDoc(N3,...).
            foreach (BrandClass modelc in getlist)
            {
                if (modelc.ClassChildCount > 0)
                {
                    if (modelc.ClassParentId == 0)
                    {
                        // Class names go through JavaScriptStringEncode because they sit inside
                        // double-quoted script strings.
                        str.AppendLine("N" + modelc.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(modelc.ClassName) + "\",\"\",\"" + modelc.ID + "\"))");
                    }
                    else
                    {
                        str.AppendLine("N" + modelc.ID + "=insFld(N" + modelc.ClassParentId + ",gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(modelc.ClassName) + "\",\"\",\"" + modelc.ID + "\"))");
                    }
                }
                else
                {
                    if (modelc.ClassParentId == 0)
                    {
                        str.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(modelc.ClassName) + "\",\"\",\"" + modelc.ID + "\"))");
                    }
                    else
                    {
                        str.AppendLine("insDoc(N" + modelc.ClassParentId + ",gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(modelc.ClassName) + "\",\"\",\"" + modelc.ID + "\"))");
                    }
                }
            }
            str.AppendLine("initializeDocument();");
            str.AppendLine("</script>");
            ShowScript.Text = str.ToString();
        }
    }
}
