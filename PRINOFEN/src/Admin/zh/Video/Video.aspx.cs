/*
 * Lists all videos in a paged grid that can be filtered by a name search and sorted by clicking
 * column headers, and deletes the checked videos. The sort field and direction live in ViewState,
 * defaulting to "Id" and descending. Page changes, searches and sorts all rebind through BindData
 * with the current sort. The two-argument BindData hands off to the search version whenever the
 * search box holds text, which keeps the name filter across paging and sorting. The pager's record
 * count is set on the first load and reset by each search.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_zh_Video_Video : PRINOFEN.Web.AdminPage
{
    #region  变量定义
    protected PRINOFEN.Web.GALVATRA_VideoClass bllVideoClass = new PRINOFEN.Web.GALVATRA_VideoClass();
    protected GALVATRA.Model.VideoClass modelVideoClass = new GALVATRA.Model.VideoClass();
    protected PRINOFEN.Web.GALVATRA_Videos bllVideos = new PRINOFEN.Web.GALVATRA_Videos();
    protected GALVATRA.Model.Videos modelVideos = new GALVATRA.Model.Videos();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    #endregion
    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0041", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;

            // The record count covers all videos until a search narrows it.
            AspNetPager1.RecordCount = bllVideos.Count(WhereClip.All);

            // With no stored direction this branch runs, so the first view is ordered "Id desc".
            if (GridViewSortDirection == SortDirection.Descending)
            {
                BindData(SortOrder, "desc");
            }
            else
            {
                BindData(SortOrder, "asc");
            }
        }
    }
    #endregion

    #region  删除事件
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Posted values of every box named CheckBox, as one comma-separated ID list.
        string selids = GALVATRAPage.GetString("CheckBox");
        if (bllVideos.Delete(selids) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@zh/Video/Video.aspx|返回视频列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    #endregion

    #region 搜索事件
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Returns to page 1 so a new, possibly shorter result set is not shown from a page past
        // its end.
        AspNetPager1.CurrentPageIndex = 1;
        // Counted with the same VName filter the three-argument BindData applies.
        AspNetPager1.RecordCount = bllVideos.Count(Videos._.VName.Contains(query_input.Text));
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc", query_input.Text);
        }
        else
        {
            BindData(SortOrder, "asc", query_input.Text);
        }
        // Switches the tab strip back to its first tab after a search.
        TabOptionWebControls1.SelectIndex = 0;

    }
    #endregion

    #region 返回栏目名称
    /// <summary>
    /// Falls back to an empty string when no class has this ID.
    /// </summary>
    public string ReturnClassName(int id)
    {
        modelVideoClass = bllVideoClass.GetModel(id);
        if (modelVideoClass != null)
        {
            return modelVideoClass.ClassName;
        }
        return string.Empty;
    }
    #endregion

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        //字母排序
        this.SortOrder = e.SortExpression;
        // All header arrows are removed first, so only the newly sorted column ends up marked.
        int i = 0;
        //Clear Symbals to the reset head text
        for (i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }

        int SortedIndex = 0;
        for (i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            // A match flips the stored direction. From the default descending, a first click on a
            // column with expression "VName" stores ascending, appends "▲" and binds "VName asc";
            // a second click gives "▼" and "VName desc". The flip is based only on the stored
            // direction, not on which column was sorted before.
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                SortedIndex = i;
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▲";
                    BindData(SortOrder, "asc");
                }
            }
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc");
        }
        else
        {
            BindData(SortOrder, "asc");
        }
    }

    #region BindData数据绑定
    /// <summary>
    /// 排序绑定数据
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        #region
        //处理分页页数与条数
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        // The order clause is the raw text of field and direction, e.g. "Id desc", and the VName
        // filter keeps rows whose name contains the search text.
        GridView1.DataSource = DbSession.Default.From<Videos>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(Videos._.VName.Contains(Title)).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
        #endregion
    }

    protected void BindData(string SortOrder, string OrderDire)
    {
        // Any search text routes to the filtered overload, so the grid keeps matching the pager
        // count set in Button1_Click.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        #region
        //处理分页页数与条数
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        GridView1.DataSource = DbSession.Default.From<Videos>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
        #endregion
    }
    #endregion

    #region 排序
    public SortDirection GridViewSortDirection
    {
        get
        {
            // A missing value is stored as Descending on first read, so later reads return the
            // same default.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// 排序字段
    /// </summary>
    public string SortOrder
    {
        set { ViewState["SortOrder"] = value; }
        get
        {
            // Defaults to "Id" in the same way, so the first sort clause is "Id desc".
            if (ViewState["SortOrder"] == null)
            {
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
    }
    #endregion
}
