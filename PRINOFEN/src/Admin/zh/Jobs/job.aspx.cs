/*
 * Lists job postings in a paged, sortable grid, with a search on position title and bulk delete of
 * checked rows. Sort state is kept in ViewState. Each event picks "asc" or "desc" from
 * GridViewSortDirection and calls BindData, and the two-argument overload defers to the filtered
 * one while the search box has text. The filter runs on the jobs table directly through
 * JobPosition.Contains, and checked rows are deleted through bllJobs. Single postings are created
 * and edited on AdminJobManager, whose result messages link back here.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Principal;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;

/// <summary>
/// 招聘管理
/// </summary>
public partial class Admin_zh_Jobs_job : AdminPage
{
    //操作员逻辑层
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    //招聘逻辑层
    protected GALVATRA_Jobs bllJobs = new GALVATRA_Jobs();
    protected Jobs modelJobs = new Jobs();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        // The permission check runs on every request, postbacks included.
        bllAdmin.CheckIsLogin("LJ0044", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager starts with the count of all jobs, before the first unfiltered bind.
            AspNetPager1.RecordCount = bllJobs.Count(WhereClip.All);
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
        // Only integer ids taken from the posted CheckBox value reach bllJobs.Delete.
        string result = JoinIds(GALVATRAPage.GetString("CheckBox"));
        if (bllJobs.Delete(result) > 0)
        {
            AdminMsg(1, "删除成功！@zh/Jobs/job.aspx|返回招聘列表", 1);
        }
        else
        {
            AdminMsg(0, "删除失败！");
        }
    }
    private static string JoinIds(string value)
    {
        // "12,abc" gives "12", and with no boxes checked an empty string is passed to Delete.
        List<string> ids = new List<string>();
        if (!string.IsNullOrEmpty(value))
        {
            foreach (string item in value.Split(','))
            {
                int id;
                if (int.TryParse(item.Trim(), out id)) ids.Add(id.ToString());
            }
        }
        return string.Join(",", ids.ToArray());
    }
    /// <summary>
    /// 按条件查询显示
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search starts again at page 1, since it may have fewer pages than the page shown
        // before.
        AspNetPager1.CurrentPageIndex = 1;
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
    /// 加入排序功能
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The field is stored before binding so that the calls below order by it.
        this.SortOrder = e.SortExpression;
        int j = 0;
        while (j <= ((GridView)sender).Columns.Count - 1)
        {
            ((GridView)sender).Columns[j].HeaderText = ((GridView)sender).Columns[j].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[j].HeaderText = ((GridView)sender).Columns[j].HeaderText.Replace("▼", "");
            j++;
        }
        int SortType = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                SortType = i;
                // The direction flips from its stored value, which defaults to Descending, so the
                // first click on a column gives ascending with ▲.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    this.GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    this.GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▲";
                    BindData(SortOrder, "asc");
                }
            }
        }
    }
    /// <summary>
    /// 翻页事件(不带参数)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Paging keeps the stored sort and, through BindData, any active search text.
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
    /// 按条件绑定查询信息
    /// </summary>
    /// <param name="SortOrder"></param>
    /// <param name="OrderDire"></param>
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        // The count is set before the page index is read and uses the same Contains filter as the
        // query, so the pager counts only matching titles.
        AspNetPager1.RecordCount = bllJobs.Count(Jobs._.JobPosition.Contains(Title));
        int PageCurrent = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;

        // The ordering text is built as field plus direction, e.g. "Id desc", and only the current
        // page of PageSize rows is fetched.
        GridView1.DataSource = DbSession.Default.From<Jobs>()
               .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
               .Where(Jobs._.JobPosition.Contains(Title))
               .ToListPage(PageSize, PageCurrent).DataSource;
        GridView1.DataBind();
    }
    /// <summary>
    /// 绑定数据列表[带参数路径]
    /// </summary>
    /// <param name="SortOrder">排序字段</param>
    /// <param name="OrderDire">排序方式 desc asc</param>
    protected void BindData(string SortOrder, string OrderDire)
    {
        // While the search box has text, this overload defers to the filtered one.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int PageCurrent = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;

        GridView1.DataSource = DbSession.Default.From < Jobs >()
               .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
               .ToListPage(PageSize, PageCurrent).DataSource;
        GridView1.DataBind();
    }
    #region 排序属性
    /// <summary>
    /// 列表中排序方向
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            // An unset direction defaults to Descending and is saved back to ViewState.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// 需要排序的字段
    /// </summary>
    public string SortOrder
    {
        get
        {
            //如果SortOrder为空返回编号列排序
            if (ViewState["SortOrder"] == null)
            {
                // With both defaults, the first load orders jobs by "Id desc".
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
    #endregion
}
