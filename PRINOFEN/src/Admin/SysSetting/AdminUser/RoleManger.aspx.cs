/*
 * Shows, edits, adds and deletes one admin role, picked by the RoleId query value, with the CMD
 * query value choosing the mode. On first load, Delete removes the role, List and Edit fill the
 * name and description boxes and add header buttons, and New only checks access. On submit, CMD
 * Edit updates the role's name and description, and every other CMD value inserts a new role. A
 * successful save clears the role component's cache.
 */
using System;

public class Admin_SysSetting_AdminUser_RoleManger : PRINOFEN.Web.AdminPage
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
    /// 控件 RoleName_Input。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox RoleName_Input;

    /// <summary>
    /// 控件 RoleDiscp_Input。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox RoleDiscp_Input;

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
    /// 控件 TabOptionWebControls1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;

    private PRINOFEN.Web.GALVATRA_AdminRoles bllAdminRoles = new PRINOFEN.Web.GALVATRA_AdminRoles();
    private GALVATRA.Model.AdminRoles modelAdminRoles = new GALVATRA.Model.AdminRoles();
    private PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    private DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    /// <summary>
    /// CMD and RoleId are read from the request when the page object is built, before Page_Load.
    /// The first load and every postback therefore both use the values in the current URL.
    /// </summary>
    string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    int RoleId = GALVATRA.Common.TypeCon.StrToInt(GALVATRA.Pager.GALVATRAPage.GetString("RoleId"));

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//调用后台公共执行部分
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                //判断请求的类型
                case "Delete":
                    // This page passes code lj0025 with the same values the admin pages use: 16
                    // for Delete, 2 for List, 8 for Edit and 4 for New.
                    bllAdmin.CheckIsLogin("lj0025", 16);
                    // Here Delete takes the role ID as a number, whereas the admin Delete takes a
                    // string.
                    if (bllAdminRoles.Delete(RoleId) > 0)
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功@SysSetting/AdminUser/AdminRoleList.aspx", 1);
                    else
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0025", 2);

                    // List hides the submit row; Edit and New leave it visible.
                    PostButton.Visible = false;

                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Update;
                    // The Edit link carries the same RoleId forward.
                    header1.ButtonUrl = "?CMD=Edit&RoleId=" + RoleId;
                    header1.ButtonUrlType = DataLayer.Components.UrlType.Url;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "角色";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // If no role is found, both boxes stay empty.
                    modelAdminRoles = bllAdminRoles.GetModel(RoleId);
                    if (modelAdminRoles != null)
                    {
                        RoleName_Input.Text = modelAdminRoles.RoleName;
                        RoleDiscp_Input.Text = modelAdminRoles.RoleDiscp;
                    }
                    break;

                case "Edit":
                    bllAdmin.CheckIsLogin("lj0025", 8);
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // The DelData URL type goes with the Delete link wrapped as a DelData(...)
                    // call, as on the admin page.
                    header1.ButtonUrl = "DelData('?CMD=Delete&RoleId=" + RoleId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.DelData;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "角色";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "AdminRoleList.aspx";
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";//文本
                    header2.ButtonIcon = "../../images/ICON/back.gif";//图标
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelAdminRoles = bllAdminRoles.GetModel(RoleId);
                    if (modelAdminRoles != null)
                    {
                        RoleName_Input.Text = modelAdminRoles.RoleName;
                        RoleDiscp_Input.Text = modelAdminRoles.RoleDiscp;
                    }
                    break;
                // New fills nothing, so the form posts its blank boxes into the default branch of
                // Button1_Click.
                case "New":
                    bllAdmin.CheckIsLogin("lj0025", 4);
                    break;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // The input is trimmed before it is encoded, so a name made only of spaces counts as empty
        // in the check below.
        string RoleName = GALVATRA.Common.DataSecurity.HtmlEncode(RoleName_Input.Text.Trim());
        string RoleDiscp_ = GALVATRA.Common.DataSecurity.HtmlEncode(RoleDiscp_Input.Text.Trim());

        if (GALVATRA.Common.Utils.StrIsNullOrEmpty(RoleName))
            PRINOFEN.Web.BasicPage.AdminMsg(0, "角色名称不能为空！");

        // Only "Edit" updates an existing role; "New", "List" or a missing CMD all fall to default
        // and insert a new one.
        switch (CMD)
        {
            //判断请求的类型
            case "Edit":
                // The Edit path checks 8 and the add path checks 4, again at submit time, because
                // postbacks skip the switch in Page_Load.
                bllAdmin.CheckIsLogin("lj0025", 8);
                // The fresh model gets only the name and description before Attach and RoleId
                // after it, so no other role field is assigned here.
                modelAdminRoles = new GALVATRA.Model.AdminRoles();
                modelAdminRoles.RoleName = RoleName;
                modelAdminRoles.RoleDiscp = RoleDiscp_;
                modelAdminRoles.Attach();
                modelAdminRoles.ID = RoleId;
                if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.AdminRoles>(modelAdminRoles) > 0)
                {
                    // The cache is cleared only after Save reports at least one row; a failed save
                    // leaves it as it was.
                    bllAdminRoles.ClearCache();
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "修改成功！@SysSetting/AdminUser/AdminRoleList.aspx|返回后台权限列表", 1);
                }
                else
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "修改失败！");
                break;
            default:
                bllAdmin.CheckIsLogin("lj0025", 4);
                modelAdminRoles = new GALVATRA.Model.AdminRoles();
                modelAdminRoles.RoleName = RoleName;
                modelAdminRoles.RoleDiscp = RoleDiscp_;
                //添加
                if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.AdminRoles>(modelAdminRoles) > 0)
                {
                    bllAdminRoles.ClearCache();
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@SysSetting/AdminUser/AdminRoleList.aspx|返回后台权限列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
        }
    }
}
