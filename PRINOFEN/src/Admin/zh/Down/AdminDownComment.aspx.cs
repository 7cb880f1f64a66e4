/*
 * Lists download comments with sortable, paged columns and deletes the checked ones. The sort
 * column and direction live in ViewState through SortOrder and GridViewSortDirection, defaulting
 * to Id descending. Every bind reads them, so page changes keep the chosen sort. BindData lets
 * only Id or a column's declared SortExpression into the ORDER BY text and fetches one page
 * through ToListPage. ReturnDownName is called per row to show the download's name from the
 * Chinese or English table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Pager;

public partial class Admin_zh_Down_AdminDownComment : PRINOFEN.Web.AdminPage, System.Web.SessionState.IRequiresSessionState
{
    protected GALVATRA_DownComment bllDownComment = new GALVATRA_DownComment();
    protected DownComment modelDownComment = new DownComment();
    protected GALVATRA_Downs bllDowns = new GALVATRA_Downs();
    protected GALVATRA_EnDowns bllEnDowns = new GALVATRA_EnDowns();
    protected Downs modelDowns = new Downs();
    protected EnDowns modelEnDowns = new EnDowns();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//加载CSS
        bllAdmin.CheckIsLogin("LJ0010", 16);//是否登录
        if (!this.Page.IsPostBack)
        {


            Button2.Visible = true;

            // The record count comes from a database count over all comments rather than from a
            // loaded list.
            AspNetPager1.RecordCount = bllDownComment.Count(MySoft.Data.WhereClip.All);
            if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
            {
                BindData(SortOrder, "desc");
            }
            else
            {
                BindData(SortOrder, "asc");
            }
        }
    }
    protected void GridView1_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
    {
        // Unknown sort expressions are ignored, and the grid is not rebound.
        if (!IsGridSortExpression(e.SortExpression))
        {
            return;
        }
        this.SortOrder = e.SortExpression;//设置当前SortOrder（字段名）和SortDirection
        // Clears the arrows from every header so that only the clicked column shows one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)//将表头所有的排序符号去掉
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int ColumnsIndex = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)//当循环当当前点击的表头的SortExpression时给它加上排序符号
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                ColumnsIndex = i;
                // One direction is shared by all columns and toggles on each click. From the
                // initial Descending, the first click sorts ascending with '▲' and the next sorts
                // descending with '▼'. Switching to another column also flips it.
                if (this.GridViewSortDirection == SortDirection.Ascending)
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
        if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Descending)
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
        string strCheckBox = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        // Delete receives the comma-separated IDs from the posted CheckBox fields; a count of zero
        // shows the failure message.
        if (bllDownComment.Delete(strCheckBox) > 0)
        {
            AdminMsg(1, "删除成功！@zh/Down/AdminDownComment.aspx|返回留言列表", 1);
        }
        else
        {
            AdminMsg(0, "删除失败！");
        }

    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    protected void BindData(string SortOrder, string OrderDire)
    {
        int i = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        // Falls back to Id when the stored field is not recognised, so only known names are
        // concatenated into the OrderByClip text.
        string orderField = IsGridSortExpression(SortOrder) ? SortOrder : "Id";
        // ToListPage takes the page size and then the pager's current page index, which starts at
        // 1.
        GridView1.DataSource = DbSession.Default.From<DownComment>().OrderBy(new OrderByClip(orderField + " " + OrderDire)).ToListPage(pagesize, i).DataSource;
        GridView1.DataBind();

    }

    private bool IsGridSortExpression(string expression)
    {
        // Id is accepted even without a matching column, so the default sort always passes.
        if (expression == "Id") return true;
        foreach (DataControlField column in GridView1.Columns)
        {
            if (!string.IsNullOrEmpty(column.SortExpression) && column.SortExpression == expression) return true;
        }
        return false;
    }



    public string ReturnDownName(int NNewId, int NLanguage)
    {
        // Language 1 reads the Downs table and every other value reads EnDowns; a missing row
        // shows "...".
        if (NLanguage == 1)
        {
            modelDowns = bllDowns.GetModel(NNewId);
            if (modelDowns != null)
            {
                return modelDowns.DName;
            }
            else
                return "...";

        }
        else
        {
            modelEnDowns = bllEnDowns.GetModel(NNewId);
            if (modelEnDowns != null)
            {
                return modelEnDowns.EnDName;
            }
            else
                return "...";
        }
    }

    public SortDirection GridViewSortDirection
    {
        get
        {
            // The first read stores Descending, so a fresh page sorts descending.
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
                // The default sort field, Id, is also the fallback used in BindData.
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set { ViewState["SortOrder"] = value; }
    }


}
