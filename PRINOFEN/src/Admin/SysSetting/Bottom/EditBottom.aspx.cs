/*
 * Edits two footer HTML fields kept in the SystemData row with ID 1. The page checks the admin
 * login, then on first load fills two editors from Cms.RegBottom and Cms.UnRegBottom. Each button
 * writes one column back and clears the SystemData cache when a row changed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_SysSetting_Bottom_EditBottom : PRINOFEN.Web.AdminPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    PRINOFEN.Web.GALVATRA_SystemData bllSystemData = new PRINOFEN.Web.GALVATRA_SystemData();
    GALVATRA.Model.SystemData modelSystemData = new GALVATRA.Model.SystemData();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //管理权限判断
        bllAdmin.CheckIsLogin("lj0036", 8);
        //注册元素样式
        base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack)
        {
              // Filled only on the first load, so a postback keeps the text the user typed rather
              // than reloading the stored value.
              fckbottom.Value = Cms.RegBottom;
              fckenbottom.Value = Cms.UnRegBottom;
        }
    }


    protected void Button1_Click(object sender, EventArgs e)
    {
        // Update returns the number of affected rows, so if no SystemData row has ID 1 it returns
        // 0 and the failure message is shown.
        if (DbSession.Default.Update<SystemData>(SystemData._.RegBottom, fckbottom.Value, SystemData._.ID == 1) > 0)
        {
            bllSystemData.ClearCache();
            BasicPage.AdminMsg(1, "更新成功！");
        }
        else
        {
            BasicPage.AdminMsg(1, "更新失败！");
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Same flow as Button1_Click, but for the UnRegBottom column and its editor.
        if (DbSession.Default.Update<SystemData>(SystemData._.UnRegBottom, fckenbottom.Value, SystemData._.ID == 1) > 0)
        {
            bllSystemData.ClearCache();
            BasicPage.AdminMsg(1, "更新成功！");
        }
        else
        {
            BasicPage.AdminMsg(1, "更新失败！");
        }
    }
}
