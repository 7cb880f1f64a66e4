/*
 * Shows a customer's details to an admin and saves edits to them. When UserId from the URL finds a
 * user, the form is filled from that record and can be saved. Otherwise the save button is hidden,
 * and the contact fields are filled from the order whose number is in OrderNum. Saving builds a
 * new entity from the form, attaches it to UserId and saves it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DataLayer.Components;
using DataLayer.WebControls;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;
using MySoft.Data;

public partial class Admin_en_Products_UserInfo : PRINOFEN.Web.AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_Users bllUsers = new GALVATRA_Users();
    GALVATRA.Model.Users modelUsers = new GALVATRA.Model.Users();

    protected int UserId = UrlOper.GetInt("UserId", 0);
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected string OrderNum = GALVATRA.Common.UrlOper.GetString("OrderNum");

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("lj0027", 8);
        if (!IsPostBack)
        {
            modelUsers = bllUsers.GetModel(UserId);
            if (modelUsers != null)
            {
                UserName_Input.Text = modelUsers.UserName;
                // Sex "1" selects the first list item. Any other value, null included, selects the
                // second.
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
                PostButton.Visible = false;
                // Without a user, the order found by OrderNum fills only the receiver, phone,
                // mobile, email, postcode and address fields. An unknown order leaves them empty.
                OrderList modelOrderList = DbSession.Default.From<OrderList>().Where(OrderList._.OrderNum == OrderNum).ToSingle();
                if (modelOrderList != null)
                {
                    Receiver_Input.Text = modelOrderList.OrderUserName;
                    Phone_Input.Text = modelOrderList.OrderTel;
                    Mobile_Input.Text = modelOrderList.OrderPhone;
                    Email_Input.Text = modelOrderList.OrderEmail;
                    PostCode_Input.Text = modelOrderList.OrderPostCode;
                    UAdd_Input.Text = modelOrderList.OrderAdd;
                }
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // UserName is not assigned here, so the user-name box is not part of what is saved.
        modelUsers = new GALVATRA.Model.Users();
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
        // Attaching and then setting ID to UserId aims the save at the existing user row. A result
        // above zero counts as success, and the message links to the order list page under
        // en/Products.
        modelUsers.Attach();
        modelUsers.ID = UserId;
        if (DbSession.Default.Save<GALVATRA.Model.Users>(modelUsers) > 0)
        {
            BasicPage.AdminMsg(1, "更改成功！@en/Products/EnAdminOrderList.aspx|返回订单列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更改失败！");
        }
    }
}
