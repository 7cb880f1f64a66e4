/*
 * Lists every OtherClass in a paged grid, indents rows by ClassLeaf, and deletes checked classes
 * together with related records. Paging is done in memory over GetAllIlist, and the row handler
 * reads the same page slice that BindData assigned. Deleting a class removes the classes matched
 * by its path key and the OtherInfo records for each of them. It then lowers the parent's
 * ClassChildCount, shifts later ClassOrder values down, and clears the class cache.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Linq;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer;
using MySoft.Data;

public partial class Admin_zh_Others_AdminOtherClass : PRINOFEN.Web.AdminPage //Admin_zh_Others_AdminOtherClass
{
    protected PRINOFEN.Web.GALVATRA_OtherClass bllOtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
    protected GALVATRA.Model.OtherClass modelOtherClass = new GALVATRA.Model.OtherClass();
    protected PRINOFEN.Web.GALVATRA_OtherInfo bllOtherInfo = new PRINOFEN.Web.GALVATRA_OtherInfo();
    protected GALVATRA.Model.OtherInfo modelOtherInfo = new GALVATRA.Model.OtherInfo(); 
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0016", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager counts all classes because BindData pages the full list.
            AspNetPager1.RecordCount = bllOtherClass.GetAllIlist().Count();
            BindData();
        }
    }

    public string ReturnClassName(int id)
    {
        // Id 0 stands for the top level and gets a fixed label instead of a lookup.
        if(id == 0) return "顶级分类";
        modelOtherClass = bllOtherClass.GetModel(id);
        if (modelOtherClass != null)
        {
            return modelOtherClass.ClassName;
        }
        else
        {
            return string.Empty;
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        int ClassOrder = 0;
        string CheckboxId = GALVATRAPage.GetString("CheckBox");
        // dt is loaded once before any deletion, so each dr.ClassOrder is the value from before
        // this click's updates.
        SourceList<OtherClass> dt = bllOtherClass.GetList(CheckboxId);

        foreach (OtherClass dr in dt)
        {
            string[] str = StringHelper.SplitString(dr.ClassPath, ",");
            // The piece of ClassPath at index ClassLeaf is the key passed to both GetLikeList and
            // Delete.
            string ClassPath = str[dr.ClassLeaf.Value];
            SourceList<OtherClass> t = bllOtherClass.GetLikeList(ClassPath);

            int i = 0;
            // i is the number of classes the key matches, taken before they are deleted.
            i = t.Count;
            
            bllOtherClass.Delete(ClassPath);
            foreach (OtherClass ddr in t)
            {
                // Each matched class's ID is passed to the OtherInfo delete.
                bllOtherInfo.Delete(ddr.ID);
            }
            if (dr.ClassParentId > 0 && dr.ClassParentId != null)
            {
                // The parent loses one child for each selected class.
                DbSession.Default.Update<OtherClass>(OtherClass._.ClassChildCount, OtherClass._.ClassChildCount - 1, OtherClass._.ID == dr.ClassParentId);
            }
            // ClassOrder totals the classes removed so far in this loop. Because dr.ClassOrder is
            // the value from before the loop, subtracting the earlier removals maps it to the
            // current numbering. For example, when 3 and then 2 classes are deleted, the first
            // shift starts at the first class's ClassOrder and the second at its own ClassOrder
            // minus 3.
            ClassOrder += i;
            DbSession.Default.Update<OtherClass>(OtherClass._.ClassOrder, OtherClass._.ClassOrder - i, OtherClass._.ClassOrder >= dr.ClassOrder - ClassOrder + i);
        }

        bllOtherClass.ClearCache();
        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Others/AdminOtherClass.aspx|返回其他信息分类列表", 1);
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        Literal LitFirst;
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                SourceList<OtherClass> strArray = (SourceList<OtherClass>)GridView1.DataSource;

                // DataSource holds only the current page's slice, so RowIndex matches a position
                // in it.
                int ClassLeaf = strArray[e.Row.RowIndex].ClassLeaf.Value;
                string tmpLeaf = string.Empty;

                // Level 1 gets an open folder icon, and deeper levels get a span 20 pixels wide
                // per level, for example 60 pixels at level 3. Other values leave the literal
                // unchanged.
                if (ClassLeaf == 1)
                {
                    tmpLeaf = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    LitFirst = (Literal)e.Row.Cells[1].FindControl("LitFirst");
                    LitFirst.Text = tmpLeaf;
                }
                else if (ClassLeaf > 1)
                {
                    tmpLeaf = "  <span style=width:" + (20 * ClassLeaf) + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                    LitFirst = (Literal)e.Row.Cells[1].FindControl("LitFirst");
                    LitFirst.Text = tmpLeaf;
                }
            }
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    private void BindData()
    {
        int CurrentPageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        SourceList<OtherClass> list = bllOtherClass.GetAllIlist();
        // k is the index of the page's first row: page 3 with size 10 starts at 20, and with 25
        // classes Math.Min gives 5 rows, so the last page never reads past the list.
        int k = (CurrentPageIndex - 1) * PageSize;
        GridView1.DataSource = list.GetRange(k, Math.Min(PageSize, list.Count - k));
        GridView1.DataBind();
    }
}
