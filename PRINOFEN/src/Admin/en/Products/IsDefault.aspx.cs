/*
 * Makes one color the default for an English product and returns straight to that product's color
 * list, rendering nothing itself.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Pager;
using GALVATRA.Common;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_IsDefault : AdminPage
    {
        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

        protected GALVATRA_ProColor bllProColor = new GALVATRA_ProColor();
        protected GALVATRA.Model.ProColor modelProColor = new GALVATRA.Model.ProColor();

        protected int EnProId = UrlOper.GetInt("EnProId", 0);
        protected int ColId = UrlOper.GetInt("ColId", 0);
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin("LJ0011", Popedom.Edit);
            if (!Page.IsPostBack)
            {
                // Clearing must come before setting; in the other order, the newly chosen color
                // would be cleared again.
                DbSession.Default.Update<GALVATRA.Model.EnProColor>(GALVATRA.Model.EnProColor._.IsDefault, false, GALVATRA.Model.EnProColor._.ProId == EnProId);

                DbSession.Default.Update<GALVATRA.Model.EnProColor>(GALVATRA.Model.EnProColor._.IsDefault, true, GALVATRA.Model.EnProColor._.ID == ColId);

                // The redirect keeps the same product, so the list shows the new default marker.
                Response.Redirect("EnAdminProColor.aspx?EnProId=" + EnProId);
            }
        }
    }
}
