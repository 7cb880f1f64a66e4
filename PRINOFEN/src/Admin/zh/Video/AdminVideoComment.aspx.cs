/*
 * Lists video comments in a paged, sortable grid and deletes the ones that are ticked. The sort
 * column and direction live in ViewState, so they survive postbacks. The first-load, sorting and
 * paging paths all pass them to BindData, which turns them into an order clause and fetches one
 * page. ReturnVideoName turns a video id and a language flag into a video name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySoft.Data;
using System.Data.SqlClient;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_zh_Video_AdminVideoComment : AdminPage
{
    protected GALVATRA_VideoComment bllVideoComment = new GALVATRA_VideoComment();
    protected GALVATRA.Model.VideoComment modelVideoComment = new GALVATRA.Model.VideoComment();
    protected GALVATRA_Videos bllVideos = new GALVATRA_Videos();
    protected GALVATRA_EnVideos bllEnVideos = new GALVATRA_EnVideos();
    protected GALVATRA.Model.Videos modelVideos = new GALVATRA.Model.Videos();
    protected GALVATRA.Model.EnVideos modelEnVideos = new GALVATRA.Model.EnVideos();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0043", 16);

        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager total is counted only on first load and is not recounted after paging or
            // sorting.
            AspNetPager1.RecordCount = bllVideoComment.Count(WhereClip.All);
            // On a fresh page the direction defaults to Descending, so the first list is sorted by
            // Id descending.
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

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Clears the arrow from every header, so only the newly sorted column shows one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }

        int clumnIndex = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                clumnIndex = i;
                // One direction is shared by all columns and flips on every sort click. From the
                // default Descending, the first click sorts ascending and adds ▲; the next sorts
                // descending and adds ▼.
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

    public SortDirection GridViewSortDirection
    {
        get
        {
            // Stores Descending on the first read, so every later read finds a value.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    public string SortOrder
    {
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                // Default sort column when none has been chosen.
                ViewState["SortOrder"] = "Id"; 
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }

    protected void AspNetPager1_PageChanged(object sender, System.EventArgs e)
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

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Posted values of the CheckBox inputs, handed to Delete as one string.
        string ID = GALVATRAPage.GetString("CheckBox");
        if (bllVideoComment.Delete(ID) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@zh/Video/AdminVideoComment.aspx|返回留言列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }


    protected void BindData(string SortOrder, string OrderDire)
    {
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        // The column and direction are joined into the order clause text, then ToListPage fetches
        // only pageSize rows for pageIndex.
        GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.VideoComment>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }

    /// <summary>
    /// Language 1 reads the Videos model and any other value reads the EnVideos model; an id with
    /// no match gives "...".
    /// </summary>
    public string ReturnVideoName(int NNewId, int NLanguage)
    {
        if (NLanguage == 1)
        {
            modelVideos = bllVideos.GetModel(NNewId);
            if (modelVideos != null)
            {
                return modelVideos.VName;
            }
            return "...";
        }
        else
        {
            modelEnVideos = bllEnVideos.GetModel(NNewId);
            if (modelEnVideos != null)
            {
                return modelEnVideos.VName;
            }
            return "...";
        }
    }
}
