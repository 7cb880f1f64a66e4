/*
 * Lists orders whose Orderlanguage equals 1 in a paged, sortable admin grid and deletes the
 * checked ones. Every request first runs the login check. On the first load the pager's record
 * count comes from the same filter that BindData queries, so the page count matches the rows
 * shown. The sort column and direction live in ViewState through SortOrder and
 * GridViewSortDirection. The sorting and page-change handlers both rebind through BindData with
 * those values, so changing page keeps the current order.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Model;
using DataLayer.WebControls;
using DataLayer.Components;
using MySoft.Data;
using PRINOFEN.Web;

public partial class Admin_zh_Products_AdminOrderList : AdminPage
{
    protected GALVATRA_OrderList bllOrderList = new GALVATRA_OrderList();
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();   

        // This runs before the postback test, so sorting, paging and delete postbacks are checked
        // as well.
        bllAdmin.CheckIsLogin("LJ0037", 16);
        if (!this.Page.IsPostBack)
        {
            this.Button2.Visible = true;//删除
            this.AspNetPager1.RecordCount = bllOrderList.Count(OrderList._.Orderlanguage == 1);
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


    /// <summary>
    /// Clears any ▲ or ▼ from every header, then marks the clicked column and flips the stored
    /// direction. The flip does not depend on which column was clicked. With the default
    /// Descending, the first click on any column sorts it ascending and shows ▲, and the next click
    /// sorts it descending and shows ▼.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Only a sort expression that belongs to one of the grid's columns reaches SortOrder,
        // which BindData pastes into the ORDER BY text. Any other value ends the handler with
        // nothing changed.
        if (!IsColumnSortExpression((GridView)sender, e.SortExpression))
        {
            return;
        }
        SortOrder = e.SortExpression;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");//并将之前已经标记的恢复原样
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");//并将之前已经标记的恢复原样
        }
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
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

    /// <summary>
    /// Returns true when some column has a non-empty SortExpression equal to expression, so a null
    /// or empty expression never matches.
    /// </summary>
    private static bool IsColumnSortExpression(GridView grid, string expression)
    {
        foreach (DataControlField column in grid.Columns)
        {
            if (!string.IsNullOrEmpty(column.SortExpression) && column.SortExpression == expression)
            {
                return true;
            }
        }
        return false;
    }

    protected void Button2_Click(object sender, EventArgs e)
    {

       // Reads the request value named CheckBox and passes it to Delete as one string; a return
       // above zero is taken as success.
       string sID= GALVATRAPage.GetString("CheckBox");
       if (bllOrderList.Delete(sID) > 0)
       {
           BasicPage.AdminMsg(1, "删除成功!@zh/Products/AdminOrderList.aspx|返回订单列表", 1);
       }
       else
       {
           BasicPage.AdminMsg(0, "删除失败！");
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

    protected void BindData(string SortOrder, string OrderDire)
    {
        // Page index and size come from the pager, so ToListPage fetches only the page on show.
        // The WHERE on Orderlanguage must match the count in Page_Load. The ORDER BY text is the
        // field and direction joined by a space, "Id desc" on first load.
        int currentpageindex = this.AspNetPager1.CurrentPageIndex; //当前页数
        int pagesize = this.AspNetPager1.PageSize;//页数大小

        //查询语言为中文的数据
        this.GridView1.DataSource =DbSession.Default.From<OrderList>().Where(OrderList._.Orderlanguage==1).OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pagesize, currentpageindex).DataSource;

        this.GridView1.DataBind();
    }

    /// <summary>
    /// Maps order states 1, 2 and 3 to their Chinese labels; any other value gives an empty string.
    /// </summary>
    public string ReturnState(int OState)
    {
        switch (OState)
        { 
            case 1:
            return "等待处理";
            case 2:
            return "等待收货";
            case 3:
            return "收货成功";            
            default:
            return string.Empty;
        }
    }

    /// <summary>
    /// Falls back to Descending when ViewState has no entry, so the first load sorts descending and
    /// the first header click switches to ascending.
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
    /// Falls back to "Id" when unset; kept in ViewState so it survives the paging and sorting
    /// postbacks.
    /// </summary>
    public string SortOrder
    {//计算排序字段
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set
        {
            ViewState["SortOrder"] = value;
        }
    }


}
