/*
 * Lists English news classes one page at a time, indented by depth, and deletes the checked ones.
 * BindData cuts the current page out of the full list from GetAllIlist and binds it.
 * GridView1_RowDataBound then reads each row's depth back from that same DataSource, so it only
 * works during a bind in the same request. Deleting a class removes the classes GetLikeList finds
 * for its own path segment, passes their IDs to the news delete, lowers the parent's child count
 * and closes the gap left in EnClassOrder.
 */
using System;
using System.Web.UI.WebControls;
using PRINOFEN.Web;
using GALVATRA.Common;

public partial class Admin_en_New_EnAdminNewClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_EnNewClass bllEnNewClass = new GALVATRA_EnNewClass();
    protected global::GALVATRA.Model.EnNewClass modelEnNewClass = new global::GALVATRA.Model.EnNewClass();
    GALVATRA_EnNews bllEnNews = new GALVATRA_EnNews();
    global::GALVATRA.Model.EnNews modelEnNews = new global::GALVATRA.Model.EnNews();
    protected  global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    protected  global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0002", (int)EnumAdminChannel.Admin_Article_Copyfrom);

        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The record count is set from the full list on the first load only.
            AspNetPager1.RecordCount = bllEnNewClass.GetAllIlist().Count;
            BindData();
        }
    }

    public string ReturnClassName(int id)
    {

        // ID 0 stands for no parent and is shown as the top-level label; an unknown ID gives an
        // empty string.
        if (id == 0)
            return "顶级分类";

        modelEnNewClass = bllEnNewClass.GetModel(id);
        if (modelEnNewClass != null)
        {
           return modelEnNewClass.EnClassName;
        }
        else
        {
            return string.Empty;
        }
    }

    public string ReturnClassDept(int id)
    {
        // Depth 1 gets an open-folder icon. Deeper levels get a right-aligned span 20 pixels wide
        // per level, so depth 3 is 60px; anything below 1 gets nothing.
        if (id == 1)
            return "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
        else
        {
            if (id > 1)
            {
                return "  <span style=" + "width:" + 20 * id + "px" + ";text-align:right" + ";" + "display:inline-block" + ";" + "" + ">" + "<img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
               
            }
            else
                return string.Empty;
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows in edit or selected state are left as bound.
            if ((e.Row.RowState == DataControlRowState.Normal) || (e.Row.RowState == DataControlRowState.Alternate))
            {
               
                MySoft.Data.SourceList<global::GALVATRA.Model.EnNewClass> source = (MySoft.Data.SourceList<global::GALVATRA.Model.EnNewClass>)GridView1.DataSource;
                // RowIndex counts from 0 within the page, matching the sliced list, so it indexes
                // the row's own class.
                int level = source[e.Row.RowIndex].EnClassLeaf.Value;

                string strFirst = string.Empty;
                if (level == 1)
                {
                    strFirst = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = strFirst;
                }
                else
                {
                    // Same markup as ReturnClassDept; a level below 1 leaves the literal as it
                    // was.
                    if (level > 1)
                    {
                        strFirst = "  <span style=" + "width:" + 20 * level + "px" + ";text-align:right" + ";" + "display:inline-block" + ";" + "" + ">" + "<img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                        ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = strFirst;
                    }
                }
            }
        }        
    }
    /// <summary>
    /// 换页事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    /// <summary>
    /// 删除分类
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Button2_Click(object sender, EventArgs e)
    {
        bllAdmin.CheckIsLogin("LJ0002", 16);
        int sunnum = 0;
        // IDs of the checked rows, taken from the posted CheckBox value and passed on as one
        // string.
        string id = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");
        MySoft.Data.SourceList<global::GALVATRA.Model.EnNewClass> classlist = bllEnNewClass.GetList(id);
        foreach (global::GALVATRA.Model.EnNewClass model in classlist)
        {

            string[] newclasspath = StringHelper.SplitString(model.EnClassPath, ",");
            // With path ",A,B," and depth 2, the entries "", "A", "B" give "B", the class's own
            // segment; this relies on the split keeping the empty first entry.
            string classpath = newclasspath[model.EnClassLeaf.Value];


            MySoft.Data.SourceList<global::GALVATRA.Model.EnNewClass> listid = bllEnNewClass.GetLikeList(classpath);
            int newssum = 0;
            // newssum is how many classes this deletion removes, read before Delete runs.
            newssum = listid.Count;

            bllEnNewClass.Delete(classpath);
            foreach (global::GALVATRA.Model.EnNewClass model2 in listid)
            {
                bllEnNews.Delete(model2.ID);
            }

            if (model.EnClassParentId > 0)
            {
                // Only a class with a parent lowers that parent's child count, once per deleted
                // class.
                MySoft.Data.DbSession.Default.Update<global::GALVATRA.Model.EnNewClass>(GALVATRA.Model.EnNewClass._.EnClassChildCount, GALVATRA.Model.EnNewClass._.EnClassChildCount - 1, GALVATRA.Model.EnNewClass._.ID == model.EnClassParentId);
            }

            sunnum = sunnum + newssum;
            // classlist was read before any deletion, so model.EnClassOrder is stale by the rows
            // removed in earlier passes. After the add above, sunnum - newssum is that earlier
            // total, so the threshold is the class's current order. Example: a class at 5 that
            // removes 3 rows gives threshold 5 and moves 8 to 5. A second class, first at 10, that
            // removes 2 gives sunnum 5 and threshold 10 - 5 + 2 = 7, its order after the first
            // shift.
            MySoft.Data.DbSession.Default.Update<global::GALVATRA.Model.EnNewClass>(GALVATRA.Model.EnNewClass._.EnClassOrder, GALVATRA.Model.EnNewClass._.EnClassOrder - newssum, GALVATRA.Model.EnNewClass._.EnClassOrder >= model.EnClassOrder - sunnum + newssum);
        }

        bllEnNewClass.ClearCache();
        BasicPage.AdminMsg(GALVATRA.Common.EnumDialogStyle.Success, "删除成功！@en/New/EnAdminNewClass.aspx|返回新闻分类列表", (int)GALVATRA.Common.EnumDialogTimeout.OneSecond);
    }
    #region 列表显示
    /// <summary>
    /// 列表显示
    /// </summary>
    private void BindData()
	{
        int pageindex = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;
        var list = bllEnNewClass.GetAllIlist();
        // Pages count from 1: with 25 classes, size 10 and page 3, start is 20 and the range holds
        // 5 rows.
        int start = (pageindex - 1) * pagesize;
        GridView1.DataSource = list.GetRange(start, Math.Min(pagesize, list.Count - start));
        GridView1.DataBind();
    }
    #endregion
}
