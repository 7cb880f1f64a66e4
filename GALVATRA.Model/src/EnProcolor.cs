/*
 * Maps one row of the EnProColor table onto an object: an integer ID, a nullable integer ProId,
 * four text columns and a boolean IsDefault, built on the MySoft.Data Entity base. The nested _
 * class gives each of the seven columns a shared Field that the setters, GetFields and SetValues
 * all use. Setters pass old and new values to the base before storing, and SetValues copies
 * non-null columns straight into the backing fields. Equality is reference identity.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    [global::System.SerializableAttribute()]
    public class EnProColor : Entity
    {
        protected int _ID;
        /// <summary>
        /// Because this field is nullable, a NULL ProId stays null here instead of becoming 0.
        /// </summary>
        protected Nullable<int> _ProId;
        protected string _ColorName;
        protected string _ColorPhotoUrl;
        protected string _ColorProPhotoUrl;
        protected string _ColorProBPhotoUrl;
        /// <summary>
        /// This is a plain bool: on a new object it reads false, and a NULL IsDefault column leaves
        /// it false rather than null.
        /// </summary>
        protected bool _IsDefault;

        /// <summary>
        /// These static Field descriptors are shared by every instance; each string is the column
        /// name the reader is asked for in SetValues.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<EnProColor>();

            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<EnProColor>("ID");
            /// <summary>
            /// ProId
            /// </summary>
            public static Field ProId = new Field<EnProColor>("ProId");
            /// <summary>
            /// ColorName
            /// </summary>
            public static Field ColorName = new Field<EnProColor>("ColorName");
            /// <summary>
            /// ColorPhotoUrl
            /// </summary>
            public static Field ColorPhotoUrl = new Field<EnProColor>("ColorPhotoUrl");
            /// <summary>
            /// ColorProPhotoUrl
            /// </summary>
            public static Field ColorProPhotoUrl = new Field<EnProColor>("ColorProPhotoUrl");
            /// <summary>
            /// ColorProBPhotoUrl
            /// </summary>
            public static Field ColorProBPhotoUrl = new Field<EnProColor>("ColorProBPhotoUrl");
            /// <summary>
            /// IsDefault
            /// </summary>
            public static Field IsDefault = new Field<EnProColor>("IsDefault");
        }



        ///<summary>
        ///ID
        ///</summary>
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        ///<summary>
        ///ProId
        ///</summary>
        public Nullable<int> ProId
        {
            get
            {
                return _ProId;
            }
            set
            {
                // The base is told the old value first; the assignment after it would otherwise
                // erase what is being replaced.
                OnPropertyValueChange(_.ProId, _ProId, value);
                _ProId = value;
            }
        }
        ///<summary>
        ///ColorName
        ///</summary>
        public string ColorName
        {
            get
            {
                return _ColorName;
            }
            set
            {
                OnPropertyValueChange(_.ColorName, _ColorName, value);
                _ColorName = value;
            }
        }
        ///<summary>
        ///ColorPhotoUrl
        ///</summary>
        public string ColorPhotoUrl
        {
            get
            {
                return _ColorPhotoUrl;
            }
            set
            {
                OnPropertyValueChange(_.ColorPhotoUrl, _ColorPhotoUrl, value);
                _ColorPhotoUrl = value;
            }
        }
        ///<summary>
        ///ColorProPhotoUrl
        ///</summary>
        public string ColorProPhotoUrl
        {
            get
            {
                return _ColorProPhotoUrl;
            }
            set
            {
                OnPropertyValueChange(_.ColorProPhotoUrl, _ColorProPhotoUrl, value);
                _ColorProPhotoUrl = value;
            }
        }
        ///<summary>
        ///ColorProBPhotoUrl
        ///</summary>
        public string ColorProBPhotoUrl
        {
            get
            {
                return _ColorProBPhotoUrl;
            }
            set
            {
                OnPropertyValueChange(_.ColorProBPhotoUrl, _ColorProBPhotoUrl, value);
                _ColorProBPhotoUrl = value;
            }
        }
        ///<summary>
        ///IsDefault
        ///</summary>
        public bool IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                // IsDefault is reported like any other property, so setting it from false to true
                // passes false as the old value and true as the new one.
                OnPropertyValueChange(_.IsDefault, _IsDefault, value);
                _IsDefault = value;
            }
        }

        /// <summary>
        /// 获取当前实体对应的表元素
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<EnProColor>("EnProColor");
        }

        /// <summary>
        /// 获取标识字段
        /// </summary>
        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        /// <summary>
        /// 获取主键字段组
        /// </summary>
        protected override Field[] GetPrimaryKeyFields()
        {
            // ID is both the identity field and the single primary key column.
            return new Field[] { _.ID };
        }

        /// <summary>
        /// 获取字段组
        /// </summary>
        protected override Field[] GetFields()
        {
            // Seven entries in the same order as GetValues; the two arrays are matched index by
            // index.
            return new Field[] { 
                _.ID,
                _.ProId,
                _.ColorName,
                _.ColorPhotoUrl,
                _.ColorProPhotoUrl,
                _.ColorProBPhotoUrl,
                _.IsDefault
            };
        }

        /// <summary>
        /// 获取值组
        /// </summary>
        protected override object[] GetValues()
        {
            // _ProId boxes to null when it has no value, while _IsDefault always boxes to true or
            // false.
            return new object[] {
                _ID,
                _ProId,
                _ColorName,
                _ColorPhotoUrl,
                _ColorProPhotoUrl,
                _ColorProBPhotoUrl,
                _IsDefault
            };
        }

        /// <summary>
        /// 赋值
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            // A column is read only when it is not DBNull; otherwise the field keeps its current
            // value. The writes go to the backing fields, so loading makes no
            // OnPropertyValueChange calls.
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.ProId))
                _ProId = reader.GetInt32(_.ProId);
            if (!reader.IsDBNull(_.ColorName))
                _ColorName = reader.GetString(_.ColorName);
            if (!reader.IsDBNull(_.ColorPhotoUrl))
                _ColorPhotoUrl = reader.GetString(_.ColorPhotoUrl);
            if (!reader.IsDBNull(_.ColorProPhotoUrl))
                _ColorProPhotoUrl = reader.GetString(_.ColorProPhotoUrl);
            if (!reader.IsDBNull(_.ColorProBPhotoUrl))
                _ColorProBPhotoUrl = reader.GetString(_.ColorProBPhotoUrl);
            // GetBoolean is used because IsDefault is the only bool column here.
            if (!reader.IsDBNull(_.IsDefault))
                _IsDefault = reader.GetBoolean(_.IsDefault);
        }

        /// <summary>
        /// 返回该对象的哈希码
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is left to the base; Equals below compares references only.
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断对象是否等效
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            // Null and objects that are neither EnProColor nor a subclass return false before the
            // reference test.
            if (!(typeof(EnProColor).IsAssignableFrom(obj.GetType())))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Any other instance, even one loaded from the same row, is unequal.
            return false;
        }
    }
}
