/*
 * Renders the video class tree as an inline script. Each class from GetAllIlist becomes one script
 * line. Classes with a child count above zero become folders held in a variable named N plus their
 * id, and the rest become leaf links. Each one is inserted under the tree root or under its
 * parent's variable. Class names pass through ToScriptText before they go into the script's string
 * literals.
 */
using System;
using System.Web.Profile;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using MySoft.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using GALVATRA.Common;
using GALVATRA.Caches;
using PRINOFEN.Web;

public partial class Admin_zh_Video_VideoTree : AdminPage
{
    protected GALVATRA_VideoClass bllVideoClass = new GALVATRA_VideoClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        // The login check runs on every request; the tree is built only on first load.
        bllAdmin.CheckIsLogin("LJ0039", 2);
        if (!Page.IsPostBack)
        {                         
            StringBuilder Strings = new StringBuilder();
            Strings.AppendLine("<script language='JavaScript'>");
            Strings.AppendLine("Fold_id='';");
            // Root folder that every top-level class is inserted into.
            Strings.AppendLine("treeRoot = gFld(\"mainbody\", \"视频分类列表\", \"0\",\"0\")");

            IList<GALVATRA.Model.VideoClass> VideoClassList = bllVideoClass.GetAllIlist();
            foreach (GALVATRA.Model.VideoClass modelVideoClass in VideoClassList)
            {
                // The folder or leaf choice rests on the stored ClassChildCount. A parent whose
                // count is zero gets no N variable for its children to refer to.
                if (modelVideoClass.ClassChildCount > 0)
                {
                    if (modelVideoClass.ClassParentId == 0)
                    {
                        Strings.AppendLine("N" + modelVideoClass.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + ToScriptText(modelVideoClass.ClassName) + "\",\"\",\"" + modelVideoClass.ID + "\"))");
                    }
                    else
                    {
                        // The line refers to the parent's variable, so the parent must come
                        // earlier in the list for that variable to exist when this line runs.
                        Strings.AppendLine("N" + modelVideoClass.ID + "=insFld(N" + modelVideoClass.ClassParentId + ",gFld(\"mainbody\",\"" + ToScriptText(modelVideoClass.ClassName) + "\",\"\",\"" + modelVideoClass.ID + "\"))");
                    }
                }
                else
                {
                    if (modelVideoClass.ClassParentId == 0)
                    {
                        Strings.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + ToScriptText(modelVideoClass.ClassName) + "\",\"\",\"" + modelVideoClass.ID + "\"))");
                    }
                    else
                    {
                        Strings.AppendLine("insDoc(N" + modelVideoClass.ClassParentId + ",gLnk(\"mainbody\",\"" + ToScriptText(modelVideoClass.ClassName) + "\",\"\",\"" + modelVideoClass.ID + "\"))");
                    }
                }
            }

            // Called after every insert, once the whole tree has been built.
            Strings.AppendLine("initializeDocument();");
            Strings.AppendLine("</script>");

            ShowScript.Text = Strings.ToString();
        }
    }

    private static string ToScriptText(string value)
    {
        // HTML-encodes first, then escapes what remains for a JavaScript string literal; null
        // becomes an empty string. For example, a\b comes out as a\\b.
        string text = HttpUtility.HtmlEncode(value ?? string.Empty);
        StringBuilder sb = new StringBuilder(text.Length);
        foreach (char c in text)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '"': sb.Append("\\\""); break;
                case '\'': sb.Append("\\'"); break;
                case '\r': sb.Append("\\r"); break;
                case '\n': sb.Append("\\n"); break;
                case '<': sb.Append("\\u003c"); break;
                case '>': sb.Append("\\u003e"); break;
                // U+2028 and U+2029 end a line inside a string literal in older JavaScript
                // engines, so they are escaped as well.
                case '\u2028': sb.Append("\\u2028"); break;
                case '\u2029': sb.Append("\\u2029"); break;
                default: sb.Append(c); break;
            }
        }
        return sb.ToString();
    }
}
