/*
 * Runs the admin page for English "about" records: a sorted, paged grid, plus buttons that delete,
 * write static HTML, and save display order. Page_Load checks permission on every request and
 * binds the grid and an order list box only on the first load. The sort column and direction live
 * in ViewState through two properties. BindData reads them together with the pager's current page
 * whenever sorting or paging changes. Each button handler runs its own permission check first, and
 * the delete and reorder handlers clear the business cache after changing rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataLayer;
using DataLayer.Components;
using DataLayer.WebControls;
using GALVATRA.Pager;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

public partial class Admin_en_Abouts_EnAdminAbouts : AdminPage
{
    protected GALVATRA_EnAbouts bllEnAbouts = new GALVATRA_EnAbouts();
    protected GALVATRA.Model.EnAbouts modelEnAbouts = new GALVATRA.Model.EnAbouts();
    /// <summary>
    /// Filled only on the first load; on postbacks it stays empty.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0021", 2);
        // Set before the postback check, so the client handler is attached on every request.
        Button1.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!Page.IsPostBack)
        {
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;
            Button2.Visible = true;
            // The pager needs the total row count to work out how many pages there are.
            AspNetPager1.RecordCount = bllEnAbouts.GetAllIlist().Count;
            // The direction defaults to Ascending, so the first load sorts by EnOrderBy ascending.
            if (GridViewSortDirection == SortDirection.Descending)
            {
                BindData(SortOrder, "desc");
            }
            else
            {
                BindData(SortOrder, "asc");
            }
            OrderByListItems.DataSource = bllEnAbouts.GetAllIlist();
            OrderByListItems.DataTextField = "EnTitle";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // The list box grows 17 pixels per item once there are more than 4 items, for example
            // 6 items give a height of 102.
            if (bllEnAbouts.GetAllIlist().Count > 4) OrderByListItems.Height = bllEnAbouts.GetAllIlist().Count * 17;
        }
    }

    /// <summary>
    /// 单击删除
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0021", 16);
        // The CheckBox form field holds the checked row IDs separated by commas.
        string CheckBoxList = GALVATRAPage.GetString("CheckBox");
        // Delete returns the number of rows removed. Zero, for example when nothing is checked,
        // shows the failure message instead.
        if (DbSession.Default.Delete<GALVATRA.Model.EnAbouts>(GALVATRA.Model.EnAbouts._.ID.In(CheckBoxList.SplitString(","))) > 0)
        {
            bllEnAbouts.ClearCache();
            AdminMsg(1, "删除成功！@en/Abouts/EnAdminAbouts.aspx|返回企业简介列表", 1);
        }
        else
        {
            AdminMsg(0, "删除失败！");
        }
    }
    /// <summary>
    /// 单击生成
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0021", 8);
        string CheckBoxList = GALVATRAPage.GetString("CheckBox");
        string[] CheckBoxListArr = CheckBoxList.SplitString(",");
        SourceList<GALVATRA.Model.EnAbouts> ints = bllEnAbouts.GetList(CheckBoxListArr);
        foreach (GALVATRA.Model.EnAbouts model in ints)
        {
            System.Threading.Thread.Sleep(100);
            string EnHtmlAbsoluteUrl = model.EnFileName;
            // Makes the stored file name root-relative before mapping it to a disk path, for
            // example "about.html" becomes "/about.html".
            if (!EnHtmlAbsoluteUrl.StartsWith("/")) EnHtmlAbsoluteUrl = "/" + EnHtmlAbsoluteUrl;
            string EnHtmlFile = UrlOper.GetMapPath(EnHtmlAbsoluteUrl);
            string EnTempFile = "en/" + model.EnTemplate;
            // Any existing page is deleted first, then rewritten from the template.
            if (FileSystemObject.IsExist(EnHtmlFile, FsoMethod.File))
            {
                FileSystemObject.Delete(EnHtmlFile, FsoMethod.File);
            }

            // The record ID is set before rendering and reset to 0 after the file is written.
            LabelParse.Id = model.ID;
            string Html = string.Empty;
            Common.GALVATRA_PageContent(ref Html, EnTempFile);
            FileSystemObject.WriteFile(EnHtmlFile, Html);
            LabelParse.Id = 0;

        }
        AdminMsg(1, "静态页面生成成功!@en/Abouts/EnAdminAbouts.aspx|返回企业简介列表", 1);
    }
    /// <summary>
    /// 保存排序
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0021", 8);
        // The posted list box value gives the IDs in their current on-screen order.
        string[] OrderByListItem = GALVATRAPage.GetString(OrderByListItems.UniqueID).SplitString(",");
        for (int i = 0; i < OrderByListItem.Length; i++)
        {
            // Each ID gets its 1-based position, so "7,3,9" stores order 1 for ID 7, 2 for ID 3
            // and 3 for ID 9.
            DbSession.Default.Update<GALVATRA.Model.EnAbouts>(GALVATRA.Model.EnAbouts._.EnOrderBy, i + 1,GALVATRA.Model.EnAbouts._.ID == OrderByListItem[i]);
        }
        bllEnAbouts.ClearCache();
        AdminMsg(1, "更新成功!@en/Abouts/EnAdminAbouts.aspx|返回企业简介列表", 1);
    }
    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        SortOrder = e.SortExpression;
        // Removes any arrow from every header, so only the newly sorted column shows one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲","");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                // The single stored direction flips on each click, even when a different column is
                // clicked, so the first click after load sorts descending.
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
    /// <summary>
    /// Paging keeps the stored column and direction.
    /// </summary>
    protected void AspNetPager1_PageChanged1(object sender, EventArgs e)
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
        int i = AspNetPager1.CurrentPageIndex;
        int k = AspNetPager1.PageSize;
        // The order clause joins the column and direction as text, for example "EnOrderBy asc".
        // ToListPage takes the page size and then the page index.
        GridView1.DataSource = DbSession.Default.From<GALVATRA.Model.EnAbouts>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(k, i).DataSource;
        GridView1.DataBind();
    }
    public SortDirection GridViewSortDirection
    {
        get
        {
            // The default is written into ViewState on first read, so later reads find it.
            if (ViewState["sortDirection"] == null) ViewState["sortDirection"] = SortDirection.Ascending;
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
                // The default column is EnOrderBy, which Button1_Click maintains.
                ViewState["SortOrder"] = "EnOrderBy";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }
}
