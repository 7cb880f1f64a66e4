/*
 * Lists job applications in a sortable, paged grid, with bulk delete and search by the title of
 * the job applied for. SortOrder and GridViewSortDirection keep the sort in ViewState, defaulting
 * to Id descending, and every rebind goes through BindData. The search first finds matching jobs
 * through bllEnJobs.GetLike, then shows applications whose Postid is among those job ids, and
 * recounts the pager total on each filtered bind. ReturnJobName and ReturnJobState are public
 * helpers that turn a post id and a state value into display text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;

public partial class Admin_en_Jobs_InJob : AdminPage
{
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected GALVATRA_EnJobsAccept bllEnJobsAccept = new GALVATRA_EnJobsAccept();
    protected EnJobsAccept modelEnJobsAccept = new EnJobsAccept();
    protected GALVATRA_EnJobs bllEnJobs = new GALVATRA_EnJobs();
    protected EnJobs modelEnJobs = new EnJobs();

    /// <summary>
    /// 返回职位
    /// </summary>
    public string ReturnJobName(int PostId)
    {
        // Each call does one job lookup, and a missing job gives an empty string.
        var Job = bllEnJobs.GetModel(PostId);
        return Job == null ? string.Empty : Job.JobPosition;
    }
    /// <summary>
    /// 返回简历状态
    /// </summary>
    public string ReturnJobState(string State)
    {
        // Non-numeric or empty input converts to the fallback 0 and shows the red unviewed text;
        // any non-zero value, such as 1, shows the viewed text.
        int IntState = TypeCon.StrToInt(State, 0);
        if (IntState == 0)
            return "<span style=\"color:red;\">未查看<span>";
        else
            return "已查看";
    }

    #region 属性
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending, so the first bind sorts descending.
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
                // Defaults to "Id"; the value goes straight into the ORDER BY text.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set
        {
            ViewState["SortOrder"] = value;
        }
    }
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        // The admin check runs on every request, postbacks included, before any handler.
        bllAdmin.CheckIsLogin("LJ0047", 16);

        if (!IsPostBack)
        {
            Button2.Visible = true;
            // On first load the pager total covers all applications.
            AspNetPager1.RecordCount = bllEnJobsAccept.Count(WhereClip.All);
            if (GridViewSortDirection == SortDirection.Descending)//1代表desc,否则asc
            {
                BindData(this.SortOrder, "desc");
            }
            else
            {
                BindData(this.SortOrder, "asc");
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // The posted CheckBox value is passed unchanged to Delete as one string.
        string Ids = GALVATRAPage.GetString("CheckBox");
        if (bllEnJobsAccept.Delete(Ids) > 0)
            AdminMsg(1, "删除成功！@en/Jobs/Injob.aspx|返回求职列表", 1);
        else
            AdminMsg(0, "删除失败！");
    }

    /// <summary>
    /// 搜索
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The page index goes back to 1 with no count here, because the filtered BindData recounts
        // by itself.
        AspNetPager1.CurrentPageIndex = 1;

        if (GridViewSortDirection == SortDirection.Descending)//1代表desc,否则asc
        {
            BindData(this.SortOrder, "desc", query_input.Text);
        }
        else
        {
            BindData(this.SortOrder, "asc", query_input.Text);
        }

        TabOptionWebControls1.SelectIndex = 0;
    }

    /// <summary>
    /// 点击标题排序
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        this.SortOrder = e.SortExpression;

        #region 首先清理原有排序标题的三角形
        int SortNO = 0;
        // Removes ▲ and ▼ from every header so that only the clicked column shows an arrow
        // afterwards.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        #endregion

        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                SortNO = i;
                // The direction toggles from the last stored value. From the default Descending,
                // the first click sorts ascending with ▲ and the next sorts descending with ▼.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▼";
                    BindData(this.SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText + "▲";
                    BindData(this.SortOrder, "asc");
                }
            }
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        // Rebinds with the stored sort; BindData keeps any search text applied.
        if (GridViewSortDirection == SortDirection.Descending)//1代表desc,否则asc
        {
            BindData(this.SortOrder, "desc");
        }
        else
        {
            BindData(this.SortOrder, "asc");
        }
    }

    #region 绑定数据
    protected void BindData(string SortOrder, string OrderDire,string Title)
    {
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        // Builds a comma-joined list of the matched job ids. For example, ids 4 and 9 give ",4,9",
        // and removing the leading comma leaves "4,9"; no matches leave the list empty.
        var Jobslist = bllEnJobs.GetLike(Title);
        var idlist =string.Empty;
        foreach (var item in Jobslist)
        {
            idlist = idlist + "," + item.ID;
        }
        if (idlist.StartsWith(","))
            idlist = idlist.Remove(0, 1);
        // Recounts on every filtered bind, including page and sort changes, so the pager total
        // follows the search.
        AspNetPager1.RecordCount = bllEnJobsAccept.Count(EnJobsAccept._.Postid.In(idlist));
        GridView1.DataSource = DbSession.Default.From<EnJobsAccept>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).Where(EnJobsAccept._.Postid.In(idlist)).ToListPage(PageSize, CurrentPageIndex).DataSource;
        GridView1.DataBind();
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // Non-empty search text goes to the filtered overload, so paging and sorting keep the
        // filter.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        // The unfiltered bind leaves RecordCount alone, so the pager keeps its earlier total.
        GridView1.DataSource = DbSession.Default.From<EnJobsAccept>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(PageSize, CurrentPageIndex).DataSource;
        GridView1.DataBind();
    }
    #endregion
}
