/*
 * Adds, shows, edits and deletes a single friend link. The CMD query value picks the action and
 * FlId picks the record. On the first request Page_Load checks the permission for the action. It
 * then deletes at once, or, for Edit and List, fills the form from the stored record and adds the
 * header buttons. The form posts back to Button1_Click, which switches on the same CMD, builds a
 * fresh entity from the inputs, saves it and clears the link cache on success.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySoft.Data;
using PRINOFEN.Web;
using DataLayer.WebControls;
using GALVATRA.Pager;
using GALVATRA.Model;
using GALVATRA.Common;
using DataLayer.Components;

public partial class Admin_SysSetting_FriendLink_FriendLinksManger : AdminPage
{
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    GALVATRA_FriendLink bllFriendLink = new GALVATRA_FriendLink();
    FriendLinks modelFriendLinks = new FriendLinks();
    /// <summary>
    /// Both values are read from the query string each time the page object is created. The
    /// postback handled by Button1_Click sees the same action and ID only while the URL still
    /// carries them.
    /// </summary>
    string CMD = GALVATRAPage.GetString("CMD");
    int FlId = UrlOper.GetInt("FlId", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        if (!Page.IsPostBack)
        {
            // This switch runs only on the first request; a postback skips it and goes to
            // Button1_Click. An unknown or missing CMD falls to default and leaves the form empty.
            switch (CMD)
            {
                case "New":
                    bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Add);
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("lj0033" , (int)PopedomType.Delete);
                    if (this.bllFriendLink.Delete(FlId) > 0)
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@SysSetting/FriendLink/FriendLinksList.aspx|返回友情链接列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Modify);
                    #region 导航数据
                    header1.ButtonPopedom = PopedomType.Delete;
                    // The delete button passes the client-side DelData a URL that returns to this
                    // page with CMD=Delete for the same FlId.
                    header1.ButtonUrl = "DelData('?CMD=Delete&FlId=" + FlId + "')";
                    header1.ButtonUrlType = UrlType.UrlByRoot;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "链接";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "?CMD=List&FlId=" + FlId;
                    header2.ButtonUrlType = UrlType.UrlByRelative;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion

                    // If no record has this ID, the inputs stay empty. The radio is ticked only
                    // when Flanguage is exactly 1; any other stored value shows it cleared.
                    this.modelFriendLinks = this.bllFriendLink.GetModel(FlId);
                    if (this.modelFriendLinks != null)
                    {
                        this.Title_Input.Text = this.modelFriendLinks.Title;
                        this.Pic_Input.Text = this.modelFriendLinks.Pic;
                        this.Url_Input.Text = this.modelFriendLinks.Url;
                        if (this.modelFriendLinks.Flanguage == 1)
                            this.rdlanguage.Checked = true;
                        else
                            this.rdlanguage.Checked = false;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Read);
                    // List is a read-only view: the save button is hidden and the header offers an
                    // edit link instead.
                    this.PostButton.Visible = false;
                    #region 导航数据
                    header2.ButtonPopedom = PopedomType.Modify;
                    header2.ButtonUrl = "?CMD=Edit&FlId=" + FlId;
                    header2.ButtonUrlType = UrlType.UrlByRelative;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "链接";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    this.modelFriendLinks = this.bllFriendLink.GetModel(FlId);
                    if (this.modelFriendLinks != null)
                    {
                        this.Title_Input.Text = this.modelFriendLinks.Title;
                        this.Pic_Input.Text = this.modelFriendLinks.Pic;
                        this.Url_Input.Text = this.modelFriendLinks.Url;
                        if (this.modelFriendLinks.Flanguage == 1)
                            this.rdlanguage.Checked = true;
                        else
                            this.rdlanguage.Checked = false;
                    }
                    break;
                default:
                    break;

            }

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Add);
                // The new entity is built from the inputs alone. A ticked radio maps to Flanguage
                // 1 and an unticked one to 0.
                modelFriendLinks = new FriendLinks();
                this.modelFriendLinks.Title = Title_Input.Text;
                this.modelFriendLinks.Pic = Pic_Input.Text;
                this.modelFriendLinks.Url = Url_Input.Text;
                if (rdlanguage.Checked)
                    this.modelFriendLinks.Flanguage = 1;
                else
                    this.modelFriendLinks.Flanguage = 0;
                if (DbSession.Default.Save<GALVATRA.Model.FriendLinks>(modelFriendLinks) > 0)
                {
                    bllFriendLink.ClearCache();
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@SysSetting/FriendLink/FriendLinksList.aspx|返回友情链接列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("lj0033", (int)PopedomType.Modify);
                // Edit also builds a fresh entity instead of loading the stored one, so every
                // saved field comes from the form.
                modelFriendLinks = new FriendLinks();
                this.modelFriendLinks.Title = Title_Input.Text;
                this.modelFriendLinks.Pic = Pic_Input.Text;
                this.modelFriendLinks.Url = Url_Input.Text;
                if (rdlanguage.Checked)
                    this.modelFriendLinks.Flanguage = 1;
                else
                    this.modelFriendLinks.Flanguage = 0;
                // Unlike the New branch, the entity goes through Attach and then gets FlId as its
                // ID before the same Save call used for adding.
                modelFriendLinks.Attach();
                modelFriendLinks.ID = FlId;
                if (DbSession.Default.Save<GALVATRA.Model.FriendLinks>(modelFriendLinks) > 0)
                {
                    bllFriendLink.ClearCache();
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@SysSetting/FriendLink/FriendLinksList.aspx|返回友情链接列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "更新失败！");
                }
                break;
            default:
                break;
        }
    }

}
