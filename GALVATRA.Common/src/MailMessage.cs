using System.Net.Mail;
using System.Text;

namespace GALVATRA.Common
{
    /// <summary>
    /// 邮件信息，优先级取本项目的 MailPriority；可直接当作 System.Net.Mail.MailMessage 发送
    /// </summary>
    public class MailMessage
    {
        private MailAddressCollection to = new MailAddressCollection();

        public MailAddress From;
        public string Subject;
        public Encoding SubjectEncoding;
        public string Body;
        public Encoding BodyEncoding;
        public bool IsBodyHtml;
        public MailPriority Priority = MailPriority.Normal;

        /// <summary>
        /// 收件人
        /// </summary>
        public MailAddressCollection To
        {
            get { return to; }
        }

        /// <summary>
        /// Each conversion builds a new System.Net.Mail.MailMessage and copies every To address
        /// into it.
        /// </summary>
        public static implicit operator System.Net.Mail.MailMessage(MailMessage message)
        {
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            mail.From = message.From;
            foreach (MailAddress address in message.To)
            {
                mail.To.Add(address);
            }
            mail.Subject = message.Subject;
            mail.SubjectEncoding = message.SubjectEncoding;
            mail.Body = message.Body;
            mail.BodyEncoding = message.BodyEncoding;
            mail.IsBodyHtml = message.IsBodyHtml;
            // Normal or any other value keeps the default Normal priority of
            // System.Net.Mail.MailMessage.
            if (message.Priority == MailPriority.High)
                mail.Priority = System.Net.Mail.MailPriority.High;
            else if (message.Priority == MailPriority.Low)
                mail.Priority = System.Net.Mail.MailPriority.Low;
            return mail;
        }
    }
}
