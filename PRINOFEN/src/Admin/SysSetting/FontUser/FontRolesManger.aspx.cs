/*
 * Serves one admin page for a single role and switches on the CMD query value. Edit and List load
 * the role into the form and add header buttons, Delete removes the role on first load, and New
 * only checks access. CMD and RoleId are read from the URL when the page object is built, so
 * Page_Load and the save handler act on the same values. Button1_Click saves the form as a new
 * role or over the role named by RoleId, and can make that role the single default.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Collections.Generic;
using DataLayer.Components;
using DataLayer.WebControls;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;
using MySoft.Data;

public partial class Admin_SysSetting_FontUser_FontRolesManger : AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    GALVATRA_Users bllUsers = new GALVATRA_Users();
    GALVATRA.Model.Roles modelRoles = new GALVATRA.Model.Roles();

    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();

    /// <summary>
    /// Read in field initializers, before any event runs; RoleId is given 0 as its default.
    /// </summary>
    string CMD = GALVATRAPage.GetString("CMD");
    int RoleId = UrlOper.GetInt("RoleId", 0);

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!IsPostBack)
        {
            // Runs only on the first request, so a postback to Button1_Click does not repeat these
            // loads, deletes or access checks. A CMD other than the four listed does nothing here.
            switch (CMD)
            {
                case "Edit":
                    // Each branch passes its own level to CheckIsLogin: 8 for Edit, 2 for List, 16
                    // for Delete and 4 for New.
                    bllAdmin.CheckIsLogin("lj0026", 8);
                    header1.ButtonPopedom = PopedomType.Delete;
                    // The delete button calls DelData with a URL that reopens this page with
                    // CMD=Delete and the same RoleId.
                    header1.ButtonUrl = "DelData('?CMD=Delete&RoleId=" + RoleId + "')";
                    header1.ButtonUrlType = UrlType.Common;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "角色";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "FontRoleList.aspx";
                    header2.ButtonUrlType = UrlType.Internal;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelRoles = bllRoles.GetModel(RoleId);
                    // A missing role leaves the form fields empty. IsDef 1 checks the default box,
                    // and any other value clears it.
                    if (modelRoles != null)
                    {
                        RoleName_Input.Text = modelRoles.RoleName;
                        RoleDiscp_Input.Text = modelRoles.Description;
                        if (modelRoles.IsDef == 1)
                            isdef.Checked = true;
                        else isdef.Checked = false;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0026", 2);
                    // List is a view with no save: the save button is hidden, and the only header
                    // button links to the Edit form for the same role.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&RoleId=" + RoleId;
                    header2.ButtonUrlType = UrlType.Internal;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "角色";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelRoles = bllRoles.GetModel(RoleId);
                    if (modelRoles != null)
                    {
                        RoleName_Input.Text = modelRoles.RoleName;
                        RoleDiscp_Input.Text = modelRoles.Description;
                        if (modelRoles.IsDef == 1)
                            isdef.Checked = true;
                        else isdef.Checked = false;
                    }
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("lj0026", 16);

                    List<GALVATRA.Model.Users> modelUsers = bllUsers.GetList(RoleId);
                    // Shows a message when bllUsers.GetList returns any users for this RoleId.
                    if (modelUsers.Count > 0)
                    {
                        BasicPage.AdminMsg(0, "该角色下有用户！");
                    }

                    int result = bllRoles.Delete(RoleId);

                    // A positive result from Delete counts as success.
                    if (result > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功@SysSetting/FontUser/FontRoleList.aspx|返回用户角色列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("lj0026", 4);
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string RoleName = RoleName_Input.Text;
        string DescriptionName = RoleDiscp_Input.Text;

        // Saving repeats the access check at the level of the command being saved, because
        // Page_Load checks only on the first request.
        if (CMD == "New")
            bllAdmin.CheckIsLogin("lj0026", 4);
        else
            bllAdmin.CheckIsLogin("lj0026", 8);

        if (Utils.StrIsNullOrEmpty(RoleName))
            BasicPage.AdminMsg(0, "角色名称不允许为空！");
        // Clears IsDef on every role with a positive ID before the save below, so the role saved
        // with IsDef 1 is left as the single default.
        if (isdef.Checked)
        {
            DbSession.Default.Update<GALVATRA.Model.Roles>(GALVATRA.Model.Roles._.IsDef, 0, GALVATRA.Model.Roles._.ID > 0);
        }

        switch (CMD)
        {
            case "New":
                modelRoles = new GALVATRA.Model.Roles();

                modelRoles.RoleName = RoleName;
                modelRoles.Description = DescriptionName;
                if (isdef.Checked)
                {
                    modelRoles.IsDef = 1;
                }
                else
                {
                    modelRoles.IsDef = 0;
                }
                // Save returns a count. Above zero, the cache in bllRoles is cleared and the
                // success message is shown.
                if (DbSession.Default.Save<GALVATRA.Model.Roles>(modelRoles) > 0)
                {
                    bllRoles.ClearCache();
                    BasicPage.AdminMsg(1, "添加成功！@SysSetting/FontUser/FontRoleList.aspx|返回用户等级管理", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }

                break;
            case "Edit":
                modelRoles = new GALVATRA.Model.Roles();

                modelRoles.RoleName = RoleName;
                modelRoles.Description = DescriptionName;
                if (isdef.Checked)
                {
                    modelRoles.IsDef = 1;
                }
                else
                {
                    modelRoles.IsDef = 0;
                }
                // Unlike New, the fresh entity is attached and given the URL's RoleId, so the save
                // is aimed at that existing role.
                modelRoles.Attach();
                modelRoles.ID = RoleId;
                if (DbSession.Default.Save<GALVATRA.Model.Roles>(modelRoles) > 0)
                {
                    bllRoles.ClearCache();
                    BasicPage.AdminMsg(1, "更改成功！@SysSetting/FontUser/FontRoleList.aspx|返回用户等级管理", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "更改失败！");
                }

                break;
        }
    }
}
