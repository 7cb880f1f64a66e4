/*
 * Flips one comment's State column based on query-string values: after an update-permission check,
 * a first (non-postback) load writes 0 when State is 1 and writes 1 otherwise, to the row whose ID
 * equals CommId. It then shows a completion message that points to WebComment.aspx.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Security;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer.WebControls;
using DataLayer.Components;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;

public partial class Admin_SysSetting_Comm_State : AdminPage
{
    protected int CommId = UrlOper.GetInt("CommId", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected GALVATRA_Comment bllComment = new GALVATRA_Comment();
    protected Comment modelComment = new Comment();
    /// <summary>
    /// The default is 1, so a request without State writes 0.
    /// </summary>
    protected int State = UrlOper.GetInt("State", 1);
    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check comes before any write.
        bllAdmin.CheckIsLogin("LJ0022", (int)PopedomType.UPD); //操作权限验证
        // The write happens only on the first request, not on postbacks.
        if (!this.Page.IsPostBack)
        {
            if (State == 1)
            {
                DbSession.Default.Update<Comment>(Comment._.State, 0, Comment._.ID == CommId);
            }
            else
            {
                DbSession.Default.Update<Comment>(Comment._.State, 1, Comment._.ID == CommId);
            }

            MessageBox.JsExe("操作完成!", "WebComment.aspx", 2);
        }
    }
}
