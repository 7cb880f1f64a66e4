/*
 * Shows a member's profile for editing and saves the changes. Page_Load loads the user named by
 * UserId. When none is found, it hides the save button and fills the contact fields from the order
 * matching OrderNum, so that view is read-only. Button1_Click writes the form fields back to the
 * user row UserId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using MySoft.Data;

public partial class Admin_zh_Products_UserInfo : AdminPage
{
    protected int UserId = UrlOper.GetInt("UserId", 0);
    protected string CMD = GALVATRAPage.GetString("CMD");
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_Users bllUsers = new GALVATRA_Users();
    GALVATRA.Model.Users modelUsers = new GALVATRA.Model.Users();

    protected string OrderNum = UrlOper.GetString("OrderNum");

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        // The login and rights check runs on every request, including the save postback.
        bllAdmin.CheckIsLogin("lj0027", 8);
        if (!IsPostBack)
        {
            //初始化
            modelUsers = bllUsers.GetModel(UserId);
            if (modelUsers != null)
            {
                UserName_Input.Text = modelUsers.UserName;
                // Sex "1" selects the first list item; any other value, including null, selects
                // the second.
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
            else 
            {
                // With no user record there is nothing to save to, so the button is hidden and
                // only the order's contact details are shown.
                PostButton.Visible = false;
                // If no order matches, the null check below leaves the fields blank.
                var modelOrder = DbSession.Default.From<GALVATRA.Model.OrderList>().Where(GALVATRA.Model.OrderList._.OrderNum == OrderNum).ToSingle();
                if (modelOrder != null) 
                {
                    // Order fields map onto the nearest profile fields: the order's user name
                    // fills Receiver, OrderTel fills Phone and OrderPhone fills Mobile.
                    Receiver_Input.Text = modelOrder.OrderUserName;
                    Phone_Input.Text = modelOrder.OrderTel;
                    Mobile_Input.Text = modelOrder.OrderPhone;
                    Email_Input.Text = modelOrder.OrderEmail;
                    PostCode_Input.Text = modelOrder.OrderPostCode;
                    UAdd_Input.Text = modelOrder.OrderAdd;
                }

            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The user name is shown on the form but not copied into the model, so it is not written
        // back.
        modelUsers = new GALVATRA.Model.Users();

        // The dropdown's selected value becomes Sex, the same field tested against "1" when the
        // page loads.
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

        // Attach and the assigned ID tie the new entity to the existing user row UserId, so Save
        // acts on that row.
        modelUsers.Attach();
        modelUsers.ID = UserId;
        if (DbSession.Default.Save(modelUsers) > 0)
        {

            BasicPage.AdminMsg(1, "更改成功！@zh/Products/AdminOrderList.aspx|返回订单列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更改失败！");
        }
    }
}
