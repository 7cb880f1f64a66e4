/*
 * Lists all download categories as an indented tree and deletes selected ones together with their
 * descendants. Page_Load sets the pager's record count from the full cached list, and BindData
 * cuts the current page out of that same list. As a result, the grid's DataSource is exactly the
 * page shown, and GridView1_RowDataBound relies on this to read each row's ClassLeaf by row index.
 * Deletion removes categories and their downloads, then closes the gap in ClassOrder and lowers
 * the parent's ClassChildCount.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;

public partial class Admin_zh_Down_AdminDownClass : PRINOFEN.Web.AdminPage, System.Web.SessionState.IRequiresSessionState
{
    protected GALVATRA_DownClass bllDownClass = new GALVATRA_DownClass();
    protected DownClass modelDownClass = new DownClass();
    GALVATRA_Downs bllDowns = new GALVATRA_Downs();
    Downs modelDowns = new Downs();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//加载CSS
        bllAdmin.CheckIsLogin("LJ0006", 16);//是否登录
        if (!this.Page.IsPostBack)
        {

            Button2.Visible = true;
            // RecordCount is set only on first load.
            AspNetPager1.RecordCount = bllDownClass.GetAllIlist().Count;
            BindData();
        }
    }
    /// <summary>
    /// 返回栏目名称
    /// </summary>
    /// <param name="id">栏目ID</param>
    /// <returns>栏目名称</returns>
    public string ReturnClassName(int id)
    {
        // ID 0 stands for the top level, so no lookup is made.
        if (id == 0) return "顶级分类";
        // Reuses the modelDownClass field; an unknown ID returns an empty string.
        modelDownClass = bllDownClass.GetModel(id);
        if (modelDownClass != null)
        {
            return modelDownClass.ClassName;
        }
        else
        {
            return string.Empty;
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows in other states, such as edit or selected, get no icon.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                SourceList<DownClass> myDataList = (SourceList<DownClass>)GridView1.DataSource;
                // e.Row.RowIndex indexes the current page slice, which is what DataSource holds
                // after BindData.
                int ClassLeaf = (int)myDataList[e.Row.RowIndex].ClassLeaf;
                string strOut = string.Empty;
                if (ClassLeaf == 1)
                {
                    strOut = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    (((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text) = strOut;
                }
                else if (ClassLeaf > 1)
                {
                    // Indent width grows with depth: ClassLeaf 3 gives a 60px span.
                    strOut = "  <span style=width:" + (20 * ClassLeaf) + "px;text-align:right;display:inline-block;>" + "<img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle />" + "</span>";
                    (((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text) = strOut;
                }
            }
        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    /// <summary>
    /// 删除
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        int totalCount = 0;
        // Comma-separated IDs from the posted CheckBox fields.
        string strCheckBox = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        SourceList<DownClass> myDataList = bllDownClass.GetList(strCheckBox);
        foreach (DownClass model in myDataList)
        {
            string[] theids = model.ClassPath.SplitString(",");
            // The path element at position ClassLeaf is taken as this category's own segment; it
            // is passed both to GetLikeList, to collect the rows whose downloads are deleted, and
            // to Delete.
            string likeClassPath = theids[(int)model.ClassLeaf];
            SourceList<DownClass> SourceList = bllDownClass.GetLikeList(likeClassPath);
            int count = 0;
            // Number of rows matched, used below to shift later orders down.
            count = SourceList.Count;
            bllDownClass.Delete(likeClassPath);
            foreach (DownClass Img in SourceList)
            {
                //删除分类中的下载
                bllDowns.Delete(Img.ID);
            }
            if (model.ClassParentId > 0)
            {
                // Only a category that has a parent lowers that parent's child count.
                DbSession.Default.Update<DownClass>(DownClass._.ClassChildCount, DownClass._.ClassChildCount - 1, DownClass._.ID == model.ClassParentId);
            }
            totalCount = totalCount + count;

            // Earlier iterations have already lowered orders by the rows they removed, so the
            // threshold subtracts them. Example: deleting 3 rows at order 5, then 2 rows at order
            // 12 (placed after the first), gives totalCount 3 and threshold 5, then totalCount 5
            // and threshold 12-5+2=9, which is the second category's order after the first shift.
            DbSession.Default.Update<DownClass>(DownClass._.ClassOrder, (DownClass._.ClassOrder - count), (DownClass._.ClassOrder >= (model.ClassOrder - totalCount + count)));

        }
        //清除缓存
        bllDownClass.ClearCache();

        AdminMsg(1, "删除成功！@zh/Down/AdminDownClass.aspx|返回下载分类列表", 1);
    }

    /// <summary>
    /// 绑定数据
    /// </summary>
    private void BindData()
    {
        int i = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;

        SourceList<DownClass> allList = bllDownClass.GetAllIlist();
        // The last page takes only the rows left: 25 items, page size 10, page 3 gives 5.
        GridView1.DataSource = allList.GetRange((i - 1) * pagesize, Math.Min(pagesize, allList.Count - (i - 1) * pagesize));

        GridView1.DataBind();
    }
}
