/*
 * Reorders the direct child classes of the OtherClass given by OtherClassID. First load builds a
 * breadcrumb from the class's ClassPath and fills a list box with its children; the button first
 * calls the client function selectAll with the list's client id. Button2_Click gives the posted
 * classes consecutive ClassOrder values, starting from the smallest current one among them. Each
 * class's share also covers the entries GetLikeList returns for its path. The click then clears
 * the class cache.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Linq;
using DataLayer;
using MySoft.Data;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

public partial class Admin_zh_Others_AdminOrderByOtherClass : PRINOFEN.Web.AdminPage //Admin_zh_Others_AdminOrderByOtherClass
{
    public string OrderByListItems_UniqueID = string.Empty;
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
    protected PRINOFEN.Web.GALVATRA_OtherClass bllOtherClass = new PRINOFEN.Web.GALVATRA_OtherClass();
    protected GALVATRA.Model.OtherClass modelOtherClass = new GALVATRA.Model.OtherClass();

    protected int OtherClassID = UrlOper.GetInt("OtherClassID", 0);

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The check runs on every request, so postbacks are covered too.
        bllAdmin.CheckIsLogin("LJ0016", 16);
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!Page.IsPostBack)
        {
            string CatListTitleStr = string.Empty;
            // ClassPath grows one id at a time, for example ",3," then ",3,7,". Each prefix is
            // looked up as the path of one ancestor, and that ancestor's link joins the
            // breadcrumb.
            string ClassPath = ",";
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            modelOtherClass = bllOtherClass.GetModel(OtherClassID);
            if (modelOtherClass != null)
            {
                CatListTitleStr = "<a href='AdminOtherClass.aspx'>其他信息分类列表</a>>";
                string[] GetClassPath = StringHelper.SplitString(modelOtherClass.ClassPath, ",");

                for (int i = 0; i < GetClassPath.Length; i++)
                {
                    // Empty pieces from the split, such as those around leading or trailing
                    // commas, are skipped.
                    if (!Utils.StrIsNullOrEmpty(GetClassPath[i]))
                    {
                        ClassPath = ClassPath + GetClassPath[i] + ",";
                        OtherClass ModelOtherClass = bllOtherClass.GetModel(ClassPath);
                        if (ModelOtherClass != null)
                        {
                            CatListTitleStr = CatListTitleStr + "<a href='AdminOrderByOtherClass.aspx?OtherClassId=" + ModelOtherClass.ID + "'>" + HttpUtility.HtmlEncode(ModelOtherClass.ClassName) + "</a>>";
                        }
                    }
                }
            }
            if (CatListTitleStr.Length > 0)
            {
                // Drops the final ">" that follows each link.
                CatListTitle.Text = CatListTitleStr.Remove(CatListTitleStr.Length - 1); 
            }

            // Only classes whose parent is OtherClassID are listed; with OtherClassID 0, these are
            // the classes whose ClassParentId is 0.
            var t = bllOtherClass.GetAllIlist().FindAll(p => (p.ClassParentId == OtherClassID));
            OrderByListItems.DataSource = t;
            OrderByListItems.DataTextField = "ClassName";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // From four items on, the list grows 20 pixels per item; for example, 6 items give 120
            // pixels.
            if (t.Count >= 4)
            {
                OrderByListItems.Height = Unit.Pixel(t.Count * 20);
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        int ClassOrder = 0;
        string CheckboxId = string.Empty;

        // Values are read under the list's UniqueID, which is the name its posted selection
        // carries.
        CheckboxId = GALVATRAPage.GetString(OrderByListItems.UniqueID);
        string[] str = StringHelper.SplitString(CheckboxId, ",");
        modelOtherClass = bllOtherClass.GetModel(OtherClassID);
        if (modelOtherClass != null)
        {
            // A class with no children gets an error message here.
            ClassOrder = modelOtherClass.ClassChildCount.Value;
            if (ClassOrder == 0) PRINOFEN.Web.BasicPage.AdminMsg(0, "没有子栏目!");
        }
        ///查询当前栏目的最小排序值
        ClassOrder = DbSession.Default.Min<OtherClass, Int32>(OtherClass._.ClassOrder, OtherClass._.ID.In(str));
        // Example: if the smallest order among the posted ids is 5 and the first id's GetLikeList
        // returns two classes, those get 5 and 6, and the next id's classes start at 7.
        for (int i = 0; i < str.Length; i++)
        {
            // 子栏目跟随父栏目一起移动
            foreach (OtherClass tmp in bllOtherClass.GetLikeList(bllOtherClass.GetModel(TypeCon.StrToInt(str[i])).ClassPath))
            {
                DbSession.Default.Update<OtherClass>(OtherClass._.ClassOrder, ClassOrder, OtherClass._.ID == tmp.ID);
                ClassOrder++;
            }
        }

        // The cache is cleared after the updates so that cached class lists do not keep the old
        // order.
        bllOtherClass.ClearCache();
        PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功！@zh/Others/AdminOtherClass.aspx|返回其他信息分类列表", 1);
    }
}
