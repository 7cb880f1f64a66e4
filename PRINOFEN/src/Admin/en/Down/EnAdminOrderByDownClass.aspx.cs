/*
 * Reorders the direct children of one English download category, or the top-level categories when
 * EnDownClassID is 0 or missing. The first load fills a list box with those children and a
 * breadcrumb of the parent's path. Before the form posts, the client script selectAll selects
 * every entry, so the list box posts all the child IDs in their displayed order. Button2_Click
 * renumbers the order values from that posted sequence, moving each child's descendants along with
 * it, then clears the cache.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Collections.Generic;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using MySoft.Data;
using System.Linq;
using DataLayer.WebControls;
using DataLayer.Components;

/// <summary>
///Admin_Admin_OderByDownClass 的摘要说明
/// </summary>
public class Admin_en_Down_EnAdminOrderByDownClass : AdminPage
{
    #region  参数
    protected GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
    protected EnDownClass modelEnDownClass = new EnDownClass();
    protected int EnDownClassID = UrlOper.GetInt("EnDownClassID", 0);

    /// <summary>
    /// Set on first load for the page markup to use; the click handler reads the posted value by
    /// UniqueID directly.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    #endregion

    protected HeadMenuWebControls HeadMenuWebControls1;
    protected Label CatListTitle;
    protected ListBox OrderByListItems;
    protected Button Button2;
    protected TabOptionItem TabOptionItem1;
    protected TabOptionWebControls TabOptionWebControls1;

    protected void Page_Load(object sender, System.EventArgs e)
	{
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.DownLook);
        Button2.OnClientClick = string.Format("selectAll({0})", this.OrderByListItems.ClientID);

		if(!Page.IsPostBack)
		{
            string CatListStr = string.Empty;
            string CatListUrl = ",";
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;
                modelEnDownClass = bllEnDownClass.GetModel(EnDownClassID);
                if (modelEnDownClass != null)
                {
                    CatListStr = "<a href='EnAdminDownClass.aspx'>下载分类列表</a>>";
                    string[] path = StringHelper.SplitString( modelEnDownClass.EnClassPath,",");
                    for (int i = 0; i < path.Length; i++)
                    {
                        if (!Utils.StrIsNullOrEmpty(path[i]))
                        {
                            CatListUrl = CatListUrl + path[i] + ",";
                            EnDownClass catm = bllEnDownClass.GetModel(CatListUrl);
                            if (catm != null)
                            {
                                CatListStr = CatListStr + "<a href='EnAdminOrderByDownClass.aspx?EnDownClassId=" + catm.ID + "'>" + HttpUtility.HtmlEncode(catm.EnClassName) + "</a>>";
                            }
                        }
                    }
                }

                // Guarded because at the top level, or when no category is found, the breadcrumb
                // stays empty.
                CatListTitle.Text = CatListStr.Length > 0 ? CatListStr.Remove(CatListStr.Length - 1) : CatListStr;
                SourceList<EnDownClass> list = bllEnDownClass.GetAllIlist();
                // Only direct children of the current ID are listed.
                SourceList<EnDownClass> enlist = list.FindAll(p => p.EnClassParentId == EnDownClassID);
                OrderByListItems.DataSource = enlist;
                OrderByListItems.DataTextField = "EnClassName";
                OrderByListItems.DataValueField = "id";
                OrderByListItems.DataBind();
                // From 4 entries up, the box grows by 20 px per entry, for example 6 entries give
                // 120 px, so every entry is shown without scrolling.
                if (enlist.Count >= 4)
                {
                    OrderByListItems.Height = (Unit)(enlist.Count * 20);
                }
            
		}
	}

    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Modify);
        int gc = 0;
        // The posted value is the comma-separated IDs of the selected entries, in the order the
        // list box shows them.
        string[] aryList = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        modelEnDownClass = bllEnDownClass.GetModel(EnDownClassID);
        if (modelEnDownClass != null)
        {
            gc = (int)modelEnDownClass.EnClassChildCount;
            if (gc == 0) BasicPage.AdminMsg(Result.Failed, "没有子栏目!");
        }

        //获取最小值
        int minorder = DbSession.Default.Min<EnDownClass, int>(EnDownClass._.EnClassOrder, EnDownClass._.ID.In(aryList));
        // Each posted category takes the next run of numbers for itself and its descendants.
        // Example: minorder 5, the first child plus one descendant get 5 and 6, and the next child
        // starts at 7.
        for (int i = 0; i < aryList.Length; i++)
        {
            // 子栏目跟随父栏目一起移动
            foreach (EnDownClass tmp in bllEnDownClass.GetLikeList(bllEnDownClass.GetModel(TypeCon.StrToInt(aryList[i])).EnClassPath))
            {
                DbSession.Default.Update<EnDownClass>(EnDownClass._.EnClassOrder, minorder, EnDownClass._.ID == tmp.ID);
                minorder++;
            }
        }

        bllEnDownClass.ClearCache();
        BasicPage.AdminMsg(Result.Succeed, "更新成功！@en/Down/EnAdminDownClass.aspx|返回下载分类列表", PageType.Redirect);
    }


}
