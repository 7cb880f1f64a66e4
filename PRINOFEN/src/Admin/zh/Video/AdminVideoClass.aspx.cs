/*
 * Shows all video classes in a paged grid, with each page cut from the full in-memory list. It
 * deletes selected classes together with the classes found under them and their videos. During row
 * binding, each row's ClassLeaf depth picks a folder icon and an indent. After each deletion the
 * parent's child count drops by one, and ClassOrder values from the removed block onward shift
 * down by the number of classes removed. The class cache is cleared at the end.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer;
using MySoft.Data;


public partial class Admin_zh_Video_AdminVideoClass : PRINOFEN.Web.AdminPage
{
    #region  变量定义

    protected PRINOFEN.Web.GALVATRA_Videos bllVideos = new PRINOFEN.Web.GALVATRA_Videos();
    protected GALVATRA.Model.Videos modelVideos = new GALVATRA.Model.Videos();
    protected PRINOFEN.Web.GALVATRA_VideoClass bllVideoClass = new PRINOFEN.Web.GALVATRA_VideoClass();
    protected GALVATRA.Model.VideoClass modelVideoClass = new GALVATRA.Model.VideoClass();

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    #endregion

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0039", 16);

        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The count comes from the same full list that BindData slices.
            AspNetPager1.RecordCount = bllVideoClass.GetAllIlist().Count;
            BindData();
        }
    }
    #endregion

    #region 返回栏目名称
    public string ReturnClassName(int id)
    {
        // An ID of 0 marks a top-level class.
        if (id == 0)
            return "顶级分类";
        modelVideoClass = bllVideoClass.GetModel(id);
        if (modelVideoClass != null)
        {
            return modelVideoClass.ClassName;
        }
        return string.Empty;
    }
    #endregion


    #region
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if ((e.Row.RowState == DataControlRowState.Normal) || (e.Row.RowState == DataControlRowState.Alternate))
            {
                // The cast relies on DataSource still holding the page slice set by BindData in
                // this request, so RowIndex points at the same item the row shows.
                SourceList<VideoClass> videoclass = (SourceList<VideoClass>)GridView1.DataSource;
                int CId = videoclass[e.Row.RowIndex].ClassLeaf.Value;
                string image = string.Empty;
                // Depth 1 gets an open-folder icon; deeper classes get an indent of 20 pixels per
                // level, e.g. depth 3 gives a 60-pixel span; other values leave the cell
                // unchanged.
                if (CId == 1)
                {
                    image = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = image;
                }
                else if (CId > 1)
                {
                    image = "  <span style=width:" + 20 * CId + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";

                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = image;
                }

            }
        }
    }
    #endregion

    #region  AspNetPager1控件的PageChanged事件
    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }
    #endregion

    #region  删除事件
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Running total of classes removed so far, including the current one, used to correct
        // ClassOrder values that were loaded before any shift.
        int topcount = 0;
        //获取选择的ID
        string selids = GALVATRAPage.GetString("CheckBox");
        // All selected classes are loaded up front, so their ClassOrder values do not reflect
        // shifts made while the loop runs.
        SourceList<VideoClass> listvideoclass = this.bllVideoClass.GetList(selids);

        foreach (VideoClass current in listvideoclass)
        {
            //获取 要删除的分类ID集合
            string[] idarray = StringHelper.SplitString(current.ClassPath, ",");

            // ClassLeaf is used as an index into the split ClassPath, picking the path entry at
            // that depth as the key for the lookup and delete below.
            string ids = idarray[current.ClassLeaf.Value];
            //获取当前分类下的 所有子分类
            SourceList<VideoClass> listclass = bllVideoClass.GetLikeList(ids);
            int topclasscout = 0;
            // Taken before the delete, as the number of positions the later classes must move up.
            topclasscout = listclass.Count;
            //执行分类删除
            bllVideoClass.Delete(ids);

            //循环分类，获取 所有分类下的视频，并且删除，
            //分类不用删，因为删除分类时已经全部删除
            foreach (VideoClass item in listclass)
            {
                // Videos are removed per class ID for every class in the fetched subtree.
                bllVideos.Delete(item.ID);
            }

            //更新父类分类的子类分类数
            if (current.ClassParentId > 0)
            {
                MySoft.Data.DbSession.Default.Update<VideoClass>(VideoClass._.ClassChildCount, VideoClass._.ClassChildCount - 1, VideoClass._.ID == current.ClassParentId);
            }

            //更新上下级的排序值
            topcount += topclasscout;
            // The threshold current.ClassOrder - topcount + topclasscout subtracts only earlier
            // removals. Deleting a class at order 10 with 3 classes in its subtree shifts rows
            // from 10 by 3. A second class loaded at order 20 with 2 classes then uses 20 - 5 + 2
            // = 17, its order after the first shift.
            MySoft.Data.DbSession.Default.Update<VideoClass>(VideoClass._.ClassOrder, VideoClass._.ClassOrder - topclasscout,
                VideoClass._.ClassOrder >= current.ClassOrder - topcount + topclasscout);
        }
        this.bllVideoClass.ClearCache();
        BasicPage.AdminMsg(1, "删除成功！@zh/Video/AdminVideoClass.aspx|返回视频分类列表", 1);
    }
    #endregion

    #region  BindData数据绑定
    private void BindData()
    {
        //处理分页页数与条数
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        // Pages are 1-based, so page 3 at size 10 starts at index 20.
        int startIndex = (pageIndex - 1) * pageSize;
        SourceList<VideoClass> allList = bllVideoClass.GetAllIlist();
        // The count is clamped to what is left, e.g. 23 classes on page 3 at size 10 give 3 rows.
        GridView1.DataSource = allList.GetRange(startIndex, Math.Max(0, Math.Min(pageSize, allList.Count - startIndex)));
        GridView1.DataBind();
    }
    #endregion
}
