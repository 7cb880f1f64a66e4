/*
 * Lists brands in a sortable, paged grid, filters them by name and deletes checked rows. The sort
 * column and direction live in view state through SortOrder and GridViewSortDirection. Load,
 * sorting, paging and search all rebind through the BindData overloads, which page in the query
 * with ToListPage. The two-argument overload hands off to the filtered one whenever the search box
 * has text, so sorting and paging keep the name filter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySoft.Data;
using GALVATRA.Pager;
using GALVATRA.Model;
using PRINOFEN.Web;

public partial class Admin_zh_Brand_Brand : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_Brand bllBrand = new GALVATRA_Brand();
    protected Brand modelBrand = new Brand();
    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected GALVATRA.Model.BrandClass modelBrandClass = new GALVATRA.Model.BrandClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        //权限检查
        bllAdmin.CheckIsLogin("LJ0050", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager counts all brands until a name search narrows it.
            AspNetPager1.RecordCount = bllBrand.Count(WhereClip.All);

            // With nothing stored yet, the first bind is by Id, descending.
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
        string sid = GALVATRAPage.GetString("CheckBox");
        // Delete returns the removed row count; zero shows the failure message.
        if (bllBrand.Delete(sid) > 0)
        {
            BasicPage.AdminMsg(AdminMsgType.Succeed, "删除成功！@zh/Brand/Brand.aspx|返回商标列表", MsgButtonType.Href);
        }
        else
        {
            BasicPage.AdminMsg(AdminMsgType.Error, "删除失败！");
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A search restarts at page 1 and sets RecordCount to the number of brands whose BName
        // contains the text, so the pager matches the filtered set.
        AspNetPager1.CurrentPageIndex = 1;
        AspNetPager1.RecordCount = bllBrand.Count(Brand._.BName.Contains(query_input.Text));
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
        // Unlike the class list page, 0 gets no fixed label; a missing class gives an empty
        // string.
        modelBrandClass = bllBrandClass.GetModel(id);
        if (modelBrandClass != null)
            return modelBrandClass.ClassName;
        else
            return string.Empty;
    }

    /// <summary>
    /// Runs when a sortable header is clicked; it stores the new column, then rebinds with the
    /// toggled direction.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Arrows are stripped from every header first so only the clicked column shows one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = (((GridView)sender).Columns[i].HeaderText).Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = (((GridView)sender).Columns[i].HeaderText).Replace("▼", "");
        }
        int index = 0;

        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                index = i;
                // One direction is shared by all columns: after Id sorts ascending, a click on
                // another column sorts it descending with ▼.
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
        // Paging rebinds with the stored sort and the search box's name filter.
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
    /// The SortOrder parameter hides the property of the same name; callers pass the property's
    /// value.
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        // The order clip is plain text, for example 'Id desc'; ToListPage fetches only page
        // pageIndex of pageSize rows.
        GridView1.DataSource = DbSession.Default.From<Brand>()
                              .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
                              .Where(Brand._.BName.Contains(Title))
                              .ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }

    protected void BindData(string SortOrder, string OrderDire)
    {
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        // On the unfiltered path the database orders and pages all brands.
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        GridView1.DataSource = DbSession.Default.From<Brand>()
                              .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
                              .ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }

    /// <summary>
    /// 获取GridView排序状态
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending, so the default survives postbacks before any sort
            // click.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    /// <summary>
    /// 获取排序字符
    /// </summary>
    public string SortOrder
    {
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                // GridView1_Sorting replaces this default with the clicked column's
                // SortExpression.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }

}
