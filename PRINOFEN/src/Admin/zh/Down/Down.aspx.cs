/*
 * Shows all download records in a paged, sortable grid, with a title search and a bulk delete of
 * checked rows. The sort column, sort direction and search text live in ViewState, so page changes
 * and header clicks after a postback keep them. Every refresh goes through the two-argument
 * BindData, which hands over to the three-argument one while a search text is stored. The pager's
 * RecordCount is set on first load and on each search, so the page count matches the rows being
 * shown.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer;
using MySoft.Data;

public partial class Admin_zh_Down_Down : PRINOFEN.Web.AdminPage //Admin_zh_Down_Down
{
    protected PRINOFEN.Web.GALVATRA_DownClass bllDownClass = new PRINOFEN.Web.GALVATRA_DownClass();
    protected GALVATRA.Model.DownClass modelDownClass = new GALVATRA.Model.DownClass();
    protected PRINOFEN.Web.GALVATRA_Downs bllDowns = new PRINOFEN.Web.GALVATRA_Downs();
    protected GALVATRA.Model.Downs modelDowns = new GALVATRA.Model.Downs();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The access check runs on every request, postbacks included, before any grid handler can
        // act.
        bllAdmin.CheckIsLogin("LJ0008", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager total counts every entry until a title search narrows it.
            AspNetPager1.RecordCount = bllDowns.Count(WhereClip.All);
            // The first load uses the ViewState defaults, which give descending order on Id.
            if (GridViewSortDirection == SortDirection.Descending)
                BindData(SortOrder, "desc");
            else
                BindData(SortOrder, "asc");
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // The posted CheckBox values are read as one string and handed to Delete as the id list;
        // the message links back to this page.
        string CheckboxId = GALVATRAPage.GetString("CheckBox");
        if (bllDowns.Delete(CheckboxId) > 0)
        {
            PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Down/Down.aspx|返回下载列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The grid returns to page 1 because the new record count may have fewer pages than the
        // current index.
        AspNetPager1.CurrentPageIndex = 1;
        SearchTitle = query_input.Text;
        // An empty search restores the unfiltered count and, through SearchTitle, the unfiltered
        // list.
        AspNetPager1.RecordCount = SearchTitle == "" ? bllDowns.Count(WhereClip.All) : bllDowns.Count(Downs._.DName.Contains(SearchTitle));
        if (GridViewSortDirection == SortDirection.Descending)
            BindData(SortOrder, "desc", query_input.Text);
        else
            BindData(SortOrder, "asc", query_input.Text);
        // Selects the first tab after a search.
        this.TabOptionWebControls1.SelectIndex = 0;
    }

    public string ReturnClassName(int id)
    {
        // Returns an empty string when no class has this id.
        modelDownClass = bllDownClass.GetModel(id);
        if (modelDownClass != null)
        {
            return modelDownClass.ClassName;
        }
        else
        {
            return string.Empty;
        }
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Arrows from any earlier sort are stripped from all headers before the clicked column
        // gets its new one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int table = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                table = i;
                // The direction toggles from the stored one. On the first click the default
                // Descending becomes Ascending, so the column gets ▲ and the grid binds ascending.
                // The direction is shared by all columns, so the next click on any column flips it
                // to Descending.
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

    protected void AspNetPager1_PageChanged(object sender, System.EventArgs e)
    {
        // BindData reads the page the pager has moved to and applies the stored sort and search.
        if (GridViewSortDirection == SortDirection.Descending)
            BindData(SortOrder, "desc");
        else
            BindData(SortOrder, "asc");
    }

    /// <summary>
    /// Search variant: the title filter is applied through Contains on DName, with the same sort
    /// and paging. Page changes and sorting afterwards reuse the stored title.
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        // CurrentPageIndex and PageSize from the pager feed ToListPage, so only that page's rows
        // are fetched.
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        SourceList<Downs> strArray = DbSession.Default.From<Downs>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(Downs._.DName.Contains(Title)).ToListPage(PageSize, CurrentPageIndex);
        GridView1.DataSource = strArray.DataSource;
        GridView1.DataBind();
    }

    protected void BindData(string SortOrder, string OrderDire)
    {
        // A stored search text reroutes the call here, which is how paging and sorting keep the
        // search filter.
        if (SearchTitle != "") { BindData(SortOrder, OrderDire, SearchTitle); return; }
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        // The order clause is the column name and "asc" or "desc" joined by a space, for example
        // "Id desc".
        SourceList<Downs> strArray = DbSession.Default.From<Downs>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(PageSize, CurrentPageIndex);
        GridView1.DataSource = strArray.DataSource;
        GridView1.DataBind();
    }

    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending, so the default becomes part of ViewState.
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
                // Sorting defaults to the Id column.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }

    public string SearchTitle
    {
        get
        {
            if (ViewState["SearchTitle"] == null)
            {
                // An empty string means no search, and BindData tests for exactly that value.
                ViewState["SearchTitle"] = "";
            }
            return ViewState["SearchTitle"].ToString();
        }
        set { ViewState["SearchTitle"] = value; }
    }
}
