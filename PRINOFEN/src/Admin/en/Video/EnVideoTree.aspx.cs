/*
 * Renders the English video class tree as an inline script placed in the ShowScript literal.
 * Page_Load starts a root folder, then emits one node per class from GetAllIlist. A class with a
 * positive ClassChildCount becomes a folder stored in a variable named N plus its ID; any other
 * class becomes a link. Each node attaches to the root when ClassParentId is 0 and otherwise to
 * the parent's N variable. Class names pass through JsString before being placed inside the
 * script's string literals.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Text;
using GALVATRA.Pager;


public partial class Admin_en_Video_EnVideoTree : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnVideoClass bllVideoClass = new GALVATRA_EnVideoClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {

        // The permission check runs on every request, ahead of the postback test.
        bllAdmin.CheckIsLogin("LJ0040", 2);
        if (!Page.IsPostBack)
        {
            StringBuilder ShowScriptlist = new StringBuilder();
            ShowScriptlist.AppendLine("<script language='JavaScript'>");
            ShowScriptlist.AppendLine("Fold_id='';");
            ShowScriptlist.AppendLine("treeRoot = gFld(\"mainbody\", \"视频分类列表\", \"0\",\"0\")");
            SourceList<EnVideoClass> list = bllVideoClass.GetAllIlist();
            // Children refer to their parent as N plus ClassParentId, so a parent folder must come
            // earlier in the list than its children.
            foreach (EnVideoClass dr in list)
            {
                //如果包含子分类
                if (dr.ClassChildCount > 0)
                {
                    //如果是一级栏目
                    if (dr.ClassParentId == 0)
                    {
                        ShowScriptlist.AppendLine("N" + dr.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + JsString(dr.ClassName) + "\",\"\",\"" + dr.ID + "\"))");
                    }
                    else
                    {
                        ShowScriptlist.AppendLine("N" + dr.ID + "=insFld(N" + dr.ClassParentId + ",gFld(\"mainbody\",\"" + JsString(dr.ClassName) + "\",\"\",\"" + dr.ID + "\"))");
                    }
                }
                else
                {
                    if (dr.ClassParentId == 0)
                    {
                        ShowScriptlist.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + JsString(dr.ClassName) + "\",\"\",\"" + dr.ID + "\"))");
                    }
                    else
                    {
                        ShowScriptlist.AppendLine("insDoc(N" + dr.ClassParentId + ",gLnk(\"mainbody\",\"" + JsString(dr.ClassName) + "\",\"\",\"" + dr.ID + "\"))");
                    }
                }

            }
            ShowScriptlist.AppendLine("initializeDocument();");
            ShowScriptlist.AppendLine("</script>");
            ShowScript.Text = ShowScriptlist.ToString();
        }
    }

    private static string JsString(string value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;
        StringBuilder sb = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            if (c < 0x20 || c == '"' || c == '\'' || c == '\\' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                sb.Append("\\u").Append(((int)c).ToString("x4"));
            else
                sb.Append(c);
        }
        return sb.ToString();
    }
}
