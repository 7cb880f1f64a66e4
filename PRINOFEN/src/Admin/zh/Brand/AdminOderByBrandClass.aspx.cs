/*
 * Reorders the child classes of one trademark class. Page_Load builds a breadcrumb from the
 * class's path and fills a list box with its direct children. Button2_Click reads the posted child
 * IDs in their list order and rewrites ClassOrder. Each child, together with the classes
 * GetLikeList returns for its path, gets a consecutive run of numbers starting at the lowest order
 * the posted classes already had. The class cache is cleared afterwards so other pages see the new
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using DataLayer.WebControls;
using DataLayer.Components;

public partial class Admin_zh_Brand_AdminOderByBrandClass : AdminPage
{
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_BrandClass bllBrandClass = new GALVATRA_BrandClass();
    protected GALVATRA.Model.BrandClass modelBrandClass = new GALVATRA.Model.BrandClass();
    protected int BrandClassID = GALVATRA.Common.UrlOper.GetInt("BrandClassID", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();

        bllAdmin.CheckIsLogin("LJ0048", (int)PopedomType.Modify);
        #region 导航数据

        // Set on every request, not only the first, so the button always runs the client-side
        // selectAll on this list box before posting.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);

        if (!Page.IsPostBack)
        {

            string title = string.Empty; string p = "," ;
            this.OrderByListItems_UniqueID = this.OrderByListItems.UniqueID;
            this.modelBrandClass = this.bllBrandClass.GetModel(this.BrandClassID);
            if (this.modelBrandClass != null)
            {
                title = "<a href='AdminBrandClass.aspx'>商标分类列表</a>>";
                // Walks the comma-separated path and grows p one segment at a time, so each
                // ancestor is looked up with its own path prefix. A path ",3,7," gives ",3," and
                // then ",3,7,".
                string[] sspath = GALVATRA.Common.StringHelper.SplitString(this.modelBrandClass.ClassPath, ",");
                for (int i = 0; i < sspath.Length; i++)
                {
                    if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(sspath[i]))
                    {
                        p = p + sspath[i] + ",";
                        GALVATRA.Model.BrandClass mNodeCurrent = this.bllBrandClass.GetModel(p);
                        if (mNodeCurrent != null)
                        {
                            title = title + "<a href='AdminOderByBrandClass.aspx?BrandClassId=" + mNodeCurrent.ID + "'>" + HttpUtility.HtmlEncode(mNodeCurrent.ClassName) + "</a>>";
                        }
                    }
                }
            }
            // Drops the trailing ">" left after the last link; an empty title stays empty.
            this.CatListTitle.Text = title.Length > 0 ? title.Remove(title.Length - 1) : title;
            SourceList<BrandClass> blll = this.bllBrandClass.GetAllIlist();
            SourceList<BrandClass> bll = blll.FindAll(item => item.ClassParentId == this.BrandClassID);
            this.OrderByListItems.DataSource = bll;
            this.OrderByListItems.DataTextField = "ClassName";
            this.OrderByListItems.DataValueField = "id";
            this.OrderByListItems.DataBind();
            if (bll.Count >= 4)
            {
                // Lists of four or more children get a height of 20 per item, so 6 children give
                // 120.
                this.OrderByListItems.Height = bll.Count * 20;
            }
        #endregion
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        int iChildCount = 0;
        string strChildPath = string.Empty;
        string[] strIDs = GALVATRA.Common.StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        this.modelBrandClass = this.bllBrandClass.GetModel(this.BrandClassID);
        if (this.modelBrandClass != null)
        {
            iChildCount = this.modelBrandClass.ClassChildCount.Value;
            if (iChildCount == 0)
                PRINOFEN.Web.BasicPage.AdminMsg(0, "没有子栏目!");
        }
        #region 排序
        // The reordered classes start at the lowest slot the posted ones already held. With posted
        // IDs 7,5 and a current lowest ClassOrder of 3, class 7 and the one class under it get 3
        // and 4, and class 5 gets 5.
        int iPosition = DbSession.Default.Min<GALVATRA.Model.BrandClass, int>(GALVATRA.Model.BrandClass._.ClassOrder, GALVATRA.Model.BrandClass._.ID.In(strIDs));
        for (int i = 0; i < strIDs.Length; i++)
        {
            // 子栏目跟随父栏目一起移动
            foreach (GALVATRA.Model.BrandClass tmp in this.bllBrandClass.GetLikeList(this.bllBrandClass.GetModel(TypeCon.StrToInt(strIDs[i])).ClassPath))
            {
                DbSession.Default.Update<GALVATRA.Model.BrandClass>(GALVATRA.Model.BrandClass._.ClassOrder , iPosition, GALVATRA.Model.BrandClass._.ID == tmp.ID);
                iPosition++;
            }
        }

        #endregion
        this.bllBrandClass.ClearCache();
        PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@zh/Brand/AdminBrandClass.aspx|返回商标分类列表", 1);
    }
}
