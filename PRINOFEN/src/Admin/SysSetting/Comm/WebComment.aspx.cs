/*
 * Lists visitor comments in a paged, sortable grid and deletes the rows ticked in it. The sort
 * column and direction live in view state through SortOrder and GridViewSortDirection. Because of
 * that, the first load, the sort handler and the pager handler all call BindData with the same
 * pair and keep the order across postbacks. The pager supplies the page index and size, and the
 * total count is set once on the first request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using GALVATRA.Common;
using DataLayer.WebControls;
using DataLayer.Components;
using PRINOFEN.Web;
using System.Data.Sql;
using System.Data.SqlClient;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Pager;

public partial class Admin_SysSetting_Comm_WebComment : AdminPage
{
    protected GALVATRA_Comment bllComment = new GALVATRA_Comment();
    protected Comment modelComment = new Comment();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Runs on every request, postbacks included, so the delete button and the sort and page
        // handlers all sit behind delete permission.
        bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.DEL);
        if (!this.Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager needs the total row count to work out its pages, and it is set only on the
            // first load.
            AspNetPager1.RecordCount = bllComment.Count(WhereClip.All);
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
        // Reads the posted CheckBox values as one comma-separated string, which SplitString turns
        // into the ID list for the IN condition.
        string IDStr = GALVATRAPage.GetString("CheckBox");

        if (DbSession.Default.Delete<Comment>(Comment._.ID.In(StringHelper.SplitString(IDStr, ","))) > 0)
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Succeed, "删除成功！@SysSetting/Comm/WebComment.aspx|返回留言列表", MsgTarget.Self);
        }
        else
        {
            BasicPage.AdminMsg(BasicPage.MsgIcon_Error, "删除失败！");
        }
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The new column is stored while the direction stays shared across columns, so clicking a
        // different column flips whatever direction the previous column had.
        SortOrder = e.SortExpression;
        // Strips any arrow from every header first, so only the clicked column ends up marked.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int row = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                row = i;
                // From the default Descending, the first click gives Ascending with ▲ and the next
                // gives Descending with ▼.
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
        int pagecurrent = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        // The order clause is the SortOrder text plus the direction, e.g. "AddDate desc" on a
        // first load. ToListPage takes the pager's size and current index to fetch only that page.
        GridView1.DataSource = DbSession.Default.From<Comment>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pagesize, pagecurrent).DataSource;
        GridView1.DataBind();
    }

    public string ReturnState(string State, string Id)
    {
        // Only the exact string "0" gives the plain link; any other value, null included, gets the
        // red caption. Both link to State.aspx with the current State.
        if (State == "0")
        {
            return "<a href=\"State.aspx?CommId=" + Id + "&State=" + State + "\">已处理</a>";
        }
        else
        {
            return "<a href=\"State.aspx?CommId=" + Id + "&State=" + State + "\"><span style='color:red'>待处理</span></a>";
        }
    }

    /// <summary>
    /// 排序状态
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            // Storing the default on first read means later reads and postbacks see the same
            // stored value.
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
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
                // Default sort column until a header is clicked.
                ViewState["SortOrder"] = "AddDate";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
}
