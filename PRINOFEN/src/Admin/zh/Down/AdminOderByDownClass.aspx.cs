/*
 * Reorders the direct children of one download category. Page_Load renders a breadcrumb for the
 * category given by DownClassID and fills OrderByListItems with its children, or with top-level
 * categories when the ID is 0. The user arranges the list on the client, and Button2 runs the
 * client script selectAll on the list before posting. Button2_Click then reads the posted IDs in
 * list order, rewrites ClassOrder for each child and its subtree, and clears the cache.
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
using GALVATRA.Model;
using GALVATRA.Common;
using MySoft.Data;
using GALVATRA.Pager;
using System.Collections.Generic;

public partial class Admin_zh_Down_AdminOderByDownClass : PRINOFEN.Web.AdminPage, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// Filled with the list's UniqueID on first load only.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;

    protected GALVATRA_DownClass bllDownClass = new GALVATRA_DownClass();
    protected DownClass modelDownClass = new DownClass();


    /// <summary>
    /// 父类ID
    /// </summary>
    protected int DownClassID = GALVATRA.Common.UrlOper.GetInt("DownClassID", 0);

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();//加载CSS
        bllAdmin.CheckIsLogin("LJ0006", 16);//是否登录

        // Set on every request so the client handler is still attached after postbacks.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!this.Page.IsPostBack)
        {
            string strOut = string.Empty;
            string CatlogId = ",";
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            modelDownClass = bllDownClass.GetModel(DownClassID);
            if (modelDownClass != null)
            {
                strOut = "<a href='AdminDownClass.aspx'>下载分类列表</a>>";

                string[] theids = modelDownClass.ClassPath.SplitString(",");
                for (int i = 0; i < theids.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(theids[i]))
                    {

                        CatlogId = CatlogId + theids[i] + ",";
                        DownClass model = bllDownClass.GetModel(CatlogId);
                        if (model != null)
                        {
                            // The links lead back to this page, so clicking an ancestor reorders
                            // that ancestor's children.
                            strOut = strOut + "<a href='AdminOderByDownClass.aspx?DownClassId=" + model.ID + "'>" + HttpUtility.HtmlEncode(model.ClassName) + "</a>>";
                        }
                    }
                }
            }



            // strOut stays empty when DownClassID is 0 or unknown, so the trailing '>' is removed
            // only when a breadcrumb exists.
            CatListTitle.Text = strOut.Length > 0 ? strOut.Remove(strOut.Length - 1) : strOut;

            var all = bllDownClass.GetAllIlist();
            // Children are picked from the cached list by ClassParentId; 0 selects top-level
            // categories.
            List<DownClass> selectList = all.FindAll(p => p.ClassParentId == DownClassID);
            this.OrderByListItems.DataSource = selectList;
            this.OrderByListItems.DataTextField = "ClassName";
            this.OrderByListItems.DataValueField = "id";
            this.OrderByListItems.DataBind();
            if (selectList.Count < 4)
            {

            }
            else
            {
                // Four or more items make the list 20px tall per item, e.g. 6 items give 120px;
                // fewer items keep the default height.
                this.OrderByListItems.Height = new Unit(selectList.Count * 20);
            }

        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        int totalCount = 0;
        string strIDS = string.Empty;
        // The list's posted value, split on commas, gives the IDs in their client-side order.
        string[] theids = ((string)GALVATRAPage.GetString(OrderByListItems.UniqueID)).SplitString(",");
        modelDownClass = bllDownClass.GetModel(DownClassID);
        if (modelDownClass != null)
        {
            // This check runs only when DownClassID names an existing category; the top level has
            // no such row.
            totalCount = (int)modelDownClass.ClassChildCount;
            if (totalCount == 0)
                AdminMsg(0, "没有子栏目!");
        }

        // Reassigns consecutive orders starting from the smallest current order among these
        // siblings, each followed by its subcategories, e.g. leaf orders 7,3,9 become 3,4,5 in
        // the new sequence, so the group keeps its position relative to other categories.
        int minorder = DbSession.Default.Min<DownClass, int>(DownClass._.ClassOrder, DownClass._.ID.In(theids));
        for (int i = 0; i < theids.Length; i++)
        {
            // GetLikeList on each child's path returns the rows that receive consecutive order
            // values, in the order they are numbered.
            foreach (DownClass tmp in bllDownClass.GetLikeList(bllDownClass.GetModel(TypeCon.StrToInt(theids[i])).ClassPath))
            {
                DbSession.Default.Update<DownClass>(DownClass._.ClassOrder, minorder, DownClass._.ID == tmp.ID);
                minorder = minorder + 1;
            }
        }
        //清除缓存
        bllDownClass.ClearCache();

        AdminMsg(1, "更新成功！@zh/Down/AdminDownClass.aspx|返回下载分类列表", 1);
    }

}
