/*
 * Lists friend links in a paged grid and bulk-deletes the ticked ones. Page_Load checks read
 * permission and, on the first request only, sets the pager's record count from the full list and
 * binds the first page. BindData takes the same full list and cuts out the current page in memory,
 * so a page change only rebinds. Deletion checks delete permission again and clears the link cache
 * after a successful delete, so later reads see the change.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRINOFEN.Web;
using GALVATRA.Pager;
using DataLayer.Components;
using DataLayer.WebControls;
using GALVATRA.Model;
using GALVATRA.Common;

public partial class Admin_SysSetting_FriendLink_FriendLinksList : AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_FriendLink bllFriendLink = new GALVATRA_FriendLink();
    FriendLinks modelFriendLink = new FriendLinks();
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Read);
        Admin_CSSOrJS();

        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            AspNetPager1.RecordCount = this.bllFriendLink.GetAllIlist().Count;
            BindData();
        }
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Delete);
        string checkBoxValues = GALVATRAPage.GetString("CheckBox");
        if (this.bllFriendLink.Delete(checkBoxValues) > 0)
        {
            this.bllFriendLink.ClearCache();
            PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@SysSetting/FriendLink/FriendLinksList.aspx|返回友情链接列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
        }
    }

    /// <summary>
    /// Puts a root slash in front of a relative image path, so "upload/a.jpg" becomes
    /// "/upload/a.jpg". Empty input and paths starting with "http" both return null.
    /// </summary>
    public string ReturnImgSrc(string str)
    {
        if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(str))
        {
            if (GALVATRAPage.Left(str, 4) != "http")
            {
                return "/" + str;
            }
        }

        return null;
    }
    private void BindData()
    {
        int currRecordIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        var allLinks = this.bllFriendLink.GetAllIlist();
        // Keeps the start between 0 and Count. With 23 links and a page size of 10, page 3 starts
        // at 20 and takes 3 rows. Page 5 clamps the start to 23 and takes 0 rows, which gives an
        // empty grid instead of an out-of-range error.
        int start = Math.Max(0, Math.Min((currRecordIndex - 1) * pageSize, allLinks.Count));
        this.GridView1.DataSource = allLinks.GetRange(start, Math.Max(0, Math.Min(pageSize, allLinks.Count - start)));
        this.GridView1.DataBind();
    }
}
