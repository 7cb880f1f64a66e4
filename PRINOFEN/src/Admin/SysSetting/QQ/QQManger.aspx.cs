/*
 * Serves one admin form for a customer-service contact record, driven by the CMD request value and
 * the QId record id, both read when the page object is built. On first load, New pre-selects the
 * second state option and Delete removes the record and reports the result. Edit and List fill the
 * inputs from the stored record and add header buttons, and List also hides the submit button. On
 * submit, Button1_Click builds a fresh QQContact from the inputs and saves it: New inserts it,
 * while Edit calls Attach and sets ID first so the save updates that record. Both save paths clear
 * the contact cache on success, and each branch first runs bllAdmin.CheckIsLogin with its own
 * value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySoft.Data;
using DataLayer.Components;
using DataLayer.WebControls;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;

/// <summary>
///客服管理
/// </summary>
public partial class Admin_SysSetting_QQ_QQManger : AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    GALVATRA_QQContact bllQQContact = new GALVATRA_QQContact();
    QQContact modelQQContact = new QQContact();

    /// <summary>
    /// CMD and QId are field initialisers, so they are read again on every request, first load and
    /// postback alike; QId uses 0 as its given default when the value is absent.
    /// </summary>
    string CMD = GALVATRAPage.GetString("CMD");
    int QId = UrlOper.GetInt("QId", 0);
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    /// <summary>
    /// Public field that starts empty. Edit and List set it to "radio" plus the stored Skin, so
    /// Skin "3" gives "radio3"; for New or a missing record it stays empty.
    /// </summary>
    public string qstyleid = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The switch runs only on the first request. On postback, Button1_Click handles the posted
        // form, and the inputs keep their posted values.
        if (!IsPostBack)
        {
            switch (CMD)
            {
                case ("New"):
                    bllAdmin.CheckIsLogin("lj0032", 4);
                    // A new contact defaults to the State2 option, which Button1_Click saves as
                    // State 0.
                    State2.Checked = true;
                    break;
                case ("Delete"):
                    bllAdmin.CheckIsLogin("lj0032", 16);
                    // Delete returns a count, and any positive count is reported as success.
                    if (bllQQContact.Delete(QId) > 0)
                        AdminMsg(1, "删除成功！@SysSetting/QQ/QQList.aspx|返回列表", 1);
                    else
                        AdminMsg(0, "删除失败！");
                    break;
                case ("Edit"):
                    bllAdmin.CheckIsLogin("lj0032", 8);
                    #region 根据CMD值执行动作
                    #region 菜单按钮

                    header1.ButtonPopedom = PopedomType.Delete;
                    // The delete header button runs the DelData script with a URL that loads this
                    // page again with CMD=Delete and the same QId, which the Delete branch then
                    // handles.
                    header1.ButtonUrl = "DelData('?CMD=Delete&QId=" + QId + "')";
                    header1.ButtonUrlType = UrlType.JavaScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "客服";

                    this.HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "QQList.aspx";
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";

                    this.HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    // If no record exists for QId the model is null, so the inputs stay empty and
                    // qstyleid stays unset.
                    modelQQContact = bllQQContact.GetModel(QId);
                    if (modelQQContact != null)
                    {
                        Num_Input.Text = modelQQContact.Num;
                        AsName_Input.Text = modelQQContact.AsName;
                        this.qstyleid = "radio" + modelQQContact.Skin;
                        // A State of 1 ticks State1, and any other value, such as 0, ticks State2.
                        if (modelQQContact.State == 1 ? true : false)
                            State1.Checked = true;
                        else
                            State2.Checked = true;
                        OnLine_Input.Text = modelQQContact.OnLine;
                        UnLine_Input.Text = modelQQContact.UnLine;
                    }
                    break;
                case ("List"):
                    bllAdmin.CheckIsLogin("lj0032", 2);
                    // List shows the record read-only: the submit button is hidden, and its only
                    // header button links to the Edit command for the same QId.
                    this.PostButton.Visible = false;
                    #region 菜单按钮
                    header2.ButtonPopedom = PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&QId=" + QId;
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "客服";

                    this.HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    // This fills the inputs the same way the Edit branch does, including the null
                    // case.
                    modelQQContact = bllQQContact.GetModel(QId);
                    if (modelQQContact != null)
                    {
                        Num_Input.Text = modelQQContact.Num;
                        AsName_Input.Text = modelQQContact.AsName;
                        this.qstyleid = "radio" + modelQQContact.Skin;
                        if (modelQQContact.State == 1 ? true : false)
                            State1.Checked = true;
                        else
                            State2.Checked = true;
                        OnLine_Input.Text = modelQQContact.OnLine;
                        UnLine_Input.Text = modelQQContact.UnLine;
                    }
                    break;
                default:
                    break;
            }
            #endregion
        }
    }

    /// <summary>
    /// Only New and Edit save anything; any other CMD value, including List, falls through and does
    /// nothing.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        switch (CMD)
        {
            case ("New"):
                #region 添加客服
                bllAdmin.CheckIsLogin("lj0032", 4);
                modelQQContact = new QQContact();
                modelQQContact.Num = Num_Input.Text;
                modelQQContact.AsName = AsName_Input.Text;
                // Skin is taken from the request's qstyle value, not from a server control.
                modelQQContact.Skin = GALVATRAPage.GetString("qstyle");
                if (State1.Checked ? true : false)
                    modelQQContact.State = 1;
                else
                    modelQQContact.State = 0;
                modelQQContact.OnLine = OnLine_Input.Text;
                modelQQContact.UnLine = UnLine_Input.Text;
                // Every contact saved through this page gets a CType of 1.
                modelQQContact.CType = 1;
                // The model was never attached, so Save adds it as a new row. A positive result
                // clears the contact cache before the message is shown.
                if (DbSession.Default.Save<QQContact>(modelQQContact) > 0)
                {
                    bllQQContact.ClearCache();
                    AdminMsg(1, "添加成功！@SysSetting/QQ/QQList.aspx|返回列表", 1);
                }
                else
                    AdminMsg(0, "添加失败！");
                break;
            #endregion
            case ("Edit"):
                #region 编辑客服
                bllAdmin.CheckIsLogin("lj0032", 8);
                modelQQContact = new QQContact();
                modelQQContact.Num = Num_Input.Text;
                modelQQContact.AsName = AsName_Input.Text;
                modelQQContact.Skin = GALVATRAPage.GetString("qstyle");
                if (State1.Checked ? true : false)
                    modelQQContact.State = 1;
                else
                    modelQQContact.State = 0;
                modelQQContact.OnLine = OnLine_Input.Text;
                modelQQContact.UnLine = UnLine_Input.Text;
                modelQQContact.CType = 1;
                // Attach marks the model as an existing row, and ID is then set to QId so the save
                // targets that record. All fields are taken from the form, so each of them is
                // overwritten.
                modelQQContact.Attach();
                modelQQContact.ID = QId;
                if (DbSession.Default.Save<QQContact>(modelQQContact) > 0)
                {
                    bllQQContact.ClearCache();
                    AdminMsg(1, "更新成功！@SysSetting/QQ/QQList.aspx|返回列表", 1);
                }
                else
                    AdminMsg(0, "更新失败！");
                break;
            #endregion
            default:
                break;
        }
    }

}
