/*
 * Lists videos in a paged, sortable grid, with a name search and bulk delete. The sort column and
 * direction persist in view state, and every rebind goes through BindData. Its two-argument form
 * switches to the filtered three-argument form whenever the search box has text, so paging and
 * sorting keep the search. Button1_Click starts a search by resetting the pager to page 1 and
 * recounting only the matching rows.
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
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer.WebControls;
using DataLayer.Components;
using PRINOFEN.Web;
using System.Data.SqlClient;
using MySoft.Data;
using GALVATRA.Model;

public partial class Admin_en_Video_EnVideo : AdminPage
{
    protected GALVATRA_EnVideoClass bllEnVideoClass = new GALVATRA_EnVideoClass();
    protected EnVideoClass modelEnVideoClass = new EnVideoClass();
    protected GALVATRA_EnVideos bllEnVideos = new GALVATRA_EnVideos();
    protected EnVideos modelEnVideos = new EnVideos();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Checked on every request, so search, sort, paging and delete all require delete
        // permission.
        bllAdmin.CheckIsLogin("LJ0042", (int)PopedomType.DEL);
        if (!this.Page.IsPostBack)
        {
            Button2.Visible = true;
            // The first load counts all videos, and Button1_Click replaces this with the count of
            // matching names.
            AspNetPager1.RecordCount = bllEnVideos.Count(WhereClip.All);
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

    protected void Button2_Click(object sender, EventArgs e)
    {
        string IDStr = GALVATRAPage.GetString("CheckBox");

        // The raw comma-separated CheckBox string goes to Delete unchanged, and any affected count
        // above 0 is treated as success.
        if (bllEnVideos.Delete(IDStr) > 0)
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Succeed, "删除成功！@en/Video/EnVideo.aspx|返回视频列表", MsgTarget.Self);
        }
        else
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Error, "删除失败！");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Goes back to page 1 before the recount, since the old page index may lie past the end of
        // the smaller result.
        AspNetPager1.CurrentPageIndex = 1;
        AspNetPager1.RecordCount = bllEnVideos.Count(EnVideos._.VName.Contains(query_input.Text));
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc", query_input.Text);
        }
        else
        {
            BindData(SortOrder, "asc", query_input.Text);
        }
        TabOptionWebControls1.SelectIndex = 0;
    }



    public string ReturnClassName(int id)
    {
        // Each call does its own GetModel lookup and stores the result in the shared
        // modelEnVideoClass field. An ID with no class yields an empty string.
        modelEnVideoClass = bllEnVideoClass.GetModel(id);
        if (modelEnVideoClass != null)
            return modelEnVideoClass.ClassName;
        else return string.Empty;
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The direction is shared by all columns, so a new column starts from the opposite of the
        // current direction. From the default Descending, the first click sorts ascending with ▲.
        SortOrder = e.SortExpression;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int row = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                row = i;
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
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        int pagecurrent = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        // Orders and filters before paging, so the page holds only videos whose VName contains
        // Title, ordered by e.g. "Id desc" on a first load.
        GridView1.DataSource = DbSession.Default.From<EnVideos>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(EnVideos._.VName.Contains(Title)).ToListPage(pagesize, pagecurrent).DataSource;
        GridView1.DataBind();
    }

    protected void BindData(string SortOrder, string OrderDire)
    {
        // Hands over to the filtered overload whenever the search box has text, so page changes
        // and header sorts after a search stay inside the search results.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int pagecurrent = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        GridView1.DataSource = DbSession.Default.From<EnVideos>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pagesize, pagecurrent).DataSource;
        GridView1.DataBind();
    }
    /// <summary>
    /// 排序状态
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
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
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                // Default sort column until a header is clicked.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
}
