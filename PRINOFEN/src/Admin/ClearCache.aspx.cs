/*
 * Clears the admin cache on the first load of the page through the base page's ClearCache;
 * postbacks do nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using DataLayer.WebControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_ClearCache : PRINOFEN.Web.AdminPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
            base.ClearCache();
        }
    }
}
