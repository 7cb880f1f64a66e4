/*
 * Maps one row of the OtherClass table to an object with ten columns, running from the int ID to
 * the string ClassPath. Each property setter reports the column, the old value and the new value
 * to the base class's OnPropertyValueChange before it stores the value. SetValues fills the fields
 * straight from a row reader and skips that call. The nested _ class holds one static Field per
 * column, and these same objects name the columns in the setters, in SetValues, in GetFields and
 * as the identity and key field. GetFields and GetValues return parallel arrays in one column
 * order.
 */
using System;

namespace GALVATRA.Model
{
	/// <summary>
	/// OtherClass 实体类
	/// </summary>
	[System.Serializable]
	public class OtherClass : MySoft.Data.Entity
	{
		/// <summary>
		/// Backing fields for the column values. The nullable ints stay null until they are set or
		/// read from a non-NULL column, and _ID starts at 0.
		/// </summary>
		protected int _ID;
		protected string _ClassName;
		protected Nullable<int> _ClassParentId;
		protected Nullable<int> _ClassOrder;
		protected Nullable<int> _ClassChildCount;
		protected Nullable<int> _ClassLeaf;
		protected string _ClassKey;
		protected string _ClassDescp;
		protected string _ClassTpath;
		protected string _ClassPath;

		/// <summary>
		/// ID
		/// </summary>
		public int ID 
		{ 
			get { return _ID; } 
			set
			{
				// The call comes before the assignment, so _ID still holds the old value when it
				// is passed. Every other setter keeps the same order.
				base.OnPropertyValueChange(_.ID , _ID , value);
				_ID = value;
			}
		}

		/// <summary>
		/// ClassName
		/// </summary>
		public string ClassName 
		{ 
			get { return _ClassName; } 
			set
			{
				base.OnPropertyValueChange(_.ClassName , _ClassName , value);
				_ClassName = value;
			}
		}

		/// <summary>父栏目ID，即 ClassParentId</summary>
		public int? ParentID { get { return ClassParentId; } }

		/// <summary>
		/// ClassParentId
		/// </summary>
		public Nullable<int> ClassParentId 
		{ 
			get { return _ClassParentId; } 
			set
			{
				// ParentID has no setter, so changes to the parent go only through here and always
				// pass through the change call.
				base.OnPropertyValueChange(_.ClassParentId , _ClassParentId , value);
				_ClassParentId = value;
			}
		}

		/// <summary>
		/// ClassOrder
		/// </summary>
		public Nullable<int> ClassOrder 
		{ 
			get { return _ClassOrder; } 
			set
			{
				base.OnPropertyValueChange(_.ClassOrder , _ClassOrder , value);
				_ClassOrder = value;
			}
		}

		/// <summary>
		/// ClassChildCount
		/// </summary>
		public Nullable<int> ClassChildCount 
		{ 
			get { return _ClassChildCount; } 
			set
			{
				base.OnPropertyValueChange(_.ClassChildCount , _ClassChildCount , value);
				_ClassChildCount = value;
			}
		}

		/// <summary>
		/// ClassLeaf
		/// </summary>
		public Nullable<int> ClassLeaf 
		{ 
			get { return _ClassLeaf; } 
			set
			{
				base.OnPropertyValueChange(_.ClassLeaf , _ClassLeaf , value);
				_ClassLeaf = value;
			}
		}

		/// <summary>
		/// ClassKey
		/// </summary>
		public string ClassKey 
		{ 
			get { return _ClassKey; } 
			set
			{
				base.OnPropertyValueChange(_.ClassKey , _ClassKey , value);
				_ClassKey = value;
			}
		}

		/// <summary>
		/// ClassDescp
		/// </summary>
		public string ClassDescp 
		{ 
			get { return _ClassDescp; } 
			set
			{
				base.OnPropertyValueChange(_.ClassDescp , _ClassDescp , value);
				_ClassDescp = value;
			}
		}

		/// <summary>
		/// ClassTpath
		/// </summary>
		public string ClassTpath 
		{ 
			get { return _ClassTpath; } 
			set
			{
				base.OnPropertyValueChange(_.ClassTpath , _ClassTpath , value);
				_ClassTpath = value;
			}
		}

		/// <summary>
		/// ClassPath
		/// </summary>
		public string ClassPath 
		{ 
			get { return _ClassPath; } 
			set
			{
				base.OnPropertyValueChange(_.ClassPath , _ClassPath , value);
				_ClassPath = value;
			}
		}

		#region GetTable,GetFields,GetValues,SetValues

		/// <summary>
		/// 获取对应的数据表
		/// </summary>
		protected override MySoft.Data.Table GetTable()
		{
			// The table name is the same string as the class name, and every Field in _ is built
			// against OtherClass as well.
			return new MySoft.Data.Table<OtherClass>("OtherClass");
		}

		/// <summary>
		/// 获取自增字段
		/// </summary>
		protected override MySoft.Data.Field GetIdentityField()
		{
			// ID serves as both the identity field and the only primary key field returned below.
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
			 // Column order here matches GetValues index by index: index 0 is ID, 2 is
			 // ClassParentId and 9 is ClassPath.
			 return new  MySoft.Data.Field[] {
				 _.ID , _.ClassName , _.ClassParentId , _.ClassOrder , _.ClassChildCount , _.ClassLeaf , _.ClassKey , _.ClassDescp , _.ClassTpath , _.ClassPath};
		}

		/// <summary>
		/// 获取对应的值
		/// </summary>
		protected override object[] GetValues()
		{
			// Returns the backing fields rather than the properties, so a nullable column with no
			// value appears as null in its slot.
			return new object[] { 
				_ID,
				_ClassName,
				_ClassParentId,
				_ClassOrder,
				_ClassChildCount,
				_ClassLeaf,
				_ClassKey,
				_ClassDescp,
				_ClassTpath,
				_ClassPath};
		}

		/// <summary>
		/// 设置取出的值
		/// </summary>
		/// <param name="reader"></param>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			// Each column is read only when it is not DB NULL. A NULL leaves the field as it was,
			// so on a fresh object a NULL ClassOrder stays null and a NULL ID stays 0. Fields are
			// assigned directly, so loading raises no change call.
			if(!reader.IsDBNull(_.ID))  _ID = reader.GetInt32(_.ID);
			if(!reader.IsDBNull(_.ClassName))  _ClassName = reader.GetString(_.ClassName);
			if(!reader.IsDBNull(_.ClassParentId))  _ClassParentId = reader.GetInt32(_.ClassParentId);
			if(!reader.IsDBNull(_.ClassOrder))  _ClassOrder = reader.GetInt32(_.ClassOrder);
			if(!reader.IsDBNull(_.ClassChildCount))  _ClassChildCount = reader.GetInt32(_.ClassChildCount);
			if(!reader.IsDBNull(_.ClassLeaf))  _ClassLeaf = reader.GetInt32(_.ClassLeaf);
			if(!reader.IsDBNull(_.ClassKey))  _ClassKey = reader.GetString(_.ClassKey);
			if(!reader.IsDBNull(_.ClassDescp))  _ClassDescp = reader.GetString(_.ClassDescp);
			if(!reader.IsDBNull(_.ClassTpath))  _ClassTpath = reader.GetString(_.ClassTpath);
			if(!reader.IsDBNull(_.ClassPath))  _ClassPath = reader.GetString(_.ClassPath);
		}
		#endregion GetTable,GetFields,GetValues,SetValues

		#region 重写GetHashCode,Equals方法,判断对象是否相等
		/// <summary>
		/// 重写GetHashCode,防止作为Hashtable的key时出错
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Hashing is left to the base class, while Equals below compares by reference only.
			return base.GetHashCode();
		}

		/// <summary>
		/// 重写Equals方法,判断对象是否相等
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Equality is reference identity. Two distinct OtherClass instances with the same ID
			// return false, and so does a subclass instance unless it is this very object.
			if (obj == null) return false;
			if (!typeof(OtherClass).IsAssignableFrom(obj.GetType()))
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
			public static MySoft.Data.AllField All = new MySoft.Data.AllField<OtherClass>();

			/// <summary>
			/// ID 
			/// </summary>
			public static MySoft.Data.Field ID = new MySoft.Data.Field<OtherClass>("ID");

			/// <summary>
			/// ClassName 
			/// </summary>
			public static MySoft.Data.Field ClassName = new MySoft.Data.Field<OtherClass>("ClassName");

			/// <summary>
			/// ClassParentId 
			/// </summary>
			public static MySoft.Data.Field ClassParentId = new MySoft.Data.Field<OtherClass>("ClassParentId");

			/// <summary>
			/// ClassOrder 
			/// </summary>
			public static MySoft.Data.Field ClassOrder = new MySoft.Data.Field<OtherClass>("ClassOrder");

			/// <summary>
			/// ClassChildCount 
			/// </summary>
			public static MySoft.Data.Field ClassChildCount = new MySoft.Data.Field<OtherClass>("ClassChildCount");

			/// <summary>
			/// ClassLeaf 
			/// </summary>
			public static MySoft.Data.Field ClassLeaf = new MySoft.Data.Field<OtherClass>("ClassLeaf");

			/// <summary>
			/// ClassKey 
			/// </summary>
			public static MySoft.Data.Field ClassKey = new MySoft.Data.Field<OtherClass>("ClassKey");

			/// <summary>
			/// ClassDescp 
			/// </summary>
			public static MySoft.Data.Field ClassDescp = new MySoft.Data.Field<OtherClass>("ClassDescp");

			/// <summary>
			/// ClassTpath 
			/// </summary>
			public static MySoft.Data.Field ClassTpath = new MySoft.Data.Field<OtherClass>("ClassTpath");

			/// <summary>
			/// ClassPath 
			/// </summary>
			public static MySoft.Data.Field ClassPath = new MySoft.Data.Field<OtherClass>("ClassPath");

		}
		#endregion _ class
	}
}
