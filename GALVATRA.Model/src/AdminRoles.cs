/*
 * Maps one row of the AdminRoles table, an integer ID and two text columns, onto an object built
 * on the MySoft.Data Entity base. The nested _ class supplies one shared Field per column, and the
 * setters, the field and key lists and SetValues all use it. Setters report each change to the
 * base before storing it, while SetValues fills the backing fields straight from a row reader.
 * Equality is by reference.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
    [global::System.SerializableAttribute()]
    public class AdminRoles : Entity
    {
        protected int _ID;
        protected string _RoleName;
        protected string _RoleDiscp;

        /// <summary>
        /// These Field objects are static and shared by every instance; each string names the
        /// column that SetValues reads through that Field.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<AdminRoles>();

            /// <summary>
            /// 内部标识
            /// </summary>
            public static Field ID = new Field<AdminRoles>("ID");
            /// <summary>
            /// 权限名
            /// </summary>
            public static Field RoleName = new Field<AdminRoles>("RoleName");
            /// <summary>
            /// 权限备注
            /// </summary>
            public static Field RoleDiscp = new Field<AdminRoles>("RoleDiscp");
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
                // The old value is passed before the next line overwrites it; swapping the two
                // lines would report the new value as the old one.
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        /// <summary>
        /// 权限名
        /// </summary>
        public string RoleName
        {
            get
            {
                return _RoleName;
            }
            set
            {
                OnPropertyValueChange(_.RoleName, _RoleName, value);
                _RoleName = value;
            }
        }
        /// <summary>
        /// 权限备注
        /// </summary>
        public string RoleDiscp
        {
            get
            {
                return _RoleDiscp;
            }
            set
            {
                OnPropertyValueChange(_.RoleDiscp, _RoleDiscp, value);
                _RoleDiscp = value;
            }
        }

        /// <summary>
        /// 获取当前实体对应的表元素
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<AdminRoles>("AdminRoles");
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
            return new Field[] { _.ID };
        }

        /// <summary>
        /// 获取字段组
        /// </summary>
        protected override Field[] GetFields()
        {
            // Kept in the same order as the array in GetValues, position by position, so a new
            // column goes into both at the same index.
            return new Field[] { 
                _.ID,
                _.RoleName,
                _.RoleDiscp
            };
        }

        /// <summary>
        /// 获取值组
        /// </summary>
        protected override object[] GetValues()
        {
            return new object[] {
                _ID,
                _RoleName,
                _RoleDiscp
            };
        }

        /// <summary>
        /// 赋值
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            // A DBNull column is skipped and its field keeps its prior value, such as 0 for ID on
            // a new object; because the fields are written directly, loading a row makes no change
            // reports.
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.RoleName))
                _RoleName = reader.GetString(_.RoleName);
            if (!reader.IsDBNull(_.RoleDiscp))
                _RoleDiscp = reader.GetString(_.RoleDiscp);
        }

        /// <summary>
        /// 返回该对象的哈希码
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 判断对象是否等效
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            if (!(typeof(AdminRoles).IsAssignableFrom(obj.GetType())))
                return false;

            // Only the same instance is equal, so two objects holding identical values from one
            // row compare unequal.
            if (ReferenceEquals(this, obj))
                return true;

            return false;
        }
    }
}
