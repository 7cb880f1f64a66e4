/*
 * Adds, views, edits and deletes one menu entry, picked by the CMD and MId query-string values.
 * Both values are read into fields when the page object is created, so Page_Load and Button1_Click
 * act on the same command and ID. On first load, Page_Load checks the admin login with a different
 * number for each command, then builds the header buttons and fills the form. A postback runs
 * Button1_Click, which builds a MenuClass from the form, saves it and clears the menu cache. A CMD
 * outside the four handled values leaves the form empty and saves nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DataLayer.Components;
using DataLayer.WebControls;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_SysSetting_Menu_MenuManger : PRINOFEN.Web.AdminPage
{
    PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    PRINOFEN.Web.GALVATRA_MenuClass bllMenuClass = new PRINOFEN.Web.GALVATRA_MenuClass();
    GALVATRA.Model.MenuClass modelMenuClass = new GALVATRA.Model.MenuClass();
    protected void Page_Load(object sender, System.EventArgs e)
    {
        //注册元素样式
        base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack)
        {
            // The switch runs only on the first request; the Delete case acts on a plain GET, with
            // no button press.
            switch (CMD)
            {
                case "New":
                    //添加管理
                    bllAdmin.CheckIsLogin("lj0035", 4);
                    // A new entry starts with both radio buttons checked, which Button1_Click
                    // stores as MState 1 and Mlanguage 1.
                    rdMState.Checked = true;
                    rdlanguage.Checked = true;
                    break;
                case "Delete":
                    //删除管理
                    bllAdmin.CheckIsLogin("lj0035", 16);
                    // Delete returns the number of rows removed, so a missing or zero MId shows
                    // the failure message.
                    if (bllMenuClass.Delete(Mid) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@SysSetting/Menu/MenuList.aspx|返回导航栏目", 1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "List":
                    //查看管理
                    bllAdmin.CheckIsLogin("lj0035", 2);
                    // The view-only mode hides the save button and offers one header button that
                    // links to the same page with CMD=Edit for this MId.
                    PostButton.Visible = false;
                    header1.ButtonPopedom = PopedomType.Modify;
                    header1.ButtonUrl = "?CMD=Edit&MId=" + Mid;
                    header1.ButtonUrlType = UrlType.Href;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "菜单";
                    this.HeadMenuWebControls1.ButtonList.Add(header1);

                    // If GetModel finds no entry for Mid, the inputs stay empty and the radio
                    // buttons keep their markup defaults.
                    modelMenuClass = bllMenuClass.GetModel(Mid);
                    if (modelMenuClass != null)
                    {
                        Title_Input.Text = modelMenuClass.Title;
                        Url_Input.Text = modelMenuClass.Url;
                        HtmlUrl_Input.Text = modelMenuClass.HtmlUrl;
                        if (modelMenuClass.MState == 1)
                        {
                            rdMState.Checked = true;
                        }
                        else rdMState.Checked = false;

                        if (modelMenuClass.Mlanguage == 1)
                            rdlanguage.Checked = true;
                        else rdlanguage.Checked = false;
                    }
                    break;
                case "Edit":
                    //修改管理
                    bllAdmin.CheckIsLogin("lj0035", 8);
                    // Edit mode adds a delete button that calls the client-side DelData function
                    // with the Delete URL, and a back button that returns to List mode for the
                    // same MId.
                    header1.ButtonPopedom = PopedomType.Delete;
                    header1.ButtonUrl = "DelData('?CMD=Delete&MId=" + Mid + "')";
                    header1.ButtonUrlType = UrlType.JsFun;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "菜单";
                    this.HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "?CMD=List&MId=" + Mid;
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    this.HeadMenuWebControls1.ButtonList.Add(header2);

                    modelMenuClass = bllMenuClass.GetModel(Mid);
                    if (modelMenuClass != null)
                    {
                        Title_Input.Text = modelMenuClass.Title;
                        Url_Input.Text = modelMenuClass.Url;
                        HtmlUrl_Input.Text = modelMenuClass.HtmlUrl;
                        if (modelMenuClass.MState == 1)
                        {
                            rdMState.Checked = true;
                        }
                        else rdMState.Checked = false;

                        if (modelMenuClass.Mlanguage == 1)
                            rdlanguage.Checked = true;
                        else rdlanguage.Checked = false;
                    }
                    break;
            }
        }
    }
    #region 变量定义
    /// <summary>
    /// Read once per request when the page object is built, before Page_Load; both handlers switch
    /// on this value.
    /// </summary>
    private string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Falls back to 0 when MId is missing or not an integer.
    /// </summary>
    private int Mid = UrlOper.GetInt("MId", 0);
    #endregion

    #region 按钮头部插入
    /// <summary>
    /// Created with the page and filled in Page_Load only for the List and Edit commands.
    /// </summary>
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    #endregion
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The login check is repeated on postback with the same number that Page_Load used for
        // that command.
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("lj0035", 4);
                //添加
                modelMenuClass = new GALVATRA.Model.MenuClass();
                modelMenuClass.Title = Title_Input.Text;
                modelMenuClass.Url = Url_Input.Text;
                modelMenuClass.HtmlUrl = HtmlUrl_Input.Text;
                if (rdMState.Checked)
                {
                    modelMenuClass.MState = 1;
                }
                else
                {
                    modelMenuClass.MState = 0;
                }
                if (rdlanguage.Checked)
                    modelMenuClass.Mlanguage = 1;
                else modelMenuClass.Mlanguage = 0;
                
                modelMenuClass.Mtype = 0;
                // MSort is set to the largest MSort among all existing rows (WhereClip.All).
                modelMenuClass.MSort = DbSession.Default.Max<MenuClass, int>(MenuClass._.MSort, WhereClip.All);
                if (DbSession.Default.Save(modelMenuClass) > 0)
                {
                    bllMenuClass.ClearCache();
                    BasicPage.AdminMsg(1, "添加成功!@SysSetting/Menu/MenuList.aspx|返回导航栏目", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("lj0035", 8);
                //修改    
                modelMenuClass = new GALVATRA.Model.MenuClass();
                modelMenuClass.Title = Title_Input.Text;
                modelMenuClass.Url = Url_Input.Text;
                modelMenuClass.HtmlUrl = HtmlUrl_Input.Text;
                if (rdMState.Checked)
                {
                    modelMenuClass.MState = 1;
                }
                else
                {
                    modelMenuClass.MState = 0;
                }

                if (rdlanguage.Checked)
                    modelMenuClass.Mlanguage = 1;
                else modelMenuClass.Mlanguage = 0;

                // The entity is attached and then given the query-string ID before Save; Save
                // returning more than 0 is taken as success.
                modelMenuClass.Attach();
                modelMenuClass.ID = Mid;
                if (DbSession.Default.Save(modelMenuClass) > 0)
                {
                    bllMenuClass.ClearCache();
                    BasicPage.AdminMsg(1, "更新成功!@SysSetting/Menu/MenuList.aspx|返回导航栏目", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "更新失败！");
                }
                break;
            default:
                break;
        }
    }
}
