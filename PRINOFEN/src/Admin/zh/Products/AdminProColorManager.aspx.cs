/*
 * Adds, shows, edits and deletes one product colour record, chosen by the CMD query value. CMD,
 * ColId and ProId are read when the page object is built, so Page_Load and Button1_Click act on
 * the same command within a request. On first load, Page_Load runs the login check for the command
 * and builds the header buttons. For Edit and List it also fills the form from the stored record,
 * and Delete is carried out entirely there. On postback, Button1_Click builds a new model from the
 * form and saves it; for Edit it sets the record's ID after Attach.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using DataLayer.WebControls;
using DataLayer.Components;
using MySoft.Data;
using PRINOFEN.Web;


public partial class Admin_zh_Products_AdminProColorManager : AdminPage
{
    private string CMD = GALVATRAPage.GetString("CMD");//执行的操作
    protected GALVATRA_ProColor bllProColor = new GALVATRA_ProColor();
    protected GALVATRA.Model.ProColor modelProColor = new GALVATRA.Model.ProColor();
    /// <summary>
    /// UrlOper.GetInt is given 0 as the fallback for both ColId and ProId.
    /// </summary>
    private int ColId = UrlOper.GetInt("ColId", 0);
    protected int ProId = UrlOper.GetInt("ProId", 0);
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    /// <summary>
    /// header1 serves only as Edit mode's delete button. header2 is the single link in New and
    /// List, and the back link in Edit.
    /// </summary>
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();    

        if (!Page.IsPostBack)
        {
            // Each command calls CheckIsLogin with the same code but a different second value (4
            // New, 16 Delete, 8 Edit, 2 List). Button1_Click repeats the New and Edit checks
            // because a postback skips this block.
            switch (this.CMD)
            {
                case "New":
                    //权限检查
                    bllAdmin.CheckIsLogin("lj0013", 4);
                    #region 面包屑 返回
                    header2.ButtonPopedom = PopedomType.Edit;//返回
                    // ProId is carried in the link so the colour list returns to the same product.
                    header2.ButtonUrl = "AdminProColor.aspx?ProId=" + this.ProId;
                    header2.ButtonUrlType = UrlType.LocalAddress;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "产品颜色";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    break;

                // Delete runs on a GET load. The link to it comes from the Edit header's DelData
                // button, which adds the token.
                case "Delete":
                    //权限检查
                    bllAdmin.CheckIsLogin("lj0013", 16);
                    // ColId is passed as a string, which is "0" when the query has no ColId.
                    if (bllProColor.Delete(ColId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@zh/Products/AdminProColor.aspx?ProId="+ this.ProId+"|返回产品颜色列表", 1);

                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;

                case "Edit":
                    //权限检查
                    bllAdmin.CheckIsLogin("lj0013", 8);
                    #region 面包屑 编辑、返回
                    #region 编辑
                    header1.ButtonPopedom = PopedomType.Delete;
                    // Builds a JavaScript call rather than a URL, hence UrlType.JS. It carries
                    // both ColId and ProId so the Delete load's message can link back to this
                    // product's colours.
                    header1.ButtonUrl = "DelData('?CMD=Delete&ColId=" + ColId + "&ProId="+this.ProId+"')";

                    header1.ButtonUrlType = UrlType.JS;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "产品颜色";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    #endregion
                    #region 返回
                    header2.ButtonUrl = "AdminProColor.aspx?ProId=" + this.ProId;
                    header2.ButtonUrlType = UrlType.LocalAddress;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    #endregion

                    // When GetModel gives null, the text boxes stay empty and the page still
                    // renders.
                    modelProColor = bllProColor.GetModel(ColId);
                    if (modelProColor != null)
                    {
                        ColorName_Input.Text = modelProColor.ColorName;
                        txtColorPhotoUrl.Text = modelProColor.ColorPhotoUrl;
                        txtProAllOtherPhotoUrl.Text = modelProColor.ColorProPhotoUrl;
                        txtProAllOtherBPhotoUrl.Text = modelProColor.ColorProBPhotoUrl;
                    }

                    break;
                case "List":

                    //权限检查
                    bllAdmin.CheckIsLogin("lj0013", 2);
                    // Hiding the submit button makes List a view-only mode, and its header button
                    // opens the Edit view of the same ColId and ProId.
                    this.PostButton.Visible = false;
                    #region 面包屑 编辑
                    header2.ButtonPopedom = PopedomType.SoftWareUpgrade;
                    header2.ButtonUrl = "?CMD=Edit&ColId=" + ColId + "&ProId="+this.ProId;
                    header2.ButtonUrlType = UrlType.LocalAddress;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "产品颜色";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion

                    modelProColor = bllProColor.GetModel(ColId);
                    if (modelProColor != null)
                    {
                        ColorName_Input.Text = modelProColor.ColorName;
                        txtColorPhotoUrl.Text = modelProColor.ColorPhotoUrl;
                        txtProAllOtherPhotoUrl.Text = modelProColor.ColorProPhotoUrl;
                        txtProAllOtherBPhotoUrl.Text = modelProColor.ColorProBPhotoUrl;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built each time, so nothing from an earlier load carries over; every
        // field written comes from the form or the query.
        modelProColor = new GALVATRA.Model.ProColor();
        if (txtProAllOtherPhotoUrl.Text.Length > 0)
        {
            // The small and large image boxes hold one path per line, split on CRLF and counted.
            // For example, three small paths and two large ones give lengths 3 and 2, so the
            // mismatch message is shown. The check runs only when the small-image box is not
            // empty.
            string[] colproimg = StringHelper.SplitString(txtProAllOtherPhotoUrl.Text,"\r\n");
            string[] colprobimg = StringHelper.SplitString(txtProAllOtherBPhotoUrl.Text, "\r\n");
            if (colproimg.Length != colprobimg.Length)
            {
                BasicPage.AdminMsg(0, "产品小图片与产品大图片数量不对应！");
            }
        }
        // CMD is read again from the request on postback, so the button saves as New or Edit; any
        // other CMD does nothing.
        switch (CMD)
        {
            case "New":
                //权限检查
                bllAdmin.CheckIsLogin("lj0013", 4);
                modelProColor.ProId = this.ProId;
                modelProColor.ColorName = ColorName_Input.Text;
                modelProColor.ColorPhotoUrl = txtColorPhotoUrl.Text;
                modelProColor.ColorProPhotoUrl = txtProAllOtherPhotoUrl.Text;
                modelProColor.ColorProBPhotoUrl = txtProAllOtherBPhotoUrl.Text;
                // A Save result above zero is treated as success, and the message links back to
                // this product's colour list.
                if (DbSession.Default.Save<ProColor>(modelProColor) > 0)
                {
                    BasicPage.AdminMsg(1, "添加成功！@zh/Products/AdminProColor.aspx?ProId=" + this.ProId + "|返回产品颜色列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;

            case "Edit":
                //权限检查
                bllAdmin.CheckIsLogin("lj0013", 8);
                modelProColor.ProId = this.ProId;
                modelProColor.ColorName = ColorName_Input.Text;
                modelProColor.ColorPhotoUrl = txtColorPhotoUrl.Text;
                modelProColor.ColorProPhotoUrl = txtProAllOtherPhotoUrl.Text;
                modelProColor.ColorProBPhotoUrl = txtProAllOtherBPhotoUrl.Text;
                // Unlike New, Edit calls Attach and then sets ID to ColId before Save, so the
                // saved model carries the ID of the record the page was opened for.
                modelProColor.Attach();
                modelProColor.ID = ColId;
                if (DbSession.Default.Save<ProColor>(modelProColor) > 0)
                {
                    BasicPage.AdminMsg(1, "修改成功！@zh/Products/AdminProColor.aspx?ProId=" + this.ProId + "|返回产品颜色列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "修改失败！");
                }
                break;
            default:
                break;
        }
    }
}
