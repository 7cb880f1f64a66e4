/*
 * Serves one admin page for a single news item in four modes picked by the CMD query value. List
 * shows a record read-only, Edit shows it for change, New shows an empty form, and Delete removes
 * the record as soon as the page is requested. Page_Load fills the form only on the first request.
 * On postback, Button1_Click, still keyed by CMD, builds a News model from the controls and saves
 * it as a new row, or after Attach as the existing row NewId. Role access is kept as a
 * comma-wrapped ID list: Page_Load turns it into checkboxes named checkbox1, and the save handler
 * reads those boxes back from the posted form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRINOFEN.Web;
using System.Text;
using GALVATRA.Common;
using GALVATRA.Pager;
using GALVATRA.Model;
using DataLayer.WebControls;
using DataLayer.Components;
using MySoft.Data;

public partial class Admin_zh_New_AdminNewManger : PRINOFEN.Web.AdminPage
{
    /// <summary>
    /// These business and model objects are created for each request; the handlers replace
    /// modelNews with the record they load or build.
    /// </summary>
    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected GALVATRA.Model.NewClass modelNewClass = new GALVATRA.Model.NewClass();
    protected GALVATRA_News bllNews = new GALVATRA_News();
    protected GALVATRA.Model.News modelNews = new GALVATRA.Model.News();
    protected GALVATRA.Model.Roles modelRoles = new GALVATRA.Model.Roles();
    protected GALVATRA_Roles bllRoles = new GALVATRA_Roles();
    //接收参数
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    /// <summary>
    /// NewId falls back to 0 when absent from the query string. Like CMD on the line above, it is
    /// read when the page object is built. Because a Web Forms page posts back to its own URL,
    /// Button1_Click sees the same mode and ID as the first request.
    /// </summary>
    protected int NewId = UrlOper.GetInt("NewId", 0);
    /// <summary>
    /// header1 and header2 are toolbar buttons; each mode fills and adds only the ones it needs to
    /// HeadMenuWebControls1.
    /// </summary>
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Only the first request sets up the page; on postback the controls keep their posted
        // values, and Button1_Click does the work.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "List":
                    // Each mode calls CheckIsLogin with the same page code and its own second
                    // argument (2 here, 8 for Edit, 4 for New, 16 for Delete). List hides the save
                    // button and offers only a link into Edit for the same NewId.
                    bllAdmin.CheckIsLogin("LJ0003", 2);
                    PostButton.Visible = false;
                    #region 头部导航
                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Edit;
                    header2.ButtonUrl = "?CMD=Edit&NewId=" + NewId;
                    header2.ButtonUrlType = UrlType.NavigateUrl;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "新闻";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion

                    #region 给表单赋值
                    // When no record is found, modelNews is null and the form stays empty, with no
                    // role checkboxes at all.
                    modelNews = bllNews.GetModel(NewId);
                    if (modelNews != null)
                    {
                        // HFClassId holds the class ID that the save handler reads back, while
                        // ClassId_Input only shows the class name.
                        HFClassId.Value = modelNews.ClassId.ToString();
                        ClassId_Input.Text = bllNewClass.ReturnClassName(modelNews.ClassId.Value);
                        Title_Input.Text = modelNews.Title;
                        Plusher_Input.Text = modelNews.Plusher;
                        NewSource_Input.Text = modelNews.NewSource;
                        // Flags are stored as integers, and only 1 checks a box; 0 or any other
                        // value leaves it clear.
                        if (modelNews.IsFirst == 1 ? true : false) IsFirst_Input.Checked = true; else IsFirst_Input.Checked = false;
                        if (modelNews.IsShowFont == 1 ? true : false) IsShowFont_Input.Checked = true; else IsShowFont_Input.Checked = false;
                        if (modelNews.IsPic == 1 ? true : false) IsPic_Input.Checked = true; else IsPic_Input.Checked = false;
                        if (modelNews.IsRec == 1 ? true : false) IsRec_Input.Checked = true; else IsRec_Input.Checked = false;
                        // RoleId looks like ",0,3,". Searching for ",0," with both commas keeps a
                        // role such as 10 from matching 0. Role 0 is always written first, as the
                        // anonymous-user box.
                        if (modelNews.RoleId.IndexOf(",0,") != -1) LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户"; else LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                        string[] NewRole = StringHelper.SplitString(modelNews.RoleId, ",");
                        SourceList<GALVATRA.Model.Roles> roleList = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles roles in roleList)
                        {
                            // num records whether this role appears in the stored list, so each
                            // role gets exactly one checkbox, checked or not.
                            int num = 0;
                            // The index starts at 1 because the leading comma makes the first
                            // piece of ",0,3," empty. Role 3 then matches the piece "3" and is
                            // written checked.
                            for (int i = 1; i < NewRole.Length; i++)
                            {
                                if (roles.ID.ToString() == NewRole[i])
                                {
                                    // The role name is HTML-encoded before it goes into the
                                    // markup; the value attribute gets the numeric ID.
                                    LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + roles.ID + "' checked />" + HttpUtility.HtmlEncode(roles.RoleName);
                                    num = 1;
                                    break;
                                }
                            }
                            if (num == 0)
                            {
                                LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + roles.ID + "' />" + HttpUtility.HtmlEncode(roles.RoleName);
                            }
                        }
                        // The date is shown with the default DateTime text, which the save handler
                        // parses back through TypeCon.CDate.
                        AddDate_Input.Text = modelNews.AddDate.ToString();
                        NewContent_Input.Value = modelNews.NewContent;
                        PhotoUrl_Input.Text = modelNews.NewPic;
                        NewIndexPic_Value.Text = modelNews.NewIndexPic;
                        NewKey_Input.Text = modelNews.NewKey;
                        NewDesp_Input.Text = modelNews.NewDesp;
                    }
                    #endregion
                    break;
                case "Edit":
                    // Edit keeps the save button visible. It adds a delete button that hands the
                    // Delete URL to the client-side DelData, and a back link to List mode.
                    bllAdmin.CheckIsLogin("LJ0003", 8);
                    #region 头部导航
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    header1.ButtonUrl = "DelData('?CMD=Delete&NewId=" + NewId + "')";
                    header1.ButtonUrlType = UrlType.Javascript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "新闻";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "?CMD=List&NewId=" + NewId;
                    header2.ButtonUrlType = UrlType.NavigateUrl;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    #endregion
                    #region 给表单赋值

                    // This form filling repeats the List block line for line, so a change to
                    // either block must also be made in the other.
                    modelNews = bllNews.GetModel(NewId);
                    if (modelNews != null)
                    {
                        HFClassId.Value = modelNews.ClassId.ToString();
                        ClassId_Input.Text = bllNewClass.ReturnClassName(modelNews.ClassId.Value);
                        Title_Input.Text = modelNews.Title;
                        Plusher_Input.Text = modelNews.Plusher;
                        NewSource_Input.Text = modelNews.NewSource;
                        if (modelNews.IsFirst == 1 ? true : false) IsFirst_Input.Checked = true; else IsFirst_Input.Checked = false;
                        if (modelNews.IsShowFont == 1 ? true : false) IsShowFont_Input.Checked = true; else IsShowFont_Input.Checked = false;
                        if (modelNews.IsPic == 1 ? true : false) IsPic_Input.Checked = true; else IsPic_Input.Checked = false;
                        if (modelNews.IsRec == 1 ? true : false) IsRec_Input.Checked = true; else IsRec_Input.Checked = false;
                        if (modelNews.RoleId.IndexOf(",0,") != -1) LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户"; else LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0'/>匿名用户";
                        string[] NewRole = StringHelper.SplitString(modelNews.RoleId, ",");
                        SourceList<GALVATRA.Model.Roles> roleList = bllRoles.GetAllIlist();
                        foreach (GALVATRA.Model.Roles roles in roleList)
                        {
                            int num = 0;
                            for (int i = 1; i < NewRole.Length; i++)
                            {
                                if (roles.ID.ToString() == NewRole[i])
                                {
                                    LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + roles.ID + "' checked />" + HttpUtility.HtmlEncode(roles.RoleName);
                                    num = 1;
                                    break;
                                }
                            }
                            if (num == 0)
                            {
                                LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + roles.ID + "' />" + HttpUtility.HtmlEncode(roles.RoleName);
                            }
                        }
                        AddDate_Input.Text = modelNews.AddDate.ToString();
                        NewContent_Input.Value = modelNews.NewContent;
                        PhotoUrl_Input.Text = modelNews.NewPic;
                        NewIndexPic_Value.Text = modelNews.NewIndexPic;
                        NewKey_Input.Text = modelNews.NewKey;
                        NewDesp_Input.Text = modelNews.NewDesp;
                    }
                    #endregion
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0003", 16);
                    // Delete runs straight from the request with no form. The ID is passed as a
                    // string, and a result above 0 is reported as success.
                    if (bllNews.Delete(NewId.ToString()) > 0)
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/New/News.aspx|返回新闻列表", 1);
                    }
                    else
                    {
                        PRINOFEN.Web.BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0003", 4);
                    // New offers anonymous access checked by default and every role unchecked, and
                    // it preloads the date field with the current time.
                    LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='0' checked />匿名用户";
                    #region 给表单赋值
                    SourceList<GALVATRA.Model.Roles> roleList1 = bllRoles.GetAllIlist();
                    foreach (GALVATRA.Model.Roles roles in roleList1)
                    {
                        LiNewRole.Text += "<input type='checkbox' name='checkbox1' id='checkbox1' value='" + roles.ID + "' />" + HttpUtility.HtmlEncode(roles.RoleName);
                    }
                    AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(System.DateTime.Now, 0);
                    #endregion
                    break;

            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A fresh model is built rather than the record being loaded, so on Edit every saved field
        // must come from the form controls.
        modelNews = new GALVATRA.Model.News();
        switch (CMD)
        {
            case "New":
                // The permission check is repeated here because the save runs on postback, when
                // Page_Load skips its own checks.
                bllAdmin.CheckIsLogin("LJ0003", 4);
                if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFClassId.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类!");
                modelNews.ClassId = TypeCon.StrToInt(HFClassId.Value);
                // The news row stores its class's ClassPath next to ClassId, both taken from the
                // class chosen in HFClassId.
                modelNews.ClassPath = bllNewClass.GetModel(TypeCon.StrToInt(HFClassId.Value)).ClassPath;
                modelNews.Title = Title_Input.Text;
                modelNews.Plusher = Plusher_Input.Text;
                modelNews.NewSource = NewSource_Input.Text;
                if (IsFirst_Input.Checked) modelNews.IsFirst = 1; else modelNews.IsFirst = 0;
                if (IsShowFont_Input.Checked) modelNews.IsShowFont = 1; else modelNews.IsShowFont = 0;
                if (IsPic_Input.Checked) modelNews.IsPic = 1; else modelNews.IsPic = 0;
                if (IsRec_Input.Checked) modelNews.IsRec = 1; else modelNews.IsRec = 0;
                // All ticked checkbox1 boxes post under one name, for example "0,3". Wrapping that
                // in commas gives ",0,3,", the form the load code searches and splits.
                modelNews.RoleId = "," + GALVATRA.Pager.GALVATRAPage.GetString("checkbox1") + ",";
                modelNews.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelNews.NewContent = NewContent_Input.Value;
                modelNews.NewPic = PhotoUrl_Input.Text;
                modelNews.NewKey = NewKey_Input.Text;
                modelNews.NewDesp = NewDesp_Input.Text;
                modelNews.NewIndexPic = NewIndexPic_Value.Text;
                // A new item starts with NewRcount at 0; the Edit path does not set it.
                modelNews.NewRcount = 0;
                if (DbSession.Default.Save(modelNews) > 0)
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "添加成功！@zh/New/News.aspx|返回新闻列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0003", 8);
                if (GALVATRA.Common.Utils.StrIsNullOrEmpty(HFClassId.Value)) PRINOFEN.Web.BasicPage.AdminMsg(0, "请选择分类!");
                modelNews.ClassId = TypeCon.StrToInt(HFClassId.Value);
                modelNews.ClassPath = bllNewClass.GetModel(TypeCon.StrToInt(HFClassId.Value)).ClassPath;
                modelNews.Title = Title_Input.Text;
                modelNews.Plusher = Plusher_Input.Text;
                modelNews.NewSource = NewSource_Input.Text;
                if (IsFirst_Input.Checked) modelNews.IsFirst = 1; else modelNews.IsFirst = 0;
                if (IsShowFont_Input.Checked) modelNews.IsShowFont = 1; else modelNews.IsShowFont = 0;
                if (IsPic_Input.Checked) modelNews.IsPic = 1; else modelNews.IsPic = 0;
                if (IsRec_Input.Checked) modelNews.IsRec = 1; else modelNews.IsRec = 0;
                modelNews.RoleId = "," + GALVATRA.Pager.GALVATRAPage.GetString("checkbox1") + ",";
                modelNews.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelNews.NewContent = NewContent_Input.Value;
                modelNews.NewPic = PhotoUrl_Input.Text;
                modelNews.NewKey = NewKey_Input.Text;
                modelNews.NewDesp = NewDesp_Input.Text;
                modelNews.NewIndexPic = NewIndexPic_Value.Text;
                // Attach is called only on the Edit path and marks the model as an existing row.
                // Setting ID to NewId next directs the save at that record, and the result is
                // reported as an update.
                modelNews.Attach();
                modelNews.ID = NewId;
                if (DbSession.Default.Save(modelNews) > 0)
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@zh/New/News.aspx|返回新闻列表", 1);
                }
                else
                {
                    PRINOFEN.Web.BasicPage.AdminMsg(0, "更新失败！");
                }
                break;

        }
    }
}
