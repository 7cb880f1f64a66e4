/*
 * Shows one job application read-only and lets an administrator delete it, driven by CMD and
 * JobsId. On a List request it loads the application, looks up the title of the job named by its
 * Postid and fills the form. It then sets the application's State column to "1", which the
 * application list renders as viewed. A Delete request removes the application by id and links
 * back to Injob.aspx. Page_Load acts only on the first request, and Button1_Click has no body, so
 * postbacks change nothing.
 */
using System;
using System.Data;
using MySoft.Data;
using GALVATRA.Common;
using GALVATRA.Model;
using GALVATRA.Pager;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PRINOFEN.Web;

public partial class Admin_zh_Jobs_InJobManger : AdminPage
{
    protected Jobs modelJobs = new Jobs();
    protected GALVATRA_Jobs bllJobs = new GALVATRA_Jobs();
    protected JobsAccept modelJobsAccept = new JobsAccept();
    protected GALVATRA_JobsAccept bllJobsAccept = new GALVATRA_JobsAccept();
   

    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// JobsId identifies an application row, not a job posting; 0 is passed as its default.
    /// </summary>
    protected int JobsId = UrlOper.GetInt("JobsId", 0);

    //头部 菜单按钮
    protected DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                case "Delete":
                    //权限调用
                    bllAdmin.CheckIsLogin("LJ0046", 16);
                    // The delete button built in the List case opens this branch; a count above 0
                    // is reported as success.
                    if (bllJobsAccept.Delete(JobsId.ToString()) > 0)
                    {
                        //删除成功
                        AdminMsg(1, "删除成功！@zh/Jobs/Injob.aspx|返回求职列表", 1);
                    }
                    else
                    {
                        //删除失败
                        AdminMsg(0, "删除失败！");
                    }
                    break;
                case "List":
                    // Read access is checked with level 2 and the save button is hidden, because
                    // this form only displays data.
                    bllAdmin.CheckIsLogin("LJ0046", 2);
                    PostButton.Visible = false;
                    
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // For JobsId 12 the delete button runs DelData('?CMD=Delete&JobsId=12'), which
                    // loops back into the Delete case above.
                    header1.ButtonUrl = "DelData('?CMD=Delete&JobsId=" + JobsId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.JsUrl;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "应聘";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    modelJobsAccept = bllJobsAccept.GetModel(JobsId);
                    if (modelJobsAccept != null)
                    {
                        // The position title comes from the jobs table through Postid; if that job
                        // no longer exists, Post_Input stays empty while the other fields still
                        // fill.
                        modelJobs = bllJobs.GetModel(modelJobsAccept.Postid.Value);
                        if (modelJobs != null) Post_Input.Text=modelJobs.JobPosition;
                        UserName_Input.Text=modelJobsAccept.UserName;
                        Sex_Input.Text=modelJobsAccept.Sex;
                        Birthday_Input.Text=modelJobsAccept.Birthday.ToString();
                        Marry_Input.Text=modelJobsAccept.Marry;
                        School_Input.Text=modelJobsAccept.School;
                        Studydegree_Input.Text=modelJobsAccept.Studydegree;
                        Specialty_Input.Text=modelJobsAccept.Specialty;
                        Gradyear_Input.Text=modelJobsAccept.Gradyear.ToString();
                        Telephone_Input.Text=modelJobsAccept.Telephone;
                        Email_Input.Text=modelJobsAccept.Email;
                        Address_Input.Text=modelJobsAccept.Address;
                        Ability_Input.Text=modelJobsAccept.Ability;
                        Resumes_Input.Text=modelJobsAccept.Resumes;
                        Add_date_Input.Text=modelJobsAccept.Add_date.ToString();
                    }
                    // The update matches ID == JobsId and runs whether or not the application was
                    // found above, so opening this view marks the row as seen.
                    DbSession.Default.Update<JobsAccept>(JobsAccept._.State, "1", JobsAccept._.ID == JobsId);
                    break;
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
    }
}
