/*
 * Sends email through one SmtpClient whose host, fixed port and optional credentials are set in
 * the constructor. Both Send overloads build a MailMessage from the shared encoding and HTML flag,
 * so ContentEncoding and IsHtml must be set before calling Send to apply. Failure comes back as
 * false, and the reason is stored for Result.
 */
using System.Text;
using System.Net;
using System.Net.Mail;

namespace GALVATRA.Common
{
    /// <summary>
    /// A single instance reuses the same SmtpClient for every Send call.
    /// </summary>
    public class CMail
    {
        private System.Text.Encoding _Encoding = System.Text.Encoding.Default;
        private bool _IsHtml = false;
        private string _Result = null;

        private System.Net.Mail.SmtpClient _Smtp = new System.Net.Mail.SmtpClient();

        public CMail(string Server, string Username, string Password)
        {
            _Smtp.Host = Server;
            _Smtp.Port = 25;
            // If PageValidator.IsNull flags either the user name or the password, no
            // NetworkCredential is attached and the connection is made without login; otherwise
            // both are sent.
            if (PageValidator.IsNull(Username) || PageValidator.IsNull(Password))
            {
                _Smtp.UseDefaultCredentials = false;
            }
            else
            {
                _Smtp.Credentials = new NetworkCredential(Username, Password);
            }
        }

        public bool Send(string From, string Sender, string To, string Subject, string Body)
        {
            // The recipient must pass both checks; otherwise nothing is sent and Result gets the
            // fixed message below.
            if (!PageValidator.IsNull(To) && PageValidator.IsEmail(To))
            {
                MailMessage Message = new MailMessage()
                {
                    From = new MailAddress(From, Sender),
                    Subject = Subject,
                    SubjectEncoding = _Encoding,
                    Body = Body,
                    BodyEncoding = _Encoding,
                    IsBodyHtml = _IsHtml,
                    Priority = MailPriority.Normal
                };

                Message.To.Add(To);

                // Only SmtpException is caught here; any other exception from Send reaches the
                // caller.
                try
                {
                    _Smtp.Send(Message);
                    return true;
                }
                catch (SmtpException ex)
                {
                    // A later successful send does not clear this, so Result keeps the text of the
                    // last failure.
                    _Result = ex.Message;
                    return false;
                }
            }
            else
            {
                _Result = "收件人地址不合法";
                return false;
            }
        }

        public bool Send(string From, string Sender, string[] To, string Subject, string Body)
        {
            // Only an empty array is rejected up front; single entries are checked in the loop
            // below.
            if (To.Length > 0)
            {
                MailMessage Message = new MailMessage()
                {
                    From = new MailAddress(From, Sender),
                    Subject = Subject,
                    SubjectEncoding = _Encoding,
                    Body = Body,
                    BodyEncoding = _Encoding,
                    IsBodyHtml = _IsHtml,
                    Priority = MailPriority.Normal
                };

                foreach (string _To in To)
                {
                    // Entries that fail validation are skipped silently, and the send is still
                    // attempted even if none are added.
                    if (!PageValidator.IsNull(_To) && PageValidator.IsEmail(_To))
                    {
                        Message.To.Add(_To);
                    }
                }

                try
                {
                    _Smtp.Send(Message);
                    return true;
                }
                catch (SmtpException ex)
                {
                    _Result = ex.Message;
                    return false;
                }
            }
            else
            {
                _Result = "收件人地址不合法";
                return false;
            }
        }

        public System.Text.Encoding ContentEncoding
        {
            set { _Encoding = value; }
        }

        public bool IsHtml
        {
            set { _IsHtml = value; }
        }

        public string Result
        {
            get { return _Result; }
        }
    }
}
