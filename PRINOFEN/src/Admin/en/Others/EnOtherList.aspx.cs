/*
 * Lists English "other" records of type 1 in a paged, sortable GridView, with a title search and
 * bulk deletion. The grid is filled by BindData. It reads the pager's current page and page size,
 * plus the sort column and direction kept in ViewState, then queries EnOtherInfo through
 * DbSession.Default and binds one page. Every event that redraws the grid (first load, search,
 * header sort and page change) chooses "asc" or "desc" from GridViewSortDirection before calling
 * BindData. The two-argument overload reapplies any text in query_input, so a search filter
 * survives paging and sorting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using DataLayer.WebControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using MySoft.Data;

public partial class Admin_en_Others_EnOtherList : AdminPage
{
    protected PRINOFEN.Web.GALVATRA_EnOtherClass bllEnOtherClass = new PRINOFEN.Web.GALVATRA_EnOtherClass();
    /// <summary>
    /// Shared by every ReturnClassName call, each of which overwrites it with the class it just
    /// looked up.
    /// </summary>
    protected GALVATRA.Model.EnOtherClass modelEnOtherClass = new GALVATRA.Model.EnOtherClass();
    protected PRINOFEN.Web.GALVATRA_EnOtherInfo bllEnOtherInfo = new PRINOFEN.Web.GALVATRA_EnOtherInfo();
    protected GALVATRA.Model.EnOtherInfo modelEnOtherInfo = new GALVATRA.Model.EnOtherInfo();

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        //检查权限
        bllAdmin.CheckIsLogin("LJ0019", GALVATRA_Power.PowerDelete);

        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The count uses the same EnOtherType == 1 filter as BindData. It is set before
            // binding so the pager's page total matches the rows the grid can show.
            AspNetPager1.RecordCount = bllEnOtherInfo.Count(EnOtherInfo._.EnOtherType == 1);
            // On first load no direction is stored yet, so the getter yields Descending and the
            // grid opens sorted by "Id desc".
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
        // The string returned for "CheckBox" is passed whole to Delete. Any positive count is
        // reported as success; zero goes to the error message.
        string CheckBox = GALVATRAPage.GetString("CheckBox");
        if (bllEnOtherInfo.Delete(CheckBox) > 0)
        {
            BasicPage.AdminMsg(AdminMsgType.Success, "删除成功！@en/Others/EnOtherList.aspx|返回其他信息列表", EventLog.OperId);
        }
        else
        {
            BasicPage.AdminMsg(AdminMsgType.Error, "删除失败！");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Jump back to page 1 first, because a narrower result set may have fewer pages than the
        // page that was showing.
        AspNetPager1.CurrentPageIndex = 1;
        // Applies the same title-contains and type filter as the three-argument BindData, so the
        // pager counts only matching rows.
        AspNetPager1.RecordCount = bllEnOtherInfo.Count(EnOtherInfo._.EnOtherTitle.Contains(query_input.Text) && EnOtherInfo._.EnOtherType == 1);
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

    /// <summary>
    /// Converts id with TypeCon.StrToInt and looks up the class. It returns its EnClassName, or an
    /// empty string when GetModel returns null.
    /// </summary>
    public string ReturnClassName(string id)
    {

        modelEnOtherClass = bllEnOtherClass.GetModel(TypeCon.StrToInt(id));

        if (modelEnOtherClass != null)
            return modelEnOtherClass.EnClassName;
        else
            return string.Empty;
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Stored in ViewState before binding, so later page changes and searches keep sorting by
        // this column.
        SortOrder = e.SortExpression;

        //清除标题
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }

        //设置标题
        int columnIndex = 0;
        // Only the clicked column gets an arrow, after every arrow was stripped above. The
        // direction is one value shared by all columns. Example: with the default Descending, a
        // first click on any column sets Ascending, appends "▲" and binds with "asc"; clicking
        // again sets Descending with "▼".
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                columnIndex = i;
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText += "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[i].HeaderText += "▲";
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

    /// <summary>
    /// 使用默认条件绑定的数据
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;//当前页数
        int PageSize = AspNetPager1.PageSize;//每页显示条数
        // Builds the sort clause from column and direction, e.g. "Id desc". It keeps rows whose
        // EnOtherTitle contains Title and whose type is 1, and takes page CurrentPageIndex of size
        // PageSize.
        GridView1.DataSource = DbSession.Default.From<EnOtherInfo>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(EnOtherInfo._.EnOtherTitle.Contains(Title) && EnOtherInfo._.EnOtherType == 1)
                                                                .ToListPage(PageSize, CurrentPageIndex).DataSource;
        GridView1.DataBind();
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // With search text present, the filtered overload is used instead, so sorting and paging
        // stay inside the search results.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;//当前页数
        int PageSize = AspNetPager1.PageSize;//每页显示条数
        GridView1.DataSource = DbSession.Default.From<EnOtherInfo>().Where(EnOtherInfo._.EnOtherType == 1).OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
                                                                     .ToListPage(PageSize, CurrentPageIndex).DataSource;
        GridView1.DataBind();
    }
    public SortDirection GridViewSortDirection
    {
        get
        {
            // Descending is written back into ViewState on the first read, so that later reads and
            // toggles start from it.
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
                // The column defaults to "Id" until a header sort replaces it.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
}
