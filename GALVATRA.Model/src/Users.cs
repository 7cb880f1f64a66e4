/*
 * Maps one row of the Users table onto a serializable entity with 21 columns, in the same pattern
 * as News. The nested _ class holds static Field descriptors, each setter reports the field, old
 * value and new value to OnPropertyValueChange before storing, and the overrides give the base
 * class the table, the ID key, an ordered column list and a value array in the same order.
 * SetValues copies each non-NULL column straight into its backing field. Besides ID, LockUser is
 * the only column held in a non-nullable int, so a NULL in the database reads as 0 on a new
 * instance. Equality is by instance only.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// This object represents the properties and methods of a Users.
    /// </summary>
    [Serializable]
    public class Users : Entity
    {
    	
        /// <summary>
        /// Column catalogue for Users. Each descriptor's string has to match its column name
        /// exactly, and the same static instance is shared by the setters, GetFields and SetValues.
        /// </summary>
        public class _
        {
            /// <summary>
            /// All is an AllField&lt;Users&gt; and is left out of GetFields, so none of the
            /// per-column reading and writing below touches it.
            /// </summary>
            public static AllField All = new AllField<Users>();

            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<Users>("ID");

            /// <summary>
            /// RoleId
            /// </summary>
            public static Field RoleId = new Field<Users>("RoleId");

            /// <summary>
            /// 用户名
            /// </summary>
            public static Field UserName = new Field<Users>("UserName");

            /// <summary>
            /// 密码
            /// </summary>
            public static Field PassWord = new Field<Users>("PassWord");

            /// <summary>
            /// 密码提示问题
            /// </summary>
            public static Field Question = new Field<Users>("Question");

            /// <summary>
            /// 密码提示回答
            /// </summary>
            public static Field Answer = new Field<Users>("Answer");

            /// <summary>
            /// 用户邮箱
            /// </summary>
            public static Field Email = new Field<Users>("Email");

            /// <summary>
            /// 用户性别
            /// </summary>
            public static Field Sex = new Field<Users>("Sex");

            /// <summary>
            /// 公司名称【数码公司或IT厂商】
            /// </summary>
            public static Field CompanyName = new Field<Users>("CompanyName");

            /// <summary>
            /// 用户地址
            /// </summary>
            public static Field UAdd = new Field<Users>("UAdd");

            /// <summary>
            /// 邮政编码
            /// </summary>
            public static Field PostCode = new Field<Users>("PostCode");

            /// <summary>
            /// 收货人
            /// </summary>
            public static Field Receiver = new Field<Users>("Receiver");

            /// <summary>
            /// 用户固定电话
            /// </summary>
            public static Field Phone = new Field<Users>("Phone");

            /// <summary>
            /// 用户移动电话
            /// </summary>
            public static Field Mobile = new Field<Users>("Mobile");

            /// <summary>
            /// 传真
            /// </summary>
            public static Field Fax = new Field<Users>("Fax");

            /// <summary>
            /// 日志【注册日志】
            /// </summary>
            public static Field RegDate = new Field<Users>("RegDate");

            /// <summary>
            /// LoginIp is held as a string, read with GetString, and sits at index 16 in both
            /// GetFields and GetValues.
            /// </summary>
            public static Field LoginIp = new Field<Users>("LoginIp");

            /// <summary>
            /// 主页地址【公司网址】
            /// </summary>
            public static Field HomePage = new Field<Users>("HomePage");

            /// <summary>
            /// 登陆日期
            /// </summary>
            public static Field LastLoginTime = new Field<Users>("LastLoginTime");

            /// <summary>
            /// 登陆状态 1登陆锁定  2投稿锁 3普通锁用户
            /// </summary>
            public static Field LockUser = new Field<Users>("LockUser");

            /// <summary>
            /// 积分
            /// </summary>
            public static Field UserJF = new Field<Users>("UserJF");

        }

        #region 变量

        /// <summary>
        /// ID
        /// </summary>
    	protected int _ID;
        /// <summary>
        /// RoleId
        /// </summary>
    	protected int? _RoleId;
        /// <summary>
        /// 用户名
        /// </summary>
    	protected string _UserName;
        /// <summary>
        /// 密码
        /// </summary>
    	protected string _PassWord;
        /// <summary>
        /// 密码提示问题
        /// </summary>
    	protected string _Question;
        /// <summary>
        /// 密码提示回答
        /// </summary>
    	protected string _Answer;
        /// <summary>
        /// 用户邮箱
        /// </summary>
    	protected string _Email;
        /// <summary>
        /// 用户性别
        /// </summary>
    	protected string _Sex;
        /// <summary>
        /// 公司名称【数码公司或IT厂商】
        /// </summary>
    	protected string _CompanyName;
        /// <summary>
        /// 用户地址
        /// </summary>
    	protected string _UAdd;
        /// <summary>
        /// 邮政编码
        /// </summary>
    	protected string _PostCode;
        /// <summary>
        /// 收货人
        /// </summary>
    	protected string _Receiver;
        /// <summary>
        /// 用户固定电话
        /// </summary>
    	protected string _Phone;
        /// <summary>
        /// 用户移动电话
        /// </summary>
    	protected string _Mobile;
        /// <summary>
        /// 传真
        /// </summary>
    	protected string _Fax;
        /// <summary>
        /// 日志【注册日志】
        /// </summary>
    	protected DateTime? _RegDate;
    	/// <summary>
    	/// Backing store for LoginIp. No format is checked, and any string, null included, is kept
    	/// as given.
    	/// </summary>
    	protected string _LoginIp;
        /// <summary>
        /// 主页地址【公司网址】
        /// </summary>
    	protected string _HomePage;
        /// <summary>
        /// 登陆日期
        /// </summary>
    	protected DateTime? _LastLoginTime;
        /// <summary>
        /// 登陆状态 1登陆锁定  2投稿锁 3普通锁用户
        /// </summary>
    	protected int _LockUser;
        /// <summary>
        /// 积分
        /// </summary>
    	protected int? _UserJF;

        #endregion

        #region 属性

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            // On a new, unloaded Users instance, ID reads 0 and LockUser reads 0 because both are
            // plain ints; every other field reads null.
            get { return _ID; }
            set
            {
                // The change hook is called before the assignment so that it receives the current
                // _ID as the old value. No comparison is made, so setting the same value again
                // still calls the hook.
                OnPropertyValueChange(_.ID, _ID, value); 
                _ID = value;
            }
        }

        /// <summary>
        /// RoleId
        /// </summary>
        public int? RoleId
        {
            get { return _RoleId; }
            set
            {
                // RoleId is nullable on Users, so clearing it with null is allowed and is reported
                // like any other change.
                OnPropertyValueChange(_.RoleId, _RoleId, value); 
                _RoleId = value;
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return _UserName; }
            set
            {
                OnPropertyValueChange(_.UserName, _UserName, value); 
                _UserName = value;
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return _PassWord; }
            set
            {
                // The value is stored and handed to the change hook exactly as given; nothing in
                // this class alters it on the way in or out.
                OnPropertyValueChange(_.PassWord, _PassWord, value); 
                _PassWord = value;
            }
        }

        /// <summary>
        /// 密码提示问题
        /// </summary>
        public string Question
        {
            get { return _Question; }
            set
            {
                OnPropertyValueChange(_.Question, _Question, value); 
                _Question = value;
            }
        }

        /// <summary>
        /// 密码提示回答
        /// </summary>
        public string Answer
        {
            get { return _Answer; }
            set
            {
                OnPropertyValueChange(_.Answer, _Answer, value); 
                _Answer = value;
            }
        }

        /// <summary>
        /// 用户邮箱
        /// </summary>
        public string Email
        {
            get { return _Email; }
            set
            {
                OnPropertyValueChange(_.Email, _Email, value); 
                _Email = value;
            }
        }

        /// <summary>
        /// 用户性别
        /// </summary>
        public string Sex
        {
            get { return _Sex; }
            set
            {
                OnPropertyValueChange(_.Sex, _Sex, value); 
                _Sex = value;
            }
        }

        /// <summary>
        /// 公司名称【数码公司或IT厂商】
        /// </summary>
        public string CompanyName
        {
            get { return _CompanyName; }
            set
            {
                OnPropertyValueChange(_.CompanyName, _CompanyName, value); 
                _CompanyName = value;
            }
        }

        /// <summary>
        /// 用户地址
        /// </summary>
        public string UAdd
        {
            get { return _UAdd; }
            set
            {
                OnPropertyValueChange(_.UAdd, _UAdd, value); 
                _UAdd = value;
            }
        }

        /// <summary>
        /// 邮政编码
        /// </summary>
        public string PostCode
        {
            get { return _PostCode; }
            set
            {
                OnPropertyValueChange(_.PostCode, _PostCode, value); 
                _PostCode = value;
            }
        }

        /// <summary>
        /// 收货人
        /// </summary>
        public string Receiver
        {
            get { return _Receiver; }
            set
            {
                OnPropertyValueChange(_.Receiver, _Receiver, value); 
                _Receiver = value;
            }
        }

        /// <summary>
        /// 用户固定电话
        /// </summary>
        public string Phone
        {
            get { return _Phone; }
            set
            {
                OnPropertyValueChange(_.Phone, _Phone, value); 
                _Phone = value;
            }
        }

        /// <summary>
        /// 用户移动电话
        /// </summary>
        public string Mobile
        {
            get { return _Mobile; }
            set
            {
                OnPropertyValueChange(_.Mobile, _Mobile, value); 
                _Mobile = value;
            }
        }

        /// <summary>
        /// 传真
        /// </summary>
        public string Fax
        {
            get { return _Fax; }
            set
            {
                OnPropertyValueChange(_.Fax, _Fax, value); 
                _Fax = value;
            }
        }

        /// <summary>
        /// 日志【注册日志】
        /// </summary>
        public DateTime? RegDate
        {
            get { return _RegDate; }
            set
            {
                // RegDate is a DateTime? and accepts null. A row with a NULL RegDate leaves it
                // null when loaded into a new instance.
                OnPropertyValueChange(_.RegDate, _RegDate, value); 
                _RegDate = value;
            }
        }

        public string LoginIp
        {
            get { return _LoginIp; }
            set
            {
                // Unlike the other properties, LoginIp has no doc comment, but its setter follows
                // the same order: report the change, then store.
                OnPropertyValueChange(_.LoginIp, _LoginIp, value); 
                _LoginIp = value;
            }
        }

        /// <summary>
        /// 主页地址【公司网址】
        /// </summary>
        public string HomePage
        {
            get { return _HomePage; }
            set
            {
                OnPropertyValueChange(_.HomePage, _HomePage, value); 
                _HomePage = value;
            }
        }

        /// <summary>
        /// 登陆日期
        /// </summary>
        public DateTime? LastLoginTime
        {
            get { return _LastLoginTime; }
            set
            {
                // LastLoginTime is set only through this setter or a load; nothing in this class
                // updates it on its own.
                OnPropertyValueChange(_.LastLoginTime, _LastLoginTime, value); 
                _LastLoginTime = value;
            }
        }

        /// <summary>
        /// 登陆状态 1登陆锁定  2投稿锁 3普通锁用户
        /// </summary>
        public int LockUser
        {
            get { return _LockUser; }
            set
            {
                // LockUser is a plain int, so it cannot be set to null. The states 1, 2 and 3
                // named in its comment are not checked here, and any int is stored, with 0 on a
                // new instance.
                OnPropertyValueChange(_.LockUser, _LockUser, value); 
                _LockUser = value;
            }
        }

        /// <summary>
        /// 积分
        /// </summary>
        public int? UserJF
        {
            get { return _UserJF; }
            set
            {
                // UserJF takes any int or null without a bound. A points update is a read of the
                // property followed by a set, done by the caller.
                OnPropertyValueChange(_.UserJF, _UserJF, value); 
                _UserJF = value;
            }
        }

        #endregion

        protected override Table GetTable()
        {
            // Names the mapped table "Users". A new Table<Users> is created on each call.
            return new Table<Users>("Users");
        }

        protected override Field GetIdentityField()
        {
            // ID serves both as the identity field and, in the next method, as the only
            // primary-key column.
            return _.ID;
        }
        protected override Field[] GetPrimaryKeyFields()
        {
            // A fresh one-element array on each call, so callers get no shared key list.
            return new Field[] { _.ID };
        }

        protected override Field[] GetFields()
        {
            // The order pairs entry for entry with GetValues: 21 items each, with ID at 0, RegDate
            // at 15, LockUser at 19 and UserJF at 20. A new column needs an entry at the same
            // index in both arrays, plus a descriptor, a backing field, a property and a read in
            // SetValues.
            return new Field[]{
				_.ID,
				_.RoleId,
				_.UserName,
				_.PassWord,
				_.Question,
				_.Answer,
				_.Email,
				_.Sex,
				_.CompanyName,
				_.UAdd,
				_.PostCode,
				_.Receiver,
				_.Phone,
				_.Mobile,
				_.Fax,
				_.RegDate,
				_.LoginIp,
				_.HomePage,
				_.LastLoginTime,
				_.LockUser,
				_.UserJF};
        }

        protected override object[] GetValues()
        {
            // Nullable fields box to null references when they hold no value, while _ID and
            // _LockUser always box to ints. A fresh Users therefore supplies 0 at indexes 0 and 19
            // and null elsewhere.
            return new object[]{
				_ID,
				_RoleId,
				_UserName,
				_PassWord,
				_Question,
				_Answer,
				_Email,
				_Sex,
				_CompanyName,
				_UAdd,
				_PostCode,
				_Receiver,
				_Phone,
				_Mobile,
				_Fax,
				_RegDate,
				_LoginIp,
				_HomePage,
				_LastLoginTime,
				_LockUser,
				_UserJF};
        }

        /// <summary>
        /// Fills the backing fields directly from the reader and skips the setters, so no change is
        /// reported during a load. A DBNull column is skipped and its field keeps its earlier
        /// value, which on a reused instance may be left over from a previous row.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            // GetInt32 reads ID, RoleId, LockUser and UserJF, so those columns have to hold values
            // readable as 32-bit integers.
            if (!reader.IsDBNull(_.ID))
            {
                _ID = reader.GetInt32(_.ID);
            }

            // A NULL RoleId skips this block and leaves _RoleId null, which differs from a stored
            // 0.
            if (!reader.IsDBNull(_.RoleId))
            {
                _RoleId = reader.GetInt32(_.RoleId);
            }

            if (!reader.IsDBNull(_.UserName))
            {
                _UserName = reader.GetString(_.UserName);
            }

            if (!reader.IsDBNull(_.PassWord))
            {
                _PassWord = reader.GetString(_.PassWord);
            }

            if (!reader.IsDBNull(_.Question))
            {
                _Question = reader.GetString(_.Question);
            }

            if (!reader.IsDBNull(_.Answer))
            {
                _Answer = reader.GetString(_.Answer);
            }

            if (!reader.IsDBNull(_.Email))
            {
                _Email = reader.GetString(_.Email);
            }

            if (!reader.IsDBNull(_.Sex))
            {
                _Sex = reader.GetString(_.Sex);
            }

            if (!reader.IsDBNull(_.CompanyName))
            {
                _CompanyName = reader.GetString(_.CompanyName);
            }

            if (!reader.IsDBNull(_.UAdd))
            {
                _UAdd = reader.GetString(_.UAdd);
            }

            if (!reader.IsDBNull(_.PostCode))
            {
                _PostCode = reader.GetString(_.PostCode);
            }

            if (!reader.IsDBNull(_.Receiver))
            {
                _Receiver = reader.GetString(_.Receiver);
            }

            if (!reader.IsDBNull(_.Phone))
            {
                _Phone = reader.GetString(_.Phone);
            }

            if (!reader.IsDBNull(_.Mobile))
            {
                _Mobile = reader.GetString(_.Mobile);
            }

            if (!reader.IsDBNull(_.Fax))
            {
                _Fax = reader.GetString(_.Fax);
            }

            if (!reader.IsDBNull(_.RegDate))
            {
                // The DateTime from the reader is converted implicitly to DateTime? on assignment.
                _RegDate = reader.GetDateTime(_.RegDate);
            }

            if (!reader.IsDBNull(_.LoginIp))
            {
                _LoginIp = reader.GetString(_.LoginIp);
            }

            if (!reader.IsDBNull(_.HomePage))
            {
                _HomePage = reader.GetString(_.HomePage);
            }

            if (!reader.IsDBNull(_.LastLoginTime))
            {
                _LastLoginTime = reader.GetDateTime(_.LastLoginTime);
            }

            if (!reader.IsDBNull(_.LockUser))
            {
                // A NULL LockUser column skips this block, so _LockUser stays at its previous
                // value, 0 on a new instance, which cannot be told apart from a stored 0.
                _LockUser = reader.GetInt32(_.LockUser);
            }

            if (!reader.IsDBNull(_.UserJF))
            {
                // The last column read. Every entry in GetFields has a matching block above, in
                // the same order.
                _UserJF = reader.GetInt32(_.UserJF);
            }

        }
        #region 对象相等
        public override int GetHashCode()
        {
            // The hash code comes from the base class; no column value is used here.
            return base.GetHashCode();
        }
        /// <summary>
        /// True only for the same instance. Null and objects that are not Users (or a subclass) are
        /// rejected, then this == obj on operands typed Users and object is a reference check under
        /// the built-in operator. So two objects loaded separately for the same ID are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // 判断对象类型
            if (!typeof(Users).IsAssignableFrom(obj.GetType())) return false;

            if (this == obj) return true;

            // Any other Users object, even one with identical field values, ends here as not
            // equal.
            return false;


        }
        #endregion

    }
}
