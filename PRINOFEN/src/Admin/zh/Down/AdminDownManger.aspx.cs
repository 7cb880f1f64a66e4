/*
 * Edits one download record in an admin form, with the action chosen by the CMD query value and
 * the record chosen by DownId. On first load, Page_Load runs the access check for that command and
 * then does one of four things: it deletes the record, primes an empty form for New, or fills the
 * form from the stored record for Edit and List. List hides the post button and offers a link to
 * Edit, while Edit adds delete and back buttons. When the form is posted, Button1_Click reads CMD
 * again, so the URL that opened the page still decides whether the form's values are inserted as a
 * new row or saved against DownId.
 */
using System;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using DataLayer;
using DataLayer.Components;
using DataLayer.WebControls;
using MySoft.Data;

public partial class Admin_zh_Down_AdminDownManger : PRINOFEN.Web.AdminPage //Admin_zh_Down_AdminDownManger
{
    /// <summary>
    /// The class business object supplies class names for display and the ClassPath that is copied
    /// onto a saved download.
    /// </summary>
    protected PRINOFEN.Web.GALVATRA_DownClass bllDownClass = new PRINOFEN.Web.GALVATRA_DownClass();
    protected GALVATRA.Model.DownClass modelDownClass = new GALVATRA.Model.DownClass();
    protected PRINOFEN.Web.GALVATRA_Downs bllDowns = new PRINOFEN.Web.GALVATRA_Downs();
    protected GALVATRA.Model.Downs modelDowns = new GALVATRA.Model.Downs();

    /// <summary>
    /// CMD and DownId are read when the page object is built, so every handler in this request, the
    /// postback handler included, acts on the values in the URL; DownId is given 0 as its fallback.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int DownId = UrlOper.GetInt("DownId", 0);

    /// <summary>
    /// header1 is used only for Edit's delete button; header2 becomes Edit's back link or List's
    /// edit link.
    /// </summary>
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The command switch runs only on the first request, so a postback keeps the values the
        // user typed instead of reloading the stored record over them.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    // Each command passes the same first code with its own number to CheckIsLogin
                    // before any data is read or changed.
                    bllAdmin.CheckIsLogin("LJ0008", 16);
                    // Delete receives the id as text; a count above zero is treated as success,
                    // and the message points back to the download list.
                    if (bllDowns.Delete(DownId.ToString()) > 0)
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Down/Down.aspx|返回下载列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0008", 4);
                    // A new record starts with today's date and zero hits, and these are the
                    // values Button1_Click saves unless the user edits them.
                    this.AddDate_Input.Text = DTime.FormatDate(DateTime.Now, 0);
                    this.Hits_Input.Text = "0";
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0008", 8);
                    header1.ButtonPopedom = PopedomType.delete;
                    // The button runs the client function DelData with the delete URL for this
                    // record instead of navigating directly.
                    header1.ButtonUrl = "DelData('?CMD=Delete&DownId=" + DownId + "')";
                    header1.ButtonUrlType = UrlType.js;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "下载";
                    this.HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "?CMD=List&DownId=" + DownId;
                    header2.ButtonUrlType = UrlType.href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    this.HeadMenuWebControls1.ButtonList.Add(header2);

                    // If no record has this DownId, GetModel's null leaves the form empty while
                    // the buttons added above still show.
                    modelDowns = bllDowns.GetModel(DownId);
                    if (modelDowns != null)
                    {
                        this.HFClassID.Value = modelDowns.DClassID.ToString();
                        // HFClassID holds the class id that is posted back; the text box only
                        // shows the class name found for that id.
                        this.DClassID_Input.Text = bllDownClass.ReturnClassName(modelDowns.DClassID.Value);
                        this.DName_Input.Text = modelDowns.DName;
                        this.Softclass_Input.Text = modelDowns.Softclass;
                        this.Language_Input.Text = modelDowns.Language;
                        this.DSystem_Input.Text = modelDowns.DSystem;
                        this.Hits_Input.Text = modelDowns.Hits.ToString();
                        // AddDate is formatted with style 0, the same style New uses for today's
                        // date, so both commands show the date the same way.
                        this.AddDate_Input.Text = DTime.FormatDate(modelDowns.AddDate.Value, 0);
                        this.DContent_Input.Value = modelDowns.DContent;
                        this.PhotoUrl_Input.Text = modelDowns.PhotoUrl;
                        this.DownloadUrl_Input.Text = modelDowns.DownloadUrl;
                        this.FileSize_Input.Text = modelDowns.FileSize;
                        this.DKey_Input.Text = modelDowns.DKey;
                        this.DDescp_Input.Text = modelDowns.DDescp;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0008", 2);
                    // List shows the same fields without the post button, and its only header link
                    // reopens the page with CMD=Edit for the same id.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = PopedomType.edit;
                    header2.ButtonUrl = "?CMD=Edit&DownId=" + DownId;
                    header2.ButtonUrlType = UrlType.href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "下载";
                    this.HeadMenuWebControls1.ButtonList.Add(header2);

                    modelDowns = bllDowns.GetModel(DownId);
                    if (modelDowns != null)
                    {
                        this.HFClassID.Value = modelDowns.DClassID.ToString();
                        this.DClassID_Input.Text = bllDownClass.ReturnClassName(modelDowns.DClassID.Value);
                        this.DName_Input.Text = modelDowns.DName;
                        this.Softclass_Input.Text = modelDowns.Softclass;
                        this.Language_Input.Text = modelDowns.Language;
                        this.DSystem_Input.Text = modelDowns.DSystem;
                        this.Hits_Input.Text = modelDowns.Hits.ToString();
                        this.AddDate_Input.Text = DTime.FormatDate(modelDowns.AddDate.Value, 0);
                        this.DContent_Input.Value = modelDowns.DContent;
                        this.PhotoUrl_Input.Text = modelDowns.PhotoUrl;
                        this.DownloadUrl_Input.Text = modelDowns.DownloadUrl;
                        this.FileSize_Input.Text = modelDowns.FileSize;
                        this.DKey_Input.Text = modelDowns.DKey;
                        this.DDescp_Input.Text = modelDowns.DDescp;
                    }
                    break;
                // Any other CMD, or none, leaves the form untouched.
                default:
                    break;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is filled in both branches, so every saved field comes from the form
        // controls and none from an earlier load.
        modelDowns = new GALVATRA.Model.Downs();
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0008", 4);
                // The class check shows a message when no class was picked in the hidden field;
                // the class id and its ClassPath are both taken from that field.
                if (Utils.StrIsNullOrEmpty(HFClassID.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类!");

                modelDowns.DClassID = TypeCon.StrToInt(HFClassID.Value);
                modelDowns.DClassPath = bllDownClass.GetModel(TypeCon.StrToInt(HFClassID.Value)).ClassPath;
                modelDowns.DName = this.DName_Input.Text;
                modelDowns.Softclass = this.Softclass_Input.Text;
                modelDowns.Language = this.Language_Input.Text;
                modelDowns.DSystem = this.DSystem_Input.Text;
                // Hits and AddDate are converted from the text boxes with TypeCon, so the user can
                // change both.
                modelDowns.Hits = TypeCon.StrToInt(this.Hits_Input.Text);
                modelDowns.AddDate = TypeCon.CDate(this.AddDate_Input.Text);
                modelDowns.DContent = this.DContent_Input.Value;
                modelDowns.PhotoUrl = this.PhotoUrl_Input.Text;
                modelDowns.DownloadUrl = this.DownloadUrl_Input.Text;
                modelDowns.FileSize = this.FileSize_Input.Text;
                modelDowns.DKey = this.DKey_Input.Text;
                modelDowns.DDescp = this.DDescp_Input.Text;

                // A Save result above zero counts as success.
                if (DbSession.Default.Save<Downs>(modelDowns) > 0)
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@zh/Down/Down.aspx|返回下载列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0008", 8);
                if (Utils.StrIsNullOrEmpty(HFClassID.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类!");

                modelDowns.DClassID = TypeCon.StrToInt(HFClassID.Value);
                modelDowns.DClassPath = bllDownClass.GetModel(TypeCon.StrToInt(HFClassID.Value)).ClassPath;
                modelDowns.DName = this.DName_Input.Text;
                modelDowns.Softclass = this.Softclass_Input.Text;
                modelDowns.Language = this.Language_Input.Text;
                modelDowns.DSystem = this.DSystem_Input.Text;
                modelDowns.Hits = TypeCon.StrToInt(this.Hits_Input.Text);
                modelDowns.AddDate = TypeCon.CDate(this.AddDate_Input.Text);
                modelDowns.DContent = this.DContent_Input.Value;
                modelDowns.PhotoUrl = this.PhotoUrl_Input.Text;
                modelDowns.DownloadUrl = this.DownloadUrl_Input.Text;
                modelDowns.FileSize = this.FileSize_Input.Text;
                modelDowns.DKey = this.DKey_Input.Text;
                modelDowns.DDescp = this.DDescp_Input.Text;

                // Unlike New, the model is attached and given the DownId from the URL before the
                // same Save call, and this is what ties this branch to the existing record.
                modelDowns.Attach();
                modelDowns.ID = DownId;
                if (DbSession.Default.Save<Downs>(modelDowns) > 0)
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@zh/Down/Down.aspx|返回下载列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "更新失败！");
                }
                break;
            // List and any other command save nothing, which matches the hidden post button in
            // List.
            default:
                break;
        }
    }
}
