/*
 * Reorders the direct children of one product class, chosen by the ProClassID query value (0 by
 * default). On the first load it builds a breadcrumb of links from the class's comma-separated
 * ClassPath and fills a list box with the child classes. On the sort button's postback it reads
 * the list's posted IDs in their submitted order and rewrites ClassOrder. The chosen classes, and
 * the rows found for each of their paths, get consecutive numbers starting at the smallest order
 * among the selection. The class cache is cleared once all updates are written.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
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
using DataLayer.WebControls;
using MySoft.Data;


public partial class Admin_zh_Products_AdminOderByProClass : PRINOFEN.Web.AdminPage
{
    #region  变量定义
    /// <summary>
    /// Set only on the first load; on postbacks it stays empty.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;

    protected PRINOFEN.Web.GALVATRA_ProClass bllProClass = new PRINOFEN.Web.GALVATRA_ProClass();
    protected GALVATRA.Model.ProClass modelProClass = new GALVATRA.Model.ProClass();
    // 当前级别<默认=0>
    protected int ProClassID = UrlOper.GetInt("ProClassID", 0);

    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    #endregion

    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0011", 16);
        // Assigned on every request, so the client-side select-all call always names the list
        // box's rendered ID before the form posts.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!Page.IsPostBack)
        {
            string Temp_Link = string.Empty;
            // Starts with a comma so each accumulated prefix has the ",a,b," shape that GetModel
            // receives as a path lookup.
            string Temp_Loop = ",";
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;
            modelProClass = bllProClass.GetModel(ProClassID);
            if (modelProClass != null)
            {
                Temp_Link = "<a href='AdminProClass.aspx'>产品分类列表</a>>";
                foreach (string RootClass in StringHelper.SplitString(modelProClass.ClassPath, ","))
                {
                    if (!Utils.StrIsNullOrEmpty(RootClass))
                    {
                        // Builds the path one level at a time: for ClassPath ",3,8," the lookups
                        // are ",3," then ",3,8,", giving one breadcrumb link per ancestor and one
                        // for the class itself.
                        Temp_Loop = Temp_Loop + RootClass + ",";
                        ProClass pathClass = bllProClass.GetModel(Temp_Loop);
                        if (pathClass != null)
                        {
                            // Class names are HTML-encoded because the breadcrumb is assembled as
                            // raw HTML.
                            Temp_Link = Temp_Link + "<a href='AdminOderByProClass.aspx?ProClassId=" + pathClass.ID + "'>" + HttpUtility.HtmlEncode(pathClass.ClassName) + "</a>>";
                        }
                    }
                }
            }
            // Drops the final ">" appended after the last link; when the class is not found the
            // text stays empty.
            CatListTitle.Text = Temp_Link.Length > 0 ? Temp_Link.Remove(Temp_Link.Length - 1) : Temp_Link;


            // Only the immediate children of the current class are offered for ordering.
            SourceList<ProClass> list = bllProClass.GetAllIlist().FindAll(p => p.ClassParentId == ProClassID);

            OrderByListItems.DataSource = list;
            OrderByListItems.DataTextField = "ClassName";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // Lists with four or more items grow to 20 pixels per item, e.g. 6 children give a
            // height of 120.
            if (list.Count >= 4)
            {
                OrderByListItems.Height = Unit.Parse((list.Count * 20).ToString());
            }
        }
    }
    #endregion

    #region 排序
    protected void Button2_Click(object sender, EventArgs e)
    {
        int ACount = 0;
        string selids = string.Empty;

        // The list box's values arrive as one comma-separated form field under its UniqueID, in
        // the order the client submits them.
        string[] IdList = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");//获取选定的ID值
        modelProClass = bllProClass.GetModel(ProClassID);
        if (modelProClass != null)
        {
            ACount = modelProClass.ClassChildCount.Value;
            if (ACount == 0) BasicPage.AdminMsg(0, "没有子栏目!");
        }

        // 获取序号最小值
        int minoder = DbSession.Default.Min<ProClass, int>(ProClass._.ClassOrder, ProClass._.ID.In(IdList));

        // Walks the IDs in posted order, so that order becomes the new ClassOrder sequence.
        for (int i = 0; i < IdList.Length; i++)
        {
            // Assigns consecutive orders, each class followed by its subclasses, e.g. minimum 5
            // with three leaf IDs gives 5, 6, 7 in the posted order.
            foreach (ProClass tmp in bllProClass.GetLikeList(bllProClass.GetModel(TypeCon.StrToInt(IdList[i])).ClassPath))
            {
                // Each row takes the running value and the counter then moves on, so no two rows
                // share an order within one submission.
                DbSession.Default.Update<ProClass>(ProClass._.ClassOrder, minoder, ProClass._.ID == tmp.ID);
                minoder = minoder + 1; //类别排序加1              
            }
        }
        // Cleared once after the loop rather than per updated row.
        this.bllProClass.ClearCache();
        BasicPage.AdminMsg(1, "更新成功！@zh/Products/AdminProClass.aspx|返回产品分类列表", 1);
    }
    #endregion
}
