/*
 * Admin page that creates, shows, edits and deletes one English about record, chosen by the CMD
 * and IDX query values. On first load, Page_Load checks the permission level for the command, adds
 * header buttons and fills the form from the stored record, while Delete removes the row at once.
 * On submit, Button1_Click builds a model from the form, saves it and clears the record cache.
 * When static output is on, it also rewrites the record's HTML file from its template.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DataLayer;
using DataLayer.Components;
using DataLayer.WebControls;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.TemplateAction;
using PRINOFEN.Web;

public partial class Admin_en_Abouts_EnAdminEditAbouts : AdminPage
{
    protected GALVATRA_EnAbouts bllAbouts = new GALVATRA_EnAbouts();
    protected GALVATRA.Model.EnAbouts modelEnAbouts = new GALVATRA.Model.EnAbouts();
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    /// <summary>
    /// Page_Load handles "New", "List", "Edit" and "Delete"; Button1_Click handles only "New" and
    /// "Edit". Any other value adds no buttons, loads no data and saves nothing.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Record ID from the query string, 0 when missing; it is used to load, delete and key the
    /// saved edit.
    /// </summary>
    protected int IDX = UrlOper.GetInt("IDX", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected GALVATRA_SystemData bllSystemData = new GALVATRA_SystemData();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, unlike the command switch below.
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "New":
                    // Each command checks LJ0021 at its own level: 4 for New, 16 for Delete, 2 for
                    // List and 8 for Edit; New and Edit check again on submit.
                    bllAdmin.CheckIsLogin("LJ0021", 4);
                    header2.ButtonUrl = "EnAdminAbouts.aspx";
                    header2.ButtonUrlType = UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // A new record starts with today's date and group 0.
                    AddDate_Input.Text = DTime.FormatDate(GALVATRAPage.Now(), 0);
                    Group_Input.Text = "0";
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0021", 16);
                    // Deletes by ID directly through the data session; the cache is cleared only
                    // when at least one row was removed.
                    if (DbSession.Default.Delete<GALVATRA.Model.EnAbouts>(GALVATRA.Model.EnAbouts._.ID == IDX) > 0)
                    {
                        bllAbouts.ClearCache();
                        AdminMsg(1, "删除成功!@en/Abouts/EnAdminAbouts.aspx|返回企业简介列表", 1);
                    }
                    else
                    {
                        AdminMsg(0, "删除失败！");
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0021", 2);
                    header1.ButtonPopedom = PopedomType.Edit;
                    header1.ButtonUrl = "?CMD=Edit&IDX=" + IDX;
                    header1.ButtonUrlType = UrlType.Url;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "企业简介";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "EnAdminAbouts.aspx";
                    header2.ButtonUrlType = UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // List is read-only: the submit button is hidden and header1 links to the Edit
                    // view of the same IDX.
                    PostButton.Visible = false;
                    modelEnAbouts = bllAbouts.GetModel(IDX);
                    if (modelEnAbouts != null)
                    {
                        Title_Input.Text = modelEnAbouts.EnTitle;
                        AddDate_Input.Text = DTime.FormatDate(modelEnAbouts.EnAddDate.Value, 0);
                        AContent_Iput.Value = modelEnAbouts.EnContent;
                        FileName_Input.Text = modelEnAbouts.EnFileName;
                        Group_Input.Text = modelEnAbouts.EnGroup.ToString();
                        TemPlate_Input.Text = modelEnAbouts.EnTemplate;
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0021", 8);
                    header1.ButtonPopedom = PopedomType.Delete;
                    // In Edit, header1 runs the DelData script with the Delete URL for this IDX
                    // instead of following a plain link.
                    header1.ButtonUrl = "DelData('?CMD=Delete&IDX=" + IDX + "')";
                    header1.ButtonUrlType = UrlType.Javascript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "企业简介";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "EnAdminAbouts.aspx";
                    header2.ButtonUrlType = UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // Fields are filled only when a record exists for IDX; otherwise the form
                    // stays empty.
                    modelEnAbouts = bllAbouts.GetModel(IDX);
                    if (modelEnAbouts != null)
                    {
                        Title_Input.Text = modelEnAbouts.EnTitle;
                        AddDate_Input.Text = DTime.FormatDate(modelEnAbouts.EnAddDate.Value, 0);
                        AContent_Iput.Value = modelEnAbouts.EnContent;
                        FileName_Input.Text = modelEnAbouts.EnFileName;
                        Group_Input.Text = modelEnAbouts.EnGroup.ToString();
                        TemPlate_Input.Text = modelEnAbouts.EnTemplate;
                    }
                    break;
                default:
                    break;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // When static output is on (IsHtml equals the string "1"), both a file name and a template
        // are required, since they set where the HTML is written and which template renders it.
        if (bllSystemData.IsHtml == "1")//是否开启静态
        {
            if (Utils.StrIsNullOrEmpty(FileName_Input.Text.Trim()))
            {
                AdminMsg(0, "静态文件名不能为空!");
            }
            if (Utils.StrIsNullOrEmpty(TemPlate_Input.Text.Trim()))
            {
                AdminMsg(0, "模板文件名不能为空!");
            }
        }

        switch (CMD)
        {

            case "New":
                bllAdmin.CheckIsLogin("LJ0021", 4);
                modelEnAbouts = new GALVATRA.Model.EnAbouts();
                modelEnAbouts.EnTitle = Title_Input.Text;
                modelEnAbouts.EnAddDate = TypeCon.CDate(AddDate_Input.Text);
                modelEnAbouts.EnContent = AContent_Iput.Value;
                // The order value is one more than the current maximum across all rows: with a
                // maximum of 5, the new record gets 6.
                modelEnAbouts.EnOrderBy = DbSession.Default.Max<GALVATRA.Model.EnAbouts, int>(GALVATRA.Model.EnAbouts._.EnOrderBy, WhereClip.All) + 1;
                modelEnAbouts.EnGroup = TypeCon.StrToInt(Group_Input.Text);
                modelEnAbouts.EnFileName = FileName_Input.Text;
                modelEnAbouts.EnTemplate = TemPlate_Input.Text;
                // Hit count starts at 0 for a new record.
                modelEnAbouts.EnHits = 0;
                modelEnAbouts.EnPicPath = AboutBigPic_Value.Text;
                // Save returns a row count; only when it is above zero is the cache cleared and
                // the page regenerated.
                if (DbSession.Default.Save<GALVATRA.Model.EnAbouts>(modelEnAbouts) > 0)
                {
                    bllAbouts.ClearCache();
                    if (bllSystemData.IsHtml == "1")//是否开启静态
                    {
                        string EnOutFileString = modelEnAbouts.EnFileName;
                        // The leading slash makes the name map from the site root, so "about.html"
                        // becomes "/about.html".
                        if (!EnOutFileString.StartsWith("/")) EnOutFileString = "/" + EnOutFileString;
                        string EnOutFile = UrlOper.GetMapPath(EnOutFileString);
                        string EnFile = "en/" + modelEnAbouts.EnTemplate;
                        // Any earlier output file is removed before the new one is written.
                        if (FileSystemObject.IsExist(EnOutFile, FsoMethod.File))
                        {
                            FileSystemObject.Delete(EnOutFile, FsoMethod.File);
                        }
                        string EnEnHtml = string.Empty;
                        // LabelParse.Id holds the saved record's ID only while the template
                        // renders, then goes back to 0.
                        LabelParse.Id = modelEnAbouts.ID;
                        Common.GALVATRA_PageContent(ref EnEnHtml, EnFile);
                        FileSystemObject.WriteFile(EnOutFile, EnEnHtml);
                        LabelParse.Id = 0;
                    }
                    // The success message offers the list, editing of the new record by its ID,
                    // and a fresh New form as follow-up links.
                    AdminMsg(1, "添加成功!@en/Abouts/EnAdminAbouts.aspx|返回企业简介列表|en/Abouts/EnAdminEditAbouts.aspx?CMD=Edit&IDX=" + modelEnAbouts.ID + "|修改该企业信息|en/Abouts/EnAdminEditAbouts.aspx?CMD=New|继续添加企业信息", 1);
                }
                else
                {
                    AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0021", 8);
                // Edit builds a fresh model from the form rather than loading the stored row, so
                // EnOrderBy and EnHits are not assigned here. Attach is called, and then ID is set
                // to IDX before saving.
                modelEnAbouts = new GALVATRA.Model.EnAbouts();
                modelEnAbouts.EnTitle = Title_Input.Text;
                modelEnAbouts.EnAddDate = TypeCon.CDate(AddDate_Input.Text);
                modelEnAbouts.EnContent = AContent_Iput.Value;
                modelEnAbouts.EnGroup = TypeCon.StrToInt(Group_Input.Text);
                modelEnAbouts.EnFileName = FileName_Input.Text;
                modelEnAbouts.EnTemplate = TemPlate_Input.Text;
                modelEnAbouts.EnPicPath = AboutBigPic_Value.Text;
                modelEnAbouts.Attach();
                modelEnAbouts.ID = IDX;
                if (DbSession.Default.Save<GALVATRA.Model.EnAbouts>(modelEnAbouts) > 0)
                {
                    bllAbouts.ClearCache();
                    if (bllSystemData.IsHtml == "1")//是否开启静态
                    {

                        string EnOutFileString = modelEnAbouts.EnFileName;
                        if (!EnOutFileString.StartsWith("/")) EnOutFileString = "/" + EnOutFileString;
                        string EnOutFile = UrlOper.GetMapPath(EnOutFileString);
                        string EnFile = "en/" + modelEnAbouts.EnTemplate;
                        if (FileSystemObject.IsExist(EnOutFile, FsoMethod.File))
                        {
                            FileSystemObject.Delete(EnOutFile, FsoMethod.File);
                        }
                        string EnEnHtml = string.Empty;
                        // Here the rendered ID is IDX, which was assigned to the model before the
                        // save.
                        LabelParse.Id = modelEnAbouts.ID;
                        Common.GALVATRA_PageContent(ref EnEnHtml, EnFile);
                        FileSystemObject.WriteFile(EnOutFile, EnEnHtml);
                        LabelParse.Id = 0;
                    }
                    // Follow-up links use IDX, the ID of the record just edited.
                    AdminMsg(1, "添加成功!@en/Abouts/EnAdminAbouts.aspx|返回企业简介列表|en/Abouts/EnAdminEditAbouts.aspx?CMD=Edit&IDX=" + IDX + "|修改该企业信息|en/Abouts/EnAdminEditAbouts.aspx?CMD=New|继续添加企业信息", 1);

                }
                else
                {
                    AdminMsg(0, "添加失败！");
                }
                break;
            default:
                break;
        }
    }
}
