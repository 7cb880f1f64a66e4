/*
 * Reorders the direct subclasses of one English other-information class. The first load builds a
 * breadcrumb of linked ancestor names from the class path and binds the subclasses to a list box.
 * The button postback reads the IDs in posted order and renumbers EnClassOrder consecutively for
 * each one and the classes matched by its path, then clears the class cache. Every request first
 * checks level 16 on LJ0017.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GALVATRA.Model;
using MySoft.Data;

public partial class Admin_en_Others_EnAdminOrderByOtherClass : PRINOFEN.Web.AdminPage
{
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();

    protected PRINOFEN.Web.GALVATRA_EnOtherClass bllEnOtherClass = new PRINOFEN.Web.GALVATRA_EnOtherClass();
    protected GALVATRA.Model.EnOtherClass modelEnOtherClass = new GALVATRA.Model.EnOtherClass();
    public string OrderByListItems_UniqueID = string.Empty;
    /// <summary>
    /// A missing ID gives 0, which lists the classes whose parent ID is 0.
    /// </summary>
    protected int EnOtherClassID = GALVATRA.Common.UrlOper.GetInt("EnOtherClassID", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        //权限
        bllAdmin.CheckIsLogin("LJ0017", 16);
        //按钮

        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!this.Page.IsPostBack)
        {

            string headerTitle = string.Empty;
            // The prefix grows one segment per ancestor: segments 3 and 8 give ",3," then ",3,8,".
            // Each prefix is looked up as a class to name its link.
            string linkPath = ",";
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            modelEnOtherClass = bllEnOtherClass.GetModel(EnOtherClassID);
            if (modelEnOtherClass != null)
            {
                headerTitle = "<a href='EnAdminOtherClass.aspx'>其他信息分类列表</a>>";

                string[] catPaths = GALVATRA.Common.StringHelper.SplitString(modelEnOtherClass.EnClassPath, ",");
                for (int i = 0; i < catPaths.Length; i++)
                {
                    // Empty pieces from the split are skipped, so leading or doubled commas add
                    // nothing.
                    if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(catPaths[i]))
                    {
                        linkPath += catPaths[i] + ",";
                        modelEnOtherClass = bllEnOtherClass.GetModel(linkPath);
                        if (modelEnOtherClass != null)
                        {

                            headerTitle += "<a href='EnAdminOrderByOtherClass.aspx?EnOtherClassId=" + modelEnOtherClass.ID + "'>" + System.Web.HttpUtility.HtmlEncode(modelEnOtherClass.EnClassName) + "</a>>";

                        }
                    }
                }
            }
            // Every link ends with ">", so the last character is dropped to leave no trailing
            // separator.
            CatListTitle.Text = headerTitle.Length > 0 ? headerTitle.Remove(headerTitle.Length - 1) : headerTitle;
            var OrderByList = bllEnOtherClass.GetAllIlist().FindAll(p => p.EnClassParentId == EnOtherClassID);
            this.OrderByListItems.DataSource = OrderByList;
            this.OrderByListItems.DataTextField = "EnClassName";
            this.OrderByListItems.DataValueField = "id";
            this.OrderByListItems.DataBind();

            // From four items up, the box is 20 pixels per item, so six subclasses give a height
            // of 120.
            if (OrderByList.Count >= 4)
            {
                OrderByListItems.Height = new Unit(OrderByList.Count * 20);
            }

        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        int order = 0;
        string items = string.Empty;
        // The list box's values are read back by its UniqueID as one comma-joined string.
        string[] next = GALVATRA.Common.StringHelper.SplitString(GALVATRA.Pager.GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        modelEnOtherClass = bllEnOtherClass.GetModel(EnOtherClassID);
        if (modelEnOtherClass != null)
        {
            order = modelEnOtherClass.EnClassChildCount.Value;
            if (order == 0)
                PRINOFEN.Web.BasicPage.AdminMsg(0, "没有子栏目!");
        }
        // The smallest current order among the posted IDs becomes the first new value, so the
        // renumbered block starts where the lowest of them stood.
        int Class_Order = DbSession.Default.Min<EnOtherClass, int>(EnOtherClass._.EnClassOrder, EnOtherClass._.ID.In(next));

        for (int i = 0; i < next.Length; i++)
        {
            // Consecutive values are given in posted order, each class followed by its subclasses:
            // with minimum 5 and leaf IDs [9,4,7], 9 gets 5, 4 gets 6, 7 gets 7.
            foreach (EnOtherClass tmp in bllEnOtherClass.GetLikeList(bllEnOtherClass.GetModel(GALVATRA.Common.TypeCon.StrToInt(next[i])).EnClassPath))
            {
                DbSession.Default.Update<EnOtherClass>(EnOtherClass._.EnClassOrder, Class_Order, EnOtherClass._.ID == tmp.ID);
                Class_Order++;
            }
        }

        bllEnOtherClass.ClearCache();
        PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@en/Others/EnAdminOtherClass.aspx|返回其他信息分类列表", 1);

    }


}
