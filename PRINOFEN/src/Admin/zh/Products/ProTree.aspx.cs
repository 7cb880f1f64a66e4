/*
 * Builds the product class tree as client-side script on first load and writes it into the
 * ShowScript control. After the login check, it emits a root node, then one call per class
 * returned by GetAllIlist, and finally initializeDocument() to draw the tree.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Model;
using MySoft.Data;
using PRINOFEN.Web;

public partial class Admin_zh_Products_ProTree : AdminPage
{
    protected GALVATRA_ProClass bllProClass = new GALVATRA_ProClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {

        bllAdmin.CheckIsLogin("LJ0011", 2);
        if (!this.Page.IsPostBack)
        {
            StringBuilder ScriptString = new StringBuilder();
            ScriptString.AppendLine("<script language='JavaScript'>");
            ScriptString.AppendLine("Fold_id='';");
            ScriptString.AppendLine("treeRoot = gFld(\"mainbody\", \"产品分类列表\", \"0\",\"0\")");

            //建立无限级分类树
            SourceList<ProClass> res = bllProClass.GetAllIlist();
            // Classes with children become folders held in a variable named N plus their ID, so
            // later rows can attach to them; childless classes are added as documents. A parent is
            // reached through N plus ClassParentId, so its row must come earlier in the list. For
            // example, top-level class 7 with children gives N7=insFld(treeRoot,...), and a
            // childless class 9 under it gives insDoc(N7,...).
            foreach (ProClass info in res)
            {
                if (info.ClassChildCount > 0 && info.ClassParentId == 0)
                {
                    // Class names are JavaScript-string-encoded because they sit inside
                    // double-quoted script strings.
                    ScriptString.AppendLine("N" + info.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(info.ClassName) + "\",\"\",\"" + info.ID + "\"))");
                }
                else if (info.ClassChildCount > 0 && info.ClassParentId != 0)
                {
                    ScriptString.AppendLine("N" + info.ID + "=insFld(N" + info.ClassParentId + ",gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(info.ClassName) + "\",\"\",\"" + info.ID + "\"))");
                }
                else if (info.ClassParentId == 0)
                {
                    ScriptString.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(info.ClassName) + "\",\"\",\"" + info.ID + "\"))");
                }
                else
                {
                    ScriptString.AppendLine("insDoc(N" + info.ClassParentId + ",gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(info.ClassName) + "\",\"\",\"" + info.ID + "\"))");
                }
            }
            ScriptString.AppendLine("initializeDocument();");
            ScriptString.AppendLine("</script>");
            ShowScript.Text = ScriptString.ToString();
        }
    }


}
