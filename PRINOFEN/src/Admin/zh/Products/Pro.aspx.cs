/*
 * Lists products in a paged, sortable admin grid, optionally narrowed to one class by the ClassID
 * query value and to short names containing the search text, and lets the admin delete checked
 * rows or copy them into the English product table. The sort column and direction live in
 * ViewState, so page load, search, header clicks and paging all rebind through BindData with the
 * same pair. The two-argument BindData hands over to the three-argument one whenever the search
 * box has text, so the name filter survives paging and sorting. Each BindData recounts the pager's
 * RecordCount from the same filter it queries with.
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
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Caches;
using MySoft.Data;

public partial class Admin_zh_Products_Pro : AdminPage
{
    protected GALVATRA_ProClass bllProClass = new GALVATRA_ProClass();
    protected ProClass modelProClass = new ProClass();

    protected GALVATRA_Products bllProducts = new GALVATRA_Products();
    protected Products modelProducts = new Products();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    /// <summary>
    /// Read from the ClassID query value when the page object is built; 0, the default when it is
    /// absent, means BindData applies no class filter.
    /// </summary>
    protected int ClassId = UrlOper.GetInt("ClassID", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Runs on every request before anything is bound, for module LJ0013 with the view limit;
        // the delete and copy handlers make their own checks with other codes.
        bllAdmin.CheckIsLogin("LJ0013",Convert.ToInt32((int) LimitCode.查看));

        if (!IsPostBack)
        {
            Button2.Visible = true;
            // BindData sets RecordCount again from its own filter, so with a ClassID the pager
            // ends up counting only that class.
            AspNetPager1.RecordCount = bllProducts.Count(WhereClip.All);
            // On the first request nothing is stored in ViewState yet, so this binds ProSortOrder
            // ascending.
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
        bllAdmin.CheckIsLogin("LJ0013", 16);
        // IDs of the checked rows, posted under the one name CheckBox; several arrive as one
        // comma-separated value such as "12,15".
        string CheckBox = GALVATRAPage.GetString("CheckBox");

        // Any count above zero reports success, so deleting 3 of 5 checked IDs still succeeds; a
        // count of 0 reports failure.
        if (bllProducts.Delete(CheckBox)>0)
        {
            AdminMsg(1, "删除成功！@zh/Products/Pro.aspx|返回产品列表", 1);
        }
        else
        {
            AdminMsg(0, "删除失败！");
        }
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0014", 4);
        string CheckBox = GALVATRAPage.GetString("CheckBox");
        EnProducts model = new EnProducts();
        GoogleTranslate google = new GoogleTranslate();
        // The IDs are split on commas and loaded in ascending ID order, so the English rows are
        // saved in that order.
        var list = DbSession.Default.From<Products>().Where(Products._.ID.In(GALVATRA.Common.StringHelper.SplitString(CheckBox, ","))).OrderBy(Products._.ID.Asc).ToList();
        foreach (Products xx in list)
        {
            // A new EnProducts for each product, so no values carry over from the one before.
            model = new EnProducts();
            // Only the long and short names pass through the translator; every other field,
            // content and descriptions included, is copied unchanged.
            model.EnProLongName = google.TranslateChineseToEnglish(xx.ProLongName);
            model.EnProShortName = google.TranslateChineseToEnglish(xx.ProShortName);
            model.EnProGuChun = xx.ProGuChun;
            model.EnProIsUp = xx.ProIsUp;
            model.EnProIsRec = xx.ProIsRec;
            model.EnProIsHot = xx.ProIsHot;
            model.EnProIsSpec = xx.ProIsSpec;
            model.EnProIsNew = xx.ProIsNew;
            model.EnProSortOrder = xx.ProSortOrder;
            model.EnProLookCount = xx.ProLookCount;
            model.EnProContent = xx.ProContent;
            model.EnProJianJie = xx.ProJianJie;
            model.EnProClassId = xx.ProClassId;
            model.EnProKey = xx.ProKey;
            model.EnProDescp = xx.ProDescp;
            model.EnProJF = xx.ProJF;
            model.EnProRole = xx.ProRole;
            model.EnProPrice = xx.ProPrice;
            model.EnProPPice = xx.ProPPice;
            model.EnProBigPic = xx.ProBigPic;
            model.EnProTemPath = xx.ProTemPath;
            model.EnProFlashId = xx.ProFlashId;
            model.EnProVideoId = xx.ProVideoId;
            model.EnProNews = xx.ProNews;
            model.EnProAddDate = xx.ProAddDate;
            model.EnProNum = xx.ProNum;
            model.EnProClassPath = xx.ProClassPath;
            model.EnProAttName = xx.ProAttName;
            model.EnProAttValue = xx.ProAttValue;
            model.EnProSmallPic = xx.ProSmallPic;
            model.EnProIds = xx.ProIds;
            model.EnProIndexPic = xx.ProIndexPic;
            model.EnProFeatures = xx.ProFeatures;
            model.EnProTechnical = xx.ProTechnical;
            DbSession.Default.Save(model);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new search starts again from page 1, because the old page index can lie past the end
        // of the filtered results.
        AspNetPager1.CurrentPageIndex = 1;
        // This count ignores ClassId, but BindData recounts with the class filter as well.
        AspNetPager1.RecordCount = bllProducts.Count(Products._.ProShortName.Contains(query_input.Text));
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
    /// Looks up a class name by ID, returning an empty string when no class has that ID; each call
    /// replaces modelProClass.
    /// </summary>
    public string ReturnClassName(int id)
    {
        modelProClass = bllProClass.GetModel(id);
        if (modelProClass != null)
            return modelProClass.ClassName;
        else
            return string.Empty;
    }

    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Ascending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }
    /// <summary>
    /// Column name used in ORDER BY, kept in ViewState; it stays ProSortOrder until a header click
    /// stores that column's SortExpression.
    /// </summary>
    public string SortOrder
    {
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                ViewState["SortOrder"] = "ProSortOrder";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
    /// <summary>
    /// Clears any ▲ or ▼ from every header, then marks and rebinds the clicked column. The
    /// direction is one value for the whole grid: from Ascending, a click stores Descending,
    /// appends ▼ and binds "col desc"; the next click on any column flips it back to Ascending with
    /// ▲.
    /// </summary>
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; ++i)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int colIndex = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; ++i)
        {
            // A click with an empty SortExpression matches no column, so nothing is rebound.
            if (!string.IsNullOrEmpty(e.SortExpression) && e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                colIndex = i;
                SortOrder = ((GridView)sender).Columns[i].SortExpression;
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
    /// <summary>
    /// Pages through products that match both the class filter and names containing Title, ordered
    /// by the stored column and direction, and takes the pager's total from that same filter.
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire,string Title)
    {
        // CurrentPageIndex counts from 1; with a page size of 10, page 2 holds matches 11 to 20.
        int pageNumber = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;

        WhereClip where = WhereClip.All;
        if (ClassId != 0)
        {
            where = Products._.ProClassId == ClassId;
        }
        AspNetPager1.RecordCount = bllProducts.Count(where & Products._.ProShortName.Contains(Title));
        GridView1.DataSource = DbSession.Default.From<Products>()
            .Where(where)
            .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
            .Where(Products._.ProShortName.Contains(Title))
            .ToListPage(pageSize, pageNumber).DataSource;

        GridView1.DataBind();
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        // Non-empty search text sends the call on to the filtered overload, so paging and sorting
        // after a search keep the filter.
        if (query_input.Text != "") { BindData(SortOrder, OrderDire, query_input.Text); return; }
        int pageNumber = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;

        WhereClip where = WhereClip.All;
        if (ClassId != 0)
        {
            where = Products._.ProClassId == ClassId;
        }
        AspNetPager1.RecordCount = bllProducts.Count(where);
        GridView1.DataSource = DbSession.Default.From<Products>()
            .Where(where)
            .OrderBy(new OrderByClip(SortOrder + " " + OrderDire))
            .ToListPage(pageSize, pageNumber).DataSource;

        GridView1.DataBind();
    }
}
