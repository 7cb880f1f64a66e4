/*
 * Adds a video class to a tree whose position is held in a comma-delimited ClassPath. On first
 * load, the query-string VideoClassID picks the parent. Its path is walked to build a breadcrumb,
 * and its id is stored in the HFClassID hidden field, which survives the postback. Button1_Click
 * builds a top-level class when that field is empty, or a child of the stored id otherwise. It
 * then raises the parent's child count, saves the row and clears the class cache. A child's path
 * is its parent's path plus one new segment built from the current time, and its ClassLeaf is one
 * more than the parent's.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Common;
using GALVATRA.Caches;
using GALVATRA.Pager;
using MySoft.Data;
using System.Data.SqlClient;
using PRINOFEN.Web;

public partial class Admin_zh_Video_AddVideoClass : AdminPage
{
    protected GALVATRA_VideoClass bllVideoClass = new GALVATRA_VideoClass();
    protected GALVATRA.Model.VideoClass modelVideoClass = new GALVATRA.Model.VideoClass();
    /// <summary>
    /// Zero when the query string has no VideoClassID, which Page_Load treats as adding a top-level
    /// class.
    /// </summary>
    protected int VideoClassID = UrlOper.GetInt("VideoClassID", 0);
    /// <summary>
    /// Back button to the class list; it is added to the header menu only on first load.
    /// </summary>
    private DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // The login and permission check runs on every request, postbacks included, before the
        // page builds anything.
        bllAdmin.CheckIsLogin("LJ0039", 4);
       
        if (!Page.IsPostBack)
        {
            header2.ButtonUrl = "AdminVideoClass.aspx";
            header2.ButtonUrlType = DataLayer.Components.UrlType.RelativeRedirect;
            header2.ButtonVisible = true;
            header2.ButtonName = "返回";
            header2.ButtonIcon = "../../images/ICON/back.gif";
            HeadMenuWebControls1.ButtonList.Add(header2);

            if (VideoClassID == 0)
            {
                CatListTitle.Text = "<a href='AdminVideoClass.aspx'>分类列表</a>";
                ClassParentName.Text = "视频分类列表";
            }
            else
            {
                // am grows by one path segment at a time. For a path of two segments, GetModel
                // gets the one-segment prefix and then the full path, giving one breadcrumb link
                // per ancestor plus one for the class itself.
                string CatList = string.Empty;
                string am = ",";
                modelVideoClass = bllVideoClass.GetModel(VideoClassID);
                if (modelVideoClass != null)
                {
                    CatList = "<a href='AdminVideoClass.aspx'>视频分类列表</a>>";

                    string[] secnews = StringHelper.SplitString(modelVideoClass.ClassPath, ",");

                    for (var i = 0; i < secnews.Length; i++)
                    {
                        // Skips empty pieces, so the prefix never gets a doubled comma.
                        if (!Utils.StrIsNullOrEmpty(secnews[i]))
                        {
                            am += secnews[i] + ",";
                            GALVATRA.Model.VideoClass modelCVC = bllVideoClass.GetModel(am);
                            if (modelCVC != null)
                            {
                                CatList += "<a href='AddVideoClass.aspx?VideoClassID=" + modelCVC.ID + "'>" + HttpUtility.HtmlEncode(modelCVC.ClassName) + "</a>>";
                            }
                        }
                    }
                    if (modelVideoClass.ClassParentId == 0)
                    {
                        ClassParentName.Text = "视频分类列表";
                    }

                    // Drops the trailing '>' left by the last link.
                    CatListTitle.Text = CatList.Remove(CatList.Length - 1);

                    // The selected class becomes the parent of whatever is added on postback;
                    // Button1_Click reads this field, not the query string, to find it.
                    HFClassID.Value = modelVideoClass.ID.ToString();
                    ClassParentName.Text = HttpUtility.HtmlEncode(modelVideoClass.ClassName);
                }
            }
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        // Starts from a fresh model; columns this handler does not set keep the model's defaults.
        modelVideoClass = new GALVATRA.Model.VideoClass();
        if (VideoClassID == 0)
        {
            // An empty hidden field means Page_Load found no parent, so the new class is
            // top-level, with ClassLeaf 1 and a path of one segment between commas.
            if (HFClassID.Value == "")
            {
                modelVideoClass.ClassParentId = 0;
                modelVideoClass.ClassLeaf = 1;
                modelVideoClass.ClassPath = "," + System.DateTime.Now.Year.ToString() + IntParser.Add0(System.DateTime.Now.Month.ToString()) + IntParser.Add0(System.DateTime.Now.Day.ToString()) + IntParser.Add0(System.DateTime.Now.Hour.ToString()) + IntParser.Add0(System.DateTime.Now.Minute.ToString()) + IntParser.Add0(System.DateTime.Now.Second.ToString()) + GALVATRAPage.Left(System.DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(System.DateTime.Now.Millisecond.ToString(), 5) + ",";
                // A new top-level class goes after every class and subclass: with a highest
                // order of 12 it gets 13.
                modelVideoClass.ClassOrder = DbSession.Default.Max<GALVATRA.Model.VideoClass, int>(GALVATRA.Model.VideoClass._.ClassOrder, WhereClip.All) + 1;
            }
            else
            {
                GALVATRA.Model.VideoClass oldmodelVideoClass = bllVideoClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
                // If the parent cannot be read, ClassLeaf and ClassPath keep the new model's
                // defaults, while the parent id and order below are still set.
                if (oldmodelVideoClass != null)
                {
                    // One level below the parent: a parent with ClassLeaf 1 gives 2.
                    modelVideoClass.ClassLeaf = oldmodelVideoClass.ClassLeaf + 1;
                    modelVideoClass.ClassPath = oldmodelVideoClass.ClassPath + System.DateTime.Now.Year.ToString() + IntParser.Add0(System.DateTime.Now.Month.ToString()) + IntParser.Add0(System.DateTime.Now.Day.ToString()) + IntParser.Add0(System.DateTime.Now.Hour.ToString()) + IntParser.Add0(System.DateTime.Now.Minute.ToString()) + IntParser.Add0(System.DateTime.Now.Second.ToString()) + GALVATRAPage.Left(System.DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(System.DateTime.Now.Millisecond.ToString(), 5) + ",";
                }

                modelVideoClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
                modelVideoClass.ClassOrder = bllVideoClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            }
            modelVideoClass.ClassChildCount = 0;
            modelVideoClass.ClassName = ClassName_Input.Text;
            modelVideoClass.ClassKey = ClassKey_Input.Text;
            modelVideoClass.ClassDescp = ClassDescp_Input.Text;
            modelVideoClass.PhotoUrl = VideoClassBigPic_Value.Text;
            // Adds one to the stored parent's ClassChildCount before the save. VideoTree draws a
            // class as a folder only while this count is above zero, and the reorder page reads it
            // to decide whether there are subclasses.
            DbSession.Default.Update<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassChildCount, GALVATRA.Model.VideoClass._.ClassChildCount + 1, GALVATRA.Model.VideoClass._.ID == (object)HFClassID.Value);

            // The cache is cleared only when Save reports at least one affected row.
            if (DbSession.Default.Save<GALVATRA.Model.VideoClass>(modelVideoClass) > 0)
            {
                bllVideoClass.ClearCache();
                BasicPage.AdminMsg(1, "添加成功！@zh/Video/AdminVideoClass.aspx|返回视频分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "添加失败！");
            }
        }
        else
        {
            // Reached when the page was opened with a VideoClassID. Here the new class is always
            // made a child of the id in HFClassID, using the same steps as the child case above.
            GALVATRA.Model.VideoClass oldmodelVideoClass = bllVideoClass.GetModel(TypeCon.StrToInt(HFClassID.Value));
            if (oldmodelVideoClass != null)
            {
                modelVideoClass.ClassLeaf = oldmodelVideoClass.ClassLeaf + 1;
                modelVideoClass.ClassPath = oldmodelVideoClass.ClassPath + System.DateTime.Now.Year.ToString() + IntParser.Add0(System.DateTime.Now.Month.ToString()) + IntParser.Add0(System.DateTime.Now.Day.ToString()) + IntParser.Add0(System.DateTime.Now.Hour.ToString()) + IntParser.Add0(System.DateTime.Now.Minute.ToString()) + IntParser.Add0(System.DateTime.Now.Second.ToString()) + GALVATRAPage.Left(System.DateTime.Now.Second.ToString(), 1) + GALVATRAPage.Left(System.DateTime.Now.Millisecond.ToString(), 5) + ",";
            }

            modelVideoClass.ClassParentId = TypeCon.StrToInt(HFClassID.Value);
            modelVideoClass.ClassOrder = bllVideoClass.GetClassOrder(TypeCon.StrToInt(HFClassID.Value));
            modelVideoClass.ClassChildCount = 0;
            modelVideoClass.ClassName = ClassName_Input.Text;
            modelVideoClass.ClassKey = ClassKey_Input.Text;
            modelVideoClass.ClassDescp = ClassDescp_Input.Text;
            modelVideoClass.PhotoUrl = VideoClassBigPic_Value.Text;
            DbSession.Default.Update<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassChildCount, GALVATRA.Model.VideoClass._.ClassChildCount + 1, GALVATRA.Model.VideoClass._.ID == (object)HFClassID.Value);

            if (DbSession.Default.Save<GALVATRA.Model.VideoClass>(modelVideoClass) > 0)
            {
                bllVideoClass.ClearCache();
                BasicPage.AdminMsg(1, "添加成功！@zh/Video/AdminVideoClass.aspx|返回视频分类列表", 1);
            }
            else
            {
                BasicPage.AdminMsg(0, "添加失败！");
            }
        }
    }
}
