/*
 * Builds a client-side tree script of download classes and writes it into ShowScript on first
 * load. A class with children becomes a folder held in a script variable named N plus its ID, and
 * a class without children becomes a leaf link. Either kind is inserted under treeRoot when its
 * parent id is 0, otherwise under its parent's N variable. The generated script therefore needs
 * each parent to come earlier in the list than its children and to have a child count above zero.
 */
using System;
using PRINOFEN.Web;
using MySoft.Data;
using System.Text;
using DataLayer.Components;
public partial class Admin_en_Down_EnDownTree : AdminPage
{
    #region 声明部分
    GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        //权限检测：至少具有栏目管理权限
        bllAdmin.CheckIsLogin("LJ0007", (int)PopedomType.浏览);
        if (!Page.IsPostBack)
        {
            StringBuilder tree = new StringBuilder();  //建议用StringBuilder来拼接大量的字符串（上百行、多个变量），简单拼接可用String效率高

            tree.AppendLine("<script language='JavaScript'>");
            tree.AppendLine("Fold_id='';");
            tree.AppendLine("treeRoot = gFld(\"mainbody\", \"下载分类列表\", \"0\",\"0\")");

            //获取下载分类列表信息
            var enclassinfo = bllEnDownClass.GetAllIlist();
            foreach (var item in enclassinfo)
            {
                // Only classes with a positive child count get an N variable, so only they can
                // receive children.
                if (item.EnClassChildCount > 0)
                {
                    if (item.EnClassParentId == 0)
                    {
                        // Class names are escaped for the double-quoted script string they are
                        // written into.
                        tree.AppendLine("N" + item.ID + "=insFld(treeRoot,gFld(\"mainbody\",\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                    else
                    {
                        tree.AppendLine("N" + item.ID + "=insFld(N" + item.EnClassParentId + ",gFld(\"mainbody\",\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                }
                else
                {
                    if (item.EnClassParentId == 0)
                    {
                        tree.AppendLine("insDoc(treeRoot,gLnk(\"mainbody\",\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                    else
                    {
                        tree.AppendLine("insDoc(N" + item.EnClassParentId + ",gLnk(\"mainbody\",\"" + System.Web.HttpUtility.JavaScriptStringEncode(item.EnClassName) + "\",\"\",\"" + item.ID + "\"))");
                    }
                }
            }

            // Called last, once every folder and link has been inserted.
            tree.AppendLine("initializeDocument();");
            tree.AppendLine("</script>");
            ShowScript.Text = tree.ToString();
        }
    }
}
