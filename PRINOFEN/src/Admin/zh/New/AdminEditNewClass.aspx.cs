/*
 * Edits one news category picked by NewClassID from the query string, or deletes it together with
 * the rows matching its path when CMD is Delete. On first load, Page_Load either runs that delete
 * and shows a message, or builds the header buttons, breadcrumb and parent name and fills the
 * three input boxes. Button1_Click runs on postback, where Page_Load does nothing, so the typed
 * values survive; it saves them back to the same row. Both paths clear the category cache after
 * writing.
 */
using System;
using System.Data;
using System.Web;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;
using DataLayer.Components;
using DataLayer.WebControls;
using System.Collections.Generic;

public partial class Admin_zh_New_AdminEditNewClass : AdminPage
{

    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected NewClass modelNewClass = new NewClass();
    protected GALVATRA_News bllNews = new GALVATRA_News();
    protected News modelNews = new News();

    protected string CMD = GALVATRAPage.GetString("CMD");

    /// <summary>
    /// Defaults to 0 when the parameter is missing.
    /// </summary>
    protected int NewClassID = UrlOper.GetInt("NewClassID", 0);
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0001", (int)PopedomType.delete);
                    int deleteNewsCounts = 0;
                    {
                        modelNewClass = bllNewClass.GetModel(NewClassID);
                        if (modelNewClass != null)
                        {
                            // The path entry at index ClassLeaf is the key passed to both
                            // GetLikeList and Delete, so both act on the same set of categories.
                            string[] NewClassArrPath = StringHelper.SplitString(modelNewClass.ClassPath, ",");
                            string newClassPath = NewClassArrPath[modelNewClass.ClassLeaf.Value];
                            // The list is read before Delete removes the rows, because its ids are
                            // still needed to delete each category's news and its size gives the
                            // ClassOrder shift.
                            IList<NewClass> modelNewClass_delete_List = bllNewClass.GetLikeList(newClassPath);
                            int deleteCount = 0;
                            deleteCount = modelNewClass_delete_List.Count;
                            bllNewClass.Delete(newClassPath);

                            foreach (NewClass modelNewClass_delete in modelNewClass_delete_List)
                            {
                                bllNews.Delete(modelNewClass_delete.ID);
                            }
                            // Only a category with a parent decrements that parent's child
                            // counter.
                            if (modelNewClass.ClassParentId > 0)
                                DbSession.Default.Update<NewClass>(NewClass._.ClassChildCount, NewClass._.ClassChildCount - 1, NewClass._.ID == modelNewClass.ClassParentId);
                            deleteNewsCounts += deleteCount;
                            // deleteNewsCounts starts at 0 here, so the threshold reduces to the
                            // category's own ClassOrder: with order 5 and 3 matching rows it is 5
                            // - 3 + 3 = 5, and every row at 5 or above moves down by 3, so 8
                            // becomes 5.
                            DbSession.Default.Update<NewClass>(NewClass._.ClassOrder, NewClass._.ClassOrder - deleteCount, NewClass._.ClassOrder >= modelNewClass.ClassOrder - deleteNewsCounts + deleteCount);
                        }
                    }
                    bllNewClass.ClearCache();
                    BasicPage.AdminMsg(1, "删除成功！@zh/New/AdminNewClass.aspx|返回新闻分类列表", 1);

                    break;
                default:
                    bllAdmin.CheckIsLogin("LJ0001", (int)PopedomType.query);
                    //添加按钮菜单
                    header1.ButtonPopedom = PopedomType.delete;
                    // The button calls the page script DelData with a URL that reloads this page
                    // with CMD=Delete and the current id, which leads into the Delete branch.
                    header1.ButtonUrl = "DelData('?CMD=Delete&NewClassID=" + NewClassID + "')";
                    header1.ButtonUrlType = UrlType.jsCollect;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    header2.ButtonUrl = "AdminNewClass.aspx";
                    header2.ButtonUrlType = UrlType.Link;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    {
                        string ClassListPath = string.Empty;
                        // Seeded with one comma so each appended entry gives a comma-wrapped
                        // prefix such as ,1, then ,1,4, which GetModel uses to find the category
                        // stored with that path.
                        string NewListPath = ",";
                        modelNewClass = bllNewClass.GetModel(NewClassID);
                        if (modelNewClass != null)
                        {
                            ClassListPath = "<a href='AdminNewClass.aspx'>新闻分类列表</a>>";
                            string[] ClassArrPath = StringHelper.SplitString(modelNewClass.ClassPath, ",");
                            for (int i = 0; i <= ClassArrPath.Length - 1; i++)
                            {
                                // Empty entries from leading or trailing commas neither extend the
                                // prefix nor add a link.
                                if (!Utils.StrIsNullOrEmpty(ClassArrPath[i]))
                                {
                                    NewListPath += ClassArrPath[i] + ",";
                                    NewClass new_modelNewClass = bllNewClass.GetModel(NewListPath);
                                    if (new_modelNewClass != null)
                                    {
                                        ClassListPath += "<a href='AddNewClass.aspx?NewClassId=" + new_modelNewClass.ID + "'>" + HttpUtility.HtmlEncode(new_modelNewClass.ClassName) + "</a>>";

                                        // The element three places before the upper bound is taken
                                        // as the parent, because the path ends with the current
                                        // category and then a trailing empty entry.
                                        if (i == GALVATRAPage.UBound(ClassArrPath) - 3)
                                            ClassParentName.Text = HttpUtility.HtmlEncode(new_modelNewClass.ClassName);
                                    }
                                }
                            }
                            // Replaces whatever the loop set, so a top-level category shows the
                            // list title as its parent.
                            if (modelNewClass.ClassParentId == 0)
                            {
                                ClassParentName.Text = "新闻分类列表";
                            }
                            // Drops the final > left by the last link; the string is never empty
                            // here because it was seeded above.
                            CatListTitle.Text = ClassListPath.Remove(ClassListPath.Length - 1);
                            ClassName_Input.Text = modelNewClass.ClassName;
                            ClassKey_Input.Text = modelNewClass.ClassKey;
                            ClassDescp_Input.Text = modelNewClass.ClassDescp;
                        }
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// Needs edit permission. Only the three edited fields are set on a fresh entity, which is
    /// attached and given NewClassID before Save; a result above 0 counts as success.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0001", (int)PopedomType.edit);
        modelNewClass = new NewClass();
        modelNewClass.ClassName = ClassName_Input.Text;
        modelNewClass.ClassKey = ClassKey_Input.Text;
        modelNewClass.ClassDescp = ClassDescp_Input.Text;
        modelNewClass.Attach();
        modelNewClass.ID = NewClassID;
        if (DbSession.Default.Save(modelNewClass) > 0)
        {
            bllNewClass.ClearCache();
            BasicPage.AdminMsg(1, "更新成功!@zh/New/AdminNewClass.aspx|返回新闻分类列表", 1);
        }
        else
        {
            BasicPage.AdminMsg(0, "更新失败！");
        }
    }
}
