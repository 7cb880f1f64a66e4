/*
 * Saves a visitor's feedback message straight from the request and answers with a script message.
 * On the first request Page_Load reads every field and filters it. It checks the validation code
 * and fills a comment with the visitor's IP, the current time and state 1. It then saves the
 * comment and sends the visitor to the return URL, or to a default list page chosen by language.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySoft.Data;
using PRINOFEN.Web;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

public partial class Common_FeedBackAdd : PRINOFEN.Web.BasicPage
{
    GALVATRA_Comment bllComment = new GALVATRA_Comment();
    GALVATRA.Model.Comment modelComment = new GALVATRA.Model.Comment() ;
    protected void Page_Load(object sender, EventArgs e)
    {
        int langue = GALVATRA.Common.UrlOper.GetInt("Language", 1);//默认中文
        // Every incoming field passes through DataSecurity.InputTexts before use.
        string ctype = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("CType"));
        string uname = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("UserName"));
        string code = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Code"));
        string cont = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Contact"));
        string title = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Title"));
        string ccontent = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Content"));
        string Email = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Email"));
        string Address = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Address"));
        string Tel = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("Tel"));
        string CommUrl = GALVATRA.Common.DataSecurity.InputTexts(GALVATRAPage.GetString("CommUrl"));
        // CommUrl becomes a redirect target below, so any value that IsLocalUrl rejects is cleared
        // and the default list page is used instead.
        if (!IsLocalUrl(CommUrl)) CommUrl = "";
        if (!Page.IsPostBack)
        {
            // A wrong code is reported with an alert before the comment is built.
            if (!CheckValidateCode(code)) GALVATRA.Common.MessageBox.Alert("验证码错误！" , 1);
            modelComment.CType = ctype;
            modelComment.UserName =uname;
            modelComment.UsserIp = GALVATRA.Common.IPHelp.GetIPAddress();
            modelComment.Email = cont;
            modelComment.AddDate = GALVATRAPage.Now();
            modelComment.Title = title;
            modelComment.CContent = ccontent;
            modelComment.Email = Email;
            modelComment.Address = Address;
            modelComment.Tel = Tel;
            modelComment.Languangs = langue;
            modelComment.State = 1;
            // Language 1, which is also the default when the value is missing, gets the Chinese
            // messages and /FeedBackList.aspx. Any other value gets the English messages and
            // /En/FeedBackList.aspx. Both branches save the same comment.
            if (langue == 1)
            {
                // A Save result above zero counts as success. A return URL that was given and
                // passed the local check replaces the default list page.
                if (DbSession.Default.Save<GALVATRA.Model.Comment>(modelComment) > 0)
                {
                    if (GALVATRA.Common.Utils.StrIsNullOrEmpty(CommUrl))
                    {
                        GALVATRA.Common.MessageBox.JsExe("留言成功！", "/FeedBackList.aspx", 1);
                    }
                    else
                    {
                        GALVATRA.Common.MessageBox.JsExe("留言成功！", CommUrl, 1);
                    }
                }
                else
                {
                    GALVATRA.Common.MessageBox.Alert("留言失败，请返回重新提交！" , 1);
                }
            }
            else
            {
                if (DbSession.Default.Save<GALVATRA.Model.Comment>(modelComment) > 0)
                {
                    if (GALVATRA.Common.Utils.StrIsNullOrEmpty(CommUrl))
                    {
                        GALVATRA.Common.MessageBox.JsExe("Shout success!", "/En/FeedBackList.aspx", 1);
                    }
                    else
                    {
                        GALVATRA.Common.MessageBox.JsExe("Shout success!", CommUrl, 1);
                    }
                }
                else
                {
                    GALVATRA.Common.MessageBox.Alert("Message failed, please return to re-submit!", 1);
                }
            }
            
        }
    }
}
