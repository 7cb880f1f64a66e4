/*
 * Builds the client script for the English product category tree and writes it into ShowScript on
 * first load. Categories with children become folders held in script variables named N plus their
 * ID, and childless ones become leaf entries. Each node goes under treeRoot when its parent ID is
 * 0, and otherwise under its parent's N variable.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GALVATRA.Model;
using System.Text;

public partial class Admin_en_Products_EnProTree : PRINOFEN.Web.AdminPage
{
    #region 实例化

    protected PRINOFEN.Web.GALVATRA_EnProClass bllEnEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0012", 2);
        if (!Page.IsPostBack)
        {
            StringBuilder Str = new StringBuilder();
            Str.AppendLine("<script language='JavaScript'>");
            Str.AppendLine("Fold_id='';");
            Str.AppendLine("treeRoot = gFld(\"mainbody\", \"产品分类列表\", \"0\",\"0\")");
            // Each child's line refers to its parent's N variable, so the list must yield a parent
            // before its children for that variable to exist when the script runs.
            MySoft.Data.SourceList<EnProClass> Eq = bllEnEnProClass.GetAllIlist();
            foreach (EnProClass item in Eq)
            {
                if (item.EnClassChildCount > 0)
                {
                    if (item.EnClassParentId == 0)
                    {
                        // Category names are escaped for a script string literal before they go
                        // into the script text.
                        Str.AppendLine("N" + item.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                    else
                    {
                        Str.AppendLine("N" + item.ID + "=insFld(N" + item.EnClassParentId + ",gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                }
                else
                {
                    // Leaves get no variable, because no line ever inserts a node under them.
                    if (item.EnClassParentId == 0)
                    {
                        Str.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                    else
                    {
                        Str.AppendLine("insDoc(N" + item.EnClassParentId + ",gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                }
            }
            // The initializeDocument call comes after all the nodes, so the tree is complete when
            // it runs.
            Str.AppendLine("initializeDocument();");
            Str.AppendLine("</script>");
            ShowScript.Text = Str.ToString();
        }
    }
}
