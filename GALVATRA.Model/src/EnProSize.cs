/*
 * Maps a row of the EnProSize table onto an entity with an identity, an optional ProId, a default
 * flag and a size text. Property setters report each change to the Entity base before storing it.
 * GetFields and GetValues give the base matching column and value lists, and SetValues fills the
 * fields from a row reader. The nested _ class holds the shared Field descriptors that every
 * method here refers to.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	/// <summary>
	/// EnProSize数据实体
	/// </summary>
	[Serializable]
	public class EnProSize : Entity
	{
		#region Model
        /// <summary>
        /// Backing fields are written directly by SetValues, which bypasses the change notification
        /// the setters make.
        /// </summary>
        protected int _ID;
        protected int? _ProId;
        protected bool _IsDefault;
        protected string _Size;		
		
		public int ID
		{
			// The old value is passed before assignment, so the base receives both the previous
			// and the new value.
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
			return new Table<EnProSize>("EnProSize");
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
			// Values follow the same order as GetFields, so index 2 of both arrays pairs IsDefault
			// with _IsDefault; reordering one array without the other pairs columns with the wrong
			// values.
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
            // A null column leaves the field as it was, so on a fresh instance a null ProId stays
            // null and a null IsDefault stays false.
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

            // Gives true only when obj is an EnProSize or subclass and the == test against this
            // holds; every other case falls through to false.
            if (typeof(EnProSize).IsAssignableFrom(obj.GetType()))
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
            public static AllField All = new AllField<EnProSize>();

            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<EnProSize>("ID");
            /// <summary>
            /// ProId
            /// </summary>
            public static Field ProId = new Field<EnProSize>("ProId");
            /// <summary>
            /// IsDefault
            /// </summary>
            public static Field IsDefault = new Field<EnProSize>("IsDefault");
            /// <summary>
            /// Size
            /// </summary>
            public static Field Size = new Field<EnProSize>("Size");
		}
		#endregion
	}
}
