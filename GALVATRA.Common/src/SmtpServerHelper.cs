using System;
using System.Net;

namespace GALVATRA.Common
{
    /// <summary>
    /// 通过 SMTP 服务器发送邮件
    /// </summary>
    public class SmtpServerHelper
    {
        /// <summary>
        /// Holds the last failure message. A later success does not clear it.
        /// </summary>
        private string errmsg;

        /// <summary>
        /// 最近一次发送失败的原因
        /// </summary>
        public string ErrMsg
        {
            get { return errmsg; }
        }

        /// <summary>
        /// 发送邮件；用户名为空时不做身份验证
        /// </summary>
        public bool SendEmail(string smtpServer, int port, string username, string password, MailMessage mailMessage)
        {
            try
            {
                System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient(smtpServer, port);
                if (!PageValidator.IsNull(username))
                    client.Credentials = new NetworkCredential(username, password);
                // mailMessage is converted implicitly to System.Net.Mail.MailMessage. Every
                // exception becomes a false return with only its message kept.
                client.Send(mailMessage);
                return true;
            }
            catch (Exception ex)
            {
                errmsg = ex.Message;
                return false;
            }
        }
    }
}
