/*
 * Renders the category tree as a client script that builds the tree when the page loads. A
 * category with children becomes a folder variable named N plus its ID. A childless category
 * becomes a link. A node hangs on treeRoot when its parent ID is 0, and otherwise on its parent's
 * N variable.
 */
using System;
using PRINOFEN.Web;
using GALVATRA.Model;
using MySoft.Data;
using System.Text;

public partial class Admin_en_Others_EnOtherTree : AdminPage
{
	protected System.Web.UI.WebControls.Literal ShowScript;
	protected System.Web.UI.HtmlControls.HtmlForm form1;

	protected GALVATRA_EnOtherClass bllEnOtherClass = new GALVATRA_EnOtherClass();
	protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
	protected void Page_Load(object sender, EventArgs e)
	{
		bllAdmin.CheckIsLogin("LJ0016", 2);
		if (!Page.IsPostBack)
		{
			StringBuilder ShowStr = new StringBuilder();
			ShowStr.AppendLine("<script language='JavaScript'>");
			ShowStr.AppendLine("Fold_id='';");
			ShowStr.AppendLine("treeRoot = gFld(\"mainbody\", \"其他信息分类列表\", \"0\",\"0\")");

			SourceList<EnOtherClass> ModelList = bllEnOtherClass.GetAllIlist();
			// Names pass through JavaScriptStringEncode, so a quote in a name cannot end the
			// script string literal.
			foreach (EnOtherClass model in ModelList)
			{
				// For example, ID 5 with children and parent 0 emits N5=insFld(treeRoot,...). A
				// childless ID 7 under it emits insDoc(N5,...), which works only if N5 was emitted
				// earlier in the list.
				if (model.EnClassChildCount > 0)
				{
					if (model.EnClassParentId == 0)
						ShowStr.AppendLine("N" + model.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" +
						   System.Web.HttpUtility.JavaScriptStringEncode(model.EnClassName) + "\",\"\",\"" + model.ID + "\"))");
					else
						ShowStr.AppendLine("N" + model.ID + "=insFld(N" + model.EnClassParentId + ",gFld(\"mainbody\",\"" +
						System.Web.HttpUtility.JavaScriptStringEncode(model.EnClassName) + "\",\"\",\"" + model.ID + "\"))");
				}
				else
				{
					if (model.EnClassParentId == 0)
						ShowStr.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + System.Web.HttpUtility.JavaScriptStringEncode(model.EnClassName) +
						"\",\"\",\"" + model.ID + "\"))");
					else
						ShowStr.AppendLine("insDoc(N" + model.EnClassParentId + ",gLnk(\"mainbody\",\"" +
						System.Web.HttpUtility.JavaScriptStringEncode(model.EnClassName) + "\",\"\",\"" + model.ID + "\"))");
				}
			}

			ShowStr.AppendLine("initializeDocument();");
			ShowStr.AppendLine("</script>");
			ShowScript.Text = ShowStr.ToString();
		}
	}
}
