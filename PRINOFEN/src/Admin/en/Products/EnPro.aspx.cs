/*
 * Lists English products in a paged, sortable grid, optionally limited to one category by ClassID
 * and to names containing the search text. The sort column and direction live in view state, so
 * first load, paging, sorting and searching all rebind through BindData with the stored values.
 * The two-argument BindData hands over to the search overload whenever the search box holds text,
 * so paging and sorting keep the search filter. Button2 deletes the checked products, and
 * ReturnEnClassName looks up a category name for a given ID.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Pager;
using GALVATRA.Model;
using GALVATRA.Common;

public partial class Admin_en_Products_EnPro : PRINOFEN.Web.AdminPage
{
    #region 实例化

    protected PRINOFEN.Web.GALVATRA_EnProClass bllEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass();
    protected GALVATRA.Model.EnProClass modelEnProClass = new GALVATRA.Model.EnProClass();
    protected PRINOFEN.Web.GALVATRA_EnProducts bllEnProducts = new PRINOFEN.Web.GALVATRA_EnProducts();
    protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected int ClassId = UrlOper.GetInt("ClassID", 0);
    #endregion


    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The permission check runs on every request, postbacks included, before any event
        // handler.
        bllAdmin.CheckIsLogin("LJ0014", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // BindData replaces this all-products total with the count for the active filter.
            AspNetPager1.RecordCount = bllEnProducts.Count(MySoft.Data.WhereClip.All);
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
    /// 选择删除
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The posted CheckBox value is passed whole to the product delete; a result above zero
        // counts as success.
        string id = GALVATRAPage.GetString("CheckBox");
        if (bllEnProducts.Delete(id) > 0)
        {
            PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@en/Products/EnPro.aspx|返回产品列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Search keeps the current sort column and direction from view state.
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc", query_input.Text);
        }
        else
        {
            BindData(SortOrder, "asc", query_input.Text);
        }
        // The tab control is set back to its first tab after the search results are bound.
        TabOptionWebControls1.SelectIndex = 0;
    }

    //返回产品类名称
    public string ReturnEnClassName(int id)
    {
        // This reuses the page's modelEnProClass field, so each call overwrites it; an ID with no
        // category gives an empty string.
        modelEnProClass = bllEnProClass.GetModel(id);
        if (modelEnProClass != null)
            return modelEnProClass.EnClassName;
        else
            return string.Empty;
    }

    /// <summary>
    /// 栏目表格排序事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The new column is stored first, so the BindData calls below sort by it.
        SortOrder = e.SortExpression;
        // Both arrow marks are stripped from every header, so afterwards only the clicked column
        // carries one.
        for (int i = 0; i <= GridView1.Columns.Count - 1; i++)
        {
            GridView1.Columns[i].HeaderText = GridView1.Columns[i].HeaderText.Replace("▲", "");
            GridView1.Columns[i].HeaderText = GridView1.Columns[i].HeaderText.Replace("▼", "");
        }
        int headindex = 0;
        for (int j = 0; j <= GridView1.Columns.Count - 1; j++)
        {
            if (e.SortExpression == GridView1.Columns[j].SortExpression)
            {
                headindex = j;
                // One direction is kept for all columns, so each click flips it. From the default
                // Ascending, the first click sorts descending and marks ▼, and the next sorts
                // ascending and marks ▲, even when a different column is clicked.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    GridView1.Columns[j].HeaderText = GridView1.Columns[j].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    GridView1.Columns[j].HeaderText = GridView1.Columns[j].HeaderText + "▲";
                    BindData(SortOrder, "asc");
                }
            }
        }
    }

    /// <summary>
    /// 翻页事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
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
    /// 绑定栏目数据
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    /// <param name="Title"></param>
    protected void BindData(string SortOrder, string OrderDire,string Title)
    {
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        MySoft.Data.WhereClip where = MySoft.Data.WhereClip.All;
        if (ClassId != 0)
        {
            where = GALVATRA.Model.EnProducts._.EnProClassId == ClassId;
        }
        // The count and the page query use the same category and name filters, so the pager's page
        // count matches the rows that can be shown. The category filter replaces WhereClip.All
        // only when ClassId is non-zero.
        AspNetPager1.RecordCount = bllEnProducts.Count(where & GALVATRA.Model.EnProducts._.EnProShortName.Contains(Title));
        // The order clause joins the column and the direction with a space, e.g. "EnProSortOrder
        // desc", and the pager's current index and size select the page.
        GridView1.DataSource = MySoft.Data.DbSession.Default.From<EnProducts>().Where(where).OrderBy(new MySoft.Data.OrderByClip(SortOrder + " " + OrderDire)).Where(GALVATRA.Model.EnProducts._.EnProShortName.Contains(Title)).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // With an empty search box, it falls through to a query that has no name filter.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        MySoft.Data.WhereClip where = MySoft.Data.WhereClip.All;
        if (ClassId != 0)
        {
            where = GALVATRA.Model.EnProducts._.EnProClassId == ClassId;
        }
        AspNetPager1.RecordCount = bllEnProducts.Count(where);
        GridView1.DataSource = MySoft.Data.DbSession.Default.From<EnProducts>().Where(where).OrderBy(new MySoft.Data.OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }


    #region 分类排序
    /// <summary>
    /// 根据返回根据当前排序列为时，用升序还降序
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The direction is stored in view state so it survives postbacks; the first read
            // stores and returns Ascending.
            if (ViewState["sortDirection"] == null) ViewState["sortDirection"] = SortDirection.Ascending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set
        {
            ViewState["sortDirection"] = value;
        }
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
                // Until a column is sorted, the grid orders by EnProSortOrder.
                ViewState["SortOrder"] = "EnProSortOrder";
            }
            return ViewState["SortOrder"].ToString();
        }
        set
        {
            ViewState["SortOrder"] = value;
        }
    }
    #endregion

}
