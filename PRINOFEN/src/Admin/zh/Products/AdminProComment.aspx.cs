/*
 * Shows all product comments in a paged, sortable admin grid, deletes the checked ones, and looks
 * up a product short name by id and language. It follows the same flow as the order list: a login
 * check on every request, a record count set on first load, and the sort field and direction kept
 * in ViewState. Every sort or page change rebinds through BindData. No filter is applied, so both
 * the count and the query cover every row.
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
using GALVATRA.Common;
using GALVATRA.Model;
using DataLayer.WebControls;
using DataLayer.Components;
using System.Linq;
using MySoft.Data;
using PRINOFEN.Web;

public partial class Admin_zh_Products_AdminProComment : AdminPage
{
    protected GALVATRA_ProComment bllProComment = new GALVATRA_ProComment();
    protected GALVATRA_Products bllProducts = new GALVATRA_Products();
    protected GALVATRA.Model.Products modelProducts = new GALVATRA.Model.Products();
    protected GALVATRA_EnProducts bllEnProducts = new GALVATRA_EnProducts();
    protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();   

        // This runs on every request before the postback test, so the sort, page and delete
        // postbacks are checked too.
        bllAdmin.CheckIsLogin("LJ0015", 16);
        if (!this.Page.IsPostBack)
        {
            this.Button2.Visible = true;//删除
            // WhereClip.All counts every comment, which matches BindData querying without a WHERE.
            this.AspNetPager1.RecordCount = bllProComment.Count(WhereClip.All);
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
    /// Strips old arrows from every header, then marks the clicked column and flips the stored
    /// direction. The flip ignores which column was clicked, so after sorting one column ascending,
    /// the first click on another column sorts it descending.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Rejects any sort expression no column defines, so in this code SortOrder only holds a
        // column's own expression or the default "Id".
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
    /// The ORDER BY text is the field and direction joined by a space, "Id desc" on first load, and
    /// only the pager's current page is fetched.
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire)
    {
        int currentpageindex = this.AspNetPager1.CurrentPageIndex; //当前页数
        int pagesize = this.AspNetPager1.PageSize;//页数大小

        this.GridView1.DataSource = DbSession.Default.From<ProComment>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pagesize, currentpageindex).DataSource;

        this.GridView1.DataBind();
    }



    protected void Button2_Click(object sender, EventArgs e)
    {
        // The CheckBox request value goes to Delete as one string, and a count above zero is taken
        // as success.
        string sID = GALVATRAPage.GetString("CheckBox");
        if (bllProComment.Delete(sID) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@zh/Products/AdminProComment.aspx|返回留言列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }

    /// <summary>
    /// 得到产品名字
    /// </summary>
    public string ReturnProName(int NProId, int NLanguage)
    {
        // Language 1 looks the id up in Products, and any other value looks it up in EnProducts.
        // Each call runs one lookup and overwrites the page's modelProducts or modelEnProducts.
        // For example, (5, 1) gives product 5's ProShortName and (5, 2) gives EnProducts 5's
        // EnProShortName.
        if (NLanguage == 1)
        {
            modelProducts = bllProducts.GetModel(NProId);
            if (modelProducts != null)
            {
                return modelProducts.ProShortName;
            }
        }
        else
        {
            modelEnProducts = bllEnProducts.GetModel(NProId);
            if (modelEnProducts != null)
            {
                return modelEnProducts.EnProShortName;
            }
        }

        // Reached when the lookup finds nothing, so a missing product yields "..." rather than an
        // empty string.
        return "...";
    }

    /// <summary>
    /// Falls back to Descending when ViewState has none, so the first load sorts descending.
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
    /// Falls back to "Id"; kept in ViewState so paging keeps the chosen column.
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
