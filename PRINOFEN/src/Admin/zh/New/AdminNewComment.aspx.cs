/*
 * Lists news comments in a sortable, paged GridView and deletes the checked ones in bulk. The sort
 * column and direction persist across postbacks in ViewState through two properties. Page_Load,
 * header sorting and page changes all rebind through BindData, which fetches only the current page
 * ordered by the stored column. ReturnNewName resolves a comment's article title from the Chinese
 * or the English news table according to a language flag.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_zh_New_AdminNewComment : PRINOFEN.Web.AdminPage
{
    protected PRINOFEN.Web.GALVATRA_NewComment bllNewComment = new PRINOFEN.Web.GALVATRA_NewComment();
    protected GALVATRA.Model.NewComment modelNewComment = new GALVATRA.Model.NewComment();
    protected PRINOFEN.Web.GALVATRA_News bllNews = new PRINOFEN.Web.GALVATRA_News();
    protected PRINOFEN.Web.GALVATRA_EnNews bllEnNews = new PRINOFEN.Web.GALVATRA_EnNews();
    protected GALVATRA.Model.News modelNews = new GALVATRA.Model.News();
    protected GALVATRA.Model.EnNews modelEnNews = new GALVATRA.Model.EnNews();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();






    //保存排序的状态
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending, so the first listing is ordered by Id from highest
            // to lowest.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;
            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }


    //保存排序字段
    /// <summary>
    /// 排序字段s
    /// </summary>
    public string SortOrder
    {
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                // The column name ends up in the ORDER BY text that BindData builds, where it is
                // checked before use.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set
        {
            ViewState["SortOrder"] = value;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();
        // The permission check runs on every request, postbacks included, before any list is
        // bound.
        bllAdmin.CheckIsLogin("LJ0005", 16);
        if (!this.IsPostBack)
        {
            Button2.Visible = true;
            // The total counts all comments without a filter and is set only on the first request,
            // so the pager can work out its page count.
            AspNetPager1.RecordCount = bllNewComment.Count(MySoft.Data.WhereClip.All);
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
    /// Clears the ▲ and ▼ marks from every header first, so only the clicked column shows one. The
    /// stored direction then flips for the matching column. For example, the first click on the Id
    /// column changes Descending to Ascending, adds "▲" and binds "Id asc". Because the direction
    /// is shared across columns, moving to a new column also flips it instead of resetting it.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int j = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {

            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                j = i;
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
        // The pager has already moved to the new index, so only the stored sort needs to be
        // applied again.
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
        // The posted CheckBox value goes to Delete as it is; a positive count counts as success
        // and returns to the list.
        string Temp = GALVATRAPage.GetString("CheckBox");
        if (bllNewComment.Delete(Temp) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@zh/New/AdminNewComment.aspx|返回留言列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // The column name is joined into the ORDER BY string, so only one run of word characters
        // is accepted. "Title" passes, while "Add Date", an empty value or null falls back to
        // "Id".
        if (!System.Text.RegularExpressions.Regex.IsMatch(SortOrder ?? string.Empty, @"^\w+$"))
            SortOrder = "Id";
        int PageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        // ToListPage fetches only the rows of the current page, using the pager's page size and
        // index.
        GridView1.DataSource = MySoft.Data.DbSession.Default.From<GALVATRA.Model.NewComment>().OrderBy(new MySoft.Data.OrderByClip(SortOrder + " " + OrderDire)).ToListPage(PageSize, PageIndex).DataSource;
        GridView1.DataBind();
    }
    /// <summary>
    /// A flag of 1 reads the Chinese News table, and any other value reads EnNews; "..." is
    /// returned when no article has that ID.
    /// </summary>
    public string ReturnNewName(int NNewId, int NLanguage)
    {
        if (NLanguage == 1)
        {
            modelNews = bllNews.GetModel(NNewId);
            if (modelNews != null)
            {
                return modelNews.Title;
            }
            return "...";
        }
        else
        {
            modelEnNews = bllEnNews.GetModel(NNewId);
            if (modelEnNews != null)
            {
                return modelEnNews.EnTitle;
            }
            return "...";
        }
    }
}
