/*
 * Admin page that creates, edits, shows and deletes a survey (a VoteClass) together with its
 * answer items (Vote rows). The CMD query value picks the mode. On first load Page_Load checks the
 * matching permission and then either deletes, or fills the form and renders one numbered set of
 * input fields per item into aspLit, storing the item count in Num. On submit Button1_Click reads
 * those numbered fields back, 1 through Num, and saves the survey before its items. Each item row
 * carries its ID in a hidden field, so an edit can tell updates, deletions and additions apart.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Pager;
using GALVATRA.Common;
using GALVATRA.Model;
using DataLayer.WebControls;
using DataLayer.Components;
public partial class Admin_SysSetting_Vote_VoteManger : AdminPage
{
	GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
	GALVATRA_VoteClass bllVoteClass = new GALVATRA_VoteClass();
	VoteClass modelVoteClass = new VoteClass();
	GALVATRA_Vote bllVote = new GALVATRA_Vote();
	Vote modelVote=new Vote();
	HeadMenuButtonItem header1 = new HeadMenuButtonItem();
	HeadMenuButtonItem header2 = new HeadMenuButtonItem();
	/// <summary>
	/// CMD and VId are read from the request when the page object is created. A postback therefore
	/// sees the same query-string values that chose the mode on first load. VId falls back to 0
	/// when it is absent.
	/// </summary>
	string CMD = GALVATRAPage.GetString("CMD");
	int VId = UrlOper.GetInt("VId", 0);

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Only the first request fills the form. On postback the controls keep the posted values,
        // and Button1_Click does the saving.
        if (!this.IsPostBack)
        {
            switch (CMD)
            {
                case "New":
                    // New only checks the save permission; the form starts empty.
                    bllAdmin.CheckIsLogin("lj0034", Convert.ToInt32(PopedomType.SAVE));
                    break;
                case "Delete":
                    bllAdmin.CheckIsLogin("lj0034", Convert.ToInt32(PopedomType.DELETE));
                    // Items under VId are removed before the class itself. Success is judged only
                    // by the row count from the class delete, so a 0 there reports failure even if
                    // items were removed.
                    bllVote.Delete(VId);
                    if (bllVoteClass.Delete(VId) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@SysSetting/Vote/VoteList.aspx|返回调查管理",1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("lj0034", Convert.ToInt32(PopedomType.EDIT));
                    //操作按钮
                    header1.ButtonPopedom = PopedomType.DELETE;
                    // The delete button runs the client-side DelData with the Delete URL, which
                    // comes back into the Delete branch above.
                    header1.ButtonUrl = "DelData('?CMD=Delete&VId=" + VId + "')";
                    header1.ButtonUrlType = UrlType.UrlJs;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "调查";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "?CMD=List&VId=" + VId;
                    header2.ButtonUrlType = UrlType.UrlAddress;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif"; 
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // If no class exists for VId, the form fields stay blank, but the item rows
                    // below are still built.
                    modelVoteClass = bllVoteClass.GetModel(VId);
                    if (modelVoteClass != null)
                    {
                        VoteTitle_Input.Text = modelVoteClass.VoteTitle;
                        if (modelVoteClass.VoteType == 1){ VoteType_1.Checked = true; } else{ VoteType_2.Checked = true; }
                        if(modelVoteClass.VLanguage==1){VLanguage1.Checked=true; }else{ VLanguage2.Checked = true;}
                        if(modelVoteClass.VState==1){VState1.Checked=true; }else{ VState1.Checked =false;}
                    }

                    // Num records how many rows were rendered. Button1_Click reads exactly that
                    // many numbered fields back.
                    SourceList<Vote> sList = bllVote.GetList(VId);
                    if (sList.Count > 0)
                    {
                        Num.Text = sList.Count.ToString();
                        StringBuilder sb = new StringBuilder();
                        int i = 0;
                        foreach (Vote vo in sList)
                        {
                            // Rows are numbered from 1, so the field names VoteChild1, VoteCount1
                            // and Voteid1 match the 1-based loop in Button1_Click.
                            i++;
                             // The question is HTML-encoded and apostrophes are turned into &#39;
                             // because the value sits inside a single-quoted attribute. The hidden
                             // Voteid field carries the item's ID, which the Edit save uses to
                             // tell existing rows from new ones.
                             sb.AppendLine("子项目标题：<input id='VoteChild" + i + "' type='text' name='VoteChild" + i + "' value='" + HttpUtility.HtmlEncode(vo.Question).Replace("'", "&#39;") + "' />" +
                                    "投票数量：<input id='VoteCount" + i + "'type='text' name='VoteCount" + i + "' value='" + vo.Count + "'/>" +
                                    "<input id='Voteid" + i + "'type='hidden' name='Voteid" + i + "' value='" + vo.ID + "'/><br>");
                        }
                        aspLit.Text = sb.ToString();
                    }
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("lj0034", Convert.ToInt32(PopedomType.VIEW));
                    // This is a read-only view: the submit button is hidden, and the header offers
                    // an Edit link instead of Delete.
                    PostButton.Visible = false;    
                    //操作按钮
                    header1.ButtonPopedom = PopedomType.EDIT;
                    header1.ButtonUrl = "?CMD=Edit&VId="+VId;
                    header1.ButtonUrlType = UrlType.UrlAddress;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "调查";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    modelVoteClass = bllVoteClass.GetModel(VId);
                    if (modelVoteClass != null)
                    {
                        VoteTitle_Input.Text = modelVoteClass.VoteTitle;
                        if (modelVoteClass.VoteType == 1) { VoteType_1.Checked = true; } else { VoteType_2.Checked = true; }
                        if (modelVoteClass.VLanguage == 1) { VLanguage1.Checked = true; } else { VLanguage2.Checked = true; }
                        if (modelVoteClass.VState == 1) { VState1.Checked = true; } else { VState1.Checked = false; }
                    }
                    // Rows are rendered the same way as in Edit, so the List page shows the same
                    // numbered fields.
                    SourceList<Vote> sList2 = bllVote.GetList(VId);
                    if (sList2.Count > 0)
                    {
                        Num.Text = sList2.Count.ToString();
                        StringBuilder sb = new StringBuilder();
                        int i=0;
                        foreach (Vote vo in sList2)
                        {
                            i++;
                            sb.AppendLine("子项目标题：<input id='VoteChild" + i + "' type='text' name='VoteChild" + i + "' value='" + HttpUtility.HtmlEncode(vo.Question).Replace("'", "&#39;") + "' />" +
                                    "投票数量：<input id='VoteCount" + i + "'type='text' name='VoteCount" + i + "' value='" + vo.Count + "'/>" +
                                    "<input id='Voteid" + i + "'type='hidden' name='Voteid" + i + "' value='" + vo.ID + "'/><br>");
                        }
                        aspLit.Text = sb.ToString(); 
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // Only New and Edit save anything; any other CMD falls to default and does nothing.
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("lj0034", Convert.ToInt32(PopedomType.SAVE));
                modelVoteClass = new VoteClass();
                modelVoteClass.VoteTitle = VoteTitle_Input.Text;
                if (VoteType_1.Checked) { modelVoteClass.VoteType = 1; } else { modelVoteClass.VoteType = 0; }
                if (VLanguage1.Checked) modelVoteClass.VLanguage = 1; else modelVoteClass.VLanguage = 0;
                if (VState1.Checked) modelVoteClass.VState = 1; else modelVoteClass.VState = 0; 
                // The class is saved and the cache cleared before any item is written. The items
                // below take the ID the class holds after this Save, so this order has to stay.
                DbSession.Default.Save<VoteClass>(modelVoteClass);
                bllVoteClass.ClearCache();

                if (TypeCon.StrToInt(Num.Text) != 0)
                {
                    // i runs from 1 to Num inclusive; for example, Num 3 reads VoteChild1 through
                    // VoteChild3. Rows with an empty title are skipped, and a missing count
                    // becomes 0.
                    for (int i = 1; i < TypeCon.StrToInt(Num.Text) + 1; i++)
                    {
                        string newname = GALVATRAPage.GetString("VoteChild" + i);
                        int count = UrlOper.GetInt("VoteCount" + i,0);
                        if (!Utils.StrIsNullOrEmpty(newname))
                        {
                            modelVote = new Vote();
                            modelVote.Question = newname;
                            modelVote.Count = count;
                            modelVote.ClassId = modelVoteClass.ID;
                            DbSession.Default.Save<Vote>(modelVote);
                        }
                    }
                }
                BasicPage.AdminMsg(1, "添加成功！@SysSetting/Vote/VoteList.aspx|返回调查管理",1);
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("lj0034", Convert.ToInt32(PopedomType.EDIT));
                modelVoteClass = new VoteClass();
                modelVoteClass.VoteTitle = VoteTitle_Input.Text;
                if (VoteType_1.Checked) { modelVoteClass.VoteType = 1; } else { modelVoteClass.VoteType = 0; } 
                if (VLanguage1.Checked) modelVoteClass.VLanguage = 1; else modelVoteClass.VLanguage = 0;
                if (VState1.Checked) modelVoteClass.VState = 1; else modelVoteClass.VState = 0; 
                // Unlike New, the class model is attached and given the VId from the query string
                // before Save, so this path writes onto the existing class.
                modelVoteClass.Attach();
                modelVoteClass.ID = VId;
                DbSession.Default.Save<VoteClass>(modelVoteClass);
                bllVoteClass.ClearCache();

                if (TypeCon.StrToInt(Num.Text) != 0)
                {
                    for (int i = 1; i < TypeCon.StrToInt(Num.Text) + 1; i++)
                    {
                        string voteCname = GALVATRAPage.GetString("VoteChild" + i);
                        int count = UrlOper.GetInt("VoteCount" + i,0);
                        string voteCid = GALVATRAPage.GetString("Voteid"+i);
                        modelVote = new Vote();
                        // Each row is sorted by which of title and hidden ID are present. Both
                        // present updates the existing item, an ID with a blank title deletes it,
                        // and a title without an ID adds a new item; if neither is present the row
                        // is ignored. For example, row 2 with its title cleared and Voteid2 = 15
                        // calls DeleteById(15).
                        if (!Utils.StrIsNullOrEmpty(voteCname) && !Utils.StrIsNullOrEmpty(voteCid))
                        {
                            modelVote.Question = voteCname;
                            modelVote.Count = count;
                            modelVote.Attach();
                            modelVote.ID = TypeCon.StrToInt(voteCid);
                            DbSession.Default.Save<Vote>(modelVote);
                        }
                        else if(!Utils.StrIsNullOrEmpty(voteCid) && Utils.StrIsNullOrEmpty(voteCname))
                        {
                            bllVote.DeleteById(TypeCon.StrToInt(voteCid));
                        }
                        else if(Utils.StrIsNullOrEmpty(voteCid) && !Utils.StrIsNullOrEmpty(voteCname))
                        {
                            modelVote.Question = voteCname;
                            modelVote.Count = count;
                            // New items are tied to the class through VId, because this path takes
                            // the class ID from the query string.
                            modelVote.ClassId = VId;
                            DbSession.Default.Save<Vote>(modelVote);
                        }
                    }
                }
                BasicPage.AdminMsg(1, "更新完成！@SysSetting/Vote/VoteList.aspx|返回调查管理",1);
                break;
            default:
                break;
        }
    }
}
