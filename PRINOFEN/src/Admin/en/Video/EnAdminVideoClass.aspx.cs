/*
 * Lists all English video classes in a paged grid and deletes checked ones in bulk. Page_Load
 * checks the permission on every request and, on first load, sets the pager's record count and
 * binds the first page. BindData slices that page out of the full list, and RowDataBound reads the
 * same slice to draw icons indented by ClassLeaf. Button2_Click repeats the single-class delete
 * for each selected class, carrying a running count of removed rows so the ClassOrder shifts stay
 * aligned.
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
using DataLayer.Components;
using System.Text;
using GALVATRA.Pager;

public partial class Admin_en_Video_EnAdminVideoClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnVideos bllEnVideos = new GALVATRA_EnVideos();
    protected EnVideos modelEnVideos = new EnVideos();
    protected GALVATRA_EnVideoClass bllEnVideoClass = new GALVATRA_EnVideoClass();
    protected EnVideoClass modelEnVideoClass = new EnVideoClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0040", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The record count comes from the same full list that BindData slices.
            AspNetPager1.RecordCount = bllEnVideoClass.GetAllIlist().Count;
            BindData();
        }
    }
    /// <summary>
    /// Returns the top-level label for 0, the class name when found, and otherwise an empty string;
    /// each lookup also overwrites the modelEnVideoClass field.
    /// </summary>
    public string ReturnClassName(int id)
    {
        
        if (id == 0)
        {
            return "顶级分类";
        }
        modelEnVideoClass = bllEnVideoClass.GetModel(id);
        if (modelEnVideoClass != null)
        {
            return modelEnVideoClass.ClassName;
        }
        return string.Empty;
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                // Indexing the data source by RowIndex works because BindData sets DataSource to
                // exactly the current page's slice, so row positions match.
                SourceList<EnVideoClass> sourceList = (SourceList<EnVideoClass>)GridView1.DataSource;
                int ClassLeaf = sourceList[e.Row.RowIndex].ClassLeaf.Value;
                string imgsource = string.Empty;
                // Level 1 gets an open-folder icon; deeper levels get branch and file icons in a
                // span 20px wide per level, e.g. ClassLeaf 3 gives 60px; any other value leaves
                // the literal unset.
                if (ClassLeaf == 1)
                {
                    imgsource = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    (e.Row.Cells[1].FindControl("LitFirst") as Literal).Text = imgsource;
                }
                else if (ClassLeaf > 1)
                {
                    imgsource = "  <span style=width:" + 20 * ClassLeaf + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                    (e.Row.Cells[1].FindControl("LitFirst") as Literal).Text = imgsource;
                }
            }
        }
    }
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        int DeleteClassCount = 0;
        // The checked IDs arrive as one string from the posted CheckBox field and are handed to
        // GetList.
        string selectddlist = GALVATRAPage.GetString("CheckBox");
        //批量删除分类
        SourceList<EnVideoClass> SelectList = bllEnVideoClass.GetList(selectddlist);
        foreach (EnVideoClass vc in SelectList)
        {
            string[] ClassPath = StringHelper.SplitString(vc.ClassPath, ",");
            // As in the single delete, ClassLeaf indexes this class's own segment of its split
            // path.
            string ClassPath_Input = ClassPath[vc.ClassLeaf.Value];
            //查询栏目所拥有的子类ID
            SourceList<EnVideoClass> SubClassList = bllEnVideoClass.GetLikeList(ClassPath_Input);
            int ClassCount = 0;
            ClassCount = SubClassList.Count;
            //删除分类
            bllEnVideoClass.Delete(ClassPath_Input);

            //删除分类包含的视频
            foreach (EnVideoClass item in SubClassList)
            {
                bllEnVideos.Delete(item.ID);
            }
            if (vc.ClassParentId > 0)
                DbSession.Default.Update<EnVideoClass>(EnVideoClass._.ClassChildCount, EnVideoClass._.ClassChildCount - 1, EnVideoClass._.ID == vc.ClassParentId);
            DeleteClassCount = DeleteClassCount + ClassCount;
            // SelectList is read once, so vc.ClassOrder is the value from before earlier shifts,
            // and subtracting the rows removed in earlier passes corrects it: if the first class
            // removes 3 rows and a second at stored order 10 removes 2, DeleteClassCount is 5 and
            // the threshold is 10 - 5 + 2 = 7, so rows at order 7 or above drop by 2.
            DbSession.Default.Update<EnVideoClass>(EnVideoClass._.ClassOrder, EnVideoClass._.ClassOrder - ClassCount, EnVideoClass._.ClassOrder >= vc.ClassOrder - DeleteClassCount + ClassCount);
        }
        bllEnVideoClass.ClearCache();
        AdminMsg(1, "删除成功！@en/Video/EnAdminVideoClass.aspx|返回视频分类列表", 1);
    }
    private void BindData()
    {
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;//当前页
        int PageSize = AspNetPager1.PageSize;//每页显示条数

        // The full list is fetched again on every bind, and the page is cut out of it in memory.
        SourceList<EnVideoClass> allList = this.bllEnVideoClass.GetAllIlist();
        // The last page takes only the rows left: 25 items, page size 10, page 3 gives 5.
        GridView1.DataSource = allList.GetRange((CurrentPageIndex - 1) * PageSize, Math.Min(PageSize, allList.Count - (CurrentPageIndex - 1) * PageSize));
        GridView1.DataBind();
    }
}
