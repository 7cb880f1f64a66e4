/*
 * Administers the menu class list. Every request first checks the login, binds the whole list to
 * the OrderByListItems list box and sets the pager's record count. First load and page changes
 * bind only the current page's slice to GridView1. Button1 saves the posted list-box order as sort
 * values, and Button2 deletes the checked rows; each repeats the login check first.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer.WebControls;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_SysSetting_Menu_MenuList : PRINOFEN.Web.AdminPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    PRINOFEN.Web.GALVATRA_MenuClass bllMenuClass = new PRINOFEN.Web.GALVATRA_MenuClass();
    GALVATRA.Model.MenuClass modelMenuClass = new GALVATRA.Model.MenuClass();
    public string OrderByListItems_UniqueID = string.Empty;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0035", 2);
        //注册元素样式
        base.Admin_CSSOrJS();
        // The list box's client id is passed to the script when the button is clicked, before the
        // postback.
        Button1.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        // The pager needs the full count to work out the page count and CurrentPageIndex.
        AspNetPager1.RecordCount = bllMenuClass.GetAllIlist().Count;      
        OrderByListItems.DataSource = bllMenuClass.GetAllIlist();
        OrderByListItems.DataTextField = "Title";
        OrderByListItems.DataValueField = "id";
        OrderByListItems.DataBind();
        if (!Page.IsPostBack)
        {
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;
            BindData();
            Button2.Visible = true;
            if (bllMenuClass.GetAllIlist().Count > 4)
            {
                // Each item gets 17 pixels of height, so six items give 102.
                OrderByListItems.Height = bllMenuClass.GetAllIlist().Count * 17;
            }
        }
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0035", 16);
        string str = GetString("CheckBox");
        if (bllMenuClass.Delete(str) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@SysSetting/Menu/MenuList.aspx|返回导航栏目", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    /// <summary>
    /// 排序按钮
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0035", 8);
        // The posted value is split on commas; each id's position in that order sets its MSort,
        // starting at 1.
        string[]  SortList = StringHelper.SplitString(GetString(OrderByListItems.UniqueID), ",");
        for (int i = 0; i < SortList.Length; i++)
        {
            DbSession.Default.Update<MenuClass>(MenuClass._.MSort, i + 1, MenuClass._.ID == SortList[i]);
        }
        bllMenuClass.ClearCache();
        BasicPage.AdminMsg(1, "更新成功!@SysSetting/Menu/MenuList.aspx|返回导航栏目", 1);
    }
    private void BindData()
    {
        int currentPageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        List<MenuClass> list = bllMenuClass.GetAllIlist();
        int start = (currentPageIndex - 1) * pageSize;
        // Page 3 with size 10 and 25 items gives start 20 and count min(10, 5) = 5, so items 20 to
        // 24.
        GridView1.DataSource = list.GetRange(start, Math.Max(0, Math.Min(pageSize, list.Count - start)));
        GridView1.DataBind();
    }
}
