/*
 * Adds an English product class, either at the top level or as a child of the class named by
 * ProClassID in the query string. On the first load, Page_Load checks the Add right, adds a back
 * button and builds a breadcrumb by walking the parent's stored path. It also puts the parent ID
 * in the hidden field HFClassID. On submit, Button1_Click reads that hidden field to find the
 * parent and fills a new model with level, path, order and the form fields. It then raises the
 * parent's child count, saves the new class and clears the class cache.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;
namespace PRINOFEN.Web
{
    public partial class Admin_en_Products_EnAddProClass : AdminPage
    {

        protected GALVATRA_EnProClass bllEnProClass = new GALVATRA_EnProClass();
        protected GALVATRA.Model.EnProClass modelEnProClass = new GALVATRA.Model.EnProClass();
        /// <summary>
        /// Parent class ID from the query string; 0 means a top-level class is being added, and any
        /// other value is the class to add under.
        /// </summary>
        protected int ProClassID = UrlOper.GetInt("ProClassID", 0);
        /// <summary>
        /// Header button that is filled on the first load and added to the menu control, linking
        /// back to the class list.
        /// </summary>
        private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
        protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

        protected void Page_Load(object sender, EventArgs e)
        {
            Admin_CSSOrJS();
            // Login and the Add right for this permission code are checked before anything else,
            // on every request including postbacks.
            bllAdmin.CheckIsLogin("LJ0012", Popedom.Add);
            if (!Page.IsPostBack)
            {
                //标题按钮
                header2.ButtonUrl = "EnAdminProClass.aspx";
                header2.ButtonUrlType = DataLayer.Components.UrlType.Relative;
                header2.ButtonVisible = true;
                header2.ButtonName = "返回";
                header2.ButtonIcon = "../../images/ICON/back.gif";
                HeadMenuWebControls1.ButtonList.Add(header2);

                if (ProClassID == 0)
                {//添加顶级分类
                    CatListTitle.Text = "<a href='EnAdminProClass.aspx'>分类列表</a>";
                    ClassParentName.Text = "产品分类列表";
                }
                else
                {//添加子分类
                    string CatList = string.Empty;

                    string strPath = ",";

                    // Loads the parent; if it is not found, the breadcrumb, labels and hidden
                    // field are left as they are.
                    modelEnProClass = bllEnProClass.GetModel(ProClassID);
                    if (modelEnProClass != null)
                    {
                        CatList = "<a href='EnAdminProClass.aspx'>产品分类列表</a>>";

                        // Paths are stored as comma-wrapped segments such as ",A,B,", so splitting
                        // yields empty items at both ends, which the check below skips.
                        string[] EnClassPaths = StringHelper.SplitString(modelEnProClass.EnClassPath, ",");
                        for (int i = 0; i < EnClassPaths.Length; i++)
                        {
                            if (!Utils.StrIsNullOrEmpty(EnClassPaths[i]))
                            {
                                // strPath grows by one segment per pass, first ",A," and then
                                // ",A,B,". Each prefix is passed to GetModel, so every ancestor
                                // and finally the parent itself can add a link.
                                strPath = strPath + EnClassPaths[i] + ",";
                                GALVATRA.Model.EnProClass pm = bllEnProClass.GetModel(strPath);
                                if (pm != null)
                                    CatList = CatList + "<a href='EnAddProClass.aspx?ProClassID=" + pm.ID + "'>" + HttpUtility.HtmlEncode(pm.EnClassName) + "</a>>";

                            }
                        }
                        //去掉最后一个">"号
                        if (modelEnProClass.EnClassParentId == 0)
                        {
                            ClassParentName.Text = "产品分类列表";
                        }
                        CatListTitle.Text = CatList.Remove(CatList.Length - 1);
                        // The parent ID is kept in the hidden field so Button1_Click can read it
                        // on postback.
                        HFClassID.Value = modelEnProClass.ID.ToString();
                        ClassParentName.Text = HttpUtility.HtmlEncode(modelEnProClass.EnClassName);
                    }
                }
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // A fresh model is filled field by field below and inserted by Save.
            modelEnProClass = new GALVATRA.Model.EnProClass();

            //判断是否为添加顶级分类.
            if (ProClassID == 0)
            {
                // With no parent ID in the hidden field this is a true root: parent 0, level 1 and
                // a path of one segment.
                if (HFClassID.Value == "")
                {
                    //插入根节点
                    modelEnProClass.EnClassParentId = 0;
                    modelEnProClass.EnClassLeaf = 1;
                    // The segment is built from the current year, month, day, hour, minute, second
                    // and millisecond parts. The path ends with a comma so a child can append its
                    // own segment directly.
                    modelEnProClass.EnClassPath = "," + DateTime.Now.Year + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";

                    // A new root goes after every existing class, subclasses included: its order
                    // is the largest EnClassOrder plus 1.
                    modelEnProClass.EnClassOrder = DbSession.Default.Max<GALVATRA.Model.EnProClass, int>(GALVATRA.Model.EnProClass._.EnClassOrder, WhereClip.All) + 1;
                }
                else
                {
                    // A parent ID in the hidden field turns this into a child insert under that
                    // class, built the same way as the else branch below.
                    GALVATRA.Model.EnProClass modelProClass = bllEnProClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                    // If the parent is found, the new class is one level deeper than it (a child
                    // of a level 1 root gets 2) and its path is the parent's path plus a new
                    // segment; if not, level and path keep their model defaults.
                    if (modelProClass != null)
                    {
                        //更改叶子数
                        modelEnProClass.EnClassLeaf = modelProClass.EnClassLeaf + 1;
                        //更改路径值
                        modelEnProClass.EnClassPath = modelProClass.EnClassPath + DateTime.Now.Year + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";

                    }

                    modelEnProClass.EnClassParentId = TypeCon.StrToInt(HFClassID.Value);

                    // The order value comes from GetClassOrder for the parent ID.
                    modelEnProClass.EnClassOrder = bllEnProClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
                }
                // The new class starts with no children; its name, key, description and image come
                // straight from the form fields.
                modelEnProClass.EnClassChildCount = 0;//初始化子类别数
                modelEnProClass.EnClassName = ClassName_Input.Text;
                modelEnProClass.EnClassKey = ClassKey_Input.Text;
                modelEnProClass.EnClassDescp = ClassDescp_Input.Text;
                modelEnProClass.EnPhotoUrl = ProClassBigPic_Value.Text;

                // The parent's child count is raised by 1 in the database as its own statement,
                // before the new class is saved.
                DbSession.Default.Update<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassChildCount, GALVATRA.Model.EnProClass._.EnClassChildCount + 1, GALVATRA.Model.EnProClass._.ID == HFClassID.Value);
               
                //返回插入后的ID
                if (DbSession.Default.Save(modelEnProClass) > 0)
                {
                    // The class cache is cleared only after a successful save, so later reads pick
                    // up the new class.
                    bllEnProClass.ClearCache();
                    BasicPage.AdminMsg(1, "添加成功！@en/Products/EnAdminProClass.aspx|返回产品分类列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
            }
            else
            {
                //添加子分类
                //更新当前父分类叶子数
                GALVATRA.Model.EnProClass modelProClass = bllEnProClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                // Same child insert as above, with the parent ID taken from the hidden field that
                // Page_Load filled; a missing parent leaves level and path at their defaults.
                if (modelProClass != null)
                {
                    //更改叶子数
                    modelEnProClass.EnClassLeaf = modelProClass.EnClassLeaf + 1;
                    //更改路径值
                    modelEnProClass.EnClassPath = modelProClass.EnClassPath + DateTime.Now.Year + IntParser.Add0(DateTime.Now.Month.ToString()) + IntParser.Add0(DateTime.Now.Day.ToString()) + IntParser.Add0(DateTime.Now.Hour.ToString()) + IntParser.Add0(DateTime.Now.Minute.ToString()) + IntParser.Add0(DateTime.Now.Second.ToString()) + GALVATRAPage.Left(DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(DateTime.Now.Millisecond.ToString(), 5) + ",";

                }
                modelEnProClass.EnClassParentId = TypeCon.StrToInt(HFClassID.Value);
                modelEnProClass.EnClassOrder = bllEnProClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
                modelEnProClass.EnClassChildCount = 0;//初始化子类别数
                modelEnProClass.EnClassName = ClassName_Input.Text;
                modelEnProClass.EnClassKey = ClassKey_Input.Text;
                modelEnProClass.EnClassDescp = ClassDescp_Input.Text;
                modelEnProClass.EnPhotoUrl = ProClassBigPic_Value.Text;

                DbSession.Default.Update<GALVATRA.Model.EnProClass>(GALVATRA.Model.EnProClass._.EnClassChildCount, (GALVATRA.Model.EnProClass._.EnClassChildCount + 1), GALVATRA.Model.EnProClass._.ID == HFClassID.Value);

                //返回插入后的ID
                if (DbSession.Default.Save(modelEnProClass) > 0)
                {
                    bllEnProClass.ClearCache();
                    BasicPage.AdminMsg(1, "添加成功！@en/Products/EnAdminProClass.aspx|返回产品分类列表", 1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
            }
        }
    }
}
