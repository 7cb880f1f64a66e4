/*
 * Maps the SysRegisonC table, an int ID plus one binary column, onto an Entity subclass. The
 * nested _ class names both columns, the setters report changes through them, GetFields and
 * GetValues return the two columns and their values in matching order, and SetValues fills them
 * from a row reader while skipping NULL columns.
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
	/// SysRegisonC数据实体类
	/// </summary>
	[Serializable]
	public class SysRegisonC : Entity
	{
        #region 静态方法

        /// <summary>
		/// 实例化静态操作类
		/// </summary>
		public class _
		{
			public _() { }
			
			/// <summary>
			/// 操作所有字段
			/// </summary>
			public static AllField All = new AllField<SysRegisonC>();

			/// <summary>
			/// ID(ID)
			/// </summary>
			public static MySoft.Data.Field ID = new MySoft.Data.Field<SysRegisonC>("ID");

			/// <summary>
			/// RegsionC(RegsionC)
			/// </summary>
			public static MySoft.Data.Field RegsionC = new MySoft.Data.Field<SysRegisonC>("RegsionC");

		}
		#endregion

		#region 构造函数

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public SysRegisonC() { }
		#endregion
       
		#region 静态字段
		#endregion

		#region 私有变量

		protected Int32 _ID;
		/// <summary>
		/// The binary column is kept as a byte array reference and stays null until it is assigned
		/// or loaded from a non-NULL column.
		/// </summary>
		protected byte[] _RegsionC;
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
				OnPropertyValueChange(_.ID, this._ID, value);
				this._ID = value;
			}
		}
		
		/// <summary>
		/// RegsionC
		/// </summary>
		public byte[] RegsionC
		{
			get
			{
				return _RegsionC;
			}
			set
			{
				// The setter stores the caller's array reference itself, so later edits to that
				// array's elements change this entity without reaching OnPropertyValueChange.
				OnPropertyValueChange(_.RegsionC, this._RegsionC, value);
				this._RegsionC = value;
			}
		}
		#endregion

		#region 父类方法重载

		/// <summary>
		/// 获取表名
		/// </summary>
		protected override Table GetTable()
		{
			return new Table<SysRegisonC>("SysRegisonC");
		}

		/// <summary>
		/// 获取自动增长键
		/// </summary>
		protected override Field GetIdentityField()
		{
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
			// Two columns, in the same order as the values in GetValues.
			return new Field[] {_.ID, _.RegsionC};
		}
		
		/// <summary>
		/// 获取属性值
		/// </summary>
		/// <returns>属性值数组</returns>
		protected override object[] GetValues()
		{
			return new object[] { _ID, _RegsionC};
		}
		
		/// <summary>
		/// 设置属性值
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
			// GetBytes is called only when the column is not DBNull; otherwise _RegsionC keeps its
			// current value.
			if (!reader.IsDBNull(_.RegsionC)) _RegsionC = reader.GetBytes(_.RegsionC);
		}

		/// <summary>
		/// 获取哈希值
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// 判断两个对象是否相等
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!typeof(SysRegisonC).IsAssignableFrom(obj.GetType())) return false;
			// Equality depends on this == comparison alone; the contents of RegsionC are never
			// compared.
			if (this == obj) return true;
			return false;
		}
		#endregion
	}
}
