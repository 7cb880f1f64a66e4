/*
 * Maps one row of the DownClass table onto an object with an integer ID, four nullable integer
 * columns and five text columns, built on the MySoft.Data Entity base. The nested _ class holds a
 * shared Field for each of the ten columns, and the properties, GetFields and SetValues all name
 * columns through it. Each setter reports the old and new value to the base before storing,
 * whereas SetValues writes the backing fields directly from a row reader. GetTable,
 * GetIdentityField and GetPrimaryKeyFields tie the object to its table and make ID both identity
 * and sole key. Equals compares references only.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    [global::System.SerializableAttribute()]
    public class DownClass : Entity
    {
        /// <summary>
        /// ID is a plain int, so it reads 0 until it is set or loaded; the fields below declared as
        /// Nullable&lt;int&gt; start as null instead.
        /// </summary>
        protected int _ID;
        protected string _ClassName;
        /// <summary>
        /// Being nullable, this field keeps a missing value apart from 0: a row with NULL here
        /// leaves it null on a new object rather than 0.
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
        /// There is one static Field per column, shared by all instances; the strings are the
        /// column names SetValues passes to the reader, so renaming a column means editing the
        /// string here.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<DownClass>();

            /// <summary>
            /// ID
            /// </summary>
            public static Field ID = new Field<DownClass>("ID");
            /// <summary>
            /// ClassName
            /// </summary>
            public static Field ClassName = new Field<DownClass>("ClassName");
            /// <summary>
            /// ClassParentId
            /// </summary>
            public static Field ClassParentId = new Field<DownClass>("ClassParentId");
            /// <summary>
            /// ClassOrder
            /// </summary>
            public static Field ClassOrder = new Field<DownClass>("ClassOrder");
            /// <summary>
            /// ClassChildCount
            /// </summary>
            public static Field ClassChildCount = new Field<DownClass>("ClassChildCount");
            /// <summary>
            /// ClassLeaf
            /// </summary>
            public static Field ClassLeaf = new Field<DownClass>("ClassLeaf");
            /// <summary>
            /// ClassKey
            /// </summary>
            public static Field ClassKey = new Field<DownClass>("ClassKey");
            /// <summary>
            /// ClassDescp
            /// </summary>
            public static Field ClassDescp = new Field<DownClass>("ClassDescp");
            /// <summary>
            /// ClassTpath
            /// </summary>
            public static Field ClassTpath = new Field<DownClass>("ClassTpath");
            /// <summary>
            /// ClassPath
            /// </summary>
            public static Field ClassPath = new Field<DownClass>("ClassPath");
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
                // This is called before the assignment so the base receives the value being
                // replaced; after the next line that old value would be gone.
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
                // For nullable properties either value may be null, for example when ClassParentId
                // is first set from null to 3.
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
        /// 获取当前实体对应的表元素
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<DownClass>("DownClass");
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
            // A one-element key array: ID serves as the identity field and as the only primary key
            // column.
            return new Field[] { _.ID };
        }

        /// <summary>
        /// 获取字段组
        /// </summary>
        protected override Field[] GetFields()
        {
            // These ten entries must stay in step with GetValues, since position k here pairs with
            // position k there.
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
                _.ClassPath
            };
        }

        /// <summary>
        /// 获取值组
        /// </summary>
        protected override object[] GetValues()
        {
            // A Nullable<int> with no value boxes to a null reference, so an unset ClassOrder,
            // say, goes into the array as null, not 0.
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
                _ClassPath
            };
        }

        /// <summary>
        /// 赋值
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            // Each column is read only when it is not DBNull; otherwise the field is left as it
            // was, so on a reused object a NULL column keeps the previous row's value.
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.ClassName))
                _ClassName = reader.GetString(_.ClassName);
            // GetInt32 returns an int that is stored into the Nullable<int> field, giving it a
            // value.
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
        }

        /// <summary>
        /// 返回该对象的哈希码
        /// </summary>
        public override int GetHashCode()
        {
            // Hashing is left to the base while Equals below uses reference identity.
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断对象是否等效
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            // Null and objects of unrelated types are rejected first; a subclass instance passes
            // this check but must still be this same reference.
            if (!(typeof(DownClass).IsAssignableFrom(obj.GetType())))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            // Two distinct DownClass objects with identical column values reach here and are
            // reported unequal.
            return false;
        }
    }
}
