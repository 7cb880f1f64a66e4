/*
 * Maps rows of the "BrandComment" table to objects with ten columns. The nested _ class holds one
 * static Field per column, and the property setters, key lookups, field list and SetValues all go
 * through it. On a read, SetValues copies the non-NULL columns of an IRowReader into the backing
 * fields. On a write, GetFields and GetValues supply matching arrays of column descriptors and
 * current values. Each setter passes the field, the old value and the new value to
 * OnPropertyValueChange before it stores the new value, and equality is decided by object
 * reference alone.
 */
using System;
using System.Text;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// BrandComment数据实体类。
    /// </summary>
    [Serializable]
    public class BrandComment : Entity
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public BrandComment() { }
        #endregion
        #region 属性
        /// <summary>
        /// ID
        /// </summary>
        protected int _ID;
        /// <summary>
        /// BTittle
        /// </summary>
        protected string _BTittle;
        /// <summary>
        /// BContent
        /// </summary>
        protected string _BContent;
        /// <summary>
        /// BLanguage
        /// </summary>
        protected int? _BLanguage;
        /// <summary>
        /// BEmail
        /// </summary>
        protected string _BEmail;
        /// <summary>
        /// BUserName
        /// </summary>
        protected string _BUserName;
        /// <summary>
        /// BUserIp
        /// </summary>
        protected string _BUserIp;
        /// <summary>
        /// BReContent
        /// </summary>
        protected string _BReContent;
        /// <summary>
        /// BID
        /// </summary>
        protected int? _BID;
        /// <summary>
        /// BAddDate
        /// </summary>
        protected DateTime? _BAddDate;
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return _ID; } set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; } }
        /// <summary>
        /// BTittle
        /// </summary>
        public string BTittle { get { return _BTittle; } set { OnPropertyValueChange(_.BTittle, _BTittle, value); _BTittle = value; } }
        /// <summary>
        /// BContent
        /// </summary>
        public string BContent { get { return _BContent; } set { OnPropertyValueChange(_.BContent, _BContent, value); _BContent = value; } }
        /// <summary>
        /// BLanguage
        /// </summary>
        public int? BLanguage { get { return _BLanguage; } set { OnPropertyValueChange(_.BLanguage, _BLanguage, value); _BLanguage = value; } }
        /// <summary>
        /// BEmail
        /// </summary>
        public string BEmail { get { return _BEmail; } set { OnPropertyValueChange(_.BEmail, _BEmail, value); _BEmail = value; } }
        /// <summary>
        /// BUserName
        /// </summary>
        public string BUserName { get { return _BUserName; } set { OnPropertyValueChange(_.BUserName, _BUserName, value); _BUserName = value; } }
        /// <summary>
        /// BUserIp
        /// </summary>
        public string BUserIp { get { return _BUserIp; } set { OnPropertyValueChange(_.BUserIp, _BUserIp, value); _BUserIp = value; } }
        /// <summary>
        /// BReContent
        /// </summary>
        public string BReContent { get { return _BReContent; } set { OnPropertyValueChange(_.BReContent, _BReContent, value); _BReContent = value; } }
        /// <summary>
        /// BID
        /// </summary>
        public int? BID { get { return _BID; } set { OnPropertyValueChange(_.BID, _BID, value); _BID = value; } }
        /// <summary>
        /// BAddDate
        /// </summary>
        public DateTime? BAddDate { get { return _BAddDate; } set { OnPropertyValueChange(_.BAddDate, _BAddDate, value); _BAddDate = value; } }
        /// <summary>
        /// 设置或获取实体的表信息。
        /// </summary>
        /// <returns>实体的表信息</returns>
        protected override Table GetTable()
        {
            // A new Table object is built on every call, naming the table "BrandComment"; the type
            // argument ties it to this class, just as each Field in the nested _ class is tied to
            // it through Field<BrandComment>.
            return new Table<BrandComment>("BrandComment");
        }
        /// <summary>
        /// 获取标识字段
        /// </summary>
        /// <returns>该标识字段对象</returns>
        protected override Field GetIdentityField()
        {
            // The same static ID Field is also the only primary key below, so ID serves as both
            // identity and key; its backing field is a plain int, so an instance never loaded or
            // assigned reports 0.
            return BrandComment._.ID;
        }
        /// <summary>
        /// 获取主键字段的集合
        /// </summary>
        /// <returns>主键的字段集合</returns>
        protected override Field[] GetPrimaryKeyFields()
        {
            // The key has one element, so rows are told apart by ID alone; the trailing comma is
            // legal in a C# array initializer and adds no second entry.
            return new Field[]{
            	            	BrandComment._.ID,
                };
        }
        /// <summary>
        /// 获取所有字段的集合
        /// </summary>
        /// <returns>所有字段的集合</returns>
        protected override Field[] GetFields()
        {
            // The ten columns appear in a fixed order that lines up with GetValues index by index:
            // 0 is ID, 3 is BLanguage, 9 is BAddDate. To add, drop or reorder a column, make the
            // same change here, in GetValues, in SetValues, in the properties and in the nested _
            // class.
            return new Field[]{
			            BrandComment._.ID,
			            BrandComment._.BTittle,
			            BrandComment._.BContent,
			            BrandComment._.BLanguage,
			            BrandComment._.BEmail,
			            BrandComment._.BUserName,
			            BrandComment._.BUserIp,
			            BrandComment._.BReContent,
			            BrandComment._.BID,
			            BrandComment._.BAddDate
            };
        }
        /// <summary>
        /// 获取实体的值
        /// </summary>
        /// <returns>实体的值</returns>
        protected override object[] GetValues()
        {
            // The backing fields are returned, not the properties, in the GetFields order, boxed
            // into a fresh array per call; an int? or DateTime? with no value boxes to a null
            // reference, and an unset string is null too.
            return new object[]{
			            _ID,
			            _BTittle,
			            _BContent,
			            _BLanguage,
			            _BEmail,
			            _BUserName,
			            _BUserIp,
			            _BReContent,
			            _BID,
			            _BAddDate
            };
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="reader">行读取器</param>
        protected override void SetValues(IRowReader reader)
        {
			// A column is copied only when the reader reports it as non-NULL, so a NULL leaves the
			// field untouched; on a fresh instance ID stays 0 and the rest stay null. Writing
			// backing fields directly bypasses the setters, so loading makes no
			// OnPropertyValueChange calls.
			if(!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if(!reader.IsDBNull(_.BTittle)) _BTittle = reader.GetString(_.BTittle);
			if(!reader.IsDBNull(_.BContent)) _BContent = reader.GetString(_.BContent);
			// A stored 2 becomes _BLanguage = 2; a NULL keeps whatever the field held before this
			// call rather than clearing it.
			if(!reader.IsDBNull(_.BLanguage)) _BLanguage = reader.GetInt32(_.BLanguage);
			if(!reader.IsDBNull(_.BEmail)) _BEmail = reader.GetString(_.BEmail);
			if(!reader.IsDBNull(_.BUserName)) _BUserName = reader.GetString(_.BUserName);
			if(!reader.IsDBNull(_.BUserIp)) _BUserIp = reader.GetString(_.BUserIp);
			if(!reader.IsDBNull(_.BReContent)) _BReContent = reader.GetString(_.BReContent);
			if(!reader.IsDBNull(_.BID)) _BID = reader.GetInt32(_.BID);
			// Each getter follows the field's C# type: GetInt32 for ID, BLanguage and BID,
			// GetDateTime for BAddDate, and GetString for the text columns.
			if(!reader.IsDBNull(_.BAddDate)) _BAddDate = reader.GetDateTime(_.BAddDate);
        }
		        /// <summary>
        /// 返回实体的哈希码
        /// </summary>
        /// <returns>哈希码</returns>
        public override int GetHashCode()
        {
            // Delegates to Entity, so the hash does not come from ID or any other column value.
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断实体是否相同
        /// </summary>
        /// <param name="obj">要比较的对象</param>
        /// <returns>是否相同</returns>
        public override bool Equals(object obj)
        {
            // A null argument is rejected first so that GetType below is never called on null.
            if (obj == null) return false;

            // An object that is neither a BrandComment nor derived from one, such as a NewComment,
            // returns false here.
            if (!typeof(BrandComment).IsAssignableFrom(obj.GetType())) return false;

            // Two distinct objects loaded from the same row, with equal IDs and columns, still
            // compare unequal because only reference identity counts.
            if (!ReferenceEquals(this, obj)) return false;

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
            public static AllField All = new AllField<BrandComment>();
            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<BrandComment>("ID");
            /// <summary>
            /// BTittle
            /// </summary>
            public static Field BTittle = new Field<BrandComment>("BTittle");
            /// <summary>
            /// BContent
            /// </summary>
            public static Field BContent = new Field<BrandComment>("BContent");
            /// <summary>
            /// BLanguage
            /// </summary>
            public static Field BLanguage = new Field<BrandComment>("BLanguage");
            /// <summary>
            /// BEmail
            /// </summary>
            public static Field BEmail = new Field<BrandComment>("BEmail");
            /// <summary>
            /// BUserName
            /// </summary>
            public static Field BUserName = new Field<BrandComment>("BUserName");
            /// <summary>
            /// BUserIp
            /// </summary>
            public static Field BUserIp = new Field<BrandComment>("BUserIp");
            /// <summary>
            /// BReContent
            /// </summary>
            public static Field BReContent = new Field<BrandComment>("BReContent");
            /// <summary>
            /// BID
            /// </summary>
            public static Field BID = new Field<BrandComment>("BID");
            /// <summary>
            /// BAddDate
            /// </summary>
            public static Field BAddDate = new Field<BrandComment>("BAddDate");
        }
        #endregion
    }
}
