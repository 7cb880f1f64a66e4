/*
 * Maps one row of the DownComment table onto an object derived from the MySoft.Data Entity base
 * class. The nested _ class holds one static Field per column, and those same Field objects act as
 * keys everywhere else: setters report changes through them, GetFields and GetValues hand out
 * columns and values as two position-matched arrays, and SetValues reads a row by them. ID is both
 * the identity field and the only primary key. Adding a column means editing the _ class, the
 * backing field, the property, GetFields, GetValues and SetValues together.
 */
using System;
using System.Data;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;

using MySoft.Data;

namespace GALVATRA.Model
{
	/// <summary>
	/// DownComment数据实体类
	/// </summary>
	[Serializable]
	public class DownComment : Entity
	{
        #region 静态方法

        /// <summary>
		/// 实例化静态操作类
		/// </summary>
		public class _
		{
			/// <summary>
			/// The Field members are static, so every DownComment instance shares the same ten
			/// column descriptors; an instance of _ carries no state of its own.
			/// </summary>
			public _() { }
			
			/// <summary>
			/// 操作所有字段
			/// </summary>
			public static AllField All = new AllField<DownComment>();

			/// <summary>
			/// ID(ID)
			/// </summary>
			public static MySoft.Data.Field ID = new MySoft.Data.Field<DownComment>("ID");

			/// <summary>
			/// DTitle(DTitle)
			/// </summary>
			public static MySoft.Data.Field DTitle = new MySoft.Data.Field<DownComment>("DTitle");

			/// <summary>
			/// DContent(DContent)
			/// </summary>
			public static MySoft.Data.Field DContent = new MySoft.Data.Field<DownComment>("DContent");

			/// <summary>
			/// DLanguage(DLanguage)
			/// </summary>
			public static MySoft.Data.Field DLanguage = new MySoft.Data.Field<DownComment>("DLanguage");

			/// <summary>
			/// DEmail(DEmail)
			/// </summary>
			public static MySoft.Data.Field DEmail = new MySoft.Data.Field<DownComment>("DEmail");

			/// <summary>
			/// DUserName(DUserName)
			/// </summary>
			public static MySoft.Data.Field DUserName = new MySoft.Data.Field<DownComment>("DUserName");

			/// <summary>
			/// DUserIp(DUserIp)
			/// </summary>
			public static MySoft.Data.Field DUserIp = new MySoft.Data.Field<DownComment>("DUserIp");

			/// <summary>
			/// DReContent(DReContent)
			/// </summary>
			public static MySoft.Data.Field DReContent = new MySoft.Data.Field<DownComment>("DReContent");

			/// <summary>
			/// DId(DId)
			/// </summary>
			public static MySoft.Data.Field DId = new MySoft.Data.Field<DownComment>("DId");

			/// <summary>
			/// DAddDate(DAddDate)
			/// </summary>
			public static MySoft.Data.Field DAddDate = new MySoft.Data.Field<DownComment>("DAddDate");

		}
		#endregion

		#region 构造函数

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public DownComment() { }
		#endregion
       
		#region 静态字段
		#endregion

		#region 私有变量

		/// <summary>
		/// Only _ID is a non-nullable value type, so a new entity holds 0 here until a setter or
		/// SetValues assigns it, while the strings and nullable fields start as null.
		/// </summary>
		protected Int32 _ID;
		protected String _DTitle;
		protected String _DContent;
		/// <summary>
		/// Nullable int and DateTime fields keep a database NULL distinct from 0 or
		/// DateTime.MinValue.
		/// </summary>
		protected Nullable<Int32> _DLanguage;
		protected String _DEmail;
		protected String _DUserName;
		protected String _DUserIp;
		protected String _DReContent;
		protected Nullable<Int32> _DId;
		protected Nullable<DateTime> _DAddDate;
		#endregion

		#region 属性访问器
		
		/// <summary>
		/// ID
		/// </summary>
		public Int32 ID
		{
			get
			{
				return _ID;
			}
			set
			{
				// The change is reported before the assignment so the base class still receives
				// the old value; swapping the two lines would pass the new value as both old and
				// new.
				OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			}
		}
		
		/// <summary>
		/// DTitle
		/// </summary>
		public String DTitle
		{
			get
			{
				return _DTitle;
			}
			set
			{
				// There is no equality check first, so assigning the same title again is still
				// reported as a change.
				OnPropertyValueChange(_.DTitle, this._DTitle, value);
				this._DTitle = value;
			}
		}
		
		/// <summary>
		/// DContent
		/// </summary>
		public String DContent
		{
			get
			{
				return _DContent;
			}
			set
			{
				OnPropertyValueChange(_.DContent, this._DContent, value);
				this._DContent = value;
			}
		}
		
		/// <summary>
		/// DLanguage
		/// </summary>
		public Nullable<Int32> DLanguage
		{
			get
			{
				return _DLanguage;
			}
			set
			{
				OnPropertyValueChange(_.DLanguage, this._DLanguage, value);
				this._DLanguage = value;
			}
		}
		
		/// <summary>
		/// DEmail
		/// </summary>
		public String DEmail
		{
			get
			{
				return _DEmail;
			}
			set
			{
				OnPropertyValueChange(_.DEmail, this._DEmail, value);
				this._DEmail = value;
			}
		}
		
		/// <summary>
		/// DUserName
		/// </summary>
		public String DUserName
		{
			get
			{
				return _DUserName;
			}
			set
			{
				OnPropertyValueChange(_.DUserName, this._DUserName, value);
				this._DUserName = value;
			}
		}
		
		/// <summary>
		/// DUserIp
		/// </summary>
		public String DUserIp
		{
			get
			{
				return _DUserIp;
			}
			set
			{
				OnPropertyValueChange(_.DUserIp, this._DUserIp, value);
				this._DUserIp = value;
			}
		}
		
		/// <summary>
		/// DReContent
		/// </summary>
		public String DReContent
		{
			get
			{
				return _DReContent;
			}
			set
			{
				OnPropertyValueChange(_.DReContent, this._DReContent, value);
				this._DReContent = value;
			}
		}
		
		/// <summary>
		/// DId
		/// </summary>
		public Nullable<Int32> DId
		{
			get
			{
				return _DId;
			}
			set
			{
				// DId is its own column, separate from the ID key; assigning it leaves the
				// identity field untouched.
				OnPropertyValueChange(_.DId, this._DId, value);
				this._DId = value;
			}
		}
		
		/// <summary>
		/// DAddDate
		/// </summary>
		public Nullable<DateTime> DAddDate
		{
			get
			{
				return _DAddDate;
			}
			set
			{
				OnPropertyValueChange(_.DAddDate, this._DAddDate, value);
				this._DAddDate = value;
			}
		}
		#endregion

		#region 父类方法重载

		/// <summary>
		/// 获取表名
		/// </summary>
		protected override Table GetTable()
		{
			// A new Table object naming the DownComment table is built on every call.
			return new Table<DownComment>("DownComment");
		}

		/// <summary>
		/// 获取自动增长键
		/// </summary>
		protected override Field GetIdentityField()
		{
			// The same static _.ID object is returned here and in GetPrimaryKeyFields, so identity
			// and key are one column.
			return _.ID;
		}

		/// <summary>
		/// 获取主键
		/// </summary>
		/// <returns>主键数组</returns>
		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[] {_.ID};
		}
		
		/// <summary>
		/// 获取属性名
		/// </summary>
		/// <returns>属性名数组</returns>
		protected override Field[] GetFields()
		{
			// The order here must match GetValues position for position: index 3 is DLanguage in
			// both arrays and index 9 is DAddDate.
			return new Field[] {_.ID, _.DTitle, _.DContent, _.DLanguage, _.DEmail, _.DUserName, _.DUserIp, _.DReContent, _.DId, _.DAddDate};
		}
		
		/// <summary>
		/// 获取属性值
		/// </summary>
		/// <returns>属性值数组</returns>
		protected override object[] GetValues()
		{
			// Backing fields are read directly rather than through the properties, so collecting
			// values triggers no change notification; an unset nullable field ends up as a null
			// entry.
			return new object[] { _ID, _DTitle, _DContent, _DLanguage, _DEmail, _DUserName, _DUserIp, _DReContent, _DId, _DAddDate};
		}
		
		/// <summary>
		/// 设置属性值
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			// Each column is copied only when it is not DBNull, so a NULL column leaves the field
			// as it was: 0 for _ID and null for the rest on a fresh entity.
			if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.DTitle)) _DTitle = reader.GetString(_.DTitle);
			if (!reader.IsDBNull(_.DContent)) _DContent = reader.GetString(_.DContent);
			if (!reader.IsDBNull(_.DLanguage)) _DLanguage = reader.GetInt32(_.DLanguage);
			if (!reader.IsDBNull(_.DEmail)) _DEmail = reader.GetString(_.DEmail);
			if (!reader.IsDBNull(_.DUserName)) _DUserName = reader.GetString(_.DUserName);
			if (!reader.IsDBNull(_.DUserIp)) _DUserIp = reader.GetString(_.DUserIp);
			if (!reader.IsDBNull(_.DReContent)) _DReContent = reader.GetString(_.DReContent);
			if (!reader.IsDBNull(_.DId)) _DId = reader.GetInt32(_.DId);
			if (!reader.IsDBNull(_.DAddDate)) _DAddDate = reader.GetDateTime(_.DAddDate);
		}

		/// <summary>
		/// 获取哈希值
		/// </summary>
		public override int GetHashCode()
		{
			// Hashing is left entirely to Entity; no column value is mixed in here.
			return base.GetHashCode();
		}
		
		/// <summary>
		/// 判断两个对象是否相等
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// IsAssignableFrom accepts a DownComment or any subclass of it; any other type returns
			// false before any comparison.
			if (!typeof(DownComment).IsAssignableFrom(obj.GetType())) return false;
			// Past the type check, the result rests on this == comparison alone; no column, not
			// even ID, is compared in this method.
			if (this == obj) return true;
			return false;
		}
		#endregion
	}
}
