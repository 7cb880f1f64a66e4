/*
 * Lists English "other information" records whose EnOtherType is 2 in a paged, sortable grid with
 * a title search and bulk delete. Sort column and direction are kept in ViewState, so first load,
 * search, sort and page change all rebind through BindData with the same settings. The
 * two-argument BindData forwards to the title-filtered one whenever the search box has text, so
 * paging and sorting keep the filter. ReturnClassName and ReturnImgSrc are public helpers that
 * turn stored values into display values.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_en_Others_EnOtherPicList : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnOtherClass bllEnOtherClass = new GALVATRA_EnOtherClass();
    protected EnOtherClass modelEnOtherClass = new EnOtherClass();
    protected GALVATRA_EnOtherInfo bllEnOtherInfo = new GALVATRA_EnOtherInfo();
    protected EnOtherInfo modelEnOtherInfo = new EnOtherInfo();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();
        // The permission check runs on every request, postbacks included.
        bllAdmin.CheckIsLogin("LJ0019", 16); 
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // First load counts all type-2 records, unfiltered, for the pager.
            AspNetPager1.RecordCount = bllEnOtherInfo.Count(EnOtherInfo._.EnOtherType==2);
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
        // Checked IDs arrive as one comma-separated form value and are reduced to valid integers
        // before reaching Delete.
        string ids = ToIdList(GALVATRAPage.GetString("CheckBox"));
        if (bllEnOtherInfo.Delete(ids) > 0)
        {
            AdminMsg(1,"删除成功！@en/Others/EnOtherPicList.aspx|返回其他信息列表",1);
        }
        else
        {
            AdminMsg(0,"删除失败！");
        }
        
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search restarts at page 1 and recounts only matching titles, so the pager's total
        // fits the filtered list.
        AspNetPager1.CurrentPageIndex = 1;
        AspNetPager1.RecordCount = bllEnOtherInfo.Count(EnOtherInfo._.EnOtherTitle.Contains(query_input.Text) && EnOtherInfo._.EnOtherType == 2);
        if (GridViewSortDirection == SortDirection.Descending)
        {
            BindData(SortOrder, "desc",  query_input.Text);
        }
        else
        {
            BindData(SortOrder, "asc", query_input.Text);
        }
        TabOptionWebControls1.SelectIndex = 0;
    }

    public string ReturnClassName(string id)
    {
        // Reuses the shared modelEnOtherClass field; a missing category yields an empty string.
        modelEnOtherClass = bllEnOtherClass.GetModel(TypeCon.StrToInt(id));
        if (modelEnOtherClass != null)
            return modelEnOtherClass.EnClassName;
        else
            return string.Empty;
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Arrow marks are stripped from every header first so that only the sorted column carries
        // one.
        for (int i = 0; i <= GridView1.Columns.Count - 1; i++)
        {
            GridView1.Columns[i].HeaderText = GridView1.Columns[i].HeaderText.Replace("▲", "");
            GridView1.Columns[i].HeaderText = GridView1.Columns[i].HeaderText.Replace("▼", "");
        }
        int j = 0;
        for (int i = 0; i <= GridView1.Columns.Count - 1; i++)
        {
            if (e.SortExpression == GridView1.Columns[i].SortExpression)
            {
                j = i;
                // Clicking a column flips the stored direction; from the default Descending, the
                // first click gives ascending with ▲.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    GridView1.Columns[i].HeaderText = GridView1.Columns[i].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    GridView1.Columns[i].HeaderText = GridView1.Columns[i].HeaderText + "▲";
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

    protected void BindData(string SortOrder, string OrderDire, string Title)
    {
        // Page index and size come from the pager's current state.
        int PageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;

        // Sort column and direction are joined into one order string, such as "Id desc".
        GridView1.DataSource = DbSession.Default.From<EnOtherInfo>()
            .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
			.Where(EnOtherInfo._.EnOtherTitle.Contains(Title) && EnOtherInfo._.EnOtherType==2)
            .ToListPage(PageSize, PageIndex).DataSource;
        GridView1.DataBind();
    }

    protected void BindData(string SortOrder, string OrderDire)
    {
        // Search text takes precedence, so rebinding after paging or sorting keeps the title
        // filter.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int PageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;

        GridView1.DataSource = DbSession.Default.From<EnOtherInfo>()
           .Where(EnOtherInfo._.EnOtherType==2)
           .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
           .ToListPage(PageSize, PageIndex).DataSource;
        GridView1.DataBind();
    }
    public SortDirection GridViewSortDirection
    {
        get
        {
            // Defaults to Descending on the first read.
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
                // Defaults to sorting by Id.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
    /// <summary>
    /// Keeps only the entries that parse as integers after trimming and joins them with commas; for
    /// " 3,x, 7" the result is "3,7", and null or empty input gives an empty string.
    /// </summary>
    private static string ToIdList(string ids)
    {
        StringBuilder sb = new StringBuilder();
        if (!string.IsNullOrEmpty(ids))
        {
            foreach (string part in ids.Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                {
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append(id);
                }
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Returns the value unchanged only when it is non-empty and GALVATRAPage.Left(str, 4) is not
    /// "http"; empty values and values starting with http give null.
    /// </summary>
    public string ReturnImgSrc(string str)
    {
         if(!Utils.StrIsNullOrEmpty(str))
         {
             if(GALVATRAPage.Left(str,4)!="http")
                 return str;
         }
        return  null;
    }
}
