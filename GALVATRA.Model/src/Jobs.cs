/*
 * Maps a row of the eight-column Jobs table to an object via the MySoft.Data Entity base class.
 * The nested class _ names every column as a static Field that the setters, GetFields and
 * SetValues share. Assigning a property first passes the column, the old value and the new value
 * to OnPropertyValueChange, then stores the value. Reading a row through SetValues writes the
 * protected fields directly and skips NULL columns. ID is both the identity field and the sole
 * primary key.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    [Serializable]
    public class Jobs : Entity
    {
        #region 表列信息

        /// <summary>
        /// Field names must match the Jobs table's column names, since every read in SetValues goes
        /// through these descriptors.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<Jobs>();

            public static Field ID = new Field<Jobs>("ID");

            public static Field JobPosition = new Field<Jobs>("JobPosition");

            public static Field JobNumber = new Field<Jobs>("JobNumber");

            public static Field AddDate = new Field<Jobs>("AddDate");

            public static Field JobContent = new Field<Jobs>("JobContent");

            public static Field JobSalary = new Field<Jobs>("JobSalary");

            public static Field JobAddress = new Field<Jobs>("JobAddress");

            public static Field JobExpirationDate = new Field<Jobs>("JobExpirationDate");

        }
        #endregion

        #region 变量

        protected int _ID;

        protected string _JobPosition;

        /// <summary>
        /// Nullable, so a job whose row had NULL for JobNumber reports null rather than 0.
        /// </summary>
        protected Nullable<int> _JobNumber;

        protected Nullable<DateTime> _AddDate;

        protected string _JobContent;

        /// <summary>
        /// Salary is kept as free text, so this class does no numeric parsing or range check on it.
        /// </summary>
        protected string _JobSalary;

        protected string _JobAddress;

        /// <summary>
        /// Held as a Nullable&lt;int&gt; rather than a DateTime, and read with GetInt32 in
        /// SetValues, so this class treats the value as a whole number.
        /// </summary>
        protected Nullable<int> _JobExpirationDate;

        #endregion

        # region 属性


        public int ID
        {
            set
            {
                // This call runs before the assignment, so _ID still holds the old value; all
                // setters here keep that order.
                OnPropertyValueChange(_.ID, this._ID, value);
                this._ID = value;
            }
            get
            {
                return this._ID;
            }
        }

        public string JobPosition
        {
            set
            {
                OnPropertyValueChange(_.JobPosition, this._JobPosition, value);
                this._JobPosition = value;
            }
            get
            {
                return this._JobPosition;
            }
        }

        public Nullable<int> JobNumber
        {
            set
            {
                OnPropertyValueChange(_.JobNumber, this._JobNumber, value);
                this._JobNumber = value;
            }
            get
            {
                return this._JobNumber;
            }
        }

        public Nullable<DateTime> AddDate
        {
            set
            {
                OnPropertyValueChange(_.AddDate, this._AddDate, value);
                this._AddDate = value;
            }
            get
            {
                return this._AddDate;
            }
        }

        public string JobContent
        {
            set
            {
                OnPropertyValueChange(_.JobContent, this._JobContent, value);
                this._JobContent = value;
            }
            get
            {
                return this._JobContent;
            }
        }

        public string JobSalary
        {
            set
            {
                OnPropertyValueChange(_.JobSalary, this._JobSalary, value);
                this._JobSalary = value;
            }
            get
            {
                return this._JobSalary;
            }
        }

        public string JobAddress
        {
            set
            {
                OnPropertyValueChange(_.JobAddress, this._JobAddress, value);
                this._JobAddress = value;
            }
            get
            {
                return this._JobAddress;
            }
        }

        public Nullable<int> JobExpirationDate
        {
            set
            {
                OnPropertyValueChange(_.JobExpirationDate, this._JobExpirationDate, value);
                this._JobExpirationDate = value;
            }
            get
            {
                return this._JobExpirationDate;
            }
        }



        #endregion

        #region 父类抽象方法

        protected override Table GetTable()
        {
            return new Table<Jobs>("Jobs");
        }

        protected override Field GetIdentityField()
        {
            // ID is the identity field and, in GetPrimaryKeyFields, the only primary key column.
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }

        protected override Field[] GetFields()
        {
            // The order is paired with GetValues entry by entry. For example, JobSalary is sixth
            // in both, so a new column must take the same position in each array.
            return new Field[] { _.ID, _.JobPosition, _.JobNumber, _.AddDate, _.JobContent, _.JobSalary, _.JobAddress, _.JobExpirationDate };
        }

        protected override object[] GetValues()
        {
            return new object[] { _ID, _JobPosition, _JobNumber, _AddDate, _JobContent, _JobSalary, _JobAddress, _JobExpirationDate };
        }

        protected override void SetValues(IRowReader reader)
        {
            // Copying happens only for non-NULL columns; otherwise the field stays unchanged, so a
            // Jobs not otherwise filled keeps 0 for _ID and null elsewhere.
            if (!reader.IsDBNull(_.ID))
            {
                _ID = reader.GetInt32(_.ID);
            }
            if (!reader.IsDBNull(_.JobPosition))
            {
                _JobPosition = reader.GetString(_.JobPosition);
            }
            if (!reader.IsDBNull(_.JobNumber))
            {
                _JobNumber = reader.GetInt32(_.JobNumber);
            }
            if (!reader.IsDBNull(_.AddDate))
            {
                _AddDate = reader.GetDateTime(_.AddDate);
            }
            if (!reader.IsDBNull(_.JobContent))
            {
                _JobContent = reader.GetString(_.JobContent);
            }
            if (!reader.IsDBNull(_.JobSalary))
            {
                _JobSalary = reader.GetString(_.JobSalary);
            }
            if (!reader.IsDBNull(_.JobAddress))
            {
                _JobAddress = reader.GetString(_.JobAddress);
            }
            if (!reader.IsDBNull(_.JobExpirationDate))
            {
                _JobExpirationDate = reader.GetInt32(_.JobExpirationDate);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Returns true only for this same instance. Null, a non-Jobs object, or another Jobs
            // with an equal ID all give false.
            if (obj == null) return false;

            if (typeof(Jobs).IsAssignableFrom(obj.GetType()) == false) return false;

            if (this == obj) return true;

            return false;
        }
        #endregion

    }
}
