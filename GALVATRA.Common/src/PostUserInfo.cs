/*
 * Carries one user-account request: the operation in Method plus account fields, including both
 * the current and the former password. Every property passes straight through to its backing field
 * with no checks, so any value, null included, is stored as given.
 */
namespace GALVATRA.Common
{
    /// <summary>
    /// 用户账户提交
    /// </summary>
    public class PostUserInfo
    {
        private ServiceMethod _Method;

        /// <summary>
        /// 服务方法(添加，更新,删除)
        /// </summary>
        public ServiceMethod Method
        {
            get { return _Method; }
            set { _Method = value; }
        }

        private string _OldUserPwd;

        /// <summary>
        /// 原密码
        /// </summary>
        public string OldUserPwd
        {
            get { return _OldUserPwd; }
            set { _OldUserPwd = value; }
        }

        /// <summary>
        /// UID is held as text; nothing here parses it or checks that it is a number.
        /// </summary>
        private string _UID;

        /// <summary>
        /// 自增主键
        /// </summary>
        public string UID
        {
            get { return _UID; }
            set { _UID = value; }
        }

        private string _UserID;

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private string _UserMail;

        /// <summary>
        /// 用户邮箱
        /// </summary>
        public string UserMail
        {
            get { return _UserMail; }
            set { _UserMail = value; }
        }

        private string _UserPwd;

        /// <summary>
        /// 密码
        /// </summary>
        public string UserPwd
        {
            get { return _UserPwd; }
            set { _UserPwd = value; }
        }
    }
}
