/*
 * Serves an admin page for one front-end user, chosen by the UserId query value, and acts on the
 * CMD query value only on the first request. Delete removes the user and reports the result. Edit
 * and List both load the user into the form and fill the role list. Edit adds delete and back
 * header buttons, while List hides the form table and submit button and adds a header button that
 * opens Edit for the same user. The two click handlers each save a separate part of the record:
 * Button1_Click saves the role and password, and Button2_Click saves the profile fields. Every
 * path first calls bllAdmin.CheckIsLogin with the same code and a number that differs per action.
 */
using MySoft.Data;
using DataLayer.Components;
using DataLayer.WebControls;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Model;

public partial class Admin_SysSetting_FontUser_FontUserManger : AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_Users bllUsers = new GALVATRA_Users();
    Users modelUsers = new Users();
    GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    Roles modelRoles = new Roles();


    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    /// <summary>
    /// CMD and UserId are read from the request when the page object is built; UserId takes the
    /// default 0 passed to GetInt when no value is read.
    /// </summary>
    string CMD = GALVATRAPage.GetString("CMD");
    int UserId = UrlOper.GetInt("UserId", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Only the first request runs the switch, so postbacks from the two buttons skip it and
        // nothing here is rebuilt for them. A CMD that matches no case, including a missing one,
        // gets only the Admin_CSSOrJS call.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                #region 添加
                case "New":
                    {
                        // New runs the check and fills no control.
                        bllAdmin.CheckIsLogin("lj0027", 4);
                        break;
                    }
                #endregion
                #region 删除
                case "Delete":
                    {
                        bllAdmin.CheckIsLogin("lj0027", 16);
                        // Delete returns a count, and any value above zero is treated as success.
                        // The id is passed as its string form.
                        if (bllUsers.Delete(UserId.ToString()) > 0)
                        {
                            BasicPage.AdminMsg(1, "删除成功！@SysSetting/FontUser/FontUserList.aspx", 1);
                        }
                        else
                        {
                            BasicPage.AdminMsg(0, "删除失败！");
                        }
                        break;
                    }
                #endregion
                #region 修改
                case "Edit":
                    {
                        bllAdmin.CheckIsLogin("lj0027", 8);
                        header1.ButtonPopedom = PopedomType.Delete;
                        // For UserId 5 this builds the script text
                        // DelData('?CMD=Delete&UserId=5'), which points back at this page's Delete
                        // case for the same user.
                        header1.ButtonUrl = "DelData('?CMD=Delete&UserId=" + UserId + "')";
                        header1.ButtonUrlType = UrlType.JS;
                        header1.ButtonVisible = true;
                        header1.ButtonName = "用户";
                        HeadMenuWebControls1.ButtonList.Add(header1);

                        header2.ButtonUrl = "FontUserList.aspx";
                        header2.ButtonUrlType = UrlType.NoJS;
                        header2.ButtonVisible = true;
                        header2.ButtonName = "返回";
                        header2.ButtonIcon = "../../images/ICON/back.gif";
                        HeadMenuWebControls1.ButtonList.Add(header2);

                        // GetModel can return null, for example for an unknown UserId. In that
                        // case the inputs keep their markup values and no role is preselected, but
                        // the role list is still filled.
                        modelUsers = bllUsers.GetModel(UserId);
                        if (modelUsers != null)
                        {
                            UserName_Input.Text = modelUsers.UserName;
                            // A Sex value of "1" selects the first list item; any other value,
                            // null included, selects the second. Both Selected flags are set so
                            // only one item is marked.
                            if (modelUsers.Sex == "1")
                            {
                                ddlsex.Items[0].Selected = true;
                                ddlsex.Items[1].Selected = false;
                            }
                            else
                            {
                                ddlsex.Items[0].Selected = false;
                                ddlsex.Items[1].Selected = true;
                            }
                            Question_Input.Text = modelUsers.Question;
                            Answer_Input.Text = modelUsers.Answer;
                            Email_Input.Text = modelUsers.Email;
                            CompanyName_Input.Text = modelUsers.CompanyName;
                            UAdd_Input.Text = modelUsers.UAdd;
                            PostCode_Input.Text = modelUsers.PostCode;
                            Receiver_Input.Text = modelUsers.Receiver;
                            Phone_Input.Text = modelUsers.Phone;
                            Mobile_Input.Text = modelUsers.Mobile;
                            Fax_Input.Text = modelUsers.Fax;
                            HomePage_Input.Text = modelUsers.HomePage;
                        }
                        var UserRoleList = bllRoles.GetAllIlist();
                        var i = 0;
                        // i counts the roles added so far, so Items[i] is the item just added when
                        // the list starts empty. For example, with roles A (ID 2) and B (ID 5) and
                        // a user RoleId of 5, index 1 is selected.
                        foreach (Roles modelRoles in UserRoleList)
                        {
                            druserroles.Items.Add(new ListItem(modelRoles.RoleName, modelRoles.ID.ToString()));
                            if (modelUsers != null && modelUsers.RoleId == modelRoles.ID)
                            {
                                druserroles.Items[i].Selected = true;
                            }
                            i++;
                        }
                        break;
                    }
                #endregion
                #region 查看
                case "List":
                    {
                        bllAdmin.CheckIsLogin("lj0027", 2);

                        // List shows the same data as Edit but without Table1 or PostButton. Its
                        // only header button links to the Edit case for this UserId.
                        Table1.Visible = false;
                        PostButton.Visible = false;
                        header1.ButtonPopedom = PopedomType.Modify;
                        header1.ButtonUrl = "?CMD=Edit&UserId=" + UserId;
                        header1.ButtonUrlType = UrlType.NoJS;
                        header1.ButtonVisible = true;
                        header1.ButtonName = "用户";
                        HeadMenuWebControls1.ButtonList.Add(header1);


                        // From here the loading of the user fields and the role list repeats the
                        // Edit case step for step.
                        modelUsers = bllUsers.GetModel(UserId);
                        if (modelUsers != null)
                        {
                            UserName_Input.Text = modelUsers.UserName;
                            if (modelUsers.Sex == "1")
                            {
                                ddlsex.Items[0].Selected = true;
                                ddlsex.Items[1].Selected = false;
                            }
                            else
                            {
                                ddlsex.Items[0].Selected = false;
                                ddlsex.Items[1].Selected = true;
                            }
                            Question_Input.Text = modelUsers.Question;
                            Answer_Input.Text = modelUsers.Answer;
                            Email_Input.Text = modelUsers.Email;
                            CompanyName_Input.Text = modelUsers.CompanyName;
                            UAdd_Input.Text = modelUsers.UAdd;
                            PostCode_Input.Text = modelUsers.PostCode;
                            Receiver_Input.Text = modelUsers.Receiver;
                            Phone_Input.Text = modelUsers.Phone;
                            Mobile_Input.Text = modelUsers.Mobile;
                            Fax_Input.Text = modelUsers.Fax;
                            HomePage_Input.Text = modelUsers.HomePage;
                        }
                        var UserRoleList = bllRoles.GetAllIlist();
                        var i = 0;
                        foreach (Roles modelRoles in UserRoleList)
                        {
                            druserroles.Items.Add(new ListItem(modelRoles.RoleName, modelRoles.ID.ToString()));
                            if (modelUsers != null && modelUsers.RoleId == modelRoles.ID)
                            {
                                druserroles.Items[i].Selected = true;
                            }
                            i++;
                        }
                        break;
                    }
                    #endregion
            }
        }
    }

    /// <summary>
    /// Builds a fresh Users holding only RoleId and PassWord and calls Attach. It then sets ID to
    /// the query UserId and saves; no other column is assigned on this model. The check number
    /// matches the Edit case.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0027", 8);
        modelUsers = new Users();
        // StrToInt turns the selected item's value string back into the role ID that was stored as
        // text when the list was filled.
        modelUsers.RoleId = TypeCon.StrToInt(druserroles.SelectedValue);
        // The stored password is the DESEncrypt.Encrypt result of the text box with argument 1,
        // not the raw text.
        modelUsers.PassWord = DESEncrypt.Encrypt(tbuserpwd.Text, 1);
        modelUsers.Attach();
        modelUsers.ID = UserId;
        // Save returns a count, and only a value above zero counts as success. The success message
        // carries the user list page path; failure gets a plain message.
        if (DbSession.Default.Save(modelUsers) > 0)
        {
            BasicPage.AdminMsg(1, "更改成功！@SysSetting/FontUser/FontUserList.aspx|返回用户列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更改失败！");
        }
    }

    /// <summary>
    /// Saves the profile fields only; UserName, RoleId and PassWord are not set on this model. As
    /// in Button1_Click, Attach is called before ID is assigned.
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("lj0027", 8);
        modelUsers = new Users();
        // SelectedValue stores whichever sex item is chosen, mirroring the "1" test used when the
        // form was filled.
        modelUsers.Sex = ddlsex.SelectedValue;
        modelUsers.Question = Question_Input.Text;
        modelUsers.Answer = Answer_Input.Text;
        modelUsers.Email = Email_Input.Text;
        modelUsers.CompanyName = CompanyName_Input.Text;
        modelUsers.UAdd = UAdd_Input.Text;
        modelUsers.PostCode = PostCode_Input.Text;
        modelUsers.Receiver = Receiver_Input.Text;
        modelUsers.Phone = Phone_Input.Text;
        modelUsers.Mobile = Mobile_Input.Text;
        modelUsers.Fax = Fax_Input.Text;
        modelUsers.HomePage = HomePage_Input.Text;
        modelUsers.Attach();
        modelUsers.ID = UserId;
        if (DbSession.Default.Save(modelUsers) > 0)
        {
            BasicPage.AdminMsg(1, "更改成功！@SysSetting/FontUser/FontUserList.aspx|返回用户列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更改失败！");
        }
    }
}
