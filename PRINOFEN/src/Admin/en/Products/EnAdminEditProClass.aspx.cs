/*
 * Edits or deletes one English product category chosen by ProClassID, depending on the CMD value
 * read when the page is built. On first load with CMD "Delete", it deletes the category and the
 * categories matched by its path segment. It passes each matched category's ID to the product
 * delete, adjusts the parent's child count and the order values, clears the category cache and
 * shows a message. Otherwise it adds a delete button that reloads this page with CMD=Delete,
 * builds a breadcrumb from the category path and fills the form. Button1_Click saves the edited
 * name, key, description and picture back under the same ID.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using GALVATRA.Common;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Model;
using System.Text;
using System.Collections.Generic;
using DataLayer.WebControls;
using DataLayer.Components;

public partial class Admin_en_Products_EnAdminEditProClass : PRINOFEN.Web.AdminPage
{
    #region 初始化变量
    protected PRINOFEN.Web.GALVATRA_EnProducts bllEnProducts = new PRINOFEN.Web.GALVATRA_EnProducts();
    protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();
    protected PRINOFEN.Web.GALVATRA_EnProClass bllEnProClass = new PRINOFEN.Web.GALVATRA_EnProClass();
    protected GALVATRA.Model.EnProClass modelEnProClass = new GALVATRA.Model.EnProClass();
    /// <summary>
    /// CMD and ProClassID are read once, when the page object is created; ProClassID uses 0 as its
    /// given default.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int ProClassID = UrlOper.GetInt("ProClassID", 0);
    private HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    private HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {

            // The switch runs only on first load, so on a postback from Button1 the form keeps the
            // values as typed instead of being refilled from the stored category before the click
            // handler reads them.
            switch (CMD)
            {
                case "Delete":
                    //检查是否有删除产品栏目权限
                    bllAdmin.CheckIsLogin("LJ0012", 16);
                    int ProductCount=0;
                    modelEnProClass = bllEnProClass.GetModel(ProClassID);
                    // When no category has this ID, the delete steps are skipped, but the cache is
                    // still cleared and the success message is still shown.
                    if (modelEnProClass != null)
                    {
                        string[] catamatch = StringHelper.SplitString(modelEnProClass.EnClassPath, ",");
                        // The leaf value is used as an index into the split path, so EnClassLeaf
                        // must hold a value that lies within the split array. The segment at that
                        // index is the key both for listing the matched categories and for the
                        // delete.
                        int j = modelEnProClass.EnClassLeaf.Value;
                        string ClassStr = catamatch[j];
                        // The matching list is fetched before Delete runs, so the matched
                        // categories can still be walked in the loop below and counted in l.
                        MySoft.Data.SourceList<GALVATRA.Model.EnProClass> templatelist = bllEnProClass.GetLikeList(ClassStr);
                        int l = 0;
                        l = templatelist.Count;
                        bllEnProClass.Delete(ClassStr);
                        foreach (GALVATRA.Model.EnProClass Item in templatelist)
                        {
                            // Each matched category's ID is handed to the product delete.
                            bllEnProducts.Delete(Item.ID);
                        }

                        //选择删除时父栏目子栏目数减1
                        if (modelEnProClass.EnClassParentId > 0)
                        {
                            // The decrement is done in the database with one update, and only when
                            // this category has a parent.
                            MySoft.Data.DbSession.Default.Update<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassChildCount, GALVATRA.Model.EnProClass._.EnClassChildCount - 1, GALVATRA.Model.EnProClass._.ID == modelEnProClass.EnClassParentId);
                        }
                        ProductCount += l;
                        //栏目选择删除后更改后面栏目的栏目排序-删除数
                        MySoft.Data.DbSession.Default.Update<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassOrder, GALVATRA.Model.EnProClass._.EnClassOrder - l, GALVATRA.Model.EnProClass._.EnClassOrder >= modelEnProClass.EnClassOrder - ProductCount + l);
                    }
                    // The cache is cleared after the database changes, so later category reads see
                    // them.
                    bllEnProClass.ClearCache();
                    BasicPage.AdminMsg(1, "删除成功！@en/Products/EnAdminProClass.aspx|返回产品分类列表", 1);
                    break;
                default:
                    bllAdmin.CheckIsLogin("LJ0012", 8);
                    header1.ButtonPopedom = PopedomType.Delete;
                    // The button runs the DelData script with a URL that reloads this page into
                    // the Delete branch for the same ProClassID.
                    header1.ButtonUrl = "DelData('?CMD=Delete&ProClassID=" + ProClassID + "')";
                    header1.ButtonUrlType = UrlType.Script;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "EnAdminProClass.aspx";
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    string snavigator = string.Empty;
                    // classpath grows one segment at a time from its leading comma; segments a and
                    // b give ",a," and then ",a,b,". Each prefix is looked up as a category path,
                    // giving one breadcrumb link per level.
                    string classpath = ",";
                    modelEnProClass = bllEnProClass.GetModel(ProClassID);
                    if (modelEnProClass != null)
                    {
                        snavigator += "<a href='EnAdminProClass.aspx'>产品分类列表</a>>";
                        string[] catamatch = StringHelper.SplitString(modelEnProClass.EnClassPath, ",");
                        for (int i = 0; i < catamatch.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(catamatch[i]))
                            {
                                classpath += catamatch[i] + ",";
                                GALVATRA.Model.EnProClass catamodel = bllEnProClass.GetModel(classpath);
                                if (catamodel != null)
                                {
                                    snavigator += "<a href='EnAddProClass.aspx?ProClassID=" + catamodel.ID + "'>" + HttpUtility.HtmlEncode(catamodel.EnClassName) + "</a>>";
                                    // Takes the segment three below the upper bound (the length) as the
                                    // parent: the path has empty entries at both ends and ends with the category.
                                    if (i == GALVATRAPage.UBound(catamatch) - 3)
                                        ClassParentName.Text = HttpUtility.HtmlEncode(catamodel.EnClassName);
                                }
                            }
                        }
                        // A top-level category has no parent segment, so the parent label becomes
                        // the list heading, overriding anything the loop set.
                        if (modelEnProClass.EnClassParentId == 0)
                        {
                            ClassParentName.Text = "产品分类列表";
                        }
                        // This drops the trailing '>' left after the last breadcrumb link.
                        CatListTitle.Text = snavigator.Remove(snavigator.Length - 1);
                        ClassName_Input.Text = modelEnProClass.EnClassName;
                        ClassKey_Input.Text = modelEnProClass.EnClassKey;
                        ClassDescp_Input.Text = modelEnProClass.EnClassDescp;
                        ProClassBigPic_Value.Text = modelEnProClass.EnPhotoUrl;
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0012", 8);
        // A fresh model is built from the form inputs rather than from the stored row, then given
        // ProClassID as its ID and saved. A Save result above zero counts as success and clears
        // the cache.
        modelEnProClass = new EnProClass();
        modelEnProClass.EnClassName = ClassName_Input.Text;
        modelEnProClass.EnClassKey = ClassKey_Input.Text;
        modelEnProClass.EnClassDescp = ClassDescp_Input.Text;
        modelEnProClass.Attach();
        modelEnProClass.ID= ProClassID;
        modelEnProClass.EnPhotoUrl = ProClassBigPic_Value.Text;
        if (MySoft.Data.DbSession.Default.Save(modelEnProClass) > 0)
        {
            bllEnProClass.ClearCache();
            BasicPage.AdminMsg(1, "更新成功!@en/Products/EnAdminProClass.aspx|返回产品分类列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
}
