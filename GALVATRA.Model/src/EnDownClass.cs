/*
 * Maps one row of the EnDownClass table onto an Entity subclass with ten columns: an int key, five
 * strings and four nullable ints. Static Field descriptors in the nested _ class name each column
 * and are reused as keys by the setters, by GetFields and by SetValues. A setter first reports old
 * and new values to OnPropertyValueChange, then stores the new value. GetFields and GetValues
 * return parallel arrays in one fixed column order, and SetValues fills the backing fields from a
 * row reader while skipping NULL columns. Any new column has to be added in all of these places in
 * the same position.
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
	/// EnDownClass数据实体类
	/// </summary>
	[Serializable]
	public class EnDownClass : Entity
	{
        #region 静态方法

        /// <summary>
		/// 实例化静态操作类
		/// </summary>
		public class _
		{
			/// <summary>
			/// An instance of _ holds nothing; all column descriptors are static and shared by
			/// every EnDownClass.
			/// </summary>
			public _() { }
			
			/// <summary>
			/// 操作所有字段
			/// </summary>
			public static AllField All = new AllField<EnDownClass>();

			/// <summary>
			/// ID(ID)
			/// </summary>
			public static MySoft.Data.Field ID = new MySoft.Data.Field<EnDownClass>("ID");

			/// <summary>
			/// EnClassName(EnClassName)
			/// </summary>
			public static MySoft.Data.Field EnClassName = new MySoft.Data.Field<EnDownClass>("EnClassName");

			/// <summary>
			/// EnClassParentId(EnClassParentId)
			/// </summary>
			public static MySoft.Data.Field EnClassParentId = new MySoft.Data.Field<EnDownClass>("EnClassParentId");

			/// <summary>
			/// EnClassOrder(EnClassOrder)
			/// </summary>
			public static MySoft.Data.Field EnClassOrder = new MySoft.Data.Field<EnDownClass>("EnClassOrder");

			/// <summary>
			/// EnClassChildCount(EnClassChildCount)
			/// </summary>
			public static MySoft.Data.Field EnClassChildCount = new MySoft.Data.Field<EnDownClass>("EnClassChildCount");

			/// <summary>
			/// EnClassLeaf(EnClassLeaf)
			/// </summary>
			public static MySoft.Data.Field EnClassLeaf = new MySoft.Data.Field<EnDownClass>("EnClassLeaf");

			/// <summary>
			/// EnClassKey(EnClassKey)
			/// </summary>
			public static MySoft.Data.Field EnClassKey = new MySoft.Data.Field<EnDownClass>("EnClassKey");

			/// <summary>
			/// EnClassDescp(EnClassDescp)
			/// </summary>
			public static MySoft.Data.Field EnClassDescp = new MySoft.Data.Field<EnDownClass>("EnClassDescp");

			/// <summary>
			/// EnClassTpath(EnClassTpath)
			/// </summary>
			public static MySoft.Data.Field EnClassTpath = new MySoft.Data.Field<EnDownClass>("EnClassTpath");

			/// <summary>
			/// EnClassPath(EnClassPath)
			/// </summary>
			public static MySoft.Data.Field EnClassPath = new MySoft.Data.Field<EnDownClass>("EnClassPath");

		}
		#endregion

		#region 构造函数

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public EnDownClass() { }
		#endregion
       
		#region 静态字段
		#endregion

		#region 私有变量

		/// <summary>
		/// _ID is the lone non-nullable value field and defaults to 0, so an entity that has not
		/// been loaded or assigned reports ID 0.
		/// </summary>
		protected Int32 _ID;
		protected String _EnClassName;
		/// <summary>
		/// EnClassParentId, EnClassOrder, EnClassChildCount and EnClassLeaf are nullable, so a NULL
		/// in the database stays null here instead of becoming 0.
		/// </summary>
		protected Nullable<Int32> _EnClassParentId;
		protected Nullable<Int32> _EnClassOrder;
		protected Nullable<Int32> _EnClassChildCount;
		protected Nullable<Int32> _EnClassLeaf;
		protected String _EnClassKey;
		protected String _EnClassDescp;
		protected String _EnClassTpath;
		protected String _EnClassPath;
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
				// Reporting happens before the field is overwritten; after the assignment the old
				// ID could no longer be passed along.
				OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			}
		}
		
		/// <summary>
		/// EnClassName
		/// </summary>
		public String EnClassName
		{
			get
			{
				return _EnClassName;
			}
			set
			{
				OnPropertyValueChange(_.EnClassName, this._EnClassName, value);
				this._EnClassName = value;
			}
		}
		
		/// <summary>
		/// EnClassParentId
		/// </summary>
		public Nullable<Int32> EnClassParentId
		{
			get
			{
				return _EnClassParentId;
			}
			set
			{
				// Assigning null is accepted and reported like any other value; nothing in this
				// class checks that the parent ID refers to an existing row.
				OnPropertyValueChange(_.EnClassParentId, this._EnClassParentId, value);
				this._EnClassParentId = value;
			}
		}
		
		/// <summary>
		/// EnClassOrder
		/// </summary>
		public Nullable<Int32> EnClassOrder
		{
			get
			{
				return _EnClassOrder;
			}
			set
			{
				OnPropertyValueChange(_.EnClassOrder, this._EnClassOrder, value);
				this._EnClassOrder = value;
			}
		}
		
		/// <summary>
		/// EnClassChildCount
		/// </summary>
		public Nullable<Int32> EnClassChildCount
		{
			get
			{
				return _EnClassChildCount;
			}
			set
			{
				// The child count is stored exactly as assigned; no code here derives it from
				// other rows or keeps it in step with them.
				OnPropertyValueChange(_.EnClassChildCount, this._EnClassChildCount, value);
				this._EnClassChildCount = value;
			}
		}
		
		/// <summary>
		/// EnClassLeaf
		/// </summary>
		public Nullable<Int32> EnClassLeaf
		{
			get
			{
				return _EnClassLeaf;
			}
			set
			{
				OnPropertyValueChange(_.EnClassLeaf, this._EnClassLeaf, value);
				this._EnClassLeaf = value;
			}
		}
		
		/// <summary>
		/// EnClassKey
		/// </summary>
		public String EnClassKey
		{
			get
			{
				return _EnClassKey;
			}
			set
			{
				OnPropertyValueChange(_.EnClassKey, this._EnClassKey, value);
				this._EnClassKey = value;
			}
		}
		
		/// <summary>
		/// EnClassDescp
		/// </summary>
		public String EnClassDescp
		{
			get
			{
				return _EnClassDescp;
			}
			set
			{
				OnPropertyValueChange(_.EnClassDescp, this._EnClassDescp, value);
				this._EnClassDescp = value;
			}
		}
		
		/// <summary>
		/// EnClassTpath
		/// </summary>
		public String EnClassTpath
		{
			get
			{
				return _EnClassTpath;
			}
			set
			{
				OnPropertyValueChange(_.EnClassTpath, this._EnClassTpath, value);
				this._EnClassTpath = value;
			}
		}
		
		/// <summary>
		/// EnClassPath
		/// </summary>
		public String EnClassPath
		{
			get
			{
				return _EnClassPath;
			}
			set
			{
				OnPropertyValueChange(_.EnClassPath, this._EnClassPath, value);
				this._EnClassPath = value;
			}
		}
		#endregion

		#region 父类方法重载

		/// <summary>
		/// 获取表名
		/// </summary>
		protected override Table GetTable()
		{
			// Each call constructs a fresh Table object naming EnDownClass.
			return new Table<EnDownClass>("EnDownClass");
		}

		/// <summary>
		/// 获取自动增长键
		/// </summary>
		protected override Field GetIdentityField()
		{
			// ID serves as the identity field, and GetPrimaryKeyFields returns the same static
			// object as the sole key.
			return _.ID;
		}

		/// <summary>
		/// 获取主键
		/// </summary>
		/// <returns>主键数组</returns>
		protected override Field[] GetPrimaryKeyFields()
		{
			// A single-element array: ID is the only key column.
			return new Field[] {_.ID};
		}
		
		/// <summary>
		/// 获取属性名
		/// </summary>
		/// <returns>属性名数组</returns>
		protected override Field[] GetFields()
		{
			// These ten entries line up index by index with GetValues, so index 2 is
			// EnClassParentId in both and index 9 is EnClassPath.
			return new Field[] {_.ID, _.EnClassName, _.EnClassParentId, _.EnClassOrder, _.EnClassChildCount, _.EnClassLeaf, _.EnClassKey, _.EnClassDescp, _.EnClassTpath, _.EnClassPath};
		}
		
		/// <summary>
		/// 获取属性值
		/// </summary>
		/// <returns>属性值数组</returns>
		protected override object[] GetValues()
		{
			// Values come straight from the backing fields, so no change notification fires; a
			// null nullable int becomes a null entry when boxed.
			return new object[] { _ID, _EnClassName, _EnClassParentId, _EnClassOrder, _EnClassChildCount, _EnClassLeaf, _EnClassKey, _EnClassDescp, _EnClassTpath, _EnClassPath};
		}
		
		/// <summary>
		/// 设置属性值
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			// Every column is guarded by IsDBNull, so a NULL column never overwrites the current
			// field value.
			if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.EnClassName)) _EnClassName = reader.GetString(_.EnClassName);
			// GetInt32 returns a plain int, which converts implicitly into the nullable field.
			if (!reader.IsDBNull(_.EnClassParentId)) _EnClassParentId = reader.GetInt32(_.EnClassParentId);
			if (!reader.IsDBNull(_.EnClassOrder)) _EnClassOrder = reader.GetInt32(_.EnClassOrder);
			if (!reader.IsDBNull(_.EnClassChildCount)) _EnClassChildCount = reader.GetInt32(_.EnClassChildCount);
			if (!reader.IsDBNull(_.EnClassLeaf)) _EnClassLeaf = reader.GetInt32(_.EnClassLeaf);
			if (!reader.IsDBNull(_.EnClassKey)) _EnClassKey = reader.GetString(_.EnClassKey);
			if (!reader.IsDBNull(_.EnClassDescp)) _EnClassDescp = reader.GetString(_.EnClassDescp);
			if (!reader.IsDBNull(_.EnClassTpath)) _EnClassTpath = reader.GetString(_.EnClassTpath);
			if (!reader.IsDBNull(_.EnClassPath)) _EnClassPath = reader.GetString(_.EnClassPath);
		}

		/// <summary>
		/// 获取哈希值
		/// </summary>
		public override int GetHashCode()
		{
			// Defers entirely to Entity; the column values play no part in the hash here.
			return base.GetHashCode();
		}
		
		/// <summary>
		/// 判断两个对象是否相等
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null argument is never equal.
			if (obj == null) return false;
			// An EnDownClass or a subclass of it passes this check; objects of any other type fail
			// here.
			if (!typeof(EnDownClass).IsAssignableFrom(obj.GetType())) return false;
			// Equality comes down to this == comparison; two separate objects carrying identical
			// columns are not compared field by field.
			if (this == obj) return true;
			return false;
		}
		#endregion
	}
}
