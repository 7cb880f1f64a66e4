/*
 * Edits or deletes one product class chosen by ProClassID from the query string, with CMD picking
 * the action on first load. The Delete command removes the class along with the entries matched
 * from its path, decrements the parent's child count, shifts the ordering of later classes and
 * clears the class cache. Otherwise the page adds header buttons, builds a breadcrumb from the
 * class path and fills the form. Button1_Click writes the edited fields back to the same row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using DataLayer.Components;
using DataLayer.WebControls;
using MySoft.Data;
using GALVATRA.Caches;

public partial class Admin_zh_Products_AdminEditProClass : AdminPage
{
    #region 声明部分
    GALVATRA_Products bllProducts = new GALVATRA_Products();
    GALVATRA.Model.Products modelProducts = new GALVATRA.Model.Products();
    GALVATRA_ProClass bllProClass = new GALVATRA_ProClass();
    GALVATRA.Model.ProClass modelProClass = new GALVATRA.Model.ProClass();
    /// <summary>
    /// Both values are read when the page object is created; ProClassID falls back to 0 as given.
    /// </summary>
    protected string CMD = GetString("CMD");
    //获得分类ID。
    protected int ProClassID = UrlOper.GetInt("ProClassID", 0);
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0011", (int)PopedomType.删除);
                    {
                        //执行删除操作
                        int parClassNum = 0;
                        modelProClass = bllProClass.GetModel(ProClassID);
                        if (modelProClass != null)
                        {
                            string[] arrLeaf = StringHelper.SplitString(modelProClass.ClassPath, ",");
                            // ClassLeaf indexes into the split ClassPath to pick the segment used
                            // as the id for the lookup and delete.
                            string id = arrLeaf[modelProClass.ClassLeaf.Value];
                            var model = bllProClass.GetLikeList(id);
                            int count = 0;
                            // count is the number of entries GetLikeList matched; the same entries
                            // are then passed one by one to bllProducts.Delete.
                            count = model.Count;
                            bllProClass.Delete(id);
                            foreach (var item in model)
                            {
                                bllProducts.Delete(item.ID);
                            }

                            // Top-level classes have ClassParentId 0 and no parent count to
                            // decrement.
                            if (modelProClass.ClassParentId > 0)
                            {
                                DbSession.Default.Update<GALVATRA.Model.ProClass>(GALVATRA.Model.ProClass._.ClassChildCount, GALVATRA.Model.ProClass._.ClassChildCount - 1, GALVATRA.Model.ProClass._.ID == modelProClass.ClassParentId);
                            }

                            parClassNum += count;

                            // Because parClassNum equals count here, the threshold reduces to the
                            // deleted class's own ClassOrder: with ClassOrder 10 and 3 matched
                            // entries, every class ordered 10 or higher moves down by 3.
                            DbSession.Default.Update<GALVATRA.Model.ProClass>(GALVATRA.Model.ProClass._.ClassOrder, GALVATRA.Model.ProClass._.ClassOrder - count, GALVATRA.Model.ProClass._.ClassOrder >= modelProClass.ClassOrder - parClassNum + count);

                        }
                        // Clears cached class data so list pages see the deletions and new
                        // ordering.
                        bllProClass.ClearCache();
                        BasicPage.AdminMsg(1, "删除成功！@zh/Products/AdminProClass.aspx|返回产品分类列表", 1);
                        break;
                    }
                default:
                    bllAdmin.CheckIsLogin("LJ0011", (int)PopedomType.修改);
                    header1.ButtonPopedom = PopedomType.删除;
                    // The delete button targets this page with CMD=Delete and the same ProClassID,
                    // which runs the branch above.
                    header1.ButtonUrl = "DelData('?CMD=Delete&ProClassID=" + ProClassID + "')";
                    header1.ButtonUrlType = UrlType.提交;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "AdminProClass.aspx";
                    header2.ButtonUrlType = UrlType.转向;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    string sarticleCat = String.Empty;
                    // strNav grows as a comma-wrapped path prefix, such as ",1," then ",1,5,", and
                    // each prefix is looked up as a class path to name one ancestor.
                    string strNav = ",";

                    //绑定分类列表
                    modelProClass = bllProClass.GetModel(ProClassID);
                    if (modelProClass!=null)
                    {
                        sarticleCat += "<a href='AdminProClass.aspx'>产品分类列表</a>>";
                        string[] arrParentId = StringHelper.SplitString(modelProClass.ClassPath, ",");
                        for (int i = 0; i < arrParentId.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(arrParentId[i]))
                            {
                                strNav = strNav + arrParentId[i] + ",";
                                GALVATRA.Model.ProClass model = bllProClass.GetModel(strNav);
                                if (model!=null)
                                {
                                    sarticleCat = sarticleCat + "<a href='AddProClass.aspx?ProClassID=" + model.ID + "'>" + HttpUtility.HtmlEncode(model.ClassName) + "</a>>";
                                    // The entry three below the upper bound of the split path is
                                    // taken as the parent, so its name fills ClassParentName.
                                    if (i == GALVATRAPage.UBound(arrParentId) - 3)
                                        ClassParentName.Text = HttpUtility.HtmlEncode(model.ClassName);
                                }
                            }
                        }
                        // Set after the loop so a top-level class shows the list title as its
                        // parent whatever the loop wrote.
                        if (modelProClass.ClassParentId == 0)
                        {
                            ClassParentName.Text = "产品分类列表";
                        }

                        // Each breadcrumb link ends with '>', so dropping the last character
                        // removes the trailing separator.
                        CatListTitle.Text = sarticleCat.Remove(sarticleCat.Length - 1);
                        ClassName_Input.Text = modelProClass.ClassName;
                        ClassKey_Input.Text = modelProClass.ClassKey;
                        ClassDescp_Input.Text = modelProClass.ClassDescp;
                        ProClassBigPic_Value.Text = modelProClass.PhotoUrl;
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Page_Load checks permissions only on first load, so the postback that saves checks again
        // here.
        bllAdmin.CheckIsLogin("LJ0011", (int)PopedomType.修改);
        modelProClass = new GALVATRA.Model.ProClass();
        modelProClass.ClassName = ClassName_Input.Text.ToString();
        modelProClass.ClassKey = ClassKey_Input.Text.ToString();
        modelProClass.ClassDescp = ClassDescp_Input.Text.ToString();
        modelProClass.PhotoUrl = ProClassBigPic_Value.Text.ToString();
        // Attach and the ID taken from ProClassID point Save at the existing class row; a return
        // above zero counts as success.
        modelProClass.Attach();
        modelProClass.ID = ProClassID;
        if (DbSession.Default.Save<GALVATRA.Model.ProClass>(modelProClass)>0)
        {
            bllProClass.ClearCache();
            BasicPage.AdminMsg(1, "更新成功!@zh/Products/AdminProClass.aspx|返回产品分类列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
}
