/*
 * Lists news categories one page at a time, indents each row by depth, and deletes the ticked
 * categories with their matching rows and news. Every request needs delete permission. BindData
 * slices the full list for the pager's current page; GridView1_RowDataBound reads that slice back
 * from the grid's data source to draw tree icons. Button2_Click repeats the edit page's delete for
 * each selection.
 */
using System;
using System.Data;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;
using System.Collections.Generic;
using DataLayer.Components;
using GALVATRA.Common;
using GALVATRA.Pager;

public partial class Admin_zh_New_AdminNewClass : AdminPage
{
    protected GALVATRA_NewClass bllNewClass = new GALVATRA_NewClass();
    protected NewClass modelNewClass = new NewClass();
    GALVATRA_News bllNews = new GALVATRA_News();
    News modelNews = new News();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0001", (int)PopedomType.delete);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The count comes from the full list so the pager knows how many pages exist.
            AspNetPager1.RecordCount = bllNewClass.GetAllIlist().Count;
            BindData();
        }
    }

    /// <summary>
    /// An id of 0 means top level. Other ids also overwrite the modelNewClass field.
    /// </summary>
    public string ReturnClassName(int id)
    {
        if (id == 0)
            return "顶级分类";
        modelNewClass = bllNewClass.GetModel(id);
        if (modelNewClass != null)
        {
            return modelNewClass.ClassName;
        }
        else
        {
            return string.Empty;
        }
    }

    protected void GridView1_RowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        if (e.Row.RowType == System.Web.UI.WebControls.DataControlRowType.DataRow)
        {
            if (e.Row.RowState == System.Web.UI.WebControls.DataControlRowState.Normal || e.Row.RowState == System.Web.UI.WebControls.DataControlRowState.Alternate)
            {
                // Relies on DataSource still holding the slice set by BindData in this request;
                // RowIndex is the position within that slice.
                SourceList<NewClass> tmpGirdView = (SourceList<NewClass>)GridView1.DataSource;
                int i = tmpGirdView[e.Row.RowIndex].ClassLeaf.Value;
                string sUml = "";
                // Depth 1 gets a folder icon; deeper rows get a right-aligned block 20 px per
                // level, so depth 3 is 60 px. Depth 0 or below leaves the literal unchanged.
                if (i == 1)
                {
                    sUml = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    ((System.Web.UI.WebControls.Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = sUml;
                }
                else if (i > 1)
                {
                    sUml = "  <span style=width:" + (20 * i) + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";

                    ((System.Web.UI.WebControls.Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = sUml;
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
        //批量删除
        int deleteNewsCounts = 0;
        {
            string CheckBox = GALVATRAPage.GetString("CheckBox");
            IList<NewClass> tmp_List = bllNewClass.GetList(CheckBox);

            foreach (NewClass tmp in tmp_List)
            {
                {
                    string[] NewClassArrPath = StringHelper.SplitString(tmp.ClassPath, ",");
                    string newClassPath = NewClassArrPath[tmp.ClassLeaf.Value];

                    IList<NewClass> modelNewClass_delete_List = bllNewClass.GetLikeList(newClassPath);
                    int deleteCount = 0;
                    deleteCount = modelNewClass_delete_List.Count;
                    bllNewClass.Delete(newClassPath);
                    foreach (NewClass modelNewClass_delete in modelNewClass_delete_List)
                    {
                        bllNews.Delete(modelNewClass_delete.ID);
                    }
                    if (tmp.ClassParentId > 0)
                        DbSession.Default.Update<NewClass>(NewClass._.ClassChildCount, NewClass._.ClassChildCount - 1, NewClass._.ID == tmp.ClassParentId);
                    deleteNewsCounts += deleteCount;
                    // deleteNewsCounts accumulates across the loop while each tmp keeps the
                    // ClassOrder read before it. If the first selection at order 10 removes 2 rows
                    // and the next, read at 20, removes 3, the second threshold is 20 - 5 + 3 =
                    // 18, its order after the first shift.
                    DbSession.Default.Update<NewClass>(NewClass._.ClassOrder, NewClass._.ClassOrder - deleteCount, NewClass._.ClassOrder >= tmp.ClassOrder - deleteNewsCounts + deleteCount);
                }
            }
        }
        bllNewClass.ClearCache();
        BasicPage.AdminMsg(1, "删除成功！@zh/New/AdminNewClass.aspx|返回新闻分类列表", 1);
    }
    private void BindData()
    {
        int currentPage = AspNetPager1.CurrentPageIndex;
        int j = AspNetPager1.PageSize;
        var allList = bllNewClass.GetAllIlist();
        // The page index is 1-based: with 23 categories and size 10, page 3 gives start 20 and
        // count min(10, 3) = 3.
        int start = (currentPage - 1) * j;
        GridView1.DataSource = allList.GetRange(start, Math.Min(j, allList.Count - start));
        GridView1.DataBind();
    }
}
