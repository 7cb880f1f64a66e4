/*
 * Sets a product's default color. On the first request it clears IsDefault on every color row of
 * ProId, then marks row ColId. It then redirects to that product's color list.
 */
using System;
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

public partial class Admin_zh_Products_IsDefault : AdminPage
{
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected GALVATRA_ProColor bllProColor = new GALVATRA_ProColor();
    protected ProColor modelProColor = new ProColor();

    /// <summary>
    /// Both ids are read from the query string, with 0 passed as the fallback value.
    /// </summary>
    protected int ProId = UrlOper.GetInt("ProId", 0);
    protected int ColId = UrlOper.GetInt("ColId", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0011", Convert.ToInt32((int)LimitCode.查看));

        if (!IsPostBack)
        {
            // The clear has to run before the set. In the reverse order, the newly marked default
            // would be wiped as well.
            DbSession.Default.Update<ProColor>(ProColor._.IsDefault, false, ProColor._.ProId == ProId );
            DbSession.Default.Update<ProColor>(ProColor._.IsDefault, true, ProColor._.ID == ColId);
            Response.Redirect("AdminProColor.aspx?ProId=" + ProId);
        }
    }
}
