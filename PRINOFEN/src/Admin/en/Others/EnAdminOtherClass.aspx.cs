/*
 * Lists all English other-information classes in a paged grid, indented by leaf level, and deletes
 * the ticked ones. Each deletion removes the class's path segment and the classes matched by it,
 * and calls the info delete for each matched class ID. It also lowers the parent's child count and
 * shifts later orders down. The class cache is cleared once, after all deletions.
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using GALVATRA.Model;
using MySoft.Data;

public partial class Admin_en_Others_EnAdminOtherClass : PRINOFEN.Web.AdminPage
{
    protected PRINOFEN.Web.GALVATRA_EnOtherClass bllEnOtherClass = new PRINOFEN.Web.GALVATRA_EnOtherClass();
    protected GALVATRA.Model.EnOtherClass modelEnOtherClass = new GALVATRA.Model.EnOtherClass();

    protected PRINOFEN.Web.GALVATRA_EnOtherInfo bllEnOtherInfo = new PRINOFEN.Web.GALVATRA_EnOtherInfo();
    protected GALVATRA.Model.EnOtherInfo modelEnOtherInfo = new GALVATRA.Model.EnOtherInfo();

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0017", 16);
        if (!this.Page.IsPostBack)
        {
            Button2.Visible = true;
            AspNetPager1.RecordCount = bllEnOtherClass.GetAllIlist().Count();
            BindData();
        }
    }
    public string ReturnClassName(int id)
    {
        // ID 0 gets a fixed top-level label; an unknown ID gives an empty string.
        if (id == 0)
            return "顶级分类";
        modelEnOtherClass = bllEnOtherClass.GetModel(id);
        if (modelEnOtherClass != null)
        {
            return modelEnOtherClass.EnClassName;
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// 栏目删除
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        int order = 0;
        string IdList = GALVATRA.Pager.GALVATRAPage.GetString("CheckBox");


        SourceList<EnOtherClass> eolist = bllEnOtherClass.GetList(IdList);

        foreach (var info in eolist)
        {
            string[] catid = GALVATRA.Common.StringHelper.SplitString(info.EnClassPath, ",");
            // EnClassLeaf serves as the index of this class's own segment among the split path
            // pieces.
            int deleteid = info.EnClassLeaf.Value;
            string strCatid =  catid[deleteid];


            SourceList<EnOtherClass> EntOList = bllEnOtherClass.GetLikeList(strCatid);             
            int oldorder = 0;
            // The number of matched classes is how far later orders must move down.
            oldorder = EntOList.Count;
            bllEnOtherClass.Delete(strCatid);
            foreach (EnOtherClass eo in EntOList)
            {
                bllEnOtherInfo.Delete(eo.ID);
            }

            if (info.EnClassParentId > 0)
            {

                DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassChildCount, EnOtherClass._.EnClassChildCount - 1, EnOtherClass._.ID == info.EnClassParentId);
            }
            // order adds up the removals so far, and info.EnClassOrder is the value read before
            // any shift. Deleting order 10 with 3 matches shifts rows from 10 down by 3. Then
            // order 20 with 2 matches uses the threshold 20 - 5 + 2 = 17, which is its shifted
            // position.
            order = order + oldorder;
            DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassOrder, EnOtherClass._.EnClassOrder - oldorder, EnOtherClass._.EnClassOrder >= info.EnClassOrder - order + oldorder);
        }
        //刷新缓存

        bllEnOtherClass.ClearCache();
        PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@en/Others/EnAdminOtherClass.aspx|返回其他信息分类列表", 1);
    }


    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Only normal and alternate rows are decorated; rows in any other state are left as
            // bound.
            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                // The data source is the page slice set in BindData, so RowIndex indexes it
                // directly.
                SourceList<EnOtherClass> EnOtherClassList = (SourceList<EnOtherClass>)GridView1.DataSource;
                int catleaf = (int)EnOtherClassList[e.Row.RowIndex].EnClassLeaf;
                string txt = string.Empty;
                // Leaf 1 gets an open-folder icon. Deeper rows get a right-aligned span of 20
                // pixels per level, so leaf 3 is 60 pixels wide, which produces the indent.
                if (catleaf == 1)
                {
                    txt = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    (e.Row.Cells[1].FindControl("LitFirst") as Literal).Text = txt;
                }
                else if (catleaf > 1)
                {
                    txt = "  <span style=width:" + 20 * catleaf + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                    (e.Row.Cells[1].FindControl("LitFirst") as Literal).Text = txt;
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
        int index = AspNetPager1.CurrentPageIndex;
        int size = AspNetPager1.PageSize;
        var list = bllEnOtherClass.GetAllIlist();
        // The page index starts at 1, so page 1 begins at item 0.
        int start = (index - 1) * size;
        GridView1.DataSource = list.GetRange(start, Math.Min(size, list.Count - start));
        GridView1.DataBind();
    }
}
