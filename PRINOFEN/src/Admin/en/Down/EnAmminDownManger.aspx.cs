/*
 * Shows, adds, edits and deletes a single download entry, choosing the action from the CMD query
 * value and the entry from DownId. On first load Page_Load checks the LJ0009 permission for that
 * action and then either deletes the entry, presets the add form, or fills the form from the
 * stored entry. It also adds toolbar buttons that move between viewing, editing and deleting.
 * HFClassID holds the chosen category's ID across the postback. Button1_Click rebuilds the entry
 * from the form and saves it as a new row for New, or over row DownId for Edit.
 */
using System;
using System.Data;

using GALVATRA.Pager;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Model;
using DataLayer.Components;
using MySoft.Data;

public partial class Admin_en_Down_EnAmminDownManger : AdminPage
{
    protected GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
    protected GALVATRA.Model.EnDownClass modelEnDownClass = new GALVATRA.Model.EnDownClass();
    protected GALVATRA_EnDowns bllEnDowns = new GALVATRA_EnDowns();
    protected GALVATRA.Model.EnDowns modelEnDowns = new GALVATRA.Model.EnDowns();
    /// <summary>
    /// Selects the branch in both handlers. A value that matches no case, including none at all,
    /// loads and saves nothing.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Entry to act on, taken from the query string; 0 when the parameter is absent.
    /// </summary>
    protected int DownId = UrlOper.GetInt("DownId", 0);
    protected DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Delete, List and Edit arrive as plain requests from toolbar links, so they are handled
        // only on the first load and not on postbacks.
        if (!this.Page.IsPostBack)
        {
            switch (CMD)
            {
                // Delete runs on a GET with CMD=Delete and a token, as sent by the DelData script on the
                // edit page's toolbar button.
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Delete);
                    // Delete takes the ID as a string; a result above 0 rows counts as success.
                    if (this.bllEnDowns.Delete(DownId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@en/Down/Down.aspx|返回下载列表", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Add);
                    // A new entry starts dated now and with a hit count of 0.
                    this.AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(DateTime.Now, 0);
                    Hits_Input.Text = "0";
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Modify);
                    header1.ButtonPopedom = PopedomType.Delete;
                    // This is a script button: it calls DelData with a URL that reloads this page
                    // as CMD=Delete for the same DownId.
                    header1.ButtonUrl = "DelData('?CMD=Delete&DownId=" + DownId + "')";
                    header1.ButtonUrlType = UrlType.Script;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "下载";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    // Leads back to the view mode of the same entry.
                    header2.ButtonUrl = "?CMD=List&DownId=" + DownId;
                    header2.ButtonUrlType = UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // If no entry has this ID, the form stays empty but is still shown for
                    // editing.
                    modelEnDowns = bllEnDowns.GetModel(DownId);
                    if (modelEnDowns != null)
                    {
                        // The hidden field keeps the entry's category so that Button1_Click saves
                        // it unchanged unless another is picked; the text box only shows the
                        // category's name.
                        HFClassID.Value = modelEnDowns.EnDClassID.ToString();
                        DClassID_Input.Text = bllEnDownClass.ReturnClassName(TypeCon.StrToInt(modelEnDowns.EnDClassID));
                        DName_Input.Text = modelEnDowns.EnDName;
                        Softclass_Input.Text = modelEnDowns.EnSoftclass;
                        Language_Input.Text = modelEnDowns.EnLanguage;
                        DSystem_Input.Text = modelEnDowns.EnDSystem;
                        Hits_Input.Text = modelEnDowns.EnHits.ToString();
                        // Uses the same FormatDate mode as the New case, and Button1_Click parses
                        // it back with TypeCon.CDate.
                        AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate((DateTime)modelEnDowns.EnAddDate, 0);
                        DContent_Input.Value = modelEnDowns.EnDContent;
                        PhotoUrl_Input.Text = modelEnDowns.EnPhotoUrl;
                        DownloadUrl_Input.Text = modelEnDowns.EnDownloadUrl;
                        FileSize_Input.Text = modelEnDowns.EnFileSize;
                        DKey_Input.Text = modelEnDowns.EnDKey;
                        DDescp_Input.Text = modelEnDowns.EnDDescp;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Browse);
                    // View mode hides the submit button, and its only toolbar button switches to
                    // CMD=Edit for the same entry.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.Modify;
                    header2.ButtonUrl = "?CMD=Edit&DownId=" + DownId;
                    header2.ButtonUrlType = UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "下载";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // Fills the form exactly as the Edit case does.
                    modelEnDowns = bllEnDowns.GetModel(DownId);
                    if (modelEnDowns != null)
                    {
                        HFClassID.Value = modelEnDowns.EnDClassID.ToString();
                        DClassID_Input.Text = bllEnDownClass.ReturnClassName(TypeCon.StrToInt(modelEnDowns.EnDClassID));
                        DName_Input.Text = modelEnDowns.EnDName;
                        Softclass_Input.Text = modelEnDowns.EnSoftclass;
                        Language_Input.Text = modelEnDowns.EnLanguage;
                        DSystem_Input.Text = modelEnDowns.EnDSystem;
                        Hits_Input.Text = modelEnDowns.EnHits.ToString();
                        AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate((DateTime)modelEnDowns.EnAddDate, 0);
                        DContent_Input.Value = modelEnDowns.EnDContent;
                        PhotoUrl_Input.Text = modelEnDowns.EnPhotoUrl;
                        DownloadUrl_Input.Text = modelEnDowns.EnDownloadUrl;
                        FileSize_Input.Text = modelEnDowns.EnFileSize;
                        DKey_Input.Text = modelEnDowns.EnDKey;
                        DDescp_Input.Text = modelEnDowns.EnDDescp;
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built on each click, so every saved field comes from the form and not
        // from the stored row.
        modelEnDowns = new GALVATRA.Model.EnDowns();
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Add);
                // The category is required; this reports a failure when none is chosen.
                if (Utils.StrIsNullOrEmpty(HFClassID.Value) == true) BasicPage.AdminMsg(0, "请选择分类!");
                modelEnDowns.EnDClassID = HFClassID.Value;
                // Copies the chosen category's EnClassPath onto the entry, looked up by the ID in
                // HFClassID.
                modelEnDowns.EnDClassPath = bllEnDownClass.GetModel(TypeCon.StrToInt(HFClassID.Value)).EnClassPath;
                modelEnDowns.EnDName = DName_Input.Text;
                modelEnDowns.EnSoftclass = Softclass_Input.Text;
                modelEnDowns.EnLanguage = Language_Input.Text;
                modelEnDowns.EnDSystem = DSystem_Input.Text;
                // Hits and date are converted from the form's text with TypeCon.
                modelEnDowns.EnHits =TypeCon.StrToInt(Hits_Input.Text);
                modelEnDowns.EnAddDate = TypeCon.CDate(AddDate_Input.Text);
                modelEnDowns.EnDContent = DContent_Input.Value;
                modelEnDowns.EnPhotoUrl = PhotoUrl_Input.Text;
                modelEnDowns.EnDownloadUrl = DownloadUrl_Input.Text;
                modelEnDowns.EnFileSize = FileSize_Input.Text;
                modelEnDowns.EnDKey = DKey_Input.Text;
                modelEnDowns.EnDDescp = DDescp_Input.Text;
                if (DbSession.Default.Save<GALVATRA.Model.EnDowns>(modelEnDowns) > 0)
                {
                    BasicPage.AdminMsg(1, "添加成功！@en/Down/Down.aspx|返回下载列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0009", (int)PopedomType.Modify);
                if (Utils.StrIsNullOrEmpty(HFClassID.Value) == true) BasicPage.AdminMsg(0, "请选择分类!");
                modelEnDowns.EnDClassID = HFClassID.Value;
                modelEnDowns.EnDClassPath = bllEnDownClass.GetModel(TypeCon.StrToInt(HFClassID.Value)).EnClassPath;
                modelEnDowns.EnDName = DName_Input.Text;
                modelEnDowns.EnSoftclass = Softclass_Input.Text;
                modelEnDowns.EnLanguage = Language_Input.Text;
                modelEnDowns.EnDSystem = DSystem_Input.Text;
                modelEnDowns.EnHits = TypeCon.StrToInt(Hits_Input.Text);
                modelEnDowns.EnAddDate = TypeCon.CDate(AddDate_Input.Text);
                modelEnDowns.EnDContent = DContent_Input.Value;
                modelEnDowns.EnPhotoUrl = PhotoUrl_Input.Text;
                modelEnDowns.EnDownloadUrl = DownloadUrl_Input.Text;
                modelEnDowns.EnFileSize = FileSize_Input.Text;
                modelEnDowns.EnDKey = DKey_Input.Text;
                modelEnDowns.EnDDescp = DDescp_Input.Text;
                // Attach, followed by setting ID to DownId, marks this fresh model as the stored
                // row DownId, so the Save below reports an update of that row. The New case does
                // neither of these and adds a row.
                modelEnDowns.Attach();
                modelEnDowns.ID = DownId;
                // A result above 0 affected rows counts as a successful update.
                if (DbSession.Default.Save<GALVATRA.Model.EnDowns>(modelEnDowns) > 0)
                {
                    BasicPage.AdminMsg(1, "更新成功！@en/Down/Down.aspx|返回下载列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "更新失败！");
                }
                break;
        }
    }
}
