/*
 * Maps one row of the VideoClass table onto an object with an integer ID, four nullable integer
 * columns and six text columns, the last being PhotoUrl, built on the MySoft.Data Entity base. The
 * nested _ class holds a shared Field for each of the eleven columns, and the properties, column
 * list and SetValues all go through it. Setters hand the old and new value to the base before
 * storing, while SetValues writes the backing fields straight from a row reader, column by column.
 * GetTable names the table, ID is the identity and sole key, and Equals holds only for the same
 * instance.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    [global::System.SerializableAttribute()]
    public class VideoClass : Entity
    {
        /// <summary>
        /// The backing fields are protected, so a subclass that writes them directly makes no
        /// OnPropertyValueChange call.
        /// </summary>
        protected int _ID;
        protected string _ClassName;
        /// <summary>
        /// The four Nullable&lt;int&gt; fields start as null, and a NULL column in the row keeps
        /// them null rather than 0.
        /// </summary>
        protected Nullable<int> _ClassParentId;
        protected Nullable<int> _ClassOrder;
        protected Nullable<int> _ClassChildCount;
        protected Nullable<int> _ClassLeaf;
        protected string _ClassKey;
        protected string _ClassDescp;
        protected string _ClassTpath;
        protected string _ClassPath;
        /// <summary>
        /// PhotoUrl sits last in every list below, after ClassPath; keeping it in that place keeps
        /// the field and value arrays aligned.
        /// </summary>
        protected string _PhotoUrl;

        /// <summary>
        /// There is one static Field per column, shared by all instances; the strings are the
        /// column names read in SetValues.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<VideoClass>();

            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<VideoClass>("ID");
            /// <summary>
            /// ClassName
            /// </summary>
            public static Field ClassName = new Field<VideoClass>("ClassName");
            /// <summary>
            /// ClassParentId
            /// </summary>
            public static Field ClassParentId = new Field<VideoClass>("ClassParentId");
            /// <summary>
            /// ClassOrder
            /// </summary>
            public static Field ClassOrder = new Field<VideoClass>("ClassOrder");
            /// <summary>
            /// ClassChildCount
            /// </summary>
            public static Field ClassChildCount = new Field<VideoClass>("ClassChildCount");
            /// <summary>
            /// ClassLeaf
            /// </summary>
            public static Field ClassLeaf = new Field<VideoClass>("ClassLeaf");
            /// <summary>
            /// ClassKey
            /// </summary>
            public static Field ClassKey = new Field<VideoClass>("ClassKey");
            /// <summary>
            /// ClassDescp
            /// </summary>
            public static Field ClassDescp = new Field<VideoClass>("ClassDescp");
            /// <summary>
            /// ClassTpath
            /// </summary>
            public static Field ClassTpath = new Field<VideoClass>("ClassTpath");
            /// <summary>
            /// ClassPath
            /// </summary>
            public static Field ClassPath = new Field<VideoClass>("ClassPath");
            /// <summary>
            /// PhotoUrl
            /// </summary>
            public static Field PhotoUrl = new Field<VideoClass>("PhotoUrl");
        }



        /// <summary>
        /// 内部标识
        /// </summary>
        public int ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // The change is reported before it is stored; with the two lines swapped, the base
                // would be told the new value twice.
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        /// <summary>
        /// 栏目名称
        /// </summary>
        public string ClassName
        {
            get
            {
                return _ClassName;
            }
            set
            {
                OnPropertyValueChange(_.ClassName, _ClassName, value);
                _ClassName = value;
            }
        }
        /// <summary>
        /// 父亲栏目
        /// </summary>
        public Nullable<int> ClassParentId
        {
            get
            {
                return _ClassParentId;
            }
            set
            {
                OnPropertyValueChange(_.ClassParentId, _ClassParentId, value);
                _ClassParentId = value;
            }
        }
        /// <summary>
        /// 排序大小
        /// </summary>
        public Nullable<int> ClassOrder
        {
            get
            {
                return _ClassOrder;
            }
            set
            {
                OnPropertyValueChange(_.ClassOrder, _ClassOrder, value);
                _ClassOrder = value;
            }
        }
        /// <summary>
        /// 子栏目数量
        /// </summary>
        public Nullable<int> ClassChildCount
        {
            get
            {
                return _ClassChildCount;
            }
            set
            {
                OnPropertyValueChange(_.ClassChildCount, _ClassChildCount, value);
                _ClassChildCount = value;
            }
        }
        /// <summary>
        /// 叶子？
        /// </summary>
        public Nullable<int> ClassLeaf
        {
            get
            {
                return _ClassLeaf;
            }
            set
            {
                // ClassLeaf is a nullable int, not a bool, so the base sees old and new values
                // such as null and 1.
                OnPropertyValueChange(_.ClassLeaf, _ClassLeaf, value);
                _ClassLeaf = value;
            }
        }
        /// <summary>
        /// 栏目KEY
        /// </summary>
        public string ClassKey
        {
            get
            {
                return _ClassKey;
            }
            set
            {
                OnPropertyValueChange(_.ClassKey, _ClassKey, value);
                _ClassKey = value;
            }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string ClassDescp
        {
            get
            {
                return _ClassDescp;
            }
            set
            {
                OnPropertyValueChange(_.ClassDescp, _ClassDescp, value);
                _ClassDescp = value;
            }
        }
        /// <summary>
        /// ClassTpath
        /// </summary>
        public string ClassTpath
        {
            get
            {
                return _ClassTpath;
            }
            set
            {
                OnPropertyValueChange(_.ClassTpath, _ClassTpath, value);
                _ClassTpath = value;
            }
        }
        /// <summary>
        /// 栏目路径
        /// </summary>
        public string ClassPath
        {
            get
            {
                return _ClassPath;
            }
            set
            {
                OnPropertyValueChange(_.ClassPath, _ClassPath, value);
                _ClassPath = value;
            }
        }
        /// <summary>
        /// 图片链接
        /// </summary>
        public string PhotoUrl
        {
            get
            {
                return _PhotoUrl;
            }
            set
            {
                // As with the other setters, setting PhotoUrl to the string it already holds still
                // calls OnPropertyValueChange; whether that counts as a change is left to the
                // base.
                OnPropertyValueChange(_.PhotoUrl, _PhotoUrl, value);
                _PhotoUrl = value;
            }
        }

        /// <summary>
        /// 获取当前实体对应的表元素
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<VideoClass>("VideoClass");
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
            // A single-column key on ID, the same column GetIdentityField returns.
            return new Field[] { _.ID };
        }

        /// <summary>
        /// 获取字段组
        /// </summary>
        protected override Field[] GetFields()
        {
            // Eleven fields in the same order as GetValues; entry k here pairs with entry k there,
            // so both must change together.
            return new Field[] { 
                _.ID,
                _.ClassName,
                _.ClassParentId,
                _.ClassOrder,
                _.ClassChildCount,
                _.ClassLeaf,
                _.ClassKey,
                _.ClassDescp,
                _.ClassTpath,
                _.ClassPath,
                _.PhotoUrl
            };
        }

        /// <summary>
        /// 获取值组
        /// </summary>
        protected override object[] GetValues()
        {
            // An unset Nullable<int> field boxes to a null reference, so an unset ClassChildCount,
            // for instance, appears as null at index 4.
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
                _ClassPath,
                _PhotoUrl
            };
        }

        /// <summary>
        /// 赋值
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            // Each column is copied only when it is not DBNull; a NULL leaves the field as it was,
            // so reusing one object for a second row can carry values over from the first.
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.ClassName))
                _ClassName = reader.GetString(_.ClassName);
            // GetInt32 fills the Nullable<int> field with a value, so after this line
            // ClassParentId.HasValue is true.
            if (!reader.IsDBNull(_.ClassParentId))
                _ClassParentId = reader.GetInt32(_.ClassParentId);
            if (!reader.IsDBNull(_.ClassOrder))
                _ClassOrder = reader.GetInt32(_.ClassOrder);
            if (!reader.IsDBNull(_.ClassChildCount))
                _ClassChildCount = reader.GetInt32(_.ClassChildCount);
            if (!reader.IsDBNull(_.ClassLeaf))
                _ClassLeaf = reader.GetInt32(_.ClassLeaf);
            if (!reader.IsDBNull(_.ClassKey))
                _ClassKey = reader.GetString(_.ClassKey);
            if (!reader.IsDBNull(_.ClassDescp))
                _ClassDescp = reader.GetString(_.ClassDescp);
            if (!reader.IsDBNull(_.ClassTpath))
                _ClassTpath = reader.GetString(_.ClassTpath);
            if (!reader.IsDBNull(_.ClassPath))
                _ClassPath = reader.GetString(_.ClassPath);
            if (!reader.IsDBNull(_.PhotoUrl))
                _PhotoUrl = reader.GetString(_.PhotoUrl);
        }

        /// <summary>
        /// 返回该对象的哈希码
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing comes from the base; Equals below is reference-based.
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断对象是否等效
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            // Null and objects that are not VideoClass or a subclass are rejected before the
            // reference test.
            if (!(typeof(VideoClass).IsAssignableFrom(obj.GetType())))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Any distinct instance is unequal, even one with identical column values.
            return false;
        }
    }
}
