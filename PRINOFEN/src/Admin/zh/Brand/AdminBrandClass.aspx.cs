/*
 * Lists every brand class in a paged grid with depth icons and deletes the checked classes.
 * BindData loads the whole class list and binds one page slice, and GridView1_RowDataBound reads
 * each row's ClassLeaf back from that same slice. Button2_Click deletes by path segment, lowers a
 * parent's child count and shifts ClassOrder down by the number of classes removed, then clears
 * the class cache.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Model;
using PRINOFEN.Web;
using GALVATRA.Pager;
using MySoft.Data;

public partial class Admin_zh_Brand_AdminBrandClass : PRINOFEN.Web.AdminPage
{
    protected GALVATRA_Brand bllBrand = new GALVATRA_Brand();
    protected Brand modelBrand = new Brand();
    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected BrandClass modelBrandClass = new BrandClass();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        //权限检查
        bllAdmin.CheckIsLogin("LJ0048", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            AspNetPager1.RecordCount = bllBrandClass.GetAllIlist().Count;
            BindData();
        }
    }
    public string ReturnClassName(int id)
    {
        // 0 is the ClassParentId of top-level classes, so it gets a fixed label instead of a
        // lookup; other IDs also overwrite the modelBrandClass field.
        if (id == 0)
            return "顶级分类";

        modelBrandClass = bllBrandClass.GetModel(id);
        if (modelBrandClass != null)
        {
            return modelBrandClass.ClassName;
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

            if (e.Row.RowState == DataControlRowState.Normal || e.Row.RowState == DataControlRowState.Alternate)
            {
                // RowIndex counts within the current page, which is why it indexes the page slice
                // that BindData set as DataSource.
                SourceList<BrandClass> ls = (SourceList<BrandClass>)GridView1.DataSource;
                int TageLeaf = (int)ls[e.Row.RowIndex].ClassLeaf;
                string ProductCutLine = string.Empty;
                if (TageLeaf == 1)
                {

                    ProductCutLine = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = ProductCutLine;

                }
                else
                {
                    if (TageLeaf > 1)
                    {
                        // The indent grows with depth: ClassLeaf 3 gives a 60px span, and values
                        // below 1 leave the literal untouched.
                        ProductCutLine = "  <span style=width:" + (20 * TageLeaf) + "px;text-align:right;display:inline-block;>" + "<img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";

                        ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = ProductCutLine;
                    }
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
      int TagCount = 0;
        string sid = GALVATRAPage.GetString("CheckBox");
       SourceList<BrandClass> modellist = bllBrandClass.GetList(sid);
        foreach (BrandClass item in modellist)
        {
            string[] bigClassIdA = StringHelper.SplitString(item.ClassPath, ",");
            // If the split keeps the empty entry before the leading comma, index ClassLeaf is the
            // class's own segment: ',A,B,' at leaf 2 gives 'B'.
            string bigClassId = bigClassIdA[(int)item.ClassLeaf];
            SourceList<BrandClass> list = bllBrandClass.GetLikeList(bigClassId);
            int TagInt = 0;
            TagInt = list.Count;
            bllBrandClass.Delete(bigClassId);
            foreach (BrandClass DelItem in list)
            {
                bllBrand.Delete(DelItem.ID);
            }
            if (item.ClassParentId > 0)
            {
                DbSession.Default.Update<BrandClass>(BrandClass._.ClassChildCount, BrandClass._.ClassChildCount - 1, BrandClass._.ID == item.ClassParentId);
            }

            TagCount += TagInt;
            // TagCount − TagInt is the total removed in earlier iterations, so the threshold is
            // this class's stored order minus those. For example, 3 removed earlier, 2 now and
            // order 10 give threshold 7, and rows from 7 up drop by 2.
            DbSession.Default.Update<BrandClass>(BrandClass._.ClassOrder, BrandClass._.ClassOrder - TagInt, BrandClass._.ClassOrder >= item.ClassOrder - TagCount + TagInt);
        }
        bllBrandClass.ClearCache();
        BasicPage.AdminMsg(AdminMsgType.Succeed, "删除成功！@zh/Brand/AdminBrandClass.aspx|返回视频分类列表", MsgButtonType.Href);

    }

    private void BindData()
    {
        //定义分页变量
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;
        SourceList<BrandClass> list = bllBrandClass.GetAllIlist();
        // Paging is done in memory: 25 classes, page size 10 and page 3 give GetRange(20, 5).
        GridView1.DataSource = list.GetRange((pageIndex - 1) * pageSize, Math.Min(pageSize, list.Count - (pageIndex - 1) * pageSize));
        GridView1.DataBind();
    }
}
