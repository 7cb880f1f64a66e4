/*
 * Admin page for one job application (EnJobsAccept) chosen by JobsId, with two modes picked by
 * CMD. Delete removes the application. List shows it read-only, together with the title of the job
 * it was made for, and sets its State to 1 in the database. The submit handler has an empty body.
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

public partial class Admin_en_Jobs_InJobManger : AdminPage
{
    protected EnJobs modelEnJobs = new EnJobs();
    protected GALVATRA_EnJobs bllEnJobs = new GALVATRA_EnJobs();
    protected EnJobsAccept modelEnJobsAccept = new EnJobsAccept();
    protected GALVATRA_EnJobsAccept bllEnJobsAccept = new GALVATRA_EnJobsAccept();
    protected HeadMenuButtonItem header1 = new HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected string CMD = GALVATRAPage.GetString("CMD");
    /// <summary>
    /// JobsId comes from the query string and defaults to 0. It names the application, not the job
    /// posting.
    /// </summary>
    protected int JobsId = UrlOper.GetInt("JobsId", 0);
   
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        if (!this.IsPostBack)
        {
            switch (CMD)
            {            
                case "Delete":
                    bllAdmin.CheckIsLogin("LJ0047", Convert.ToInt32(PopedomType.DELETE));
                    // A returned row count of 0 reports failure.
                    if (bllEnJobsAccept.Delete(JobsId.ToString()) > 0)
                    {
                        BasicPage.AdminMsg(1, "删除成功！@en/Jobs/Injob.aspx|返回求职列表",1);
                    }
                    else
                    {
                        BasicPage.AdminMsg(0, "删除失败！");
                    }
                    break;                
                case "List":
                    bllAdmin.CheckIsLogin("LJ0047", Convert.ToInt32(PopedomType.VIEW));
                    // In the read-only view the submit button is hidden, and the only header
                    // button runs DelData with this application's Delete URL.
                    PostButton.Visible = false;
                    //操作按钮
                    header1.ButtonPopedom = PopedomType.DELETE;
                    header1.ButtonUrl = "DelData('?CMD=Delete&JobsId=" + JobsId + "')";
                    header1.ButtonUrlType = UrlType.UrlJs;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "应聘";
                    HeadMenuWebControls1.ButtonList.Add(header1);
                    modelEnJobsAccept = bllEnJobsAccept.GetModel(JobsId);
                    if (modelEnJobsAccept != null)
                    {                       
                        // Postid.Value is read directly, so the application must carry a Postid.
                        // If that job no longer exists, the position field shows empty.
                        modelEnJobs = bllEnJobs.GetModel(modelEnJobsAccept.Postid.Value);
                        Post_Input.Text = modelEnJobs != null ? modelEnJobs.JobPosition : string.Empty;
                        UserName_Input.Text=modelEnJobsAccept.UserName;
                        Sex_Input.Text = modelEnJobsAccept.Sex;
                        Birthday_Input.Text = modelEnJobsAccept.Birthday.ToString();
                        Marry_Input.Text = modelEnJobsAccept.Marry;
                        School_Input.Text = modelEnJobsAccept.School;
                        Studydegree_Input.Text = modelEnJobsAccept.Studydegree;
                        Specialty_Input.Text = modelEnJobsAccept.Specialty;
                        Gradyear_Input.Text = modelEnJobsAccept.Gradyear.ToString();
                        Telephone_Input.Text = modelEnJobsAccept.Telephone;
                        Email_Input.Text = modelEnJobsAccept.Email;
                        Address_Input.Text = modelEnJobsAccept.Address;
                        Ability_Input.Text = modelEnJobsAccept.Ability;
                        Resumes_Input.Text = modelEnJobsAccept.Resumes;
                        Add_date_Input.Text=modelEnJobsAccept.Add_date.ToString();
                    }
                    // This runs on every List request, even when no record was found for JobsId,
                    // and sets State to "1" on the row whose ID matches.
                    DbSession.Default.Update<EnJobsAccept>(EnJobsAccept._.State, "1", EnJobsAccept._.ID == JobsId); 

                    break;
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {       
    }
}
