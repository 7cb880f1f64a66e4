/*
 * Maps rows of the "JobsAccept" table to objects with seventeen columns. These cover a posting
 * reference, personal details, schooling, contact data, free text, a state string and an add date.
 * The nested _ class supplies one static Field per column, and the setters, key lookups, field
 * list and SetValues all use it. SetValues fills the backing fields from an IRowReader and skips
 * columns that are NULL. GetFields and GetValues return two arrays in the same column order for
 * writing. Every setter hands the field, its old value and the new value to OnPropertyValueChange
 * before overwriting the field. Equals treats an object as equal only to itself.
 */
using System;
using System.Text;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// JobsAccept数据实体类。
    /// </summary>
    [Serializable]
    public class JobsAccept : Entity
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public JobsAccept() { }
        #endregion
        #region 属性
        /// <summary>
        /// ID
        /// </summary>
        protected int _ID;
        /// <summary>
        /// Postid
        /// </summary>
        protected int? _Postid;
        /// <summary>
        /// UserName
        /// </summary>
        protected string _UserName;
        /// <summary>
        /// Sex
        /// </summary>
        protected string _Sex;
        /// <summary>
        /// Birthday
        /// </summary>
        protected DateTime? _Birthday;
        /// <summary>
        /// Marry
        /// </summary>
        protected string _Marry;
        /// <summary>
        /// School
        /// </summary>
        protected string _School;
        /// <summary>
        /// Studydegree
        /// </summary>
        protected string _Studydegree;
        /// <summary>
        /// Specialty
        /// </summary>
        protected string _Specialty;
        /// <summary>
        /// Gradyear
        /// </summary>
        protected DateTime? _Gradyear;
        /// <summary>
        /// Telephone
        /// </summary>
        protected string _Telephone;
        /// <summary>
        /// Email
        /// </summary>
        protected string _Email;
        /// <summary>
        /// Address
        /// </summary>
        protected string _Address;
        /// <summary>
        /// Ability
        /// </summary>
        protected string _Ability;
        /// <summary>
        /// Resumes
        /// </summary>
        protected string _Resumes;
        /// <summary>
        /// State
        /// </summary>
        protected string _State;
        /// <summary>
        /// Add_date
        /// </summary>
        protected DateTime? _Add_date;
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return _ID; } set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; } }
        /// <summary>
        /// Postid
        /// </summary>
        public int? Postid { get { return _Postid; } set { OnPropertyValueChange(_.Postid, _Postid, value); _Postid = value; } }
        /// <summary>
        /// UserName
        /// </summary>
        public string UserName { get { return _UserName; } set { OnPropertyValueChange(_.UserName, _UserName, value); _UserName = value; } }
        /// <summary>
        /// Sex
        /// </summary>
        public string Sex { get { return _Sex; } set { OnPropertyValueChange(_.Sex, _Sex, value); _Sex = value; } }
        /// <summary>
        /// Birthday
        /// </summary>
        public DateTime? Birthday { get { return _Birthday; } set { OnPropertyValueChange(_.Birthday, _Birthday, value); _Birthday = value; } }
        /// <summary>
        /// Marry
        /// </summary>
        public string Marry { get { return _Marry; } set { OnPropertyValueChange(_.Marry, _Marry, value); _Marry = value; } }
        /// <summary>
        /// School
        /// </summary>
        public string School { get { return _School; } set { OnPropertyValueChange(_.School, _School, value); _School = value; } }
        /// <summary>
        /// Studydegree
        /// </summary>
        public string Studydegree { get { return _Studydegree; } set { OnPropertyValueChange(_.Studydegree, _Studydegree, value); _Studydegree = value; } }
        /// <summary>
        /// Specialty
        /// </summary>
        public string Specialty { get { return _Specialty; } set { OnPropertyValueChange(_.Specialty, _Specialty, value); _Specialty = value; } }
        /// <summary>
        /// Gradyear
        /// </summary>
        public DateTime? Gradyear { get { return _Gradyear; } set { OnPropertyValueChange(_.Gradyear, _Gradyear, value); _Gradyear = value; } }
        /// <summary>
        /// Telephone
        /// </summary>
        public string Telephone { get { return _Telephone; } set { OnPropertyValueChange(_.Telephone, _Telephone, value); _Telephone = value; } }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get { return _Email; } set { OnPropertyValueChange(_.Email, _Email, value); _Email = value; } }
        /// <summary>
        /// Address
        /// </summary>
        public string Address { get { return _Address; } set { OnPropertyValueChange(_.Address, _Address, value); _Address = value; } }
        /// <summary>
        /// Ability
        /// </summary>
        public string Ability { get { return _Ability; } set { OnPropertyValueChange(_.Ability, _Ability, value); _Ability = value; } }
        /// <summary>
        /// Resumes
        /// </summary>
        public string Resumes { get { return _Resumes; } set { OnPropertyValueChange(_.Resumes, _Resumes, value); _Resumes = value; } }
        /// <summary>
        /// State
        /// </summary>
        public string State { get { return _State; } set { OnPropertyValueChange(_.State, _State, value); _State = value; } }
        /// <summary>
        /// Add_date
        /// </summary>
        public DateTime? Add_date { get { return _Add_date; } set { OnPropertyValueChange(_.Add_date, _Add_date, value); _Add_date = value; } }
        /// <summary>
        /// 设置或获取实体的表信息。
        /// </summary>
        /// <returns>实体的表信息</returns>
        protected override Table GetTable()
        {
            // Each call creates a new Table bound to JobsAccept with the table name "JobsAccept";
            // no instance is cached on the entity.
            return new Table<JobsAccept>("JobsAccept");
        }
        /// <summary>
        /// 获取标识字段
        /// </summary>
        /// <returns>该标识字段对象</returns>
        protected override Field GetIdentityField()
        {
            // Returns the static ID descriptor from the nested _ class, the same object listed as
            // the sole primary key, so identity and key stay one column. _ID is a non-nullable int
            // and defaults to 0 until set or loaded.
            return JobsAccept._.ID;
        }
        /// <summary>
        /// 获取主键字段的集合
        /// </summary>
        /// <returns>主键的字段集合</returns>
        protected override Field[] GetPrimaryKeyFields()
        {
            // The key is ID alone. Postid is an ordinary nullable column and plays no part in
            // identifying a row here.
            return new Field[]{
            			JobsAccept._.ID,
                };
        }
        /// <summary>
        /// 获取所有字段的集合
        /// </summary>
        /// <returns>所有字段的集合</returns>
        protected override Field[] GetFields()
        {
            // All seventeen columns, in an order that GetValues mirrors element for element: index
            // 1 is Postid, 4 is Birthday, 9 is Gradyear and 16 is Add_date. A column added to one
            // list without the same position in the other pairs every later value with the wrong
            // descriptor. That also means updating SetValues, the properties and the nested _
            // class.
            return new Field[]{
			            JobsAccept._.ID,
			            JobsAccept._.Postid,
			            JobsAccept._.UserName,
			            JobsAccept._.Sex,
			            JobsAccept._.Birthday,
			            JobsAccept._.Marry,
			            JobsAccept._.School,
			            JobsAccept._.Studydegree,
			            JobsAccept._.Specialty,
			            JobsAccept._.Gradyear,
			            JobsAccept._.Telephone,
			            JobsAccept._.Email,
			            JobsAccept._.Address,
			            JobsAccept._.Ability,
			            JobsAccept._.Resumes,
			            JobsAccept._.State,
			            JobsAccept._.Add_date
            };
        }
        /// <summary>
        /// 获取实体的值
        /// </summary>
        /// <returns>实体的值</returns>
        protected override object[] GetValues()
        {
            // The raw backing fields are returned in the GetFields order, boxed into a new array
            // on each call. Nullable fields without a value, such as an unset _Birthday or
            // _Postid, become null references, and unset strings such as _Resumes are null.
            return new object[]{
			            _ID,
			            _Postid,
			            _UserName,
			            _Sex,
			            _Birthday,
			            _Marry,
			            _School,
			            _Studydegree,
			            _Specialty,
			            _Gradyear,
			            _Telephone,
			            _Email,
			            _Address,
			            _Ability,
			            _Resumes,
			            _State,
			            _Add_date
            };
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="reader">行读取器</param>
        protected override void SetValues(IRowReader reader)
        {
			// Every column is guarded by IsDBNull, so only non-NULL values are copied and NULL
			// columns leave the field as it was. Calling this on a reused instance can therefore
			// keep a value from an earlier row wherever the new row has NULL. The fields are
			// written directly, so no OnPropertyValueChange call happens during loading.
			if(!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			// Postid is read as a 32-bit integer into an int?; a stored 15 yields _Postid = 15,
			// and NULL keeps the field's prior value, which is null on a new instance.
			if(!reader.IsDBNull(_.Postid)) _Postid = reader.GetInt32(_.Postid);
			if(!reader.IsDBNull(_.UserName)) _UserName = reader.GetString(_.UserName);
			if(!reader.IsDBNull(_.Sex)) _Sex = reader.GetString(_.Sex);
			// Birthday, Gradyear and Add_date are the three date columns, each read with
			// GetDateTime into a DateTime? field.
			if(!reader.IsDBNull(_.Birthday)) _Birthday = reader.GetDateTime(_.Birthday);
			if(!reader.IsDBNull(_.Marry)) _Marry = reader.GetString(_.Marry);
			if(!reader.IsDBNull(_.School)) _School = reader.GetString(_.School);
			if(!reader.IsDBNull(_.Studydegree)) _Studydegree = reader.GetString(_.Studydegree);
			if(!reader.IsDBNull(_.Specialty)) _Specialty = reader.GetString(_.Specialty);
			// Gradyear is read as a full DateTime, not as a year number, matching its DateTime?
			// field type.
			if(!reader.IsDBNull(_.Gradyear)) _Gradyear = reader.GetDateTime(_.Gradyear);
			if(!reader.IsDBNull(_.Telephone)) _Telephone = reader.GetString(_.Telephone);
			if(!reader.IsDBNull(_.Email)) _Email = reader.GetString(_.Email);
			if(!reader.IsDBNull(_.Address)) _Address = reader.GetString(_.Address);
			if(!reader.IsDBNull(_.Ability)) _Ability = reader.GetString(_.Ability);
			if(!reader.IsDBNull(_.Resumes)) _Resumes = reader.GetString(_.Resumes);
			// State is read as text with GetString, so its content is whatever string the column
			// holds, with no conversion or check applied here.
			if(!reader.IsDBNull(_.State)) _State = reader.GetString(_.State);
			// Add_date is the last of the seventeen reads, matching the last entry of GetFields
			// and GetValues.
			if(!reader.IsDBNull(_.Add_date)) _Add_date = reader.GetDateTime(_.Add_date);
        }
		        /// <summary>
        /// 返回实体的哈希码
        /// </summary>
        /// <returns>哈希码</returns>
        public override int GetHashCode()
        {
            // The hash is taken from the Entity base implementation and ignores column values such
            // as ID or UserName.
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断实体是否相同
        /// </summary>
        /// <param name="obj">要比较的对象</param>
        /// <returns>是否相同</returns>
        public override bool Equals(object obj)
        {
            // Null is rejected before any member is called on obj, which avoids calling GetType on
            // a null reference.
            if (obj == null) return false;

            // The argument must be a JobsAccept or a derived type, otherwise the result is false
            // without a reference check.
            if (!typeof(JobsAccept).IsAssignableFrom(obj.GetType())) return false;

            // Only the same instance passes; two JobsAccept objects with identical ID and column
            // values are still reported as different.
            if (!ReferenceEquals(this, obj)) return false;

            // Reached only when obj and this refer to one object.
            return true;
        }
        #endregion

        #region _Field
        /// <summary>
        /// 字段信息
        /// </summary>
        public class _
        {
            /// <summary>
            /// 表名
            /// </summary>
            public static AllField All = new AllField<JobsAccept>();
            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<JobsAccept>("ID");
            /// <summary>
            /// Postid
            /// </summary>
            public static Field Postid = new Field<JobsAccept>("Postid");
            /// <summary>
            /// UserName
            /// </summary>
            public static Field UserName = new Field<JobsAccept>("UserName");
            /// <summary>
            /// Sex
            /// </summary>
            public static Field Sex = new Field<JobsAccept>("Sex");
            /// <summary>
            /// Birthday
            /// </summary>
            public static Field Birthday = new Field<JobsAccept>("Birthday");
            /// <summary>
            /// Marry
            /// </summary>
            public static Field Marry = new Field<JobsAccept>("Marry");
            /// <summary>
            /// School
            /// </summary>
            public static Field School = new Field<JobsAccept>("School");
            /// <summary>
            /// Studydegree
            /// </summary>
            public static Field Studydegree = new Field<JobsAccept>("Studydegree");
            /// <summary>
            /// Specialty
            /// </summary>
            public static Field Specialty = new Field<JobsAccept>("Specialty");
            /// <summary>
            /// Gradyear
            /// </summary>
            public static Field Gradyear = new Field<JobsAccept>("Gradyear");
            /// <summary>
            /// Telephone
            /// </summary>
            public static Field Telephone = new Field<JobsAccept>("Telephone");
            /// <summary>
            /// Email
            /// </summary>
            public static Field Email = new Field<JobsAccept>("Email");
            /// <summary>
            /// Address
            /// </summary>
            public static Field Address = new Field<JobsAccept>("Address");
            /// <summary>
            /// Ability
            /// </summary>
            public static Field Ability = new Field<JobsAccept>("Ability");
            /// <summary>
            /// Resumes
            /// </summary>
            public static Field Resumes = new Field<JobsAccept>("Resumes");
            /// <summary>
            /// State
            /// </summary>
            public static Field State = new Field<JobsAccept>("State");
            /// <summary>
            /// Add_date
            /// </summary>
            public static Field Add_date = new Field<JobsAccept>("Add_date");
        }
        #endregion
    }
}
