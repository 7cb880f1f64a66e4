/*
 * Edits or deletes one download class chosen by DownClassID from the query string. On the first
 * request, CMD "Delete" does several things in turn: it removes the class and the classes matched
 * by its path, calls bllDowns.Delete for each matched class, lowers the parent's child count and
 * shifts later ClassOrder values down. Any other CMD adds the header buttons, builds a breadcrumb
 * of links by walking the class path, and fills the form. Button1_Click saves only the name, key
 * and description to the row with that ID. Both write paths clear the class cache.
 */
using System;
using GALVATRA.Pager;
using GALVATRA.Common;
using System.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using System.Collections.Generic;
using System.Data.Common;
using DataLayer.Components;
using System.Text;
using System.Web;
using MySoft.Data;

public partial class Admin_zh_Down_AdminEditDownClass : AdminPage
{
    protected GALVATRA_DownClass bllDownClass = new GALVATRA_DownClass();
    protected GALVATRA.Model.DownClass modelDownClass = new GALVATRA.Model.DownClass();
    protected GALVATRA_Downs bllDowns = new GALVATRA_Downs();
    protected GALVATRA.Model.Downs modelDowns = new GALVATRA.Model.Downs();

    /// <summary>
    /// Both values are read from the request when the page object is created; DownClassID uses the
    /// default 0 given here when GetInt finds no usable value.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int DownClassID = UrlOper.GetInt("DownClassID", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack)
        {
            switch (CMD)
            {
                #region 删除分类
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0006", (int)PopedomType.Delete); //操作权限验证
                    int iDeleteClassCount = 0;
                    modelDownClass = bllDownClass.GetModel(DownClassID);

                    //如果父分类不存在则不操作
                    if (modelDownClass != null)
                    {
                        //获取当前分类路径含子类
                        string[] ClassPath = StringHelper.SplitString(modelDownClass.ClassPath, ",");
                        // ClassLeaf is used as an index into the split path. The chosen segment is
                        // the pattern passed to both GetLikeList and Delete, so the classes
                        // counted here are matched by the same pattern that Delete receives.
                        string strClassPath = ClassPath[(int)modelDownClass.ClassLeaf];

                        //获取当前分类路径，模糊类型
                        SourceList<GALVATRA.Model.DownClass> collDownClass = bllDownClass.GetLikeList(strClassPath);
                        // The count is taken before Delete runs, and it later drives the
                        // ClassOrder shift.
                        int iClassCount = collDownClass.Count;
                        bllDownClass.Delete(strClassPath);
                        // bllDowns.Delete receives each matched class's ID.
                        foreach (GALVATRA.Model.DownClass modles in collDownClass)
                        {
                            bllDowns.Delete(modles.ID);
                        }

                        //更新父分类的子分类数(-1)
                        if (modelDownClass.ClassParentId > 0)
                        {
                            // A single UPDATE lowers the parent's ClassChildCount by one; a
                            // top-level class (ClassParentId 0) has no parent row to adjust.
                            DbSession.Default.Update<GALVATRA.Model.DownClass>(GALVATRA.Model.DownClass._.ClassChildCount, GALVATRA.Model.DownClass._.ClassChildCount - 1, GALVATRA.Model.DownClass._.ID==modelDownClass.ClassParentId);
                        }

                        //更新在同级之后的分类的ClassOrder数(大于分类的ClassOrder)
                        //减去删除的分类数
                        iDeleteClassCount += iClassCount;
                        // iDeleteClassCount starts at 0, so the threshold reduces to the deleted
                        // class's own ClassOrder. Example: ClassOrder 7 with 3 matched classes
                        // removes those 3, then every remaining row with ClassOrder 7 or more
                        // drops by 3, so one at 10 becomes 7.
                        DbSession.Default.Update<GALVATRA.Model.DownClass>(GALVATRA.Model.DownClass._.ClassOrder, GALVATRA.Model.DownClass._.ClassOrder - iClassCount, GALVATRA.Model.DownClass._.ClassOrder >= modelDownClass.ClassOrder - iDeleteClassCount + iClassCount);
                    }

                    // This runs, and the success message is shown, even when GetModel returned
                    // null.
                    bllDownClass.ClearCache();  ///清除缓存
                    BasicPage.AdminMsg(1, "删除成功！@zh/Down/AdminDownClass.aspx|返回下载分类列表", 1);
                    break;
                #endregion

                default:
                    bllAdmin.CheckIsLogin("LJ0006", (int)PopedomType.Modify); //操作权限验证
                    header1.ButtonPopedom = PopedomType.Delete;
                    // The delete button runs the DelData script against this same page with
                    // CMD=Delete and the current DownClassID.
                    header1.ButtonUrl = "DelData('?CMD=Delete&DownClassID=" + DownClassID + "')";
                    header1.ButtonUrlType = UrlType.Javascript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "AdminDownClass.aspx";
                    header2.ButtonUrlType = UrlType.Address;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    string strClassNameList = string.Empty;
                    // classpath grows by one segment per pass, e.g. ",3," then ",3,8,". Each
                    // prefix is looked up as a class path to build one breadcrumb link.
                    string classpath = ",";
                    modelDownClass = bllDownClass.GetModel(DownClassID);
                    //如果父分类不存在则不操作
                    if (modelDownClass != null)
                    {
                        strClassNameList = "<a href='AdminDownClass.aspx'>下载分类列表</a>>";
                        //获取当前分类路径含子类
                        string[] ClassPath = StringHelper.SplitString(modelDownClass.ClassPath, ",");
                        for (int i = 0; i < ClassPath.Length; i++)
                        {
                            // Empty segments from the split are skipped, so they add nothing to
                            // classpath.
                            if (!Utils.StrIsNullOrEmpty(ClassPath[i]))
                            {
                                classpath = classpath + ClassPath[i] + ",";
                                GALVATRA.Model.DownClass modelClassName = bllDownClass.GetModel(classpath);
                                //如果父分类不存在则不操作
                                if (modelClassName != null)
                                {
                                    strClassNameList = strClassNameList + "<a href='AddDownClass.aspx?DownClassId=" + modelClassName.ID + "'>" + HttpUtility.HtmlEncode(modelClassName.ClassName) + "</a>>";
                                    //获取本级分类名
                                    if (i == (GALVATRAPage.UBound(ClassPath) - 3))
                                        ClassParentName.Text = HttpUtility.HtmlEncode(modelClassName.ClassName);
                                }
                            }
                        }

                        // A top-level class shows the list title in place of a parent name.
                        if (modelDownClass.ClassParentId == 0)
                        {
                            ClassParentName.Text = "下载分类列表";
                        }

                        // Drops the trailing ">" left after the last link; the string is never
                        // empty here because it starts with the list link.
                        CatListTitle.Text = strClassNameList.Remove(strClassNameList.Length - 1);
                        ClassName_Input.Text = modelDownClass.ClassName;
                        ClassKey_Input.Text = modelDownClass.ClassKey;
                        ClassDescp_Input.Text = modelDownClass.ClassDescp;
                    }
                    break;
            }
        }
    }

    #region 更新分类
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0006", (int)PopedomType.Modify); //操作权限验证
        // A fresh model carries only the three edited fields. It is attached and given DownClassID
        // as its key before Save, and a Save result above 0 counts as success.
        modelDownClass = new GALVATRA.Model.DownClass();
        //数据赋值
        modelDownClass.ClassName = ClassName_Input.Text;
        modelDownClass.ClassKey = ClassKey_Input.Text;
        modelDownClass.ClassDescp = ClassDescp_Input.Text;

        modelDownClass.Attach();
        modelDownClass.ID = DownClassID;
        if (DbSession.Default.Save(modelDownClass) > 0)
        {
            // The cache is cleared only after a successful save.
            bllDownClass.ClearCache(); //清除缓存
            BasicPage.AdminMsg(1, "更新成功!@zh/Down/AdminDownClass.aspx|返回下载分类列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
    #endregion 
}
