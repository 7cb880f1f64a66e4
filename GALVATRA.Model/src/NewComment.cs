/*
 * Maps rows of the "NewComment" table to objects with ten columns. The nested _ class holds one
 * static Field per column, shared by the setters, key lookups, field list and SetValues. SetValues
 * copies non-NULL columns from an IRowReader into the backing fields. GetFields and GetValues
 * produce matching arrays of descriptors and values for writing. Each setter calls
 * OnPropertyValueChange with the field, old value and new value before assigning, and Equals holds
 * only between an object and itself.
 */
using System;
using System.Text;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// NewComment数据实体类。
    /// </summary>
    [Serializable]
    public class NewComment : Entity
    {
        #region 构造函数
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public NewComment() { }
        #endregion
        #region 属性
        /// <summary>
        /// ID
        /// </summary>
        protected int _ID;
        /// <summary>
        /// NTitle
        /// </summary>
        protected string _NTitle;
        /// <summary>
        /// NContent
        /// </summary>
        protected string _NContent;
        /// <summary>
        /// NUserName
        /// </summary>
        protected string _NUserName;
        /// <summary>
        /// NUsserIp
        /// </summary>
        protected string _NUsserIp;
        /// <summary>
        /// NReContent
        /// </summary>
        protected string _NReContent;
        /// <summary>
        /// NNewId
        /// </summary>
        protected int? _NNewId;
        /// <summary>
        /// NLanguang
        /// </summary>
        protected int? _NLanguang;
        /// <summary>
        /// NEmail
        /// </summary>
        protected string _NEmail;
        /// <summary>
        /// NAddDate
        /// </summary>
        protected DateTime? _NAddDate;
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get { return _ID; } set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; } }
        /// <summary>
        /// NTitle
        /// </summary>
        public string NTitle { get { return _NTitle; } set { OnPropertyValueChange(_.NTitle, _NTitle, value); _NTitle = value; } }
        /// <summary>
        /// NContent
        /// </summary>
        public string NContent { get { return _NContent; } set { OnPropertyValueChange(_.NContent, _NContent, value); _NContent = value; } }
        /// <summary>
        /// NUserName
        /// </summary>
        public string NUserName { get { return _NUserName; } set { OnPropertyValueChange(_.NUserName, _NUserName, value); _NUserName = value; } }
        /// <summary>
        /// NUsserIp
        /// </summary>
        public string NUsserIp { get { return _NUsserIp; } set { OnPropertyValueChange(_.NUsserIp, _NUsserIp, value); _NUsserIp = value; } }
        /// <summary>
        /// NReContent
        /// </summary>
        public string NReContent { get { return _NReContent; } set { OnPropertyValueChange(_.NReContent, _NReContent, value); _NReContent = value; } }
        /// <summary>
        /// NNewId
        /// </summary>
        public int? NNewId { get { return _NNewId; } set { OnPropertyValueChange(_.NNewId, _NNewId, value); _NNewId = value; } }
        /// <summary>
        /// NLanguang
        /// </summary>
        public int? NLanguang { get { return _NLanguang; } set { OnPropertyValueChange(_.NLanguang, _NLanguang, value); _NLanguang = value; } }
        /// <summary>
        /// NEmail
        /// </summary>
        public string NEmail { get { return _NEmail; } set { OnPropertyValueChange(_.NEmail, _NEmail, value); _NEmail = value; } }
        /// <summary>
        /// NAddDate
        /// </summary>
        public DateTime? NAddDate { get { return _NAddDate; } set { OnPropertyValueChange(_.NAddDate, _NAddDate, value); _NAddDate = value; } }
        /// <summary>
        /// 设置或获取实体的表信息。
        /// </summary>
        /// <returns>实体的表信息</returns>
        protected override Table GetTable()
        {
            // Returns a newly created Table tied to NewComment and named "NewComment" on each
            // call.
            return new Table<NewComment>("NewComment");
        }
        /// <summary>
        /// 获取标识字段
        /// </summary>
        /// <returns>该标识字段对象</returns>
        protected override Field GetIdentityField()
        {
            // The identity descriptor is the static ID Field, also the only key field below; _ID
            // is an int and reads 0 until assigned or loaded.
            return NewComment._.ID;
        }
        /// <summary>
        /// 获取主键字段的集合
        /// </summary>
        /// <returns>主键的字段集合</returns>
        protected override Field[] GetPrimaryKeyFields()
        {
            // A single-column key on ID; the trailing comma after the element does not add an
            // entry.
            return new Field[]{
            	            	NewComment._.ID,
                };
        }
        /// <summary>
        /// 获取所有字段的集合
        /// </summary>
        /// <returns>所有字段的集合</returns>
        protected override Field[] GetFields()
        {
            // The ten columns, in the order GetValues repeats: index 4 is NUsserIp, 6 is NNewId, 7
            // is NLanguang, 9 is NAddDate. Any column change has to be made at the same position
            // in both lists, plus in SetValues, the properties and the nested _ class.
            return new Field[]{
			            NewComment._.ID,
			            NewComment._.NTitle,
			            NewComment._.NContent,
			            NewComment._.NUserName,
			            NewComment._.NUsserIp,
			            NewComment._.NReContent,
			            NewComment._.NNewId,
			            NewComment._.NLanguang,
			            NewComment._.NEmail,
			            NewComment._.NAddDate
            };
        }
        /// <summary>
        /// 获取实体的值
        /// </summary>
        /// <returns>实体的值</returns>
        protected override object[] GetValues()
        {
            // The backing fields are returned in the GetFields order, boxed into a fresh array
            // each call; an unset _NNewId, _NLanguang or _NAddDate boxes to null.
            return new object[]{
			            _ID,
			            _NTitle,
			            _NContent,
			            _NUserName,
			            _NUsserIp,
			            _NReContent,
			            _NNewId,
			            _NLanguang,
			            _NEmail,
			            _NAddDate
            };
        }
        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="reader">行读取器</param>
        protected override void SetValues(IRowReader reader)
        {
			// NULL columns are skipped, so they keep the field's current value instead of
			// resetting it. Backing fields are assigned directly, so OnPropertyValueChange is not
			// invoked while a row is loaded.
			if(!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if(!reader.IsDBNull(_.NTitle)) _NTitle = reader.GetString(_.NTitle);
			if(!reader.IsDBNull(_.NContent)) _NContent = reader.GetString(_.NContent);
			if(!reader.IsDBNull(_.NUserName)) _NUserName = reader.GetString(_.NUserName);
			if(!reader.IsDBNull(_.NUsserIp)) _NUsserIp = reader.GetString(_.NUsserIp);
			if(!reader.IsDBNull(_.NReContent)) _NReContent = reader.GetString(_.NReContent);
			// NNewId and NLanguang are read with GetInt32 into int? fields; a stored 7 gives
			// _NNewId = 7, and NULL keeps the earlier value.
			if(!reader.IsDBNull(_.NNewId)) _NNewId = reader.GetInt32(_.NNewId);
			if(!reader.IsDBNull(_.NLanguang)) _NLanguang = reader.GetInt32(_.NLanguang);
			if(!reader.IsDBNull(_.NEmail)) _NEmail = reader.GetString(_.NEmail);
			// NAddDate is the only date column, read with GetDateTime into a DateTime?.
			if(!reader.IsDBNull(_.NAddDate)) _NAddDate = reader.GetDateTime(_.NAddDate);
        }
		        /// <summary>
        /// 返回实体的哈希码
        /// </summary>
        /// <returns>哈希码</returns>
        public override int GetHashCode()
        {
            // Defers to the Entity base hash, independent of ID or any column.
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断实体是否相同
        /// </summary>
        /// <param name="obj">要比较的对象</param>
        /// <returns>是否相同</returns>
        public override bool Equals(object obj)
        {
            // A null argument returns false before GetType is reached.
            if (obj == null) return false;

            // Objects that are not a NewComment or a subclass of it, for example a BrandComment,
            // are rejected here.
            if (!typeof(NewComment).IsAssignableFrom(obj.GetType())) return false;

            // Equality depends on reference identity alone, so two copies of the same row with the
            // same ID still compare unequal.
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
            public static AllField All = new AllField<NewComment>();
            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<NewComment>("ID");
            /// <summary>
            /// NTitle
            /// </summary>
            public static Field NTitle = new Field<NewComment>("NTitle");
            /// <summary>
            /// NContent
            /// </summary>
            public static Field NContent = new Field<NewComment>("NContent");
            /// <summary>
            /// NUserName
            /// </summary>
            public static Field NUserName = new Field<NewComment>("NUserName");
            /// <summary>
            /// NUsserIp
            /// </summary>
            public static Field NUsserIp = new Field<NewComment>("NUsserIp");
            /// <summary>
            /// NReContent
            /// </summary>
            public static Field NReContent = new Field<NewComment>("NReContent");
            /// <summary>
            /// NNewId
            /// </summary>
            public static Field NNewId = new Field<NewComment>("NNewId");
            /// <summary>
            /// NLanguang
            /// </summary>
            public static Field NLanguang = new Field<NewComment>("NLanguang");
            /// <summary>
            /// NEmail
            /// </summary>
            public static Field NEmail = new Field<NewComment>("NEmail");
            /// <summary>
            /// NAddDate
            /// </summary>
            public static Field NAddDate = new Field<NewComment>("NAddDate");
        }
        #endregion
    }
}
