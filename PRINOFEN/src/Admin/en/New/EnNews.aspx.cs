/*
 * Shows English news in a grid that can be paged, sorted by column and filtered by title, and
 * deletes checked items. The sort column, sort direction and search text live in ViewState through
 * three properties, so every postback from the pager, a header click or the search button rebinds
 * with the same settings. The two-argument BindData hands off to the three-argument one whenever
 * SearchTitle is set. That version filters by EnTitle and resets the pager's record count, while
 * the unfiltered one keeps the count from the first load.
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

public partial class Admin_en_New_EnNews : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnNewClass bllNewClass = new GALVATRA_EnNewClass();
    protected global::GALVATRA.Model.EnNewClass modelNewClass = new global::GALVATRA.Model.EnNewClass();
    protected GALVATRA_EnNews bllNews = new GALVATRA_EnNews();
    protected global::GALVATRA.Model.EnNews modelNews = new global::GALVATRA.Model.EnNews();
    protected  global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    protected  global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();


    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0004", (int)EnumAdminChannel.Admin_Article_Copyfrom);

        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager is sized from all news until a search narrows it.
            AspNetPager1.RecordCount = bllNews.Count(MySoft.Data.WhereClip.All);
            // The direction property starts as Descending and the column as Id, so the first load
            // lists by "Id desc".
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
    /// 删除新闻
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0004", 16);
        // IDs of the checked rows from the posted CheckBox value; Delete returns how many rows it
        // removed, and 0 shows the failure dialog.
        string id = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");

        if (bllNews.Delete(id) > 0)
        {

            BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Success, "删除成功！@en/New/EnNews.aspx|返回新闻列表", (int)GALVATRA.Common.EnumDialogTimeout.OneSecond);
        }
        else
        {
            BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Failured, "删除失败！");
        }

    }
    /// <summary>
    /// 查询
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button1_Click(object sender, EventArgs e)
    {
        AspNetPager1.CurrentPageIndex = 1;
        SearchTitle = query_input.Text;
        if (GridViewSortDirection == SortDirection.Descending)
        {
           // The search text is kept in SearchTitle so that paging and sorting rebind with the
           // same filter.
           BindData(SortOrder, "desc", query_input.Text);

        }
        else
        {
            BindData(SortOrder, "asc", query_input.Text);
        }
        TabOptionWebControls1.SelectIndex = 0;

    }
    /// <summary>
    /// 返回新闻分类名
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string ReturnEnClassName(int id)
    {
        // Returns an empty string when no class has this ID.
        modelNewClass = bllNewClass.GetModel(id);
        if (modelNewClass != null)
            return modelNewClass.EnClassName;
        else
            return string.Empty;
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The new column is stored before rebinding; the page index is not reset, so the current
        // page is kept.
        SortOrder = e.SortExpression;
        // Arrows from an earlier sort are stripped from every header, so only the clicked column
        // shows one.
        for (int columnIndex = 0; columnIndex <= ((GridView)sender).Columns.Count - 1; columnIndex++)
        {
            ((GridView)sender).Columns[columnIndex].HeaderText = ((GridView)sender).Columns[columnIndex].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[columnIndex].HeaderText = ((GridView)sender).Columns[columnIndex].HeaderText.Replace("▼", "");
        }

        int intIndex = 0;
        for (int columnIndex = 0; columnIndex <= ((GridView)sender).Columns.Count - 1; columnIndex++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[columnIndex].SortExpression)
            {
                intIndex = columnIndex;
                // The direction flips on each click whatever the column, starting from Descending,
                // so a first click sorts ascending with ▲. If no column's SortExpression matches,
                // nothing is rebound.
                if (GridViewSortDirection == SortDirection.Ascending)
                {
                    GridViewSortDirection = SortDirection.Descending;
                    ((GridView)sender).Columns[columnIndex].HeaderText = ((GridView)sender).Columns[columnIndex].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    GridViewSortDirection = SortDirection.Ascending;
                    ((GridView)sender).Columns[columnIndex].HeaderText = ((GridView)sender).Columns[columnIndex].HeaderText + "▲";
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
        // A search starts again from the first page.
        int pageindex = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;
        // The count is recomputed for the filter, so the pager shows only pages of matching
        // titles.
        AspNetPager1.RecordCount = bllNews.Count(GALVATRA.Model.EnNews._.EnTitle.Contains(Title));

        // The order clause is the column and direction joined by a space, such as "Id desc";
        // ToListPage takes the page size and the pager's current index.
        GridView1.DataSource = MySoft.Data.DbSession.Default.From<GALVATRA.Model.EnNews>().
            OrderBy(new MySoft.Data.OrderByClip(SortOrder +" "+ OrderDire)).
            Where(GALVATRA.Model.EnNews._.EnTitle.Contains(Title)).
            ToListPage(pagesize, pageindex).DataSource;
        GridView1.DataBind();
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // A non-empty SearchTitle hands the call to the filtered overload and returns.
        if (SearchTitle != "")
        {
            BindData(SortOrder, OrderDire, SearchTitle);
            return;
        }
        int pageindex = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        // Without a filter, RecordCount is left as set in Page_Load.
        GridView1.DataSource = MySoft.Data.DbSession.Default.From<GALVATRA.Model.EnNews>().
            OrderBy(new MySoft.Data.OrderByClip(SortOrder + " " + OrderDire)).
            ToListPage(pagesize, pageindex).DataSource;
        GridView1.DataBind();
    }
       public SortDirection GridViewSortDirection
      {
            get
            {
                // The first read stores Descending, so later reads and the next flip start from
                // it.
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
                // Defaults to the Id column.
                if (ViewState["SortOrder"] == null)
                {
                    ViewState["SortOrder"] = "Id";
                }
                return ViewState["SortOrder"].ToString();
            }
            set { ViewState["SortOrder"] = value; }
        }
        public string SearchTitle
        {
            get
            {
                if (ViewState["SearchTitle"] == null)
                {
                    // An empty string means no filter; Button1_Click sets the value from the
                    // search box.
                    ViewState["SearchTitle"] = "";
                }
                return ViewState["SearchTitle"].ToString();
            }
            set { ViewState["SearchTitle"] = value; }
        }


}
