/*
 * Adds, shows, edits and deletes one flash picture, chosen by the CMD and FlashId request values.
 * On the first load, each CMD checks its own lj0031 level. List and Edit then fill the three text
 * boxes and add header buttons, while Delete removes the row at once. Button1's postback repeats
 * the New or Edit check and saves the text boxes, clearing the picture cache only after a save
 * reports rows. CMD values other than the ones in the switch do nothing in either handler.
 */
using System;
using System.Data;
using System.Collections.Generic;
using GALVATRA.Model;
using MySoft.Data;

public partial class Admin_SysSetting_FlashIndex_FlashManger : PRINOFEN.Web.AdminPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();

    PRINOFEN.Web.GALVATRA_FlashPic bllFlashPic = new PRINOFEN.Web.GALVATRA_FlashPic();
    GALVATRA.Model.FlashPic modelFlashPic = new GALVATRA.Model.FlashPic();
    /// <summary>
    /// Both values are read when the page object is built, so a postback uses the same CMD and
    /// FlashId as the URL it posts to. A missing FlashId gives 0.
    /// </summary>
    string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    int FlashId = GALVATRA.Common.UrlOper.GetInt("FlashId", 0);

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        if (!this.Page.IsPostBack)
        {
            switch (CMD)
            {
                case "New":
                    // New needs only the permission check here; the empty boxes are filled in and
                    // sent through Button1_Click.
                    bllAdmin.CheckIsLogin("lj0031", 4);
                    break;
                // Runs only on first load, from the GET link with CMD=Delete and the token that
                // DelData adds.
                case "Delete":
                    //权限
                    bllAdmin.CheckIsLogin("lj0031", 16);
                    if (bllFlashPic.Delete(FlashId) > 0)
                    {

                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@SysSetting/FlashIndex/FlashList.aspx|返回列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0031", 2);
                    // List is read-only: the save button is hidden, and the header offers a link
                    // to the Edit view of the same picture.
                    PostButton.Visible = false;
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Edit;
                    header1.ButtonUrl = "?CMD=Edit&FlashId=" + FlashId;
                    header1.ButtonUrlType = DataLayer.Components.UrlType.Link;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "图片";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    modelFlashPic = bllFlashPic.GetModel(FlashId);
                    // When no picture has this ID, the boxes stay empty.
                    if (modelFlashPic != null)
                    {
                        PicTitle_Input.Text = modelFlashPic.PicTitle;
                        PicUrl_Input.Text = modelFlashPic.PicUrl;

                        PicHref_Input.Text = modelFlashPic.PicHref;

                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("lj0031", 8);
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // The delete button runs the page's DelData script with the Delete URL instead
                    // of linking to it directly.
                    header1.ButtonUrl = "DelData('?CMD=Delete&FlashId=" + FlashId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.OnClickaScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "图片";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // A back link returns to the read-only List view.
                    header2.ButtonUrl = "?CMD=List&FlashId=" + FlashId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Link;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelFlashPic = bllFlashPic.GetModel(FlashId);
                    if (modelFlashPic != null)
                    {
                        PicTitle_Input.Text = modelFlashPic.PicTitle;
                        PicUrl_Input.Text = modelFlashPic.PicUrl;

                        PicHref_Input.Text = modelFlashPic.PicHref;

                    }
                    break;
            }

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only New and Edit save; List and Delete reach this handler without effect.
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("lj0031", 4);
                modelFlashPic = new GALVATRA.Model.FlashPic();
                modelFlashPic.PicTitle = PicTitle_Input.Text;
                modelFlashPic.PicUrl = PicUrl_Input.Text;
                modelFlashPic.PicHref = PicHref_Input.Text;
                // A positive result from Save is treated as success, and only then is the picture
                // cache cleared before the message.
                if (DbSession.Default.Save<GALVATRA.Model.FlashPic>(modelFlashPic) > 0)
                {
                    //更新缓存
                    bllFlashPic.ClearCache();
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@SysSetting/FlashIndex/FlashList.aspx|返回列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
                }

                break;
            case "Edit":
                bllAdmin.CheckIsLogin("lj0031", 8);
                // The model is built fresh from the boxes rather than loaded, so every saved field
                // is taken from the form.
                modelFlashPic = new GALVATRA.Model.FlashPic();
                modelFlashPic.PicTitle = PicTitle_Input.Text ;
                modelFlashPic.PicUrl = PicUrl_Input.Text;
                modelFlashPic.PicHref = PicHref_Input.Text;

                // Unlike New, the object is attached and given FlashId before the same Save call,
                // which this branch reports as an update.
                modelFlashPic.Attach();
                modelFlashPic.ID = FlashId;
                if (DbSession.Default.Save<GALVATRA.Model.FlashPic>(modelFlashPic) > 0)
                {
                    //更新缓存
                    bllFlashPic.ClearCache();

                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@SysSetting/FlashIndex/FlashList.aspx|返回列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "更新失败！");
                }

                break;
        }
    }
}
