/*
 * Saves a Chinese-site job application into JobsAccept and chooses where to go afterwards. The
 * fields are read on every request; on the first request the record is filled, with the position
 * from query Id, State "0" and the current time, and then saved. On success a script shows a
 * message and goes to CommUrl when that is a local URL, otherwise to Job.aspx under Cms.Dir. On
 * failure an alert asks the user to resubmit.
 */
using System;
using System.Data;
using System.Data.Odbc;
using GALVATRA.Pager;
using GALVATRA.Common;
using PRINOFEN.Web;
using MySoft.Data;
using GALVATRA.Model;
public partial class Common_JobApply : BasicPage
{
    protected GALVATRA_JobsAccept bllJobsAccept = new GALVATRA_JobsAccept();
    protected JobsAccept modelJobsAccept = new JobsAccept();
    /// <summary>
    /// Read from the query string when the page instance is created; 0 means no position was
    /// chosen.
    /// </summary>
    protected int Id = UrlOper.GetInt("Id", 0);
    protected void Page_Load(object sender, EventArgs e)
    {
        int Postid = Id;
        string UserName = GALVATRAPage.GetString("UserName");
        string Sex = GALVATRAPage.GetString("Sex");
        string Birthday = GALVATRAPage.GetString("Birthday");
        string Marry = GALVATRAPage.GetString("Marry");
        string School = GALVATRAPage.GetString("School");
        string Studydegree = GALVATRAPage.GetString("Studydegree");
        string Specialty = GALVATRAPage.GetString("Specialty");
        string Gradyear = GALVATRAPage.GetString("Gradyear");
        string Telephone = GALVATRAPage.GetString("Telephone");
        string Email = GALVATRAPage.GetString("Email");
        string Address = GALVATRAPage.GetString("Address");
        string Ability = GALVATRAPage.GetString("Ability");
        string Resumes = GALVATRAPage.GetString("Resumes");
        string Code = GALVATRAPage.GetString("Code");
        // CommUrl is passed through DataSecurity.InputTexts before use and serves as a redirect
        // target only if IsLocalUrl accepts it.
        string Url = DataSecurity.InputTexts(GALVATRAPage.GetString("CommUrl"));
        if (!Page.IsPostBack)
        {
            if (Id == 0) MessageBox.Alert("请选择职位并重新提交求职信息");
            // Alerts when no position id was given or when the entered Code fails the base page's
            // CheckValidateCode.
            if (!base.CheckValidateCode(Code)) MessageBox.Alert("验证码错误！");
            modelJobsAccept = new JobsAccept();
            modelJobsAccept.Postid = Postid;
            modelJobsAccept.UserName = UserName;
            modelJobsAccept.Sex = Sex;
            modelJobsAccept.Birthday = TypeCon.CDate(Birthday);
            modelJobsAccept.Marry = Marry;
            modelJobsAccept.School = School;
            modelJobsAccept.Studydegree = Studydegree;
            modelJobsAccept.Specialty = Specialty;
            modelJobsAccept.Gradyear = TypeCon.CDate(Gradyear);
            modelJobsAccept.Telephone = Telephone;
            modelJobsAccept.Email = Email;
            modelJobsAccept.Address = Address;
            modelJobsAccept.Ability = Ability;
            modelJobsAccept.Resumes = Resumes;
            modelJobsAccept.State = "0";
            modelJobsAccept.Add_date = GALVATRAPage.Now();
            // A Save result greater than zero counts as success.
            if (DbSession.Default.Save(modelJobsAccept) > 0)
            {
                if (!IsLocalUrl(Url))
                {
                    MessageBox.JsExe("简历提交成功！", Cms.Dir + "Job.aspx");
                }
                else
                {
                    MessageBox.JsExe("简历提交成功！", Url);
                }
            }
            else
            {
                MessageBox.Alert("资料提交失败，请返回重新提交！");
            }
        }
    }
}
