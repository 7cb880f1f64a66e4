/*
 * Builds the client-side script for the admin class tree and writes it into ShowScript on first
 * load. A root node is created first, then every class from GetAllIlist is added. Classes with
 * children become folder variables named N plus their ID, and classes without children become leaf
 * links. Each node goes under treeRoot when ClassParentId is 0 and under its parent's N variable
 * otherwise, and initializeDocument runs after all nodes are inserted.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Model;
using DataLayer.Components;
using System.Collections.Generic;
using System.Text;

public partial class Admin_zh_Others_OtherTree : AdminPage
{
    protected PRINOFEN.Web.GALVATRA_OtherClass bllOtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0017", (int)PopedomType.CanListDetail);
        if (!IsPostBack)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<script language='JavaScript'>");
            sb.AppendLine("Fold_id='';");
            sb.AppendLine("treeRoot = gFld(\"mainbody\", \"其他信息分类列表\", \"0\",\"0\")");
            List<OtherClass> classList = bllOtherClass.GetAllIlist();
            // A child line refers to its parent's N variable, so the list must put each parent
            // before its children, and only a class with ClassChildCount above 0 gets such a
            // variable. For example, class 7 with parent 3 emits insDoc(N3, ...) and needs N3 set
            // by an earlier line.
            foreach (OtherClass bid in classList)
            {
                if (bid.ClassChildCount > 0)
                {
                    if (bid.ClassParentId == 0)
                    {
                        // Class names go through JavaScriptStringEncode because they sit inside
                        // double-quoted script strings, while IDs are integers and are written as
                        // they are.
                        sb.AppendLine("N" + bid.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(bid.ClassName) + "\",\"\",\"" + bid.ID + "\"))");
                    }
                    else
                    {
                        sb.AppendLine("N" + bid.ID + "=insFld(N" + bid.ClassParentId + ",gFld(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(bid.ClassName) + "\",\"\",\"" + bid.ID + "\"))");
                    }
                }
                else
                {
                    if (bid.ClassParentId == 0)
                    {
                        sb.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(bid.ClassName) + "\",\"\",\"" + bid.ID + "\"))");
                    }
                    else
                    {
                        sb.AppendLine("insDoc(N" + bid.ClassParentId + ",gLnk(\"mainbody\",\"" + HttpUtility.JavaScriptStringEncode(bid.ClassName) + "\",\"\",\"" + bid.ID + "\"))");
                    }
                }
            }
            sb.AppendLine("initializeDocument();");
            sb.AppendLine("</script>");
            ShowScript.Text = sb.ToString();
        }
    }
}
