/*
 * Maps rows of the table named "QQContact" to objects with eight columns through the MySoft.Data
 * Entity base. The nested class _ names each column with a static Field, and the overrides return
 * the table, ID as identity and sole key, and parallel arrays of fields and values. Setters report
 * changes to the base before assigning, SetValues reads a row into the fields while skipping null
 * columns, and Equals matches only the same instance.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model {
    /// <summary>
    /// QQContact entity.
    /// </summary>
    [Serializable()]
    public class QQContact : Entity {
        #region fields name
        /// <summary>
        /// Static descriptors are shared by all instances and used as QQContact._.Num without an
        /// instance.
        /// </summary>
        public class _
        {
            public _() { }
            public static AllField All = new AllField<QQContact>();
            
            public static Field ID=new Field<QQContact>("ID");
            public static Field Skin=new Field<QQContact>("Skin");
            public static Field State=new Field<QQContact>("State");
            public static Field Num=new Field<QQContact>("Num");
            public static Field OnLine=new Field<QQContact>("OnLine");
            public static Field UnLine=new Field<QQContact>("UnLine");
            public static Field AsName=new Field<QQContact>("AsName");
            public static Field CType=new Field<QQContact>("CType");
        }
        #endregion

        #region private variables
        /// <summary>
        /// ID defaults to 0; State and CType are nullable ints and the remaining fields are
        /// strings, all starting at null.
        /// </summary>
        protected int _ID;
        protected string _Skin;
        protected int? _State;
        protected string _Num;
        protected string _OnLine;
        protected string _UnLine;
        protected string _AsName;
        protected int? _CType;
        #endregion

        #region properties
        public int ID {
            get { return _ID; }
            // The old _ID is handed to the base before being overwritten. All eight setters keep
            // this order.
            set { base.OnPropertyValueChange(_.ID, _ID, value);  _ID = value; }
        }
        public string Skin {
            get { return _Skin; }
            set { base.OnPropertyValueChange(_.Skin, _Skin, value);  _Skin = value; }
        }
        public int? State {
            get { return _State; }
            set { base.OnPropertyValueChange(_.State, _State, value);  _State = value; }
        }
        public string Num {
            get { return _Num; }
            set { base.OnPropertyValueChange(_.Num, _Num, value);  _Num = value; }
        }
        public string OnLine {
            get { return _OnLine; }
            set { base.OnPropertyValueChange(_.OnLine, _OnLine, value);  _OnLine = value; }
        }
        public string UnLine {
            get { return _UnLine; }
            set { base.OnPropertyValueChange(_.UnLine, _UnLine, value);  _UnLine = value; }
        }
        public string AsName {
            get { return _AsName; }
            set { base.OnPropertyValueChange(_.AsName, _AsName, value);  _AsName = value; }
        }
        public int? CType {
            get { return _CType; }
            set { base.OnPropertyValueChange(_.CType, _CType, value);  _CType = value; }
        }
        #endregion

        protected override Table GetTable() {
            return new Table<QQContact>("QQContact");
        }

        protected override Field GetIdentityField() {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields() {
            return new Field[] {
				_.ID
			};
        }

        /// <summary>
        /// Eight columns listed in the same order as GetValues, so index 3 is Num in both arrays. A
        /// new column must be added at the same position in each.
        /// </summary>
        protected override Field[] GetFields() {
            return new Field[] {
				_.ID,
				_.Skin,
				_.State,
				_.Num,
				_.OnLine,
				_.UnLine,
				_.AsName,
				_.CType
			};
        }

        protected override object[] GetValues() {
            return new object[] {
				_ID,
				_Skin,
				_State,
				_Num,
				_OnLine,
				_UnLine,
				_AsName,
				_CType
			};
        }

        /// <summary>
        /// Assigns backing fields directly, so loading triggers no change reports. Each column is
        /// copied only when not DB null, leaving the field as it was otherwise.
        /// </summary>
        protected override void SetValues(IRowReader reader) {
            // A null ID column leaves _ID at 0 on a new object.
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.Skin))
                _Skin = reader.GetString(_.Skin);
            if (!reader.IsDBNull(_.State))
                _State = reader.GetInt32(_.State);
            if (!reader.IsDBNull(_.Num))
                _Num = reader.GetString(_.Num);
            if (!reader.IsDBNull(_.OnLine))
                _OnLine = reader.GetString(_.OnLine);
            if (!reader.IsDBNull(_.UnLine))
                _UnLine = reader.GetString(_.UnLine);
            if (!reader.IsDBNull(_.AsName))
                _AsName = reader.GetString(_.AsName);
            if (!reader.IsDBNull(_.CType))
                _CType = reader.GetInt32(_.CType);
        }

        #region Object Maping
        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>
        ///     <c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            // Derived classes pass this type check too.
            if (!typeof(QQContact).IsAssignableFrom(obj.GetType())) {
                return false;
            }

            // Returns true only for reference identity.
            if ((object)this == obj) {
                return true;
            }

            // Separate instances with equal values return false.
            return false;
        }

        #endregion
    }
}
