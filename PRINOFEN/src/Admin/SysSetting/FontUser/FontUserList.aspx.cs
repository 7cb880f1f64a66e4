/*
 * Lists site users in a sortable, paged grid and runs bulk delete or update on the rows ticked in
 * the form. The sort column and direction live in ViewState, defaulting to Id descending. Every
 * bind passes them, with the pager's page and size, to a database query that returns only that
 * page. The sorting handler flips the direction and moves the arrow marker in the headers. Both
 * buttons read the comma-joined IDs posted under the name CheckBox.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;
using MySoft.Data;

public partial class Admin_SysSetting_FontUser_FontUserList : PRINOFEN.Web.AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_Users bllUsers = new GALVATRA_Users();
    GALVATRA.Model.Users modelUsers = new GALVATRA.Model.Users();

    GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    GALVATRA.Model.Roles modelRoles = new GALVATRA.Model.Roles();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("lj0027", 2);
        if (!IsPostBack)
        {
            // The total is taken from the full user list only on the first request. Each bind
            // fetches just one page from the database.
            AspNetPager1.RecordCount = bllUsers.GetAllList().Count;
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
        SortOrder = e.SortExpression;
        // Strips the ▲ and ▼ markers from every header first, so only the column sorted now
        // carries one.
        for (int i = 0; i <= ((System.Web.UI.WebControls.GridView)sender).Columns.Count - 1; i++)
        {
            ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText.Replace("▲", "");
            ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText.Replace("▼", "");
        }

        for (int i = 0; i <= ((System.Web.UI.WebControls.GridView)sender).Columns.Count - 1; i++)
        {
            if (e.SortExpression == ((System.Web.UI.WebControls.GridView)sender).Columns[i].SortExpression)
            {
                // The direction is one page-wide value, not one per column. Starting from the
                // default Descending, the first header click gives ascending with ▲ and the next
                // gives descending with ▼. Clicking a different column flips whatever direction is
                // current.
                if (GridViewSortDirection == System.Web.UI.WebControls.SortDirection.Ascending)
                {
                    this.GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                    ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText + "▼";
                    BindData(SortOrder, "desc");
                }
                else
                {
                    this.GridViewSortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                    ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText = ((System.Web.UI.WebControls.GridView)sender).Columns[i].HeaderText + "▲";
                    BindData(SortOrder, "asc");
                }
            }
        }
    }

    protected void AspNetPager1_PageChanged1(object sender, EventArgs e)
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

    /// <summary>
    /// Maps a role ID to its name, or to an empty string when no role is found. Each call does its
    /// own GetModel lookup and overwrites the modelRoles field.
    /// </summary>
    public string ReturnRoleName(int Id)
    {

        modelRoles = bllRoles.GetModel(Id);
        if (modelRoles != null)
        {
            return modelRoles.RoleName;
        }
        else
            return string.Empty;
    }
    protected void BindData(string SortOrder, string OrderDire)
    {
        int currentPage = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        // Sorts in the query by joining column and direction, for example "Id desc". ToListPage
        // then takes page currentPage of pagesize rows.
        GridView1.DataSource = DbSession.Default.From<Users>().OrderBy(new OrderByClip(SortOrder + " " + OrderDire)).ToListPage(pagesize, currentPage).DataSource;
        GridView1.DataBind();
    }
    public System.Web.UI.WebControls.SortDirection GridViewSortDirection
    {
        get
        {
            // Stores the default on first read, so later requests read the same value back from
            // ViewState.
            if (this.ViewState["sortDirection"] == null)
                this.ViewState["sortDirection"] = System.Web.UI.WebControls.SortDirection.Descending;

            return (System.Web.UI.WebControls.SortDirection)this.ViewState["sortDirection"];
        }
        set { this.ViewState["sortDirection"] = value; }
    }
    public string SortOrder
    {
        get
        {
            if (this.ViewState["SortOrder"] == null)
            {
                this.ViewState["SortOrder"] = "Id";
            }
            return this.ViewState["SortOrder"].ToString();
        }
        set
        {
            this.ViewState["SortOrder"] = value;
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Delete needs level 16 and hands the raw ID list to bllUsers.Delete as one string. A
        // positive count counts as success.
        bllAdmin.CheckIsLogin("lj0027", 16);
        string InputCheckBoxValues = GALVATRAPage.GetString("CheckBox");
        if (bllUsers.Delete(InputCheckBoxValues) > 0)
        {
            BasicPage.AdminMsg(1, "删除成功！@SysSetting/FontUser/FontUserList.aspx|返回用户列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "删除失败！");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0027", 8);
        string InputCheckBoxValues = GALVATRAPage.GetString("CheckBox");
        // Each ticked ID is converted to an int, and its user is fetched and passed to Update as
        // fetched. The completion message is shown whatever each call returned.
        string[] arrValue = StringHelper.SplitString(InputCheckBoxValues, ",");
        for (int i = 0; i < arrValue.Length; i++)
        {
            modelUsers = bllUsers.GetModel(TypeCon.StrToInt(arrValue[i]));
            bllUsers.Update(modelUsers);
        }
        BasicPage.AdminMsg(1, "更新完成！@SysSetting/FontUser/FontUserList.aspx|返回用户列表", 1);
    }
}
