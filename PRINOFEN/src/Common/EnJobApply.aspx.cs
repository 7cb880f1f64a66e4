/*
 * Saves an English-site job application. The fields are read on every request, but the record is
 * built and saved only on the first request, not on postback. The position id comes from the query
 * value Id, Birthday and Gradyear are converted to dates, State is set to "0" and Add_date is set
 * to the current time. A successful save runs a script with a message and the "/En/Join.aspx"
 * path; otherwise an alert asks the user to resubmit.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;
using PRINOFEN.Web;
using MySoft.Data;

public partial class Common_EnJobApply : BasicPage
{
    protected GALVATRA_EnJobsAccept bllEnJobsAccept = new GALVATRA_EnJobsAccept();
    protected EnJobsAccept modelEnJobsAccept = new EnJobsAccept();
    /// <summary>
    /// Read from the query string when the page instance is created; 0 means no position was given.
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
        if (!Page.IsPostBack)
        {
            // Alerts when no position id was given or when the entered Code fails the base page's
            // CheckValidateCode.
            if (Id == 0) MessageBox.Alert("Please select the position and re-submit job information");
            if (!base.CheckValidateCode(Code)) MessageBox.Alert("Code Error！");
            modelEnJobsAccept = new EnJobsAccept();
            modelEnJobsAccept.Postid = Postid;
            modelEnJobsAccept.UserName = UserName;
            modelEnJobsAccept.Sex = Sex;
            // TypeCon.CDate turns the submitted date texts into the model's date values.
            modelEnJobsAccept.Birthday = TypeCon.CDate(Birthday);
            modelEnJobsAccept.Marry = Marry;
            modelEnJobsAccept.School = School;
            modelEnJobsAccept.Studydegree = Studydegree;
            modelEnJobsAccept.Specialty = Specialty;
            modelEnJobsAccept.Gradyear = TypeCon.CDate(Gradyear);
            modelEnJobsAccept.Telephone = Telephone;
            modelEnJobsAccept.Email = Email;
            modelEnJobsAccept.Address = Address;
            modelEnJobsAccept.Ability = Ability;
            modelEnJobsAccept.Resumes = Resumes;
            modelEnJobsAccept.State = "0";
            modelEnJobsAccept.Add_date = GALVATRAPage.Now();
            // A Save result greater than zero counts as success.
            if (DbSession.Default.Save(modelEnJobsAccept) > 0)
            {
                MessageBox.JsExe("Information to the success！","/En/Join.aspx");
            }
            else
            {
                MessageBox.Alert("Information to the failure, please return to re-submit！");
            }
        }
    }
}
