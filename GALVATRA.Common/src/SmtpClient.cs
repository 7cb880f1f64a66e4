/*
 * Keeps a server name and forwards each Send to a new SmtpServerHelper on port 25, always
 * targeting the stored SmtpServer.
 */
namespace GALVATRA.Common
{
    public class SmtpClient
    {
        private string _SmtpServer;
        private string errmsg;

        #region 构造函数

        public SmtpClient()
        {
        }

        public SmtpClient(string _smtpServer)
        {
            _SmtpServer = _smtpServer;
        }
        #endregion

        #region 属性

        public string ErrMsg
        {
            get { return errmsg; }
        }

        public string SmtpServer
        {
            get { return _SmtpServer; }
            set { _SmtpServer = value; }
        }

        #endregion


        public bool Send(MailMessage mailMessage, string username, string password)
        {
            SmtpServerHelper _client = new SmtpServerHelper();
            if (_client.SendEmail(_SmtpServer, 25, username, password, mailMessage))
                return true;
            else
            {
                // A successful send leaves any earlier error text in place, so ErrMsg only
                // describes the latest call right after Send returns false.
                errmsg = _client.ErrMsg;
                return false;
            }
        }
    }
}
