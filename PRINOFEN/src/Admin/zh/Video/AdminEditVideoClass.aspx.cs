/*
 * Edits or deletes one video class, chosen by the VideoClassID query value; the CMD query value
 * picks the action on the first, non-postback load. For "Delete", Page_Load removes the class by
 * its path segment and passes each matched class ID to the video delete. It then lowers the
 * parent's child count and closes the gap in ClassOrder. For any other CMD it adds delete and back
 * buttons, builds a linked breadcrumb from the class path and fills the form. Button1_Click saves
 * the edited name, key and description back onto the same ID, and both write paths clear the class
 * cache.
 */
using System;

public class Admin_zh_Video_AdminEditVideoClass : PRINOFEN.Web.AdminPage {
    protected DataLayer.WebControls.HeadMenuWebControls HeadMenuWebControls1;
    protected System.Web.UI.WebControls.Label CatListTitle;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr1;
    protected System.Web.UI.WebControls.Label ClassParentName;
    protected System.Web.UI.HtmlControls.HtmlTableRow TopTr;
    protected System.Web.UI.WebControls.TextBox ClassName_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr2;
    protected System.Web.UI.WebControls.TextBox ClassTpath_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr3;
    protected System.Web.UI.WebControls.TextBox ClassKey_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr4;
    protected System.Web.UI.WebControls.TextBox ClassDescp_Input;
    protected System.Web.UI.HtmlControls.HtmlTableRow Tr5;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem1;
    protected System.Web.UI.WebControls.TextBox VideoClassBigPic_Value;
    protected System.Web.UI.HtmlControls.HtmlInputButton Buttonb;
    protected DataLayer.WebControls.TabOptionItem TabOptionItem2;
    protected DataLayer.WebControls.TabOptionWebControls TabOptionWebControls1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlTable PostButton;

    /// <summary>
    /// All work here runs only on the first request; on postback Button1_Click handles the save
    /// instead.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e) {
        base.Admin_CSSOrJS();
        if (!this.Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":

                    bllAdmin.CheckIsLogin("LJ0039", FunctionPublicVariable.Delete);
                    Int32 C = 0;
                    modelVideoClass = bllVideoClass.GetModel(VideoClassID);
                    if (modelVideoClass != null)
                    {
                        // The class's own segment is picked from its comma-split ClassPath by the
                        // ClassLeaf index, so ClassLeaf must be a valid index into that split
                        // array.
                        String[] arrClassPath = GALVATRA.Common.StringHelper.SplitString(modelVideoClass.ClassPath, ",");
                        String CPath = arrClassPath[modelVideoClass.ClassLeaf.Value];
                        // The matching classes are listed before the delete, so their count
                        // (IPath) and IDs are still at hand afterwards.
                        MySoft.Data.SourceList<GALVATRA.Model.VideoClass> list = bllVideoClass.GetLikeList(CPath);
                        Int32 IPath = default(int);
                        IPath = list.Count;
                        bllVideoClass.Delete(CPath);
                        foreach (GALVATRA.Model.VideoClass item in list)
                        {
                            bllVideos.Delete(item.ID);
                        }
                        // A top-level class has ClassParentId 0, so only a real parent gets its
                        // ClassChildCount lowered by one.
                        if (modelVideoClass.ClassParentId>0) {
                            MySoft.Data.DbSession.Default.Update<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassChildCount, GALVATRA.Model.VideoClass._.ClassChildCount - 1, GALVATRA.Model.VideoClass._.ID == modelVideoClass.ClassParentId);
                        }
                        C = C + IPath;
                        // C starts at 0 and becomes IPath, so the threshold reduces to the deleted
                        // class's own ClassOrder: deleting a class at order 5 with 3 listed
                        // entries lowers every remaining row at order 5 or above by 3.
                        MySoft.Data.DbSession.Default.Update<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassOrder, GALVATRA.Model.VideoClass._.ClassOrder - IPath, GALVATRA.Model.VideoClass._.ClassOrder >= modelVideoClass.ClassOrder - C + IPath);
                    }
                    // The cache is cleared and the success message shown even when no class was
                    // found for the ID.
                    bllVideoClass.ClearCache();
                    PRINOFEN.Web.BasicPage.AdminMsg(1, "删除成功！@zh/Video/AdminVideoClass.aspx|返回视频分类列表",1);
                    break;
                default:
                    // Any CMD other than "Delete", including none, shows the edit form and needs
                    // Modif permission.
                    bllAdmin.CheckIsLogin("LJ0039", FunctionPublicVariable.Modif);
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    header1.ButtonUrl = "DelData('?CMD=Delete&VideoClassID=" + VideoClassID + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.RunScript;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "分类";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "AdminVideoClass.aspx";
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Custom;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    string CatList = string.Empty;
                    // SPath grows one segment per level, e.g. ",3," then ",3,8,", and each prefix
                    // is looked up as a class path to find that ancestor.
                    string SPath = ",";

                    modelVideoClass = bllVideoClass.GetModel(VideoClassID);
                    if (modelVideoClass != null)
                    {
                        CatList = "<a href='AdminVideoClass.aspx'>视频分类列表</a>>";
                        String[] strLevel = GALVATRA.Common.StringHelper.SplitString(modelVideoClass.ClassPath, ",");
                        for (int ISp = 0; ISp < strLevel.Length; ISp++)
                        {
                            if (!GALVATRA.Common.Utils.StrIsNullOrEmpty(strLevel[ISp]))
                            {
                                SPath = SPath + strLevel[ISp] + ",";
                                GALVATRA.Model.VideoClass modelClass = bllVideoClass.GetModel(SPath);
                                if (modelClass != null)
                                {
                                    // Names are HTML-encoded before going into the link markup,
                                    // and each link ends with ">" as a separator.
                                    CatList = CatList + "<a href='AddVideoClass.aspx?VideoClassId=" + modelClass.ID + "'>" + System.Web.HttpUtility.HtmlEncode(modelClass.ClassName) + "</a>>";
                                    // The parent label comes from the level whose index equals
                                    // UBound(strLevel) minus 3.
                                    if (ISp == GALVATRA.Pager.GALVATRAPage.UBound(strLevel) - 3) ClassParentName.Text = System.Web.HttpUtility.HtmlEncode(modelClass.ClassName);
                                }
                            }
                        }
                        // This runs after the loop, so a top-level class always shows the list
                        // title as its parent.
                        if (modelVideoClass.ClassParentId == 0)
                        {
                            ClassParentName.Text = "视频分类列表";
                        }
                        // Drops the trailing ">" left by the last link; CatList is never empty
                        // here because it starts with the list link.
                        CatListTitle.Text = CatList.Remove(CatList.Length - 1);
                        ClassName_Input.Text = modelVideoClass.ClassName;
                        ClassKey_Input.Text = modelVideoClass.ClassKey;
                        ClassDescp_Input.Text = modelVideoClass.ClassDescp;
                    }
                    break;
            }
        }
}
    
    /// <summary>
    /// Only name, key and description come from the form. Attach is called on the new model before
    /// its ID is set to the URL's class ID. A Save result above zero counts as success, and only
    /// that case clears the cache.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e) {
        bllAdmin.CheckIsLogin("LJ0039", FunctionPublicVariable.Modif);
        modelVideoClass = new GALVATRA.Model.VideoClass();
        modelVideoClass.ClassName = ClassName_Input.Text;
        modelVideoClass.ClassKey = ClassKey_Input.Text;
        modelVideoClass.ClassDescp = ClassDescp_Input.Text;
        modelVideoClass.Attach();
        modelVideoClass.ID = VideoClassID;
        if (MySoft.Data.DbSession.Default.Save(modelVideoClass)>0) {
            bllVideoClass.ClearCache();
            PRINOFEN.Web.BasicPage.AdminMsg(1, "更新成功!@zh/Video/AdminVideoClass.aspx|返回视频分类列表",1);
        } else {
            PRINOFEN.Web.BasicPage.AdminMsg(0,"更新失败！");
        }
    }
    protected PRINOFEN.Web.GALVATRA_VideoClass bllVideoClass = new PRINOFEN.Web.GALVATRA_VideoClass();
    protected GALVATRA.Model.VideoClass modelVideoClass = new GALVATRA.Model.VideoClass();

    protected PRINOFEN.Web.GALVATRA_Videos bllVideos = new PRINOFEN.Web.GALVATRA_Videos();
    protected GALVATRA.Model.Videos modelVideos = new GALVATRA.Model.Videos();
    /// <summary>
    /// Read from the request when the page object is built; VideoClassID falls back to 0.
    /// </summary>
    protected string CMD = GALVATRA.Pager.GALVATRAPage.GetString("CMD");
    protected int VideoClassID = GALVATRA.Common.UrlOper.GetInt("VideoClassID", 0);
    DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected PRINOFEN.Web.GALVATRA_Admin bllAdmin = new PRINOFEN.Web.GALVATRA_Admin();
}
