/*
 * Serves the edit page for one English news category, chosen by EnNewClassID in the query string.
 * On first load, a CMD of "Delete" removes the categories matched by the category's path segment,
 * calls the news delete for each matched ID and shifts the remaining order values down. Any other
 * CMD shows the delete and back buttons, a breadcrumb built from the category path, and the
 * current name, key and description. Posting Button1 writes those three fields back to the same ID
 * and clears the category cache when the save succeeds.
 */
using MySoft.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using DataLayer.Components;
using GALVATRA.Model;
using System.Web.SessionState;
using PRINOFEN.Web;
using System.Web.UI.WebControls;
using GALVATRA.Pager;

public partial class Admin_en_New_EnAdminEditNewClass : AdminPage, IRequiresSessionState
{
    protected GALVATRA_EnNewClass bllNewClass = new GALVATRA_EnNewClass();
    protected EnNewClass modelNewClass = new EnNewClass();
    protected GALVATRA_EnNews bllNews = new GALVATRA_EnNews();
    protected EnNews modelNews = new EnNews();
    /// <summary>
    /// Read once when the page object is built. Only "Delete" is matched, so any other value, or no
    /// value, falls through to the edit view.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Identifies the category in every branch, including the delete link built by the edit view
    /// and the save in Button1_Click.
    /// </summary>
    protected int EnNewClassID = UrlOper.GetInt("EnNewClassID", 0);
    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    private DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        //添加JS与CSS（添加/引用）
        Admin_CSSOrJS();

        // The switch runs only on the first request. On a postback it is skipped, so Button1_Click
        // sees the values the user typed rather than values reloaded from the database.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    //验证用户是否已登录,是否有权限查看内容或继续该操作
                    bllAdmin.CheckIsLogin("LJ0002", (int)PopedomType.删除);

                    int child = 0;
                    modelNewClass = bllNewClass.GetModel(EnNewClassID);
                    if (modelNewClass != null)
                    {
                        string[] NewClassPath = StringHelper.SplitString(modelNewClass.EnClassPath, ",");
                        // EnClassLeaf is used as an index into the split path to pick the segment
                        // that GetLikeList and Delete match on, so it must be a valid index into
                        // that array.
                        string QueryStr = NewClassPath[modelNewClass.EnClassLeaf.Value];

                        // Read before Delete runs, so the count and the IDs come from the rows
                        // that are about to be removed.
                        var newsclassList = bllNewClass.GetLikeList(QueryStr);
                        int ListCount = 0;
                        ListCount = newsclassList.Count;

                        bllNewClass.Delete(QueryStr);
                        foreach (var info in newsclassList)
                        {
                            // News is deleted once per matched category ID, after the categories
                            // themselves have been deleted.
                            bllNews.Delete(info.ID);
                        }
                        // A parent ID of 0 marks a top-level category, which has no parent row
                        // whose child count needs lowering.
                        if (modelNewClass.EnClassParentId > 0)
                        {
                            DbSession.Default.Update<EnNewClass>(EnNewClass._.EnClassChildCount, EnNewClass._.EnClassChildCount - 1,
                            EnNewClass._.ID == modelNewClass.EnClassParentId);
                        }
                        child += ListCount;
                        // child starts at 0, so the threshold reduces to the deleted category's
                        // own order. For example, a category at order 5 with 3 matched rows lowers
                        // every order of 5 or more by 3, so a row at 8 moves to 5 and the gap left
                        // by the removed block is closed.
                        DbSession.Default.Update<EnNewClass>(EnNewClass._.EnClassOrder, EnNewClass._.EnClassOrder - ListCount,
                        EnNewClass._.EnClassOrder >= modelNewClass.EnClassOrder - child + ListCount);
                    }
                    // Runs whether or not the category was found.
                    bllNewClass.ClearCache();
                    BasicPage.AdminMsg((int)NoticeType.几秒后自动转走,
                        "删除成功！@en/New/EnAdminNewClass.aspx|返回新闻分类列表", 1);
                    break;
                default:
                    bllAdmin.CheckIsLogin("LJ0002", (int)PopedomType.修改);
                    //删除按钮
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.删除;
                    // The delete button reloads this page with CMD=Delete and the same ID through
                    // the client-side DelData call.
                    header1.ButtonUrl = "DelData('?CMD=Delete&EnNewClassID=" + EnNewClassID + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.自定义地址;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    //返回按钮
                    header2.ButtonUrl = "EnAdminNewClass.aspx";
                    header2.ButtonUrlType = DataLayer.Components.UrlType.绝对地址;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);



                    string tmpHeaderCustom = string.Empty;
                    // Starts with a comma so that each accumulated prefix, such as ",3,8,", is
                    // looked up with GetModel(string). There is one lookup per non-empty segment,
                    // and each hit adds one link to the breadcrumb.
                    string tmpNewClassParentPath = ",";
                    modelNewClass = bllNewClass.GetModel(EnNewClassID);
                    if (modelNewClass != null)
                    {
                        tmpHeaderCustom = "<a href='EnAdminNewClass.aspx'>新闻分类列表</a>>";
                        string[] tmpPath = StringHelper.SplitString(modelNewClass.EnClassPath, ",");
                        int TabLength = tmpPath.Length;
                        for (int i = 0; i < TabLength; i++)
                        {
                            // Empty segments, such as those left by leading or trailing commas,
                            // are skipped, so they add neither a prefix nor a link.
                            if (!Utils.StrIsNullOrEmpty(tmpPath[i]))
                            {
                                //装载路径字符
                                tmpNewClassParentPath += tmpPath[i] + ",";
                                var modelNewClassParent = bllNewClass.GetModel(tmpNewClassParentPath);
                                //分类名称(连接看是否有子分类，如果有子分类,连接上子分类)
                                if (modelNewClassParent != null)
                                {
                                    // Encoded because the name is concatenated directly into link
                                    // markup.
                                    string tmpTitle = HttpUtility.HtmlEncode(modelNewClassParent.EnClassName);

                                    tmpHeaderCustom = tmpHeaderCustom + "<a href='EnAddNewClass.aspx?EnNewClassId="
                                        + modelNewClassParent.ID + "'>" + tmpTitle + "</a>" + ">";
                                    //装载表栏目
                                    if (i == GALVATRAPage.UBound(tmpPath) - 3)
                                        ClassParentName.Text = tmpTitle;
                                }
                            }
                        }
                        // Top-level categories show the list title as their parent name, which
                        // overrides any name set inside the loop.
                        if (modelNewClass.EnClassParentId == 0)
                        {
                            ClassParentName.Text = "新闻分类列表";
                        }
                        // Removes the trailing '>' left by the last link. The string is never
                        // empty at this point because it always starts with the list link.
                        CatListTitle.Text = tmpHeaderCustom.Remove(tmpHeaderCustom.Length - 1);

                        this.ClassName_Input.Text = modelNewClass.EnClassName;
                        this.ClassKey_Input.Text = modelNewClass.EnClassKey;
                        this.ClassDescp_Input.Text = modelNewClass.EnClassDescp;
                    }
                    break;
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0002", (int)PopedomType.修改);
        modelNewClass = new EnNewClass();

        modelNewClass.EnClassName = this.ClassName_Input.Text;
        modelNewClass.EnClassKey = this.ClassKey_Input.Text;
        modelNewClass.EnClassDescp = this.ClassDescp_Input.Text;
        modelNewClass.Attach();
        // The entity is built from the three inputs instead of being loaded from the database. Its
        // ID is set from the query string so that Save targets that category, and no other columns
        // are set here.
        modelNewClass.ID = EnNewClassID;

        // A positive return value counts as success. Any other value shows the failure message and
        // skips the cache clear.
        if (DbSession.Default.Save(modelNewClass) > 0)
        {
            bllNewClass.ClearCache();
            BasicPage.AdminMsg((int)NoticeType.几秒后自动转走, "更新成功!@en/New/EnAdminNewClass.aspx|返回新闻分类列表", 1);
        }
        else
        {
            BasicPage.AdminMsg((int)NoticeType.几秒后自动返回上一页, "更新失败！");
        }
    }
}
