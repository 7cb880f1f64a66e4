/*
 * Handles one job posting for administrators, choosing its action from the CMD value and the JobId
 * read when the page object is built. On the first request, Page_Load does one of four things: it
 * deletes the posting, shows a blank form prefilled with the current date, or fills the form from
 * bllJobs.GetModel for editing or for read-only viewing. The view and edit modes get header
 * buttons that link to each other and to delete. Each branch first calls bllAdmin.CheckIsLogin
 * with the permission level it needs. On postback, Button1_Click builds a fresh Jobs object from
 * the form and saves it through DbSession.Default.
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

public partial class Admin_zh_Jobs_AdminJobManager : AdminPage
{
    /// <summary>
    /// Holds the record loaded for Edit or List; Button1_Click replaces it with a new object before
    /// saving.
    /// </summary>
    protected Jobs modelJobs = new Jobs();
    protected GALVATRA_Jobs bllJobs = new GALVATRA_Jobs();

    /// <summary>
    /// Both values are read at construction, so Button1_Click relies on CMD and JobId still being
    /// in the request on postback; JobId is given 0 as its default.
    /// </summary>
    protected string CMD = GALVATRAPage.GetString("CMD");
    protected int JobId = UrlOper.GetInt("JobId", 0);

    //头部 菜单按钮
    protected DataLayer.WebControls.HeadMenuButtonItem header1 = new DataLayer.WebControls.HeadMenuButtonItem();
    /// <summary>
    /// header2 is used in two ways: Edit makes it a back button to the List view, and List makes it
    /// the link to Edit.
    /// </summary>
    protected DataLayer.WebControls.HeadMenuButtonItem header2 = new DataLayer.WebControls.HeadMenuButtonItem();
    protected GALVATRA_Admin bllAdmin = new GALVATRA_Admin();
    protected void Page_Load(object sender, EventArgs e)
    {
        Admin_CSSOrJS();
        // Everything below runs only on the first request; on a postback the form keeps what the
        // user typed instead of being refilled from the database.
        if (!Page.IsPostBack)
        {
            switch (CMD)
            {
                // Deletion happens on a plain request such as ?CMD=Delete&JobId=5, which the Edit
                // view's delete button opens; a result above 0 means a row was removed.
                case "Delete":
                    //权限调用
                    bllAdmin.CheckIsLogin("LJ0044", 16);
                    if (bllJobs.Delete(JobId.ToString()) > 0)
                    {
                        //删除成功
                        AdminMsg(1, "删除成功！@zh/Jobs/job.aspx|返回招聘列表", 1);
                    }
                    else
                    {
                        //删除失败
                        AdminMsg(0, "删除失败！");
                    }
                    break;
                case "New":
                    // Write permission is checked before the empty form is shown, and the add date
                    // is prefilled from DateTime.Now.
                    bllAdmin.CheckIsLogin("LJ0044", (int)DataLayer.Components.PopedomType.Write);

                    AddDate_Input.Text = GALVATRA.Common.DTime.FormatDate(DateTime.Now, 0);
                     break;
                case "Edit":
                     bllAdmin.CheckIsLogin("LJ0044", (int)DataLayer.Components.PopedomType.Modify);
                    #region 修改
                    header1.ButtonPopedom = DataLayer.Components.PopedomType.Delete;
                    // For JobId 5 this yields the script call DelData('?CMD=Delete&JobId=5'),
                    // which is why the URL type is JsUrl rather than Relative.
                    header1.ButtonUrl = "DelData('?CMD=Delete&JobId=" + JobId + "')";
                    header1.ButtonUrlType = DataLayer.Components.UrlType.JsUrl;
                    header1.ButtonVisible = true;
                    header1.ButtonName = "招聘";
                    HeadMenuWebControls1.ButtonList.Add(header1);

                    // The back button leads to the read-only List view of the same record.
                    header2.ButtonUrl = "?CMD=List&JobId=" + JobId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Relative;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "返回";
                    header2.ButtonIcon = "../../images/ICON/back.gif";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelJobs = bllJobs.GetModel(JobId);
                    // If GetModel finds no record, the inputs are simply left blank.
                    if (modelJobs != null)
                    {
                        JobPosition_Input.Text = modelJobs.JobPosition;
                        JobNumber_Input.Text = modelJobs.JobNumber.ToString();
                        AddDate_Input.Text = modelJobs.AddDate.ToString();
                        JobContent_Input.Value = modelJobs.JobContent.ToString();
                        JobSalary_Input.Text = modelJobs.JobSalary.ToString();
                        JobAddress_Input.Text = modelJobs.JobAddress.ToString();
                        JobExpirationDate_Input.Text = modelJobs.JobExpirationDate.ToString();
                    }
                    #endregion
                    break;
                case "List":
                    bllAdmin.CheckIsLogin("LJ0044", (int)DataLayer.Components.PopedomType.Reading);
                    // Read-only view: the save button is hidden, and the only header button leads
                    // to Edit, gated by Modify permission.
                    PostButton.Visible = false;

                    header2.ButtonPopedom = DataLayer.Components.PopedomType.Modify;
                    header2.ButtonUrl = "?CMD=Edit&JobId=" + JobId;
                    header2.ButtonUrlType = DataLayer.Components.UrlType.Relative;
                    header2.ButtonVisible = true;
                    header2.ButtonName = "招聘";
                    HeadMenuWebControls1.ButtonList.Add(header2);

                    modelJobs = bllJobs.GetModel(JobId);
                    if (modelJobs != null)
                    {
                        JobPosition_Input.Text = modelJobs.JobPosition;
                        JobNumber_Input.Text = modelJobs.JobNumber.ToString();
                        AddDate_Input.Text = modelJobs.AddDate.ToString();
                        JobContent_Input.Value = modelJobs.JobContent.ToString();
                        JobSalary_Input.Text = modelJobs.JobSalary.ToString();
                        JobAddress_Input.Text = modelJobs.JobAddress.ToString();
                        JobExpirationDate_Input.Text = modelJobs.JobExpirationDate.ToString();
                    }
                    break;
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // A new object is built from the form on every save, so nothing loaded during Page_Load
        // carries over.
        modelJobs = new Jobs();

        switch (CMD)
        {
            case "New":
                bllAdmin.CheckIsLogin("LJ0044", (int)DataLayer.Components.PopedomType.Write);
                modelJobs.JobPosition = JobPosition_Input.Text;
                modelJobs.JobNumber = TypeCon.StrToInt(JobNumber_Input.Text);
                modelJobs.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelJobs.JobContent = JobContent_Input.Value;
                modelJobs.JobSalary = JobSalary_Input.Text;
                modelJobs.JobAddress = JobAddress_Input.Text;
                // StrToInt is given 7 as its second argument here, unlike the JobNumber conversion
                // above; the value is stored as an integer, not a date.
                modelJobs.JobExpirationDate =TypeCon.StrToInt(JobExpirationDate_Input.Text,7);
                
                // Save returns an affected count; a count above 0 is reported as success, with a
                // message that links back to job.aspx.
                if (DbSession.Default.Save(modelJobs) > 0)
                {
                    AdminMsg(1, "添加成功！@zh/Jobs/job.aspx|返回招聘列表", 1);
                }
                else
                {
                    AdminMsg(0, "添加失败！");
                }
                break;
            case "Edit":
                bllAdmin.CheckIsLogin("LJ0044", (int)DataLayer.Components.PopedomType.Modify);
                modelJobs.JobPosition = JobPosition_Input.Text;
                modelJobs.JobNumber = TypeCon.StrToInt(JobNumber_Input.Text);
                modelJobs.AddDate = TypeCon.CDate(AddDate_Input.Text);
                modelJobs.JobContent = JobContent_Input.Value;
                modelJobs.JobSalary = JobSalary_Input.Text;
                modelJobs.JobAddress = JobAddress_Input.Text;
                modelJobs.JobExpirationDate = TypeCon.StrToInt(JobExpirationDate_Input.Text, 7);

                // Calling Attach and setting ID to the requested JobId before Save is the only
                // difference from the New branch, so this step decides which row Save affects.
                modelJobs.Attach();
                modelJobs.ID = JobId;
                if (DbSession.Default.Save(modelJobs) > 0)
                {
                    AdminMsg(1, "更新成功！@zh/Jobs/job.aspx|返回招聘列表", 1);
                }
                else
                {
                    AdminMsg(0, "更新失败！");
                }
                break;
        }
    }
}
