/*
 * Lists the English download categories one page at a time, indenting each row by its depth, and
 * deletes the categories ticked on the page. Page_Load checks the login first, sets the pager's
 * total once from the full category list, and binds; later page changes rebind from a fresh read
 * of that list. BindData slices the list for the current page, and GridView1_RowDataBound reads
 * that slice back by row index. Button2_Click deletes the checked categories, adjusts the parent
 * child counts and order values, and clears the category cache before redirecting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using MySoft.Data;
using DataLayer.WebControls;
using DataLayer.Components;

/// <summary>
///Admin_Admin_DownClass 的摘要说明
/// </summary>
public class Admin_en_Down_EnAdminDownClass : AdminPage
{
    #region  参数
    protected GALVATRA_EnDownClass bllEnDownClass = new GALVATRA_EnDownClass();
    protected EnDownClass modelEnDownClass = new EnDownClass();
    private GALVATRA_EnDowns bllEnDowns = new GALVATRA_EnDowns();
    private EnDowns modelEnDowns = new EnDowns();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    #endregion

    protected HeadMenuWebControls HeadMenuWebControls1;
    protected GridView GridView1;
    protected AspNetPager AspNetPager1;
    protected Button Button2;
    protected TabOptionItem TabOptionItem1;
    protected TabOptionWebControls TabOptionWebControls1;

    protected void Page_Load(object sender, System.EventArgs e)
	{
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0007",(int)PopedomType.DownLook);

        if (!Page.IsPostBack)
		{
            Button2.Visible = true;
            AspNetPager1.RecordCount = bllEnDownClass.GetAllIlist().Count;
            BindData();
		}
	}

    /// <summary>
    /// Gives the top-level label for id 0 and otherwise looks the category up, returning an empty
    /// string when none is found; the lookup overwrites the shared modelEnDownClass field.
    /// </summary>
    public string ReturnClassName(int id)
    {
        if (id == 0) return "顶级分类";
        modelEnDownClass = bllEnDownClass.GetModel(id);
        if (modelEnDownClass != null)
        {
            return modelEnDownClass.EnClassName;
        }
        return string.Empty;
    }

    #region    绑定DataGrid事件
    /// <summary>  
    /// 第二行绑定正常显示模式  
    /// </summary>    
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //当前行为数据行  
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Rows in edit or selected state skip this, so they get no icon.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                // Only valid while DataSource is the page slice set in BindData, so RowIndex
                // matches the slice index rather than the full list.
                SourceList<EnDownClass> list = (SourceList<EnDownClass>)this.GridView1.DataSource;

                // EnClassLeaf is the depth: 1 gets the open-folder icon, and deeper levels get an
                // indent of 20 px per level, for example leaf 3 gives a 60 px wide span.
                int en_index = (int)list[e.Row.RowIndex].EnClassLeaf;
                string strImg = string.Empty;
                if (en_index == 1)
                {
                    strImg = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = strImg;
                }
                else if (en_index > 1)
                {
                    strImg = "  <span style=width:" + (20 * en_index) + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = strImg;
                }
            }
        }
    } 
    #endregion

    /// <summary>
    /// CurrentPageIndex is 1-based, so page 1 starts at index 0.
    /// </summary>
    private void BindData()
    {
        int pageindex = AspNetPager1.CurrentPageIndex;
        int pagesize = AspNetPager1.PageSize;
        SourceList<EnDownClass> allList = bllEnDownClass.GetAllIlist();
        // The last page takes only the rows left: 25 items, page size 10, page 3 gives 5.
        GridView1.DataSource = allList.GetRange((pageindex - 1) * pagesize, Math.Min(pagesize, allList.Count - (pageindex - 1) * pagesize));
        GridView1.DataBind();
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Deleting needs a separate permission from viewing, so it is checked again here.
        bllAdmin.CheckIsLogin("LJ0007", (int)PopedomType.Delete);
        int del = 0;
        // Holds the posted values of every checked box named CheckBox, passed whole to GetList.
        string checkedIds = GALVATRAPage.GetString("CheckBox");
        SourceList<EnDownClass> enlist = bllEnDownClass.GetList(checkedIds);
        foreach (EnDownClass mod in enlist)
        {
            string[] path = StringHelper.SplitString(mod.EnClassPath, ",");
            int leaf = (int)mod.EnClassLeaf;
            // The path segment at the depth index names this category; GetLikeList and Delete both
            // use that segment, and delint counts the rows GetLikeList matched.
            string s1 = path[leaf];
            SourceList<EnDownClass> list = bllEnDownClass.GetLikeList(s1);
            int delint = 0;
            delint = list.Count;
            bllEnDownClass.Delete(s1);
            // The downloads delete is called with the ID of each matched category.
            foreach (EnDownClass m in list)
            {
                bllEnDowns.Delete(m.ID);
            }

            // Top-level categories (parent 0) have no parent counter to lower.
            if (mod.EnClassParentId > 0)
            {
                DbSession.Default.Update<EnDownClass>( EnDownClass._.EnClassChildCount,
                                                           EnDownClass._.EnClassChildCount - 1,
                                                         EnDownClass._.ID == mod.EnClassParentId);
            }
            del += delint;
            // mod.EnClassOrder was read before the loop, so earlier deletions are subtracted from
            // it. Example: earlier passes removed 3 rows, this one removes 2, stored order 10:
            // threshold is 10 - 5 + 2 = 7, and every row at order 7 or above drops by 2.
            int cc1 = del;
            //更新排序
            DbSession.Default.Update<EnDownClass>(EnDownClass._.EnClassOrder,
                                                           EnDownClass._.EnClassOrder - delint,
                                                             EnDownClass._.EnClassOrder >= mod.EnClassOrder - cc1 + delint);
        }
        // Clearing the cache lets later reads see the deleted rows and new order values.
        bllEnDownClass.ClearCache();
        BasicPage.AdminMsg(Result.Succeed, "删除成功！@en/Down/EnAdminDownClass.aspx|返回下载分类列表", PageType.Redirect);
    }
}
