/*
 * Builds the news-class tree as a JavaScript block and places it in ShowScript. Starting from a
 * root folder, each class with children becomes a folder held in a variable named N plus its ID.
 * Each class without children becomes a document entry under its parent. Class names pass through
 * EncodeJsString before being placed inside the script's double-quoted strings.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRINOFEN.Web;
using System.Text;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using MySoft.Data;

public partial class Admin_zh_New_NewTree : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request, before the postback test.
        bllAdmin.CheckIsLogin("LJ0001", 2);
        if (!Page.IsPostBack)
        {
            StringBuilder strTree = new StringBuilder();
            strTree.AppendLine("<script language='JavaScript'>");
            strTree.AppendLine("Fold_id='';");
            strTree.AppendLine("treeRoot = gFld(\"mainbody\", \"新闻分类列表\", \"0\",\"0\")");
            // Each line refers to its parent's N variable, so the script builds correctly only
            // when a parent comes before its children in this list.
            SourceList<GALVATRA.Model.NewClass> newsClassTreeData = bllNewClass.GetAllIlist();
            foreach (GALVATRA.Model.NewClass newClassTree in newsClassTreeData)
            {
                // Only classes whose ClassChildCount is above 0 get an N variable for children to
                // attach to. A ClassParentId of 0 attaches the entry to treeRoot instead.
                if (newClassTree.ClassChildCount > 0)
                {
                    if (newClassTree.ClassParentId == 0)
                    {
                        strTree.AppendLine("N" + newClassTree.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" 
                            + EncodeJsString(newClassTree.ClassName) + "\",\"\",\""
                            + newClassTree.ID + "\"))");
                    }
                    else
                    {
                        strTree.AppendLine("N" + newClassTree.ID + "=insFld(N" 
                            + newClassTree.ClassParentId + ",gFld(\"mainbody\",\""
                            + EncodeJsString(newClassTree.ClassName) + "\",\"\",\"" 
                            + newClassTree.ID + "\"))");
                    }
                }
                else
                {
                    if (newClassTree.ClassParentId == 0)
                    {
                        strTree.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" 
                            + EncodeJsString(newClassTree.ClassName) + "\",\"\",\"" 
                            + newClassTree.ID + "\"))");
                    }
                    else
                    {
                        strTree.AppendLine("insDoc(N" 
                            + newClassTree.ClassParentId + ",gLnk(\"mainbody\",\"" 
                            + EncodeJsString(newClassTree.ClassName) + "\",\"\",\"" 
                            + newClassTree.ID + "\"))");
                    }
                }

            }
            strTree.AppendLine("initializeDocument();");
            strTree.AppendLine("</script>");
            ShowScript.Text = strTree.ToString();
        }
    }

    private static string EncodeJsString(string value)
    {
        if (string.IsNullOrEmpty(value)) return string.Empty;
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (char.IsLetterOrDigit(c) || c == ' ' || c == '_' || c == '-' || c == '.')
                sb.Append(c);
            else
                sb.AppendFormat("\\u{0:x4}", (int)c);
        }
        return sb.ToString();
    }
}
