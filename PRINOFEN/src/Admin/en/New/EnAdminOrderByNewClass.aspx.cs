/*
 * Reorders the direct subcategories of the category named by EnNewClassID. Page_Load checks the
 * login and points Button2's client click at selectAll. On first load it also builds a breadcrumb
 * of links back to this page and binds the child categories to OrderByListItems. When Button2
 * posts, the selected IDs are read from the form. Each ID's path matches are then given
 * consecutive order values, starting from the smallest current order among the selected IDs.
 */
using MySoft.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using DataLayer.Components;
using GALVATRA.Model;
using System.Web.SessionState;
using PRINOFEN.Web;
using System.Web.UI.WebControls;
using GALVATRA.Pager;

public partial class Admin_en_New_EnAdminOrderByNewClass : AdminPage, IRequiresSessionState
{
    /// <summary>
    /// Holds the list's UniqueID, which is also the form key that Button2_Click reads.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_EnNewClass bllNewClass = new GALVATRA_EnNewClass();
    protected EnNewClass modelNewClass = new EnNewClass();
    protected int EnNewClassID = UrlOper.GetInt("EnNewClassID", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        //添加JS与CSS（添加/引用）
        Admin_CSSOrJS();

        //验证用户是否已登录,是否有权限查看内容或继续该操作
        bllAdmin.CheckIsLogin("LJ0002", (int)PopedomType.删除);

        // Set on every request, so the selectAll call with the list's client ID runs in the
        // browser before each post.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);

        if (!Page.IsPostBack)
        {
            string tmpHeaderCustom = string.Empty;
            string tmpNewClassParentPath = ",";

            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            modelNewClass = bllNewClass.GetModel(EnNewClassID);
            if (modelNewClass != null)
            {
                tmpHeaderCustom = "<a href='EnAdminNewClass.aspx'>新闻分类列表</a>>";
                string[] tmpPath = StringHelper.SplitString(modelNewClass.EnClassPath, ",");
                int TabLength = tmpPath.Length;
                for (int i = 0; i < TabLength; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(tmpPath[i]))
                    {
                        //装载路径字符
                        tmpNewClassParentPath += tmpPath[i] + ",";
                        var modelNewClassParent = bllNewClass.GetModel(tmpNewClassParentPath);
                        //分类名称(连接看是否有子分类，如果有子分类,连接上子分类)
                        if (modelNewClassParent != null)
                        {
                            string tmpTitle = HttpUtility.HtmlEncode(modelNewClassParent.EnClassName);

                            tmpHeaderCustom = tmpHeaderCustom + "<a href='EnAdminOrderByNewClass.aspx?EnNewClassId=" + modelNewClassParent.ID + "'>" + tmpTitle + "</a>" + ">";
                        }
                    }
                }
            }
            // Stays empty when GetModel returns null, in which case the title is left unset.
            if (tmpHeaderCustom.Length > 0)
                CatListTitle.Text = tmpHeaderCustom.Remove(tmpHeaderCustom.Length - 1);
            var allLlist = bllNewClass.GetAllIlist();
            // An EnNewClassID of 0 lists the top-level categories, because their parent ID is 0.
            SourceList<EnNewClass> newClassList = allLlist.FindAll(p => p.EnClassParentId == EnNewClassID);
            OrderByListItems.DataSource = newClassList;
            OrderByListItems.DataTextField = "EnClassName";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // Lists of four or more entries grow by 20 pixels per entry, so 6 children give a
            // height of 120. Shorter lists keep the height set in the markup.
            if (newClassList.Count>=4)
            OrderByListItems.Height = (Unit)(newClassList.Count * 20);
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        int NumParent = 0;
        string curID = string.Empty;
        // The posted value under the list's UniqueID is split on commas into the selected IDs,
        // kept in the order they were posted.
        string[] NewClassIDGroup =
            StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        modelNewClass = bllNewClass.GetModel(EnNewClassID);
        if (modelNewClass != null)
        {
            NumParent = modelNewClass.EnClassChildCount.Value;
            if (NumParent == 0)
                BasicPage.AdminMsg((int)NoticeType.几秒后自动返回上一页, "没有子栏目!");
        }
        // The chosen IDs are renumbered consecutively from their current smallest order, each
        // followed by its subcategories, so their block keeps its place among other categories.
        // For example, leaf orders 5, 9 and 7 become 5, 6 and 7 in the posted sequence.
        int ClassOrder = Int32.Parse(DbSession.Default.Min<EnNewClass, int>(EnNewClass._.EnClassOrder, EnNewClass._.ID.In(NewClassIDGroup)).ToString());

        // Each posted ID is looked up again to get its path. Every category GetLikeList matches
        // for that path takes the next number, so each selected category's matches are numbered
        // together before the next selected ID starts.
        for (int i = 0; i < NewClassIDGroup.Length; i++)
        {
            foreach (EnNewClass info in bllNewClass.GetLikeList(bllNewClass.GetModel(TypeCon.StrToInt(NewClassIDGroup[i])).EnClassPath))
            {
                DbSession.Default.Update<EnNewClass>(EnNewClass._.EnClassOrder, ClassOrder, EnNewClass._.ID == info.ID);
                ClassOrder = ClassOrder + 1;
            }
        }
        // Cleared only after the whole loop has written every new order value.
        bllNewClass.ClearCache();
        BasicPage.AdminMsg((int)NoticeType.几秒后自动转走, "更新成功！@en/New/EnAdminNewClass.aspx|返回新闻分类列表", 1);
    }
}
