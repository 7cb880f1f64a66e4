/*
 * Handles one About record, chosen by the query values CMD and IDX. On the first request, "New"
 * presets the date and group. "Delete" removes record IDX and clears the cache. "List" shows the
 * record with the save button hidden. "Edit" fills the form for saving. Each case calls
 * CheckIsLogin under "LJ0020" at its own permission level and adds its own header buttons. On
 * submit, Button1_Click inserts a new record or updates record IDX and clears the cache. When
 * IsHtml is "1", it also rebuilds the record's static file from its template, with LabelParse.Id
 * set to the record's ID during rendering.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Model;
using System.IO;
using System.Collections.Generic;
using GALVATRA.TemplateAction;
using MySoft.Data;
using DataLayer.Components;
using DataLayer.WebControls;

public partial class Admin_zh_Abouts_AdminEditAbouts : AdminPage
{
    #region Propertys
    //读取页面特定的传值字段
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    /// <summary>
    /// IDX is 0 when absent. The Delete, List and Edit cases and the Edit save all use it as the
    /// record ID.
    /// </summary>
    protected int IDX = UrlOper.GetInt("IDX", 0);
    #endregion
    protected GALVATRA_Abouts bllAbouts = new GALVATRA_Abouts();
    protected Abouts modelAbouts = new Abouts();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();//权限管理
    /// <summary>
    /// bllSystemData.IsHtml is compared with the string "1" to decide whether a static file is
    /// required and generated.
    /// </summary>
    protected GALVATRA_SystemData bllSystemData = new GALVATRA_SystemData();
    //头部定义
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    /// <summary>
    /// Each case adds header1 and/or header2 to HeadMenuWebControls1.ButtonList, so the header
    /// shows only the buttons of the chosen command.
    /// </summary>
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!this.IsPostBack)
        {
            #region New
            // CMD is matched case-sensitively. A value matching no case leaves the form empty and
            // adds no header buttons.
            switch (CMD)
            {
                        case "New":
                            // The rights check runs before any work, and each case checks a
                            // different PopedomType under the same code.
                            bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Add);
                            #region 头部按扭
                            header2.ButtonUrl = "AdminAbouts.aspx";
                            header2.ButtonUrlType = UrlType.None;
                            header2.ButtonVisible = true;
                            header2.ButtonName = "返回";
                            HeadMenuWebControls1.ButtonList.Add(header2);
                            #endregion
                            //初始值
                            AddDate_Input.Text = DTime.FormatDate(GALVATRA.Pager.GALVATRAPage.Now(),0);
                            // The group defaults to "0", which TypeCon.StrToInt turns back into 0
                            // on save.
                            Group_Input.Text = "0";
                   break;
                case "Delete":
                            bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Del);
                            // Delete runs on a plain request, not a postback. Rows whose ID equals
                            // IDX are removed, and a count above zero counts as success.
                            if (DbSession.Default.Delete<Abouts>(Abouts._.ID == IDX) > 0)//执行删除操作
                            {
                                #region 删除缓存
                                // The cache is cleared only after rows were actually deleted.
                                bllAbouts.ClearCache();
                                #endregion
                                BasicPage.AdminMsg(1, "删除成功!@zh/Abouts/AdminAbouts.aspx|返回企业简介列表", 1);
                            }
                            else
                            {
                                BasicPage.AdminMsg(0, "删除失败！");
                            }
                    break;
                case "List":
                            bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.List);
                            #region 头部按扭
                            header1.ButtonPopedom = PopedomType.Edit;
                            // A relative query on this page, for example IDX 5 gives
                            // "?CMD=Edit&IDX=5", which opens the Edit case.
                            header1.ButtonUrl = "?CMD=Edit&IDX=" + IDX;
                            header1.ButtonUrlType = UrlType.None;
                            header1.ButtonVisible = true;
                            header1.ButtonName = "企业简介";
                            HeadMenuWebControls1.ButtonList.Add(header1);
                            //---------
                            header2.ButtonUrl = "AdminAbouts.aspx";
                            header2.ButtonUrlType = UrlType.None;
                            header2.ButtonVisible = true;
                            header2.ButtonName = "返回";
                            header2.ButtonIcon = "../../images/ICON/back.gif";
                            HeadMenuWebControls1.ButtonList.Add(header2);
                            #endregion
                            // Hiding the save button makes this view read-only, because
                            // Button1_Click is never raised from it.
                            PostButton.Visible = false;
                            modelAbouts = bllAbouts.GetModel(IDX);
                            if (modelAbouts != null)
                            {
                                Title_Input.Text = modelAbouts.Title;//标题
                                // AddDate is nullable, and reading Value requires the record to
                                // have a stored date.
                                AddDate_Input.Text = DTime.FormatDate(modelAbouts.AddDate.Value,0);//发布时间
                                AContent_Iput.Value = modelAbouts.AContent;//简介内容
                                FileName_Input.Text = modelAbouts.FileName;//静态文件名
                                Group_Input.Text = modelAbouts.Group.ToString();//所属分组
                                TemPlate_Input.Text = modelAbouts.TemPlate;//模板
                                AboutBigPic_Value.Text = modelAbouts.PicPath;//企业大图
                            }
                   break;
                case "Edit":
                            bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Edit);
                            #region 头部按扭
                            header1.ButtonPopedom = PopedomType.Del;
                            // With UrlType.Script the URL is a script call, for example
                            // DelData('?CMD=Delete&IDX=5'). Its argument is the query string that
                            // selects the Delete case.
                            header1.ButtonUrl = "DelData('?CMD=Delete&IDX=" + IDX + "')";
                            header1.ButtonUrlType = UrlType.Script;
                            header1.ButtonVisible = true;
                            header1.ButtonName = "企业简介";
                            HeadMenuWebControls1.ButtonList.Add(header1);
                            //---------
                            header2.ButtonUrl = "AdminAbouts.aspx";
                            header2.ButtonUrlType = UrlType.None;
                            header2.ButtonVisible = true;
                            header2.ButtonName = "返回";
                            header2.ButtonIcon = "../../images/ICON/back.gif";
                            HeadMenuWebControls1.ButtonList.Add(header2);
                            #endregion
                            modelAbouts = bllAbouts.GetModel(IDX);
                            if (modelAbouts != null)
                            {
                                Title_Input.Text = modelAbouts.Title;//标题
                                AddDate_Input.Text = DTime.FormatDate(modelAbouts.AddDate.Value,0);//发布时间
                                AContent_Iput.Value = modelAbouts.AContent;//简介内容
                                FileName_Input.Text = modelAbouts.FileName;//静态文件名
                                Group_Input.Text = modelAbouts.Group.ToString();//所属分组
                                TemPlate_Input.Text = modelAbouts.TemPlate;//模板
                                AboutBigPic_Value.Text = modelAbouts.PicPath;//企业大图
                            }
                    break;
            }
            #endregion
        }
    }

    //添加或编辑操作
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A file name and a template are required only when static generation is on, because both
        // feed the file path and the template path below.
        if (bllSystemData.IsHtml == "1")
        {
            if (Utils.StrIsNullOrEmpty(FileName_Input.Text.Trim()))
                BasicPage.AdminMsg(0, "静态文件名不能为空!");
            if (Utils.StrIsNullOrEmpty(TemPlate_Input.Text.Trim()))
                BasicPage.AdminMsg(0, "模板文件名不能为空!");
        }

        // The CMD field is read from the query again on the postback, so the save follows the same
        // command as the page that was shown.
        switch (CMD)
        {
            case "New"://添加操作
                // The rights check is repeated on the postback, at the Add level for inserts.
                bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Add);
                #region modelAbouts
                modelAbouts = new Abouts();
                modelAbouts.Title = Title_Input.Text;
                modelAbouts.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelAbouts.AContent = AContent_Iput.Value;
                // The new record is ordered after all existing ones, for example a current maximum
                // AOrder of 7 gives 8.
                modelAbouts.AOrder = DbSession.Default.Max<Abouts,int>(Abouts._.AOrder,WhereClip.All)+1;
                modelAbouts.Group = TypeCon.StrToInt(Group_Input.Text);
                modelAbouts.FileName = FileName_Input.Text;
                modelAbouts.TemPlate = TemPlate_Input.Text;
                // Only inserts set Hits and AOrder. The Edit branch leaves both unset on its
                // model.
                modelAbouts.Hits = 0;
                modelAbouts.PicPath = AboutBigPic_Value.Text;
                #endregion

                if (DbSession.Default.Save(modelAbouts) > 0)
                {
                    #region 删除缓存
                    // The cache is cleared right after a successful save, before the file is
                    // generated.
                    bllAbouts.ClearCache();
                    #endregion
                    if (bllSystemData.IsHtml == "1")
                    {
                        //计算服务器路径
                        string path = modelAbouts.FileName;
                        // For example "about/intro.html" becomes "/about/intro.html", which
                        // MapPath turns into a physical path.
                        if (!path.StartsWith("/")) path = "/" + path;
                        path = HttpContext.Current.Server.MapPath(path);

                        //模板路径
                        string tPath = "zh/" + modelAbouts.TemPlate;


                        //包含路径的目录
                        if (FileSystemObject.IsExist(path, FsoMethod.File))
                        {
                            // Any old file at the target path is deleted before the new content is
                            // written.
                            FileSystemObject.Delete(path, FsoMethod.File);
                        }

                        string content = string.Empty;
                        //修改Label记录编号
                        LabelParse.Id = modelAbouts.ID;
                        Common.GALVATRA_PageContent(ref content, tPath);
                        FileSystemObject.WriteFile(path, content);
                        // LabelParse.Id is set back to 0 so later renders do not use this record's
                        // ID.
                        LabelParse.Id = 0;
                    }
                    // The text after "@" holds path and label pairs separated by "|": back to the
                    // list, edit this record, or add another.
                    BasicPage.AdminMsg(1, "添加成功!@zh/Abouts/AdminAbouts.aspx|返回企业简介列表|zh/Abouts/AdminEditAbouts.aspx?CMD=Edit&IDX=" + modelAbouts.ID + "|修改该企业信息|zh/Abouts/AdminEditAbouts.aspx?CMD=New|继续添加企业信息", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0020", (int)PopedomType.Edit);
                #region modelAbouts
                modelAbouts = new GALVATRA.Model.Abouts();
                modelAbouts.Title = Title_Input.Text;
                modelAbouts.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelAbouts.AContent = AContent_Iput.Value;
                modelAbouts.FileName = FileName_Input.Text;
                modelAbouts.Group = TypeCon.StrToInt(Group_Input.Text);
                modelAbouts.TemPlate = TemPlate_Input.Text;
                modelAbouts.PicPath = AboutBigPic_Value.Text;
                // Attach is called and then the ID is set to IDX, so the save updates the existing
                // record IDX.
                modelAbouts.Attach();
                modelAbouts.ID = IDX;
                #endregion
                if (DbSession.Default.Save(modelAbouts) > 0)
                {
                    #region 删除缓存
                    bllAbouts.ClearCache();
                    #endregion
                    if (bllSystemData.IsHtml == "1")
                    {
                        //计算服务器路径
                        string path = modelAbouts.FileName;
                        if (!path.StartsWith("/")) path = "/" + path;
                        path = HttpContext.Current.Server.MapPath(path);

                        //模板路径
                        string tPath = "zh/" + modelAbouts.TemPlate;


                        //包含路径的目录
                        if (FileSystemObject.IsExist(path, FsoMethod.File))
                        {
                            FileSystemObject.Delete(path, FsoMethod.File);
                        }

                        string content = string.Empty;
                        //修改Label记录编号
                        LabelParse.Id = modelAbouts.ID;
                        Common.GALVATRA_PageContent(ref content, tPath);
                        FileSystemObject.WriteFile(path, content);
                        LabelParse.Id = 0;
                    }
                    // Here the edit link is built from IDX in the query rather than from the saved
                    // model.
                    BasicPage.AdminMsg(1, "添加成功!@zh/Abouts/AdminAbouts.aspx|返回企业简介列表|zh/Abouts/AdminEditAbouts.aspx?CMD=Edit&IDX=" + IDX + "|修改该企业信息|zh/Abouts/AdminEditAbouts.aspx?CMD=New|继续添加企业信息", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
        }
    }
}
