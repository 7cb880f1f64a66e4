/*
 * Maps one row of the Affiche table to an object and back through the MySoft.Data Entity base
 * class. The nested class _ declares each column once as a static Field, and the setters,
 * GetFields and SetValues all refer to those same descriptors. Setters pass the column, the old
 * value and the new value to OnPropertyValueChange and then store the value. SetValues writes the
 * protected fields straight from a row reader and does not go through the setters. ID serves both
 * as the identity field and as the only primary key.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    [Serializable]
    public class Affiche : Entity
    {
        #region 表列信息

        /// <summary>
        /// Each string passed to Field must match a database column name exactly, because SetValues
        /// reads the row by these descriptors and GetFields lists them.
        /// </summary>
        public class _
        {
            /// <summary>
            /// 所有字段
            /// </summary>
            public static AllField All = new AllField<Affiche>();

            public static Field ID = new Field<Affiche>("ID");

            public static Field Title = new Field<Affiche>("Title");

            public static Field AContent = new Field<Affiche>("AContent");

            public static Field AddDate = new Field<Affiche>("AddDate");

            public static Field AboutUs = new Field<Affiche>("AboutUs");

        }
        #endregion

        #region 变量

        protected int _ID;

        protected string _Title;

        protected string _AContent;

        protected Nullable<DateTime> _AddDate;

        protected string _AboutUs;

        #endregion

        # region 属性


        public int ID
        {
            set
            {
                // OnPropertyValueChange is called before the assignment, so _ID still holds the
                // old value when it is passed along; every setter in this class keeps that order.
                OnPropertyValueChange(_.ID, this._ID, value);
                this._ID = value;
            }
            get
            {
                return this._ID;
            }
        }

        public string Title
        {
            set
            {
                OnPropertyValueChange(_.Title, this._Title, value);
                this._Title = value;
            }
            get
            {
                return this._Title;
            }
        }

        public string AContent
        {
            set
            {
                OnPropertyValueChange(_.AContent, this._AContent, value);
                this._AContent = value;
            }
            get
            {
                return this._AContent;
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

        public string AboutUs
        {
            set
            {
                OnPropertyValueChange(_.AboutUs, this._AboutUs, value);
                this._AboutUs = value;
            }
            get
            {
                return this._AboutUs;
            }
        }



        #endregion

        #region 父类抽象方法

        protected override Table GetTable()
        {
            return new Table<Affiche>("Affiche");
        }

        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }

        protected override Field[] GetFields()
        {
            // Keep this in the same order as GetValues, so that position i here names the column
            // whose value sits at position i there. For example, AContent is third in both, and a
            // new column must go into the same slot in both arrays.
            return new Field[] { _.ID, _.Title, _.AContent, _.AddDate, _.AboutUs };
        }

        protected override object[] GetValues()
        {
            return new object[] { _ID, _Title, _AContent, _AddDate, _AboutUs };
        }

        protected override void SetValues(IRowReader reader)
        {
            // A column is copied only when the row holds a non-null value. For a NULL column the
            // field keeps what it had, which on an object not otherwise filled is 0 for _ID and
            // null for the rest.
            if (!reader.IsDBNull(_.ID))
            {
                _ID = reader.GetInt32(_.ID);
            }
            if (!reader.IsDBNull(_.Title))
            {
                _Title = reader.GetString(_.Title);
            }
            if (!reader.IsDBNull(_.AContent))
            {
                _AContent = reader.GetString(_.AContent);
            }
            if (!reader.IsDBNull(_.AddDate))
            {
                _AddDate = reader.GetDateTime(_.AddDate);
            }
            if (!reader.IsDBNull(_.AboutUs))
            {
                _AboutUs = reader.GetString(_.AboutUs);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality is by reference. A null argument or one that is not an Affiche gives false, and
        /// otherwise only this same instance compares equal, so two objects holding the same ID are
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            if (typeof(Affiche).IsAssignableFrom(obj.GetType()) == false) return false;

            if (this == obj) return true;

            return false;
        }
        #endregion

    }
}
