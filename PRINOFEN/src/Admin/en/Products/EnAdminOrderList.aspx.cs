/*
 * Lists orders whose Orderlanguage is 0 in a paged, sortable GridView and deletes the ones ticked
 * in the grid. The sort column and direction are kept in ViewState through SortOrder and
 * GridViewSortDirection, starting at "Id" descending. Every rebind, whether from the first load, a
 * header click or a page change, passes them to BindData. The login check runs on every request,
 * postbacks included.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySoft.Data;
using GALVATRA.Pager;
using PRINOFEN.Web;
using GALVATRA.Model;
using DataLayer.WebControls;
using GALVATRA.Common;

public partial class Admin_en_Products_EnAdminOrderList : AdminPage
{
    protected GALVATRA_OrderList bllOrderList = new GALVATRA_OrderList();
    private GALVATRA_Admin bllAdmin = new GALVATRA_Admin();


    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0038", 16);
        if (!this.Page.IsPostBack)
        {
            Button2.Visible = true;
            // RecordCount is set only on the first load and uses the same Orderlanguage filter as
            // BindData, so the pager's page count matches the rows being paged.
            AspNetPager1.RecordCount = bllOrderList.Count(OrderList._.Orderlanguage == 0);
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
        // Arrows are first stripped from every header, and then only the clicked column gets a new
        // one. The direction flips on each click: from the default Descending, a first click sorts
        // ascending and shows ▲, and the next click shows ▼.
        SortOrder = e.SortExpression;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int int32_colindex = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                int32_colindex = i;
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
    /// Maps order states 1 to 3 to display labels for the grid; any other value shows as empty
    /// text.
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

    public SortDirection GridViewSortDirection
    {
        get
        {
            // A missing entry is written back, so ViewState keeps Descending until a header click
            // changes it.
            if (ViewState["sortDirection"] == null) ViewState["sortDirection"] = SortDirection.Descending;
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
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // The ticked boxes post under the name CheckBox. That value goes straight to Delete, and a
        // positive count shows success with a link back to this list.
        string str = GALVATRAPage.GetString("CheckBox");
        if (bllOrderList.Delete(str) > 0)
        {
            AdminMsg(1, "删除成功!@en/Products/EnAdminOrderList.aspx|返回订单列表", 1);
        }
        else
        {
            AdminMsg(0, "删除失败！");
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // The pager has already moved to the new page, and rebinding with the stored sort keeps
        // the same order across pages.
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc");
        }
        else
        {
            BindData(SortOrder, "asc");
        }


    }

    /// <summary>
    /// 邦定数据
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire)
    {

        // CurrentPageIndex and PageSize go to ToListPage in the order size, then page. The sort
        // clause is built as text such as "Id desc" from the column's SortExpression.
        int currentpage = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;
        GridView1.DataSource = DbSession.Default.From<OrderList>().Where(OrderList._.Orderlanguage == 0).OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pagesize, currentpage).DataSource;
        GridView1.DataBind();

    }
}
