/*
 * Admin page for one brand class, chosen by the BrandClassID query value. On the first request,
 * CMD=Delete picks a segment of the class's comma-separated ClassPath and deletes the classes
 * matched by it along with each matched class's brands. It then lowers the parent's child count,
 * shifts ClassOrder values and clears the class cache. Any other CMD shows the edit form with a
 * breadcrumb built from the path. Button1_Click saves the name, key and description and clears the
 * cache on success.
 */
using MySoft.Data;
using DataLayer.Components;
using DataLayer.WebControls;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Model;

public partial class Admin_zh_Brand_AdminEditBrandClass : AdminPage
{
    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected BrandClass modelBrandClass = new BrandClass();
    protected GALVATRA_Brand bllBrand = new GALVATRA_Brand();
    protected Brand modelBrand = new Brand();
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int BrandClassID = UrlOper.GetInt("BrandClassID", 0);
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
                #region 删除
                case "Delete":
                    {
                        // Delete checks against code LJ0048, while the edit view and save use
                        // LJ0039.
                        bllAdmin.CheckIsLogin("LJ0048", 16);
                        int num = 0;
                        modelBrandClass = bllBrandClass.GetModel(BrandClassID);
                        if (modelBrandClass != null)
                        {
                            // ClassLeaf is nullable and .Value needs it set. If the split yields
                            // ["", "3", "7", ""] and ClassLeaf is 2, ClassPath becomes "7".
                            string[] path = StringHelper.SplitString(modelBrandClass.ClassPath, ",");

                            var ClassPath = path[modelBrandClass.ClassLeaf.Value];

                            // The matching classes are fetched before Delete so their IDs are
                            // still at hand for the brand deletions that follow.
                            var getlist = bllBrandClass.GetLikeList(ClassPath);
                            var childClassCount = 0;
                            childClassCount = getlist.Count;
                            bllBrandClass.Delete(ClassPath);
                            foreach (BrandClass classmodel in getlist)
                            {
                                // bllBrand.Delete is given the ID of each matched class.
                                bllBrand.Delete(classmodel.ID);
                            }
                            // A top-level class (ClassParentId 0) has no parent count to adjust.
                            // Otherwise the parent's ClassChildCount drops by exactly 1, whatever
                            // number of classes was removed.
                            if (modelBrandClass.ClassParentId > 0)
                            {
                                DbSession.Default.Update<BrandClass>(BrandClass._.ClassChildCount, BrandClass._.ClassChildCount - 1, BrandClass._.ID == modelBrandClass.ClassParentId);
                            }
                            num += childClassCount;
                            // num starts at 0 and equals childClassCount here, so the filter
                            // reduces to ClassOrder >= the deleted class's order. With order 5 and
                            // 3 matched classes, every row at order 5 or above moves down by 3.
                            DbSession.Default.Update<BrandClass>(BrandClass._.ClassOrder, BrandClass._.ClassOrder - childClassCount, BrandClass._.ClassOrder >= modelBrandClass.ClassOrder - num + childClassCount);
                        }
                        // The cache clear and success message run even when GetModel returned null
                        // and nothing was deleted.
                        bllBrandClass.ClearCache();
                        BasicPage.AdminMsg(1, "删除成功！@zh/Brand/AdminBrandClass.aspx|返回商标分类列表", 1);
                        break;
                    }
                #endregion
                #region 修改
                // Any CMD other than Delete, a missing one included, opens the edit view.
                default:
                    {
                        bllAdmin.CheckIsLogin("LJ0039", 8);
                        header1.ButtonPopedom = PopedomType.Delete; ;
                        header1.ButtonUrl = "DelData('?CMD=Delete&BrandClassID=" + BrandClassID + "')";
                        header1.ButtonUrlType = UrlType.JS;
                        header1.ButtonVisible = true;
                        header1.ButtonName = "分类";
                        HeadMenuWebControls1.ButtonList.Add(header1);

                        header2.ButtonUrl = "AdminBrandClass.aspx";
                        header2.ButtonUrlType = UrlType.NoJS;
                        header2.ButtonVisible = true;
                        header2.ButtonName = "返回";
                        header2.ButtonIcon = "../../images/ICON/back.gif";
                        HeadMenuWebControls1.ButtonList.Add(header2);

                        string catlist_ = string.Empty;
                        // sonclass grows one path segment at a time, for example ",3," then
                        // ",3,7,". Each prefix is looked up as a class to add one breadcrumb link.
                        string sonclass = ",";
                        modelBrandClass = bllBrandClass.GetModel(BrandClassID);
                        if (modelBrandClass != null)
                        {
                            catlist_ = "<a href='" + "AdminBrandClass.aspx" + "'>商标分类列表</a>>";
                            string[] path = StringHelper.SplitString(modelBrandClass.ClassPath, ",");

                            for (int i = 0; i < path.Length; i++)
                            {
                                // Empty segments from the split are skipped, so they neither
                                // extend the prefix nor add a link.
                                if (!Utils.StrIsNullOrEmpty(path[i]))
                                {
                                    sonclass = sonclass + path[i] + ",";
                                    BrandClass cmodel = bllBrandClass.GetModel(sonclass);
                                    if (cmodel != null)
                                    {
                                        catlist_ = catlist_ + "<a href='AddBrandClass.aspx?BrandClassId=" + cmodel.ID + "'>" + HttpUtility.HtmlEncode(cmodel.ClassName) + "</a>>";
                                        // The class found at index UBound(path) - 3 supplies the
                                        // parent name label.
                                        if (i == GALVATRAPage.UBound(path) - 3)
                                            ClassParentName.Text = cmodel.ClassName;
                                    }
                                }
                            }
                            // A top-level class overrides whatever the loop set with the list
                            // title.
                            if (modelBrandClass.ClassParentId == 0)
                            {
                                ClassParentName.Text = "商标分类列表";
                            }
                            // Every appended piece ends with '>', so removing the last character
                            // drops the trailing separator.
                            CatListTitle.Text = catlist_.Remove(catlist_.Length - 1);
                            ClassName_Input.Text = modelBrandClass.ClassName;
                            ClassKey_Input.Text = modelBrandClass.ClassKey;
                            ClassDescp_Input.Text = modelBrandClass.ClassDescp;
                        }
                        break;
                    }
                    #endregion
            }
        }
    }
    /// <summary>
    /// Only the name, key and description are assigned before Attach and the ID, and the cache is
    /// cleared only when Save reports more than zero rows.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0039", 8);
        modelBrandClass = new BrandClass();
        modelBrandClass.ClassName = ClassName_Input.Text;
        modelBrandClass.ClassKey = ClassKey_Input.Text;
        modelBrandClass.ClassDescp = ClassDescp_Input.Text;
        modelBrandClass.Attach();
        modelBrandClass.ID = BrandClassID;
        if (DbSession.Default.Save(modelBrandClass) > 0)
        {
            bllBrandClass.ClearCache();
            BasicPage.AdminMsg(1, "更新成功!@zh/Brand/AdminBrandClass.aspx|返回商标分类列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
}
