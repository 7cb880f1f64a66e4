/*
 * Serves one admin form for an English news item in a mode chosen by the CMD query value: Delete
 * removes the item with id NewId, New shows an empty form, Edit loads the stored item and adds
 * delete and back buttons, and List loads it with the post button hidden. Page_Load does this only
 * on the first request; on postback, Button1_Click fills a fresh EnNews from the form and saves
 * it. Allowed roles are kept as a comma-wrapped id list and shown as checkboxes that all share the
 * name checkbox1. Each mode first calls CheckIsLogin with the same code and its own number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;
using DataLayer.WebControls;

public partial class Admin_en_New_EnAdminNewManger : AdminPage
{
    /// <summary>
    /// Business objects and models are created per page instance; modelNews is replaced by the
    /// GetModel result in Edit and List, and by a new EnNews on postback.
    /// </summary>
    protected GALVATRA_EnNewClass bllNewClass = new GALVATRA_EnNewClass();
    protected EnNewClass modelNewClass = new EnNewClass();
    protected GALVATRA_EnNews bllNews = new GALVATRA_EnNews();
    protected EnNews modelNews = new EnNews();
    protected Roles modelRoles = new Roles();
    protected GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    /// <summary>
    /// CMD and NewId are read from the query string once, when the page object is built, with 0
    /// passed as the fallback for NewId.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int NewId = GALVATRA.Common.UrlOper.GetInt("NewId", 0);
    /// <summary>
    /// header1 and header2 become toolbar buttons only in the Edit and List branches, which add
    /// them to HeadMenuWebControls1.
    /// </summary>
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // On postback nothing in this switch runs, so Button1_Click sees the values the user
        // posted rather than ones reloaded from the store.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    // Delete acts as soon as the page is requested with CMD=Delete. The id goes to
                    // bllNews.Delete as a string, and a positive return counts as success, which
                    // shows a message linking back to EnNews.aspx.
                    bllAdmin.CheckIsLogin("LJ0004", 16);
                    if (bllNews.Delete(NewId.ToString()) > 0)
                    {
                        AdminMsg(1, "删除成功！@en/New/EnNews.aspx|返回新闻列表", 1);
                    }
                    else
                    {
                        AdminMsg(0, "删除失败！");

                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0004", 4);
                    // The value-0 checkbox stands for anonymous users and starts checked for a new
                    // item. Each role from GetAllIlist then gets an unchecked box with its ID as
                    // the value, and all boxes share the name checkbox1 so their values post
                    // together.
                    LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                    foreach (Roles m_Role in bllRoles.GetAllIlist())
                    {
                        LiNewRole.Text = LiNewRole.Text + "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + m_Role.ID + "' />" + m_Role.RoleName;
                    }
                    // The add date is prefilled with the current time, formatted by
                    // DTime.FormatDate with mode 0.
                    AddDate_Input.Text = DTime.FormatDate(System.DateTime.Now, 0);
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0004", 8);
                    // The delete button runs the DelData script with the Delete URL for this
                    // NewId; the back button links to List mode for the same item.
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    header1.ButtonUrl = "DelData" + "('?CMD=Delete&NewId=" + NewId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.UrlScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "新闻";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "?CMD=List&NewId=" + NewId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // When GetModel returns null, the form stays empty but the toolbar buttons
                    // added above still show.
                    modelNews = bllNews.GetModel(NewId);
                    if (modelNews != null)
                    {
                        HFClassId.Value = modelNews.EnClassId.ToString();
                        // EnClassId must hold a value here, because .Value on an empty nullable
                        // throws InvalidOperationException. HFClassId keeps the id for the
                        // postback, and ClassId_Input shows the class name.
                        ClassId_Input.Text = bllNewClass.ReturnClassName(modelNews.EnClassId.Value);
                        Title_Input.Text = modelNews.EnTitle;
                        Plusher_Input.Text = modelNews.EnPlusher;
                        NewSource_Input.Text = modelNews.EnNewSource;
                        // Flags are stored as integers: only 1 checks the box, and any other value
                        // leaves it unchecked.
                        if (modelNews.EnIsFirst == 1)
                        {
                            IsFirst_Input.Checked = true;
                        }
                        else
                        {
                            IsFirst_Input.Checked = false;
                        }
                        if (modelNews.EnIsShowFont == 1)
                        {
                            IsShowFont_Input.Checked = true;
                        }
                        else
                        {
                            IsShowFont_Input.Checked = false;
                        }
                        if (modelNews.EnIsPic == 1)
                        {
                            IsPic_Input.Checked = true;
                        }
                        else
                        {
                            IsPic_Input.Checked = false;
                        }
                        // Role ids are stored wrapped in commas, for example ",0,3,". Searching
                        // for ",0," therefore matches id 0 alone and never 10 or 20.
                        if (modelNews.EnRoleId.IndexOf(",0,") != -1)
                        {
                            LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                        }
                        else
                        {
                            LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                        }
                        // Splitting ",0,3," on commas gives the empty text before the first comma
                        // as piece 0, so the inner loop starts at index 1. Each role is compared
                        // against the pieces that follow.
                        string[] str = GALVATRA.Common.StringHelper.SplitString(modelNews.EnRoleId, ",");
                        foreach (Roles m_Role in bllRoles.GetAllIlist())
                        {
                            // RoleIDIndex turns to 1 on the first matching piece, so each role is
                            // written exactly once: checked if its ID is in the list, otherwise
                            // unchecked below.
                            int RoleIDIndex = 0;
                            for (int i = 1; i < str.Length; i++)
                            {
                                if (m_Role.ID.ToString() == str[i])
                                {
                                    LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + m_Role.ID + "' checked />"
                                        + m_Role.RoleName;
                                    RoleIDIndex = 1;

                                    break;
                                }
                            }
                            if (RoleIDIndex == 0)
                            {
                                LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + m_Role.ID + "' />"
                                    + m_Role.RoleName;
                            }
                        }
                        // EnAddDate is shown in its default ToString form, and Button1_Click
                        // converts that text back with TypeCon.CDate when saving.
                        AddDate_Input.Text = modelNews.EnAddDate.ToString();
                        NewContent_Input.Value = modelNews.EnNewContent;
                        PhotoUrl_Input.Text = modelNews.EnNewPic;
                        NewIndexPic_Value.Text = modelNews.EnNewIndexPic;
                        NewKey_Input.Text = modelNews.EnNewKey;
                        NewDesp_Input.Text = modelNews.EnNewDesp;
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0004", 2);
                    // List fills the same fields as Edit, but the post button is hidden and the
                    // only toolbar button opens Edit for this item.
                    PostButton.Visible = false;
                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&NewId=" + NewId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Url;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "新闻";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelNews = bllNews.GetModel(NewId);
                    if (modelNews != null)
                    {

                        HFClassId.Value = modelNews.EnClassId.ToString();
                        ClassId_Input.Text = bllNewClass.ReturnClassName(modelNews.EnClassId.Value);
                        Title_Input.Text = modelNews.EnTitle;
                        Plusher_Input.Text = modelNews.EnPlusher;
                        NewSource_Input.Text = modelNews.EnNewSource;
                        if (modelNews.EnIsFirst == 1)
                        {
                            IsFirst_Input.Checked = true;
                        }
                        else
                        {
                            IsFirst_Input.Checked = false;
                        }
                        if (modelNews.EnIsShowFont == 1)
                        {
                            IsShowFont_Input.Checked = true;
                        }
                        else
                        {
                            IsShowFont_Input.Checked = false;
                        }
                        if (modelNews.EnIsPic == 1)
                        {
                            IsPic_Input.Checked = true;
                        }
                        else
                        {
                            IsPic_Input.Checked = false;
                        }
                        if (modelNews.EnRoleId.IndexOf(",0,") != -1)
                        {
                            LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                        }
                        else
                        {
                            LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                        }
                        string[] str = GALVATRA.Common.StringHelper.SplitString(modelNews.EnRoleId, ",");
                        foreach (Roles m_Role in bllRoles.GetAllIlist())
                        {
                            int RoleIDIndex = 0;
                            for (int i = 1; i < str.Length; i++)
                            {
                                if (m_Role.ID.ToString() == str[i])
                                {
                                    LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + m_Role.ID + "' checked />"
                                        + m_Role.RoleName;
                                    RoleIDIndex = 1;

                                    break;
                                }
                            }
                            if (RoleIDIndex == 0)
                            {
                                LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + m_Role.ID + "' />"
                                    + m_Role.RoleName;
                            }
                        }
                        AddDate_Input.Text = modelNews.EnAddDate.ToString();
                        NewContent_Input.Value = modelNews.EnNewContent;
                        PhotoUrl_Input.Text = modelNews.EnNewPic; NewIndexPic_Value.Text = modelNews.EnNewIndexPic;
                        NewKey_Input.Text = modelNews.EnNewKey;
                        NewDesp_Input.Text = modelNews.EnNewDesp;
                    }
                    break;
                default:
                    break;
            }

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

        // Both modes fill a brand-new EnNews, so every field written comes from the posted form
        // and none from the stored item.
        modelNews = new EnNews();
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0004", 4);

                if (Utils.StrIsNullOrEmpty(HFClassId.Value)) AdminMsg(0, "请选择分类!");

                modelNews.EnClassId = TypeCon.StrToInt(HFClassId.Value);
                // EnClassPath is copied from the chosen class, so the item stores both the class
                // id and that class's path. GetModel must find the class, or reading .EnClassPath
                // throws NullReferenceException.
                modelNews.EnClassPath = bllNewClass.GetModel(TypeCon.StrToInt(HFClassId.Value)).EnClassPath;

                modelNews.EnTitle = Title_Input.Text;
                modelNews.EnPlusher = Plusher_Input.Text;
                modelNews.EnNewSource = NewSource_Input.Text;
                if (IsFirst_Input.Checked) modelNews.EnIsFirst = 1; else modelNews.EnIsFirst = 0;
                if (IsShowFont_Input.Checked) modelNews.EnIsShowFont = 1; else modelNews.EnIsShowFont = 0;
                if (IsPic_Input.Checked) modelNews.EnIsPic = 1; else modelNews.EnIsPic = 0;
                // The posted checkbox1 value is wrapped in commas to match the format that Edit
                // reads back. If GetString returns the ticked values comma-joined, ticking 0 and 3
                // stores ",0,3,".
                modelNews.EnRoleId = "," + GALVATRAPage.GetString("checkbox1") + ",";
                modelNews.EnAddDate = TypeCon.CDate(AddDate_Input.Text);
                modelNews.EnNewContent = NewContent_Input.Value; modelNews.EnNewPic = PhotoUrl_Input.Text;
                modelNews.EnNewKey = NewKey_Input.Text;
                modelNews.EnNewDesp = NewDesp_Input.Text;
                // The read count is reset to 0 only here; the Edit branch never sets EnNewRcount
                // on its fresh object.
                modelNews.EnNewRcount = 0;
                modelNews.EnNewIndexPic = NewIndexPic_Value.Text;
                // A positive Save result shows the success message linking to EnNews.aspx; zero or
                // less shows the failure message.
                if (DbSession.Default.Save(modelNews) > 0)
                {

                    AdminMsg(1, "添加成功！@en/New/EnNews.aspx|返回新闻列表", 1);
                }
                else
                {
                    AdminMsg(0, "添加失败！");

                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0004", 8);
                if (Utils.StrIsNullOrEmpty(HFClassId.Value)) AdminMsg(0, "请选择分类!");

                modelNews.EnClassId = TypeCon.StrToInt(HFClassId.Value);
                modelNews.EnClassPath = bllNewClass.GetModel(TypeCon.StrToInt(HFClassId.Value)).EnClassPath;
                modelNews.EnTitle = Title_Input.Text;
                modelNews.EnPlusher = Plusher_Input.Text;
                modelNews.EnNewSource = NewSource_Input.Text;
                if (IsFirst_Input.Checked) modelNews.EnIsFirst = 1; else modelNews.EnIsFirst = 0;
                if (IsShowFont_Input.Checked) modelNews.EnIsShowFont = 1; else modelNews.EnIsShowFont = 0;
                if (IsPic_Input.Checked) modelNews.EnIsPic = 1; else modelNews.EnIsPic = 0;
                modelNews.EnRoleId = "," + GALVATRAPage.GetString("checkbox1") + ",";
                modelNews.EnAddDate = TypeCon.CDate(AddDate_Input.Text);
                modelNews.EnNewContent = NewContent_Input.Value; modelNews.EnNewPic = PhotoUrl_Input.Text;
                modelNews.EnNewKey = NewKey_Input.Text;
                modelNews.EnNewDesp = NewDesp_Input.Text;
                modelNews.EnNewIndexPic = NewIndexPic_Value.Text;
                // Unlike New, the entity is attached and given NewId before Save, and this is what
                // aims the save at the existing row instead of a new one.
                modelNews.Attach();
                modelNews.ID = NewId;
                if (DbSession.Default.Save(modelNews) > 0)
                {
                    AdminMsg(1, "更新成功！@en/New/EnNews.aspx|返回新闻列表", 1);
                }
                else
                {
                    AdminMsg(0, "更新失败！");

                }

                break;
            default:
                break;
        }

    }
}
