/*
 * Shows admin roles in a paged grid after a login check that runs on every request.
 */
using System;
using GALVATRA.Model;
using MySoft.Data;

    public partial class Admin_SysSetting_AdminUser_AdminRoleList : PRINOFEN.Web.AdminPage
    {
        PRINOFEN.Web.GALVATRA_AdminRoles bllAdminRoles = new PRINOFEN.Web.GALVATRA_AdminRoles();
        GALVATRA.Model.AdminRoles modelAdminRoles = new GALVATRA.Model.AdminRoles();
        PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
        DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();


        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();

            bllAdmin.CheckIsLogin("lj0025", 2);
            if (!this.Page.IsPostBack)
            {
                // The total is counted only on the first load; page-change postbacks do not
                // recount it.
                AspNetPager1.RecordCount = bllAdminRoles.GetAllIlist().Count;

                BindData();
            }
        }

        protected void AspNetPager1_PageChanged(object sender, EventArgs e)
        {
            BindData();
        }
        private void BindData()
        {
            int index = AspNetPager1.CurrentPageIndex;
            int size = AspNetPager1.PageSize;
            var list = bllAdminRoles.GetAllIlist();
            // The whole list is fetched and sliced in memory: page 3 of size 10 over 25 roles
            // gives start 20 and count Math.Min(10, 5) = 5.
            int start = (index - 1) * size;
            GridView1.DataSource = list.GetRange(start, Math.Min(size, list.Count - start));
            GridView1.DataBind();
        }


    }
