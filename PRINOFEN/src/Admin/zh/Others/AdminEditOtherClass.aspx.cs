/*
 * Views, edits and deletes one other-information class, chosen by OtherClassID, with the action
 * picked by the CMD query value. With CMD=Delete the first load removes the class and the classes
 * found by its path segment, together with their information entries. It also decrements the
 * parent's child count and shifts class ordering. Any other CMD checks browse permission, adds
 * delete and back buttons, builds the breadcrumb and fills the form. Button1_Click writes the
 * edited name, key and description back to the same row, and both save and delete clear the class
 * cache.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Collections.Generic;
using DataLayer.Components;
using DataLayer.WebControls;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;

public partial class Admin_zh_Others_AdminEditOtherClass : AdminPage
{
    protected GALVATRA_OtherInfo bllOtherInfo = new GALVATRA_OtherInfo();
    protected OtherInfo modelOtherInfo = new OtherInfo();
    protected GALVATRA_OtherClass bllOtherClass = new GALVATRA_OtherClass();
    protected OtherClass modelOtherClass = new OtherClass();
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int OtherClassID = UrlOper.GetInt("OtherClassID", 0);
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0016", (int)PopedomType.Del);
                    int OtherInfoCount = 0;
                    modelOtherClass = bllOtherClass.GetModel(OtherClassID);
                    if (!(modelOtherClass == null))
                    {
                        string[] branchs = StringHelper.SplitString(modelOtherClass.ClassPath, ",");
                        // Takes the path entry at index ClassLeaf, the class's depth, as the key
                        // for GetLikeList and Delete.
                        string classPath = branchs[modelOtherClass.ClassLeaf.Value];
                        List<OtherClass> lst = bllOtherClass.GetLikeList(classPath);
                        int deleteCatCount = 0;
                        deleteCatCount = lst.Count;
                        // The matching classes are fetched before the delete so their IDs are
                        // still available for removing their information entries below.
                        bllOtherClass.Delete(classPath);
                        foreach (OtherClass tempmodel in lst)
                        {
                            bllOtherInfo.Delete(tempmodel.ID);
                        }
                        // Only a nested class has a parent to decrement; top-level classes carry
                        // parent ID 0.
                        if (modelOtherClass.ClassParentId > 0)
                        {
                            DbSession.Default.Update<OtherClass>(OtherClass._.ClassChildCount, OtherClass._.ClassChildCount - 1, OtherClass._.ID == modelOtherClass.ClassParentId);
                        }
                        // OtherInfoCount starts at 0, so it now equals deleteCatCount and the
                        // filter below reduces to ClassOrder >= the deleted class's order.
                        // Example: with 3 classes removed and a deleted order of 5, every class
                        // with order 5 or more drops by 3, with no further filter on the table.
                        OtherInfoCount += deleteCatCount;
                        //更改同级，上级节点的排序值
                        DbSession.Default.Update<OtherClass>(OtherClass._.ClassOrder, OtherClass._.ClassOrder - (deleteCatCount), OtherClass._.ClassOrder >= modelOtherClass.ClassOrder - OtherInfoCount + deleteCatCount);
                    }
                    // The cache is cleared and success is reported even when no class with
                    // OtherClassID was found.
                    bllOtherClass.ClearCache();
                    AdminMsg(1, "删除成功！@zh/Others/AdminOtherClass.aspx|返回其他信息分类列表", 1);
                    break;

                default:
                    bllAdmin.CheckIsLogin("LJ0016", (int)PopedomType.Browse);
                    header1.ButtonPopedom = PopedomType.Del;
                    // Passes DelData a query string that selects the Delete case above for this
                    // class.
                    header1.ButtonUrl = "DelData('?CMD=Delete&OtherClassID=" + OtherClassID + "')";
                    header1.ButtonUrlType = UrlType.JS;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "AdminOtherClass.aspx";
                    header2.ButtonUrlType = UrlType.Href;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    string TempStr = string.Empty;
                    string TempPath = ",";
                    modelOtherClass = bllOtherClass.GetModel(OtherClassID);
                    if (!(modelOtherClass == null))
                    {
                        TempStr = "<a href='AdminOtherClass.aspx'>其他信息分类列表</a>>";
                        string[] temppath = StringHelper.SplitString(modelOtherClass.ClassPath, ",");
                        for (int i = 0; i < temppath.Length; i++)
                        {
                            if (!(Utils.StrIsNullOrEmpty(temppath[i])))
                            {
                                TempPath = TempPath + temppath[i] + ",";
                                OtherClass modelOtherTempClass = bllOtherClass.GetModel(TempPath);
                                if (!(modelOtherTempClass == null))
                                {
                                    TempStr = TempStr + "<a href='AddOtherClass.aspx?OtherClassID=" + modelOtherTempClass.ID + "'>" + HttpUtility.HtmlEncode(modelOtherTempClass.ClassName) + "</a>>";
                                    // Labels as the parent the entry found at index
                                    // UBound(temppath) - 3; a top-level class gets the list title
                                    // instead, just below.
                                    if (i == GALVATRAPage.UBound(temppath) - 3) ClassParentName.Text = modelOtherTempClass.ClassName;
                                }
                            }
                        }
                        if (modelOtherClass.ClassParentId == 0)
                        {
                            ClassParentName.Text = "其他信息分类列表";
                        }
                        // Drops the trailing '>' left by the last link.
                        CatListTitle.Text = TempStr.Remove(TempStr.Length - 1);
                        ClassName_Input.Text = modelOtherClass.ClassName;
                        ClassKey_Input.Text = modelOtherClass.ClassKey;
                        ClassDescp_Input.Text = modelOtherClass.ClassDescp;
                    }
                    break;
            }
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Page_Load checks nothing on postback, so the edit permission is checked here.
        bllAdmin.CheckIsLogin("LJ0016", (int)PopedomType.Edit);
        // Only name, key and description are assigned; the object is then attached and keyed by
        // OtherClassID so Save writes to that existing row, while path, depth, parent and order
        // are not assigned here.
        modelOtherClass = new OtherClass();
        modelOtherClass.ClassName = ClassName_Input.Text;
        modelOtherClass.ClassKey = ClassKey_Input.Text;
        modelOtherClass.ClassDescp = ClassDescp_Input.Text;
        modelOtherClass.Attach();
        modelOtherClass.ID = OtherClassID;
        if (DbSession.Default.Save(modelOtherClass) > 0)
        {
            bllOtherClass.ClearCache();
            AdminMsg(1, "更新成功!@zh/Others/AdminOtherClass.aspx|返回其他信息分类列表", 1);
        }
        else
        {
            AdminMsg(0, "更新失败！");
        }

    }
}
