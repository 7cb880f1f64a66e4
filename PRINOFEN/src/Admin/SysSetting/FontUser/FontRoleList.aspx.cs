/*
 * Lists roles in a grid one page at a time by fetching the whole role list and slicing it in
 * memory. The first request checks access, sets the pager total from the full list and binds, and
 * each page change rebinds.
 */
using System;
using System.Collections.Generic;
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

public partial class Admin_SysSetting_FontUser_FontRoleList : PRINOFEN.Web.AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("lj0026", 2);
        if (!IsPostBack)
        {
            AspNetPager1.RecordCount = bllRoles.GetAllIlist().Count;
            BindData();
        }
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    private void BindData()
    {
        int currentPage = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        List<GALVATRA.Model.Roles> roleList = bllRoles.GetAllIlist();
        // Clamped so GetRange never gets a start or count past the end. With 25 roles and 10 per
        // page, page 3 gives start 20 and count 5, page 4 gives start 25 and count 0, and page 0
        // gives start 0.
        int start = Math.Max(0, Math.Min((currentPage - 1) * pagesize, roleList.Count));
        GridView1.DataSource = roleList.GetRange(start, Math.Max(0, Math.Min(pagesize, roleList.Count - start)));
        GridView1.DataBind();
    }
}
