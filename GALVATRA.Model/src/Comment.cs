/*
 * Maps rows of the table named "Comment" to objects with 14 columns through the Entity base from
 * MySoft.Data. The nested class _ holds one static Field per column. The overrides below give the
 * base the table name, the ID identity and key column, and two arrays of fields and current values
 * kept in the same order. Property setters report each change to the base before storing it, while
 * SetValues fills the backing fields straight from a row reader and skips null columns. Equals
 * returns true only when both references point at the same instance.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model {
    /// <summary>
    /// Comment entity.
    /// </summary>
    [Serializable()]
    public class Comment : Entity {
        #region fields name
        /// <summary>
        /// Column descriptors are static, so one Field object per column is shared by every Comment
        /// instance and can be named as Comment._.Title without creating anything.
        /// </summary>
        public class _
        {
            public _() { }
            public static AllField All = new AllField<Comment>();
            
            /// <summary>
            /// Each Field is built from a literal column name that is separate from the property
            /// name, so renaming a property leaves the database column unchanged unless this string
            /// is edited too.
            /// </summary>
            public static Field ID=new Field<Comment>("ID");
            public static Field CType=new Field<Comment>("CType");
            public static Field Title=new Field<Comment>("Title");
            public static Field CContent=new Field<Comment>("CContent");
            public static Field UserName=new Field<Comment>("UserName");
            public static Field UsserIp=new Field<Comment>("UsserIp");
            public static Field ReContent=new Field<Comment>("ReContent");
            public static Field Languangs=new Field<Comment>("Languangs");
            public static Field Email=new Field<Comment>("Email");
            public static Field AddDate=new Field<Comment>("AddDate");
            public static Field ReAddDate=new Field<Comment>("ReAddDate");
            public static Field State=new Field<Comment>("State");
            public static Field Address=new Field<Comment>("Address");
            public static Field Tel=new Field<Comment>("Tel");
        }
        #endregion

        #region private variables
        /// <summary>
        /// On a new object ID starts at 0 and every other field at null, and those defaults remain
        /// wherever SetValues meets a null column.
        /// </summary>
        protected int _ID;
        protected string _CType;
        protected string _Title;
        protected string _CContent;
        protected string _UserName;
        protected string _UsserIp;
        protected string _ReContent;
        protected int? _Languangs;
        protected string _Email;
        protected DateTime? _AddDate;
        protected DateTime? _ReAddDate;
        protected int? _State;
        protected string _Address;
        protected string _Tel;
        #endregion

        #region properties
        /// <summary>
        /// 编号
        /// </summary>
        public int ID {
            get { return _ID; }
            // The base is told of the change before the field is assigned, so it receives _ID as
            // the old value. Assigning first would pass the new value twice. Every setter below
            // follows the same order.
            set { base.OnPropertyValueChange(_.ID, _ID, value);  _ID = value; }
        }
        /// <summary>
        /// 意见类型 （0意见建议,1网站建议,2产品建议,3网站留言版,4合作咨询,5售前留言,6售后留言）
        /// </summary>
        public string CType {
            get { return _CType; }
            set { base.OnPropertyValueChange(_.CType, _CType, value);  _CType = value; }
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title {
            get { return _Title; }
            set { base.OnPropertyValueChange(_.Title, _Title, value);  _Title = value; }
        }
        /// <summary>
        /// 意见内容
        /// </summary>
        public string CContent {
            get { return _CContent; }
            set { base.OnPropertyValueChange(_.CContent, _CContent, value);  _CContent = value; }
        }
        /// <summary>
        /// 提交姓名
        /// </summary>
        public string UserName {
            get { return _UserName; }
            set { base.OnPropertyValueChange(_.UserName, _UserName, value);  _UserName = value; }
        }
        /// <summary>
        /// Ip地址
        /// </summary>
        public string UsserIp {
            get { return _UsserIp; }
            set { base.OnPropertyValueChange(_.UsserIp, _UsserIp, value);  _UsserIp = value; }
        }
        /// <summary>
        /// 回复内容
        /// </summary>
        public string ReContent {
            get { return _ReContent; }
            set { base.OnPropertyValueChange(_.ReContent, _ReContent, value);  _ReContent = value; }
        }
        /// <summary>
        /// 语言
        /// </summary>
        public int? Languangs {
            get { return _Languangs; }
            set { base.OnPropertyValueChange(_.Languangs, _Languangs, value);  _Languangs = value; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email {
            get { return _Email; }
            set { base.OnPropertyValueChange(_.Email, _Email, value);  _Email = value; }
        }
        /// <summary>
        /// 添加日期
        /// </summary>
        public DateTime? AddDate {
            get { return _AddDate; }
            set { base.OnPropertyValueChange(_.AddDate, _AddDate, value);  _AddDate = value; }
        }
        /// <summary>
        /// 回复日期
        /// </summary>
        public DateTime? ReAddDate {
            get { return _ReAddDate; }
            set { base.OnPropertyValueChange(_.ReAddDate, _ReAddDate, value);  _ReAddDate = value; }
        }
        /// <summary>
        /// 状态 0，未读；1，已读
        /// </summary>
        public int? State {
            get { return _State; }
            set { base.OnPropertyValueChange(_.State, _State, value);  _State = value; }
        }
        /// <summary>
        /// 联系地址
        /// </summary>
        public string Address {
            get { return _Address; }
            set { base.OnPropertyValueChange(_.Address, _Address, value);  _Address = value; }
        }
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Tel {
            get { return _Tel; }
            set { base.OnPropertyValueChange(_.Tel, _Tel, value);  _Tel = value; }
        }
        #endregion

        /// <summary>
        /// The string must match the database table name, since it is the only place this entity
        /// names its table.
        /// </summary>
        protected override Table GetTable() {
            return new Table<Comment>("Comment");
        }

        /// <summary>
        /// ID is both the identity column here and the only primary key field below, so a row is
        /// singled out by its ID alone.
        /// </summary>
        protected override Field GetIdentityField() {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields() {
            return new Field[] {
				_.ID
			};
        }

        /// <summary>
        /// Lists the 14 columns in the same order as GetValues, so index 3 is CContent in both
        /// arrays. A new column needs an entry at the same position in both methods and a matching
        /// read in SetValues.
        /// </summary>
        protected override Field[] GetFields() {
            return new Field[] {
				_.ID,
				_.CType,
				_.Title,
				_.CContent,
				_.UserName,
				_.UsserIp,
				_.ReContent,
				_.Languangs,
				_.Email,
				_.AddDate,
				_.ReAddDate,
				_.State,
				_.Address,
				_.Tel
			};
        }

        /// <summary>
        /// Reads the backing fields, not the properties, so building this array reports nothing to
        /// OnPropertyValueChange.
        /// </summary>
        protected override object[] GetValues() {
            return new object[] {
				_ID,
				_CType,
				_Title,
				_CContent,
				_UserName,
				_UsserIp,
				_ReContent,
				_Languangs,
				_Email,
				_AddDate,
				_ReAddDate,
				_State,
				_Address,
				_Tel
			};
        }

        /// <summary>
        /// Writes the backing fields directly instead of using the setters, so loading a row
        /// reports no changes to the base. A column is read only when it is not DB null, and a
        /// skipped column leaves its field at its earlier value.
        /// </summary>
        protected override void SetValues(IRowReader reader) {
            // ID is a plain int, so a null ID column leaves _ID at 0 on a fresh object. The
            // nullable fields, such as Languangs or State, stay null in the same case.
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.CType))
                _CType = reader.GetString(_.CType);
            if (!reader.IsDBNull(_.Title))
                _Title = reader.GetString(_.Title);
            if (!reader.IsDBNull(_.CContent))
                _CContent = reader.GetString(_.CContent);
            if (!reader.IsDBNull(_.UserName))
                _UserName = reader.GetString(_.UserName);
            if (!reader.IsDBNull(_.UsserIp))
                _UsserIp = reader.GetString(_.UsserIp);
            if (!reader.IsDBNull(_.ReContent))
                _ReContent = reader.GetString(_.ReContent);
            if (!reader.IsDBNull(_.Languangs))
                _Languangs = reader.GetInt32(_.Languangs);
            if (!reader.IsDBNull(_.Email))
                _Email = reader.GetString(_.Email);
            if (!reader.IsDBNull(_.AddDate))
                _AddDate = reader.GetDateTime(_.AddDate);
            if (!reader.IsDBNull(_.ReAddDate))
                _ReAddDate = reader.GetDateTime(_.ReAddDate);
            if (!reader.IsDBNull(_.State))
                _State = reader.GetInt32(_.State);
            if (!reader.IsDBNull(_.Address))
                _Address = reader.GetString(_.Address);
            if (!reader.IsDBNull(_.Tel))
                _Tel = reader.GetString(_.Tel);
        }

        #region Object Maping
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode() {
            // Defers to the base class and reads no Comment field.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            // This check must come before obj.GetType(), which would throw on a null reference.
            if (obj == null) {
                return false;
            }
            // IsAssignableFrom also accepts classes derived from Comment, so a subclass object
            // passes on to the reference test.
            if (!typeof(Comment).IsAssignableFrom(obj.GetType())) {
                return false;
            }

            // The cast to object makes this a reference comparison. It is the only path that
            // returns true.
            if ((object)this == obj) {
                return true;
            }

            // Two Comment objects loaded separately from the row with ID 5 reach this line and
            // compare unequal, even with identical values.
            return false;
        }

        #endregion
    }
}
