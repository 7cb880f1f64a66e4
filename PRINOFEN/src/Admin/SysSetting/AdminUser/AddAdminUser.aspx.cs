/*
 * Creates a new admin account from a form. On first load the role drop-down is filled from the
 * full role list. On submit, the user name and both password entries are HTML-encoded and checked
 * for emptiness and equality. A new Admin record is then saved with the DES-encrypted second
 * entry, the selected role's ID and IsLock set to 0.
 */
using System;
using System.Web.UI.WebControls;

public class Admin_SysSetting_AdminUser_AddAdminUser : PRINOFEN.Web.AdminPage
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
    /// 控件 drRole。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList drRole;

    /// <summary>
    /// 控件 UserName_Input。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox UserName_Input;

    /// <summary>
    /// 控件 PassWord_Input1。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox PassWord_Input1;

    /// <summary>
    /// 控件 PassWord_Input2。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox PassWord_Input2;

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

    /// <summary>
    /// bllAdmin is used only for the CheckIsLogin call; bllAdminRoles supplies the roles for the
    /// drop-down.
    /// </summary>
    private PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    private PRINOFEN.Web.GALVATRA_AdminRoles bllAdminRoles = new PRINOFEN.Web.GALVATRA_AdminRoles();



    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//调用后台公共执行部分
        // Runs on every request, postbacks included, with code lj0024 and value 4; the list page
        // passes 2 for the same code, and the edit handlers pass 8.
        bllAdmin.CheckIsLogin("lj0024", 4);
        if (!Page.IsPostBack)
        {
            // Each role becomes an item whose text is RoleName and whose value is ID, so
            // drRole.SelectedValue parses back to a role ID on submit. Items are added only on
            // first load and are carried across the postback in the drop-down's view state.
            MySoft.Data.SourceList<GALVATRA.Model.AdminRoles> dtRole = bllAdminRoles.GetAllIlist();
            if (dtRole.Count > 0)
                foreach (GALVATRA.Model.AdminRoles adminRoles in dtRole)
                {
                    drRole.Items.Add(new ListItem(adminRoles.RoleName, adminRoles.ID.ToString()));
                }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        // Encoding happens before any check, so the emptiness test, the equality test and the
        // encryption all work on the encoded text. A password containing < or & is therefore
        // stored as the encryption of its encoded form.
        string UserName = GALVATRA.Common.DataSecurity.HtmlEncode(UserName_Input.Text);
        string PassWord_1 = GALVATRA.Common.DataSecurity.HtmlEncode(PassWord_Input1.Text);
        string PassWord_2 = GALVATRA.Common.DataSecurity.HtmlEncode(PassWord_Input2.Text);

        if (!(!GALVATRA.Common.Utils.StrIsNullOrEmpty(UserName) && !GALVATRA.Common.Utils.StrIsNullOrEmpty(PassWord_1) && !GALVATRA.Common.Utils.StrIsNullOrEmpty(PassWord_2)))
            PRINOFEN.Web.BasicPage.AdminMsg(0, "用户名及密码不允许为空");
        // Two equal but empty entries also reach this message, for example two blank boxes.
        if (PassWord_1 != PassWord_2 || GALVATRA.Common.Utils.StrIsNullOrEmpty(PassWord_1))
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "两次输入密码不一致");
        }

        GALVATRA.Model.Admin modelAdmin = new GALVATRA.Model.Admin();
        modelAdmin.UserName = UserName;
        // Mode 1 of DESEncrypt.Encrypt is also used by AdminUserManger when it compares and
        // changes passwords, so the two pages must keep the same encoding and mode for the
        // old-password check there to match.
        modelAdmin.PassWord = GALVATRA.Common.DESEncrypt.Encrypt(PassWord_2, 1);
        // Stores the ID chosen in drRole. IsLock 0 leaves the box clear in AdminUserManger, which
        // ticks it only for the value 1.
        modelAdmin.RoleId = GALVATRA.Common.TypeCon.StrToInt(drRole.SelectedValue);
        modelAdmin.IsLock = 0;
        //添加
        if (MySoft.Data.DbSession.Default.Save<GALVATRA.Model.Admin>(modelAdmin) > 0)
        {
            // A Save result above zero counts as success. In the message, the text after @ is the
            // list page path and the text after | is its link label.
            PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@SysSetting/AdminUser/AdminUser.aspx|返回管理员列表", 1);
        }
        else
        {
            PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
        }
    }
}
