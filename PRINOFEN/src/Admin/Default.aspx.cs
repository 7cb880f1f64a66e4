/*
 * Admin start page: each load, postbacks included, runs the admin login check and then registers
 * BasicPage with AjaxPro so client script can call its Ajax methods.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace PRINOFEN.Web
{
    public partial class Admin_Default : AdminPage
    {

        GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
        protected void Page_Load(object sender, EventArgs e)
        {
            bllAdmin.CheckIsLogin();


            //注入Ajax类
            AjaxPro.Utility.RegisterTypeForAjax(typeof(PRINOFEN.Web.BasicPage));
        }
    }
}
