/*
 * Lists admin accounts in a sortable, paged grid and deletes the rows ticked in it. The sort
 * column and direction are kept in view state through SortOrder and GridViewSortDirection. Every
 * redraw (first load, header click or page change) goes through BindData, which reads the pager's
 * page index and size and queries one page of Admin records. The pager's record count is set once,
 * from the full list, on first load. ReturnRoleName turns a role ID into its name by scanning the
 * whole role list.
 */
using System;
using System.Web.UI.WebControls;

public class Admin_SysSetting_AdminUser_AdminUser : PRINOFEN.Web.AdminPage
{
    /// <summary>
    /// 控件 HeadMenuWebControls1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;

    /// <summary>
    /// 控件 GridView1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView GridView1;

    /// <summary>
    /// 控件 AspNetPager1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.AspNetPager AspNetPager1;

    /// <summary>
    /// 控件 Button2。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Button2;

    /// <summary>
    /// 控件 TabOptionItem1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionItem TabOptionItem1;

    /// <summary>
    /// 控件 TabOptionWebControls1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;

    private GALVATRA.Model.Admin modelAdmin = new GALVATRA.Model.Admin();
    private PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    private PRINOFEN.Web.GALVATRA_AdminRoles bllAdminRoles = new PRINOFEN.Web.GALVATRA_AdminRoles();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//调用后台公共执行部分
        // Value 2 is checked on every load; the delete handler adds its own check with 16.
        bllAdmin.CheckIsLogin("lj0024", 2);
        if (!Page.IsPostBack)
        {
            MySoft.Data.SourceList<GALVATRA.Model.Admin> dslist = bllAdmin.GetList();

            // RecordCount comes from loading every admin once on first load; postbacks keep the
            // count the pager already holds and do not recount.
            AspNetPager1.RecordCount = (int)dslist.Count;
            // GridViewSortDirection defaults to Descending, so the first view is ordered by Id
            // descending.
            if (GridViewSortDirection == SortDirection.Descending)
            {
                BindData(SortOrder, "desc");
            }
            else
            {
                BindData(SortOrder, "asc");
            }
            Button2.Visible = true;
        }
    }
    /// <summary>
    /// Returns the name of the role with the given ID, or an empty string when none matches. The
    /// role list is reloaded on every call, so each grid row that calls this costs one GetAllIlist.
    /// </summary>
    public string ReturnRoleName(int id)
    {
        MySoft.Data.SourceList<GALVATRA.Model.AdminRoles> dtRoleName = bllAdminRoles.GetAllIlist();
        if (dtRoleName.Count > 0)
            foreach (GALVATRA.Model.AdminRoles adminRoles in dtRoleName)
            {
                if (adminRoles.ID == id)
                {
                    return adminRoles.RoleName;
                }
            }
        return string.Empty;
    }

    protected void GridView1_Sorting(object sender, GridViewSortEventArgs e)
    {
        // The expression is stored in view state before binding, so later page changes reuse it.
        SortOrder = e.SortExpression;
        // Strips any ▲ or ▼ marker from every header first, so only the clicked column ends up
        // with one.
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((GridView)sender).Columns[i].HeaderText = ((GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }
        int colnumber = 0;
        for (int i = 0; i <= ((GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((GridView)sender).Columns[i].SortExpression)
            {
                colnumber = i;
                // There is one shared direction for all columns, and every click flips it. With
                // the default Descending, the first click on any column sorts ascending and adds
                // ▲, and a second click sorts descending and adds ▼. Moving to another column
                // keeps flipping the shared state instead of starting over.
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
    /// Rebinds the new page with the sort held in view state, so paging keeps the current order.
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

    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0024", 16);
        // ID is the comma-separated list of ticked values posted under the name CheckBox, and it
        // is passed unchanged to Delete.
        string ID = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        // Wrapping both sides in commas matches whole IDs only. With ID "3,12" and AdminId 1,
        // ",3,12," does not contain ",1,", whereas a bare search for "1" would hit 12.
        if (("," + ID + ",").Contains("," + AdminId + ","))
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "不允许删除当前正使用的管理员用户");
        }
        if (bllAdmin.Delete(ID) > 0)
            PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功@SysSetting/AdminUser/AdminUser.aspx|返回管理员列表", 1);
        else
            PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败");
    }

    protected void BindData(string SortOrder, string OrderDire)
    {
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;

        // SortOrder becomes part of the ORDER BY text, so it is kept only when it is "Id" or
        // equals some grid column's SortExpression; any other value falls back to "Id". For
        // example, "UserName" with a column whose SortExpression is UserName gives "UserName
        // desc". Every caller passes OrderDire as the literal "asc" or "desc".
        bool knownColumn = SortOrder == "Id";
        foreach (DataControlField column in GridView1.Columns)
        {
            if (column.SortExpression == SortOrder)
                knownColumn = true;
        }
        if (!knownColumn)
            SortOrder = "Id";

        // ToListPage takes the page size first and the page index second; the DataSource of the
        // returned page is what gets bound.
        GridView1.DataSource = MySoft.Data.DbSession.Default.From<GALVATRA.Model.Admin>().OrderBy(new MySoft.Data.OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pageSize, pageIndex).DataSource;
        GridView1.DataBind();
    }

    /// <summary>
    /// Kept in view state so the direction survives postbacks; when the value is absent, the first
    /// read writes Descending back.
    /// </summary>
    public SortDirection GridViewSortDirection
    {
        get
        {
            if (ViewState["sortDirection"] == null)
                ViewState["sortDirection"] = SortDirection.Descending;

            return (SortDirection)ViewState["sortDirection"];
        }
        set { ViewState["sortDirection"] = value; }
    }

    /// <summary>
    /// Works the same way as the direction, with "Id" as the default sort expression.
    /// </summary>
    public string SortOrder
    {
        get
        {
            if (ViewState["SortOrder"] == null)
            {
                ViewState["SortOrder"] = "Id";
            }
            return ViewState["SortOrder"].ToString();
        }
        set
        {
            ViewState["SortOrder"] = value;
        }
    }
}
