/*
 * Handles one OtherInfo record in the admin area, driven by the CMD and OtherId values read when
 * the page object is built. On first load, Page_Load branches on CMD. Delete removes the record
 * and New prefills the date. Edit and List load the record into the form and add header buttons,
 * and List also hides the post button. On postback, Button1_Click builds a fresh model from the
 * form and saves it, either as a new row (New) or over the row OtherId (Edit). Each branch calls
 * CheckIsLogin with its own permission level before acting, and a CMD matching no case does
 * nothing in either method.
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
using GALVATRA.Common;
using DataLayer.WebControls;
using DataLayer.Components;
using MySoft.Data;
using GALVATRA.Pager;
using GALVATRA.Model;

public partial class Admin_zh_Others_OtherManger : AdminPage
{

    /// <summary>
    /// Read when the page object is built, before Page_Load runs. OtherId is read with 0 passed as
    /// the fallback argument.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int OtherId = UrlOper.GetInt("OtherId", 0);
    /// <summary>
    /// Header buttons that the Edit or List branch fills in and adds to
    /// HeadMenuWebControls1.ButtonList.
    /// </summary>
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected PRINOFEN.Web.GALVATRA_OtherClass bllOtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
    protected GALVATRA.Model.OtherClass modelOtherClass = new GALVATRA.Model.OtherClass();

    protected GALVATRA.Model.OtherInfo modelOtherInfo = new GALVATRA.Model.OtherInfo();
    protected PRINOFEN.Web.GALVATRA_OtherInfo bllOtherInfo = new PRINOFEN.Web.GALVATRA_OtherInfo();
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();
        if (!IsPostBack)
        {
            // Runs only on first load, while postbacks are handled by Button1_Click.
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.CanDelete);
                    // OtherId is passed as a string, the same form Delete takes for the list
                    // pages' checked ids, and success is a count above zero.
                    if (bllOtherInfo.Delete(OtherId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(MessageLevel.Success, "删除成功！@zh/Others/OtherList.aspx|返回其他信息列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(MessageLevel.Error, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Add);
                    // Prefills the add date with the current time formatted by DTime.FormatDate.
                    AddDate_Input.Text = DTime.FormatDate(GALVATRAPage.Now());
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.CanEdit);
                    header1.ButtonPopedom = PopedomType.CanDelete;
                    // The delete button runs the client function DelData with a URL that reloads
                    // this page as CMD=Delete for the same OtherId.
                    header1.ButtonUrl = "DelData('?CMD=Delete&OtherId=" + OtherId + "')";
                    header1.ButtonUrlType = UrlType.RealUrl;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "其他信息";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "OtherList.aspx";
                    header2.ButtonUrlType = UrlType.VirtualUrl;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelOtherInfo = bllOtherInfo.GetModel(OtherId);
                    // When GetModel returns null the form stays empty, but the header buttons have
                    // already been added.
                    if (modelOtherInfo != null)
                    {
                        // The hidden field keeps the raw class id for saving, while the visible
                        // box shows the name from ReturnClassName.
                        HFOtherClassId.Value = modelOtherInfo.OtherClassId;
                        OtherClassId_Input.Text = bllOtherClass.ReturnClassName(TypeCon.StrToInt(modelOtherInfo.OtherClassId));
                        OtherTitle_Input.Text = modelOtherInfo.OtherTitle;
                        AddDate_Input.Text = DTime.FormatDate(modelOtherInfo.AddDate.Value);
                        FCKOtherContent.Value = modelOtherInfo.OtherContent;
                        OtherKey_Input.Text = modelOtherInfo.OtherKey;
                        OtherDescp_Input.Text = modelOtherInfo.OtherDescp;
                        OtherSource_Input.Text = modelOtherInfo.OtherSource;
                        OtherBigPic_Value.Text = modelOtherInfo.OtherPicBUrl;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.CanListDetail);
                    // List is read-only: the post button is hidden, and the single header button
                    // leads to this page in Edit mode for the same record.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.CanEdit;
                    header2.ButtonUrl = "?CMD=Edit&OtherId=" + OtherId + "";
                    header2.ButtonUrlType = UrlType.VirtualUrl;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "其他信息";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelOtherInfo = bllOtherInfo.GetModel(OtherId);

                    // Fills the form field by field exactly as the Edit branch does.
                    if (modelOtherInfo != null)
                    {
                        HFOtherClassId.Value = modelOtherInfo.OtherClassId;
                        OtherClassId_Input.Text = bllOtherClass.ReturnClassName(TypeCon.StrToInt(modelOtherInfo.OtherClassId));
                        OtherTitle_Input.Text = modelOtherInfo.OtherTitle;
                        AddDate_Input.Text = DTime.FormatDate(modelOtherInfo.AddDate.Value);
                        FCKOtherContent.Value = modelOtherInfo.OtherContent;
                        OtherKey_Input.Text = modelOtherInfo.OtherKey;
                        OtherDescp_Input.Text = modelOtherInfo.OtherDescp;
                        OtherSource_Input.Text = modelOtherInfo.OtherSource;
                        OtherBigPic_Value.Text = modelOtherInfo.OtherPicBUrl;
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new model is built for both commands and nothing from the loaded record is carried
        // over, so every saved value comes from the form.
        modelOtherInfo = new GALVATRA.Model.OtherInfo();
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.Add);
                //必填带验证
                if (Utils.StrIsNullOrEmpty(HFOtherClassId.Value)) BasicPage.AdminMsg(MessageLevel.Error, "请选择分类！");
                modelOtherInfo.OtherClassId = HFOtherClassId.Value;
                // The class path is copied from the class whose id is in the hidden field, so that
                // lookup depends on a class being chosen.
                modelOtherInfo.OtherClassPath = bllOtherClass.GetModel(TypeCon.StrToInt(HFOtherClassId.Value)).ClassPath;
                modelOtherInfo.OtherTitle = OtherTitle_Input.Text;
                modelOtherInfo.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelOtherInfo.OtherContent = FCKOtherContent.Value;
                modelOtherInfo.OtherKey = OtherKey_Input.Text;
                modelOtherInfo.OtherDescp = OtherDescp_Input.Text;
                // New rows are always stored with OtherType 1 and a Hits count of 0.
                modelOtherInfo.OtherType = 1;
                modelOtherInfo.Hits = 0;
                modelOtherInfo.OtherSource = OtherSource_Input.Text;
                modelOtherInfo.OtherPicBUrl = OtherBigPic_Value.Text;
                // The small-image path is built from the big-image path as Utils.GetFileUP of it,
                // then "s/s_", then Utils.GetFilename of it.
                modelOtherInfo.OtherSmallUrl = Utils.GetFileUP(OtherBigPic_Value.Text) + "s/s_" + Utils.GetFilename(OtherBigPic_Value.Text);

                if (DbSession.Default.Save<OtherInfo>(modelOtherInfo) > 0)
                {
                    BasicPage.AdminMsg(MessageLevel.Success, "添加成功！@zh/Others/OtherList.aspx|返回其他信息列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(MessageLevel.Error, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0018", (int)PopedomType.CanEdit);
                //必填带验证
                if (Utils.StrIsNullOrEmpty(HFOtherClassId.Value)) BasicPage.AdminMsg(MessageLevel.Error, "请选择分类！");
                modelOtherInfo.OtherClassId = HFOtherClassId.Value;
                modelOtherInfo.OtherClassPath = bllOtherClass.GetModel(TypeCon.StrToInt(HFOtherClassId.Value)).ClassPath;
                modelOtherInfo.OtherTitle = OtherTitle_Input.Text;
                modelOtherInfo.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelOtherInfo.OtherContent = FCKOtherContent.Value;
                modelOtherInfo.OtherKey = OtherKey_Input.Text;
                modelOtherInfo.OtherDescp = OtherDescp_Input.Text;
                // Edit sets the same fields as New except Hits, which this fresh model leaves
                // unset.
                modelOtherInfo.OtherType = 1;
                modelOtherInfo.OtherSource = OtherSource_Input.Text;
                modelOtherInfo.OtherPicBUrl = OtherBigPic_Value.Text;
                modelOtherInfo.OtherSmallUrl = Utils.GetFileUP(OtherBigPic_Value.Text) + "s/s_" + Utils.GetFilename(OtherBigPic_Value.Text);
                ((Entity)modelOtherInfo).Attach();
                // The model is attached and given OtherId before Save, and the result is reported
                // as an update of that record.
                modelOtherInfo.ID = OtherId;
                if (DbSession.Default.Save<OtherInfo>(modelOtherInfo) > 0)
                {
                    BasicPage.AdminMsg(MessageLevel.Success, "更新成功！@zh/Others/OtherList.aspx|返回其他信息列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(MessageLevel.Error, "更新失败！");
                }
                break;
        }
    }
}
