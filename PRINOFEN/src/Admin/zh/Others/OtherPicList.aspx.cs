/*
 * Shows a paged, sortable grid of OtherInfo rows whose OtherType is 2, with a title search, a bulk
 * delete of checked rows and two helpers for the grid markup. The sort column and direction are
 * kept in ViewState by SortOrder and GridViewSortDirection and survive postbacks. First load,
 * search, sorting and paging all end in a BindData overload. The two-argument BindData switches to
 * the title-filtered overload whenever the search box is not empty, so a search stays applied
 * while paging or sorting. The pager's RecordCount is set only on first load and when searching.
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
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using DataLayer.WebControls;
using DataLayer.Components;
using MySoft.Data;

public partial class Admin_zh_Others_OtherPicList : AdminPage
{
    protected PRINOFEN.Web.GALVATRA_OtherClass bllOtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
    protected GALVATRA.Model.OtherClass modelOtherClass = new GALVATRA.Model.OtherClass();

    protected PRINOFEN.Web.GALVATRA_OtherInfo bllOtherInfo = new PRINOFEN.Web.GALVATRA_OtherInfo();
    protected GALVATRA.Model.OtherInfo modelOtherInfo = new GALVATRA.Model.OtherInfo();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();
        // Runs on every request, not just the first load.
        bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.CanDelete);
        if (!IsPostBack)
        {
            Button2.Visible = true;
            // Counted with the same OtherType 2 filter that the unfiltered query uses, so the
            // pager's page count fits the grid.
            AspNetPager1.RecordCount = bllOtherInfo.Count(OtherInfo._.OtherType == 2);
            if (GridViewSortDirection == SortDirection.Descending)
            {
                // With ViewState empty, the first grid is sorted by Id, descending.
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
        // The value named CheckBox goes to Delete unchanged. Any count above zero is reported as
        // success, with a message naming this list page.
        string CheckBoxValues = GALVATRAPage.GetString("CheckBox");
        if (bllOtherInfo.Delete(CheckBoxValues) > 0)
        {
            BasicPage.AdminMsg(MessageLevel.Success, "删除成功！@zh/Others/OtherPicList.aspx|返回其他信息列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(MessageLevel.Error, "删除失败！");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search starts again at page 1 and recounts under the title filter.
        AspNetPager1.CurrentPageIndex = 1;
        AspNetPager1.RecordCount = bllOtherInfo.Count(OtherInfo._.OtherTitle.Contains(query_input.Text) && OtherInfo._.OtherType == 2);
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
    /// Returns the ClassName for a class id string, or an empty string when no class is found. The
    /// modelOtherClass field is replaced on every call.
    /// </summary>
    public string ReturnClassName(string id)
    {
        modelOtherClass = bllOtherClass.GetModel(TypeCon.StrToInt(id));
        if (modelOtherClass != null)
        {
            return modelOtherClass.ClassName;
        }
        else { return string.Empty; }
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Saved first so that BindData reads the new column through SortOrder.
        SortOrder = e.SortExpression;
        // Both arrows are removed from all headers, leaving a mark only on the column sorted
        // below.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                // There is one toggle for the whole grid, and each click flips the direction
                // whatever column is clicked. From Id descending, a click on any column gives
                // ascending with ▲, and the next click gives descending with ▼.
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
        else { BindData(SortOrder, "asc"); }

    }
    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        // The pager's current page and page size go to ToListPage as the page to fetch and its
        // size.
        int startIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        // A Contains match on OtherTitle is combined with OtherType 2. The order clause is
        // SortOrder and OrderDire joined by a space, such as "Id asc".
        GridView1.DataSource = DbSession.Default.From<OtherInfo>()
                                  .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
                                  .Where(OtherInfo._.OtherTitle.Contains( Title) && OtherInfo._.OtherType == 2)
                                  .ToListPage(pageSize, startIndex).DataSource;
        GridView1.DataBind();
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // Non-empty search text forwards to the filtered overload, so page changes and sorting do
        // not drop the search.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int startIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        GridView1.DataSource = DbSession.Default.From<OtherInfo>()
            .Where(OtherInfo._.OtherType == 2)
            .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
            .ToListPage(pageSize, startIndex).DataSource;
        GridView1.DataBind();
    }
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending and returns it.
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
                // Id is the sort column until a header is clicked.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
    /// <summary>
    /// Returns the string unchanged only when it is non-empty and GALVATRAPage.Left(str, 4) is not
    /// "http", and returns null otherwise. A null or empty string gives null without Left being
    /// called.
    /// </summary>
    public string ReturnImgSrc(string str)
    {
        if (!Utils.StrIsNullOrEmpty(str))
        {
            if (GALVATRAPage.Left(str, 4) != "http")
            {
                return str;
            }
        }
        return null;
    }
}
