/*
 * Maps rows of the table named "SCart" to objects with seven columns through the MySoft.Data
 * Entity base. Static Field descriptors in the nested class _ name the columns. The overrides
 * supply the table, ID as identity and only key, and field and value arrays in matching order.
 * Setters notify the base before storing, SetValues loads a row while skipping null columns, and
 * Equals is true only for the same instance.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model {
    /// <summary>
    /// SCart entity.
    /// </summary>
    [Serializable()]
    public class SCart : Entity {
        #region fields name
        /// <summary>
        /// The descriptors are static and shared, reached as SCart._.Count.
        /// </summary>
        public class _
        {
            public _() { }
            public static AllField All = new AllField<SCart>();
            
            public static Field ID=new Field<SCart>("ID");
            public static Field UserId=new Field<SCart>("UserId");
            public static Field ProId=new Field<SCart>("ProId");
            public static Field Count=new Field<SCart>("Count");
            public static Field CheckOut=new Field<SCart>("CheckOut");
            public static Field CAddDate=new Field<SCart>("CAddDate");
            public static Field Clanguage=new Field<SCart>("Clanguage");
        }
        #endregion

        #region private variables
        /// <summary>
        /// Apart from ID (an int defaulting to 0) and CAddDate (a nullable DateTime), every field
        /// is a nullable int that starts at null.
        /// </summary>
        protected int _ID;
        protected int? _UserId;
        protected int? _ProId;
        protected int? _Count;
        protected int? _CheckOut;
        protected DateTime? _CAddDate;
        protected int? _Clanguage;
        #endregion

        #region properties
        public int ID {
            get { return _ID; }
            // The base receives the old _ID before the assignment. Every setter here keeps this
            // order.
            set { base.OnPropertyValueChange(_.ID, _ID, value);  _ID = value; }
        }
        public int? UserId {
            get { return _UserId; }
            set { base.OnPropertyValueChange(_.UserId, _UserId, value);  _UserId = value; }
        }
        public int? ProId {
            get { return _ProId; }
            set { base.OnPropertyValueChange(_.ProId, _ProId, value);  _ProId = value; }
        }
        public int? Count {
            get { return _Count; }
            set { base.OnPropertyValueChange(_.Count, _Count, value);  _Count = value; }
        }
        public int? CheckOut {
            get { return _CheckOut; }
            set { base.OnPropertyValueChange(_.CheckOut, _CheckOut, value);  _CheckOut = value; }
        }
        public DateTime? CAddDate {
            get { return _CAddDate; }
            set { base.OnPropertyValueChange(_.CAddDate, _CAddDate, value);  _CAddDate = value; }
        }
        public int? Clanguage {
            get { return _Clanguage; }
            set { base.OnPropertyValueChange(_.Clanguage, _Clanguage, value);  _Clanguage = value; }
        }
        #endregion

        protected override Table GetTable() {
            return new Table<SCart>("SCart");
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
        /// Seven columns in the same order as GetValues, so index 3 is Count in both arrays.
        /// </summary>
        protected override Field[] GetFields() {
            return new Field[] {
				_.ID,
				_.UserId,
				_.ProId,
				_.Count,
				_.CheckOut,
				_.CAddDate,
				_.Clanguage
			};
        }

        protected override object[] GetValues() {
            return new object[] {
				_ID,
				_UserId,
				_ProId,
				_Count,
				_CheckOut,
				_CAddDate,
				_Clanguage
			};
        }

        /// <summary>
        /// Writes the fields directly, so no change reports occur while loading. Columns that are
        /// DB null are skipped and keep their earlier value.
        /// </summary>
        protected override void SetValues(IRowReader reader) {
            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.UserId))
                _UserId = reader.GetInt32(_.UserId);
            if (!reader.IsDBNull(_.ProId))
                _ProId = reader.GetInt32(_.ProId);
            // A null Count column leaves _Count null rather than 0, so callers must handle a
            // missing quantity.
            if (!reader.IsDBNull(_.Count))
                _Count = reader.GetInt32(_.Count);
            if (!reader.IsDBNull(_.CheckOut))
                _CheckOut = reader.GetInt32(_.CheckOut);
            if (!reader.IsDBNull(_.CAddDate))
                _CAddDate = reader.GetDateTime(_.CAddDate);
            if (!reader.IsDBNull(_.Clanguage))
                _Clanguage = reader.GetInt32(_.Clanguage);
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
            // Instances of classes derived from SCart pass this check.
            if (!typeof(SCart).IsAssignableFrom(obj.GetType())) {
                return false;
            }

            if ((object)this == obj) {
                return true;
            }

            // Reached by every distinct instance, so equal values alone never make two objects
            // equal.
            return false;
        }

        #endregion
    }
}
