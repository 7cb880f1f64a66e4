/*
 * Admin page listing news rows in a sortable, paged grid, with a title search and a batch delete.
 * Sort column, sort direction and search text live in view-state properties, so every rebind from
 * Page_Load, the search button, column sorting and page changes reuses them. The two BindData
 * overloads do the querying: the two-argument one forwards to the filtered three-argument one
 * whenever SearchTitle is set, and otherwise pages the whole table. Batch delete passes the posted
 * checkbox values through ToIdList before calling Delete.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Data.SqlClient;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;
public partial class Admin_zh_New_News : AdminPage
{ 
    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected NewClass modelNewClass = new NewClass();

    protected GALVATRA_News bllNews = new GALVATRA_News();
    protected News modelNews = new News();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0003", (int)ROLEType.删除);
        
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager total is set here for the unfiltered table; the unfiltered BindData
            // overload does not change it.
            AspNetPager1.RecordCount = bllNews.Count(WhereClip.All);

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
    //批量删除
    protected void Button2_Click(object sender, EventArgs e)
    {
        // CheckBox is the posted value of the grid's checkboxes, a comma-separated list when
        // several are ticked.
        string CheckBoxTemp = ToIdList(GALVATRAPage.GetString("CheckBox"));
        if (bllNews.Delete(CheckBoxTemp) > 0)
        {
            BasicPage.AdminMsg(MsgType.Succeed, "删除成功！@zh/New/News.aspx|返回新闻列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(MsgType.Error, "删除失败！");
        }
    }

    /// <summary>
    /// Keeps only the parts that parse as integers and rejoins them, e.g. "3, x,7" gives "3,7";
    /// null input, or input with no valid parts, yields an empty string.
    /// </summary>
    private static string ToIdList(string value)
    {
        List<string> ids = new List<string>();
        foreach (string part in (value ?? string.Empty).Split(','))
        {
            int id;
            if (int.TryParse(part.Trim(), out id))
            {
                ids.Add(id.ToString());
            }
        }
        return string.Join(",", ids.ToArray());
    }

    //查询
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Resets to the first page, since the filtered result may have fewer pages than the
        // current index.
        AspNetPager1.CurrentPageIndex = 1;
        // Storing the query in view state keeps the filter applied on later paging and sorting
        // postbacks.
        SearchTitle = query_input.Text;
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc",query_input.Text);
        }
        else
        {
            BindData(SortOrder, "asc",query_input.Text);
        }
        TabOptionWebControls1.SelectIndex = 0;
    }

   

    /// <summary>
    /// Returns the class name for an ID, or an empty string when no class matches.
    /// </summary>
    public string ReturnClassName(int id)
    {
        modelNewClass = bllNewClass.GetModel(id);
        if (modelNewClass != null)
            return modelNewClass.ClassName;
        else
            return string.Empty;
    }

    # region 排序列
    //实现列排序。 
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Removes any ▲ or ▼ marker from every header before the clicked column gets a fresh one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int ii = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)//判断点击列的索引
            {
                ii = i;
                // The direction is shared by all columns and flips on each click; because the
                // stored default is Descending, the first click sorts ascending and marks the
                // header with ▲.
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
    #endregion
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
    /// 查询
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    protected void BindData(string SortOrder,string OrderDire,string Title)
    {
        int PageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        // Counts only rows whose Title contains the search text, so the pager matches the filtered
        // list.
        AspNetPager1.RecordCount = bllNews.Count(GALVATRA.Model.News._.Title.Contains(Title));

        // SortOrder and OrderDire are joined into the ORDER BY text, e.g. "Id desc", and the page
        // of PageSize rows at PageIndex is bound.
        GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.News>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(GALVATRA.Model.News._.Title.Contains(Title)).ToListPage(PageSize, PageIndex).DataSource;
        GridView1.DataBind();
    }
    /// <summary>
    /// 无条件查询
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    protected void BindData(string SortOrder, string OrderDire)
    {
        // A stored search text routes every rebind through the filtered overload.
        if (SearchTitle != "")
        {
            BindData(SortOrder, OrderDire, SearchTitle);
            return;
        }
        int PageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        GridView1.DataSource = (DbSession.Default.From<GALVATRA.Model.News>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(PageSize, PageIndex).DataSource);
        GridView1.DataBind();
    }

    //排序列
    public SortDirection GridViewSortDirection
    {
        // The first read stores Descending, which makes descending the initial order on first
        // load.
        get
        {
            //初始化排序方向       
            if (ViewState["sortDirection"] == null) ViewState["sortDirection"] = SortDirection.Descending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    //搜索默认列
    public string SortOrder
    {
        // Defaults to sorting by Id when no column has been clicked yet.
        get
        {
            if (ViewState["SortOrder"] == null) { ViewState["SortOrder"] = "Id"; }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
    //搜索默认标题
    public string SearchTitle
    {
        // An empty value means no title filter is active.
        get
        {
            if (ViewState["SearchTitle"] == null) { ViewState["SearchTitle"] = ""; }
            return ViewState["SearchTitle"].ToString();
        }
        set { ViewState["SearchTitle"] = value; }
    }
}
