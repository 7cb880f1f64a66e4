/*
 * Serves the admin page for one English video class, chosen by the VideoClassID query value. On a
 * first load with CMD=Delete, it removes the class's subtree, which it finds through the class's
 * path segment, along with the videos of each removed class. It then lowers the parent's child
 * count and closes the gap in ClassOrder. Otherwise it builds the delete and back header buttons
 * and a breadcrumb of linked ancestors, and fills the edit boxes. Button1_Click writes the edited
 * name, key and description back to the same ID, clearing the class cache before AdminMsg reports
 * the result.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Pager;
using DataLayer.Components;
using DataLayer.WebControls;



public partial class Admin_en_Video_EnAdminEditVideoClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnVideoClass bllEnVideoClass = new GALVATRA_EnVideoClass();
    protected EnVideoClass modelEnVideoClass = new EnVideoClass();
    protected GALVATRA_EnVideos bllEnVideos = new GALVATRA_EnVideos();
    protected EnVideos modelEnVideos = new EnVideos();
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// Both values are read from the request when the page object is built; a missing VideoClassID
    /// becomes 0.
    /// </summary>
    protected int VideoClassID = UrlOper.GetInt("VideoClassID", 0);
    HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                //删除操作
                case "Delete":
                    // The delete branch checks a different permission code and level than the edit
                    // view below.
                    bllAdmin.CheckIsLogin("LJ0040", 16);
                    int DeleteClassCount = 0;
                    modelEnVideoClass = bllEnVideoClass.GetModel(VideoClassID);
                    if (modelEnVideoClass != null)
                    {
                        string[] ClassPath = StringHelper.SplitString(modelEnVideoClass.ClassPath, ",");
                        // The path is split on commas and the entry at index ClassLeaf is taken as
                        // this class's own segment, so ClassLeaf must have a value and be a valid
                        // index into the split path.
                        string ClassPath_Input = ClassPath[modelEnVideoClass.ClassLeaf.Value];
                        //查询栏目所拥有的子类ID
                        SourceList<EnVideoClass> SubClassList = bllEnVideoClass.GetLikeList(ClassPath_Input);
                        // The subtree list is fetched before the delete, so its IDs are still
                        // known when their videos are removed below; its count is how many class
                        // rows go away.
                        int ClassCount = 0;
                        ClassCount = SubClassList.Count;

                        //删除分类
                        bllEnVideoClass.Delete(ClassPath_Input);

                        //删除分类包含的视频
                        foreach (EnVideoClass item in SubClassList)
                        {
                            bllEnVideos.Delete(item.ID);
                        }
                        // Only a class with a parent lowers that parent's ClassChildCount by one;
                        // a top-level class changes no parent row.
                        if (modelEnVideoClass.ClassParentId > 0)
                            DbSession.Default.Update<EnVideoClass>(EnVideoClass._.ClassChildCount, EnVideoClass._.ClassChildCount - 1, EnVideoClass._.ID == modelEnVideoClass.ClassParentId);
                        DeleteClassCount = DeleteClassCount + ClassCount;
                        // With one class, DeleteClassCount equals ClassCount, so the threshold is
                        // the deleted class's own ClassOrder: order 5 with 3 rows removed moves
                        // every remaining row at order 5 or above down by 3, so 8 becomes 5.
                        DbSession.Default.Update<EnVideoClass>(EnVideoClass._.ClassOrder, EnVideoClass._.ClassOrder - ClassCount, EnVideoClass._.ClassOrder >= modelEnVideoClass.ClassOrder - DeleteClassCount + ClassCount);
                    }
                    // Cache clearing and the success message run even when no class was found for
                    // the ID.
                    bllEnVideoClass.ClearCache();
                    AdminMsg(1, "删除成功！@en/Video/EnAdminVideoClass.aspx|返回视频分类列表", 1);
                    break;
                default:
                    bllAdmin.CheckIsLogin("LJ0039", 8);
                    header1.ButtonPopedom = (PopedomType)Popedom.EnableDel;
                    // The delete button runs client-side DelData with a URL that reopens this page
                    // in the delete branch for the same ID.
                    header1.ButtonUrl = "DelData('?CMD=Delete&VideoClassID=" + VideoClassID + "')";
                    header1.ButtonUrlType = UrlType.JavaScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";

                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "EnAdminVideoClass.aspx";
                    header2.ButtonUrlType = UrlType.Referer;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    string CatList = string.Empty;
                    // ClassPathList grows by one segment per pass, e.g. ",3," then ",3,7,", and
                    // each prefix is passed to GetModel to find the class at that level, so the
                    // breadcrumb links every level from the top down.
                    string ClassPathList = ",";
                    modelEnVideoClass = bllEnVideoClass.GetModel(VideoClassID);

                    if (modelEnVideoClass != null)
                    {
                        CatList = "<a href='EnAdminVideoClass.aspx'>视频分类列表</a>>";
                        string[] ClassPath = StringHelper.SplitString(modelEnVideoClass.ClassPath, ",");

                        for (int i = 0; i < ClassPath.Length; i++)
                        {
                            // Empty entries, such as those from leading or trailing commas, are
                            // skipped and add no segment.
                            if (!Utils.StrIsNullOrEmpty(ClassPath[i]))
                            {
                                ClassPathList = ClassPathList + ClassPath[i] + ",";
                                EnVideoClass subclassinfo = bllEnVideoClass.GetModel(ClassPathList);
                                if (subclassinfo != null)
                                {
                                    CatList = CatList + "<a href='EnAddVideoClass.aspx?VideoClassID=" + subclassinfo.ID + "'>" + System.Web.HttpUtility.HtmlEncode(subclassinfo.ClassName) + "</a>>";
                                    // The entry three places before the upper bound of the split
                                    // path is taken as the parent's name.
                                    if (i == GALVATRAPage.UBound(ClassPath) - 3)
                                        ClassParentName.Text = System.Web.HttpUtility.HtmlEncode(subclassinfo.ClassName);
                                }
                            }
                        }

                        // A top-level class replaces any parent name picked in the loop with the
                        // list title.
                        if (modelEnVideoClass.ClassParentId == 0)
                        {
                            ClassParentName.Text = "视频分类列表";
                        }




                        // Every appended link ends with ">", so removing the last character drops
                        // only the trailing separator.
                        CatListTitle.Text = CatList.Remove(CatList.Length - 1);

                        ClassName_Input.Text = modelEnVideoClass.ClassName;
                        ClassKey_Input.Text = modelEnVideoClass.ClassKey;
                        ClassDescp_Input.Text = modelEnVideoClass.ClassDescp;
                    }


                    break;
            }
        }

    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0039", 8);
        // A fresh entity carries only the three edited fields; it is attached and given the
        // query-string ID before Save.
        modelEnVideoClass = new EnVideoClass();
        modelEnVideoClass.ClassName = ClassName_Input.Text;
        modelEnVideoClass.ClassKey = ClassKey_Input.Text;
        modelEnVideoClass.ClassDescp = ClassDescp_Input.Text;
        //更新分类
        modelEnVideoClass.Attach();
        modelEnVideoClass.ID = VideoClassID;
        // A positive count from Save is treated as success, and only then is the cache cleared.
        if (DbSession.Default.Save(modelEnVideoClass) > 0)
        {
            bllEnVideoClass.ClearCache();
            AdminMsg(1, "更新成功!@en/Video/EnAdminVideoClass.aspx|返回视频分类列表", 1);
        }
        else
        {
            AdminMsg(0, "更新失败！");
        }
    }
}
