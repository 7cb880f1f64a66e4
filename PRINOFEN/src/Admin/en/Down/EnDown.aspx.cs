/*
 * Lists download records in a paged, sortable grid with a title search and bulk delete. Page_Load,
 * the search button, the sort handler and the pager all go through BindData, which reads the
 * pager's current page and size and loads that slice through DbSession. Sort column, direction and
 * search text live in ViewState properties, so they carry across postbacks. The two-argument
 * BindData switches to the filtered overload whenever SearchTitle is set, so a search must store
 * its text for later paging and sorting to keep it.
 */
using System;
using System.Web.UI.WebControls;
using GALVATRA.Common;
using System.Data;
using DataLayer.Components;
using PRINOFEN.Web;
using GALVATRA.Pager;
using DataLayer.WebControls;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Caches;
public partial class Admin_en_Down_EnDown : AdminPage
{
    #region 声明部分
    GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
    /// <summary>
    /// modelEnDownClass is overwritten by each ReturnEnClassName call.
    /// </summary>
    GALVATRA.Model.EnDownClass modelEnDownClass = new GALVATRA.Model.EnDownClass();
    GALVATRA_EnDowns bllEnDowns = new GALVATRA_EnDowns();
    GALVATRA.Model.EnDowns modelEnDowns = new GALVATRA.Model.EnDowns();
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        //权限检测：至少具有下载管理权限
        bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.删除);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager's total counts all downloads until a search narrows it.
            AspNetPager1.RecordCount = (int)bllEnDowns.Count(WhereClip.All);
            // On first load GridViewSortDirection defaults to Descending and SortOrder to "Id", so
            // the initial list is ordered by Id descending.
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
        var CheckBoxitems = GetString("CheckBox");
        // The posted CheckBox value is passed to Delete as it is; a return of zero rows shows the
        // failure message.
        if (bllEnDowns.Delete(CheckBoxitems)>0)
        {
            BasicPage.AdminMsg(1, "删除成功！@en/Down/Down.aspx|返回下载列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Resets to page 1 so the filtered result starts at its first page, then recounts only
        // downloads whose EnDName contains the text.
        AspNetPager1.CurrentPageIndex = 1;
        AspNetPager1.RecordCount = bllEnDowns.Count(GALVATRA.Model.EnDowns._.EnDName.Contains(query_input.Text));
        if (GridViewSortDirection == SortDirection.Descending)
        {
            // The search text is kept in SearchTitle, so paging or sorting afterwards keeps the
            // filter.
            BindData(SortOrder, "desc", query_input.Text);
        }
        else
        {
            BindData(SortOrder, "asc", query_input.Text);
        }
        SearchTitle = query_input.Text;
        TabOptionWebControls1.SelectIndex = 0;
    }

    /// <summary>
    /// Returns an empty string when no class with that id exists.
    /// </summary>
    public string ReturnEnClassName(int id)
    {
        modelEnDownClass = bllEnDownClass.GetModel(id);
        if (modelEnDownClass != null)
            return modelEnDownClass.EnClassName;
        else
            return string.Empty;
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Direction is one ViewState value shared by all columns, so clicking a different column
        // still flips the previous direction.
        this.SortOrder = e.SortExpression;
        //1.清除表头排序标识
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        //2.设置表头排序标识 
        int ColNum = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                ColNum = i;
                // Example: with nothing in ViewState the direction reads Descending, so the first
                // click sets Ascending, appends ▲ and binds ascending; the next click appends ▼
                // and binds descending.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▼";
                    // The two-argument overload keeps an active SearchTitle filter, and the page
                    // index is not reset, so the new order shows on the current page.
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
        // Rebinds with the stored sort column and direction so paging keeps the current order.
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(this.SortOrder, "desc");
        }
        else
        {
            BindData(this.SortOrder, "asc");
        }
    }

    /// <summary>
    /// 数据绑定
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        //获取分页设置
        int PageNumber = AspNetPager1.CurrentPageIndex;
        // Sort column and direction are joined into one clause, for example "Id desc", and rows
        // are filtered by EnDName containing Title before ToListPage takes the PageSize rows of
        // page PageNumber.
        int PageSize = AspNetPager1.PageSize;
        //绑定栏目数据
        // use DbSession
        GridView1.DataSource =DbSession.Default.From<GALVATRA.Model.EnDowns>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(GALVATRA.Model.EnDowns._.EnDName.Contains(Title)).ToListPage(PageSize, PageNumber).DataSource;
        GridView1.DataBind();
    }

    /// <summary>
    /// 数据绑定
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    protected void BindData(string SortOrder, string OrderDire)
    {
        // A stored search text takes precedence, so every caller of this overload keeps the filter
        // set by Button1_Click.
        if (SearchTitle != "")
        {
            BindData(SortOrder, OrderDire, SearchTitle);
            return;
        }
        //获取分页设置
        int PageNumber = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        //绑定栏目数据
        // use DbSession
        GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.EnDowns>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(PageSize, PageNumber).DataSource;
        GridView1.DataBind();
    }

    /// <summary>
    /// 全局排序状态,用于记录本次是升序还是降序，下次点击排序的时候向反方向排序
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores and returns Descending, so later reads and the sort toggle
            // always find a value.
            if (ViewState["sortDirection"] == null) ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    /// <summary>
    /// 排序的字段.用户输入GridView的栏位名 
    /// </summary>  
    public string SortOrder
    {
        get
        {
            if (this.ViewState["SortOrder"] == null)
            {
                this.ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { this.ViewState["SortOrder"] = value; }
    }

    public string SearchTitle
    {
        get
        {
            if (this.ViewState["SearchTitle"] == null)
            {
                // Empty means no search is active; BindData checks this value to choose the
                // unfiltered query.
                this.ViewState["SearchTitle"] = "";
            }
            return ViewState["SearchTitle"].ToString();
        }
        set { this.ViewState["SearchTitle"] = value; }
    }
}
