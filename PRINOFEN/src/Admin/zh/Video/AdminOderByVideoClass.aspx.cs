/*
 * Reorders the direct subclasses of one video class, or the top-level classes when no VideoClassID
 * is given. First load lists those classes in a list box, and the submit button first runs the
 * client function selectAll on it so its items are posted. Button2_Click reads the posted ids and
 * takes the smallest ClassOrder among them as the start. It then gives each selected class, and
 * the rows GetLikeList returns for its ClassPath, consecutive orders from that start, and clears
 * the class cache.
 */
using System;
using System.Data;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Collections.Generic;
using MySoft.Data;
using System.Data.SqlClient;
using GALVATRA.Common;
using GALVATRA.Pager;
using PRINOFEN.Web;

public partial class Admin_zh_Video_AdminOderByVideoClass : AdminPage
{
    /// <summary>
    /// Exposed for the markup; it is set only on first load.
    /// </summary>
    public string OrderByListItems_UniqueID = string.Empty;
    protected GALVATRA_VideoClass bllVideoClass = new GALVATRA_VideoClass();
    protected GALVATRA.Model.VideoClass modelVideoClass = new GALVATRA.Model.VideoClass();
    protected int VideoClassID = UrlOper.GetInt("VideoClassID", 0);
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        bllAdmin.CheckIsLogin("LJ0039", 16);

        // Set on every request, so the button's client handler always targets the list's current
        // client id.
        Button2.OnClientClick = string.Format("selectAll({0})", OrderByListItems.ClientID);
        if (!Page.IsPostBack)
        {
            string CatList = string.Empty;
            string am = ",";
            OrderByListItems_UniqueID = OrderByListItems.UniqueID;

            modelVideoClass = bllVideoClass.GetModel(VideoClassID);
            if (modelVideoClass != null)
            {
                CatList = "<a href='AdminVideoClass.aspx'>视频分类列表</a>>";

                string[] secnews = StringHelper.SplitString(modelVideoClass.ClassPath, ",");

                for (var i = 0; i < secnews.Length; i++)
                {
                    if (!Utils.StrIsNullOrEmpty(secnews[i]))
                    {
                        am += secnews[i] + ",";
                        GALVATRA.Model.VideoClass modelVC = bllVideoClass.GetModel(am);
                        if (modelVC != null)
                        {
                            CatList += "<a href='AdminOderByVideoClass.aspx?VideoClassId=" + modelVC.ID + "'>" + HttpUtility.HtmlEncode(modelVC.ClassName) + "</a>>";
                        }
                    }
                }
            }

            // With no class found, CatList stays empty and Remove would throw for index -1, so the
            // trailing '>' is dropped only when there is text.
            CatListTitle.Text = CatList.Length > 0 ? CatList.Remove(CatList.Length - 1) : CatList;

            // Keeps only direct children of VideoClassID; with the default 0 these are the
            // top-level classes.
            IList<GALVATRA.Model.VideoClass> VideoClassList = bllVideoClass.GetAllIlist().FindAll(delegate(GALVATRA.Model.VideoClass v) { return v.ClassParentId == VideoClassID; });
            OrderByListItems.DataSource = VideoClassList;
            OrderByListItems.DataTextField = "ClassName";
            OrderByListItems.DataValueField = "id";
            OrderByListItems.DataBind();
            // From four items up, the list grows with its items: five classes give a height of
            // 100.
            if (VideoClassList.Count >= 4)
            {
                OrderByListItems.Height = VideoClassList.Count * 20;
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        var num = 0;
        string Strs = string.Empty;
        // Posted values of the list box, split on commas, in the order the browser sends them.
        string[] strArray = StringHelper.SplitString(GALVATRAPage.GetString(OrderByListItems.UniqueID), ",");
       
        modelVideoClass = bllVideoClass.GetModel(VideoClassID);
        if (modelVideoClass != null)
        {
            // ClassChildCount is the counter that AddVideoClass raises each time a subclass is
            // added.
            num = (int)modelVideoClass.ClassChildCount;
            if (num == 0)
                BasicPage.AdminMsg(0, "没有子栏目!");
        }
        //得到第一个位置
        int min = DbSession.Default.Min<GALVATRA.Model.VideoClass,int>(GALVATRA.Model.VideoClass._.ClassOrder, GALVATRA.Model.VideoClass._.ID.In((object[])strArray));
        // Worked example: with min 5 and two selected classes whose GetLikeList results hold two
        // rows and one row, the first class's rows get 5 and 6 and the second's row gets 7.
        for (var i = 0; i < strArray.Length; i++)
        {
            //从第一个位置开始插入，子栏目跟随父栏目一起移动
            foreach (GALVATRA.Model.VideoClass tmp in bllVideoClass.GetLikeList(bllVideoClass.GetModel(TypeCon.StrToInt(strArray[i])).ClassPath))
            {
                DbSession.Default.Update<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassOrder, min, GALVATRA.Model.VideoClass._.ID == tmp.ID);
                min += 1;
            }
        }
        bllVideoClass.ClearCache();
        BasicPage.AdminMsg(1, "更新成功！@zh/Video/AdminVideoClass.aspx|返回视频分类列表", 1);
    }
}
