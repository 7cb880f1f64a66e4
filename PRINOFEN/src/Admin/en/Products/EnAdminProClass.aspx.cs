/*
 * Shows English product categories as an indented tree in a paged grid and deletes the checked
 * categories along with their subtrees. Page_Load binds the first page and each page change
 * rebinds. Row binding reads that same page slice back from the grid's DataSource to draw icons by
 * depth. Deletion also updates parent child counts and shifts the sort order of the remaining
 * rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Model;
using GALVATRA.Pager;
using System.Text;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Common;

public partial class Admin_en_Products_EnAdminProClass : AdminPage
{    
 
    protected GALVATRA_EnProducts bllEnProducts = new GALVATRA_EnProducts();
    protected GALVATRA.Model.EnProducts modelEnProducts = new GALVATRA.Model.EnProducts();
    protected GALVATRA_EnProClass bllEnProClass = new GALVATRA_EnProClass();
    protected GALVATRA.Model.EnProClass modelEnProClass = new GALVATRA.Model.EnProClass();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0012", 16);
        if (!Page.IsPostBack)
        {
            Button2.Visible = true;
            // The pager needs the full category count here, because BindData slices the page from
            // the full list using the pager's index and size.
            AspNetPager1.RecordCount = bllEnProClass.GetAllIlist().Count;
            BindData();
        }
    }
    public string ReturnClassName(int id)
    {
        if (id == 0)
            return "顶级分类";
        // This overwrites the shared modelEnProClass field as a side effect.
        modelEnProClass = bllEnProClass.GetModel(id);
        if (modelEnProClass != null)
        {
            return modelEnProClass.EnClassName;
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
                // DataSource holds the page slice that BindData set, so the row index within the
                // page points straight into it.
                SourceList<EnProClass> list = GridView1.DataSource as SourceList<EnProClass>;
                int list1 = list[e.Row.RowIndex].EnClassLeaf.Value;
                string strimg = string.Empty;
                if (list1 == 1)
                {
                    strimg = "<img src=\"../../images/openfolder.gif\" align=\"absmiddle\" />";
                    (e.Row.Cells[1].FindControl("LitFirst") as Literal).Text = strimg; //表格显示无限级分类
                }
                else if (list1 > 1)
                {
                    // EnClassLeaf is used as depth: at 3 the span is 60px wide. A value of 0 or
                    // less gets no icon.
                    strimg ="  <span style=width:" + 20*list1+ "px;text-align:right;display:inline-block;><img src=\"../../images/t.gif\" align=absmiddle /><img src=\"../../images/file.gif\" align=absmiddle /></span>";
                    (e.Row.Cells[1].FindControl("LitFirst") as Literal).Text = strimg;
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
        int count = 0;
        string id = GALVATRAPage.GetString("CheckBox");
        SourceList<EnProClass> list = bllEnProClass.GetList(id);
        foreach (var item in list)
        {
            //无限级分类删除程序
            string[] arrChildId = StringHelper. SplitString(item.EnClassPath, ","); //ID列表转为数组
            // The element at index EnClassLeaf of the comma path is taken as the category's own
            // ID. For example, path "0,3,7" with leaf 2 gives "7".
            string strChildID = arrChildId[(int)item.EnClassLeaf];
            SourceList<EnProClass> listModel = bllEnProClass.GetLikeList(strChildID);
            int countc = 0;
            countc = listModel.Count;
            //删除分类
            bllEnProClass.Delete(strChildID);
            //删除所有子节点文章
            foreach (var model in listModel)
            {
                bllEnProducts.Delete(model.ID);
            }
            //产品父类子类-1
            if (item.EnClassParentId > 0)
            {
                DbSession.Default.Update<EnProClass>(EnProClass._.EnClassChildCount, EnProClass._.EnClassChildCount - 1, EnProClass._.ID == item.EnClassParentId);
            } 
            count = count + countc;
            // count holds the rows removed so far, so the threshold is the item's original order
            // minus the earlier shifts. For example, deleting 3 rows at order 10 shifts rows at 10
            // and above down by 3. A later item at 20 with 2 rows then gives count 5 and threshold
            // 17.
            DbSession.Default.Update<EnProClass>(EnProClass._.EnClassOrder, EnProClass._.EnClassOrder - countc, EnProClass._.EnClassOrder >= item.EnClassOrder - count + countc);
        }
        bllEnProClass.ClearCache();
        AdminMsg(1, "删除成功！@en/Products/EnAdminProClass.aspx|返回产品分类列表", 1);
    }
    private void BindData()
    {
        int PageIndex = AspNetPager1.CurrentPageIndex;
        int PageSize = AspNetPager1.PageSize;
        SourceList<EnProClass> list = bllEnProClass.GetAllIlist();
        // For example, with 25 categories, a page size of 10 and page 3, this takes 5 rows
        // starting at index 20.
        GridView1.DataSource = list.GetRange((PageIndex - 1) * PageSize, Math.Min(PageSize, list.Count - (PageIndex - 1) * PageSize));
        GridView1.DataBind();
    }
}
