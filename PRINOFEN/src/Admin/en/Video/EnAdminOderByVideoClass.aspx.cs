/*
 * Reorders the child classes of one video class. The first load builds a link trail from the
 * class's ClassPath and fills a list box with the classes whose parent is VideoClassID.
 * Button2_Click then reads the values posted from that list box in the order they arrive. It
 * renumbers ClassOrder for each of those classes and for the classes GetLikeList returns for each
 * one's path, starting from the lowest order among the posted IDs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using GALVATRA.Common;
using GALVATRA.Pager;
using DataLayer.WebControls;
using DataLayer.Components;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;
using System.Collections.Generic;

public partial class Admin_en_Video_EnAdminOderByVideoClass : AdminPage
{
    protected GALVATRA_EnVideoClass bllEnVideoClass = new GALVATRA_EnVideoClass();
    protected EnVideoClass modelEnVideoClass = new EnVideoClass();

    protected int VideoClassID = UrlOper.GetInt("VideoClassID", 0);
    public string OrderByListItems_UniqueID = string.Empty;

    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();


    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0040", (int)PopedomType.DEL);
        // Set on every request, so the client-side selectAll call always receives the list box's
        // current client ID.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!this.Page.IsPostBack)
        {
            string CatPath = string.Empty;
            string words = ",";

            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            //当前分类明细
            modelEnVideoClass = bllEnVideoClass.GetModel(VideoClassID);
            if (modelEnVideoClass != null)
            {
                CatPath = "<a href='EnAdminVideoClass.aspx'>视频分类列表</a>>";

                string[] KeepIDGroup;
                // Each non-empty segment extends words, e.g. ClassPath "3,7" looks up ",3," and
                // then ",3,7,", and each class found adds a link. The first empty segment ends the
                // trail.
                KeepIDGroup = StringHelper.SplitString(modelEnVideoClass.ClassPath, ",");
                for (int i = 0; i < KeepIDGroup.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(KeepIDGroup[i]))
                    {
                        words = words + KeepIDGroup[i] + ",";
                        EnVideoClass modelCat1 = bllEnVideoClass.GetModel(words);
                        if (modelCat1 != null)
                        {
                            CatPath = CatPath + "<a href='EnAdminOderByVideoClass.aspx?VideoClassID=" + modelCat1.ID + "'>" + HttpUtility.HtmlEncode(modelCat1.ClassName) + "</a>>";
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Drops the trailing > left by the last link. When the class is not found CatPath
            // stays empty and nothing is removed.
            CatListTitle.Text = CatPath.Length > 0 ? CatPath.Remove(CatPath.Length - 1) : CatPath;

            //显示所有子分类
            SourceList<EnVideoClass> EnVideoClassList = bllEnVideoClass.GetAllIlist().FindAll(p => p.ClassParentId == VideoClassID);
            OrderByListItems.DataSource = EnVideoClassList;
            OrderByListItems.DataTextField = "ClassName";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();

            // Lists of four or more items grow 20 pixels per item, e.g. 6 children give a height
            // of 120. Shorter lists keep their default height.
            if (EnVideoClassList.Count >= 4)
            {
                OrderByListItems.Height = EnVideoClassList.Count * 20;
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        int ClassChildCount = 0;
        string StrIDList = string.Empty;
        string[] IDArry = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
        modelEnVideoClass = bllEnVideoClass.GetModel(VideoClassID);
        if (modelEnVideoClass != null)
        {
            ClassChildCount = modelEnVideoClass.ClassChildCount.Value;
            if (ClassChildCount == 0) BasicPage.AdminMsg(BasicPage.MsgIcon_Error, "没有子栏目!");
        }

        // The lowest ClassOrder among the posted IDs becomes the first new number, so the
        // renumbered block starts where the earliest selected class stood.
        int num = DbSession.Default.Min<EnVideoClass, int>(EnVideoClass._.ClassOrder, EnVideoClass._.ID.In(IDArry));
        for (int i = 0; i < IDArry.Length; i++)
        {
            // 子栏目跟随父栏目一起移动
            foreach (EnVideoClass tmp in bllEnVideoClass.GetLikeList(bllEnVideoClass.GetModel(TypeCon.StrToInt(IDArry[i])).ClassPath))
            {
                // Each update assigns the next number. E.g. with a minimum of 10, a first class
                // whose list has two entries takes 10 and 11, and the next posted class starts at
                // 12.
                DbSession.Default.Update<EnVideoClass>(EnVideoClass._.ClassOrder, num, EnVideoClass._.ID==tmp.ID);
                num++;
            }
        }

        // Called only after all updates, so whatever it clears is rebuilt from the new order
        // values.
        bllEnVideoClass.ClearCache();
        BasicPage.AdminMsg(BasicPage.MsgIcon_Succeed, "更新成功！@en/Video/EnAdminVideoClass.aspx|返回视频分类列表", MsgTarget.Self);
    }
}
