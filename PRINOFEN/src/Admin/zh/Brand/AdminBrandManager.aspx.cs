/*
 * Adds, shows, edits and deletes one trademark record. The CMD query value picks the action and
 * BrandId picks the record. On the first request only, Page_Load checks the permission for the
 * action. It then stamps the current date for New, deletes at once for Delete, or, for Edit and
 * List, fills the inputs and rich-text editors from the stored brand and its class name. The form
 * posts back to Button1_Click, which switches on the same CMD, builds a brand from the inputs plus
 * the chosen class's path, and saves it.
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
using DataLayer.Components;
using GALVATRA.Model;
using GALVATRA.Common;
using FredCK.FCKeditorV2;

public partial class Admin_zh_Brand_AdminBrandManager : AdminPage
{
    /// <summary>
    /// Both values are read from the query string when the page object is created. Page_Load and
    /// the postback in Button1_Click act on the same action and brand only while the URL keeps
    /// them.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int BrandId = GALVATRA.Common.UrlOper.GetInt("BrandId", 0);
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected GALVATRA.Model.BrandClass modelBrandClass = new GALVATRA.Model.BrandClass();
    protected GALVATRA.Model.Brand modelBrand = new GALVATRA.Model.Brand();
    protected GALVATRA_Brand bllBrand = new GALVATRA_Brand();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "New":
                    bllAdmin.CheckIsLogin("LJ0050", (int)PopedomType.Add);
                    // Fills in the current time as the add date, so the admin can keep or change
                    // it before saving.
                    this.AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(GALVATRA.Pager.GALVATRAPage.Now(), 0);
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0050", (int) PopedomType.Delete);
                    // Deletes straight from the GET request once the delete permission check
                    // passes; no form is shown.
                    if (this.bllBrand.Delete(BrandId.ToString()) > 0)
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Brand/Brand.aspx|返回商标列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0050", (int)PopedomType.Modify);
                    #region 导航数据
                    header1.ButtonPopedom = PopedomType.Delete;
                    // The header delete button passes the client-side DelData a URL that reloads
                    // this page with CMD=Delete for the same brand. The back button goes to the
                    // brand list.
                    header1.ButtonUrl = "DelData('?CMD=Delete&BrandId=" + BrandId + "')";
                    header1.ButtonUrlType = UrlType.UrlByRoot;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "商标";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "Brand.aspx";
                    header2.ButtonUrlType = UrlType.UrlByRelative;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    this.modelBrand = bllBrand.GetModel(BrandId);
                    if (modelBrand != null)
                    {
                        // The hidden field keeps the class ID for the postback, while the visible
                        // box shows only the class name. BClassID is cast to int for the name
                        // lookup.
                        this.HFBrandClassId.Value = modelBrand.BClassID.ToString();
                        this.BrandClassId_Input.Text = this.bllBrandClass.ReturnClassName((int)modelBrand.BClassID);
                        this.BName_Input.Text = modelBrand.BName;
                        this.BNo_Input.Text = modelBrand.BNo;
                        // Dates are shown with ToString, so whatever text ends up in these inputs
                        // is what TypeCon.CDate has to parse on save.
                        this.BExpirationDate_Input.Text = modelBrand.BExpirationDate.ToString();
                        this.BPrice_Input.Text = modelBrand.BPrice;
                        this.AddDate_Input.Text = modelBrand.AddDate.ToString();
                        this.FCKBServices.Value = modelBrand.BServices;
                        this.FCKBrandContent.Value = modelBrand.BContent;
                        this.BrandBigPic_Value.Text = modelBrand.BPhotoUrl;
                        this.BrandKey_Input.Text = modelBrand.BKey;
                        this.BrandDescp_Input.Text = modelBrand.BDescp;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0050", (int)PopedomType.Read);
                    // List is read-only: the save button is hidden and the header offers an edit
                    // link instead of delete and back.
                    this.PostButton.Visible = false;
                    #region 导航数据
                    header2.ButtonPopedom = PopedomType.Modify;
                    header2.ButtonUrl = "?CMD=Edit&BrandId=" + BrandId;
                    header2.ButtonUrlType = UrlType.UrlByRelative;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "商标";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    this.modelBrand = bllBrand.GetModel(BrandId);
                    if (modelBrand != null)
                    {
                        this.HFBrandClassId.Value = modelBrand.BClassID.ToString();
                        this.BrandClassId_Input.Text = this.bllBrandClass.ReturnClassName((int)modelBrand.BClassID);
                        this.BName_Input.Text = modelBrand.BName;
                        this.BNo_Input.Text = modelBrand.BNo;
                        this.BExpirationDate_Input.Text = modelBrand.BExpirationDate.ToString();
                        this.BPrice_Input.Text = modelBrand.BPrice;
                        this.AddDate_Input.Text = modelBrand.AddDate.ToString();
                        this.FCKBServices.Value = modelBrand.BServices;
                        this.FCKBrandContent.Value = modelBrand.BContent;
                        this.BrandBigPic_Value.Text = modelBrand.BPhotoUrl;
                        this.BrandKey_Input.Text = modelBrand.BKey;
                        this.BrandDescp_Input.Text = modelBrand.BDescp;
                    }
                    break;
                default:
                    break;

            }

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh brand is built on every post, so fields not set below keep their defaults. Hits
        // is set to 0 only when adding.
        modelBrand = new GALVATRA.Model.Brand();
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0050", (int)PopedomType.Add);
                // An empty hidden class ID is reported to the admin before any other field is
                // read.
                if (Utils.StrIsNullOrEmpty(this.HFBrandClassId.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！");
                modelBrand.BClassID = GALVATRA.Common.TypeCon.StrToInt(this.HFBrandClassId.Value);
                // The brand stores its class's ClassPath next to the class ID. The path is looked
                // up from the chosen class, so it records the class tree as it is at save time.
                modelBrand.BClasspath = this.bllBrandClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(this.HFBrandClassId.Value)).ClassPath;
                modelBrand.BName = this.BName_Input.Text;
                modelBrand.BNo = this.BNo_Input.Text;
                modelBrand.BExpirationDate = GALVATRA.Common.TypeCon.CDate(this.BExpirationDate_Input.Text);
                modelBrand.BPrice = this.BPrice_Input.Text;
                modelBrand.AddDate = GALVATRA.Common.TypeCon.CDate(this.AddDate_Input.Text);
                modelBrand.BServices = this.FCKBServices.Value;
                modelBrand.BContent = this.FCKBrandContent.Value;
                modelBrand.BPhotoUrl = this.BrandBigPic_Value.Text;
                // The small picture path is built from the big one: the folder from GetFileUP,
                // then "s/s_", then the file name. If those two calls return "/upload/" and
                // "a.jpg", the result is "/upload/s/s_a.jpg".
                modelBrand.BPhotoSmallUrl = GALVATRA.Common.Utils.GetFileUP(this.BrandBigPic_Value.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(this.BrandBigPic_Value.Text);
                modelBrand.BKey = this.BrandKey_Input.Text;
                modelBrand.BDescp = this.BrandDescp_Input.Text;
                modelBrand.Hits = 0;
                // A Save result above zero counts as success, and the success message points the
                // admin back to the brand list page.
                if (DbSession.Default.Save<GALVATRA.Model.Brand>(modelBrand) > 0)
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@zh/Brand/Brand.aspx|返回商标列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0050", (int)PopedomType.Modify);
                if (Utils.StrIsNullOrEmpty(this.HFBrandClassId.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类！");
                modelBrand.BClassID = GALVATRA.Common.TypeCon.StrToInt(this.HFBrandClassId.Value);
                modelBrand.BClasspath = this.bllBrandClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(this.HFBrandClassId.Value)).ClassPath;
                modelBrand.BName = this.BName_Input.Text;
                modelBrand.BNo = this.BNo_Input.Text;
                modelBrand.BExpirationDate = GALVATRA.Common.TypeCon.CDate(this.BExpirationDate_Input.Text);
                modelBrand.BPrice = this.BPrice_Input.Text;
                modelBrand.AddDate = GALVATRA.Common.TypeCon.CDate(this.AddDate_Input.Text);
                modelBrand.BServices = this.FCKBServices.Value;
                modelBrand.BContent = this.FCKBrandContent.Value;
                modelBrand.BPhotoUrl = this.BrandBigPic_Value.Text;
                modelBrand.BPhotoSmallUrl = GALVATRA.Common.Utils.GetFileUP(this.BrandBigPic_Value.Text) + "s/s_" + GALVATRA.Common.Utils.GetFilename(this.BrandBigPic_Value.Text);
                modelBrand.BKey = this.BrandKey_Input.Text;
                modelBrand.BDescp = this.BrandDescp_Input.Text;
                // Unlike New, the edit branch passes the entity through Attach and then sets
                // BrandId as its ID before the same Save call used for adding.
                modelBrand.Attach();
                modelBrand.ID = BrandId;
                if (DbSession.Default.Save<GALVATRA.Model.Brand>(modelBrand) > 0)
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@zh/Brand/Brand.aspx|返回商标列表", 1);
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
