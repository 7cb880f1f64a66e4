/*
 * Lists the whole product class tree a page at a time, indents each row by its depth, and deletes
 * the selected classes in bulk. The pager count and each page slice both come from GetAllIlist.
 * Row indentation is read back from the bound list during RowDataBound. The bulk delete removes
 * each selected class together with the classes matched by its path segment, then lowers the
 * parents' child counts and closes the gaps in ClassOrder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Caches;
using MySoft.Data;

public partial class Admin_zh_Products_AdminProClass : AdminPage
{

    protected GALVATRA_Products bllProducts = new GALVATRA_Products();
    protected GALVATRA.Model.Products modelProducts = new GALVATRA.Model.Products();
    protected GALVATRA_ProClass bllProClass = new GALVATRA_ProClass();
    protected GALVATRA.Model.ProClass modelProClass = new GALVATRA.Model.ProClass();

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0011", 16);
        if (!IsPostBack)
        {
            Button2.Visible = true;
            AspNetPager1.RecordCount = bllProClass.GetAllIlist().Count;
            BindData();
        }
    }

    /// <summary>
    /// Id 0 is the top level and gets a fixed label; an unknown id gives an empty string.
    /// </summary>
    public string ReturnClassName(int id)
    {
        if (id == 0)
            return "顶级分类";
        else
        {
            modelProClass = bllProClass.GetModel(id);
            if (modelProClass != null)
            {
                return modelProClass.ClassName;
            }
            else
            {
                return string.Empty;
            }
        }
    }

    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            if ((e.Row.RowState == DataControlRowState.Normal)
                || (e.Row.RowState == DataControlRowState.Alternate))
            {
                // Depth is read from the list bound in BindData, indexed by the row's position on
                // the page, so this works only while DataSource is still the SourceList set in the
                // same request. Rows in edit or selected state get no icon.
                int ClassLeaf = (int)((SourceList<GALVATRA.Model.ProClass>)this.GridView1.DataSource)[e.Row.RowIndex].ClassLeaf;
                string szClassTitle = string.Empty;

                if (ClassLeaf == 1)
                {
                    szClassTitle = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = szClassTitle;
                }
                else
                {
                    if (ClassLeaf > 1)
                    {
                        // Deeper classes are indented by 20 pixels per level, so depth 3 gives a
                        // 60px span. Depth 0 or below gets no icon.
                        szClassTitle = "  <span style=width:" + 20 * ClassLeaf + "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                        ((Literal)e.Row.Cells[1].FindControl("LitFirst")).Text = szClassTitle;
                    }

                }
            }

        }
    }

    protected void AspNetPager1_PageChanged(object sender, EventArgs e)
    {
        BindData();
    }

    //批量删除
    protected void Button2_Click(object sender, EventArgs e)
    {
        int newrow = 0;

        // The checked boxes arrive as the CheckBox form value, which GetList turns into the
        // selected classes.
        string checkbox = GALVATRAPage.GetString("CheckBox");

        var list = bllProClass.GetList(checkbox);
        foreach (var item in list)
        {
            // With the leading comma in ClassPath, index ClassLeaf picks the class's own segment:
            // for ',A,B,' at depth 2 that is 'B'.
            string str = StringHelper.SplitString(item.ClassPath, ",")[item.ClassLeaf.Value];

            //查询所有子栏目
            var prolist = bllProClass.GetLikeList(str);

            int iDelCount = 0;
            // The count of matched classes is both how many rows the delete removes and how far
            // later ClassOrder values move down.
            iDelCount = prolist.Count;
            bllProClass.Delete(str);

            foreach (var probj in prolist)
            {
                // bllProducts.Delete is called once for each matched class, with that class's ID.
                bllProducts.Delete(probj.ID);
            }

            if (item.ClassParentId > 0)
                DbSession.Default.Update<GALVATRA.Model.ProClass>(GALVATRA.Model.ProClass._.ClassChildCount, GALVATRA.Model.ProClass._.ClassChildCount  - 1, GALVATRA.Model.ProClass._.ID== item.ClassParentId);


            //更新排序字段
            newrow += iDelCount;
            // newrow totals the rows deleted so far, so the threshold is this item's ClassOrder
            // after earlier shifts. Example: deleting 3 rows at order 10 moves rows with order 10
            // or more down by 3. A second item at order 20 that deletes 2 then has newrow 5 and
            // threshold 20 - 5 + 2 = 17, its position after the first shift.
            DbSession.Default.Update<GALVATRA.Model.ProClass>(GALVATRA.Model.ProClass._.ClassOrder, GALVATRA.Model.ProClass._.ClassOrder - iDelCount, GALVATRA.Model.ProClass._.ClassOrder >= item.ClassOrder - newrow + iDelCount);
        }

        // The cache is cleared once, after every selected class has been processed.
        bllProClass.ClearCache();

        BasicPage.AdminMsg(1, "删除成功！@zh/Products/AdminProClass.aspx|返回产品分类列表", 1);
    }

    private void BindData()
    {
        int pageIndex = AspNetPager1.CurrentPageIndex;
        int pageSize = AspNetPager1.PageSize;

        // GetRange throws if the page runs past the end of the list, so the last page takes only
        // the rows left.
        SourceList<GALVATRA.Model.ProClass> list = bllProClass.GetAllIlist();
        // Example: with 25 classes and 10 per page, page 3 starts at index 20 and takes min(10, 5)
        // = 5 rows.
        GridView1.DataSource = list.GetRange((pageIndex - 1) * pageSize, Math.Min(pageSize, list.Count - (pageIndex - 1) * pageSize));
        GridView1.DataBind();
    }

}
