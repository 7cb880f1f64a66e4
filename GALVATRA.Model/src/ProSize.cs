/*
 * Maps a row of the ProSize table onto an entity holding an identity, an optional ProId, a default
 * flag and a size text. Setters notify the Entity base of each change before storing the new
 * value. The base reads the table, key and column lists from the overrides, pairs GetFields with
 * GetValues by position when writing, and calls SetValues to load a row. The nested _ class
 * supplies the static Field descriptors used throughout.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	/// <summary>
	/// ProSize数据实体
	/// </summary>
	[Serializable]
	public class ProSize : Entity
	{
		#region Model
        /// <summary>
        /// SetValues assigns these fields directly, so loading a row raises no change
        /// notifications.
        /// </summary>
        protected int _ID;
        protected int? _ProId;
        protected bool _IsDefault;
        protected string _Size;		
		
		public int ID
		{
			// Notifying first lets the base compare the stored value with the incoming one.
			set{ OnPropertyValueChange(_.ID,this._ID,value);this._ID=value;}
			get{return _ID;}
		}
		public int? ProId
		{
			set{ OnPropertyValueChange(_.ProId,this._ProId,value);this._ProId=value;}
			get{return _ProId;}
		}
		public bool IsDefault
		{
			set{ OnPropertyValueChange(_.IsDefault,this._IsDefault,value);this._IsDefault=value;}
			get{return _IsDefault;}
		}
		public string Size
		{
			set{ OnPropertyValueChange(_.Size,this._Size,value);this._Size=value;}
			get{return _Size;}
		}
		
		#endregion
				
		#region Method
		protected override Table GetTable()
		{
			return new Table<ProSize>("ProSize");
		}
		
		protected override Field GetIdentityField()
		{
			return _.ID;
		}
		
        /// <summary>
        /// 获取当前实体的主键字段列表
        /// </summary>
		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[] { 
				_.ID
			};
		}
		
		/// <summary>
		/// 获取当前实体的字段列表
		/// </summary>
		protected override Field[] GetFields()
		{
			// Position matters: each column here pairs with the value at the same index in
			// GetValues, so four columns need four values in the same order.
			return new Field[] { 
				_.ID,
				_.ProId,
				_.IsDefault,
				_.Size
			};
		}

        /// <summary>
        /// 获取当前实体的值列表
        /// </summary>
		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_ProId,
				_IsDefault,
				_Size
			};
		}
		
		/// <summary>
		/// 设置当前实体的值
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
            // Columns that are null are skipped rather than cleared, so the field keeps whatever
            // value it held before the read.
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.ProId)) _ProId = reader.GetInt32(_.ProId);
            if (!reader.IsDBNull(_.IsDefault)) _IsDefault = reader.GetBoolean(_.IsDefault);
            if (!reader.IsDBNull(_.Size)) _Size = reader.GetString(_.Size);
		}
		
        /// <summary>
        /// 获取当前对象的哈希编码
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 比较两个对象是否相等
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // A non-null object of another type returns false; a ProSize or subclass returns true
            // only if the == comparison with this succeeds.
            if (typeof(ProSize).IsAssignableFrom(obj.GetType()))
            {
                //比较对象是否相等，如果相等返回true
                if (this == obj) return true;
            }

            return false;
        }

        #endregion
                
        #region _Field Class
        /// <summary>
        /// 字段信息
        /// </summary>
        public class _
        {
            /// <summary>
            /// 全部字段
            /// </summary>
            public static AllField All = new AllField<ProSize>();

            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<ProSize>("ID");
            /// <summary>
            /// ProId
            /// </summary>
            public static Field ProId = new Field<ProSize>("ProId");
            /// <summary>
            /// IsDefault
            /// </summary>
            public static Field IsDefault = new Field<ProSize>("IsDefault");
            /// <summary>
            /// Size
            /// </summary>
            public static Field Size = new Field<ProSize>("Size");
		}
		#endregion
	}
}
