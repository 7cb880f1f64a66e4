/*
 * Shows one admin account, picked by the AdminId query value, and changes its password, lock state
 * or role. On first load, the CMD query value picks the mode. Delete compares the account with
 * this.AdminId and then deletes it. List shows the account with an Edit button, and Edit shows it
 * with Delete and back buttons; both fill in the user name, lock box and role list. The three
 * update handlers each build a fresh Admin model holding only the field they change, call Attach,
 * set ID from the query string and save; any other CMD value leaves the form empty.
 */
using System;
using System.Web.UI.WebControls;

public class Admin_SysSetting_AdminUser_AdminUserManger : PRINOFEN.Web.AdminPage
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
    /// 控件 UserName_Input。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label UserName_Input;

    /// <summary>
    /// 控件 PassWord_Old。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox PassWord_Old;

    /// <summary>
    /// 控件 PassWord_New1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox PassWord_New1;

    /// <summary>
    /// 控件 PassWord_New2。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox PassWord_New2;

    /// <summary>
    /// 控件 Button1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// 控件 PostButton。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow PostButton;

    /// <summary>
    /// 控件 TabOptionItem1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionItem TabOptionItem1;

    /// <summary>
    /// 控件 IsLock。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.CheckBox IsLock;

    /// <summary>
    /// 控件 Button2。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Button2;

    /// <summary>
    /// 控件 PostButton1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow PostButton1;

    /// <summary>
    /// 控件 TabOptionItem2。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionItem TabOptionItem2;

    /// <summary>
    /// 控件 drRole。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList drRole;

    /// <summary>
    /// 控件 Button3。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Button3;

    /// <summary>
    /// 控件 PostButton2。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlTableRow PostButton2;

    /// <summary>
    /// 控件 TabOptionItem3。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionItem TabOptionItem3;

    /// <summary>
    /// 控件 TabOptionWebControls1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;

    /// <summary>
    /// Holds the loaded account during first load; every handler overwrites it with a new model.
    /// </summary>
    private GALVATRA.Model.Admin modelAdmin = new GALVATRA.Model.Admin();
    private PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    private PRINOFEN.Web.GALVATRA_AdminRoles bllAdminRoles = new PRINOFEN.Web.GALVATRA_AdminRoles();
    /// <summary>
    /// header1 and header2 are added to HeadMenuWebControls1's button list by the List and Edit
    /// modes.
    /// </summary>
    private DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();

    protected void Page_Load(object sender, EventArgs e)
    {
        // This local AdminId is the requested account and hides the inherited member of the same
        // name; the Delete branch reaches the inherited one through this.AdminId.
        int AdminId = GALVATRA.Common.TypeCon.StrToInt(GALVATRA.Pager.GALVATRAPage.GetString("AdminId"));
        string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
        Admin_CSSOrJS();//调用后台公共执行部分
        if (!Page.IsPostBack)
        {
            // Loaded for every CMD, Delete included; it can be null, and both display branches
            // check for that.
            modelAdmin = bllAdmin.GetModel(AdminId);
            MySoft.Data.SourceList<GALVATRA.Model.AdminRoles> dtRoles = bllAdminRoles.GetAllIlist();


            switch (CMD)
            {
                //判断请求的类型
                case "Delete":
                    // Each branch first calls CheckIsLogin with code lj0024: Delete with 16, List
                    // with 2 and Edit with 8.
                    bllAdmin.CheckIsLogin("lj0024", 16);
                    // The inherited AdminId is compared with the requested one, and the warning is
                    // raised before Delete is reached.
                    if (this.AdminId == AdminId)
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "不允许删除当前正使用的管理员用户");
                    // Delete takes a string, the same form as the comma list from the list page,
                    // so the single ID is converted with ToString.
                    if (bllAdmin.Delete(AdminId.ToString()) > 0)
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功@SysSetting/AdminUser/AdminUser.aspx|返回管理员列表", 1);
                    else
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败");
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0024", 2);
                    // List hides all three PostButton rows; Edit leaves them visible.
                    PostButton.Visible = false;
                    PostButton1.Visible = false;
                    PostButton2.Visible = false;

                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Update;
                    // The Edit link carries the same AdminId forward.
                    header1.ButtonUrl = "?CMD=Edit&AdminId=" + AdminId;
                    header1.ButtonUrlType = DataLayer.Components.UrlType.Url;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "管理员";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    if (modelAdmin != null)
                    {
                        UserName_Input.Text = modelAdmin.UserName;
                        // Only IsLock 1 ticks the box; any other value leaves it clear.
                        if (modelAdmin.IsLock == 1)
                        {
                            IsLock.Checked = true;
                        }
                        else
                            IsLock.Checked = false;
                    }

                    // j is the index of the item just added, and it lines up with drRole.Items
                    // only while the list starts empty. For example, roles with IDs 5, 7 and 9 and
                    // a RoleId of 7 select Items[1].
                    int j = 0;
                    if (dtRoles.Count > 0)
                        foreach (GALVATRA.Model.AdminRoles adminRoles in dtRoles)
                        {
                            drRole.Items.Add(new ListItem(adminRoles.RoleName, adminRoles.ID.ToString()));
                            // When modelAdmin is null no item is marked, and the drop-down shows
                            // its first item.
                            if (modelAdmin != null && modelAdmin.RoleId == adminRoles.ID)
                            {
                                drRole.Items[j].Selected = true;
                            }
                            j++;
                        }
                    break;

                case "Edit":
                    bllAdmin.CheckIsLogin("lj0024", 8);
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // The DelData URL type goes with a URL written as a DelData(...) call that
                    // wraps the Delete link.
                    header1.ButtonUrl = "DelData('?CMD=Delete&AdminId=" + AdminId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.DelData;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "管理员";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // Unlike header1, header2 has no ButtonPopedom set.
                    header2.ButtonUrl = "AdminUser.aspx";
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";//文本
                    header2.ButtonIcon = "../../images/ICON/back.gif";//图标
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    if (modelAdmin != null)
                    {
                        UserName_Input.Text = modelAdmin.UserName;
                        if (modelAdmin.IsLock == 1)
                        {
                            IsLock.Checked = true;
                        }
                        else
                            IsLock.Checked = false;
                    }

                    // Same fill as in List, with k in the role of j.
                    int k = 0;
                    if (dtRoles.Count > 0)
                        foreach (GALVATRA.Model.AdminRoles adminRoles in dtRoles)
                        {
                            drRole.Items.Add(new ListItem(adminRoles.RoleName, adminRoles.ID.ToString()));
                            if (modelAdmin != null && modelAdmin.RoleId == adminRoles.ID)
                            {
                                drRole.Items[k].Selected = true;
                            }
                            k++;
                        }
                    break;
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Every update handler checks value 8 itself, because postbacks skip the switch in
        // Page_Load.
        bllAdmin.CheckIsLogin("lj0024", 8);
        // The target account is read from the query string again on each postback, not from view
        // state.
        int AdminId = GALVATRA.Common.TypeCon.StrToInt(GALVATRA.Pager.GALVATRAPage.GetString("AdminId"));

        // All three entries are HTML-encoded before use, the same way AddAdminUser encoded the
        // password it stored, so the encrypted forms can be compared.
        string OldPassWord = GALVATRA.Common.DataSecurity.HtmlEncode(PassWord_Old.Text);
        string PassWord_1 = GALVATRA.Common.DataSecurity.HtmlEncode(PassWord_New1.Text);
        string PassWord_2 = GALVATRA.Common.DataSecurity.HtmlEncode(PassWord_New2.Text);

        // Equal but empty new passwords also reach this message.
        if (PassWord_1 != PassWord_2 || GALVATRA.Common.Utils.StrIsNullOrEmpty(PassWord_1))
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "两次输入密码不一致");
        }

        //验证旧密码
        modelAdmin = bllAdmin.GetModel(AdminId);
        // The old-password comparison happens only when GetModel returns an account.
        if (modelAdmin != null)
        {
            //旧密码是否正确
            if (GALVATRA.Common.DESEncrypt.Encrypt(OldPassWord, 1) != modelAdmin.PassWord)
            {
                PRINOFEN.Web.BasicPage.AdminMsg(0, "旧密码错误！");
            }
        }

        // A fresh model replaces the loaded one, so that PassWord is the only field assigned. ID
        // is set after Attach, the same order every update handler here uses.
        modelAdmin = new GALVATRA.Model.Admin();
        modelAdmin.PassWord = GALVATRA.Common.DESEncrypt.Encrypt(PassWord_2, 1);

        modelAdmin.Attach();
        modelAdmin.ID = AdminId;

        //修改
        if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.Admin>(modelAdmin) > 0)
        {
            //提示修改成功
            PRINOFEN.Web.BasicPage.AdminMsg(1, "密码修改成功@SysSetting/AdminUser/AdminUser.aspx|返回列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "密码修改失败！");
        }
    }

    protected void Button2_Click1(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0024", 8);
        int AdminId = GALVATRA.Common.TypeCon.StrToInt(GALVATRA.Pager.GALVATRAPage.GetString("AdminId"));
        modelAdmin = new GALVATRA.Model.Admin();

        // Ticked maps to 1 and cleared to 0, which are the values the display branches read back.
        if (IsLock.Checked == true)
            modelAdmin.IsLock = 1;
        else
            modelAdmin.IsLock = 0;

        modelAdmin.Attach();
        modelAdmin.ID = AdminId;
        //修改
        if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.Admin>(modelAdmin) > 0)
        {
            //提示修改成功
            PRINOFEN.Web.BasicPage.AdminMsg(1, "锁定状态修改成功@SysSetting/AdminUser/AdminUser.aspx|返回列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "锁定状态修改失败！");
        }
    }

    protected void Button3_Click1(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0024", 8);
        int AdminId = GALVATRA.Common.TypeCon.StrToInt(GALVATRA.Pager.GALVATRAPage.GetString("AdminId"));
        modelAdmin = new GALVATRA.Model.Admin();

        // The item value is the role ID string written when the list was filled, and StrToInt
        // turns it into RoleId.
        modelAdmin.RoleId = GALVATRA.Common.TypeCon.StrToInt(drRole.SelectedItem.Value);
        modelAdmin.Attach();
        modelAdmin.ID = AdminId;
        //修改
        if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.Admin>(modelAdmin) > 0)
        {
            //提示修改成功
            PRINOFEN.Web.BasicPage.AdminMsg(1, "角色修改成功@SysSetting/AdminUser/AdminUser.aspx|返回列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "角色修改失败！");
        }
    }
}
