/*
 * Admin page for a single English job posting (EnJobs), driven by the CMD and JobId query values.
 * On first load only, Page_Load checks permission and then either deletes the posting, prefills a
 * new one with today's date, or loads an existing one into the form for editing or read-only
 * viewing with matching header buttons. Button1_Click copies the form fields into a fresh model
 * and saves it, as a new record or, for Edit, onto the record named by JobId. Success is reported
 * from the saved row count.
 */
using System;
using System.Data;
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
public partial class Admin_en_Jobs_EnAdminJobManager : AdminPage
{
    protected EnJobs modelEnJobs = new EnJobs();
    protected GALVATRA_EnJobs bllEnJobs = new GALVATRA_EnJobs();
    /// <summary>
    /// CMD and JobId are read from the request when the page is constructed, so first load and
    /// postback share the same mode and ID. JobId defaults to 0.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int JobId = UrlOper.GetInt("JobId", 0);
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected HeadMenuButtonItem header2 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();

    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!this.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0045", Convert.ToInt32(PopedomType.DELETE));
                    // JobId is passed to Delete as a string. A returned row count of 0 reports
                    // failure.
                    if (bllEnJobs.Delete(JobId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@en/Jobs/EnJob.aspx|返回招聘列表",1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    bllAdmin.CheckIsLogin("LJ0045", Convert.ToInt32(PopedomType.SAVE));
                    // The add date is prefilled with today, formatted by DTime.FormatDate with
                    // format 0. The other fields start empty.
                    AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(DateTime.Now, 0);
                    break;
                case "Edit":
                    bllAdmin.CheckIsLogin("LJ0045", Convert.ToInt32(PopedomType.EDIT));
                    //操作按钮
                    header1.ButtonPopedom = PopedomType.DELETE;
                    // The delete button runs the client-side DelData with the Delete URL, which
                    // comes back into the Delete branch above. The second button returns to the
                    // read-only List view of the same job.
                    header1.ButtonUrl = "DelData('?CMD=Delete&JobId=" + JobId + "')";
                    header1.ButtonUrlType = UrlType.UrlJs;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "招聘";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    header2.ButtonUrl = "?CMD=List&JobId=" + JobId;
                    header2.ButtonUrlType = UrlType.UrlAddress;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif"; 
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    // Edit and List load the same set of fields. If no record matches JobId, the
                    // form stays blank.
                    modelEnJobs = bllEnJobs.GetModel(JobId);
                    if (modelEnJobs != null)
                    {
                        JobPosition_Input.Text = modelEnJobs.JobPosition;
                        JobNumber_Input.Text = modelEnJobs.JobNumber.ToString();
                        AddDate_Input.Text = modelEnJobs.AddDate.ToString();
                        JobContent_Input.Value = modelEnJobs.JobContent.ToString();
                        JobSalary_Input.Text = modelEnJobs.JobSalary.ToString();
                        JobAddress_Input.Text = modelEnJobs.JobAddress.ToString();
                        JobExpirationDate_Input.Text = modelEnJobs.JobExpirationDate.ToString();
                    }
                    break;
                case "List":
                    // List checks the VIEW permission under LJ0044, while the other modes check
                    // under LJ0045.
                    bllAdmin.CheckIsLogin("LJ0044", Convert.ToInt32(PopedomType.VIEW));
                    // This is a read-only view: submit is hidden, and the header only offers an
                    // Edit link.
                    PostButton.Visible = false;
                    //操作按钮
                    header2.ButtonPopedom = PopedomType.EDIT;
                    header2.ButtonUrl = "?CMD=Edit&JobId=" + JobId;
                    header2.ButtonUrlType = UrlType.UrlAddress;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "招聘";
                    HeadMenuWebControls1.ButtonList.Add(header2);
                    modelEnJobs = bllEnJobs.GetModel(JobId);
                    if (modelEnJobs != null)
                    {
                        JobPosition_Input.Text = modelEnJobs.JobPosition;
                        JobNumber_Input.Text = modelEnJobs.JobNumber.ToString();
                        AddDate_Input.Text = modelEnJobs.AddDate.ToString();
                        JobContent_Input.Value = modelEnJobs.JobContent.ToString();
                        JobSalary_Input.Text = modelEnJobs.JobSalary.ToString();
                        JobAddress_Input.Text = modelEnJobs.JobAddress.ToString();
                        JobExpirationDate_Input.Text = modelEnJobs.JobExpirationDate.ToString();
                    }
                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new model is built on every submit, and both branches copy the same form fields into
        // it. Any CMD other than New or Edit saves nothing.
        modelEnJobs = new EnJobs();
        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0045", Convert.ToInt32(PopedomType.SAVE));
                modelEnJobs.JobPosition = JobPosition_Input.Text;
                // The job number is parsed with StrToInt. The expiration field passes 7 as the
                // fallback value used when its text is not a number.
                modelEnJobs.JobNumber = TypeCon.StrToInt(JobNumber_Input.Text);
                modelEnJobs.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelEnJobs.JobContent = JobContent_Input.Value;
                modelEnJobs.JobSalary = JobSalary_Input.Text;
                modelEnJobs.JobAddress = JobAddress_Input.Text;
                modelEnJobs.JobExpirationDate = TypeCon.StrToInt(JobExpirationDate_Input.Text, 7);
                // Success is judged by Save returning a count greater than 0.
                if (DbSession.Default.Save<EnJobs>(modelEnJobs) > 0)
                {
                    BasicPage.AdminMsg(1, "添加成功！@en/Jobs/EnJob.aspx|返回招聘列表",1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0045", Convert.ToInt32(PopedomType.EDIT));
                modelEnJobs.JobPosition = JobPosition_Input.Text;
                modelEnJobs.JobNumber = TypeCon.StrToInt(JobNumber_Input.Text);
                modelEnJobs.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelEnJobs.JobContent = JobContent_Input.Value;
                modelEnJobs.JobSalary = JobSalary_Input.Text;
                modelEnJobs.JobAddress = JobAddress_Input.Text;
                modelEnJobs.JobExpirationDate = TypeCon.StrToInt(JobExpirationDate_Input.Text, 7);
                // Edit attaches the model and sets its ID to JobId before Save, while New leaves
                // the ID unset. This is the only difference between the two branches.
                modelEnJobs.Attach();
                modelEnJobs.ID = JobId;
                if (DbSession.Default.Save<EnJobs>(modelEnJobs) > 0)
                {
                    BasicPage.AdminMsg(1, "更新成功！@en/Jobs/EnJob.aspx|返回招聘列表",1);
                }
                else
                {
                    BasicPage.AdminMsg(0, "更新失败！");
                }
                break;
        }
    }
}
