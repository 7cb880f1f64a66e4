/*
 * Maps one row of the Photo table to an object with an int ID, four strings and a nullable
 * AddDate. Setters report the column, the old value and the new value to OnPropertyValueChange
 * before they store the value, while SetValues loads the fields from a row reader directly. The
 * nested _ class gives one static Field per column, and these are used by the setters, by loading,
 * by GetFields and as the identity and primary key.
 */
using System;

namespace GALVATRA.Model
{
	/// <summary>
	/// Photo 实体类
	/// </summary>
	[System.Serializable]
	public class Photo : MySoft.Data.Entity
	{
		/// <summary>
		/// _AddDate is nullable, so a missing date stays null instead of taking default(DateTime).
		/// The strings default to null and _ID defaults to 0.
		/// </summary>
		protected int _ID;
		protected string _PhotoName;
		protected string _PhotoDescp;
		protected string _PhotoPath;
		protected string _PhotoUrl;
		protected Nullable<DateTime> _AddDate;

		/// <summary>
		/// ID
		/// </summary>
		public int ID 
		{ 
			get { return _ID; } 
			set
			{
				// Passes the old _ID before overwriting it. All six setters keep this order.
				base.OnPropertyValueChange(_.ID , _ID , value);
				_ID = value;
			}
		}

		/// <summary>
		/// PhotoName
		/// </summary>
		public string PhotoName 
		{ 
			get { return _PhotoName; } 
			set
			{
				base.OnPropertyValueChange(_.PhotoName , _PhotoName , value);
				_PhotoName = value;
			}
		}

		/// <summary>
		/// PhotoDescp
		/// </summary>
		public string PhotoDescp 
		{ 
			get { return _PhotoDescp; } 
			set
			{
				base.OnPropertyValueChange(_.PhotoDescp , _PhotoDescp , value);
				_PhotoDescp = value;
			}
		}

		/// <summary>
		/// PhotoPath
		/// </summary>
		public string PhotoPath 
		{ 
			get { return _PhotoPath; } 
			set
			{
				base.OnPropertyValueChange(_.PhotoPath , _PhotoPath , value);
				_PhotoPath = value;
			}
		}

		/// <summary>
		/// PhotoUrl
		/// </summary>
		public string PhotoUrl 
		{ 
			get { return _PhotoUrl; } 
			set
			{
				base.OnPropertyValueChange(_.PhotoUrl , _PhotoUrl , value);
				_PhotoUrl = value;
			}
		}

		/// <summary>
		/// AddDate
		/// </summary>
		public Nullable<DateTime> AddDate 
		{ 
			get { return _AddDate; } 
			set
			{
				// A null AddDate is passed through and stored as it is, and no current time is
				// filled in here.
				base.OnPropertyValueChange(_.AddDate , _AddDate , value);
				_AddDate = value;
			}
		}

		#region GetTable,GetFields,GetValues,SetValues

		/// <summary>
		/// 获取对应的数据表
		/// </summary>
		protected override MySoft.Data.Table GetTable()
		{
			// The table name matches the class name used for every Field in _.
			return new MySoft.Data.Table<Photo>("Photo");
		}

		/// <summary>
		/// 获取自增字段
		/// </summary>
		protected override MySoft.Data.Field GetIdentityField()
		{
			// ID is both the identity field and the single primary key field returned below.
			return _.ID ;
		}

		/// <summary>
		/// 获取对应的主键字段
		/// </summary>
		protected override MySoft.Data.Field[] GetPrimaryKeyFields()
		{
			return new MySoft.Data.Field[] { _.ID };
		}

		/// <summary>
		/// 获取对应的字段
		/// </summary>
		protected override MySoft.Data.Field[] GetFields()
		{
			 // Six fields in the same order as GetValues, with index 0 as ID and index 5 as
			 // AddDate.
			 return new  MySoft.Data.Field[] {
				 _.ID , _.PhotoName , _.PhotoDescp , _.PhotoPath , _.PhotoUrl , _.AddDate};
		}

		/// <summary>
		/// 获取对应的值
		/// </summary>
		protected override object[] GetValues()
		{
			// Returns the backing fields, so an unset AddDate sits in slot 5 as null.
			return new object[] { 
				_ID,
				_PhotoName,
				_PhotoDescp,
				_PhotoPath,
				_PhotoUrl,
				_AddDate};
		}

		/// <summary>
		/// 设置取出的值
		/// </summary>
		/// <param name="reader"></param>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			// Skips DB NULL columns so their fields keep their current values. AddDate is read
			// with GetDateTime, so that column has to be readable as a date. Loading bypasses the
			// change call.
			if(!reader.IsDBNull(_.ID))  _ID = reader.GetInt32(_.ID);
			if(!reader.IsDBNull(_.PhotoName))  _PhotoName = reader.GetString(_.PhotoName);
			if(!reader.IsDBNull(_.PhotoDescp))  _PhotoDescp = reader.GetString(_.PhotoDescp);
			if(!reader.IsDBNull(_.PhotoPath))  _PhotoPath = reader.GetString(_.PhotoPath);
			if(!reader.IsDBNull(_.PhotoUrl))  _PhotoUrl = reader.GetString(_.PhotoUrl);
			if(!reader.IsDBNull(_.AddDate))  _AddDate = reader.GetDateTime(_.AddDate);
		}
		#endregion GetTable,GetFields,GetValues,SetValues

		#region 重写GetHashCode,Equals方法,判断对象是否相等
		/// <summary>
		/// 重写GetHashCode,防止作为Hashtable的key时出错
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashing is left to the base class, while Equals below is reference-only.
			return base.GetHashCode();
		}

		/// <summary>
		/// 重写Equals方法,判断对象是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Only the same instance is equal, so a second Photo loaded with the same ID returns
			// false.
			if (obj == null) return false;
			if (!typeof(Photo).IsAssignableFrom(obj.GetType()))
				return false;
			if ((object)this == obj) return true;
			return false;
		}
		#endregion 重写GetHashCode,Equals方法,判断对象是否相等

		#region _ class
		/// <summary>
		/// 字段定义,用于构造查询条件和排序
		/// </summary>
		public class _
		{
			/// <summary>
			/// 全部字段 
			/// </summary>
			public static MySoft.Data.AllField All = new MySoft.Data.AllField<Photo>();

			/// <summary>
			/// ID 
			/// </summary>
			public static MySoft.Data.Field ID = new MySoft.Data.Field<Photo>("ID");

			/// <summary>
			/// PhotoName 
			/// </summary>
			public static MySoft.Data.Field PhotoName = new MySoft.Data.Field<Photo>("PhotoName");

			/// <summary>
			/// PhotoDescp 
			/// </summary>
			public static MySoft.Data.Field PhotoDescp = new MySoft.Data.Field<Photo>("PhotoDescp");

			/// <summary>
			/// PhotoPath 
			/// </summary>
			public static MySoft.Data.Field PhotoPath = new MySoft.Data.Field<Photo>("PhotoPath");

			/// <summary>
			/// PhotoUrl 
			/// </summary>
			public static MySoft.Data.Field PhotoUrl = new MySoft.Data.Field<Photo>("PhotoUrl");

			/// <summary>
			/// AddDate 
			/// </summary>
			public static MySoft.Data.Field AddDate = new MySoft.Data.Field<Photo>("AddDate");

		}
		#endregion _ class
	}
}
